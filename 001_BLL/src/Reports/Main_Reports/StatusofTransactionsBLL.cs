/*
 * Turns settlement-instruction data from ReportStatusOfTransactionDAL into report objects for four
 * instruction groups: on-market, off-market, inter-depository and early pay-in. Both public
 * methods first overwrite the branch-login flag, login name and financial year on the incoming
 * parameter with values from the user given to the constructor. They then call the DAL, check for
 * an empty result, map DataSet tables into model lists through the private Fill helpers, and wrap
 * the lists in a ListContainer. PDF and Excel output is returned as a plain serialized stream, and
 * every other output type goes through BLLCompressor. The Fill helpers read the four groups by
 * table position 0 to 3 and the grouping rows from a table named TblMain, so that DataSet layout
 * is part of the contract with the DAL.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using BLL;
using DataClient;
using Common;
using Model;
using Model.Authentication;
using Model.Reports;
using Model.Reports.Main_Reports;
using Model.Reports.Enum_Reports;
using DAL;
using DAL.Reports;
using System.Data;

namespace BLL.Reports.Main_Reports
{
    /// <summary>
    /// Holds no state beyond the signed-in user, so one instance serves any number of report calls
    /// for that user.
    /// </summary>
    public sealed class StatusofTransactionsBLL
    {
        /// <summary>
        /// Set once by the constructor; it supplies the branch-login flag, login name and financial
        /// year that scope every query, and it is handed to each DAL instance.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObject { get; set; }
        public StatusofTransactionsBLL(UserSC vCurrUserObject)
        {
            CurrUserObject = vCurrUserObject;
        }

        /// <summary>
        /// Builds the end-of-day report: a CHKREPORTSTATUS of 1 selects the detail view, read from
        /// a DataSet, and any other value selects the summary view, read from a single DataTable.
        /// </summary>
        public ServiceResponse GetStatusofTransactionDetailEOD(StatusofTransactionsParam vStatusofTransactionsParam)
        {
            DataTable mDataTable = null;
            ListContainer lsc = new ListContainer();

            ReportStatusOfTransactionDAL mStatusOfTransactionDAL = new ReportStatusOfTransactionDAL(CurrUserObject);
            // These three values always come from CurrUserObject and replace anything the caller
            // set, so the DAL filters by the signed-in user's branch and financial year.
            // IsBranchLogin is true only for the exact string "Y".
            vStatusofTransactionsParam.IsBranchLogin = CurrUserObject.IsBranchLogin == "Y";
            vStatusofTransactionsParam.UserName = CurrUserObject.LoginName;
            vStatusofTransactionsParam.CFINANCIALYEAR = CurrUserObject.CFINANCIALYEAR;
            if (vStatusofTransactionsParam.CHKREPORTSTATUS == 1)
            {
                DataSet mDataSet = mStatusOfTransactionDAL.GetDataDetailEODStatusOfInstruction(vStatusofTransactionsParam);
                // Yields one StatusofTransactionDetailEODSC per TblMain row, and each one carries
                // all four instruction lists.
                List<StatusofTransactionDetailEODSC> mStatusofTransactionDetailEODSCList = FilllistStatusofTransactionDetailEODSC(mDataSet, vStatusofTransactionsParam.NFILETYPE);
                // The empty check looks at the first item only. It relies on FillTranData
                // returning null, not an empty list, for a group with no rows, so rows in any one
                // of the four groups are enough to pass.
                if (mStatusofTransactionDetailEODSCList[0].OnMarketList == null && mStatusofTransactionDetailEODSCList[0].OffMarketList == null && mStatusofTransactionDetailEODSCList[0].InterDepositoryList == null && mStatusofTransactionDetailEODSCList[0].EarlyPayinList == null) DALException.SendMessage("No Data found for this criteria.");
                lsc.Add(mStatusofTransactionDetailEODSCList);
                // PDF and Excel detail output returns here uncompressed, so nothing below runs for
                // it.
                if (vStatusofTransactionsParam.REPORTOUTPUTTYPE == ReportOutputType.DisplayPDF || vStatusofTransactionsParam.REPORTOUTPUTTYPE == ReportOutputType.DisplayXL)
                {
                    ServiceResponse mServiceResponse = new ServiceResponse();
                    mServiceResponse.DataStream = SerializationHelper.Serialize(lsc);
                    return mServiceResponse;
                }
                if (mStatusofTransactionDetailEODSCList == null) DALException.SendMessage("No Data found for this criteria.");
            }
            else
            {
                // The summary path takes a DataTable, which is kept in mDataTable because the
                // no-data check further down reads its row count.
                mDataTable = mStatusOfTransactionDAL.GetDataSummaryEODStatusOfInstruction(vStatusofTransactionsParam);
                // Returns null when the table has no rows, and that null is still added to the
                // container.
                List<StatusofTransactionSummaryEODSC> mStatusofTransactionSummaryEODSCList = FilllistStatusofTransactionSummaryEODSC(mDataTable);
                lsc.Add(mStatusofTransactionSummaryEODSCList);
            }
            // The summary path reaches this branch for PDF and Excel; the empty-table check below
            // applies only to the compressed output.
            if (vStatusofTransactionsParam.REPORTOUTPUTTYPE == ReportOutputType.DisplayPDF || vStatusofTransactionsParam.REPORTOUTPUTTYPE == ReportOutputType.DisplayXL)
            {
                ServiceResponse mServiceResponse = new ServiceResponse();
                mServiceResponse.DataStream = SerializationHelper.Serialize(lsc);
                return mServiceResponse;
            }

            // Only the summary path is checked here, by raw row count; a detail request that gets
            // this far was already checked above.
            if (vStatusofTransactionsParam.CHKREPORTSTATUS != 1 && (mDataTable == null || mDataTable.Rows.Count == 0)) DALException.SendMessage("No Data found for this criteria.");
            // Every output type other than PDF or Excel is returned compressed.
            return BLLCompressor.Serialize<ListContainer>(ref lsc);
        }

       

        /// <summary>
        /// Builds the status-of-transaction report for a firm, date range, file type and branch. It
        /// returns grouped lists for printed output or a flat list for on-screen display.
        /// </summary>
        public ServiceResponse GetDataForStatusOfTransactionAndSubTransactions(StatusofTransactionsParam vStatusofTransactionsParam)
        {
            DataSet DsFinalGroupedRecord = null;
            ListContainer lsc = new ListContainer();
            ServiceResponse mServiceResponse = new ServiceResponse();
            List<StatusofTransactionsSC> ListTransactionDetailsFilteredByPageBy = null;
            List<StatusTranSC> ListTransactionOfOnScreen = null;
            vStatusofTransactionsParam.IsBranchLogin = CurrUserObject.IsBranchLogin == "Y";
            vStatusofTransactionsParam.UserName = CurrUserObject.LoginName;
            vStatusofTransactionsParam.CFINANCIALYEAR = CurrUserObject.CFINANCIALYEAR;
            ReportStatusOfTransactionDAL mStatusOfTransactionDAL = new ReportStatusOfTransactionDAL(CurrUserObject);

            // The window type picks the DAL query: STATUS_TRANSACTION loads full instruction rows,
            // and any other window loads the serial and sub-transaction view. Both calls take the
            // same arguments, including the user-derived fields set above.
            if (vStatusofTransactionsParam.CURRWINDOWTYPE == WINDOWS.STATUS_TRANSACTION)
            {
                DsFinalGroupedRecord = mStatusOfTransactionDAL.GetDataStatusOfTransaction(vStatusofTransactionsParam.NFIRMNUMBER, vStatusofTransactionsParam.DFROMDATE, vStatusofTransactionsParam.DTODATE, vStatusofTransactionsParam.NFILETYPE, vStatusofTransactionsParam.CBRANCHCODE, vStatusofTransactionsParam.IsBranchLogin, vStatusofTransactionsParam.CFINANCIALYEAR, vStatusofTransactionsParam.UserName);
            }
            else
            {
                DsFinalGroupedRecord = mStatusOfTransactionDAL.GetDataStatusOfInstructionSerialSubTran(vStatusofTransactionsParam.NFIRMNUMBER, vStatusofTransactionsParam.DFROMDATE, vStatusofTransactionsParam.DTODATE, vStatusofTransactionsParam.NFILETYPE, vStatusofTransactionsParam.CBRANCHCODE, vStatusofTransactionsParam.IsBranchLogin, vStatusofTransactionsParam.CFINANCIALYEAR, vStatusofTransactionsParam.UserName);
            }

            // NFILETYPE 3, 5, 4 and 10 each check only their own table by name: TblOnMrk,
            // TblOffMrk, TblInterdepo and TblEarlyPay. Any other value passes when at least one of
            // the four tables has rows. A missing table counts the same as an empty one.
            if (vStatusofTransactionsParam.NFILETYPE == 3)
            {
                if (DsFinalGroupedRecord.Tables["TblOnMrk"] == null || DsFinalGroupedRecord.Tables["TblOnMrk"].Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
            }
            else if (vStatusofTransactionsParam.NFILETYPE == 5)
            {
                if (DsFinalGroupedRecord.Tables["TblOffMrk"] == null || DsFinalGroupedRecord.Tables["TblOffMrk"].Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
            }
            else if (vStatusofTransactionsParam.NFILETYPE == 4)
            {
                if (DsFinalGroupedRecord.Tables["TblInterdepo"] == null || DsFinalGroupedRecord.Tables["TblInterdepo"].Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
            }
            else if (vStatusofTransactionsParam.NFILETYPE == 10)
            {
                if (DsFinalGroupedRecord.Tables["TblEarlyPay"] == null || DsFinalGroupedRecord.Tables["TblEarlyPay"].Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
            }
            else if ((DsFinalGroupedRecord.Tables["TblOnMrk"] == null || DsFinalGroupedRecord.Tables["TblOnMrk"].Rows.Count == 0) && (DsFinalGroupedRecord.Tables["TblOffMrk"] == null || DsFinalGroupedRecord.Tables["TblOffMrk"].Rows.Count == 0) && (DsFinalGroupedRecord.Tables["TblInterdepo"] == null || DsFinalGroupedRecord.Tables["TblInterdepo"].Rows.Count == 0) && (DsFinalGroupedRecord.Tables["TblEarlyPay"] == null || DsFinalGroupedRecord.Tables["TblEarlyPay"].Rows.Count == 0))
            {
                DALException.SendMessage("No Data found for this criteria.");
            }

            // Every output except ShowonScreen gets grouped lists, one item per TblMain row. The
            // mapper matches the window type, so the columns read match the query that ran.
            if (vStatusofTransactionsParam.REPORTOUTPUTTYPE != ReportOutputType.ShowonScreen)
            {
                if (vStatusofTransactionsParam.CURRWINDOWTYPE == WINDOWS.STATUS_TRANSACTION)
                {
                    ListTransactionDetailsFilteredByPageBy = FillStatusofTransactionsSC(DsFinalGroupedRecord);
                }
                else
                {
                    ListTransactionDetailsFilteredByPageBy = FillStatusofTransactionsSCAndSubTransactions(DsFinalGroupedRecord);
                }
                lsc.Add(ListTransactionDetailsFilteredByPageBy);
            }
            else
            {
                // On screen the four groups are flattened into one list, and each row is labelled
                // with its instruction type.
                ListTransactionOfOnScreen = FillStatusTranSCForScreen(DsFinalGroupedRecord);
                lsc.Add(ListTransactionOfOnScreen);
            }

            // ShowonScreen shares the compressed branch with every other type that is neither PDF
            // nor Excel.
            if (vStatusofTransactionsParam.REPORTOUTPUTTYPE == ReportOutputType.DisplayPDF || vStatusofTransactionsParam.REPORTOUTPUTTYPE == ReportOutputType.DisplayXL)
                mServiceResponse.DataStream = SerializationHelper.Serialize(lsc);
            else
                mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref lsc);
            return mServiceResponse;
        }

        /// <summary>
        /// Maps the status flag to a text prefix for the error description: "N" gives an empty
        /// string, "S" gives "Success" and "F" gives "Fail". A blank flag or any other value gives
        /// null.
        /// </summary>
        private string GetErrorDesc(int NFILETYPE, string CSTATUSSUCESS)
        {
            if (!string.IsNullOrWhiteSpace(CSTATUSSUCESS))
            {
                if (CSTATUSSUCESS == "N")
                {
                    return "";
                }
                else if (CSTATUSSUCESS == "S")
                {
                    return "Success";
                }
                else if (CSTATUSSUCESS == "F")
                {
                    return "Fail";
                }
            }
            // When FillTranData concatenates this null, it adds nothing, because C# string
            // concatenation treats null as an empty string.
            return null;
        }
        /// <summary>
        /// Maps the numeric entry method to a label: 0 is Manual, 1 is Imported, and every other
        /// value, negatives included, is Web.
        /// </summary>
        private string GetEntryMethod(int p)
        {
            if (p == 0)
                return "Manual";
            else if (p == 1)
                return "Imported";
            else
            {
                return "Web";
            }
        }

        /// <summary>
        /// Marks an instruction "S" when it has a non-blank reference number, a quantity, and a
        /// passed quantity equal to that quantity; everything else is "F". For example, a reference
        /// with 100 and 100 gives "S", while 100 and 60, or a blank reference, gives "F". A null
        /// passed quantity never equals a quantity that has a value, so it gives "F".
        /// </summary>
        private string GetType(string CINSTRUCTIONREFERENCENO, double? NQUANTITY, double? NQUANTITYPASSED)
        {
            if (!string.IsNullOrWhiteSpace(CINSTRUCTIONREFERENCENO) && NQUANTITY.HasValue == true)
            {
                if (NQUANTITY == NQUANTITYPASSED)
                {
                    return "S";
                }
                else
                {
                    return "F";
                }
            }
            return "F";
        }
        #region Function

        /// <summary>
        /// Builds one StatusofTransactionsSC per TblMain row, reading only NFILETYPE from that row.
        /// The four lists come from tables 0 to 3 and are rebuilt for every row, so each item holds
        /// its own copy of the same data.
        /// </summary>
        private List<StatusofTransactionsSC> FillStatusofTransactionsSC(DataSet mDataSet)
        {
            List<StatusofTransactionsSC> returnvalue;
            returnvalue = null;
            returnvalue = (from dr in mDataSet.Tables["TblMain"].Rows.Cast<DataRow>()
                           select new StatusofTransactionsSC()
                           {
                               NFILETYPE = BLLConverter.GetInt32(dr, "NFILETYPE"),
                               OnMarketList = FillTranDataStatus(mDataSet.Tables[0]),
                               OffMarketList = FillTranDataStatus(mDataSet.Tables[1]),
                               InterDepositoryList = FillTranDataStatus(mDataSet.Tables[2]),
                               EarlyPayinList = FillTranDataStatus(mDataSet.Tables[3])
                           }).ToList();
            return returnvalue;
        }

        /// <summary>
        /// Maps one instruction group to full StatusTranSC rows without status or error columns. An
        /// empty table yields null rather than an empty list.
        /// </summary>
        private List<StatusTranSC> FillTranDataStatus(DataTable vDataTable)
        {
            List<StatusTranSC> objStatusTranSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            objStatusTranSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                               select new StatusTranSC
                               {
                                   NSERIALNO = BLLConverter.GetInt64(dr,"NSERIALNO"),
                                   DDATEOFISSUE = BLLConverter.GetDateTime(dr,"DDATEOFISSUE"),
                                   DEXECUTIONDATE = BLLConverter.GetDateTime(dr,"DEXECUTIONDATE"),
                                   NTRANSACTION = BLLConverter.GetInt32(dr,"NTRANSACTION"),
                                   NSUBTRANSACTION = BLLConverter.GetInt32(dr,"NSUBTRANSACTION"),
                                   CCLIENTBOID = BLLConverter.GetString(dr,"CCLIENTBOID"),
                                   NQUANTITY = BLLConverter.GetNullableDouble(dr,"NQUANTITY"),
                                   NQUANTITYPASSED = BLLConverter.GetNullableDouble(dr,"NQUANTITYPASSED"),
                                   NENTRYMETHOD = BLLConverter.GetInt32(dr,"NENTRYMETHOD"),
                                   CSETTLEMENTTYPE = BLLConverter.GetString(dr,"CSETTLEMENTTYPE"),
                                   CCMID = BLLConverter.GetString(dr,"CCMID"),
                                   NBATCHNO = BLLConverter.GetInt32(dr,"NBATCHNO"),
                                   CEARLYPAYINBOID = BLLConverter.GetString(dr,"CEARLYPAYINBOID"),
                                   CINSTRUCTIONREFERENCENO = BLLConverter.GetString(dr,"CINSTRUCTIONREFERENCENO"),
                                   CMAKER = BLLConverter.GetString(dr,"CMAKER"),
                                   CCHECKER = BLLConverter.GetString(dr,"CCHECKER"),
                                   CRECHECKER = BLLConverter.GetString(dr,"CRECHECKER"),
                                   CISINCODE = BLLConverter.GetString(dr,"CISINCODE"),
                                   CCOUNTERCDSLBOID = BLLConverter.GetString(dr,"CCOUNTERCDSLBOID"),
                                   CCOUNTERBOID = BLLConverter.GetString(dr,"CCOUNTERBOID"),
                                   CCOUNTERDPID = BLLConverter.GetString(dr,"CCOUNTERDPID"),
                                   CCLIENTNAME = BLLConverter.GetString(dr,"CCLIENTNAME"),
                                   CISINSHORTNAME = BLLConverter.GetString(dr,"CISINSHORTNAME"),
                                   NFILETYPE = BLLConverter.GetInt32(dr, "NFILETYPE"),
                                   CRECOSERIALNO = BLLConverter.GetString(dr, "CRECOSERIALNO"),
                                   CSEQUENCENO = Convert.ToString(BLLConverter.GetInt32(dr, "NTRANSACTION") + "/" + Convert.ToString(BLLConverter.GetInt32(dr, "NSUBTRANSACTION"))),
                                   CTYPESF = GetType(BLLConverter.GetString(dr, "CINSTRUCTIONREFERENCENO"), BLLConverter.GetNullableDouble(dr, "NQUANTITY"), BLLConverter.GetNullableDouble(dr,"NQUANTITYPASSED")),
                                   CENTRYMETHOD = GetEntryMethod(BLLConverter.GetInt32(dr, "NENTRYMETHOD")),
                                   CRECOSLIPSTATUS = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CRECOSERIALNO")) ? "N" : "Y"
                               }).ToList();
            return objStatusTranSC;
        }

        /// <summary>
        /// Appends the four groups into one list in a fixed order: on-market, off-market,
        /// inter-depository, early pay-in. Empty groups add nothing, so the result is an empty
        /// list, never null, when all four are empty.
        /// </summary>
        private List<StatusTranSC> FillStatusTranSCForScreen(DataSet vDataset)
        {
            List<StatusTranSC> objStatusTranSC = new List<StatusTranSC>();
            objStatusTranSC = FillTranDataStatusforScreen(vDataset.Tables[0], objStatusTranSC, "On Market");
            objStatusTranSC = FillTranDataStatusforScreen(vDataset.Tables[1], objStatusTranSC, "Off Market");
            objStatusTranSC = FillTranDataStatusforScreen(vDataset.Tables[2], objStatusTranSC, "Inter Depository");
            objStatusTranSC = FillTranDataStatusforScreen(vDataset.Tables[3], objStatusTranSC, "Early Pay In");
            return objStatusTranSC;
        }
        /// <summary>
        /// Adds the table's rows to the list it is given and returns that same list, which lets the
        /// calls be chained. Only the serial number, the dates, the transaction numbers and the
        /// type label are filled.
        /// </summary>
        private List<StatusTranSC> FillTranDataStatusforScreen(DataTable vDataTable, List<StatusTranSC> vStatusTranSC, string vInstructionType)
        {
            if (vDataTable.Rows.Count == 0) return vStatusTranSC;
            vStatusTranSC.AddRange((from dr in vDataTable.Rows.Cast<DataRow>()
                                    select new StatusTranSC
                                    {
                                        NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                                        DDATEOFISSUE = BLLConverter.GetDateTime(dr, "DDATEOFISSUE"),
                                        DEXECUTIONDATE = BLLConverter.GetDateTime(dr, "DEXECUTIONDATE"),
                                        NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                                        NSUBTRANSACTION = BLLConverter.GetInt32(dr, "NSUBTRANSACTION"),
                                        CINSTRUCTIONTYPE = vInstructionType
                                    }).ToList());
            return vStatusTranSC;
        }

        /// <summary>
        /// Same shape as FillStatusofTransactionsSC, but uses FillTranData, which adds the status
        /// and error columns. Each item takes its NFILETYPE from its own TblMain row.
        /// </summary>
        private List<StatusofTransactionDetailEODSC> FilllistStatusofTransactionDetailEODSC(DataSet mDataSet, int vFileType)
        {

            List<StatusofTransactionDetailEODSC> returnvalue;
            returnvalue = null;
            returnvalue = (from dr in mDataSet.Tables["TblMain"].Rows.Cast<DataRow>()
                           select new StatusofTransactionDetailEODSC()
                           {

                               NFILETYPE = BLLConverter.GetInt32(dr, "NFILETYPE"),
                               OnMarketList = FillTranData(mDataSet.Tables[0]),
                               OffMarketList = FillTranData(mDataSet.Tables[1]),
                               InterDepositoryList = FillTranData(mDataSet.Tables[2]),
                               EarlyPayinList = FillTranData(mDataSet.Tables[3])
                           }).ToList();
            return returnvalue;
        }

        /// <summary>
        /// Maps a group for the end-of-day detail view, with the status flag, the four error parts
        /// and a combined description. Returns null for an empty table.
        /// </summary>
        private List<StatusTranSC> FillTranData(DataTable vDataTable)
        {
            List<StatusTranSC> objStatusTranSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            objStatusTranSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                               select new StatusTranSC
                               {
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
                                   CERRORDESC = GetErrorDesc(BLLConverter.GetInt32(dr, "NFILETYPE"),BLLConverter.GetString(dr, "CSTATUSSUCESS")) + BLLConverter.GetString(dr, "CERRORDESC1") + BLLConverter.GetString(dr, "CERRORDESC2") + BLLConverter.GetString(dr, "CERRORDESC3") + BLLConverter.GetString(dr, "CERRORDESC4")
                               }).ToList();
            return objStatusTranSC;
        }
        /// <summary>
        /// Maps each summary row to a StatusofTransactionSummaryEODSC holding the description,
        /// success flag and identifiers. Returns null when the table is empty.
        /// </summary>
        private List<StatusofTransactionSummaryEODSC> FilllistStatusofTransactionSummaryEODSC(DataTable mDataTable)
        {
            List<StatusofTransactionSummaryEODSC> returnvalue = null;
            if (mDataTable.Rows.Count == 0) return null;
            returnvalue = (from dr in mDataTable.Rows.Cast<DataRow>()
                           select new StatusofTransactionSummaryEODSC()
                           {
                               CTRANDESC = BLLConverter.GetString(dr, "CTRANDESC"),
                               CTRANSUCCESSFLAG = BLLConverter.GetString(dr, "CTRANSUCCESSFLAG"),
                               NDPID = BLLConverter.GetInt32(dr, "NDPID"),
                               NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                               NFILETYPE = BLLConverter.GetInt32(dr, "NFILETYPE"),
                               NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                           }).ToList();
            return returnvalue;
        }

        /// <summary>
        /// Grouped output for the sub-transaction window: one item per TblMain row, each with four
        /// lists from tables 0 to 3 that hold only the serial, date and transaction-number columns.
        /// </summary>
        private List<StatusofTransactionsSC> FillStatusofTransactionsSCAndSubTransactions(DataSet mDataSet)
        {
            List<StatusofTransactionsSC> returnvalue;
            returnvalue = null;
            returnvalue = (from dr in mDataSet.Tables["TblMain"].Rows.Cast<DataRow>()
                           select new StatusofTransactionsSC()
                           {
                               NFILETYPE = BLLConverter.GetInt32(dr, "NFILETYPE"),
                               OnMarketList = FillTranDataStatusAndSubTransactions(mDataSet.Tables[0]),
                               OffMarketList = FillTranDataStatusAndSubTransactions(mDataSet.Tables[1]),
                               InterDepositoryList = FillTranDataStatusAndSubTransactions(mDataSet.Tables[2]),
                               EarlyPayinList = FillTranDataStatusAndSubTransactions(mDataSet.Tables[3])
                           }).ToList();
            return returnvalue;
        }

        /// <summary>
        /// Fills only the five columns the sub-transaction query supplies; an empty table yields
        /// null.
        /// </summary>
        private List<StatusTranSC> FillTranDataStatusAndSubTransactions(DataTable vDataTable)
        {
            List<StatusTranSC> objStatusTranSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            objStatusTranSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                               select new StatusTranSC
                               {
                                   NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                                   DDATEOFISSUE = BLLConverter.GetDateTime(dr, "DDATEOFISSUE"),
                                   DEXECUTIONDATE = BLLConverter.GetDateTime(dr, "DEXECUTIONDATE"),
                                   NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                                   NSUBTRANSACTION = BLLConverter.GetInt32(dr, "NSUBTRANSACTION")
                               }).ToList();
            return objStatusTranSC;
        }
        #endregion
    }
}
