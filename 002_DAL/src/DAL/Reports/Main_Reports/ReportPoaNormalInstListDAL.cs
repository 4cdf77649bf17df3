/*
 * Builds and runs Oracle queries for back-office reports on power-of-attorney transfer
 * instructions and automatic export batches, and returns ADO.NET tables to the report layer. The
 * file type picks the instruction table: tblonmarket for types 3 and 10, tbloffmarket for 5 and
 * tblinterdepository for 4. This matches the batch query, which labels 3, 10, 5 and 4 as On
 * Market, Early Pay-in, Off Market and Interdepository. The two list methods supply a report's
 * selection values (issue dates, slip serials, exchanges, settlement types and CM IDs), and
 * GetDataForPoaNormalReport reads the rows that match the chosen filters. Every query is composed
 * as text with the filter values written in, and text inputs pass through SqlText first. Each
 * method creates, runs and disposes its own command, so the methods share no state beyond
 * currentDatabase and may be called in any order.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

using Model.Reports.Main_Reports;

namespace DAL.Reports.Main_Reports
{
    /// <summary>
    /// Read-only data access for the POA instruction list reports; every public method returns a
    /// DataTable or DataSet built from a query scoped to one firm number.
    /// </summary>
    public sealed class ReportPoaNormalInstListDAL : DALBase
    {
        /// <summary>
        /// The logged-in user object goes straight to the DALBase constructor; this class adds no
        /// fields of its own.
        /// </summary>
        public ReportPoaNormalInstListDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        /// <summary>
        /// Returns the distinct firm number and issue date pairs on which the firm has instructions
        /// of the given file type. When vFormOption is "POA-MARKET RESPONSE", only instructions
        /// that already carry an instruction reference number are counted.
        /// </summary>
        public DataTable GetListforPoaIssueDate(int vFirmnumber, int vFiletype, string vFormOption)
        {
            // Filled by ExecuteDataSet; the method hands back only its first table.
            DataSet CodeTable = null;
            DbCommand oDbCommand = null;
            // At most one select is appended, because the file type tests below exclude each
            // other; the response filter may then follow it.
            System.Text.StringBuilder lcPoaIssueDateList = new System.Text.StringBuilder();

            try
            {
                // Types 3 and 10 share tblonmarket, so the NFILETYPE test keeps them apart.
                // Requiring nserialno>=0 leaves out rows with negative serials.
                if (vFiletype == 3 || vFiletype == 10)
                    lcPoaIssueDateList.AppendFormat(" select distinct nfirmnumber as nfirmnumber ,ddateofissue as ddateofissue from tblonmarket where NFILETYPE ={0}  and nfirmnumber={1} and nserialno>=0  ", vFiletype, vFirmnumber);
                // Off-market and inter-depository rows are filtered on firm and serial only; no
                // NFILETYPE test is applied to these two tables here.
                if (vFiletype == 5)
                    lcPoaIssueDateList.AppendFormat(" select distinct nfirmnumber as nfirmnumber ,ddateofissue as ddateofissue from tbloffmarket where   nfirmnumber={0} and nserialno>=0  ", vFirmnumber);
                if (vFiletype == 4)
                    lcPoaIssueDateList.AppendFormat(" select distinct nfirmnumber as nfirmnumber ,ddateofissue as ddateofissue from tblinterdepository where   nfirmnumber={0} and nserialno>=0  ", vFirmnumber);
                // Appended after whichever select was built, so it extends that select's WHERE
                // clause with and. The string comparison is exact and case-sensitive, so any other
                // spelling of the option adds nothing.
                if (vFormOption == "POA-MARKET RESPONSE")
                    lcPoaIssueDateList.AppendFormat(" and CINSTRUCTIONREFERENCENO is not null ");

                // The text goes to the database as one plain SQL command with no bind parameters;
                // firm number and file type are integers written straight into it.
                oDbCommand = currentDatabase.GetSqlStringCommand(lcPoaIssueDateList.ToString());
                CodeTable = currentDatabase.ExecuteDataSet(oDbCommand);
            }
            catch (Exception Ex)
            {
                // Any failure while building or running the query is passed to
                // DALException.SendException.
                DALException.SendException(Ex);
            }
            finally
            {
                // Runs on both the success and the failure path, so the command is always disposed
                // once it exists.
                if (oDbCommand != null)
                    oDbCommand.Dispose();
            }

            // Each row is one firm number and issue date pair; several instructions issued on the
            // same date collapse into one row through select distinct.
            return CodeTable.Tables[0];
        }

        /// <summary>
        /// Collects the values a report's filter screen offers for a firm, file type and issue date
        /// range. Slip serials go into table TbSerial and, for on-market types, exchange,
        /// settlement type and CM ID combinations go into TblExchangeSettCmId. Both query texts are
        /// passed to a stored procedure as string parameters instead of being run here, and the
        /// procedure's cursors are read back into one DataSet.
        /// </summary>
        public DataSet GetListforSerialnoAndExchAndSettlementAndCmId(int vFirmnumber, int vFiletype,DateTime vFromdate,DateTime vTodate,string vFormOption)
        {
            DbCommand oDbCommand = null;
            // Created before the try, so the caller always receives a DataSet object even when
            // loading fails.
            DataSet loDataSet = new DataSet();

            // Serial query text; stays empty when the file type is not 3, 4, 5 or 10.
            string lcClientAddrSql = string.Empty;
            // Exchange, settlement and CM ID query text; for every type other than 3 and 10 it is
            // replaced by a one-row select from dual.
            string lcClientholdingsql1 = string.Empty;

            try
            {
                if (vFiletype == 3 || vFiletype == 10)
                {
                    // The serial shown is the slip number followed by the numeric serial as text;
                    // for example, slip AB with serial 12 gives AB12, carried in both CSERIALNO
                    // and CSERIAL. Issue dates are bounded inclusively at both ends, and
                    // nserialno>0 keeps zero and negative serials out of this list.
                    lcClientAddrSql = "select DISTINCT cslipno||to_char(NSERIALNO) as  CSERIALNO, cslipno||to_char(NSERIALNO) AS CSERIAL,CINSTRUCTIONREFERENCENO,cstatusflag  from tblonmarket where tblonmarket.nfirmnumber={0} and nserialno>0 and  ddateofissue>=to_date('{1}', 'dd/mm/yyyy') and ddateofissue<=to_date('{2}','dd/mm/yyyy') and NFILETYPE ={3}  ";

                    // Placeholders 0 to 3 are firm, from date, to date and file type. Both dates
                    // are written as day/month/year text to match the to_date mask 'dd/mm/yyyy'.
                    lcClientAddrSql = string.Format(lcClientAddrSql, vFirmnumber, vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy"), vFiletype);

                }
                if (vFiletype == 5)
                {
                    // Same shape as the on-market list but over tbloffmarket, still filtered by
                    // NFILETYPE, so only rows stored with the caller's file type are returned.
                    lcClientAddrSql = "select DISTINCT  cslipno||to_char(NSERIALNO) as  CSERIALNO, cslipno||to_char(NSERIALNO) AS CSERIAL,CINSTRUCTIONREFERENCENO,cstatusflag  from tbloffmarket where tbloffmarket.nfirmnumber={0} and nserialno>0 and  ddateofissue>=to_date('{1}', 'dd/mm/yyyy') and ddateofissue<=to_date('{2}','dd/mm/yyyy') and NFILETYPE ={3}  ";

                    lcClientAddrSql = string.Format(lcClientAddrSql, vFirmnumber, vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy"), vFiletype);

                }
                if (vFiletype == 4)
                {
                    // Inter-depository variant with the same four columns, so TbSerial has the
                    // same schema whatever the file type.
                    lcClientAddrSql = "select DISTINCT  cslipno||to_char(NSERIALNO) as  CSERIALNO, cslipno||to_char(NSERIALNO) AS CSERIAL,CINSTRUCTIONREFERENCENO,cstatusflag  from tblinterdepository where tblinterdepository.nfirmnumber={0} and nserialno>0 and  ddateofissue>=to_date('{1}', 'dd/mm/yyyy') and ddateofissue<=to_date('{2}','dd/mm/yyyy') and NFILETYPE ={3}   ";

                    lcClientAddrSql = string.Format(lcClientAddrSql, vFirmnumber, vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy"), vFiletype);

                }

                // Appended after string.Format has run, so this clause is plain text with no
                // placeholders.
                if (vFormOption == "POA-MARKET RESPONSE")
                    lcClientAddrSql = lcClientAddrSql + " and CINSTRUCTIONREFERENCENO is not null ";

                // Exchange, settlement and CM ID choices are built only for on-market types 3 and
                // 10.
                if (vFiletype == 3 || vFiletype == 10)
                {
                    // Each value is selected twice, the second copy under a name ending in 2. For
                    // the exchange, the second copy is the short code from tblexch rather than the
                    // numeric id.
                    lcClientholdingsql1 = "select distinct tblonmarket.ccmid,tblonmarket.ccmid as CCMID2,tblonmarket.nexchangeid,tblexch.cexctdesc as cEXCHANGEID2,tblonmarket.csettlementtype,tblonmarket.csettlementtype as CSETTLEMENTTYPE2 ";

                    // The inline view keeps one row per nexchangeid, taking the smallest
                    // cexchshortcode. Joining it therefore cannot multiply instruction rows, even
                    // when an exchange id has several short codes.
                    lcClientholdingsql1 = lcClientholdingsql1 + " from tblonmarket,(select min(tblexch.cexchshortcode)  as cexctdesc,tblexch.nexchangeid from tblexch group by tblexch.nexchangeid ) tblexch  ";

                    // The (+) marks an Oracle outer join on the inline view, so instructions whose
                    // exchange id has no tblexch row still appear, with a null short code. Unlike
                    // the serial list, a zero serial is allowed here through nserialno>=0.
                    lcClientholdingsql1 = lcClientholdingsql1 + " where ddateofissue>=to_date('{0}','dd/mm/yyyy') and ddateofissue<=to_date('{1}','dd/mm/yyyy') and tblonmarket.nfirmnumber={2}   and NFILETYPE ={3} and nserialno>=0 and tblonmarket.nexchangeid=tblexch.nexchangeid(+) ";
                    // The placeholder order differs from the serial query: dates first, then firm,
                    // then file type.
                    lcClientholdingsql1 = string.Format(lcClientholdingsql1, vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy"), vFirmnumber, vFiletype);

                    // Appended after formatting, so the reference filter adds to this query's
                    // WHERE clause as plain text.
                    if (vFormOption == "POA-MARKET RESPONSE")
                        lcClientholdingsql1 = lcClientholdingsql1 + " and CINSTRUCTIONREFERENCENO is not null ";
                }
                else
                {
                    // For the other types a one-row select from dual is passed, so the second
                    // query parameter always holds a runnable select.
                    lcClientholdingsql1 = "select '1' as nserialno from dual";
                }

                // The procedure receives SQL text, not filter values; its results are read back
                // through the ref cursors registered below.
                oDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientholdingquery");

                // Parameter names are bound by name, so each must match an argument of the
                // procedure.
                currentDatabase.AddInParameter(oDbCommand, "infirmnumber", DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(oDbCommand, "icclientaddr", DbType.String, lcClientAddrSql);
                currentDatabase.AddInParameter(oDbCommand, "icholdingsql1", DbType.String, lcClientholdingsql1);
                // The second holding query slot receives a single space.
                currentDatabase.AddInParameter(oDbCommand, "icholdingsql2", DbType.String, " ");
                // Fixed one-row dual selects fill the ledger and report-note query slots.
                currentDatabase.AddInParameter(oDbCommand, "icclientledger", DbType.String, "select '1' as nt from dual");
                currentDatabase.AddInParameter(oDbCommand, "icreportnote", DbType.String, "select '1' as nt from dual");
                currentDatabase.AddInParameter(oDbCommand, "icclientaddr", DbType.String, "select '1' as nt from dual");

                // Five output cursors are registered through DALDatabase.AddCursor, one for each
                // result set the procedure can return.
                DALDatabase.AddCursor(currentDatabase, oDbCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, oDbCommand, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, oDbCommand, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, oDbCommand, "cur_out_fourth_table");
                DALDatabase.AddCursor(currentDatabase, oDbCommand, "cur_out_fifth_table");

                string[] lcTableNames;
                // Names are applied to result sets in order: the first becomes TbSerial and the
                // second TblExchangeSettCmId; later results get no name from this array.
                lcTableNames = new string[] { "TbSerial", "TblExchangeSettCmId" };


                // LoadDataSet runs the procedure and fills loDataSet in place, which is why the
                // DataSet was created before the try.
                currentDatabase.LoadDataSet(oDbCommand, loDataSet, lcTableNames);

            }
            catch (Exception Ex)
            {
                // Failures go to DALException.SendException; loDataSet keeps whatever had been
                // loaded before the error.
                DALException.SendException(Ex);
            }
            finally
            {
                if (oDbCommand != null)
                    oDbCommand.Dispose();
            }

            // The same DataSet object is returned on both paths; after a failure it may hold no
            // tables.
            return loDataSet;
        }

        /// <summary>
        /// Reads the instruction rows for one report run. The filters come from
        /// vRPOANormalInstListSC, and vFormOption picks the column set. "POA-MARKET RESPONSE" lists
        /// instructions with a reference number, including passed and outstanding quantity.
        /// "POA-MARKET" lists instructions with an optional valuation, and "POA-MARKET FAIL" lists
        /// rows from TBLresponsefile. The file type picks the table, and a condition string built
        /// first is appended to whichever query is chosen.
        /// </summary>
        public DataTable GetDataForPoaNormalReport(RPOANormalInstListSC vRPOANormalInstListSC, string vFormOption)
        {
            DataSet CodeTable = null;
            DbCommand oDbCommand = null;
            System.Text.StringBuilder lcPOANormalList = new System.Text.StringBuilder();
            // Holds the extra and-clauses from the optional filters. Every clause begins with "
            // and", so the string can follow any fixed WHERE terms directly.
            string lcCondition = string.Empty;

            try
            {
                // Reads the firm's two valuation flags; nvl turns a null flag into N.
                string lcgetclosingrate = string.Format(@"select nvl(tblparameter.cgetlastclrate,'N') as cgetlastclrate ,nvl(tblparameter.cgetfacevalue,'N') as cgetfacevalue from tblparameter where nfirmnumber= {0} ", vRPOANormalInstListSC.NFIRMNUMBER);

                DataTable lcclosingratefacevalue = new DataTable();
                oDbCommand = currentDatabase.GetSqlStringCommand(lcgetclosingrate.ToString());
                lcclosingratefacevalue = currentDatabase.ExecuteDataSet(oDbCommand).Tables[0];
                oDbCommand.Dispose();
                // Rows[0] requires tblparameter to hold a row for the firm. Both flags are later
                // written as quoted text into the dpcdsl.closingrate call.
                string lcGetLastClosingRate = lcclosingratefacevalue.Rows[0]["cgetlastclrate"].ToString();
                string lcGetFaceValue = lcclosingratefacevalue.Rows[0]["cgetfacevalue"].ToString();

                lcCondition = string.Empty;

                // File types 3 and 10 both read tblonmarket, so they share one set of filters and
                // queries.
                if (vRPOANormalInstListSC.NFILETYPE == 3 || vRPOANormalInstListSC.NFILETYPE == 10)
                {
                    // The slip range applies only when both ends are given. Slip and serial are
                    // joined and compared as text, so for slip S, serial 10 gives S10, which sorts
                    // before S9. Each end passes through SqlText before it is quoted.
                    if (!string.IsNullOrWhiteSpace(vRPOANormalInstListSC.CSLIPFROM) && !string.IsNullOrWhiteSpace(vRPOANormalInstListSC.CSLIPTO))
                        lcCondition = lcCondition + string.Format(" and ( tblonmarket.cslipno||to_char(tblonmarket.nserialno)>= '{0}' and tblonmarket.cslipno||to_char(tblonmarket.nserialno)<= '{1}' ) ", SqlText(vRPOANormalInstListSC.CSLIPFROM), SqlText(vRPOANormalInstListSC.CSLIPTO));
                    // Zero and null both mean no exchange filter; the id is numeric, so it is
                    // written without quotes.
                    if (vRPOANormalInstListSC.NEXCHANGEID != 0 && vRPOANormalInstListSC.NEXCHANGEID != null)
                        lcCondition = lcCondition + string.Format(" and tblonmarket.nexchangeid = {0} ", vRPOANormalInstListSC.NEXCHANGEID);
                    // Settlement type and CM ID filters are exact, quoted matches, and each is
                    // skipped when blank or whitespace.
                    if (!string.IsNullOrWhiteSpace(vRPOANormalInstListSC.CSETTLEMENTTYPE))
                        lcCondition = lcCondition + string.Format(" and tblonmarket.csettlementtype = '{0}' ", SqlText(vRPOANormalInstListSC.CSETTLEMENTTYPE));
                    if (!string.IsNullOrWhiteSpace(vRPOANormalInstListSC.CCMID))
                        lcCondition = lcCondition + string.Format(" and tblonmarket.ccmid = '{0}' ", SqlText(vRPOANormalInstListSC.CCMID));
                    // BPOALIST keeps only instructions whose cpoainstruction flag is Y.
                    if (vRPOANormalInstListSC.BPOALIST)
                        lcCondition = lcCondition + string.Format(" and tblonmarket.cpoainstruction = 'Y' ");
                    // BONLYINTREF and BWITHOUTINTREF both also require status E. If both are set,
                    // their reference tests exclude each other and no row can match.
                    if (vRPOANormalInstListSC.BONLYINTREF)
                        lcCondition = lcCondition + string.Format(" and tblonmarket.CINSTRUCTIONREFERENCENO is not null and tblonmarket.cstatusflag='E'");
                    if (vRPOANormalInstListSC.BWITHOUTINTREF)
                        lcCondition = lcCondition + string.Format(" and tblonmarket.CINSTRUCTIONREFERENCENO is null and tblonmarket.cstatusflag='E'");
                    // Negative serials are kept only when BCLOSURE is set or the failure form is
                    // chosen; otherwise nserialno>=0 drops them. The response query shows a
                    // negative serial as Closure.
                    if (!vRPOANormalInstListSC.BCLOSURE && vFormOption != "POA-MARKET FAIL")
                        lcCondition = lcCondition + string.Format(" and tblonmarket.nserialno>=0 ");
                    // Branch logins see only clients whose tblclmast branch code is granted to
                    // their operator name.
                    if (vRPOANormalInstListSC.IsBranchLogin)
                    {
                        // The IN list's opening parenthesis is in this fragment and closes in the
                        // union fragment below, so the two appends must stay together and in this
                        // order. This half takes branch codes from tblInternetUser for the
                        // operator, firm and financial year.
                        lcCondition += string.Format(" and tblclmast.cbranchcode in " +
                                                     " (select cbranchcode from tblInternetUser where " +
                                                     "  tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} " +
                                                     " and tblInternetUser.cOperator='{2}' ", SqlText(vRPOANormalInstListSC.CFINANCIALYEAR), vRPOANormalInstListSC.NFIRMNUMBER, SqlText(vRPOANormalInstListSC.UserName));
                        // Adds branch codes from tbliesubbranch for the same operator and firm
                        // where Callowdplogin is Y. The union also removes duplicate codes found
                        // in both sources.
                        lcCondition += string.Format(" union " +
                                                    " select cbranchcode from tbliesubbranch where " +
                                                    "  tbliesubbranch.nfirmnumber={0} " +
                                                    " and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y' " +
                                                    " ) ", vRPOANormalInstListSC.NFIRMNUMBER, SqlText(vRPOANormalInstListSC.UserName));

                    }

                    if (vFormOption == "POA-MARKET RESPONSE")
                    {

                        // A negative serial prints as Closure, otherwise as slip plus serial:
                        // serial -3 gives Closure, and slip AB with serial 7 gives AB7.
                        lcPOANormalList.AppendFormat(" select tblonmarket.csettlementtype, decode(sign(tblonmarket.NSERIALNO), -1,'Closure', tblonmarket.cslipno||to_char(tblonmarket.NSERIALNO)) as cserialno, ");
                        lcPOANormalList.AppendFormat("tblonmarket.ddateofissue,tblonmarket.dexecutiondate,tblonmarket.cclientboid,tblclmast.cclientname,tblonmarket.cisincode, ");
                        // A missing passed quantity counts as zero, so nqtydiff is the quantity
                        // not yet passed. Quantity 100 with 60 passed gives 40; with passed null
                        // it gives 100.
                        lcPOANormalList.AppendFormat("tblisin.cisinshortname, tblonmarket.nquantity,  nvl(nquantitypassed, 0) as nqtypass,  nvl(nquantity, 0) - nvl(nquantitypassed, 0) as nqtydiff,   tblonmarket.cinstructionreferenceno, ");
                        lcPOANormalList.AppendFormat("tblonmarket.nexchangeid,   tblonmarket.ccmid, tblonmarket.cmarkettype,tblexch.cexctdesc ");
                        // Plain joins to tblisin and tblclmast keep only instructions whose ISIN
                        // and client exist in those tables; only the exchange view is
                        // outer-joined.
                        lcPOANormalList.AppendFormat(" From tblonmarket, tblisin, tblclmast, (select min(tblexch.cexchshortcode)  as cexctdesc,tblexch.nexchangeid from tblexch group by tblexch.nexchangeid ) tblexch  ");
                        lcPOANormalList.AppendFormat(" Where tblonmarket.cisincode = tblisin.cisincode ");
                        lcPOANormalList.AppendFormat(" and tblonmarket.nfirmnumber = tblclmast.nfirmnumber and  tblonmarket.cclientboid = tblclmast.cclientboid ");
                        lcPOANormalList.AppendFormat(" and tblonmarket.nfiletype = {0} ", vRPOANormalInstListSC.NFILETYPE);
                        lcPOANormalList.AppendFormat(" and tblonmarket.nexchangeid=tblexch.nexchangeid(+) ");

                        lcPOANormalList.AppendFormat(" and tblonmarket.nfirmnumber = {0} ", vRPOANormalInstListSC.NFIRMNUMBER);
                        // The from and to bounds on issue date are both inclusive and are written
                        // as day/month/year text for to_date.
                        lcPOANormalList.AppendFormat(" and tblonmarket.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vRPOANormalInstListSC.DFROMDATE.ToString("dd/MM/yyyy"));
                        lcPOANormalList.AppendFormat(" and tblonmarket.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vRPOANormalInstListSC.DTODATE.ToString("dd/MM/yyyy"));
                        
                        // This form requires a reference number regardless of the reference
                        // filters in lcCondition.
                        lcPOANormalList.AppendFormat(" and tblonmarket.cinstructionreferenceno is not null  ");

                        // The condition is appended after all fixed WHERE terms and before ORDER
                        // BY, so filters must never contain an ORDER BY or GROUP BY of their own.
                        if (!string.IsNullOrWhiteSpace(lcCondition))
                            lcPOANormalList.AppendFormat("{0} ", lcCondition);
                        // Orders by issue date, slip and serial, then by execution date within one
                        // serial.
                        lcPOANormalList.AppendFormat(" order by tblonmarket.ddateofissue,tblonmarket.cslipno,tblonmarket.nserialno, tblonmarket.dexecutiondate ");
                    }
                    if (vFormOption == "POA-MARKET")
                    {
                        // Column list of the main instruction listing.
                        lcPOANormalList.AppendFormat(" select tblonmarket.csettlementtype, tblonmarket.cslipno||to_number(tblonmarket.nserialno) as cserialno, tblonmarket.ddateofissue, ");
                        lcPOANormalList.AppendFormat(" tblonmarket.dexecutiondate, tblonmarket.cclientboid, tblclmast.cclientname, ");
                        lcPOANormalList.AppendFormat(" tblonmarket.cisincode, tblisin.cisinshortname, tblonmarket.nquantity, ");
                        // decode shows Int Rejected only when crejected is exactly Y; any other
                        // value, null included, shows the reference number.
                        lcPOANormalList.AppendFormat(" decode(tblonmarket.crejected, 'Y', 'Int Rejected', tblonmarket.cinstructionreferenceno) as cinstructionreferenceno, ");
                        lcPOANormalList.AppendFormat(" tblonmarket.nexchangeid, tblonmarket.ccmid, tblonmarket.cmarkettype,tblexch.cexctdesc, ");

                        // Email PDF output always computes the valuation. Other outputs compute it
                        // only when BVALUATION is set and otherwise report 0, so every variant has
                        // an nvalue column.
                        if (vRPOANormalInstListSC.REPORTOUTPUTTYPE != Model.Reports.ReportOutputType.EmailPdf)
                        {
                            // The value is quantity times the rate dpcdsl.closingrate returns for
                            // the ISIN on the execution date, given the face-value and
                            // last-closing-rate flags read above. For example, 50 units at a rate
                            // of 12.5 give 625.
                            if (vRPOANormalInstListSC.BVALUATION)
                                lcPOANormalList.AppendFormat("  (tblonmarket.nquantity*dpcdsl.closingrate(tblonmarket.cisincode,to_char(tblonmarket.dexecutiondate,'dd/mm/yyyy'),'{0}','{1}').getrate())  as nvalue, ", lcGetFaceValue, lcGetLastClosingRate);
                            else
                                lcPOANormalList.AppendFormat("  0 as nvalue, ");
                        }
                        else
                            lcPOANormalList.AppendFormat("  (tblonmarket.nquantity*dpcdsl.closingrate(tblonmarket.cisincode,to_char(tblonmarket.dexecutiondate,'dd/mm/yyyy'),'{0}','{1}').getrate())  as nvalue, ", lcGetFaceValue, lcGetLastClosingRate);                        
                        
                        // nconsiderationamt is fixed at 0 for on-market rows, while the off-market
                        // and inter-depository variants read it from their amount tables. The
                        // error description is exposed under the name cerrorcode.
                        lcPOANormalList.AppendFormat("  tblonmarket.cmaker as cmaker,cpoainstruction,tblonmarket.cstatusflag, tblerror.cerrordescription as cerrorcode,tblonmarket.ntransaction,tblonmarket.nsubtransaction,0 as nconsiderationamt ");

                        lcPOANormalList.AppendFormat("  from tblonmarket, tblisin, tblclmast,tblerror,(select min(tblexch.cexchshortcode)  as cexctdesc,tblexch.nexchangeid from tblexch group by tblexch.nexchangeid ) tblexch  ");
                        lcPOANormalList.AppendFormat("  where (tblonmarket.cisincode = tblisin.cisincode) ");
                        lcPOANormalList.AppendFormat("  and ((tblonmarket.nfirmnumber = tblclmast.nfirmnumber) and ");
                        lcPOANormalList.AppendFormat("  (tblonmarket.cclientboid = tblclmast.cclientboid)) ");
                        // The file type comes from the filter, so types 3 and 10 are listed
                        // separately in this form.
                        lcPOANormalList.AppendFormat("  and tblonmarket.nfiletype = {0} ", vRPOANormalInstListSC.NFILETYPE);
                        lcPOANormalList.AppendFormat("  and tblonmarket.nfirmnumber = {0} ", vRPOANormalInstListSC.NFIRMNUMBER);
                        lcPOANormalList.AppendFormat("  and tblonmarket.nexchangeid=tblexch.nexchangeid(+) ");
                        // The error description is joined on ccdslprobablestatus through an outer
                        // join, so rows without a matching error code keep a null cerrorcode.
                        lcPOANormalList.AppendFormat("  and tblonmarket.ccdslprobablestatus = tblerror.cerrorcode(+) ");
                        
                        lcPOANormalList.AppendFormat("  and tblonmarket.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vRPOANormalInstListSC.DFROMDATE.ToString("dd/MM/yyyy"));
                        lcPOANormalList.AppendFormat("  and tblonmarket.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vRPOANormalInstListSC.DTODATE.ToString("dd/MM/yyyy"));
                        if (!string.IsNullOrWhiteSpace(lcCondition))
                            lcPOANormalList.AppendFormat("{0} ", lcCondition);
                        // Orders by issue date, slip and serial, then transaction and
                        // sub-transaction, so the lines of one slip stay together.
                        lcPOANormalList.AppendFormat("  order by tblonmarket.ddateofissue, tblonmarket.cslipno,tblonmarket.nserialno,tblonmarket.ntransaction,tblonmarket.nsubtransaction  ");
                    }
                    if (vFormOption == "POA-MARKET FAIL")
                    {
                        // The failure form reads TBLresponsefile instead of tblonmarket. The
                        // serial shown is the bare serial number as text, without a slip prefix.
                        lcPOANormalList.AppendFormat(" SELECT  TBLresponsefile.nfirmnumber,TBLresponsefile.cclientboid,to_char(TBLresponsefile.nserialno) as cserialno, ");
                        lcPOANormalList.AppendFormat(" TBLresponsefile.ntransaction,TBLresponsefile.dexecutiondate,TBLresponsefile.cisincode,TBLresponsefile.nquantity, ");
                        lcPOANormalList.AppendFormat("TBLresponsefile.csettlementtype ,TBLresponsefile.ccountercdslboid,TBLresponsefile.cinstructionreferenceno,TBLresponsefile.ccounterdpid, ");
                        lcPOANormalList.AppendFormat("TBLresponsefile.nfiletype,TBLresponsefile.cerrorcode,TBLCLMAST.CCLIENTNAME, TBLISIN.CISINSHORTNAME ");
                        lcPOANormalList.AppendFormat("  From TBLresponsefile, TBLISIN, TBLCLMAST ");
                        // All three joins are outer, so response rows with an unknown ISIN or
                        // client still appear, with null names.
                        lcPOANormalList.AppendFormat(" WHERE TBLResponseFile.CISINCODE = TBLISIN.CISINCODE(+) ");
                        lcPOANormalList.AppendFormat("  AND TBLResponsefile.NFIRMNUMBER = TBLCLMAST.NFIRMNUMBER(+) ");
                        lcPOANormalList.AppendFormat("  AND TBLResponsefile.CCLIENTBOID = TBLCLMAST.CCLIENTBOID(+) ");
                        lcPOANormalList.AppendFormat("  AND TBLRESPONSEFILE.nfirmnumber = {0} ", vRPOANormalInstListSC.NFIRMNUMBER);
                        // This form filters on execution date rather than issue date, and on the
                        // requested file type.
                        lcPOANormalList.AppendFormat("  and (DEXECUTIONDATE >= to_date('{0}','dd/mm/yyyy')  " +
                                                        "  and DEXECUTIONDATE <= to_date('{1}','dd/mm/yyyy'))   " +
                                                        "  and NFILETYPE = {2} ", vRPOANormalInstListSC.DFROMDATE.ToString("dd/MM/yyyy"), vRPOANormalInstListSC.DTODATE.ToString("dd/MM/yyyy"), vRPOANormalInstListSC.NFILETYPE);
                        if (!string.IsNullOrWhiteSpace(lcCondition))
                            lcPOANormalList.AppendFormat("{0} ", lcCondition);
                        // Sorts by file type, then by serial text, so serial 10 comes before
                        // serial 9.
                        lcPOANormalList.AppendFormat(" ORDER BY TBLresponsefile.nfiletype, cserialno ");
                    }
                }
                // The off-market filters mirror the on-market ones but have no exchange,
                // settlement type or CM ID filter.
                if (vRPOANormalInstListSC.NFILETYPE == 5)
                {
                    if (!string.IsNullOrWhiteSpace(vRPOANormalInstListSC.CSLIPFROM) && !string.IsNullOrWhiteSpace(vRPOANormalInstListSC.CSLIPTO))
                        lcCondition = lcCondition + string.Format(" and ( tbloffmarket.cslipno||to_char(tbloffmarket.nserialno)>= '{0}' and tbloffmarket.cslipno||to_char(tbloffmarket.nserialno)<= '{1}' ) ", SqlText(vRPOANormalInstListSC.CSLIPFROM), SqlText(vRPOANormalInstListSC.CSLIPTO));
                    if (vRPOANormalInstListSC.BPOALIST)
                        lcCondition = lcCondition + string.Format(" and tbloffmarket.cpoainstruction = 'Y' ");
                    if (vRPOANormalInstListSC.BONLYINTREF)
                        lcCondition = lcCondition + string.Format(" and tbloffmarket.CINSTRUCTIONREFERENCENO is not null and tbloffmarket.cstatusflag='E'");
                    if (vRPOANormalInstListSC.BWITHOUTINTREF)
                        lcCondition = lcCondition + string.Format(" and tbloffmarket.CINSTRUCTIONREFERENCENO is null and tbloffmarket.cstatusflag='E'");
                    if (!vRPOANormalInstListSC.BCLOSURE && vFormOption != "POA-MARKET FAIL")
                        lcCondition = lcCondition + string.Format(" and tbloffmarket.nserialno>=0 ");
                    if (vRPOANormalInstListSC.IsBranchLogin)
                    {
                        lcCondition += string.Format(" and tblclmast.cbranchcode in " +
                                                    " (select cbranchcode from tblInternetUser where " +
                                                    "  tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} " +
                                                    " and tblInternetUser.cOperator='{2}' ", SqlText(vRPOANormalInstListSC.CFINANCIALYEAR), vRPOANormalInstListSC.NFIRMNUMBER, SqlText(vRPOANormalInstListSC.UserName));
                        lcCondition += string.Format(" union " +
                                                    " select cbranchcode from tbliesubbranch where " +
                                                    "  tbliesubbranch.nfirmnumber={0} " +
                                                    " and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y' " +
                                                    " ) ", vRPOANormalInstListSC.NFIRMNUMBER, SqlText(vRPOANormalInstListSC.UserName));

                    }

                    // Off-market response query. The counterparty CDSL BO ID is returned under the
                    // name ccmid, the same column name the on-market response query uses.
                    if (vFormOption == "POA-MARKET RESPONSE")
                    {
                        lcPOANormalList.AppendFormat(" select tbloffmarket.csettlementtype, decode(sign(tbloffmarket.NSERIALNO), -1,'Closure', tbloffmarket.cslipno||to_char(tbloffmarket.NSERIALNO)) as cserialno, ");
                        lcPOANormalList.AppendFormat("tbloffmarket.ddateofissue,tbloffmarket.dexecutiondate,tbloffmarket.cclientboid,tblclmast.cclientname,tbloffmarket.cisincode, ");
                        lcPOANormalList.AppendFormat("tblisin.cisinshortname, tbloffmarket.nquantity,  nvl(nquantitypassed, 0) as nqtypass,  nvl(nquantity, 0) - nvl(nquantitypassed, 0) as nqtydiff,   tbloffmarket.cinstructionreferenceno, ");
                        lcPOANormalList.AppendFormat("tbloffmarket.nexchangeid,   tbloffmarket.ccountercdslboid as ccmid, tbloffmarket.cmarkettype,tblexch.cexctdesc ");
                        lcPOANormalList.AppendFormat(" From tbloffmarket, tblisin, tblclmast , (select min(tblexch.cexchshortcode)  as cexctdesc,tblexch.nexchangeid from tblexch group by tblexch.nexchangeid ) tblexch ");
                        lcPOANormalList.AppendFormat(" Where tbloffmarket.cisincode = tblisin.cisincode ");
                        lcPOANormalList.AppendFormat(" and tbloffmarket.nfirmnumber = tblclmast.nfirmnumber and  tbloffmarket.cclientboid = tblclmast.cclientboid ");
                        // This form reads only rows stored with file type 5, whatever the filter
                        // object holds.
                        lcPOANormalList.AppendFormat(" and tbloffmarket.nfiletype = 5 ");
                        lcPOANormalList.AppendFormat(" and tbloffmarket.nexchangeid=tblexch.nexchangeid(+) ");
                        lcPOANormalList.AppendFormat(" and tbloffmarket.nfirmnumber = {0} ", vRPOANormalInstListSC.NFIRMNUMBER);
                        lcPOANormalList.AppendFormat(" and tbloffmarket.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vRPOANormalInstListSC.DFROMDATE.ToString("dd/MM/yyyy"));
                        lcPOANormalList.AppendFormat(" and tbloffmarket.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vRPOANormalInstListSC.DTODATE.ToString("dd/MM/yyyy"));
                        
                        lcPOANormalList.AppendFormat(" and tbloffmarket.cinstructionreferenceno is not null  ");
                        if (!string.IsNullOrWhiteSpace(lcCondition))
                            lcPOANormalList.AppendFormat("{0} ", lcCondition);
                        lcPOANormalList.AppendFormat(" order by tbloffmarket.ddateofissue,tbloffmarket.cslipno,tbloffmarket.nserialno, tbloffmarket.dexecutiondate ");
                    }
                    if (vFormOption == "POA-MARKET")
                    {
                        // Off-market listing, with the same leading columns as the on-market
                        // listing.
                        lcPOANormalList.AppendFormat("  select tbloffmarket.csettlementtype, tbloffmarket.cslipno||to_char(tbloffmarket.nserialno) as cserialno, tbloffmarket.ddateofissue, ");
                        lcPOANormalList.AppendFormat("  tbloffmarket.dexecutiondate, tbloffmarket.cclientboid, tblclmast.cclientname, ");
                        lcPOANormalList.AppendFormat("  tbloffmarket.cisincode, tblisin.cisinshortname, tbloffmarket.nquantity, ");
                        lcPOANormalList.AppendFormat("  decode(tbloffmarket.crejected, 'Y', 'Int Rejected', tbloffmarket.cinstructionreferenceno) as cinstructionreferenceno, tbloffmarket.nexchangeid, ");
                        lcPOANormalList.AppendFormat("  ccountercdslboid as ccmid, tbloffmarket.cmarkettype,tblexch.cexctdesc, ");

                        if (vRPOANormalInstListSC.REPORTOUTPUTTYPE != Model.Reports.ReportOutputType.EmailPdf)
                        {
                            if (vRPOANormalInstListSC.BVALUATION)
                                lcPOANormalList.AppendFormat("  (tbloffmarket.nquantity*dpcdsl.closingrate(tbloffmarket.cisincode,to_char(tbloffmarket.dexecutiondate,'dd/mm/yyyy'),'{0}','{1}').getrate())  as nvalue, ", lcGetFaceValue, lcGetLastClosingRate);
                            else
                                lcPOANormalList.AppendFormat("  0 as nvalue, ");
                        }
                        else
                            lcPOANormalList.AppendFormat("  (tbloffmarket.nquantity*dpcdsl.closingrate(tbloffmarket.cisincode,to_char(tbloffmarket.dexecutiondate,'dd/mm/yyyy'),'{0}','{1}').getrate())  as nvalue, ", lcGetFaceValue, lcGetLastClosingRate);

                        // The consideration amount comes from tbloffmarketamt instead of a fixed
                        // 0.
                        lcPOANormalList.AppendFormat("  tbloffmarket.cmaker as cmaker,cpoainstruction,tbloffmarket.cstatusflag,tblerror.cerrordescription as cerrorcode,tbloffmarket.ntransaction,tbloffmarket.nsubtransaction,tbloffmarketamt.nconsiderationamt  ");

                        lcPOANormalList.AppendFormat("  from tbloffmarket,tbloffmarketamt, tblisin, tblclmast,tblerror,( select min(tblexch.cexchshortcode)  as cexctdesc,tblexch.nexchangeid from tblexch group by tblexch.nexchangeid ) tblexch  ");
                        lcPOANormalList.AppendFormat("  where (tbloffmarket.cisincode = tblisin.cisincode) ");
                        lcPOANormalList.AppendFormat("  and ((tbloffmarket.nfirmnumber = tblclmast.nfirmnumber) and " +
                                                        "  (tbloffmarket.cclientboid = tblclmast.cclientboid)) ");
                        lcPOANormalList.AppendFormat("  and tbloffmarket.nfirmnumber = {0} ", vRPOANormalInstListSC.NFIRMNUMBER);
                        lcPOANormalList.AppendFormat("  and tbloffmarket.nexchangeid=tblexch.nexchangeid(+) ");
                        // The error description is outer-joined on cerrorcode for off-market rows.
                        lcPOANormalList.AppendFormat("  and tbloffmarket.cerrorcode = tblerror.cerrorcode(+) ");
                        // The amount table is outer-joined on firm, slip and serial. Instructions
                        // without an amount row appear with a null nconsiderationamt, and several
                        // amount rows for one key would repeat the instruction.
                        lcPOANormalList.AppendFormat("  and tbloffmarket.nfirmnumber=tbloffmarketamt.nfirmnumber(+) ");
                        lcPOANormalList.AppendFormat("  and tbloffmarket.CSLIPNO=tbloffmarketamt.CSLIPNO(+) ");
                        lcPOANormalList.AppendFormat("  and tbloffmarket.NSERIALNO=tbloffmarketamt.NSERIALNO(+) ");
                        lcPOANormalList.AppendFormat("  and tbloffmarket.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vRPOANormalInstListSC.DFROMDATE.ToString("dd/MM/yyyy"));
                        lcPOANormalList.AppendFormat("  and tbloffmarket.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vRPOANormalInstListSC.DTODATE.ToString("dd/MM/yyyy"));
                        if (!string.IsNullOrWhiteSpace(lcCondition))
                            lcPOANormalList.AppendFormat("{0} ", lcCondition);
                        // Same ordering as the on-market listing: date, slip, serial, transaction,
                        // sub-transaction.
                        lcPOANormalList.AppendFormat("  order by tbloffmarket.ddateofissue,tbloffmarket.cslipno, tbloffmarket.nserialno,tbloffmarket.ntransaction,tbloffmarket.nsubtransaction   ");
                    }
                    if (vFormOption == "POA-MARKET FAIL")
                    {
                        // The off-market failure form reads the same TBLresponsefile columns as
                        // the on-market one; only NFILETYPE differs.
                        lcPOANormalList.AppendFormat(" SELECT  TBLresponsefile.nfirmnumber,TBLresponsefile.cclientboid,to_char(TBLresponsefile.nserialno) as cserialno, ");
                        lcPOANormalList.AppendFormat(" TBLresponsefile.ntransaction,TBLresponsefile.dexecutiondate,TBLresponsefile.cisincode,TBLresponsefile.nquantity, ");
                        lcPOANormalList.AppendFormat("TBLresponsefile.csettlementtype ,TBLresponsefile.ccountercdslboid,TBLresponsefile.cinstructionreferenceno,TBLresponsefile.ccounterdpid, ");
                        lcPOANormalList.AppendFormat("TBLresponsefile.nfiletype,TBLresponsefile.cerrorcode,TBLCLMAST.CCLIENTNAME, TBLISIN.CISINSHORTNAME ");
                        lcPOANormalList.AppendFormat("  From TBLresponsefile, TBLISIN, TBLCLMAST ");
                        lcPOANormalList.AppendFormat(" WHERE TBLResponseFile.CISINCODE = TBLISIN.CISINCODE(+) ");
                        lcPOANormalList.AppendFormat("  AND TBLResponsefile.NFIRMNUMBER = TBLCLMAST.NFIRMNUMBER(+) ");
                        lcPOANormalList.AppendFormat("  AND TBLResponsefile.CCLIENTBOID = TBLCLMAST.CCLIENTBOID(+) ");
                        lcPOANormalList.AppendFormat("  AND TBLRESPONSEFILE.nfirmnumber = {0} ", vRPOANormalInstListSC.NFIRMNUMBER);
                        lcPOANormalList.AppendFormat("  and (DEXECUTIONDATE >= to_date('{0}','dd/mm/yyyy')  " +
                                                        "  and DEXECUTIONDATE <= to_date('{1}','dd/mm/yyyy'))  " +
                                                        "  and NFILETYPE = {2} ", vRPOANormalInstListSC.DFROMDATE.ToString("dd/MM/yyyy"), vRPOANormalInstListSC.DTODATE.ToString("dd/MM/yyyy"), vRPOANormalInstListSC.NFILETYPE);
                        if (!string.IsNullOrWhiteSpace(lcCondition))
                            lcPOANormalList.AppendFormat("{0} ", lcCondition);
                        lcPOANormalList.AppendFormat(" ORDER BY TBLresponsefile.nfiletype, cSERIALNO ");
                    }
                }
                // Inter-depository filters; like off-market, there is no exchange, settlement type
                // or CM ID filter.
                if (vRPOANormalInstListSC.NFILETYPE == 4)
                {
                    if (!string.IsNullOrWhiteSpace(vRPOANormalInstListSC.CSLIPFROM) && !string.IsNullOrWhiteSpace(vRPOANormalInstListSC.CSLIPTO))
                        lcCondition = lcCondition + string.Format(" and ( tblinterdepository.cslipno||to_char(tblinterdepository.nserialno)>= '{0}' and tblinterdepository.cslipno||to_char(tblinterdepository.nserialno)<= '{1}' ) ", SqlText(vRPOANormalInstListSC.CSLIPFROM), SqlText(vRPOANormalInstListSC.CSLIPTO));
                    if (vRPOANormalInstListSC.BPOALIST)
                        lcCondition = lcCondition + string.Format(" and tblinterdepository.cpoainstruction = 'Y' ");
                    if (vRPOANormalInstListSC.BONLYINTREF)
                        lcCondition = lcCondition + string.Format(" and tblinterdepository.CINSTRUCTIONREFERENCENO is not null and tblinterdepository.cstatusflag='E'");
                    if (vRPOANormalInstListSC.BWITHOUTINTREF)
                        lcCondition = lcCondition + string.Format(" and tblinterdepository.CINSTRUCTIONREFERENCENO is null and tblinterdepository.cstatusflag='E'");
                    if (!vRPOANormalInstListSC.BCLOSURE && vFormOption != "POA-MARKET FAIL")
                        lcCondition = lcCondition + string.Format(" and tblinterdepository.nserialno>=0 ");
                    if (vRPOANormalInstListSC.IsBranchLogin)
                    {
                        lcCondition += string.Format(" and tblclmast.cbranchcode in " +
                                                    " (select cbranchcode from tblInternetUser where " +
                                                    "  tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} " +
                                                    " and tblInternetUser.cOperator='{2}' ", SqlText(vRPOANormalInstListSC.CFINANCIALYEAR), vRPOANormalInstListSC.NFIRMNUMBER, SqlText(vRPOANormalInstListSC.UserName));
                        lcCondition += string.Format(" union " +
                                                    " select cbranchcode from tbliesubbranch where " +
                                                    "  tbliesubbranch.nfirmnumber={0} " +
                                                    " and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y' " +
                                                    " ) ", vRPOANormalInstListSC.NFIRMNUMBER, SqlText(vRPOANormalInstListSC.UserName));

                    }
                    if (vFormOption == "POA-MARKET RESPONSE")
                    {
                        // Inter-depository response query, with the same Closure rule for negative
                        // serials.
                        lcPOANormalList.AppendFormat(" select tblinterdepository.csettlementtype, decode(sign(tblinterdepository.NSERIALNO), -1,'Closure', tblinterdepository.cslipno||to_char(tblinterdepository.NSERIALNO)) as cserialno, ");
                        lcPOANormalList.AppendFormat("tblinterdepository.ddateofissue,tblinterdepository.dexecutiondate,tblinterdepository.cclientboid,tblclmast.cclientname,tblinterdepository.cisincode, ");
                        lcPOANormalList.AppendFormat("tblisin.cisinshortname, tblinterdepository.nquantity,  nvl(nquantitypassed, 0) as nqtypass,  nvl(nquantity, 0) - nvl(nquantitypassed, 0) as nqtydiff,   tblinterdepository.cinstructionreferenceno, ");
                        // Counter DP id and counter BO id are joined into ccmid, each null
                        // replaced by a single space; a null DP id with BO id X gives a space
                        // followed by X.
                        lcPOANormalList.AppendFormat("tblinterdepository.nexchangeid,   nvl(tblinterdepository.ccounterdpid, ' ') ||   nvl(tblinterdepository.ccounterboid, ' ') as ccmid, tblinterdepository.cmarkettype,tblexch.cexctdesc  ");
                        lcPOANormalList.AppendFormat(" From tblinterdepository, tblisin, tblclmast, (select min(tblexch.cexchshortcode)  as cexctdesc,tblexch.nexchangeid from tblexch group by tblexch.nexchangeid ) tblexch  ");
                        lcPOANormalList.AppendFormat(" Where tblinterdepository.cisincode = tblisin.cisincode ");
                        lcPOANormalList.AppendFormat(" and tblinterdepository.nfirmnumber = tblclmast.nfirmnumber and  tblinterdepository.cclientboid = tblclmast.cclientboid ");
                        // This form reads only rows stored with file type 4.
                        lcPOANormalList.AppendFormat(" and tblinterdepository.nfiletype = 4 ");
                        lcPOANormalList.AppendFormat(" and tblinterdepository.nexchangeid=tblexch.nexchangeid(+) ");
                        lcPOANormalList.AppendFormat(" and tblinterdepository.nfirmnumber = {0} ", vRPOANormalInstListSC.NFIRMNUMBER);
                        lcPOANormalList.AppendFormat(" and tblinterdepository.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vRPOANormalInstListSC.DFROMDATE.ToString("dd/MM/yyyy"));
                        lcPOANormalList.AppendFormat(" and tblinterdepository.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vRPOANormalInstListSC.DTODATE.ToString("dd/MM/yyyy"));
                        
                        lcPOANormalList.AppendFormat(" and tblinterdepository.cinstructionreferenceno is not null  ");
                        if (!string.IsNullOrWhiteSpace(lcCondition))
                            lcPOANormalList.AppendFormat("{0} ", lcCondition);
                        lcPOANormalList.AppendFormat(" order by tblinterdepository.ddateofissue,tblinterdepository.cslipno,tblinterdepository.nserialno, tblinterdepository.dexecutiondate ");
                    }
                    if (vFormOption == "POA-MARKET")
                    {
                        // Inter-depository listing, with the same leading columns as the other two
                        // listings.
                        lcPOANormalList.AppendFormat("  select tblinterdepository.csettlementtype, tblinterdepository.cslipno||to_char(tblinterdepository.nserialno) as cserialno, tblinterdepository.ddateofissue, tblinterdepository.dexecutiondate, ");
                        lcPOANormalList.AppendFormat("  tblinterdepository.cclientboid, tblclmast.cclientname, tblinterdepository.cisincode,tblisin.cisinshortname, tblinterdepository.nquantity, ");
                        lcPOANormalList.AppendFormat("  decode(tblinterdepository.crejected, 'Y', 'Int Rejected', tblinterdepository.cinstructionreferenceno) as cinstructionreferenceno, tblinterdepository.nexchangeid, ");
                        // ccmid is built from counter DP id and counter BO id, as in the response
                        // query above.
                        lcPOANormalList.AppendFormat("  nvl(tblinterdepository.ccounterdpid, ' ') ||   nvl(tblinterdepository.ccounterboid, ' ') as ccmid, tblinterdepository.cmarkettype,tblexch.cexctdesc, ");
                        
                        if (vRPOANormalInstListSC.REPORTOUTPUTTYPE != Model.Reports.ReportOutputType.EmailPdf)
                        {
                            if (vRPOANormalInstListSC.BVALUATION)
                                lcPOANormalList.AppendFormat("  (tblinterdepository.nquantity*dpcdsl.closingrate(tblinterdepository.cisincode,to_char(tblinterdepository.dexecutiondate,'dd/mm/yyyy'),'{0}','{1}').getrate())  as nvalue, ", lcGetFaceValue, lcGetLastClosingRate);
                            else
                                lcPOANormalList.AppendFormat("  0 as nvalue, ");
                        }
                        else
                            lcPOANormalList.AppendFormat("  (tblinterdepository.nquantity*dpcdsl.closingrate(tblinterdepository.cisincode,to_char(tblinterdepository.dexecutiondate,'dd/mm/yyyy'),'{0}','{1}').getrate())  as nvalue, ", lcGetFaceValue, lcGetLastClosingRate); 
                        
                        // The consideration amount comes from tblinterdepositoryamt.
                        lcPOANormalList.AppendFormat("  tblinterdepository.cmaker as cmaker,cpoainstruction,tblinterdepository.cstatusflag, tblerror.cerrordescription as cerrorcode,tblinterdepository.ntransaction,tblinterdepository.nsubtransaction,tblinterdepositoryamt.nconsiderationamt  ");

                        lcPOANormalList.AppendFormat("  from tblinterdepository,tblinterdepositoryamt, tblisin, tblclmast,tblerror,( select min(tblexch.cexchshortcode)  as cexctdesc,tblexch.nexchangeid from tblexch group by tblexch.nexchangeid ) tblexch   ");
                        lcPOANormalList.AppendFormat("  where (tblinterdepository.cisincode = tblisin.cisincode) ");
                        lcPOANormalList.AppendFormat("  and ((tblinterdepository.nfirmnumber = tblclmast.nfirmnumber) " +
                                                        "  and (tblinterdepository.cclientboid = tblclmast.cclientboid)) ");
                        lcPOANormalList.AppendFormat("  and tblinterdepository.nfirmnumber = {0} ", vRPOANormalInstListSC.NFIRMNUMBER);
                        lcPOANormalList.AppendFormat(" and tblinterdepository.nexchangeid=tblexch.nexchangeid(+) ");
                        // Outer join to the amount table on firm, slip and serial, as in the
                        // off-market listing.
                        lcPOANormalList.AppendFormat("  and tblinterdepository.nfirmnumber=tblinterdepositoryamt.nfirmnumber(+) ");
                        lcPOANormalList.AppendFormat("  and tblinterdepository.CSLIPNO=tblinterdepositoryamt.CSLIPNO(+) ");
                        lcPOANormalList.AppendFormat("  and tblinterdepository.NSERIALNO=tblinterdepositoryamt.NSERIALNO(+) ");
                        lcPOANormalList.AppendFormat("  and tblinterdepository.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vRPOANormalInstListSC.DFROMDATE.ToString("dd/MM/yyyy"));
                        lcPOANormalList.AppendFormat("  and tblinterdepository.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vRPOANormalInstListSC.DTODATE.ToString("dd/MM/yyyy"));
                        // The error description here joins on cerrorcode1, unlike the cerrorcode
                        // and ccdslprobablestatus keys used for the other tables.
                        lcPOANormalList.AppendFormat(" and tblinterdepository.cerrorcode1 = tblerror.cerrorcode(+) ");

                        if (!string.IsNullOrWhiteSpace(lcCondition))
                            lcPOANormalList.AppendFormat("{0} ", lcCondition);
                        lcPOANormalList.AppendFormat("  order by tblinterdepository.ddateofissue,tblinterdepository.cslipno, tblinterdepository.nserialno,tblinterdepository.ntransaction,tblinterdepository.nsubtransaction ");
                    }
                    if (vFormOption == "POA-MARKET FAIL")
                    {
                        // The inter-depository failure form reads the same TBLresponsefile
                        // columns; only NFILETYPE differs.
                        lcPOANormalList.AppendFormat(" SELECT  TBLresponsefile.nfirmnumber,TBLresponsefile.cclientboid,to_char(TBLresponsefile.nserialno) as cserialno, ");
                        lcPOANormalList.AppendFormat(" TBLresponsefile.ntransaction,TBLresponsefile.dexecutiondate,TBLresponsefile.cisincode,TBLresponsefile.nquantity, ");
                        lcPOANormalList.AppendFormat("TBLresponsefile.csettlementtype ,TBLresponsefile.ccountercdslboid,TBLresponsefile.cinstructionreferenceno,TBLresponsefile.ccounterdpid, ");
                        lcPOANormalList.AppendFormat("TBLresponsefile.nfiletype,TBLresponsefile.cerrorcode,TBLCLMAST.CCLIENTNAME, TBLISIN.CISINSHORTNAME ");
                        lcPOANormalList.AppendFormat("  From TBLresponsefile, TBLISIN, TBLCLMAST ");
                        lcPOANormalList.AppendFormat(" WHERE TBLResponseFile.CISINCODE = TBLISIN.CISINCODE(+) ");
                        lcPOANormalList.AppendFormat("  AND TBLResponsefile.NFIRMNUMBER = TBLCLMAST.NFIRMNUMBER(+) ");
                        lcPOANormalList.AppendFormat("  AND TBLResponsefile.CCLIENTBOID = TBLCLMAST.CCLIENTBOID(+) ");
                        lcPOANormalList.AppendFormat("  AND TBLRESPONSEFILE.nfirmnumber = {0} ", vRPOANormalInstListSC.NFIRMNUMBER);
                        lcPOANormalList.AppendFormat("  and (DEXECUTIONDATE >= to_date('{0}','dd/mm/yyyy')  " +
                                                        "  and DEXECUTIONDATE <= to_date('{1}','dd/mm/yyyy')) " +
                                                        "   and NFILETYPE = {2} ", vRPOANormalInstListSC.DFROMDATE.ToString("dd/MM/yyyy"), vRPOANormalInstListSC.DTODATE.ToString("dd/MM/yyyy"), vRPOANormalInstListSC.NFILETYPE);
                        if (!string.IsNullOrWhiteSpace(lcCondition))
                            lcPOANormalList.AppendFormat("{0} ", lcCondition);
                        lcPOANormalList.AppendFormat(" ORDER BY TBLresponsefile.nfiletype, cSERIALNO ");
                    }
                }

                // Whatever text the file type and form option produced is run as one plain SQL
                // command.
                oDbCommand = currentDatabase.GetSqlStringCommand(lcPOANormalList.ToString());
                CodeTable = currentDatabase.ExecuteDataSet(oDbCommand);


            }
            catch (Exception Ex)
            {
                // Failures go to DALException.SendException, and the finally block then disposes
                // the command.
                DALException.SendException(Ex);
            }
            finally
            {
                if (oDbCommand != null)
                    oDbCommand.Dispose();
            }

            return CodeTable.Tables[0];
        }

        /// <summary>
        /// Lists the export batches for a firm with an export date between two days. The firm comes
        /// from lnFirmNumber; only the dates are read from vReportAutoBatchSC.
        /// </summary>
        public DataTable GetDataForAutobatchReport(ReportAutoBatchSc vReportAutoBatchSC, int lnFirmNumber)
        {
            DataSet loDataset = null;
            DbCommand oDbCommand = null;                                               
            string strPoasQuery ="";
            // Both dates are formatted once, as day/month/year text for the to_date mask.
            string vdFromDate = vReportAutoBatchSC.DFROMDATE.ToString("dd/MM/yyyy");
            string vdToDate = vReportAutoBatchSC.DTODATE.ToString("dd/MM/yyyy");

            try
            {

                // File type codes become labels: 3 On Market, 4 Interdepository, 5 Off Market, 10
                // Early Pay-in and 7 Demat; any other code gives a null cinstructiontype.
                strPoasQuery = "select tblautobatch.dexportdate,";
                strPoasQuery += "case tblautobatch.nfiletype ";
                strPoasQuery += "when 3 then ";
                strPoasQuery += "'On Market' ";
                strPoasQuery += "when 4 then ";
                strPoasQuery += "'Interdepository' ";
                strPoasQuery += "when 5 then ";
                strPoasQuery += "'Off Market' ";
                strPoasQuery += "when 10 then ";
                strPoasQuery += "'Early Pay-in' ";
                strPoasQuery += "when 7 then ";
                strPoasQuery += "'Demat' ";
                strPoasQuery += "end as cinstructiontype, tblautobatch.nbatchno, tblautobatch.nexprecords, ";
                strPoasQuery += "tblautobatch.cexportfile, ";
                // Export status S shows Success and F shows Failed; any other value gives null.
                // Response file, response status, upload date and user pass through unchanged.
                strPoasQuery += "case tblautobatch.cexportstatus ";
                strPoasQuery += "when 'S' then ";
                strPoasQuery += "'Success' ";
                strPoasQuery += "when 'F' then ";
                strPoasQuery += "'Failed' ";
                strPoasQuery += "end as cexportstatus, tblautobatch.cexportdesc, tblautobatch.crespfile, ";
                strPoasQuery += "tblautobatch.crespstatus, tblautobatch.duploaddate, tblautobatch.cuser ";
                strPoasQuery += "from tblautobatch ";
                strPoasQuery += "where tblautobatch.nfirmnumber = " + lnFirmNumber;
                // trunc drops the time of day from dexportdate, so a batch exported late on the to
                // date is still included; both bounds are inclusive.
                strPoasQuery += "and trunc(tblautobatch.dexportdate) >= to_date('" + vdFromDate + "', 'dd/mm/yyyy') ";
                strPoasQuery += "and trunc(tblautobatch.dexportdate) <= to_date('" + vdToDate + "', 'dd/mm/yyyy') ";

                
                // The query text is run as a plain SQL command with the firm number and dates
                // written in.
                oDbCommand = currentDatabase.GetSqlStringCommand(strPoasQuery.ToString());
                loDataset = currentDatabase.ExecuteDataSet(oDbCommand);

            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (oDbCommand != null)
                    oDbCommand.Dispose();
            }
            // One row per export batch, taken from the first result table.
            return loDataset.Tables[0];
        }

        /// <summary>
        /// Turns any value into SQL literal text by doubling single quotes, so O'Neil becomes
        /// O''Neil; the caller adds the surrounding quotes. A null value becomes an empty string
        /// through Convert.ToString.
        /// </summary>
        private static string SqlText(object vValue)
        {
            return Convert.ToString(vValue).Replace("'", "''");
        }
       
    }
}
