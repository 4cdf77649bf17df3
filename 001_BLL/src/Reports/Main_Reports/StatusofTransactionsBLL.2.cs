/*
 * Builds the status-of-transaction reports for the current user. Each public method stamps the
 * user's branch-login flag, login name and financial year onto the incoming parameter object, then
 * asks ReportStatusOfTransactionDAL for a DataSet or DataTable. When the relevant tables are empty
 * it reports "No Data found for this criteria." through DALException.SendMessage, and otherwise it
 * maps the rows into report entities. Private fill helpers turn the four per-instruction-type
 * tables (on-market, off-market, inter-depository, early pay-in) into StatusTranSC lists, and
 * small lookup helpers supply the derived text columns. Results are wrapped in a ListContainer,
 * plainly serialized for Spreadsheet and Excel output and passed through BLLCompressor for other
 * output types.
 */
using DAL;
using DAL.Reports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Reports.Main_Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BLL.Reports.Main_Reports
{
    /// <summary>
    /// Class is Business Layer class for Status of Transaction.
    /// </summary>
    public sealed class StatusofTransactionsBLL
    {
        /// <summary>
        /// The logged-in user, set once by the constructor. Its branch-login flag, login name and
        /// financial year are copied into each request's parameters, and the user itself is handed
        /// to every DAL instance the class creates.
        /// </summary>
        private UserSC CurrUserObject { get; set; }

        /// <summary>
        /// Constructor of Class
        /// </summary>
        /// <param name="vCurrUserObject">CurrUserObject</param>
        public StatusofTransactionsBLL(UserSC vCurrUserObject)
        {
            this.CurrUserObject = vCurrUserObject;
        }

        /// <summary>
        /// Method Fetch Data using Stored Procedure to show report Status of Transaction Detail EOD
        /// </summary>
        /// <param name="vStatusofTransactionsParam">StatusofTransactionsParam</param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetStatusofTransactionDetailEOD(StatusofTransactionsParam vStatusofTransactionsParam)
        {
            // Assigned only on the summary branch and left null on the detail branch, which is why
            // the closing no-data check tests CHKREPORTSTATUS before reading it.
            DataTable dt = null;
            ListContainer mList = new ListContainer();
            ReportStatusOfTransactionDAL mDAL = new ReportStatusOfTransactionDAL(CurrUserObject);

            // The caller's parameter object is changed in place, so these values override anything
            // the caller set and are visible to it after the call. IsBranchLogin becomes true only
            // for the exact string "Y"; "y", null or any other value gives false.
            vStatusofTransactionsParam.IsBranchLogin = CurrUserObject.IsBranchLogin == "Y" ? true : false;
            vStatusofTransactionsParam.UserName = CurrUserObject.LoginName;
            vStatusofTransactionsParam.CFINANCIALYEAR = CurrUserObject.CFINANCIALYEAR;

            // CHKREPORTSTATUS equal to 1 selects the detail report, built from a DataSet with a
            // TblMain table and four per-instruction-type tables. Any other value, including 0,
            // selects the summary report built from a single DataTable.
            if (vStatusofTransactionsParam.CHKREPORTSTATUS == 1)
            {
                var lds = mDAL.GetDataDetailEODStatusOfInstruction(vStatusofTransactionsParam);
                var mStatusofTransactionDetailEODSChdr = FilllistStatusofTransactionDetailEODSC(lds, vStatusofTransactionsParam.NFILETYPE);
                // FillTranData returns null instead of an empty list for an empty table, so all
                // four lists being null on the first entry means every instruction-type table came
                // back with no rows. Only element 0 is read, so TblMain must hold at least one row
                // for this test to run.
                if ((mStatusofTransactionDetailEODSChdr[0].OnMarketList == null)
                    && (mStatusofTransactionDetailEODSChdr[0].OffMarketList == null)
                    && (mStatusofTransactionDetailEODSChdr[0].InterDepositoryList == null)
                    && (mStatusofTransactionDetailEODSChdr[0].EarlyPayinList == null))
                {
                    DALException.SendMessage("No Data found for this criteria.");
                }

                mList.Add(mStatusofTransactionDetailEODSChdr);
                // Spreadsheet and Excel output leave here with the plainly serialized container
                // and never reach the compressed path below.
                if (vStatusofTransactionsParam.REPORTOUTPUTTYPE == ReportOutputType.Spreadsheet
                    || vStatusofTransactionsParam.REPORTOUTPUTTYPE == ReportOutputType.Excel)
                {
                    ServiceResponse mServiceResponse = new ServiceResponse
                    {
                        DataStream = SerializationHelper.Serialize(mList)
                    };
                    return mServiceResponse;
                }

                // Reached only for output types other than Spreadsheet and Excel.
                if (mStatusofTransactionDetailEODSChdr == null)
                    DALException.SendMessage("No Data found for this criteria.");
            }
            else
            {
                // On the summary path the DAL returns one flat DataTable rather than a DataSet.
                dt = mDAL.GetDataSummaryEODStatusOfInstruction(vStatusofTransactionsParam);

                // An empty table maps to null, and that null is still passed to mList.Add as the
                // container's single item.
                List<StatusofTransactionSummaryEODSC> mStatusofTransactionSummaryEODSChdr = FilllistStatusofTransactionSummaryEODSC(dt);
                mList.Add(mStatusofTransactionSummaryEODSChdr);
            }

            // On the summary path this is the only output-type branch, so a Spreadsheet or Excel
            // request is serialized here even when dt has no rows. The no-data message below is
            // reached only for other output types.
            if (vStatusofTransactionsParam.REPORTOUTPUTTYPE == ReportOutputType.Spreadsheet
                || vStatusofTransactionsParam.REPORTOUTPUTTYPE == ReportOutputType.Excel)
            {
                ServiceResponse mServiceResponse = new ServiceResponse();
                mServiceResponse.DataStream = SerializationHelper.Serialize(mList);
                return mServiceResponse;
            }
            else
            {
                // Testing CHKREPORTSTATUS first keeps the detail path, where dt is always null,
                // from raising this message; that path's emptiness was already checked against the
                // four lists.
                if (vStatusofTransactionsParam.CHKREPORTSTATUS != 1 && (dt == null || dt.Rows.Count == 0))
                    DALException.SendMessage("No Data found for this criteria.");

                // Non-spreadsheet output, for example View, goes through BLLCompressor, and its
                // result is returned as the response.
                return BLLCompressor.Serialize<ListContainer>(ref mList);
            }
        }

        /// <summary>
        /// Method Fetch Data using Stored Procedure to show report Status of Transaction and SubTransactions
        /// </summary>
        /// <param name="vStatusofTransactionsParam">StatusofTransactionsParam</param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetDataForStatusOfTransactionAndSubTransactions(StatusofTransactionsParam vStatusofTransactionsParam)
        {
            DataSet ds = null;
            ListContainer mList = new ListContainer();
            ServiceResponse mServiceResponse = new ServiceResponse();
            // Only one of these two lists is filled, depending on whether the output type is View.
            List<StatusofTransactionsSC> mSpreadsheetDataList = null;
            List<StatusTranSC> mShowonScreenDataList = null;

            // The user details are stamped in place as in the EOD report, but the DAL calls below
            // receive them as separate arguments rather than through the parameter object.
            vStatusofTransactionsParam.IsBranchLogin = CurrUserObject.IsBranchLogin == "Y" ? true : false;
            vStatusofTransactionsParam.UserName = CurrUserObject.LoginName;
            vStatusofTransactionsParam.CFINANCIALYEAR = CurrUserObject.CFINANCIALYEAR;
            ReportStatusOfTransactionDAL mDAL = new ReportStatusOfTransactionDAL(CurrUserObject);

            // Both DAL methods take the identical argument list, so the window type alone decides
            // which query runs. Any window type other than 415 takes the serial-number and
            // sub-transaction query.
            if ((int)vStatusofTransactionsParam.CURRWINDOWTYPE == 415)//if called from Status Of Transaction
                ds = mDAL.GetDataStatusOfTransaction(vStatusofTransactionsParam.NFIRMNUMBER, vStatusofTransactionsParam.DFROMDATE,
                     vStatusofTransactionsParam.DTODATE, vStatusofTransactionsParam.NFILETYPE, vStatusofTransactionsParam.CBRANCHCODE,
                    vStatusofTransactionsParam.IsBranchLogin, vStatusofTransactionsParam.CFINANCIALYEAR, vStatusofTransactionsParam.UserName);
            else//if called from Status Of Transaction By Serial No and subtransaction(called from View Transactions)
                ds = mDAL.GetDataStatusOfInstructionSerialSubTran(vStatusofTransactionsParam.NFIRMNUMBER, vStatusofTransactionsParam.DFROMDATE, vStatusofTransactionsParam.DTODATE,
                        vStatusofTransactionsParam.NFILETYPE, vStatusofTransactionsParam.CBRANCHCODE, vStatusofTransactionsParam.IsBranchLogin, vStatusofTransactionsParam.CFINANCIALYEAR, vStatusofTransactionsParam.UserName);

            // Which result table must have rows depends on NFILETYPE: 3 checks TblOnMrk, 5 checks
            // TblOffMrk, 4 checks TblInterdepo and 10 checks TblEarlyPay.
            if (vStatusofTransactionsParam.NFILETYPE == 3)
            {
                // A missing table is treated like an empty one, because looking up an absent name
                // in DataSet.Tables returns null.
                if (ds.Tables["TblOnMrk"] == null || ds.Tables["TblOnMrk"].Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
            }
            else if (vStatusofTransactionsParam.NFILETYPE == 5)
            {
                if (ds.Tables["TblOffMrk"] == null || ds.Tables["TblOffMrk"].Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
            }
            else if (vStatusofTransactionsParam.NFILETYPE == 4)
            {
                if (ds.Tables["TblInterdepo"] == null || ds.Tables["TblInterdepo"].Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
            }
            else if (vStatusofTransactionsParam.NFILETYPE == 10)
            {
                if (ds.Tables["TblEarlyPay"] == null || ds.Tables["TblEarlyPay"].Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
            }
            else
            {
                // For any other file type, including 0, the message is raised only when all four
                // tables are missing or empty. Rows in any one of them are enough to continue.
                if ((ds.Tables["TblOnMrk"] == null || ds.Tables["TblOnMrk"].Rows.Count == 0) &&
                    (ds.Tables["TblOffMrk"] == null || ds.Tables["TblOffMrk"].Rows.Count == 0) &&
                    (ds.Tables["TblInterdepo"] == null || ds.Tables["TblInterdepo"].Rows.Count == 0) &&
                    (ds.Tables["TblEarlyPay"] == null || ds.Tables["TblEarlyPay"].Rows.Count == 0))
                    DALException.SendMessage("No Data found for this criteria.");
            }

            // Every output type except View gets the full entity list, not only Spreadsheet and
            // Excel. View gets a single flat list built by FillStatusTranSCForScreen.
            if (vStatusofTransactionsParam.REPORTOUTPUTTYPE != ReportOutputType.View)
            {
                if ((int)vStatusofTransactionsParam.CURRWINDOWTYPE == 415)//if called from Status Of Transaction
                {
                    // For window 415 each row keeps all the descriptive columns, while the other
                    // windows keep only the serial number, the dates and the transaction numbers.
                    mSpreadsheetDataList = FillStatusofTransactionsSC(ds);

                }
                else//if called from Status Of Transaction By Serial No and subtransaction(called from View Transactions)
                {
                    mSpreadsheetDataList = FillStatusofTransactionsSCAndSubTransactions(ds);
                }

                mList.Add(mSpreadsheetDataList);
            }
            else
            {
                mShowonScreenDataList = FillStatusTranSCForScreen(ds);
                mList.Add(mShowonScreenDataList);
            }

            // The response object created at the start is used only on this branch; for every
            // other output type it is replaced by what BLLCompressor returns.
            if (vStatusofTransactionsParam.REPORTOUTPUTTYPE == ReportOutputType.Spreadsheet
                || vStatusofTransactionsParam.REPORTOUTPUTTYPE == ReportOutputType.Excel)
                mServiceResponse.DataStream = SerializationHelper.Serialize(mList);
            else
                mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mList);

            return mServiceResponse;
        }

        /// <summary>
        /// Maps the status flag to display text: "S" gives "Success", "F" gives "Fail", "N" gives
        /// an empty string, and blank, null or any other value gives null. The match is
        /// case-sensitive, so "s" also gives null. Once concatenated into CERRORDESC, null and
        /// empty both add nothing.
        /// </summary>
        private string GetErrorDesc(int NFILETYPE, string CSTATUSSUCESS)
        {
            if (!string.IsNullOrWhiteSpace(CSTATUSSUCESS))
            {
                if (CSTATUSSUCESS == "N")
                {
                    return "";
                }
                if (CSTATUSSUCESS == "S")
                {
                    return "Success";
                }
                if (CSTATUSSUCESS == "F")
                {
                    return "Fail";
                }
            }
            return null;
        }
        /// <summary>
        /// Any value other than 0 or 1, including negative values, is shown as "Web".
        /// </summary>
        private string GetEntryMethod(int p)
        {
            if (p == 0)
                return "Manual";
            else if (p == 1)
                return "Imported";
            else
                return "Web";
        }
        /// <summary>
        /// Returns "S" only when the reference number is non-blank, a quantity is present and the
        /// passed quantity equals it. For example, quantity 100 with 100 passed gives "S" and 100
        /// with 80 passed gives "F". A null quantity gives "F" even when the passed quantity is
        /// also null.
        /// </summary>
        private string GetType(string CINSTRUCTIONREFERENCENO, double? NQUANTITY, double? NQUANTITYPASSED)
        {
            if (!string.IsNullOrWhiteSpace(CINSTRUCTIONREFERENCENO) && NQUANTITY != null && NQUANTITY == NQUANTITYPASSED)
                return "S"; //succesful
            return "F"; //FAILURE
        }

        /// <summary>
        /// Method to fill entity StatusofTransactionsSC 
        /// </summary>
        /// <param name="mDataSet">DataSet</param>
        /// <returns>List of type StatusofTransactionsSC</returns>
        private List<StatusofTransactionsSC> FillStatusofTransactionsSC(DataSet mDataSet)
        {
            //fill child object
            List<StatusofTransactionsSC> mStatusofTransactionsSC = null;

            // One StatusofTransactionsSC is created per TblMain row, and each gets its own freshly
            // built copies of the same four lists. Positions 0 to 3 of the DataSet are read as
            // on-market, off-market, inter-depository and early pay-in, so the DAL must return
            // those tables first and in this order; TblMain itself is found by name.
            mStatusofTransactionsSC = (from DataRow dr in mDataSet.Tables["TblMain"].Rows
                                       select new StatusofTransactionsSC
                                       {
                                           NFILETYPE = BLLConverter.GetInt32(dr, "NFILETYPE"),
                                           OnMarketList = FillTranDataStatus(mDataSet.Tables[0]),
                                           OffMarketList = FillTranDataStatus(mDataSet.Tables[1]),
                                           InterDepositoryList = FillTranDataStatus(mDataSet.Tables[2]),
                                           EarlyPayinList = FillTranDataStatus(mDataSet.Tables[3])
                                       }).ToList();
            return mStatusofTransactionsSC;
        }

        private List<StatusTranSC> FillTranDataStatus(DataTable vDataTable)
        {
            List<StatusTranSC> mStatusTranSC = null;

            // An empty table yields null, not an empty list, so a category with no rows leaves
            // that list property null on the entity.
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            mStatusTranSC = (from DataRow dr in vDataTable.Rows
                             select new StatusTranSC
                             {
                                 // Besides the raw columns, four values are derived for each row.
                                 // CSEQUENCENO joins the transaction and sub-transaction numbers,
                                 // so 12 and 3 give "12/3". CTYPESF comes from GetType and
                                 // CENTRYMETHOD from GetEntryMethod. CRECOSLIPSTATUS is "Y" when
                                 // CRECOSERIALNO is non-blank and "N" otherwise.
                                 NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                                 DDATEOFISSUE = BLLConverter.GetDateTime(dr, "DDATEOFISSUE"),
                                 DEXECUTIONDATE = BLLConverter.GetDateTime(dr, "DEXECUTIONDATE"),
                                 NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                                 NSUBTRANSACTION = BLLConverter.GetInt32(dr, "NSUBTRANSACTION"),
                                 CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                 NQUANTITY = BLLConverter.GetNullableDouble(dr, "NQUANTITY"),
                                 NQUANTITYPASSED = BLLConverter.GetNullableDouble(dr, "NQUANTITYPASSED"),
                                 NENTRYMETHOD = BLLConverter.GetInt32(dr, "NENTRYMETHOD"),
                                 CSETTLEMENTTYPE = BLLConverter.GetString(dr, "CSETTLEMENTTYPE"),
                                 CCMID = BLLConverter.GetString(dr, "CCMID"),
                                 NBATCHNO = BLLConverter.GetInt32(dr, "NBATCHNO"),
                                 CEARLYPAYINBOID = BLLConverter.GetString(dr, "CEARLYPAYINBOID"),
                                 CINSTRUCTIONREFERENCENO = BLLConverter.GetString(dr, "CINSTRUCTIONREFERENCENO"),
                                 CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                                 CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                                 CRECHECKER = BLLConverter.GetString(dr, "CRECHECKER"),
                                 CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                 CCOUNTERCDSLBOID = BLLConverter.GetString(dr, "CCOUNTERCDSLBOID"),
                                 CCOUNTERBOID = BLLConverter.GetString(dr, "CCOUNTERBOID"),
                                 CCOUNTERDPID = BLLConverter.GetString(dr, "CCOUNTERDPID"),
                                 CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                 CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                 NFILETYPE = BLLConverter.GetInt32(dr, "NFILETYPE"),
                                 CRECOSERIALNO = BLLConverter.GetString(dr, "CRECOSERIALNO"),

                                 CSEQUENCENO = Convert.ToString(BLLConverter.GetInt32(dr, "NTRANSACTION")) + "/" + Convert.ToString(BLLConverter.GetInt32(dr, "NSUBTRANSACTION")),
                                 CTYPESF = GetType(BLLConverter.GetString(dr, "CINSTRUCTIONREFERENCENO"),
                                 BLLConverter.GetNullableDouble(dr, "NQUANTITY"), BLLConverter.GetNullableDouble(dr, "NQUANTITYPASSED")),
                                 CENTRYMETHOD = GetEntryMethod(BLLConverter.GetInt32(dr, "NENTRYMETHOD")),
                                 CRECOSLIPSTATUS = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CRECOSERIALNO")) ? "N" : "Y"
                             }).ToList();
            return mStatusTranSC;
        }

        /// <summary>
        /// Builds one flat list for on-screen display by appending the four instruction-type tables
        /// in order, on-market rows first and early pay-in rows last. Each row is labelled with its
        /// type through CINSTRUCTIONTYPE.
        /// </summary>
        private List<StatusTranSC> FillStatusTranSCForScreen(DataSet vDataset)
        {
            List<StatusTranSC> mStatusTranSCForScreen = new List<StatusTranSC>();

            mStatusTranSCForScreen = FillTranDataStatusforScreen(vDataset.Tables[0], mStatusTranSCForScreen, "On Market");
            mStatusTranSCForScreen = FillTranDataStatusforScreen(vDataset.Tables[1], mStatusTranSCForScreen, "Off Market");
            mStatusTranSCForScreen = FillTranDataStatusforScreen(vDataset.Tables[2], mStatusTranSCForScreen, "Inter Depository");
            mStatusTranSCForScreen = FillTranDataStatusforScreen(vDataset.Tables[3], mStatusTranSCForScreen, "Early Pay In");
            return mStatusTranSCForScreen;
        }

        /// <summary>
        /// Appends to and returns the same list it was given, so the caller's reassignments keep a
        /// single instance. An empty table adds nothing instead of returning null, so the screen
        /// list is empty, not null, when all four tables are empty.
        /// </summary>
        private List<StatusTranSC> FillTranDataStatusforScreen(DataTable vDataTable, List<StatusTranSC> vStatusTranSC, string vInstructionType)
        {
            if (vDataTable.Rows.Count == 0)
            {
                return vStatusTranSC;
            }
            vStatusTranSC.AddRange(from DataRow dr in vDataTable.Rows
                                   select new StatusTranSC
                                   {
                                       // Only the identifying columns and the dates are mapped
                                       // here; the descriptive columns keep their default values.
                                       NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                                       DDATEOFISSUE = BLLConverter.GetDateTime(dr, "DDATEOFISSUE"),
                                       DEXECUTIONDATE = BLLConverter.GetDateTime(dr, "DEXECUTIONDATE"),
                                       NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                                       NSUBTRANSACTION = BLLConverter.GetInt32(dr, "NSUBTRANSACTION"),
                                       CINSTRUCTIONTYPE = vInstructionType
                                   });
            return vStatusTranSC;
        }

        /// <summary>
        /// Method to fill entity StatusofTransactionDetailEODSC 
        /// </summary>
        /// <param name="mDataSet">DataSet</param>
        /// <param name="vFileType">vFileType</param>
        /// <returns>List of type StatusofTransactionDetailEODSC</returns>
        private List<StatusofTransactionDetailEODSC> FilllistStatusofTransactionDetailEODSC(DataSet mDataSet, int vFileType)
        {
            //fill child object
            List<StatusofTransactionDetailEODSC> mStatusofTransactionDetailEODSC = null;

            // Has the same one-entity-per-TblMain-row shape as FillStatusofTransactionsSC, but the
            // lists come from FillTranData, which also carries the status and error columns.
            mStatusofTransactionDetailEODSC = (from DataRow dr in mDataSet.Tables["TblMain"].Rows
                                               select new StatusofTransactionDetailEODSC
                                               {
                                                   NFILETYPE = BLLConverter.GetInt32(dr, "NFILETYPE"),
                                                   OnMarketList = FillTranData(mDataSet.Tables[0]),
                                                   OffMarketList = FillTranData(mDataSet.Tables[1]),
                                                   InterDepositoryList = FillTranData(mDataSet.Tables[2]),
                                                   EarlyPayinList = FillTranData(mDataSet.Tables[3])
                                               }).ToList();

            return mStatusofTransactionDetailEODSC;
        }

        /// <summary>
        /// Method for fetching data and filling into entity
        /// </summary>
        /// <param name="vDataTable">Datatable</param>
        /// <returns>action node entity</returns>
        private List<StatusTranSC> FillTranData(DataTable vDataTable)
        {
            List<StatusTranSC> nStatusTranSC = null;

            // Returning null for an empty table is what the all-four-null no-data test in
            // GetStatusofTransactionDetailEOD relies on.
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            nStatusTranSC = (from DataRow dr in vDataTable.Rows
                             select new StatusTranSC
                             {
                                 // On top of the fields FillTranDataStatus maps, this adds the
                                 // status flag, the four error-description parts and CSTATUSFLAG.
                                 // CERRORDESC is the GetErrorDesc text followed by the four parts:
                                 // status "F" with parts "E1" and "E2" and two null parts gives
                                 // "FailE1E2", while status "N" with the same parts gives "E1E2".
                                 NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                                 DDATEOFISSUE = BLLConverter.GetDateTime(dr, "DDATEOFISSUE"),
                                 DEXECUTIONDATE = BLLConverter.GetDateTime(dr, "DEXECUTIONDATE"),
                                 NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                                 NSUBTRANSACTION = BLLConverter.GetInt32(dr, "NSUBTRANSACTION"),
                                 CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                 NQUANTITY = BLLConverter.GetNullableDouble(dr, "NQUANTITY"),
                                 NQUANTITYPASSED = BLLConverter.GetNullableDouble(dr, "NQUANTITYPASSED"),
                                 NENTRYMETHOD = BLLConverter.GetInt32(dr, "NENTRYMETHOD"),
                                 CSETTLEMENTTYPE = BLLConverter.GetString(dr, "CSETTLEMENTTYPE"),
                                 CCMID = BLLConverter.GetString(dr, "CCMID"),
                                 NBATCHNO = BLLConverter.GetInt32(dr, "NBATCHNO"),
                                 CEARLYPAYINBOID = BLLConverter.GetString(dr, "CEARLYPAYINBOID"),
                                 CINSTRUCTIONREFERENCENO = BLLConverter.GetString(dr, "CINSTRUCTIONREFERENCENO"),
                                 CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                                 CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                                 CRECHECKER = BLLConverter.GetString(dr, "CRECHECKER"),
                                 CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                 CCOUNTERCDSLBOID = BLLConverter.GetString(dr, "CCOUNTERCDSLBOID"),
                                 CCOUNTERBOID = BLLConverter.GetString(dr, "CCOUNTERBOID"),
                                 CCOUNTERDPID = BLLConverter.GetString(dr, "CCOUNTERDPID"),
                                 CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                 CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                 CSTATUSSUCESS = BLLConverter.GetString(dr, "CSTATUSSUCESS"),
                                 CERRORDESC1 = BLLConverter.GetString(dr, "CERRORDESC1"),
                                 CERRORDESC2 = BLLConverter.GetString(dr, "CERRORDESC2"),
                                 CERRORDESC3 = BLLConverter.GetString(dr, "CERRORDESC3"),
                                 CERRORDESC4 = BLLConverter.GetString(dr, "CERRORDESC4"),
                                 NFILETYPE = BLLConverter.GetInt32(dr, "NFILETYPE"),
                                 CSTATUSFLAG = BLLConverter.GetString(dr, "CSTATUSFLAG"),
                                 CRECOSERIALNO = BLLConverter.GetString(dr, "CRECOSERIALNO"),
                                 CSEQUENCENO = Convert.ToString(BLLConverter.GetInt32(dr, "NTRANSACTION")) + "/" + Convert.ToString(BLLConverter.GetInt32(dr, "NSUBTRANSACTION")),
                                 CTYPESF = GetType(BLLConverter.GetString(dr, "CINSTRUCTIONREFERENCENO"), BLLConverter.GetNullableDouble(dr, "NQUANTITY"), BLLConverter.GetNullableDouble(dr, "NQUANTITYPASSED")),
                                 CENTRYMETHOD = GetEntryMethod(BLLConverter.GetInt32(dr, "NENTRYMETHOD")),
                                 CRECOSLIPSTATUS = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CRECOSERIALNO")) ? "N" : "Y",
                                 CERRORDESC = GetErrorDesc(BLLConverter.GetInt32(dr, "NFILETYPE"), BLLConverter.GetString(dr, "CSTATUSSUCESS")) + BLLConverter.GetString(dr, "CERRORDESC1") + BLLConverter.GetString(dr, "CERRORDESC2") + BLLConverter.GetString(dr, "CERRORDESC3") + BLLConverter.GetString(dr, "CERRORDESC4")
                             }).ToList();
            return nStatusTranSC;
        }

        /// <summary>
        /// Method to fill entity StatusofTransactionSummaryEODSC 
        /// </summary>
        /// <param name="mDataTable">DataTable</param>
        /// <returns>List of type StatusofTransactionSummaryEODSC</returns>
        private List<StatusofTransactionSummaryEODSC> FilllistStatusofTransactionSummaryEODSC(DataTable mDataTable)
        {
            //fill child object
            List<StatusofTransactionSummaryEODSC> mStatusofTransactionSummaryEODSC = null;

            // An empty summary table yields null rather than an empty list.
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            mStatusofTransactionSummaryEODSC = (from DataRow dr in mDataTable.Rows
                                                select new StatusofTransactionSummaryEODSC
                                                {
                                                    // Copies the summary columns as they are, with no
                                                    // derived values.
                                                    CTRANDESC = BLLConverter.GetString(dr, "CTRANDESC"),
                                                    CTRANSUCCESSFLAG = BLLConverter.GetString(dr, "CTRANSUCCESSFLAG"),
                                                    NDPID = BLLConverter.GetInt64(dr, "NDPID"),
                                                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                    NFILETYPE = BLLConverter.GetInt32(dr, "NFILETYPE"),
                                                    NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                                                }).ToList();

            return mStatusofTransactionSummaryEODSC;
        }
        /// <summary>
        /// Method to fill entity StatusofTransactionsSC 
        /// </summary>
        /// <param name="mDataSet">DataSet</param>
        /// <returns>List of type StatusofTransactionsSC</returns>
        private List<StatusofTransactionsSC> FillStatusofTransactionsSCAndSubTransactions(DataSet mDataSet)
        {
            //fill child object
            List<StatusofTransactionsSC> mStatusofTransactionsSC = null;

            // Has the same shape as FillStatusofTransactionsSC, but each list is built by
            // FillTranDataStatusAndSubTransactions and so holds only the serial number, the dates
            // and the transaction numbers.
            mStatusofTransactionsSC = (from DataRow dr in mDataSet.Tables["TblMain"].Rows
                                       select new StatusofTransactionsSC
                                       {
                                           NFILETYPE = BLLConverter.GetInt32(dr, "NFILETYPE"),
                                           OnMarketList = FillTranDataStatusAndSubTransactions(mDataSet.Tables[0]),
                                           OffMarketList = FillTranDataStatusAndSubTransactions(mDataSet.Tables[1]),
                                           InterDepositoryList = FillTranDataStatusAndSubTransactions(mDataSet.Tables[2]),
                                           EarlyPayinList = FillTranDataStatusAndSubTransactions(mDataSet.Tables[3])
                                       }).ToList();
            return mStatusofTransactionsSC;
        }

        private List<StatusTranSC> FillTranDataStatusAndSubTransactions(DataTable vDataTable)
        {
            List<StatusTranSC> mStatusTranSC = null;

            // Like the other per-table mappers, an empty table yields null and leaves that
            // category's list property null.
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            mStatusTranSC = (from DataRow dr in vDataTable.Rows
                             select new StatusTranSC
                             {
                                 NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                                 DDATEOFISSUE = BLLConverter.GetDateTime(dr, "DDATEOFISSUE"),
                                 DEXECUTIONDATE = BLLConverter.GetDateTime(dr, "DEXECUTIONDATE"),
                                 NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                                 NSUBTRANSACTION = BLLConverter.GetInt32(dr, "NSUBTRANSACTION")
                             }).ToList();
            return mStatusTranSC;
        }
    }
}
