/*
 * Builds the data behind client demat confirmation letters. Each public method asks
 * RptClientDematConfirmationLetterDAL for rows under the stored user, maps them into model objects
 * and passes the result to BLLCompressor.Serialize. The client and DRN lookups for a firm and date
 * range return null when the query yields no rows. The letter method reads a DataSet holding a
 * TblMain table of letter rows and an optional TblAuthSign table, and packs the mapped letters and
 * then the signatory data into one ListContainer. Letter rows are numbered through two instance
 * fields that the letter mapping resets on each call, so concurrent calls on one instance would
 * share that counter.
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

    public sealed class RptClientDematConfirmationLetterBLL {
        /// <summary>
        /// User handed to every DAL object this class creates, so each query runs for the same
        /// user.
        /// </summary>
        private UserSC CurrUserObj {
            get;
            set;
        }

        /// <summary>
        /// BO ID passed to the previous GetSerialNO call; it is null before the first row, so the
        /// first row always starts a new run.
        /// </summary>
        private string OldSerialCombination = null;
        /// <summary>
        /// Serial number last handed out within the current run of equal BO IDs.
        /// </summary>
        private int SRNO = 0;

        public RptClientDematConfirmationLetterBLL(UserSC vCurrUserObj) {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Numbers rows within runs of equal keys. A key that differs from the previous call
        /// restarts at 1, and a repeated key adds one. For keys A, A, B, A the results are 1, 2, 1,
        /// 1, so a client's rows are numbered together only when they sit next to each other in the
        /// input.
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
        /// Returns the firm's clients found in the date range as a serialized SelectedClientSC
        /// list, or null when the DAL table has no rows.
        /// </summary>
        public ServiceResponse GetBoSingleClientDematCloseLetter(int vFirmnumber, DateTime vFromdate, DateTime vTodate) {
            List<SelectedClientSC> lResult = null;
            RptClientDematConfirmationLetterDAL lClsReport = new RptClientDematConfirmationLetterDAL(this.CurrUserObj);
            DataTable lDt = null;
            lDt = lClsReport.GetBoSingleClientDematCloseLetter(vFirmnumber, vFromdate, vTodate);
            lResult = FillBoSingle(lDt);

            return lResult == null ? null : BLLCompressor.Serialize(ref lResult);
        }

        /// <summary>
        /// Uses the same pattern for DRN entries. vNDRNNO defaults to null and is passed to the DAL
        /// unchanged.
        /// </summary>
        public ServiceResponse GetDrnSingleClientDematCloseLetter(int vFirmnumber, DateTime vFromdate, DateTime vTodate, long? vNDRNNO = null) {
            DataTable lDt = null;
            List<RptDRNSingleSC> lResult = null;
            RptClientDematConfirmationLetterDAL lClsReport = new RptClientDematConfirmationLetterDAL(this.CurrUserObj);
            lDt = lClsReport.GetDrnSingleClientDematCloseLetter(vFirmnumber, vFromdate, vTodate, vNDRNNO);
            lResult = this.FillDRNList(lDt);

            return lResult == null ? null : BLLCompressor.Serialize(ref lResult);
        }

        public ServiceResponse GetDataForClientDematCloseLetterData(RptClientDematLetterParamSC vRRptRTADematRejLetSC) {
            // The container carries both the letter list and the signatory data.
            ListContainer lResult = new ListContainer { AllowIndexing = true };
            DataSet lDsReport = null;
            DataTable lTmpTable = null;
            List<RptClientDematLettersSC> lRptRTADematRejLett = null;
            // Starts as an empty object, so the container still gets a signatory entry when
            // TblAuthSign is missing or has no rows.
            PrintAuthoriseSignNameSC lStrAuthorisedData = new PrintAuthoriseSignNameSC();
            RptClientDematConfirmationLetterDAL lClsReport = new RptClientDematConfirmationLetterDAL(this.CurrUserObj);

            lDsReport = lClsReport.GetDataForClientDematCloseLetterData(vRRptRTADematRejLetSC);
            lTmpTable = lDsReport.Tables["TblMain"];

            if (lDsReport.Tables["TblAuthSign"] != null && lDsReport.Tables["TblAuthSign"].Rows.Count != 0) {
                lStrAuthorisedData = FillPrintAuthorisedData(lDsReport.Tables["TblAuthSign"]);
            }

            // A missing or empty TblMain is passed to DALException.SendMessage with a no-data
            // message before any mapping runs.
            if (lTmpTable == null || lTmpTable.Rows.Count == 0) {
                DALException.SendMessage("No Data found for this criteria.");
            }

            lRptRTADematRejLett = this.FillClientDematConfirmationLetter(lTmpTable, vRRptRTADematRejLetSC);
            // Letters go in first and signatory data second; the order of the Add calls sets each
            // item's position in the container.
            lResult.Add(lRptRTADematRejLett);
            lResult.Add(lStrAuthorisedData);

            return BLLCompressor.Serialize(ref lResult);
        }

        private List<RptClientDematLettersSC> FillClientDematConfirmationLetter(DataTable vDataTable, RptClientDematLetterParamSC vRRptRTADematRejLetSC) {
            // Resetting the counter state makes numbering start afresh for this table, even after
            // an earlier call on the same instance.
            this.OldSerialCombination = null;
            this.SRNO = 0;

            List<RptClientDematLettersSC> lResult = null;

            if (vDataTable.Rows.Count == 0) {
                return null;
            }

            // ToList evaluates the query row by row in table order. GetSerialNO depends on this,
            // because each NSRNO depends on the BO ID of the row before it. Remarks and rejection
            // reason get their labels only when non-blank, otherwise they become "". The reason is
            // trimmed and the remarks label starts with a space.
            lResult = (from dr in vDataTable.Rows.Cast<DataRow>()
                       select new RptClientDematLettersSC {
                           // CDPID is the first 8 characters of the BO ID and CLastClientId the
                           // next 8, so "1234567800001234" gives "12345678" and "00001234"; a BO
                           // ID shorter than 16 characters makes Substring throw.
                           // SPECIALINDEXFORSORT is the name then the BO ID when NSORTORDER is 0,
                           // otherwise the BO ID then the name. CCLIENTTELEPHONENO joins "Tel No.
                           // : T " and "Fax : F " only for the parts that are not blank.
                           // CREJECTIONCODE is the NREJECTIONCODE number turned into text.
                           INDEX = BLLHelper.ApplyIndex(dr.GetString("CCLIENTBOID")),
                           NDEMATREQUESTNUMBER = dr.GetInt32("NDEMATREQUESTNUMBER"),
                           NRTAID = dr.GetInt32("NRTAID"),
                           NDEMATREQQTY = dr.GetInt32("NDEMATREQQTY"),
                           NDEMATACCEPTEDQTY = dr.TryGetInt32("NDEMATACCEPTEDQTY"),
                           NDEMATREJECTEDQTY = dr.TryGetInt32("NDEMATREJECTEDQTY"),
                           CISINCODE = dr.GetString("CISINCODE"),
                           NAGEINGPERIOD = dr.TryGetInt32("NAGEINGPERIOD"),
                           CDRFNUMBER = dr.GetString("CDRFNUMBER"),
                           CDEMATPENDINGSTATUS = dr.GetString("CDEMATPENDINGSTATUS"),
                           CDRNSTATUS = dr.TryGetString("CDRNSTATUS"),
                           CREJECTIONCODE = dr.TryGetInt32("NREJECTIONCODE").ToString(),
                           DLASTUPDATE = dr.TryGetDateTime("DLASTUPDATE"),
                           DDRNSETUPDATE = dr.TryGetDateTime("DDRNSETUPDATE"),
                           NNOOFCERTIFICATES = dr.GetInt32("NNOOFCERTIFICATES"),
                           CSECURITYDESCRIPTION = dr.GetString("CSECURITYDESCRIPTION"),
                           DCLOSEDATE = dr.GetDateTime("DCLOSEDATE"),
                           CREMARKS = !string.IsNullOrWhiteSpace(dr.TryGetString("CREMARKS")) ? " Dp Remarks : " + dr.TryGetString("CREMARKS") : "",
                           CREJECTIONREASON = !string.IsNullOrWhiteSpace(dr.TryGetString("CREJECTIONREASON")) ? "CDSL Reason : " + dr.TryGetString("CREJECTIONREASON").Trim() : "",
                           CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                           CDPINTERNALREFERENCENO = dr.GetString("CDPINTERNALREFERENCENO"),
                           CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                           CCLIENTSTATUS = dr.TryGetString("CCLIENTSTATUS"),
                           CCLIENTADDRESS1 = dr.GetString("CCLIENTADDRESS1"),
                           CCLIENTADDRESS2 = dr.GetString("CCLIENTADDRESS2"),
                           CCLIENTADDRESS3 = dr.GetString("CCLIENTADDRESS3"),
                           CCLIENTTELEPHONENO = (string.IsNullOrWhiteSpace(dr.GetString("CCLIENTTELEPHONENO")) ? "" : "Tel No. : " + dr.GetString("CCLIENTTELEPHONENO").Trim() + " ") + (string.IsNullOrWhiteSpace(dr.GetString("CCLIENTFAXNO")) ? "" : "Fax : " + dr.GetString("CCLIENTFAXNO").Trim() + " "),
                           CCLIENTCITY = dr.GetString("CCLIENTCITYPIN") + ", " + dr.GetString("CCLIENTSTATE") + ", " + dr.GetString("cclientcountry"),
                           CCLIENTSTATE = dr.GetString("CCLIENTSTATE") + ", " + dr.GetString("cclientcountry"),
                           CCLIENTCITYPIN = dr.GetString("CCLIENTCITYPIN"),
                           CCLIENTFAXNO = dr.GetString("CCLIENTFAXNO"),
                           CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                           CCUSTOMERSTATUS = dr.TryGetString("CCUSTOMERSTATUS"),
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
        /// Maps client lookup rows, with the cdpstatusdescription column filling cClientStatus.
        /// Returns null on an empty table, so the public caller returns null rather than a
        /// serialized empty list.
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
        /// Keeps only the BO ID, client name, demat request number and firm number of each DRN row;
        /// returns null when the table is empty.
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
        /// Builds the signatory object from the table's rows through Rows.Single and returns null
        /// for a null or empty table. The caller only calls it once TblAuthSign has at least one
        /// row.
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
