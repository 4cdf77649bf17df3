/*
 * Turns obligation-bill query results into serialized service responses. Each public method
 * creates its own ObligationReportDAL for the current user. It fetches a DataTable or DataSet and
 * maps the rows into model lists with a private Fill method. It then wraps the list in a
 * ListContainer and compresses it with BLLCompressor.Serialize. Four methods read data: the client
 * list, the per-client bill summary, the transaction-level zoom rows and the printable bill. The
 * delete method returns the DAL's string result as is. The only state held between calls is the
 * user object passed in at construction.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports.Main_Reports;
using BelmeRa.DAL.Reports.Main_Reports;

namespace BLL.Reports.Main_Reports
{
    public sealed class ObligationBillReportBLL
    {
        public ObligationBillReportBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Each DAL instance created here gets this user. It is set only in the constructor and no
        /// method in this class changes it.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Passes the parameter object straight to the DAL and returns its string result unchanged.
        /// No checks or mapping happen here.
        /// </summary>
        public string DeleteObligationReportDetails(ObligationBillParamSC vObligationBillParamSC)
        {
            string ReturnResult = string.Empty;

            ObligationReportDAL mObligationReportDAL = new ObligationReportDAL(CurrUserObj);

            ReturnResult = mObligationReportDAL.DeleteObligationReportDetails(vObligationBillParamSC);
            return ReturnResult;
        }

        /// <summary>
        /// Builds the client picker list for one firm, user, financial year and branch-login flag.
        /// The DAL table goes through FillClientList into a one-list ListContainer, which is then
        /// serialized.
        /// </summary>
        public ServiceResponse GetObligationBillClientDetails(int vFirmNumber, string vUserName, string vFinancialYear, string vIsBranchLogin)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<ObligationBillClientListSC> mObligationBillClientList = new List<ObligationBillClientListSC>();

            ObligationReportDAL mObligationReportDAL = new ObligationReportDAL(CurrUserObj);

            DataTable mResultDataTable = null;

            mResultDataTable = mObligationReportDAL.GetObligationBillClientDetails(vFirmNumber, vUserName, vFinancialYear, vIsBranchLogin);

            // A null table or a table with no rows is reported with the "No Data Found" message
            // before any mapping is tried.
            if (mResultDataTable == null || mResultDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data Found");

            mObligationBillClientList = FillClientList(mResultDataTable);

            // Exactly one list is added, so this response carries a single collection.
            mListContainer.Add(mObligationBillClientList);

            // The container is passed by ref to match the Serialize signature. Only the returned
            // ServiceResponse is used afterwards.
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary>
        /// Fetches the per-client bill summary for the given parameters, login, year and branch
        /// flag. The rows are mapped by FillObligationDetails, which also works out each row's
        /// round-off difference.
        /// </summary>
        public ServiceResponse GetObligationReportDetails(ObligationBillParamSC vObligationBillParamSC, string vLoginName, string vFinancialYear, string vIsBranchLogin)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            ObligationReportDAL mObligationReportDAL = new ObligationReportDAL(CurrUserObj);
            DataTable mResultDataTable = null;

            List<ObligationBillReportSC> mObligationBillReportSC = new List<ObligationBillReportSC>();

            // vLoginName is passed in the same position as vUserName in the client-list call. The
            // DAL decides how it filters by it.
            mResultDataTable = mObligationReportDAL.GetObligationReportDetails(vObligationBillParamSC, vLoginName, vFinancialYear, vIsBranchLogin);

            if (mResultDataTable == null || mResultDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data Found");

            mObligationBillReportSC = FillObligationDetails(mResultDataTable);

            mListContainer.Add(mObligationBillReportSC);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary>
        /// Drill-down for one summary row. The selected ObligationBillReportSC and the original
        /// parameters both go to the DAL, and the detail rows are mapped by
        /// FillObligationZoomDetails.
        /// </summary>
        public ServiceResponse GetObligationReportZoomDetails(ObligationBillReportSC vObligationBillReportSC, ObligationBillParamSC vObligationBillParamSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();

            ObligationReportDAL mObligationReportDAL = new ObligationReportDAL(CurrUserObj);
            DataTable mResultDataTable = null;

            List<ObligationBillReportZoomSC> mObligationBillReportZoomSC = new List<ObligationBillReportZoomSC>();

            mResultDataTable = mObligationReportDAL.GetObligationReportZoomDetails(vObligationBillReportSC, vObligationBillParamSC);

            if (mResultDataTable == null || mResultDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data Found");

            mObligationBillReportZoomSC = FillObligationZoomDetails(mResultDataTable);

            mListContainer.Add(mObligationBillReportZoomSC);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary>
        /// Builds the printable bill from a DataSet. The "MainData" table gives the detail rows and
        /// "ReportNote" gives the footer notes, and both are packed together into one
        /// ListContainer.
        /// </summary>
        public ServiceResponse GetObligationBillPrintReport(ObligationBillParamSC vObligationBillParamSC)
        {
            ServiceResponse mServiceResponse = null;

            ObligationReportDAL mObligationReportDAL = new ObligationReportDAL(CurrUserObj);
            ListContainer mListContainer = new ListContainer();
            string mNotes = string.Empty;
            List<ObligationBillRptDetailsSC> mObligationReportSC = new List<ObligationBillRptDetailsSC>();

            DataSet mDataSet = mObligationReportDAL.GetObligationBillPrintReport(vObligationBillParamSC);

            // Only a null DataSet is checked here. An empty "MainData" table is not reported, and
            // FillObligationBillClData turns it into a null list.
            if (mDataSet == null)
                DAL.DALException.SendMessage("No Data Found");

            mObligationReportSC = FillObligationBillClData(mDataSet.Tables["MainData"]);

            // BLLHelper.GetReportsNotes builds the notes text from the "ReportNote" table, with an
            // empty string as its second argument.
            mNotes = BLLHelper.GetReportsNotes(mDataSet.Tables["ReportNote"], "");

            // The detail list and the notes string go in as one collection call, list first and
            // notes second.
            mListContainer.AddCollection(mObligationReportSC, mNotes);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        #region PRIVATE METHODS
        /// <summary>
        /// Maps each "MainData" row to one ObligationBillRptDetailsSC, copying client, address,
        /// transaction, tax and bill columns by name. The only computed field is NCHARGES, which
        /// CalculateCharge takes from NMANUALRATE and NRATEAPPLIED. The column names are given in
        /// mixed case (for example "nstampduty", "nbillamt"), so BLLConverter must be able to find
        /// them as written.
        /// </summary>
        private static List<ObligationBillRptDetailsSC> FillObligationBillClData(DataTable mDataTable)
        {
            List<ObligationBillRptDetailsSC> mObligationReportSC = null;

            // An empty table gives null, not an empty list, and that null is what reaches the
            // ListContainer.
            if (mDataTable.Rows.Count == 0) return null;

            mObligationReportSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new ObligationBillRptDetailsSC
            {
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                COMITBILL = BLLConverter.GetString(dr, "COMITBILL"),
                CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                CCLIENTITPAN = BLLConverter.GetString(dr, "CCLIENTITPAN"),
                CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                NPREVBAL = BLLConverter.GetDouble(dr, "NPREVBAL"),
                NPAYBAL = BLLConverter.GetDouble(dr, "NPAYBAL"),
                NOTHERBAL = BLLConverter.GetDouble(dr, "NOTHERBAL"),
                CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                CCLIENTSTATECOUNTRY = BLLConverter.GetString(dr, "CCLIENTSTATECOUNTRY"),
                CCLIENTCITYSTATPIN = BLLConverter.GetString(dr, "CCLIENTCITYSTATPIN"),
                CCLIENTPHONEFAXNO = BLLConverter.GetString(dr, "CCLIENTPHONEFAXNO"),
                CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                CCLIENTSHNAME = BLLConverter.GetString(dr, "CCLIENTSHNAME"),
                CCLIENTTHNAME = BLLConverter.GetString(dr, "CCLIENTTHNAME"),
                CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS"),
                CCUSTOMERSUBSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSUBSTATUS"),
                CGUARDIANNAME = BLLConverter.GetString(dr, "CGUARDIANNAME"),
                CCUSTOMERCATEGORY = BLLConverter.GetString(dr, "CCUSTOMERCATEGORY"),
                CCLIENTPOA = BLLConverter.GetString(dr, "CCLIENTPOA"),
                CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                CCLIENTSERVICESTATE = BLLConverter.GetString(dr, "CCLIENTSERVICESTATE"),
                CCLIENTGSTNO = BLLConverter.GetString(dr, "CCLIENTGSTNO"),
                NCDSLTRANSACTIONNO = BLLConverter.GetInt64(dr, "NCDSLTRANSACTIONNO"),
                DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CDRCR = BLLConverter.GetString(dr, "CDRCR"),
                NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                NFEESCODE = BLLConverter.GetInt32(dr, "NFEESCODE"),
                NRATEAPPLIED = BLLConverter.GetDouble(dr, "NRATEAPPLIED"),
                NSERVICETAX = BLLConverter.GetDouble(dr, "NSERVICETAX"),
                NSERVICETAXIV = BLLConverter.GetDouble(dr, "NSERVICETAXIV"),
                NSERVICETAXV = BLLConverter.GetDouble(dr, "NSERVICETAXV"),
                NCDSLRATEAPPLICABLE = BLLConverter.GetDouble(dr, "NCDSLRATEAPPLICABLE"),
                NBILLNUMBER = BLLConverter.GetInt64(dr, "NBILLNUMBER"),
                CTRANSACTIONBILLED = BLLConverter.GetString(dr, "CTRANSACTIONBILLED"),
                NMANUALRATE = BLLConverter.GetDouble(dr, "NMANUALRATE"),
                NMRKRATE = BLLConverter.GetDouble(dr, "NMRKRATE"),
                CCOUNTERSETTLEMENTID = BLLConverter.GetString(dr, "CCOUNTERSETTLEMENTID"),
                NCGSTSTAX = BLLConverter.GetDouble(dr, "NCGSTSTAX"),
                NSGSTSTAX = BLLConverter.GetDouble(dr, "NSGSTSTAX"),
                NIGSTSTAX = BLLConverter.GetDouble(dr, "NIGSTSTAX"),
                NUGSTSTAX = BLLConverter.GetDouble(dr, "NUGSTSTAX"),
                nstampduty = BLLConverter.GetDouble(dr, "nstampduty"),
                CFLAG = BLLConverter.GetString(dr, "CFLAG"),
                NCHARGES = CalculateCharge(BLLConverter.GetDouble(dr, "NMANUALRATE"), BLLConverter.GetDouble(dr, "NRATEAPPLIED")),
                nbillamt = BLLConverter.GetDouble(dr, "nbillamt"),
                nroundoff = BLLConverter.GetDouble(dr, "nroundoff")
            }).ToList();

            return mObligationReportSC;
        }

        /// <summary>
        /// Picks the charge shown on the bill: a positive manual rate overrides the applied rate.
        /// For example, manual 20 and applied 12.5 gives 20, while manual 0 (or any negative value)
        /// and applied 12.5 gives 12.5.
        /// </summary>
        private static double CalculateCharge(double mmanualrate, double mrateapplied)
        {
            if (mmanualrate > 0)
            {
                return mmanualrate;
            }
            else
            {
                return mrateapplied;
            }
        }

        /// <summary>
        /// Maps each client row to a list entry holding firm, BO id, name, branch, family, group
        /// and DP status. Row order from the DAL is kept.
        /// </summary>
        private static List<ObligationBillClientListSC> FillClientList(DataTable vDataTable)
        {
            List<ObligationBillClientListSC> mObligationBillClientList = null;

            // An empty table returns null. The calling method reports no data before this point is
            // reached.
            if (vDataTable.Rows.Count == 0) return null;

            mObligationBillClientList = (from dr in vDataTable.Rows.Cast<System.Data.DataRow>()
                                         select new ObligationBillClientListSC
                                         {
                                             NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                             CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                             CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                             CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                             CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                             CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                                             CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION")
                                         }).ToList();

            return mObligationBillClientList;
        }

        /// <summary>
        /// Maps summary rows and works out NDIFFERENCE as NROUNDOFF minus NBILLAMT using
        /// GetDifference. Because of that argument order, a positive value means the rounded-off
        /// amount is above the bill amount.
        /// </summary>
        private static List<ObligationBillReportSC> FillObligationDetails(DataTable vDataTable)
        {
            List<ObligationBillReportSC> mObligationBillReportSC = null;

            // Returns null when there are no rows, the same as the other Fill methods in this
            // class.
            if (vDataTable.Rows.Count == 0) return null;

            mObligationBillReportSC = (from dr in vDataTable.Rows.Cast<System.Data.DataRow>()
                                       select new ObligationBillReportSC
                                       {
                                           CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                           CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                           CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                                           CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                           CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                           NBILLAMT = BLLConverter.GetDouble(dr, "NBILLAMT"),
                                           NROUNDOFF = BLLConverter.GetDouble(dr, "NROUNDOFF"),
                                           NDIFFERENCE = GetDifference(BLLConverter.GetDouble(dr, "NROUNDOFF"),
                                                                  BLLConverter.GetDouble(dr, "NBILLAMT"))
                                       }).ToList();

            return mObligationBillReportSC;
        }

        /// <summary>
        /// Maps drill-down rows. Several properties take their value from a column with a different
        /// name: CISINNAME from "CISINSHORTNAME", NOBLIGATIONAMT from "NBILLAMT", NSWACHBHARATCESS
        /// from "NSERVICETAXIV" and NKRISHIKALYANCESS from "NSERVICETAXV". Keep these pairs
        /// together when changing either side.
        /// </summary>
        private static List<ObligationBillReportZoomSC> FillObligationZoomDetails(DataTable vDataTable)
        {

            List<ObligationBillReportZoomSC> mObligationBillReportZoomSC = null;

            if (vDataTable.Rows.Count == 0) return null;

            mObligationBillReportZoomSC = (from dr in vDataTable.Rows.Cast<System.Data.DataRow>()
                                           select new ObligationBillReportZoomSC
                                           {
                                               DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                               CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                               CISINNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                               cnewfeesdescription = BLLConverter.GetString(dr, "cnewfeesdescription"),
                                               NOBLIGATIONAMT = BLLConverter.GetDouble(dr, "NBILLAMT"),
                                               NSERVICETAX = BLLConverter.GetDouble(dr, "NSERVICETAX"),
                                               NSWACHBHARATCESS = BLLConverter.GetDouble(dr, "NSERVICETAXIV"),
                                               NKRISHIKALYANCESS = BLLConverter.GetDouble(dr, "NSERVICETAXV"),
                                               NCGSTSTAX = BLLConverter.GetDouble(dr, "NCGSTSTAX"),
                                               NSGSTSTAX = BLLConverter.GetDouble(dr, "NSGSTSTAX"),
                                               NIGSTSTAX = BLLConverter.GetDouble(dr, "NIGSTSTAX"),
                                               NUGSTSTAX = BLLConverter.GetDouble(dr, "NUGSTSTAX"),
                                               nservicetaxkerala = BLLConverter.GetDouble(dr, "nservicetaxkerala"),
                                               nstampduty = BLLConverter.GetDouble(dr, "nstampduty")
                                           }).ToList();

            return mObligationBillReportZoomSC;
        }

        /// <summary>
        /// Plain double subtraction, first argument minus second. For example, (100, 99.6) gives
        /// about 0.4; the result is not rounded, so tiny binary fractions can remain.
        /// </summary>
        private static double GetDifference(double value1, double value2)
        {
            double ReturnValue = value1 - value2;
            return ReturnValue;
        }
        #endregion
    }
}
