/*
 * Serves the obligation bill screens by asking ObligationReportDAL for data and turning it into
 * model lists: a client list, a per-client bill grid, a transaction-level zoom grid and a
 * printable bill with report notes. Deletion requests pass straight through to the same DAL. Every
 * read method builds a fresh DAL from the stored user object and checks the returned table or data
 * set. It then maps the rows with one of the private Fill methods, puts the list in a
 * ListContainer and packs it with BLLCompressor. The only state shared between calls is that user
 * object, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.Reports.Main_Reports;
using Model;
using Model.Authentication;
using BelmeRa.DAL.Reports.Main_Reports;
using System.Data;

namespace BLL.Reports.Main_Reports
{
    public sealed class ObligationBillReportBLL
    {
        #region Private Properties

        /// <summary>
        /// User passed to every ObligationReportDAL this class creates, so each data call runs on
        /// behalf of that user. It is set once by the constructor and never changed here.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion
        #region Constructor

        //Constructor
        public ObligationBillReportBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
         }

        #endregion
        #region Delete Obligation Report Details

        /// <summary>
        /// DeleteObligationReportDetails  .
        /// </summary>
        /// <param name="vObligationBillParamSC">ObligationBillParamSC</param>
        /// <returns>string</returns>
        public string DeleteObligationReportDetails(ObligationBillParamSC vObligationBillParamSC)
        {
            string mMessage = string.Empty;
            ObligationReportDAL mObligationReportDAL = new ObligationReportDAL(CurrUserObj);

            // No checks or mapping happen here. The parameter object goes to the DAL as is, and
            // the message string it returns is handed back unchanged, so any wording the caller
            // shows comes from the data layer.
            mMessage = mObligationReportDAL.DeleteObligationReportDetails(vObligationBillParamSC);

            return mMessage;
        }
        #endregion

        #region GetClientList by Parameters

        /// <summary>
        /// GetObligationBillClientDetails  .
        /// </summary>
        /// <param name="vFirmNumber">int</param>
        /// <param name="vUserName">string</param>
        /// <param name="vFinancialYear">string</param>
        /// <param name="vIsBranchLogin">string</param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetObligationBillClientDetails(int vFirmNumber, string vUserName, string vFinancialYear, string vIsBranchLogin)
        {
            ServiceResponse mReturn = null;
            ListContainer mListContainer = new ListContainer();
            List<ObligationBillClientListSC> mList = new List<ObligationBillClientListSC>();

            ObligationReportDAL mObligationReportDAL = new ObligationReportDAL(CurrUserObj);
            DataTable mDataTable = null;

            // Firm number, user name, financial year and the branch-login flag are passed through
            // unchanged. The branch-login flag is a string, not a bool.
            mDataTable = mObligationReportDAL.GetObligationBillClientDetails(vFirmNumber, vUserName, vFinancialYear, vIsBranchLogin);

            // A missing or empty table is reported through DALException.SendMessage before
            // mapping. FillClientList also returns null for zero rows, so an empty result never
            // becomes an empty list here.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data Found");
            // Only seven columns are read per row (firm number, BOID, name, branch, family, group
            // and DP status), and any other columns in the result are ignored.
            mList = FillClientList(mDataTable);
            mListContainer.Add(mList);
            // The container is passed by ref to BLLCompressor.Serialize, which produces the
            // ServiceResponse returned to the caller.
            mReturn = BLLCompressor.Serialize<ListContainer>(ref mListContainer);

            return mReturn;
        }

        #endregion

        #region Generate Obligation List

        /// <summary>
        /// GetObligationReportDetails  .
        /// </summary>
        /// <param name="vObligationBillParamSC">ObligationBillParamSC</param>
        /// <param name="vLoginName">string</param>
        /// <param name="vFinancialYear">string</param>
        /// <param name="vIsBranchLogin">string</param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetObligationReportDetails(ObligationBillParamSC vObligationBillParamSC, string vLoginName, string vFinancialYear, string vIsBranchLogin)
        {
            ServiceResponse mReturn = null;
            ListContainer mListContainer = new ListContainer();

            ObligationReportDAL mObligationReportDAL = new ObligationReportDAL(CurrUserObj);
            DataTable mDataTable = null;
            List<ObligationBillReportSC> mList = new List<ObligationBillReportSC>();

            // The filter comes as a parameter object plus login name, year and branch flag. Each
            // returned row becomes one grid line holding the bill amount, the rounded amount and
            // their difference.
            mDataTable = mObligationReportDAL.GetObligationReportDetails(vObligationBillParamSC, vLoginName, vFinancialYear, vIsBranchLogin);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data Found");
            mList = FillObligationDetails(mDataTable);

            mListContainer.Add(mList);
            mReturn = BLLCompressor.Serialize<ListContainer>(ref mListContainer);

            return mReturn;
        }


        /// <summary>
        /// GetObligationReportZoomDetails  .
        /// </summary>
        /// <param name="vObligationBillReportSC">ObligationBillReportSC</param>
        /// <param name="vObligationBillParamSC">ObligationBillParamSC</param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetObligationReportZoomDetails(ObligationBillReportSC vObligationBillReportSC, ObligationBillParamSC vObligationBillParamSC)
        {

            ServiceResponse mReturn = null;
            ListContainer mListContainer = new ListContainer();

            ObligationReportDAL mObligationReportDAL = new ObligationReportDAL(CurrUserObj);
            DataTable mDataTable = null;
            List<ObligationBillReportZoomSC> mList = new List<ObligationBillReportZoomSC>();

            // The zoom query receives both the grid row the user picked and the same filter
            // parameters used for the grid. Its rows are mapped by FillObligationZoomDetails into
            // transaction-level lines.
            mDataTable = mObligationReportDAL.GetObligationReportZoomDetails(vObligationBillReportSC, vObligationBillParamSC);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data Found");
            mList = FillObligationZoomDetails(mDataTable);

            mListContainer.Add(mList);
            mReturn = BLLCompressor.Serialize<ListContainer>(ref mListContainer);

            return mReturn;

        }
        #endregion


        #region Obligation Bill Print Report

        /// <summary>
        /// GetObligationBillPrintReport  .
        /// </summary>
        /// <param name="vObligationBillParamSC">ObligationBillParamSC</param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetObligationBillPrintReport(ObligationBillParamSC vObligationBillParamSC)
        {
            ServiceResponse mReturn = null;

            ObligationReportDAL mObligationBillPrintReportDAL = new ObligationReportDAL(CurrUserObj);

            ListContainer mListContainer = new ListContainer();

            string mNotes = string.Empty;

            List<ObligationBillRptDetailsSC> mMainList = new List<ObligationBillRptDetailsSC>();

            // The print query returns a DataSet rather than a single table, and only a null set is
            // checked here. The tables MainData and ReportNote are then looked up by name, so
            // those names must match what the DAL returns.
            DataSet mMainDataSet = mObligationBillPrintReportDAL.GetObligationBillPrintReport(vObligationBillParamSC);
            if (mMainDataSet == null)
                DAL.DALException.SendMessage("No Data Found");

            // Bill rows come from MainData. If that table has no rows, FillObligationBillClData
            // returns null, and the null list is still added to the container.
            mMainList = FillObligationBillClData(mMainDataSet.Tables["MainData"]);

            #region Fill Report Notes
            // The ReportNote table is turned into one notes string by BLLHelper.GetReportsNotes,
            // with an empty second argument.
            mNotes = BLLHelper.GetReportsNotes(mMainDataSet.Tables["ReportNote"], "");
            #endregion

            // AddCollection stores the bill list and the notes string together, so the client
            // receives the rows and the notes in one response.
            mListContainer.AddCollection(mMainList, mNotes);
            mReturn = BLLCompressor.Serialize<ListContainer>(ref mListContainer);

            return mReturn;
        }
        #endregion


        #region LoadDataTable to Object



        /// <summary>
        /// Maps every MainData row to one printable detail line. Each line carries the client's
        /// header, address, contact and tax-registration fields together with one transaction's
        /// quantity, rates and tax columns, plus a derived NCHARGES value.
        /// </summary>
        private static List<ObligationBillRptDetailsSC> FillObligationBillClData(DataTable mDataTable)
        {
            List<ObligationBillRptDetailsSC> mReturn = null;

            // Zero rows give null, not an empty list, so whatever consumes the collection must
            // cope with null.
            if (mDataTable.Rows.Count == 0)
                return null;

            // NCHARGES is the only computed field, built by CalculateCharge from NMANUALRATE and
            // NMRKRATE. Every other property is copied with BLLConverter by column name, so a
            // renamed column in the query must be renamed here too.
            mReturn = mDataTable.Rows.Cast<DataRow>().Select(
                        dr => new ObligationBillRptDetailsSC
                        {
                            //Detail Data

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

                            CFLAG = BLLConverter.GetString(dr, "CFLAG"),

                            NCHARGES = CalculateCharge(BLLConverter.GetDouble(dr, "NMANUALRATE"), BLLConverter.GetDouble(dr, "NMRKRATE") ) 
                        }).ToList();


            return mReturn;

        }

              
        /// <summary>
        /// Picks the charge for a transaction. A manual rate of zero or more is used as is, and a
        /// negative manual rate falls back to the second argument. For example, manual 0 with
        /// market 12.5 gives 0, while manual -1 with market 12.5 gives 12.5. The caller passes
        /// NMRKRATE as the second argument.
        /// </summary>
        private static double CalculateCharge(double mmanualrate, double mrateapplied)
        {

            if (mmanualrate >= 0)
            {
                return mmanualrate;
            }
            else
            {
                return mrateapplied;
            }

        }

        /// <summary>
        /// FillClientList  .
        /// </summary>
        /// <param name="vDataTable">DataTable</param>
        /// <returns>List<ObligationBillClientListSC></returns>
        private static List<ObligationBillClientListSC> FillClientList(DataTable vDataTable)
        {
            List<ObligationBillClientListSC> mReturn = null;

            if (vDataTable.Rows.Count == 0)
                return null;

            mReturn = vDataTable.Rows.Cast<DataRow>().Select(
                        dr => new ObligationBillClientListSC
                        {
                            NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),

                            CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                            CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                            CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                            CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                            CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                            CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                        }).ToList();

            return mReturn;

        }

        /// <summary>
        /// FillObligationDetails  .
        /// </summary>
        /// <param name="vDataTable">DataTable</param>
        /// <returns>List<ObligationBillReportSC></returns>
        private static List<ObligationBillReportSC> FillObligationDetails(DataTable vDataTable)
        {
            List<ObligationBillReportSC> mReturn = null;

            if (vDataTable.Rows.Count == 0)
                return null;

            // NDIFFERENCE is NROUNDOFF minus NBILLAMT, computed by GetDifference. For a bill of
            // 100.60 rounded to 101.00 it is 0.40, and for 100.40 rounded to 100.00 it is -0.40.
            mReturn = vDataTable.Rows.Cast<DataRow>().Select(
                        dr => new ObligationBillReportSC
                        {
                            // Grid Data

                            CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                            CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                            CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                            CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                            CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                            NBILLAMT = BLLConverter.GetDouble(dr, "NBILLAMT"),
                            NROUNDOFF = BLLConverter.GetDouble(dr, "NROUNDOFF"),
                            NDIFFERENCE = GetDifference(BLLConverter.GetDouble(dr, "NROUNDOFF"), BLLConverter.GetDouble(dr, "NBILLAMT")),

                        }).ToList();

            return mReturn;

        }


        /// <summary>
        /// FillObligationZoomDetails  .
        /// </summary>
        /// <param name="vDataTable">DataTable</param>
        /// <returns>List<ObligationBillReportZoomSC></returns>
        private static List<ObligationBillReportZoomSC> FillObligationZoomDetails(DataTable vDataTable)
        {
            List<ObligationBillReportZoomSC> mReturn = null;

            if (vDataTable.Rows.Count == 0)
                return null;

            // Several properties are filled from columns with other names: CISINNAME from
            // CISINSHORTNAME, NOBLIGATIONAMT from NBILLAMT, NSWACHBHARATCESS from NSERVICETAXIV
            // and NKRISHIKALYANCESS from NSERVICETAXV. Changing either a column or a property name
            // means updating this mapping.
            mReturn = vDataTable.Rows.Cast<DataRow>().Select(
                        dr => new ObligationBillReportZoomSC
                        {
                            // Grid Data
                            DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                            CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                            CISINNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                            cnewfeesdescription = BLLConverter.GetString(dr, "cnewfeesdescription"),
                            NOBLIGATIONAMT = BLLConverter.GetDouble(dr, "NBILLAMT"),
                            NSERVICETAX = BLLConverter.GetDouble(dr, "NSERVICETAX"),
                            NSWACHBHARATCESS  = BLLConverter.GetDouble(dr, "NSERVICETAXIV"),
                            NKRISHIKALYANCESS = BLLConverter.GetDouble(dr, "NSERVICETAXV"),
                            NCGSTSTAX = BLLConverter.GetDouble(dr, "NCGSTSTAX"),
                            NSGSTSTAX = BLLConverter.GetDouble(dr, "NSGSTSTAX"),
                            NIGSTSTAX = BLLConverter.GetDouble(dr, "NIGSTSTAX"),
                            NUGSTSTAX = BLLConverter.GetDouble(dr, "NUGSTSTAX"),

                            nservicetaxkerala = BLLConverter.GetDouble(dr, "nservicetaxkerala"), 
                            nstampduty = BLLConverter.GetDouble(dr, "nstampduty")

                        }

                        ).ToList();

            return mReturn;

        }


        /// <summary>
        /// Returns the first argument minus the second, so argument order decides the sign. The
        /// only caller passes the rounded amount first and the bill amount second.
        /// </summary>
        private static double GetDifference(double value1, double value2)
        {
            double mDifference = value1 - value2;

            return mDifference;
        }

        #endregion

    }
}
