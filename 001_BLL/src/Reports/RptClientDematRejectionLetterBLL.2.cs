/*
 * Supplies the data for client demat rejection letters in the same shape as the confirmation
 * letters. RptClientDematRejectionLetterDAL queries run as the stored user, their rows are mapped
 * to model objects, and BLLCompressor.Serialize packs the result. The client and DRN lookups for a
 * firm and date range return null when nothing is found. The letter method reads the TblMain
 * letter rows and the optional TblAuthSign table from one DataSet and returns both in a
 * ListContainer. A per-instance counter, reset each time the letter rows are mapped, numbers
 * consecutive rows that share a BO ID.
 */
namespace BLL.Reports {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using DAL;
    using DAL.Reports;
    using BelmeRa.Model;
    using BelmeRa.Model.Authentication;
    using BelmeRa.Model.Reports;

    public sealed class RptClientDematRejectionLetterBLL {
        /// <summary>
        /// Stored user that each DAL object created here receives.
        /// </summary>
        private UserSC CurrUserObj {
            get;
            set;
        }

        /// <summary>
        /// BO ID from the previous numbering call; null until the first row, which therefore always
        /// opens a new run.
        /// </summary>
        private string OldSerialCombination = null;
        /// <summary>
        /// Last number handed out in the current run of equal BO IDs.
        /// </summary>
        private int SRNO = 0;

        public RptClientDematRejectionLetterBLL(UserSC vCurrUserObj) {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns 1 whenever the key differs from the previous call and otherwise increments. BO
        /// IDs X, X, X, Y, X give 1, 2, 3, 1, 1, so rows of one client count up only while they are
        /// adjacent.
        /// </summary>
        private int GetSerialNO(string vNewCombination) {
            if (this.OldSerialCombination != vNewCombination) {
                this.SRNO = 1;
                this.OldSerialCombination = vNewCombination;

                return this.SRNO;
            }

            this.SRNO++;
            return this.SRNO;
        }

        /// <summary>
        /// Serialized list of the firm's clients for the date range, or null when the DAL returns
        /// an empty table.
        /// </summary>
        public ServiceResponse GetBoSingleForDematClientRejection(int vFirmnumber, DateTime vFromdate, DateTime vTodate) {
            List<SelectedClientSC> lResult = null;
            RptClientDematRejectionLetterDAL lClsReport = new RptClientDematRejectionLetterDAL(this.CurrUserObj);
            DataTable lDt = null;
            lDt = lClsReport.GetBoSingleForDematClientRejection(vFirmnumber, vFromdate, vTodate);
            lResult = FillBoSingle(lDt);

            return lResult == null ? null : BLLCompressor.Serialize(ref lResult);
        }

        /// <summary>
        /// Serialized DRN entries for the firm and date range. The optional vNDRNNO goes to the DAL
        /// as given, and the method returns null when no rows come back.
        /// </summary>
        public ServiceResponse GetDRNDetailsForDematClientRejection(int vFirmnumber, DateTime vFromdate, DateTime vTodate, long? vNDRNNO = null) {
            DataTable lDt = null;
            List<RptDRNSingleSC> lResult = null;
            RptClientDematRejectionLetterDAL lClsReport = new RptClientDematRejectionLetterDAL(this.CurrUserObj);
            lDt = lClsReport.GetDRNDetailsForDematClientRejection(vFirmnumber, vFromdate, vTodate, vNDRNNO);
            lResult = this.FillDRNList(lDt);

            return lResult == null ? null : BLLCompressor.Serialize(ref lResult);
        }

        public ServiceResponse GetRptClientDematRejectionData(RptClientDematLetterParamSC vRRptRTADematRejLetSC) {
            ListContainer lResult = new ListContainer { AllowIndexing = true };
            DataSet lDsReport = null;
            DataTable lTmpTable = null;
            List<RptClientDematLettersSC> lRptRTADematRejLett = null;
            // Kept as an empty object unless TblAuthSign has rows, so a signatory entry is always
            // added to the container.
            PrintAuthoriseSignNameSC lStrAuthorisedData = new PrintAuthoriseSignNameSC();
            RptClientDematRejectionLetterDAL lClsReport = new RptClientDematRejectionLetterDAL(this.CurrUserObj);

            lDsReport = lClsReport.GetDematClientRejection(vRRptRTADematRejLetSC);
            lTmpTable = lDsReport.Tables["TblMain"];

            if (lDsReport.Tables["TblAuthSign"] != null && lDsReport.Tables["TblAuthSign"].Rows.Count != 0) {
                lStrAuthorisedData = FillPrintAuthorisedData(lDsReport.Tables["TblAuthSign"]);
            }

            // With no TblMain rows, DALException.SendMessage receives a no-data message before the
            // letters are mapped.
            if (lTmpTable == null || lTmpTable.Rows.Count == 0) {
                DALException.SendMessage("No Data found for this criteria.");
            }

            lRptRTADematRejLett = this.FillClientDematRejectionLetter(lTmpTable, vRRptRTADematRejLetSC);
            // The letter list is added before the signatory data, which fixes their positions in
            // the container.
            lResult.Add(lRptRTADematRejLett);
            lResult.Add(lStrAuthorisedData);

            return BLLCompressor.Serialize(ref lResult);
        }

        private List<RptClientDematLettersSC> FillClientDematRejectionLetter(DataTable vDataTable, RptClientDematLetterParamSC vRRptRTADematRejLetSC) {
            // Clears the counter so this table's numbering does not continue from a previous call
            // on the same instance.
            this.OldSerialCombination = null;
            this.SRNO = 0;

            List<RptClientDematLettersSC> lResult = null;

            if (vDataTable.Rows.Count == 0) {
                return null;
            }

            // The rows are projected in table order and materialized by ToList, which lets
            // GetSerialNO compare each BO ID with the row before it. Unlike the confirmation
            // mapping, every column here, including the quantities, dates and statuses, is read
            // with the plain Get helpers, and CREJECTIONCODE is taken straight from a text column.
            lResult = (from dr in vDataTable.Rows.Cast<DataRow>()
                       select new RptClientDematLettersSC {
                           // CDPID takes characters 0 to 7 of the BO ID and CLastClientId
                           // characters 8 to 15, so the BO ID needs at least 16 characters for
                           // Substring to succeed. SPECIALINDEXFORSORT puts the name first when
                           // NSORTORDER is 0 and the BO ID first otherwise. CCLIENTCITY is "pin,
                           // state, country" and CCLIENTSTATE is "state, country". Telephone, fax,
                           // remarks and rejection reason get their labels only when not blank.
                           INDEX = BLLHelper.ApplyIndex(dr.GetString("CCLIENTBOID")),
                           NDEMATREQUESTNUMBER = dr.GetInt32("NDEMATREQUESTNUMBER"),
                           NRTAID = dr.GetInt32("NRTAID"),
                           NDEMATREQQTY = dr.GetInt32("NDEMATREQQTY"),
                           NDEMATACCEPTEDQTY = dr.GetInt32("NDEMATACCEPTEDQTY"),
                           NDEMATREJECTEDQTY = dr.GetInt32("NDEMATREJECTEDQTY"),
                           CISINCODE = dr.GetString("CISINCODE"),
                           NAGEINGPERIOD = dr.GetInt32("NAGEINGPERIOD"),
                           CDRFNUMBER = dr.GetString("CDRFNUMBER"),
                           CDEMATPENDINGSTATUS = dr.GetString("CDEMATPENDINGSTATUS"),
                           CDRNSTATUS = dr.GetString("CDRNSTATUS"),
                           CREJECTIONCODE = dr.GetString("CREJECTIONCODE"),
                           DLASTUPDATE = dr.GetDateTime("DLASTUPDATE"),
                           DDRNSETUPDATE = dr.GetDateTime("DDRNSETUPDATE"),
                           NNOOFCERTIFICATES = dr.GetInt32("NNOOFCERTIFICATES"),
                           CSECURITYDESCRIPTION = dr.GetString("CSECURITYDESCRIPTION"),
                           DCLOSEDATE = dr.GetDateTime("DCLOSEDATE"),
                           CREMARKS = !string.IsNullOrWhiteSpace(dr.GetString("CREMARKS")) ? " Dp Remarks : " + dr.GetString("CREMARKS") : "",
                           CREJECTIONREASON = !string.IsNullOrWhiteSpace(dr.GetString("CREJECTIONREASON")) ? "CDSL Reason : " + dr.GetString("CREJECTIONREASON").Trim() : "",
                           CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                           CDPINTERNALREFERENCENO = dr.GetString("CDPINTERNALREFERENCENO"),
                           CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                           CCLIENTSTATUS = dr.GetString("CCLIENTSTATUS"),
                           CCLIENTADDRESS1 = dr.GetString("CCLIENTADDRESS1"),
                           CCLIENTADDRESS2 = dr.GetString("CCLIENTADDRESS2"),
                           CCLIENTADDRESS3 = dr.GetString("CCLIENTADDRESS3"),
                           CCLIENTTELEPHONENO = (string.IsNullOrWhiteSpace(dr.GetString("CCLIENTTELEPHONENO")) ? "" : "Tel No. : " + dr.GetString("CCLIENTTELEPHONENO").Trim() + " ") + (string.IsNullOrWhiteSpace(dr.GetString("CCLIENTFAXNO")) ? "" : "Fax : " + dr.GetString("CCLIENTFAXNO").Trim() + " "),
                           CCLIENTCITY = dr.GetString("CCLIENTCITYPIN") + ", " + dr.GetString("CCLIENTSTATE") + ", " + dr.GetString("cclientcountry"),
                           CCLIENTSTATE = dr.GetString("CCLIENTSTATE") + ", " + dr.GetString("cclientcountry"),
                           CCLIENTCITYPIN = dr.GetString("CCLIENTCITYPIN"),
                           CCLIENTFAXNO = dr.GetString("CCLIENTFAXNO"),
                           CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                           CCUSTOMERSTATUS = dr.GetString("CCUSTOMERSTATUS"),
                           NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                           CRTAFIRSTNAME = dr.GetString("CRTAFIRSTNAME"),
                           CBRANCHCODE = dr.GetString("CBRANCHCODE"),
                           CBRANCHNAME = dr.GetString("CBRANCHNAME"),
                           SPECIALINDEXFORSORT = vRRptRTADematRejLetSC.NSORTORDER == 0 ? dr.GetString("CCLIENTNAME") +  dr.GetString("CCLIENTBOID") : dr.GetString("CCLIENTBOID") +  dr.GetString("CCLIENTNAME"),
                           NSRNO = this.GetSerialNO(dr.GetString("CCLIENTBOID")),
                           NDPID = dr.GetInt64("NDPID"),
                           CDPID = dr.GetString("CCLIENTBOID").Substring(0,8),
                           CLastClientId = dr.GetString("CCLIENTBOID").Substring(8,8),
                           ADDRESS = BLLHelper.FormatAddress(dr.GetString("CCLIENTADDRESS1"), dr.GetString("CCLIENTADDRESS2"), dr.GetString("CCLIENTADDRESS3"), dr.GetString("CCLIENTCITYPIN"), dr.GetString("CCLIENTSTATE") + ", "),
                           CEMAILADDRESS = dr.GetString("CEMAILADDRESS"),
                           CCLIENTSHNAME = string.IsNullOrWhiteSpace(dr.GetString("cClientShName")) ? "" : dr.GetString("cClientShName") + ", " + dr.GetString("cClientThName"),
                           CITPANNUMBER = dr.GetString("citpannumber"),
                           CITPANNUMBERORIGNAL = dr.GetString("citpannumber"),
                           CEMAILADDRESSBCC = dr.GetString("CEMAILADDRESSBCC"),
                           CEMAILADDRESSCC = dr.GetString("CEMAILADDRESSCC"),
                           CEMAILADDRESSORIGNAL = dr.GetString("CEMAILADDRESS")
                       }).ToList();

            return lResult;
        }

        /// <summary>
        /// Maps lookup rows into SelectedClientSC, taking the client status from
        /// cdpstatusdescription. Returns null for an empty table, which makes the public method
        /// return null.
        /// </summary>
        private static List<SelectedClientSC> FillBoSingle(DataTable vDataTable) {
            List<SelectedClientSC> lResult = null;

            if (vDataTable.Rows.Count == 0) {
                return null;
            }

            lResult = (from dr in vDataTable.Rows.Cast<DataRow>()
                       select new SelectedClientSC {
                           nFirmnumber = dr.GetInt32("nFirmnumber"),
                           cClientBoId = dr.GetString("cClientBoId"),
                           cClientName = dr.GetString("cClientName"),
                           cBranchCode = dr.GetString("cBranchCode"),
                           cFamilyCode = dr.GetString("cFamilyCode"),
                           cClientStatus = dr.GetString("cdpstatusdescription"),
                           cGroupCode = dr.GetString("cgroupcode")
                       }).ToList();

            return lResult;
        }

        /// <summary>
        /// Copies four columns from each DRN row: BO ID, client name, demat request number and firm
        /// number. Returns null when the table has no rows.
        /// </summary>
        private List<RptDRNSingleSC> FillDRNList(DataTable vDataTable) {
            List<RptDRNSingleSC> lResult = null;

            if (vDataTable.Rows.Count == 0) {
                return null;
            }

            lResult = (from dr in vDataTable.Rows.Cast<DataRow>()
                       select new RptDRNSingleSC {
                           CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                           CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                           NDEMATREQUESTNUMBER = dr.GetInt32("NDEMATREQUESTNUMBER"),
                           NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                       }).ToList();

            return lResult;
        }

        /// <summary>
        /// Turns the signatory table into one object through Rows.Single and returns null for null
        /// or empty input. The only caller checks for rows first.
        /// </summary>
        private static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable) {
            PrintAuthoriseSignNameSC lResult = null;

            if (vDataTable == null || vDataTable.Rows.Count == 0) {
                return null;
            }

            lResult = vDataTable.Rows.Single(dr => new PrintAuthoriseSignNameSC {
                CPRINTSIGNATURE = dr.GetString("CPRINTSIGNATURE"),
                CAUTHORISEDSIGNATORY = dr.GetString("CAUTHORISEDSIGNATORY")
            });

            return lResult;
        }
    }
}
