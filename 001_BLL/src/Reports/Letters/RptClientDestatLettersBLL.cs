/*
 * Builds the data behind client dematerialisation setup and rejection letters for one firm and
 * date range. Each public method picks the setup or the rejection data-access class by report
 * name, reads DataTables, maps their rows with BLLConverter and returns the result compressed
 * through BLLCompressor.Serialize. The first two methods list matching request numbers or clients
 * for selection, and the third maps the letter rows and the authorised signatory. Rejection rows
 * also get a serial number from a counter held on the instance, so that numbering depends on row
 * order and on what earlier calls on the same instance left behind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.ServiceModel;

using Model;
using Model.Reports;
using Model.Authentication;
using DAL.Reports;
using DAL;

namespace BLL.Reports.Letters
{
    public sealed class RptClientDestatLettersBLL
    {
        /// <summary>
        /// User passed to every data-access object this class creates, so every query runs for the
        /// user the object was built with.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Last serial number handed out by GetSerialNO. It lives on the instance and is never
        /// reset between calls.
        /// </summary>
        private int SRNO = 0;

        /// <summary>
        /// Client BO ID of the previous numbered row. It starts as null, so the first row always
        /// gets serial 1.
        /// </summary>
        private string OldSerialCombination;

        public RptClientDestatLettersBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #region GetDRNList For DestatSetup and Rejection Letter

        /// <summary>
        /// Returns the request numbers matching the firm, date range and optional vnsrno, read from
        /// the setup or the rejection data depending on vReportName. The list is wrapped in a
        /// ListContainer before it is serialized.
        /// </summary>
        public Model.ServiceResponse GetDRNNoListForClientDestatSetupAndRejectionLetters(int vFirmnumber, DateTime vFromdate, DateTime vTodate, long? vnsrno, string vReportName)
        {
            ServiceResponse response = null;
            List<RptDRNSingleSC> vRptDRNSingleSCs = null;
            ListContainer vListContainer = new ListContainer();
            DataTable vDataTable = null;

            // Only the two exact report names below are handled. Any other name leaves the list
            // null, and that null is what gets added and serialized.
            switch (vReportName)
            {
                case "ClientDestatSetupLetter":
                    vDataTable = new RptClientDestatSetupLetterDAL(CurrUserObj).GetSingleDrnClientDestatSetup(vFirmnumber, vFromdate, vTodate, vnsrno);

                    // A missing or empty result is reported through DALException.SendMessage
                    // before the rows are mapped.
                    if ((vDataTable == null || vDataTable.Rows.Count == 0))
                        DALException.SendMessage("No Data found for this criteria.");

                    vRptDRNSingleSCs = FillDRNList(vDataTable);

                    break;

                case "ClientDestatRejectionLetter":
                    vDataTable = new RptClientDestatRejectionLetterDAL(CurrUserObj).GetSingleDrnClientDestatRejection(vFirmnumber, vFromdate, vTodate, vnsrno);

                    if ((vDataTable == null || vDataTable.Rows.Count == 0))
                        DALException.SendMessage("No Data found for this criteria.");

                    vRptDRNSingleSCs = FillDRNList(vDataTable);
                    break;
            }

            vListContainer.Add(vRptDRNSingleSCs);
            response = BLLCompressor.Serialize(ref vListContainer);
            return response;
        }

        #endregion

        #region GetClientList For DestatSetup and Rejection Letter
        /// <summary>
        /// Lists clients with setup or rejection activity in the period. Unlike the request-number
        /// list, the client list is serialized directly and not wrapped in a ListContainer.
        /// </summary>
        public Model.ServiceResponse GetClientListForDestatSetupAndRejection(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vReportName)
        {
            ServiceResponse response = null;
            DataTable vDataTable = null;
            List<SelectedClientSC> lSelectedClients = null;

            switch (vReportName)
            {
                case "ClientDestatSetupLetter":
                    vDataTable = new RptClientDestatSetupLetterDAL(CurrUserObj).GetBoSingleClientDestatSetup(vFirmnumber, vFromdate, vTodate);

                    if ((vDataTable == null || vDataTable.Rows.Count == 0))
                        DALException.SendMessage("No Data found for this criteria.");

                    lSelectedClients = FillBoSingle(vDataTable);

                    break;

                case "ClientDestatRejectionLetter":
                    vDataTable = new RptClientDestatRejectionLetterDAL(CurrUserObj).GetBoSingleClientDestatRejection(vFirmnumber, vFromdate, vTodate);

                    if ((vDataTable == null || vDataTable.Rows.Count == 0))
                        DALException.SendMessage("No Data found for this criteria.");

                    lSelectedClients = FillBoSingle(vDataTable);
                    break;
            }

            response = BLLCompressor.Serialize(ref lSelectedClients);
            return response;
        }

        #endregion

        #region GetDataClientDestatSetup
        /// <summary>
        /// Builds one letter batch. The DAL returns a DataSet whose "TblMain" table holds the
        /// letter rows and whose optional "TblAuthSign" table holds the signatory. Both are put
        /// into an indexed ListContainer, and the letter list is keyed by the report name.
        /// </summary>
        public ServiceResponse GetDestatSetupAndRejectionLetterData(RptClientDestatLettersParamSC vRptClientDestatLettersParamSC, string vReportName)
        {
            ListContainer vListContainer = new ListContainer() { AllowIndexing = true };
            List<RptClientDestatLettersSC> vRptClientDestatLetters = null;

            DataTable vDataTable = null;
            DataSet vDataSet = null;

            List<RptClientDestatLettersParamSC> lRptClientDestatLettersParamSC = null;
            // Starts as an empty object so that the container always receives a signatory entry,
            // even when "TblAuthSign" is missing or has no rows.
            PrintAuthoriseSignNameSC PrintAuthoriseSignData = new PrintAuthoriseSignNameSC();

            switch (vReportName)
            {
                case "ClientDestatSetupLetter":

                    RptClientDestatSetupLetterDAL vRptClientDestatSetupLetterDAL = new RptClientDestatSetupLetterDAL(this.CurrUserObj);
                    vDataSet = new RptClientDestatSetupLetterDAL(this.CurrUserObj).GetDataClientDestatSetup(vRptClientDestatLettersParamSC);
                    vDataTable = vDataSet.Tables["TblMain"];

                    // The signatory is read before the empty-data check, so it is prepared even
                    // when no letter rows exist.
                    if (vDataSet.Tables["TblAuthSign"] != null && vDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                        PrintAuthoriseSignData = FillPrintAuthorisedData(vDataSet.Tables["TblAuthSign"]);

                    if (vDataTable == null || vDataTable.Rows.Count == 0)
                        DALException.SendMessage("No Data found for this criteria.");

                    vRptClientDestatLetters = FillDestatSetupLetterData(vDataTable, vRptClientDestatLettersParamSC);

                    // The signatory goes in without a key, ahead of the letter list, which is
                    // keyed by "ClientDestatSetupLetter".
                    vListContainer.Add(PrintAuthoriseSignData);
                    vListContainer.Add("ClientDestatSetupLetter", vRptClientDestatLetters);

                    break;

                case "ClientDestatRejectionLetter":

                    RptClientDestatRejectionLetterDAL vRptClientDestatRejectionLetterDAL = new RptClientDestatRejectionLetterDAL(this.CurrUserObj);
                    vDataSet = vRptClientDestatRejectionLetterDAL.GetDataClientDestatRejection(vRptClientDestatLettersParamSC);
                    vDataTable = vDataSet.Tables["TblMain"];

                    if (vDataSet.Tables["TblAuthSign"] != null && vDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                        PrintAuthoriseSignData = FillPrintAuthorisedData(vDataSet.Tables["TblAuthSign"]);
                    if (vDataTable == null || vDataTable.Rows.Count == 0)
                        DALException.SendMessage("No Data found for this criteria.");

                    // This is an instance call because the rejection mapping numbers its rows
                    // through GetSerialNO.
                    vRptClientDestatLetters = FillDestatRejectionLetterData(vDataTable, vRptClientDestatLettersParamSC);

                    vListContainer.Add(PrintAuthoriseSignData);
                    vListContainer.Add("ClientDestatRejectionLetter", vRptClientDestatLetters);
                    break;
            }

            return BLLCompressor.Serialize(ref vListContainer);
        }
        #endregion
        #region Helpers
        /// <summary>
        /// Numbers the rows per client. The counter restarts at 1 whenever the key differs from the
        /// previous call's key and otherwise goes up by one. For example, keys A, A, B, A give 1,
        /// 2, 1, 1. Rows for one client must therefore arrive next to each other to be numbered
        /// consecutively.
        /// </summary>
        private int GetSerialNO(string vNewCombination)
        {
            if (OldSerialCombination != vNewCombination)
            {
                SRNO = 1;
                OldSerialCombination = vNewCombination;
                return SRNO;
            }
            else
            {
                SRNO += 1;
                return SRNO;
            }
        }

        #region FillBosingle
        /// <summary>
        /// Maps client rows for the selection list. The status comes from the
        /// "cdpstatusdescription" column, and an empty table gives null rather than an empty list.
        /// </summary>
        private static List<SelectedClientSC> FillBoSingle(DataTable vDataTable)
        {
            #region DataTable Null Check
            List<SelectedClientSC> response = null;

            if (vDataTable.Rows.Count == 0)
                return null;

            #endregion

            response = vDataTable.Rows.Cast<DataRow>().Select(dr => new SelectedClientSC
            {
                nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                cClientName = BLLConverter.GetString(dr, "cClientName"),
                cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                cClientStatus = BLLConverter.GetString(dr, "cdpstatusdescription"),
                cGroupCode = BLLConverter.GetString(dr, "cgroupcode")
            }).ToList<SelectedClientSC>();

            return response;
        }
        #endregion

        #region fill Destat Setup Letter Data
        /// <summary>
        /// Maps setup-letter rows one to one. An empty table gives null.
        /// </summary>
        private static List<RptClientDestatLettersSC> FillDestatSetupLetterData(DataTable vDataTable, RptClientDestatLettersParamSC vRptClientDestatLettersParamSC)
        {
            List<RptClientDestatLettersSC> response = null;

            #region DataTable Null Check

            if (vDataTable.Rows.Count == 0)
                return null;

            #endregion

            response = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptClientDestatLettersSC
            {
                INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                CCLIENTDPID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTBOID")) ? null : BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                CCLIENTID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTBOID")) ? null : BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8),

                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                SPECIALINDEXFORSORT = (vRptClientDestatLettersParamSC.NSORTORDER == 0) ?
                                     BLLConverter.GetString(dr, "NRTAID")
                                    + BLLConverter.GetString(dr, "CCLIENTNAME")
                                    + BLLConverter.GetString(dr, "CCLIENTBOID")
                                    + BLLConverter.GetString(dr, "CDRFNUMBER")
                                    :
                                      BLLConverter.GetString(dr, "NRTAID")
                                    + BLLConverter.GetString(dr, "CCLIENTBOID")
                                    + BLLConverter.GetString(dr, "CCLIENTNAME")
                                    + BLLConverter.GetString(dr, "CDRFNUMBER")
                                    ,

                NDRNNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),
                NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                CFOLIONUMBER = BLLConverter.GetString(dr, "CFOLIONUMBER"),
                NTRANSACTION = BLLConverter.GetInt64(dr, "NTRANSACTION"),
                NSUBTRANSACTION = BLLConverter.GetInt64(dr, "NSUBTRANSACTION"),
                DLOCKINEXPIRYDATE = BLLConverter.GetNullableDateTime(dr, "DLOCKINEXPIRYDATE"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                DENTRYDATE = BLLConverter.GetDateTime(dr, "DENTRYDATE"),
                NNOOFCERTIFICATES = BLLConverter.GetInt32(dr, "NNOOFCERTIFICATES"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                CLOCKINSTATUS = BLLConverter.GetString(dr, "CLOCKINSTATUS"),
                CSECURITYDESCRIPTION = BLLConverter.GetString(dr, "CSECURITYDESCRIPTION"),
                CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                CCLIENTCITY = String.Join(", ", BLLConverter.GetString(dr, "CCLIENTCITYPIN"), BLLConverter.GetString(dr, "CCLIENTSTATE"), BLLConverter.GetString(dr, "CCLIENTCOUNTRY")),
                CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                CCLIENTTELEPHONENO = (BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") == " " ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ") + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " "),
                CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName"),
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME")
            }).ToList<RptClientDestatLettersSC>();


            return response;
        }
        #endregion

        #region Fill Destat Rejection Letter Data
        /// <summary>
        /// Maps rejection-letter rows. Remarks are labelled only when present. Each row also
        /// receives a per-client serial number, which depends on the shared counter fields.
        /// </summary>
        private List<RptClientDestatLettersSC> FillDestatRejectionLetterData(DataTable vDataTable, RptClientDestatLettersParamSC vRptClientDestatLettersParamSC)
        {
            List<RptClientDestatLettersSC> response = null;

            if (vDataTable.Rows.Count == 0)
                return null;

            response = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptClientDestatLettersSC
            {
                INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                CCLIENTDPID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTBOID")) ? null : BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                CCLIENTID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTBOID")) ? null : BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8),

                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                SPECIALINDEXFORSORT = (vRptClientDestatLettersParamSC.NSORTORDER == 0) ?
                                     BLLConverter.GetString(dr, "NRTAID")
                                    + BLLConverter.GetString(dr, "CCLIENTNAME")
                                    + BLLConverter.GetString(dr, "CCLIENTBOID")
                                    + BLLConverter.GetString(dr, "CDRFNUMBER")
                                    :
                                      BLLConverter.GetString(dr, "NRTAID")
                                    + BLLConverter.GetString(dr, "CCLIENTBOID")
                                    + BLLConverter.GetString(dr, "CCLIENTNAME")
                                    + BLLConverter.GetString(dr, "CDRFNUMBER")
                                    ,
                CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                NDEMATREJECTEDQTY = BLLConverter.GetDouble(dr, "NDEMATREJECTEDQTY"),
                DCLOSEDATE = BLLConverter.GetDateTime(dr, "DCLOSEDATE"),
                CDRNSTATUS = BLLConverter.GetString(dr, "CDRNSTATUS"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CREJECTIONREASON = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CREJECTIONREASON")) ? "CDSL Remarks : " + BLLConverter.GetString(dr, "CREJECTIONREASON") : "",
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                CDPREMARKS = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CDPREMARKS")) ? "Remarks : " + BLLConverter.GetString(dr, "CDPREMARKS") : "",
                NREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE"),
                NDRNNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),
                CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                CCLIENTCITY = String.Join(", ", BLLConverter.GetString(dr, "CCLIENTCITYPIN"), BLLConverter.GetString(dr, "CCLIENTSTATE"), BLLConverter.GetString(dr, "CCLIENTCOUNTRY")),
                CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                CCLIENTTELEPHONENO = (BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") == " " ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ") + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " "),
                CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName"),
                NSERIALNO = this.GetSerialNO(BLLConverter.GetString(dr, "CCLIENTBOID"))
            }).ToList<RptClientDestatLettersSC>();

            return response;
        }
        #endregion

        #region FillDRNList
        /// <summary>
        /// Maps request-number rows. The "NDRNNUMBER" column feeds NDEMATREQUESTNUMBER, and an
        /// empty table gives null.
        /// </summary>
        private List<RptDRNSingleSC> FillDRNList(DataTable vDataTable)
        {
            List<RptDRNSingleSC> lRptDRNSingleSC = null;

            if (vDataTable.Rows.Count == 0)
                return null;

            lRptDRNSingleSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptDRNSingleSC
            {
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                NDEMATREQUESTNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER")

            }).ToList<RptDRNSingleSC>();

            return lRptDRNSingleSC;
        }
        #endregion
        /// <summary>
        /// Builds the signatory from the table's rows through ReaderHelper.Single. A null or empty
        /// table gives null, but the caller only calls this method when rows exist.
        /// </summary>
        private static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            PrintAuthoriseSignNameSC PrintAuthoriseSignData = null;

            if (vDataTable == null || vDataTable.Rows.Count == 0)
                return null;

            PrintAuthoriseSignData = ReaderHelper.Single(vDataTable.Rows, dr => new PrintAuthoriseSignNameSC
            {
                CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY")
            });

            return PrintAuthoriseSignData;
        }
        #endregion
    }
}
