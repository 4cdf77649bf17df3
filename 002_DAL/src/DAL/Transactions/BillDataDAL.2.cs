/*
 * Gives the billing and additional-charge screens their database access: each public method builds
 * one command on currentDatabase, binds values from a parameter object or the current user, runs
 * it, and hands back a table, a list of output strings, or rows streamed into a caller-supplied
 * BorrowReader. Most methods share one shape: they create a stored-procedure command, call
 * SetResult before binding, add inputs and cursor outputs, execute, read output values, and
 * dispose the command in finally. Dates bound on these commands are sent as dd/MM/yyyy strings
 * rather than typed date parameters. Errors go to DALException.SendException inside catch, so what
 * a caller gets back on failure depends on whether that call throws. The three methods that go
 * through Transaction return null unless its status text is OK, and three methods first ask
 * ValidateConnection.checkRoles whether the logged-in user holds a named role.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;
using TelraVio;
namespace DAL.Transactions
{
    /// <summary>
    /// Each method opens and disposes its own command, so the only state shared between calls is
    /// what DALBase supplies, such as currentDatabase and CurrUserObj.
    /// </summary>
    public sealed class BillDataDAL : DALBase
    {
        /// <summary>
        /// The user is handed to DALBase. Several methods below take the firm number, financial
        /// year or login name from CurrUserObj rather than from their parameter objects, so that
        /// user's values decide what gets queried.
        /// </summary>
        public BillDataDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Returns fee codes with their descriptions. Which fees appear depends on the firm's
        /// setting for multiple additional charges, read in the same query. The SQL is plain text
        /// rather than a stored procedure.
        /// </summary>
        public DataTable GetBillData()
        {
            // Declared outside try so that finally can dispose the command and the return
            // statement can reach the DataSet.
            DbCommand lcmdmydbcmd = null;
            DataSet ds = null;
            StringBuilder sb = null;
            try
            {
                sb = new StringBuilder();
                sb = new StringBuilder();
                // The selected columns are fee description and fee code, so the returned table has
                // just these two columns.
                sb.AppendLine(@" select cFeesdescription,nfeescode ");
                // The comma joins every fee row with the derived table below. If the parameter
                // table has no row for the firm, the result is empty. If it has two rows, each fee
                // appears twice.
                sb.AppendLine(" from TBLCDSLDPCLFEES,   ");
                // nvl turns a null setting into 'N', so a firm whose flag was never set gets the
                // restricted fee list.
                sb.AppendFormat(@" (select nvl(TBLCDSLPARAMETER.CALLOWMULTIPLEADDCHGS,'N') as CALLOWMULTIPLEADDCHGS ");
                // The firm number is written straight into the SQL text as a literal by
                // AppendFormat; no bind parameter is used here.
                sb.AppendFormat("   from TBLCDSLPARAMETER where nfirmnumber={0} ) tempparam ", CurrUserObj.NFirmNumber);
                // AppendFormat adds no line break, so these fragments run together into one line
                // of SQL. The padding spaces are what keep keywords such as where and the case
                // apart.
                sb.AppendFormat(" where                                                    ");
                // The CASE yields 1 only in two cases. With flag 'N' and nadditionalcharges 1 the
                // fee is kept. With flag 'N' and nadditionalcharges 0 there is no match, so it is
                // dropped. With flag 'Y' every fee is kept.
                sb.AppendFormat("  1 = (case                                              ");
                sb.AppendFormat("       when tempparam.CALLOWMULTIPLEADDCHGS ='N'         ");
                sb.AppendFormat("            and TBLCDSLDPCLFEES.nadditionalcharges=1         ");
                sb.AppendFormat("             then                                        ");
                sb.AppendFormat("        1                                                ");
                sb.AppendFormat("      when tempparam.CALLOWMULTIPLEADDCHGS ='Y' then     ");
                sb.AppendFormat("        1                                                ");
                // With no ELSE, an unmatched case gives null, and null = 1 is not true. A flag
                // value other than 'N' or 'Y' therefore yields no rows at all.
                sb.AppendFormat("   end)                                                  ");
                // Rows come back in ascending fee-code order, which callers see as the display
                // order.
                sb.AppendFormat(" order by nFeescode ");
                lcmdmydbcmd = currentDatabase.GetSqlStringCommand(sb.ToString());
                // The query has a single SELECT, so its rows fill the first table of the DataSet.
                ds = currentDatabase.ExecuteDataSet(lcmdmydbcmd);
                lcmdmydbcmd = currentDatabase.GetSqlStringCommand(sb.ToString());
                ds = currentDatabase.ExecuteDataSet(lcmdmydbcmd);

            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                // Only the command is disposed here; the DataSet is returned to the caller.
                if (lcmdmydbcmd != null)
                    lcmdmydbcmd.Dispose();
            }
            // The caller receives just the first table, not the DataSet.
            return ds.Tables[0];
        }
        /// <summary>
        /// Runs the additional-charge data procedure for a firm and a date range. It returns
        /// nothing itself; every row reaches the caller through vBorrowReader.
        /// </summary>
        public void Getdataforadditionalcharges(AdditionalChgParamSC vAdditionalChgParamSC, BorrowReader vBorrowReader)
        {
            DbCommand lcmdmydbcmd = null;
            try
            {
                lcmdmydbcmd = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_data.sp_getdataforadditionalchg");
                currentDatabase.AddInParameter(lcmdmydbcmd, @"vInFirmNumber", DbType.Int32, vAdditionalChgParamSC.NFIRMNUMBER);
                // In the custom format the '/' is replaced by the current culture's date
                // separator. The fifth day of the third month becomes 05/03 followed by the
                // four-digit year under a '/' culture, but 05.03 under a '.' culture.
                currentDatabase.AddInParameter(lcmdmydbcmd, @"vFromDate", DbType.String, vAdditionalChgParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcmdmydbcmd, @"vToDate", DbType.String, vAdditionalChgParamSC.DTODATE.ToString("dd/MM/yyyy"));
                // Three cursor outputs are bound in this order. What the BorrowReader receives
                // comes from these cursors, so their names must match the procedure.
                DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, @"cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, @"cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, @"cur_out_third_table");
                // Execution and reading are both delegated to DALDatabase.ExecuteReader. The extra
                // true argument is passed here and in some other methods but not in all of them.
                DALDatabase.ExecuteReader(currentDatabase, lcmdmydbcmd, vBorrowReader, true);
            }
            catch (Exception lexError)
            {
                DALException.SendException(lexError);
            }
            finally
            {
                if (lcmdmydbcmd != null)
                {
                    lcmdmydbcmd.Dispose();
                }
            }
        }
        /// <summary>
        /// Saves one additional charge for a client and returns the procedure's status text. Any
        /// record details it returns reach the caller through vBorrowReader.
        /// </summary>
        public String Savedataforadditionalcharges(AdditionalChgParamSC vAdditionalChgParamSC, BorrowReader vBorrowReader)
        {
            DbCommand lcmdmydbcmd = null;
            String lcresult = null;
            try
            {
                lcmdmydbcmd = currentDatabase.GetStoredProcCommand(@"dpcdsl.sp_additionalchargeswpf");
                // SetResult is called before any inputs are added. It is paired with the GetResult
                // call after execution, which reads the status back from this same command.
                DALDatabase.SetResult(currentDatabase, lcmdmydbcmd);
                currentDatabase.AddInParameter(lcmdmydbcmd, @"infirmnumber", DbType.Int32, vAdditionalChgParamSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lcmdmydbcmd, @"icuact", DbType.String, vAdditionalChgParamSC.cUact);
                currentDatabase.AddInParameter(lcmdmydbcmd, @"icclientboid", DbType.String, vAdditionalChgParamSC.cClientboid);
                currentDatabase.AddInParameter(lcmdmydbcmd, @"icclientname", DbType.String, vAdditionalChgParamSC.cClientname);
                // One transaction date is bound here. The from/to range further down is sent as
                // well, so the procedure gets both.
                currentDatabase.AddInParameter(lcmdmydbcmd, @"idtrandate", DbType.String, vAdditionalChgParamSC.dTrandate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcmdmydbcmd, @"infeescode", DbType.Int32, vAdditionalChgParamSC.nFeescode);
                currentDatabase.AddInParameter(lcmdmydbcmd, @"icdescription", DbType.String, vAdditionalChgParamSC.cDescription);
                // Amount is sent as a double, while the CDSL charge, transaction number and trade
                // number that follow are bound as strings.
                currentDatabase.AddInParameter(lcmdmydbcmd, @"inamount", DbType.Double, vAdditionalChgParamSC.nAmount);
                currentDatabase.AddInParameter(lcmdmydbcmd, @"incdslcharge", DbType.String, vAdditionalChgParamSC.nCdslcharge);
                currentDatabase.AddInParameter(lcmdmydbcmd, @"incdsltranno", DbType.String, vAdditionalChgParamSC.ncdsltransactionno);
                currentDatabase.AddInParameter(lcmdmydbcmd, @"incdsltradeno", DbType.String, vAdditionalChgParamSC.ncdsltradeno);
                currentDatabase.AddInParameter(lcmdmydbcmd, @"icfromdate", DbType.String, vAdditionalChgParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcmdmydbcmd, @"ictodate", DbType.String, vAdditionalChgParamSC.DTODATE.ToString("dd/MM/yyyy"));
                // Bound after all inputs. The record details it returns are read into
                // vBorrowReader by ExecuteReader.
                DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, @"cur_out_recorddetails");
                DALDatabase.ExecuteReader(currentDatabase, lcmdmydbcmd, vBorrowReader);
                // The status can only be read after ExecuteReader has run. If an earlier step
                // throws, lcresult stays null and is returned as null, provided SendException
                // returns.
                lcresult = DALDatabase.GetResult(currentDatabase, lcmdmydbcmd);
            }
            catch (Exception lexError)
            {
                DALException.SendException(lexError);
            }
            finally
            {
                if (lcmdmydbcmd != null)
                {
                    lcmdmydbcmd.Dispose();
                }
            }
            return lcresult;
        }

        /// <summary>
        /// Fetches candidate rows for bulk additional charges through the Transaction helper rather
        /// than a DbCommand. It returns null whenever the helper's status text does not begin with
        /// OK.
        /// </summary>
        public DataTable GetdataforBulkadditionalcharges(AdditionalChgParamSC vAdditionalChgParamSC)
        {
            // Starts empty and is filled by the helper through the ref argument. The check below
            // relies on the helper writing it.
            String result = "";

            try
            {
                // The helper is given the same currentDatabase, so it works on this class's
                // connection rather than opening its own.
                Transaction oTransactionDll = new Transaction() { OraConnection = currentDatabase };

                // The filter passes a single date (DFROMDATE), an action code, and from/to ranges
                // for family and client, plus one branch and one fee code.
                DataTable justTable = oTransactionDll.GetDataForBulkAdditionalCHg
                    (vAdditionalChgParamSC.NFIRMNUMBER,
                   vAdditionalChgParamSC.DFROMDATE,
                   vAdditionalChgParamSC.cUact,
                   vAdditionalChgParamSC.CBRANCHCODE,
                   vAdditionalChgParamSC.CFAMILYCODE,
                   vAdditionalChgParamSC.CTOFAMILYCODE,
                   vAdditionalChgParamSC.CFROMCLIENTID,
                   vAdditionalChgParamSC.CTOCLIENTID,
                   vAdditionalChgParamSC.nFeescode,
                   ref result, true);
                // Only the first two characters after trimming are compared. For example, " OK 12
                // rows" trims to "OK 12 rows", starts with OK, and the table is returned, while
                // "ERROR..." gives null. A status shorter than two characters makes Substring
                // throw, and the catch then returns null.
                if (result.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return justTable;
                }
            }
            catch (Exception e)
            {
                DALException.SendException(e);
                // On any exception the caller gets null, the same as for a non-OK status, if
                // SendException returns.
                return null;
            }
        }

        /// <summary>
        /// Imports a bulk additional-charge file for a firm and fee code. It returns a list holding
        /// the procedure's ocresult text, and any rows reach the caller through vBorrowReader.
        /// </summary>
        public List<String> ImportDataForBulkAdditionalCharges(AdditionalChgParamSC vAdditionalChgParamSC, BorrowReader vBorrowReader)
        {
            DbCommand lcmdmydbcmd = null;
            // Created before try so the catch can read any message already added, and so an empty
            // list is returned if the call fails early.
            List<String> result = new List<string>();
            try
            {
                lcmdmydbcmd = currentDatabase.GetStoredProcCommand(@"dpcdsl.sp_bulkaddchgimport");
                DALDatabase.SetResult(currentDatabase, lcmdmydbcmd);
                currentDatabase.AddInParameter(lcmdmydbcmd, @"infirmnumber", DbType.Int32, vAdditionalChgParamSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lcmdmydbcmd, @"icFileName", DbType.String, vAdditionalChgParamSC.CFILENAME);
                // The directory is always a single space; only the file name comes from the
                // caller.
                currentDatabase.AddInParameter(lcmdmydbcmd, @"icdirectory", DbType.String, " ");
                currentDatabase.AddInParameter(lcmdmydbcmd, @"icfinancialyear", DbType.String, vAdditionalChgParamSC.CFINANCIALYEAR);
                currentDatabase.AddInParameter(lcmdmydbcmd, @"infeescode", DbType.Int32, vAdditionalChgParamSC.nFeescode);
                DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, @"cur_out_clmastrevoke");
                DALDatabase.ExecuteReader(currentDatabase, lcmdmydbcmd, vBorrowReader, true);
                // The status is read by the name ocresult through GetValue rather than through
                // GetResult, even though SetResult was called above.
                result.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ocresult"));
                // Only a status beginning with the exact uppercase text ERROR is raised through
                // SendMessage. A null status or any other text is returned as the list's single
                // entry.
                if (result[0] != null && result[0].StartsWith("ERROR"))
                    DALException.SendMessage(result[0]);

            }
            catch (Exception lexError)
            {
                // If the status was already read, it is attached to the reported exception. This
                // includes the case where SendMessage above throws, so the ERROR text travels with
                // it.
                DALException.SendException(lexError, result.Count > 0 ? result[0] : string.Empty);
            }
            finally
            {
                if (lcmdmydbcmd != null)
                {
                    lcmdmydbcmd.Dispose();
                }
            }
            // On success the list holds exactly one entry, the ocresult text.
            return result;
        }

        /// <summary>
        /// Saves bulk additional charges and returns the status text. The action code decides which
        /// procedure runs: "B" runs the file import, and anything else applies charges directly.
        /// </summary>
        public String SavedataforBulkadditionalcharges(AdditionalChgParamSC vAdditionalChgParamSC)
        {
            DbCommand lcmdmydbcmd = null;
            String lcresult = null;
            try
            {
                // The comparison is exact and case-sensitive, so "b" or "B " goes to the else
                // branch.
                if (vAdditionalChgParamSC.cUact == "B")
                {
                    // This is the same import procedure as ImportDataForBulkAdditionalCharges, but
                    // no fee code is bound and no BorrowReader is involved.
                    lcmdmydbcmd = currentDatabase.GetStoredProcCommand(@"dpcdsl.sp_bulkaddchgimport");
                    DALDatabase.SetResult(currentDatabase, lcmdmydbcmd);
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"infirmnumber", DbType.Int32, vAdditionalChgParamSC.NFIRMNUMBER);
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"icFileName", DbType.String, vAdditionalChgParamSC.CFILENAME);
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"icdirectory", DbType.String, " ");
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"icfinancialyear", DbType.String, vAdditionalChgParamSC.CFINANCIALYEAR);
                    DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, @"cur_out_clmastrevoke");
                    // The reader is disposed at once without its rows being read. The call is made
                    // only to run the procedure so that its status can be fetched next.
                    currentDatabase.ExecuteReader(lcmdmydbcmd).Dispose();
                    lcresult = DALDatabase.GetResult(currentDatabase, lcmdmydbcmd);
                }
                else
                {
                    // Covers every action code other than "B". No cursor is bound, so
                    // ExecuteNonQuery is enough.
                    lcmdmydbcmd = currentDatabase.GetStoredProcCommand(@"dpcdsl.sp_ADDITIONALBulkCHARGES");
                    DALDatabase.SetResult(currentDatabase, lcmdmydbcmd);
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"infirmnumber", DbType.Int32, vAdditionalChgParamSC.NFIRMNUMBER);
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"iuact", DbType.String, vAdditionalChgParamSC.cUact);
                    // DFROMDATE is used as the transaction date; DTODATE is not sent on this path.
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"idtrandate", DbType.String, vAdditionalChgParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"infeescode", DbType.Int32, vAdditionalChgParamSC.nFeescode);
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"icdescription", DbType.String, vAdditionalChgParamSC.cDescription);
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"inamount", DbType.Double, vAdditionalChgParamSC.nAmount);
                    // Both the new amount and the old amount are sent, which gives the procedure
                    // both values of the charge.
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"inoldamt", DbType.Double, vAdditionalChgParamSC.NOLDAMOUNT);
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"incdslcharge", DbType.Double, vAdditionalChgParamSC.nCdslcharge);
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"icdirectory", DbType.String, " ");
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"icFileName", DbType.String, vAdditionalChgParamSC.CFILENAME);
                    currentDatabase.ExecuteNonQuery(lcmdmydbcmd);
                    lcresult = DALDatabase.GetResult(currentDatabase, lcmdmydbcmd);
                }
            }
            catch (Exception lexError)
            {
                DALException.SendException(lexError);
            }
            finally
            {
                if (lcmdmydbcmd != null)
                {
                    lcmdmydbcmd.Dispose();
                }
            }
            // Null if an exception stopped execution before GetResult and SendException returned.
            return lcresult;
        }

        /// <summary>
        /// Checks whether bills can be loaded for a firm and financial year. It returns the status
        /// text and the bill date, in that order; the frequency and parameter rows go to
        /// vBorrowReader.
        /// </summary>
        public List<String> BillLoadcheck(int vInFirmNumber, string vFinancialyear, BorrowReader vBorrowReader)
        {
            var lresult = new List<string>();

            DbCommand lcmdmydbcmd = null;
            try
            {
                lcmdmydbcmd = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_billGenCheck.sp_BillLoadcheck");
                DALDatabase.SetResult(currentDatabase, lcmdmydbcmd);
                // The bill date comes back as text of up to 100 characters. It is not parsed here.
                currentDatabase.AddOutParameter(lcmdmydbcmd, "obilldate", System.Data.DbType.AnsiString, 100);
                currentDatabase.AddInParameter(lcmdmydbcmd, "infirmnumber", System.Data.DbType.Int32, vInFirmNumber);
                currentDatabase.AddInParameter(lcmdmydbcmd, "icFinancialyear", System.Data.DbType.String, vFinancialyear);
                // Two cursors, for bill frequency and for bill parameters, bound in this order for
                // the BorrowReader.
                DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, "cur_out_BillFrequency");
                DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, "cur_out_Billparameter");

                DALDatabase.ExecuteReader(currentDatabase, lcmdmydbcmd, vBorrowReader);
                // Status first, bill date second. If execution fails and SendException returns,
                // the list comes back with fewer than two entries, so callers should check Count
                // before indexing.
                lresult.Add(DALDatabase.GetResult(currentDatabase, lcmdmydbcmd));
                lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "obilldate"));
            }
            catch (Exception lexError)
            {
                DALException.SendException(lexError);
            }
            finally
            {
                if (lcmdmydbcmd != null)
                {
                    lcmdmydbcmd.Dispose();
                }
            }
            return lresult;
        }

        /// <summary>
        /// Looks for missing billing data before a bill run. It returns five strings in this order:
        /// result, ocheck, oHoldError, oTranError, oCIGNOREZEROCLRATE. With vCheckData it reads the
        /// missing-data check (sp_BillCheckDataforMissData) in the same way.
        /// </summary>
        public List<String> BillRefreshCheckforMissData(BillGenerationParamSC vBillGenerationParamSC, BorrowReader vBorrowReader, bool vCheckData = false)
        {
            // Filled only after execution succeeds. A failure that SendException does not rethrow
            // leaves it empty or partly filled.
            var lresult = new List<string>();

            DbCommand lcmdmydbcmd = null;
            try
            {
                // A true vCheckData switches only the procedure name, to the one held by
                // Spr.GetBillCheckDataforMissData. Every parameter and cursor below is bound the
                // same way for both procedures.
                lcmdmydbcmd = currentDatabase.GetStoredProcCommand(vCheckData ? Spr.GetBillCheckDataforMissData : @"dpcdsl.pk_billGenCheck.sp_BillRefreshCheckforMissData");
                DALDatabase.SetResult(currentDatabase, lcmdmydbcmd);
                // Four text outputs of up to 100 characters each. Their values are read back by
                // name after execution.
                currentDatabase.AddOutParameter(lcmdmydbcmd, "ocheck", System.Data.DbType.AnsiString, 100);
                currentDatabase.AddOutParameter(lcmdmydbcmd, "oHoldError", System.Data.DbType.AnsiString, 100);
                currentDatabase.AddOutParameter(lcmdmydbcmd, "oTranError", System.Data.DbType.AnsiString, 100);
                currentDatabase.AddOutParameter(lcmdmydbcmd, "oCIGNOREZEROCLRATE", System.Data.DbType.AnsiString, 100);

                currentDatabase.AddInParameter(lcmdmydbcmd, "vInFirmNumber", System.Data.DbType.Int32, vBillGenerationParamSC.NFIRMNUMBER);
                // The bill generation date and the bill start and end dates are each sent as
                // separate dd/MM/yyyy strings.
                currentDatabase.AddInParameter(lcmdmydbcmd, "icbilldate", System.Data.DbType.String, vBillGenerationParamSC.dBillGenDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcmdmydbcmd, "inBillFrequency", System.Data.DbType.Int32, vBillGenerationParamSC.nBillFrequency);
                // The financial year comes from the logged-in user, not from
                // vBillGenerationParamSC.
                currentDatabase.AddInParameter(lcmdmydbcmd, @"icFinancialyear", System.Data.DbType.String, CurrUserObj.CFINANCIALYEAR);
                currentDatabase.AddInParameter(lcmdmydbcmd, @"icBillStartDate", System.Data.DbType.String, vBillGenerationParamSC.dBillStartDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcmdmydbcmd, @"icBillEndDate", System.Data.DbType.String, vBillGenerationParamSC.dBillEndDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcmdmydbcmd, @"iCENABLEBSDABILLING", System.Data.DbType.String, vBillGenerationParamSC.CENABLEBSDABILLING);

                // Three cursors bound in this order. Their rows are read into vBorrowReader.
                DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, "cur_out_ACChk");
                DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, "cur_out_BillMissrate");
                DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, "cur_out_billfreqcldata");


                DALDatabase.ExecuteReader(currentDatabase, lcmdmydbcmd, vBorrowReader);
                lresult.Add(DALDatabase.GetResult(currentDatabase, lcmdmydbcmd));
                lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ocheck"));
                lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "oHoldError"));
                lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "oTranError"));
                lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "oCIGNOREZEROCLRATE"));
            }
            catch (Exception lexError)
            {
                DALException.SendException(lexError);
            }
            finally
            {
                if (lcmdmydbcmd != null)
                {
                    lcmdmydbcmd.Dispose();
                }
            }
            return lresult;
        }

        /// <summary>
        /// Applies updates for unbilled transactions from a file and returns the procedure's status
        /// text.
        /// </summary>
        public String SaveBillMissData(BillGenerationParamSC vBillGenerationParamSC)
        {
            String lresult = string.Empty;

            DbCommand lcmdmydbcmd = null;
            try
            {
                lcmdmydbcmd = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_billGenCheck.sp_unbilltranupd");
                DALDatabase.SetResult(currentDatabase, lcmdmydbcmd);
                currentDatabase.AddInParameter(lcmdmydbcmd, "vInFirmNumber", System.Data.DbType.Int32, vBillGenerationParamSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lcmdmydbcmd, "vIUCACT", System.Data.DbType.String, vBillGenerationParamSC.CUCACT);
                currentDatabase.AddInParameter(lcmdmydbcmd, "vICFileName1", System.Data.DbType.String, vBillGenerationParamSC.CFILENAME);
                // CWRITEHIT is passed through as text without any check here.
                currentDatabase.AddInParameter(lcmdmydbcmd, "vWriteHit", System.Data.DbType.String, vBillGenerationParamSC.CWRITEHIT);

                // No cursors are bound, so ExecuteNonQuery runs the procedure and only the status
                // is read back.
                currentDatabase.ExecuteNonQuery(lcmdmydbcmd);
                lresult = DALDatabase.GetResult(currentDatabase, lcmdmydbcmd);
            }
            catch (Exception lexError)
            {
                DALException.SendException(lexError);
            }
            finally
            {
                if (lcmdmydbcmd != null)
                {
                    lcmdmydbcmd.Dispose();
                }
            }
            // Empty string if the status was never read, unlike the bulk save methods, which
            // return null in that case.
            return lresult;
        }

        /// <summary>
        /// Runs the client-rate procedure for the bill period and returns its status text.
        /// </summary>
        public String SaveBillMissRate(BillGenerationParamSC vBillGenerationParamSC)
        {
            String lresult = string.Empty;

            DbCommand lcmdmydbcmd = null;
            try
            {
                lcmdmydbcmd = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_billGenCheck.sp_clrates");
                DALDatabase.SetResult(currentDatabase, lcmdmydbcmd);
                currentDatabase.AddInParameter(lcmdmydbcmd, "vInFirmNumber", System.Data.DbType.Int32, vBillGenerationParamSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lcmdmydbcmd, "vIUCACT", System.Data.DbType.String, vBillGenerationParamSC.CUCACT);
                currentDatabase.AddInParameter(lcmdmydbcmd, "vICFileName1", System.Data.DbType.String, vBillGenerationParamSC.CFILENAME);
                currentDatabase.AddInParameter(lcmdmydbcmd, @"icBillStartDate", System.Data.DbType.String, vBillGenerationParamSC.dBillStartDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcmdmydbcmd, @"icBillEndDate", System.Data.DbType.String, vBillGenerationParamSC.dBillEndDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcmdmydbcmd, @"iCENABLEBSDABILLING", System.Data.DbType.String, vBillGenerationParamSC.CENABLEBSDABILLING);
                // The generated file name is the fixed text "BillRates.csv"; the caller cannot
                // change it.
                currentDatabase.AddInParameter(lcmdmydbcmd, @"icBillGenFile", System.Data.DbType.String, "BillRates.csv");
                // A cursor is bound, but because the call is ExecuteNonQuery its rows are not read
                // here.
                DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, "cur_out_BillMissrate");

                currentDatabase.ExecuteNonQuery(lcmdmydbcmd);
                lresult = DALDatabase.GetResult(currentDatabase, lcmdmydbcmd);
            }
            catch (Exception lexError)
            {
                DALException.SendException(lexError);
            }
            finally
            {
                if (lcmdmydbcmd != null)
                {
                    lcmdmydbcmd.Dispose();
                }
            }
            return lresult;
        }

        /// <summary>
        /// Generates bills and returns the output file names and status. The first step is a check
        /// that the user holds the bill-generation role. NFLAG 23 runs the creation procedure; any
        /// other value runs regeneration.
        /// </summary>
        public List<String> SaveBillData(BillGenerationParamSC vBillGenerationParamSC, BorrowReader vBorrowReader)
        {
            var lresult = new List<string>();

            DbCommand lcmdmydbcmd = null;
            try
            {
                // The role check runs on this class's currentDatabase connection.
                ValidateConnection oTransactionDll = new ValidateConnection();
                oTransactionDll.OraConnection = currentDatabase;

                // checkRoles is given the role name, the user's login and 0. It returns the text
                // "OK" when the check passes.
                string rslt = oTransactionDll.checkRoles("CDSLOTHERSBILLGEN", CurrUserObj.LoginName, 0);
                // The check does not stop the method on its own. Execution only stops before the
                // procedure runs if SendMessage throws.
                if (rslt != "OK")

                    DALException.SendMessage(rslt);


                // Only the exact value 23 takes this branch. Every other value, including 0, runs
                // regeneration.
                if (vBillGenerationParamSC.NFLAG == 23)
                {
                    lcmdmydbcmd = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_billgennewSLBO.sp_amccreation");
                    DALDatabase.SetResult(currentDatabase, lcmdmydbcmd);
                    currentDatabase.AddOutParameter(lcmdmydbcmd, "ofilea", System.Data.DbType.AnsiString, 100);
                    currentDatabase.AddOutParameter(lcmdmydbcmd, "ofiles", System.Data.DbType.AnsiString, 100);
                    currentDatabase.AddOutParameter(lcmdmydbcmd, "ofileu", System.Data.DbType.AnsiString, 100);
                    // The error message output allows 300 characters, longer than the 100 used for
                    // the file names.
                    currentDatabase.AddOutParameter(lcmdmydbcmd, "oErrormsg", System.Data.DbType.AnsiString, 300);

                    currentDatabase.AddInParameter(lcmdmydbcmd, "vInFirmNumber", System.Data.DbType.Int32, vBillGenerationParamSC.NFIRMNUMBER);
                    currentDatabase.AddInParameter(lcmdmydbcmd, "vIUCACT", System.Data.DbType.String, vBillGenerationParamSC.CUCACT);
                    currentDatabase.AddInParameter(lcmdmydbcmd, "ibillfrequency", System.Data.DbType.Int32, vBillGenerationParamSC.nBillFrequency);
                    currentDatabase.AddInParameter(lcmdmydbcmd, "idtobilldate", System.Data.DbType.String, vBillGenerationParamSC.dBillEndDate.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(lcmdmydbcmd, "icfiledirectory", System.Data.DbType.String, " ");
                    currentDatabase.AddInParameter(lcmdmydbcmd, "icfinanceyear", System.Data.DbType.String, CurrUserObj.CFINANCIALYEAR);
                    // "N" here is what separates this call from ObligetoryBillData, which binds
                    // "Y" to the same procedure.
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"icobligetiry", System.Data.DbType.String, "N");
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"idtobilldate", System.Data.DbType.String, vBillGenerationParamSC.dBillEndDate.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"icudsclient", System.Data.DbType.String, vBillGenerationParamSC.UDSClients);
                    DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, "cur_out_First");
                    DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, "cur_out_MissBillData");
                    DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, "cur_out_second");

                    DALDatabase.ExecuteReader(currentDatabase, lcmdmydbcmd, vBorrowReader);

                    // Five entries in this order: three file names, the error message, then the
                    // status from GetResult. The status is last here, whereas ObligetoryBillData
                    // puts it first.
                    lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ofilea"));
                    lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ofiles"));
                    lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ofileu"));
                    lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "oErrormsg"));
                    lresult.Add(DALDatabase.GetResult(currentDatabase, lcmdmydbcmd));



                }
                else
                {


                    // The regeneration path always sends bill control "SYS3", service tax 0,
                    // generation status "G" and a blank regeneration status, whatever the caller
                    // set.
                    lcmdmydbcmd = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_billgennewSLBO.sp_regen");
                    DALDatabase.SetResult(currentDatabase, lcmdmydbcmd);
                    currentDatabase.AddOutParameter(lcmdmydbcmd, "ofilea", System.Data.DbType.AnsiString, 100);
                    currentDatabase.AddOutParameter(lcmdmydbcmd, "ofiles", System.Data.DbType.AnsiString, 100);
                    currentDatabase.AddOutParameter(lcmdmydbcmd, "ofileu", System.Data.DbType.AnsiString, 100);

                    currentDatabase.AddInParameter(lcmdmydbcmd, "infirmnumber", System.Data.DbType.Int32, vBillGenerationParamSC.NFIRMNUMBER);
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"iuact", System.Data.DbType.String, vBillGenerationParamSC.CUCACT);
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"ibillfrequency", System.Data.DbType.Int32, vBillGenerationParamSC.nBillFrequency);
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"iddate", System.Data.DbType.String, vBillGenerationParamSC.dBillGenDate.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"icfiledirectory", System.Data.DbType.String, " ");
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"icbillcontrol", System.Data.DbType.String, "SYS3");
                    // The closing date comes from the financial year end date in the parameter
                    // object.
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"idclosingdate", System.Data.DbType.String, vBillGenerationParamSC.dFinEndDate.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"inservicetax", System.Data.DbType.Double, 0);
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"icfinanceyear", System.Data.DbType.String, CurrUserObj.CFINANCIALYEAR);
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"icincludecdslchg", System.Data.DbType.String, vBillGenerationParamSC.CINCLUDECDSLCHG);
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"idfromdt", System.Data.DbType.String, vBillGenerationParamSC.dBillStartDate.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"idtodt", System.Data.DbType.String, vBillGenerationParamSC.dBillEndDate.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"idpostdt", System.Data.DbType.String, vBillGenerationParamSC.dBillPostDate.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"icobligetiry", System.Data.DbType.String, "N");
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"icudsclient", System.Data.DbType.String, vBillGenerationParamSC.UDSClients);
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"ibillgenstatus", System.Data.DbType.String, "G");
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"ibillRegenstatus", System.Data.DbType.String, " ");
                    // The courier-charge merge flag and the narration are passed through from the
                    // caller unchanged.
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"icmerge", System.Data.DbType.String, vBillGenerationParamSC.CMERGECOURIERCHARGES);
                    currentDatabase.AddInParameter(lcmdmydbcmd, @"icnarration", System.Data.DbType.String, vBillGenerationParamSC.CNARRATION);

                    DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, "cur_out_First");
                    DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, "cur_out_second");

                    DALDatabase.ExecuteReader(currentDatabase, lcmdmydbcmd, vBorrowReader);
                    // Four entries: three file names, then the status read by the name ocresult.
                    // There is no error-message entry on this path.
                    lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ofilea"));
                    lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ofiles"));
                    lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ofileu"));
                    lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ocresult"));
                }
            }
            catch (Exception lexError)
            {
                // This is the only method here that writes the exception to the log before handing
                // it to SendException.
                DALException.WriteLog(lexError);
                DALException.SendException(lexError);
            }
            finally
            {
                if (lcmdmydbcmd != null)
                {
                    lcmdmydbcmd.Dispose();
                }
            }
            return lresult;
        }
        /// <summary>
        /// Runs the same creation procedure as the NFLAG 23 path of SaveBillData, but with the
        /// obligatory flag set to "Y". It returns the status, three file names and the error
        /// message.
        /// </summary>
        public List<String> ObligetoryBillData(BillGenerationParamSC vBillGenerationParamSC, BorrowReader vBorrowReader)
        {
            var lresult = new List<string>();

            DbCommand lcmdmydbcmd = null;
            try
            {
                ValidateConnection oTransactionDll = new ValidateConnection();
                oTransactionDll.OraConnection = currentDatabase;

                // Same role check as SaveBillData: a non-OK answer stops execution only if
                // SendMessage throws.
                string rslt = oTransactionDll.checkRoles("CDSLOTHERSBILLGEN", CurrUserObj.LoginName, 0);
                if (rslt != "OK")

                    DALException.SendMessage(rslt);


                lcmdmydbcmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_billgennewSLBO.sp_amccreation");
                DALDatabase.SetResult(currentDatabase, lcmdmydbcmd);
                currentDatabase.AddOutParameter(lcmdmydbcmd, "ofilea", System.Data.DbType.AnsiString, 100);
                currentDatabase.AddOutParameter(lcmdmydbcmd, "ofiles", System.Data.DbType.AnsiString, 100);
                currentDatabase.AddOutParameter(lcmdmydbcmd, "ofileu", System.Data.DbType.AnsiString, 100);
                currentDatabase.AddOutParameter(lcmdmydbcmd, "oErrormsg", System.Data.DbType.AnsiString, 300);

                currentDatabase.AddInParameter(lcmdmydbcmd, "vInFirmNumber", System.Data.DbType.Int32, vBillGenerationParamSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lcmdmydbcmd, "vIUCACT", System.Data.DbType.String, vBillGenerationParamSC.CUCACT);
                currentDatabase.AddInParameter(lcmdmydbcmd, "ibillfrequency", System.Data.DbType.Int32, vBillGenerationParamSC.nBillFrequency);
                currentDatabase.AddInParameter(lcmdmydbcmd, "idtobilldate", System.Data.DbType.String, vBillGenerationParamSC.dBillEndDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcmdmydbcmd, "icfiledirectory", System.Data.DbType.String, " ");
                currentDatabase.AddInParameter(lcmdmydbcmd, "icfinanceyear", System.Data.DbType.String, CurrUserObj.CFINANCIALYEAR);
                // "Y" is what marks this as the obligatory run, in contrast to the "N" sent by
                // SaveBillData.
                currentDatabase.AddInParameter(lcmdmydbcmd, "icobligetiry", System.Data.DbType.String, "Y");
                currentDatabase.AddInParameter(lcmdmydbcmd, "icobligetiry", System.Data.DbType.String, vBillGenerationParamSC.dtobfromDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcmdmydbcmd, "icudsclient", System.Data.DbType.String, vBillGenerationParamSC.UDSClients);
                DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, "cur_out_First");
                DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, "cur_out_MissBillData");
                DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, "cur_out_second");

                DALDatabase.ExecuteReader(currentDatabase, lcmdmydbcmd, vBorrowReader);
                // The order is status first, then three file names, then the error message.
                // Callers must index accordingly, because it differs from SaveBillData's NFLAG 23
                // order.
                lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ocresult"));
                lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ofilea"));
                lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ofiles"));
                lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ofileu"));
                lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "oErrormsg"));


            }
            catch (Exception lexError)
            {
                DALException.SendException(lexError);
            }
            finally
            {
                if (lcmdmydbcmd != null)
                {
                    lcmdmydbcmd.Dispose();
                }
            }
            return lresult;
        }
        /// <summary>
        /// Checks whether bills can be regenerated for a date. It returns the status and bill date
        /// in that order; the bill and parameter rows go to vBorrowReader.
        /// </summary>
        public List<String> BillRegenDatecheck(BillGenerationParamSC vBillGenerationParamSC, BorrowReader vBorrowReader)
        {
            var lresult = new List<string>();

            DbCommand lcmdmydbcmd = null;
            try
            {
                lcmdmydbcmd = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_billGenCheck.sp_BillRegenDatecheck");
                DALDatabase.SetResult(currentDatabase, lcmdmydbcmd);
                currentDatabase.AddOutParameter(lcmdmydbcmd, "obilldate", System.Data.DbType.AnsiString, 100);
                currentDatabase.AddInParameter(lcmdmydbcmd, "infirmnumber", System.Data.DbType.Int32, vBillGenerationParamSC.NFIRMNUMBER);
                // The regeneration date taken from dBillGenDate is sent as dd/MM/yyyy text.
                currentDatabase.AddInParameter(lcmdmydbcmd, "idBillRegenDate", System.Data.DbType.String, vBillGenerationParamSC.dBillGenDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcmdmydbcmd, "icFinancialyear", System.Data.DbType.String, CurrUserObj.CFINANCIALYEAR);
                DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, "cur_out_BillData");
                DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, "cur_out_Billparameter");

                DALDatabase.ExecuteReader(currentDatabase, lcmdmydbcmd, vBorrowReader);
                // Status first, bill date second, as in BillLoadcheck.
                lresult.Add(DALDatabase.GetResult(currentDatabase, lcmdmydbcmd));
                lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "obilldate"));
            }
            catch (Exception lexError)
            {
                DALException.SendException(lexError);
            }
            finally
            {
                if (lcmdmydbcmd != null)
                {
                    lcmdmydbcmd.Dispose();
                }
            }
            return lresult;
        }
        /// <summary>
        /// Applies manual rates from a file during regeneration. The action code comes from the
        /// caller; it returns three file names and the status.
        /// </summary>
        public List<String> SaveBillRegenData(BillGenerationParamSC vBillGenerationParamSC, BorrowReader vBorrowReader)
        {
            var lresult = new List<string>();

            DbCommand lcmdmydbcmd = null;
            try
            {
                lcmdmydbcmd = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_billgennewSLBO.sp_manualrates");
                DALDatabase.SetResult(currentDatabase, lcmdmydbcmd);
                currentDatabase.AddOutParameter(lcmdmydbcmd, "ofilea", System.Data.DbType.AnsiString, 100);
                currentDatabase.AddOutParameter(lcmdmydbcmd, "ofiles", System.Data.DbType.AnsiString, 100);
                currentDatabase.AddOutParameter(lcmdmydbcmd, "ofileu", System.Data.DbType.AnsiString, 100);

                currentDatabase.AddInParameter(lcmdmydbcmd, "infirmnumber", System.Data.DbType.Int32, vBillGenerationParamSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lcmdmydbcmd, "iuact", System.Data.DbType.String, vBillGenerationParamSC.CUCACT);
                currentDatabase.AddInParameter(lcmdmydbcmd, "icfilename", System.Data.DbType.String, vBillGenerationParamSC.CFILENAME);
                currentDatabase.AddInParameter(lcmdmydbcmd, "icfiledirectory", System.Data.DbType.String, " ");
                // The caller's cAction is passed through. SaveBillAmendData calls the same
                // procedure with a fixed "M" instead.
                currentDatabase.AddInParameter(lcmdmydbcmd, "icaction", System.Data.DbType.String, vBillGenerationParamSC.cAction);
                currentDatabase.AddInParameter(lcmdmydbcmd, "icfinanceyear", System.Data.DbType.String, CurrUserObj.CFINANCIALYEAR);
                currentDatabase.AddInParameter(lcmdmydbcmd, "iddate", System.Data.DbType.String, vBillGenerationParamSC.dBillGenDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcmdmydbcmd, @"idclosingdate", System.Data.DbType.String, vBillGenerationParamSC.dFinEndDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcmdmydbcmd, @"icincludecdslchg", System.Data.DbType.String, vBillGenerationParamSC.CINCLUDECDSLCHG);
                currentDatabase.AddInParameter(lcmdmydbcmd, @"icmerge", System.Data.DbType.String, vBillGenerationParamSC.CMERGECOURIERCHARGES);
                // The login name goes with the call, so the procedure receives the acting user
                // alongside the data.
                currentDatabase.AddInParameter(lcmdmydbcmd, @"icuser", System.Data.DbType.String, CurrUserObj.LoginName);

                DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, "cur_out_First");

                DALDatabase.ExecuteReader(currentDatabase, lcmdmydbcmd, vBorrowReader);
                // Three file names followed by the ocresult status. This is the same four-entry
                // order as SaveBillAmendData.
                lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ofilea"));
                lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ofiles"));
                lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ofileu"));
                lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ocresult"));
            }
            catch (Exception lexError)
            {
                DALException.SendException(lexError);
            }
            finally
            {
                if (lcmdmydbcmd != null)
                {
                    lcmdmydbcmd.Dispose();
                }
            }
            return lresult;
        }
        /// <summary>
        /// Lists data for bill amendment through the Transaction helper. It returns null unless the
        /// status is exactly OK.
        /// </summary>
        public DataTable GetListData(BillAmendmentParamSC vBillAmendParamSC)
        {

            String result = "";
            try
            {
                Transaction oTransactionDll = new Transaction() { OraConnection = currentDatabase };

                DataTable justTable =oTransactionDll.GetListData(vBillAmendParamSC.NFIRMNUMBER, vBillAmendParamSC.DFROMDATE, vBillAmendParamSC.DTODATE, vBillAmendParamSC.cOption, vBillAmendParamSC.cCode, ref result, false);
                // The whole trimmed status must equal OK. "OK " passes, but "OK 5 rows" fails and
                // yields null; the bulk fetch above would accept both.
                if (result.Trim() != "OK")
                {
                    return null;
                }
                else
                {
                    return justTable;
                }
            }
            catch (Exception e)
            {
                DALException.SendException(e);
                // Exceptions lead to null as well, if SendException returns.
                return null;
            }
        }

        /// <summary>
        /// Fetches bill amendment data filtered by date and by from/to ranges of branch, family,
        /// client, ISIN, bill and fee code. Unlike GetListData it returns the helper's whole
        /// DataSet.
        /// </summary>
        public DataSet GetDataForBillAmendment(BillAmendmentParamSC vBillAmendParamSC)
        {
            String result = "";
            try
            {
                Transaction oTransactionDll = new Transaction() { OraConnection = currentDatabase };
                DataSet justAvailTable =oTransactionDll.GetDataForBillAmendment(vBillAmendParamSC.NFIRMNUMBER, vBillAmendParamSC.DFROMDATE, vBillAmendParamSC.DTODATE, vBillAmendParamSC.CBRANCHCODEFROM, vBillAmendParamSC.CBRANCHCODETO, vBillAmendParamSC.CFAMILYFROM, vBillAmendParamSC.CFAMILYTO, vBillAmendParamSC.CCLIENTCODEFROM, vBillAmendParamSC.CCLIENTCODETO,vBillAmendParamSC.CISINFROM, vBillAmendParamSC.CISINTO, vBillAmendParamSC.CBILLFROM, vBillAmendParamSC.CBILLTO, vBillAmendParamSC.NFEESCODEFROM, vBillAmendParamSC.NFEESCODETO, ref result, false);

                // Same exact-OK rule as GetListData, so any other trimmed status gives null.
                if (result.Trim() != "OK")
                {
                    return null;
                }
                else
                {
                    return justAvailTable;
                }
            }
            catch (Exception lexError)
            {
                DALException.SendException(lexError);
                return null;
            }
        }

        /// <summary>
        /// Saves amended bill data through the manual-rates procedure, after checking that the user
        /// holds the amendment role. It returns three file names and the status.
        /// </summary>
        public List<String> SaveBillAmendData(BillAmendmentParamSC vBillAmendmentParamSC, BorrowReader vBorrowReader)
        {
            var lresult = new List<string>();

            DbCommand lcmdmydbcmd = null;
            try
            {

                ValidateConnection oTransactionDll = new ValidateConnection();
                oTransactionDll.OraConnection = currentDatabase;

                // This checks a different role name from bill generation, so a user may be allowed
                // one and not the other.
                string rslt = oTransactionDll.checkRoles("CDSLOTHERSAMENDBILLDATA", CurrUserObj.LoginName, 0);
                if (rslt != "OK")

                    DALException.SendMessage(rslt);


                lcmdmydbcmd = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_billgennewSLBO.sp_manualrates");
                DALDatabase.SetResult(currentDatabase, lcmdmydbcmd);
                currentDatabase.AddOutParameter(lcmdmydbcmd, "ofilea", System.Data.DbType.AnsiString, 100);
                currentDatabase.AddOutParameter(lcmdmydbcmd, "ofiles", System.Data.DbType.AnsiString, 100);
                currentDatabase.AddOutParameter(lcmdmydbcmd, "ofileu", System.Data.DbType.AnsiString, 100);

                currentDatabase.AddInParameter(lcmdmydbcmd, "infirmnumber", System.Data.DbType.Int32, vBillAmendmentParamSC.NFIRMNUMBER);
                // The action code is fixed as "U" rather than taken from the parameter object.
                currentDatabase.AddInParameter(lcmdmydbcmd, "iuact", System.Data.DbType.String,"U");
                currentDatabase.AddInParameter(lcmdmydbcmd, "icfilename", System.Data.DbType.String, vBillAmendmentParamSC.CFILENAME);
                currentDatabase.AddInParameter(lcmdmydbcmd, "icfiledirectory", System.Data.DbType.String, " ");
                    // Action "M" is fixed here, where SaveBillRegenData uses the caller's cAction.
                    currentDatabase.AddInParameter(lcmdmydbcmd, "icaction", System.Data.DbType.String, "M");
                currentDatabase.AddInParameter(lcmdmydbcmd, "icfinanceyear", System.Data.DbType.String, CurrUserObj.CFINANCIALYEAR);
                // No caller date is used; the date is whatever BelmeRa.Model.DefaultValue.Date
                // holds, formatted as dd/MM/yyyy.
                currentDatabase.AddInParameter(lcmdmydbcmd, "iddate", System.Data.DbType.String, BelmeRa.Model.DefaultValue.Date.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcmdmydbcmd, @"idclosingdate", System.Data.DbType.String, vBillAmendmentParamSC.dFinEndDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcmdmydbcmd, @"icincludecdslchg", System.Data.DbType.String, vBillAmendmentParamSC.CINCLUDECDSLCHG);
                currentDatabase.AddInParameter(lcmdmydbcmd, @"icmerge", System.Data.DbType.String, vBillAmendmentParamSC.CMERGECOURIERCHARGES);
                currentDatabase.AddInParameter(lcmdmydbcmd, @"icuser", System.Data.DbType.String, CurrUserObj.LoginName);

                DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, "cur_out_First");

                // The extra true argument is passed here, unlike in SaveBillRegenData, which
                // otherwise makes the same kind of call.
                DALDatabase.ExecuteReader(currentDatabase, lcmdmydbcmd, vBorrowReader, true);
                // Same order as SaveBillRegenData: three file names, then the ocresult status.
                lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ofilea"));
                lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ofiles"));
                lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ofileu"));
                lresult.Add(DALDatabase.GetValue(currentDatabase, lcmdmydbcmd, "ocresult"));
            }
            catch (Exception lexError)
            {
                DALException.SendException(lexError);
            }
            finally
            {
                if (lcmdmydbcmd != null)
                {
                    lcmdmydbcmd.Dispose();
                }
            }
            return lresult;
        }
        /// <summary>
        /// Checks whether bills in a transaction date range can be amended. The bill-parameter rows
        /// go to vBorrowReader.
        /// </summary>
        public List<String> BillAmendLoadcheck(BillAmendmentParamSC vBillAmendmentParamSC, BorrowReader vBorrowReader)
        {
            var lresult = new List<string>();

            DbCommand lcmdmydbcmd = null;
            try
            {
                lcmdmydbcmd = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_billGenCheck.sp_BillAmendDatecheck");
                DALDatabase.SetResult(currentDatabase, lcmdmydbcmd);
                currentDatabase.AddInParameter(lcmdmydbcmd, "infirmnumber", System.Data.DbType.Int32, vBillAmendmentParamSC.NFIRMNUMBER);
                // The from and to transaction dates are sent as two dd/MM/yyyy strings; their
                // order is not checked here.
                currentDatabase.AddInParameter(lcmdmydbcmd, "idTranFromdate", System.Data.DbType.String, vBillAmendmentParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcmdmydbcmd, "idTranTodate ", System.Data.DbType.String, vBillAmendmentParamSC.DTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcmdmydbcmd, "icfinancialyear", System.Data.DbType.String, CurrUserObj.CFINANCIALYEAR);
                DALDatabase.AddCursor(currentDatabase, lcmdmydbcmd, "cur_out_Billparameter");

                DALDatabase.ExecuteReader(currentDatabase, lcmdmydbcmd, vBorrowReader, true);
                // A single entry, the status, unlike the other check methods, which also return a
                // bill date.
                lresult.Add(DALDatabase.GetResult(currentDatabase, lcmdmydbcmd));
            }
            catch (Exception lexError)
            {
                DALException.SendException(lexError);
            }
            finally
            {
                if (lcmdmydbcmd != null)
                {
                    lcmdmydbcmd.Dispose();
                }
            }
            return lresult;
        }
    }
}
