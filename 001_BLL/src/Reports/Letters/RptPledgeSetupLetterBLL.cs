/*
 * Turns database query results into the data for pledge setup letters, in three independent calls,
 * each returned as a compressed ServiceResponse. Each public method creates its own DAL object
 * bound to the current user, checks the returned table for rows, maps every DataRow into a screen
 * object through private static fill helpers, and serializes the result with BLLCompressor. The
 * letter-data call is the only one that reads two tables: the pledge rows and an optional
 * authorised-signatory table. These two are packed into one ListContainer so they travel together.
 * No state is shared between calls except the user held from construction.
 */
using Model;
using Model.Authentication;
using Model.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace BLL.Reports.Letters
{
    /// <summary>
    /// Holds only the calling user. That user is handed to every DAL instance, so each query runs
    /// in that user's context.
    /// </summary>
    public sealed class RptPledgeSetupLetterBLL
    {
        private UserSC CurrUserObj
        {
            get;
            set;
        }

        public RptPledgeSetupLetterBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns the clients eligible for a pledge setup letter, serialized directly as a List of
        /// SelectedClientSC, not wrapped in a ListContainer.
        /// </summary>
        public ServiceResponse GetClientListForPledgeSetupLetter(RptPledgeLettersParamSC vRptPledgeSetupLetterParamSC)
        {
            ListContainer oLC = new ListContainer();
            DAL.Reports.RptPledgeSetupLetterDAL odal = new DAL.Reports.RptPledgeSetupLetterDAL(CurrUserObj);

            DataTable oDT = odal.GetClientListForPledgeSetupLetter(vRptPledgeSetupLetterParamSC);

            // A null or empty result sends the no-data message through DALException.SendMessage
            // before any mapping is attempted.
            if (oDT == null || oDT.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            var List = FillBoSingle(oDT);
            return BLLCompressor.Serialize<List<SelectedClientSC>>(ref List);
        }

        /// <summary>
        /// Packs the pledge rows, keyed "ClientPledgeSetup", together with the signatory object
        /// into one indexed container. The container's AllowIndexing flag is set because each row
        /// carries an INDEX value.
        /// </summary>
        public ServiceResponse GetClientPledgeSetupLetterData(RptPledgeLettersParamSC vRptPledgeSetupLetterParamSC)
        {
            ListContainer oLC = new ListContainer() { AllowIndexing = true };

            List<RptPledgeSetupLetterSC> List = null;
            DataTable oDT = null;

            List<RptClientDematLetterParamSC> ListParam = null;
            // Starts as an empty object, so the container still gets a signatory entry when the
            // signatory table is absent or has no rows.
            PrintAuthoriseSignNameSC oPrintAuthoriseSignNameSC = new PrintAuthoriseSignNameSC();

            DAL.Reports.RptPledgeSetupLetterDAL odal = new DAL.Reports.RptPledgeSetupLetterDAL(CurrUserObj);
            DataSet ods = odal.GetData(vRptPledgeSetupLetterParamSC);

            // The DataSet tables are looked up by name. "TblMain" holds the pledge rows and
            // "TblAuthSign" holds the signatory.
            oDT = ods.Tables["TblMain"];

            if ((ods.Tables["TblAuthSign"] != null) && (ods.Tables["TblAuthSign"].Rows.Count != 0))
                oPrintAuthoriseSignNameSC = FillPrintAuthorisedData(ods.Tables["TblAuthSign"]);

            if (oDT == null || oDT.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            List = FillPledgeSetupLetterData(oDT, vRptPledgeSetupLetterParamSC);

            oLC.Add("ClientPledgeSetup", List);
            oLC.Add(oPrintAuthoriseSignNameSC);

            return BLLCompressor.Serialize(ref oLC);
        }

        /// <summary>
        /// Lists serial numbers for one firm and date range. The optional serial number is passed
        /// to the DAL unchanged, including when it is null.
        /// </summary>
        public ServiceResponse GetSrNoListForPledgeSetupLetter(Int32 vFirnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {
            ServiceResponse osr = null;
            ListContainer oLC = new ListContainer();
            List<RptSrNoSingleSC> Lstsrno = null;

            DAL.Reports.RptPledgeSetupLetterDAL odal = new DAL.Reports.RptPledgeSetupLetterDAL(CurrUserObj);

            DataTable dt = odal.GetsingleSrno(vFirnumber, vFromDate, vToDate, vnsrno);

            if (dt == null || dt.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            Lstsrno = FillSingleSrNoList(dt);
            oLC.Add(Lstsrno);
            osr = BLLCompressor.Serialize(ref oLC);
            return osr;
        }

        /// <summary>
        /// Maps client rows one to one. The status text comes from the cdpstatusdescription column,
        /// and an empty table yields null instead of an empty list.
        /// </summary>
        private static List<SelectedClientSC> FillBoSingle(DataTable vDataTable)
        {
            List<SelectedClientSC> ListBo = null;

            if (vDataTable.Rows.Count == 0) return null;

            ListBo = vDataTable.Rows.Cast<DataRow>().Select((DataRow dr) => new SelectedClientSC()
            {
                nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                cClientName = BLLConverter.GetString(dr, "cClientName"),
                cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                cClientStatus = BLLConverter.GetString(dr, "cdpstatusdescription"),
                cGroupCode = BLLConverter.GetString(dr, "cgroupcode"),
            }).ToList();

            return ListBo;
        }

        /// <summary>
        /// Builds one letter line per pledge row. The sort parameter is used only to build
        /// SPECIALINDEXFORSORT. The DP and client IDs are split out of the 16-character BO ID:
        /// "ABCDEFGH12345678" gives DP "ABCDEFGH" and client "12345678". A blank BO ID gives null
        /// for both.
        /// </summary>
        private static List<RptPledgeSetupLetterSC> FillPledgeSetupLetterData(DataTable vDataTable, RptPledgeLettersParamSC vRptPledgeSetupLetterParamSC)
        {
            List<RptPledgeSetupLetterSC> ListED = null;

            if (vDataTable.Rows.Count == 0) return null;

            // Only the code "F" maps to "Free". Every other value, including an empty one, is
            // printed as "Lock-In". CCLIENTCITY joins the PIN, state and country with ", ", so an
            // empty state still leaves its separator, e.g. "400001, , Country". CCLIENTSHNAME is
            // empty when the short name is blank; otherwise it reads "Short, Third". The telephone
            // part is dropped when the value is blank, and the fax part is
            // dropped when it is blank.
            ListED = vDataTable.Rows.Cast<DataRow>().Select((DataRow dr) => new RptPledgeSetupLetterSC()
            {
                INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CPLEDGORBOID")),

                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                CPLEDGORDPID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CPLEDGORBOID")) ? null : BLLConverter.GetString(dr, "CPLEDGORBOID").Substring(0, 8),
                CPLEDGORCLIENTID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CPLEDGORBOID")) ? null : BLLConverter.GetString(dr, "CPLEDGORBOID").Substring(8),
                NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CISSUERNAME = BLLConverter.GetString(dr, "CISSUERNAME"),
                CSECURITYTYPE = BLLConverter.GetString(dr, "CSECURITYTYPE") == "F" ? "Free" : "Lock-In",
                NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                NPLEDGEVALUE = BLLConverter.GetInt32(dr, "NPLEDGEVALUE"),
                CDPINTERNALREFERENCENO = BLLConverter.GetString(dr, "CDPINTERNALREFERENCENO"),
                CPLEDGEENAME = BLLConverter.GetString(dr, "CPLEDGEENAME"),
                CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                CPLEDGEEDPID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CPLEDGEEBOID")) ? null : BLLConverter.GetString(dr, "CPLEDGEEBOID").Substring(0, 8),
                CPLEDGEECLIENTID = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CPLEDGEEBOID")) ? null : BLLConverter.GetString(dr, "CPLEDGEEBOID").Substring(8),
                DPLEDGEEXPDATE = BLLConverter.GetDateTime(dr, "DPLEDGEEXPDATE"),
                CAGREEMENTNO = BLLConverter.GetString(dr, "CAGREEMENTNO"),
                DDATEOFPLEDGE = BLLConverter.GetDateTime(dr, "DDATEOFPLEDGE"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                CCLIENTCITY = string.Join(", ", BLLConverter.GetString(dr, "CCLIENTCITYPIN"), BLLConverter.GetString(dr, "CCLIENTSTATE"), BLLConverter.GetString(dr, "CCLIENTCOUNTRY")),
                CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                CCLIENTCITYPIN = string.Join(", ", BLLConverter.GetString(dr, "CCLIENTCITYPIN")),
                CCLIENTTELEPHONENO = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ") + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " "),
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName"),
                SPECIALINDEXFORSORT = ((vRptPledgeSetupLetterParamSC.NSORTORDER != 0) ? String.Concat(BLLConverter.GetString(dr, "CPLEDGORBOID"), BLLConverter.GetString(dr, "CCLIENTNAME"), BLLConverter.GetString(dr, "NSERIALNO"), BLLConverter.GetString(dr, "CISINCODE"), BLLConverter.GetString(dr, "NPLEDGESEQUENCENO")) : String.Concat(BLLConverter.GetString(dr, "CCLIENTNAME"), BLLConverter.GetString(dr, "CPLEDGORBOID"), BLLConverter.GetString(dr, "NSERIALNO"), BLLConverter.GetString(dr, "CISINCODE"), BLLConverter.GetString(dr, "NPLEDGESEQUENCENO"))),
                CDPNAME = BLLConverter.GetString(dr, "CDPNAME"),
            }).ToList();

            return ListED;
        }

        /// <summary>
        /// Maps only the firm, serial number, pledgor BO ID and client name from each row. An empty
        /// table returns null.
        /// </summary>
        private static List<RptSrNoSingleSC> FillSingleSrNoList(DataTable vDataTable)
        {
            List<RptSrNoSingleSC> ListBo = null;

            if (vDataTable.Rows.Count == 0) return null;

            ListBo = vDataTable.Rows.Cast<DataRow>().Select((DataRow dr) => new RptSrNoSingleSC()
            {

                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
            }).ToList();
            return ListBo;
        }

        /// <summary>
        /// Uses ReaderHelper.Single to build one signatory object, holding the print-signature flag
        /// and the signatory name, from the table's rows. It returns null for a null or empty
        /// table, but the caller only calls it when rows exist.
        /// </summary>
        private static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            PrintAuthoriseSignNameSC List = null;

            if (vDataTable == null || vDataTable.Rows.Count == 0) return null;

            List = ReaderHelper.Single(vDataTable.Rows, (DataRow dr) => new PrintAuthoriseSignNameSC()
            {
                CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY"),
            });

            return List;
        }
    }
}
