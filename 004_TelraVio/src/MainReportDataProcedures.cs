/*
 * MainReport members that the report DAL calls and that no SQL builder of the first commit holds:
 * the global bill data, the minor nominee list and the minor client list. Each hands the report's
 * filters to a stored procedure of dpcdsl.pk_data, as GetData does for the client finance summary,
 * and loads the cursors it returns; dates go as dd/MM/yyyy text and flags as Y or N. The message
 * is "OK" after a run; on an error it holds the stack trace and the exception is thrown again.
 */
using System;
using System.Data;
using System.Data.Common;

namespace TelraVio
{
    public partial class MainReport
    {
        /// <summary>
        /// The global bill: client list, bill first page, all transactions, charged transactions,
        /// holdings, ledger, bill summary, the bill, holding and transaction notes and the stamp
        /// duty rows, each in the table the bill reports read by name.
        /// </summary>
        public DataSet GetGolbalBillReport(int vFirmnumber, string vSortOrder, string vBranchCode, string vGroupCode, string vFromFamilyCode, string vToFamilyCode,
            string vFromClientName, string vToClientName, bool vAlpha, string vFromClientId, string vToClientId, bool vCode, string vUdsClients, bool vNone,
            string vIsBranchLogin, string vFinancialyear, string vUsername, bool vIncludeDigital, string vReportOutput, bool vIsBounceDigiMail,
            DateTime? vBounceMailFromDate, DateTime? vBounceMailToDate, double? vFilterAmt, bool vIsFilterAmt, string vFormName, bool vPrintAllAc, bool vIsPermAddr,
            bool vIsExcludeAmc, bool vEasiestHolding, DateTime vLdStartDate, DateTime vLdEndDate, DateTime vFromDate, DateTime vToDate, bool vAllTran, bool vPrintZeroBill,
            bool vIsAbml, bool vOnlyTranCharged, bool vHoldingWithValue, bool vHoldingWithoutValue, bool vShowPledgeeHolding, DateTime vMarketDate,
            bool vIsFinanceStatement, bool vIsBillSummary, bool vAccountInfo, bool vIsDebitBal, bool vIsFinanceTranStatement, DateTime vFromFinDate,
            string vGetFaceValue, string vGetLastClosingRate, bool vIsGst, string vCombineInvoice, string vInvoicePrefix, bool vIsNewRate, bool vIsStampDuty,
            ref string lcErrorMessage, bool lbReturnError = false)
        {
            // The DataSet is created before the try block and filled in place by LoadDataSet
            // further down, so the object returned is the one that every cursor table was loaded
            // into.
            DataSet ds = new DataSet();
            DbCommand cmd = null;
            try
            {
                // The command targets a fixed stored procedure, and every parameter name added
                // below has to match a name that procedure declares. Renaming one on either side
                // breaks the call.
                cmd = OraConnection.GetStoredProcCommand("dpcdsl.pk_data.sp_getdataforglobalbill");

                // The firm number arrives as an int but is sent as Int64, a widening that accepts
                // every int value unchanged.
                OraConnection.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmnumber);
                OraConnection.AddInParameter(cmd, "icsortorder", DbType.String, vSortOrder);
                OraConnection.AddInParameter(cmd, "icbranchcode", DbType.String, vBranchCode);
                OraConnection.AddInParameter(cmd, "icgroupcode", DbType.String, vGroupCode);
                OraConnection.AddInParameter(cmd, "icfromfamilycode", DbType.String, vFromFamilyCode);
                OraConnection.AddInParameter(cmd, "ictofamilycode", DbType.String, vToFamilyCode);
                OraConnection.AddInParameter(cmd, "icfromclientname", DbType.String, vFromClientName);
                OraConnection.AddInParameter(cmd, "ictoclientname", DbType.String, vToClientName);
                // vAlpha, vCode and vNone travel as separate flags next to the name range, client
                // id range and client list they go with. Nothing here checks that the range or
                // list matching a raised flag is filled in, so that pairing rests with the caller.
                OraConnection.AddInParameter(cmd, "icalpha", DbType.String, vAlpha ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icfromclientid", DbType.String, vFromClientId);
                OraConnection.AddInParameter(cmd, "ictoclientid", DbType.String, vToClientId);
                OraConnection.AddInParameter(cmd, "iccode", DbType.String, vCode ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icudsclients", DbType.String, vUdsClients);
                OraConnection.AddInParameter(cmd, "icnone", DbType.String, vNone ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icbranchlogin", DbType.String, vIsBranchLogin);
                OraConnection.AddInParameter(cmd, "icfinancialyear", DbType.String, vFinancialyear);
                OraConnection.AddInParameter(cmd, "icusername", DbType.String, vUsername);
                OraConnection.AddInParameter(cmd, "icincludedigital", DbType.String, vIncludeDigital ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icreportoutput", DbType.String, vReportOutput);
                OraConnection.AddInParameter(cmd, "icbouncedigimail", DbType.String, vIsBounceDigiMail ? "Y" : "N");
                // The two bounce-mail dates are the only optional dates. When they have no value,
                // null is sent instead of text, while every other date below is always formatted.
                OraConnection.AddInParameter(cmd, "icbouncemailfromdate", DbType.String, vBounceMailFromDate.HasValue ? vBounceMailFromDate.Value.ToString("dd/MM/yyyy") : null);
                OraConnection.AddInParameter(cmd, "icbouncemailtodate", DbType.String, vBounceMailToDate.HasValue ? vBounceMailToDate.Value.ToString("dd/MM/yyyy") : null);
                // The filter amount goes as a nullable double, and icisfilteramt carries its own
                // flag. The two are set independently, so the procedure receives both exactly as
                // the caller gave them.
                OraConnection.AddInParameter(cmd, "infilteramt", DbType.Double, vFilterAmt);
                OraConnection.AddInParameter(cmd, "icisfilteramt", DbType.String, vIsFilterAmt ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icformname", DbType.String, vFormName);
                OraConnection.AddInParameter(cmd, "icprintallac", DbType.String, vPrintAllAc ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icpermaddr", DbType.String, vIsPermAddr ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icexcludeamc", DbType.String, vIsExcludeAmc ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "iceasiestholding", DbType.String, vEasiestHolding ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icldstartdate", DbType.String, vLdStartDate.ToString("dd/MM/yyyy"));
                OraConnection.AddInParameter(cmd, "icldenddate", DbType.String, vLdEndDate.ToString("dd/MM/yyyy"));
                OraConnection.AddInParameter(cmd, "icfromdate", DbType.String, vFromDate.ToString("dd/MM/yyyy"));
                OraConnection.AddInParameter(cmd, "ictodate", DbType.String, vToDate.ToString("dd/MM/yyyy"));
                OraConnection.AddInParameter(cmd, "icalltran", DbType.String, vAllTran ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icprintzerobill", DbType.String, vPrintZeroBill ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icabml", DbType.String, vIsAbml ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "iconlytrancharged", DbType.String, vOnlyTranCharged ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icholdingwithvalue", DbType.String, vHoldingWithValue ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icholdingwithoutvalue", DbType.String, vHoldingWithoutValue ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icshowpledgeeholding", DbType.String, vShowPledgeeHolding ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icmarketdate", DbType.String, vMarketDate.ToString("dd/MM/yyyy"));
                OraConnection.AddInParameter(cmd, "icfinancestatement", DbType.String, vIsFinanceStatement ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icbillsummary", DbType.String, vIsBillSummary ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icaccountinfo", DbType.String, vAccountInfo ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icdebitbal", DbType.String, vIsDebitBal ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icfinancetranstatement", DbType.String, vIsFinanceTranStatement ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icfromfindate", DbType.String, vFromFinDate.ToString("dd/MM/yyyy"));
                // Face value, last closing rate, combine invoice and invoice prefix travel as the
                // caller's own strings with no Y/N conversion, so their accepted values are
                // whatever the procedure expects.
                OraConnection.AddInParameter(cmd, "icgetfacevalue", DbType.String, vGetFaceValue);
                OraConnection.AddInParameter(cmd, "icgetlastclrate", DbType.String, vGetLastClosingRate);
                OraConnection.AddInParameter(cmd, "icgst", DbType.String, vIsGst ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "iccombineinvoice", DbType.String, vCombineInvoice);
                OraConnection.AddInParameter(cmd, "icinvoiceprefix", DbType.String, vInvoicePrefix);
                OraConnection.AddInParameter(cmd, "icnewrate", DbType.String, vIsNewRate ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icstampduty", DbType.String, vIsStampDuty ? "Y" : "N");

                // The eleven table names are in the same order as the eleven cursors below, and
                // LoadDataSet receives the names in this order. A new result needs an entry at the
                // same position in both arrays; reordering one array without the other would hand
                // the bill reports data under the wrong table name.
                string[] lsTables = { "TblClientList", "TblBillfirstpage", "TblAllTran", "TblOnlytranchg", "TblHold", "TBLCDSLLEDGER", "TBLCDSLBILLSUMMARY",
                    "TBLCDSLREPORTnoteBill", "TBLCDSLREPORTnoteHold", "TBLCDSLREPORTnoteTran", "TblStampduty" };
                string[] lsCursors = { "cur_out_first_table", "cur_out_second_table", "cur_out_third_table", "cur_out_fourth_table", "cur_out_fifth_table", "cur_out_sixth_table",
                    "cur_out_seventh_table", "cur_out_eighth_table", "cur_out_ninth_table", "cur_out_tenth_table", "cur_out_eleventh_table" };
                // Each cursor is registered on the command in array order before it runs, so all
                // eleven are in place when LoadDataSet executes the procedure.
                foreach (string lcCursor in lsCursors)
                    DALDatabase.AddCursor(cmd, lcCursor);

                OraConnection.LoadDataSet(cmd, ds, lsTables);
                lcErrorMessage = "OK";
                return ds;
            }
            catch (Exception ex)
            {
                // The message is set before the rethrow so that a caller that catches the
                // exception can still read it. The bare throw keeps the original stack trace on
                // the exception.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                throw;
            }
        }

        /// <summary>
        /// Clients whose nominee is a minor, for the firm, branch, client selection and period.
        /// </summary>
        public DataTable GetNomineeMinor(long vFirmnumber, string vBranchCode, DateTime vFromDate, DateTime vToDate, string vFromClientName, string vToClientName,
            bool vAlpha, string vFromClientId, string vToClientId, bool vCode, string vUdsClients, bool vNone, bool vIsPeriod, int vPendingPeriod, int vSortOrder,
            string vIsBranchLogin, string vFinancialyear, string vUsername, out string lcErrorMessage, bool lbReturnError = false)
        {
            // Passing null for vIsMinor makes GetMinorList leave the icisminor parameter out
            // entirely, so the nominee procedure is called without it.
            return GetMinorList("dpcdsl.pk_data.sp_getdatafornomineeminor", vFirmnumber, vBranchCode, vFromDate, vToDate, vFromClientName, vToClientName, vAlpha,
                vFromClientId, vToClientId, vCode, vUdsClients, vNone, vIsPeriod, vPendingPeriod, null, vSortOrder, vIsBranchLogin, vFinancialyear, vUsername, out lcErrorMessage);
        }

        /// <summary>
        /// Minor clients for the firm, branch, client selection and period; vIsMinor picks the
        /// minor flag the list is limited to.
        /// </summary>
        public DataTable GetMinorclient(long vFirmnumber, string vBranchCode, DateTime vFromDate, DateTime vToDate, string vFromClientName, string vToClientName,
            bool vAlpha, string vFromClientId, string vToClientId, bool vCode, string vUdsClients, bool vNone, bool vIsPeriod, int vPendingPeriod, string vIsMinor,
            int vSortOrder, string vIsBranchLogin, string vFinancialyear, string vUsername, out string lcErrorMessage, bool lbReturnError = false)
        {
            // vIsMinor is passed through as given. A null here omits icisminor just as
            // GetNomineeMinor does, so a caller wanting the minor filter must supply a value.
            return GetMinorList("dpcdsl.pk_data.sp_getdataforminorclient", vFirmnumber, vBranchCode, vFromDate, vToDate, vFromClientName, vToClientName, vAlpha,
                vFromClientId, vToClientId, vCode, vUdsClients, vNone, vIsPeriod, vPendingPeriod, vIsMinor, vSortOrder, vIsBranchLogin, vFinancialyear, vUsername, out lcErrorMessage);
        }

        /// <summary>
        /// Shared body of both minor lists: the two callers differ only in the procedure name and
        /// in whether icisminor is sent. lcErrorMessage is an out parameter, and it is assigned on
        /// the success path and on the failure path before the rethrow.
        /// </summary>
        private DataTable GetMinorList(string vProcedure, long vFirmnumber, string vBranchCode, DateTime vFromDate, DateTime vToDate, string vFromClientName,
            string vToClientName, bool vAlpha, string vFromClientId, string vToClientId, bool vCode, string vUdsClients, bool vNone, bool vIsPeriod,
            int vPendingPeriod, string vIsMinor, int vSortOrder, string vIsBranchLogin, string vFinancialyear, string vUsername, out string lcErrorMessage)
        {
            DbCommand cmd = null;
            try
            {
                // The procedure name comes from the caller, so both public wrappers share this one
                // parameter list. A procedure that declares a different set of parameters would
                // need its own method.
                cmd = OraConnection.GetStoredProcCommand(vProcedure);

                OraConnection.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmnumber);
                OraConnection.AddInParameter(cmd, "icbranchcode", DbType.String, vBranchCode);
                // Unlike the global bill, the minor lists always send both period dates. vIsPeriod
                // only travels as the icperiod flag next to them, and it does not decide whether
                // the dates are sent.
                OraConnection.AddInParameter(cmd, "icfromdate", DbType.String, vFromDate.ToString("dd/MM/yyyy"));
                OraConnection.AddInParameter(cmd, "ictodate", DbType.String, vToDate.ToString("dd/MM/yyyy"));
                OraConnection.AddInParameter(cmd, "icfromclientname", DbType.String, vFromClientName);
                OraConnection.AddInParameter(cmd, "ictoclientname", DbType.String, vToClientName);
                OraConnection.AddInParameter(cmd, "icalpha", DbType.String, vAlpha ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icfromclientid", DbType.String, vFromClientId);
                OraConnection.AddInParameter(cmd, "ictoclientid", DbType.String, vToClientId);
                OraConnection.AddInParameter(cmd, "iccode", DbType.String, vCode ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icudsclients", DbType.String, vUdsClients);
                OraConnection.AddInParameter(cmd, "icnone", DbType.String, vNone ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icperiod", DbType.String, vIsPeriod ? "Y" : "N");
                // Pending period and sort order go as Int32 numbers here, whereas
                // GetGolbalBillReport sends its sort order as text.
                OraConnection.AddInParameter(cmd, "inpendingperiod", DbType.Int32, vPendingPeriod);
                if (vIsMinor != null)
                    OraConnection.AddInParameter(cmd, "icisminor", DbType.String, vIsMinor);
                OraConnection.AddInParameter(cmd, "insortorder", DbType.Int32, vSortOrder);
                OraConnection.AddInParameter(cmd, "icbranchlogin", DbType.String, vIsBranchLogin);
                OraConnection.AddInParameter(cmd, "icfinancialyear", DbType.String, vFinancialyear);
                OraConnection.AddInParameter(cmd, "icusername", DbType.String, vUsername);

                // Only one cursor is registered, so the procedure's result comes back as a single
                // table.
                DALDatabase.AddCursor(cmd, "cur_out_first_table");

                // ExecuteDataSet builds a new DataSet from the command. The cursor's rows are its
                // first table, which is all that is returned; the DataSet itself is not kept.
                DataSet ds = OraConnection.ExecuteDataSet(cmd);
                lcErrorMessage = "OK";
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                // Same handling as GetGolbalBillReport: the message is filled before the bare
                // rethrow, so the caller still gets the exception.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                throw;
            }
        }
    }
}
