/*
 * Builds four Oracle SQL queries that set a firm's imported bill transactions (TBLCDSLIMPBILLTRAN)
 * against its transaction history (TBLCDSLTRNHISTORYNEW) for one date range and file code. It runs
 * the four queries in parallel and returns their results as named tables of one DataSet.
 * GetDataForCompareFile picks extra filters from the file code, assembles the SQL text and hands
 * the queries to ExecuteQueryUsingThread, which starts one thread per query and waits for all of
 * them. Each thread runs ExecuteQuery, which either adds its table to the shared loDataSet field
 * under a lock or records its exception in loThreadException. Both fields are reset at the start
 * of every batch, so calls on one instance must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Runtime.ExceptionServices;
using System.Linq;
using Ionic.Zip;
using Ionic.Zlib;
using System.Text;
using TelraVio;
using System.Net.Http;
using Oracle.ManagedDataAccess.Client;
using System.Net.Http.Headers;

namespace TelraVio
{
    public class Import : ValidateConnection
    {
        #region  Compare - Export Daily 
        /// <summary>
        /// Returns a DataSet with four tables: TblGr1 holds the imported rows and TblGr2 the
        /// history rows. TblGr3 holds rows identical in both sources. TblGr4 holds pairs that match
        /// on firm, date, cclientboid, ISIN, quantity and debit/credit but differ in charge. On
        /// success lcErrorMessage is set to "OK"; on failure it receives the stack trace and the
        /// exception is rethrown, so the caller gets both.
        /// </summary>
        public DataSet GetDataForCompareFile(long vFirmNumber, DateTime vFromdate, DateTime vTodate, string vFileCode, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder loSql = new StringBuilder();
            StringBuilder loSqlUNION = new StringBuilder();
            StringBuilder loSqlINTERSECT = new StringBuilder();
            StringBuilder loSqlCDSL = new StringBuilder();
            DateTime ldDateTime = DateTime.Now;
            string lcFeesCode = string.Empty;
            string lcQuery = string.Empty;
            string lcAdditionalCondition = string.Empty;
            // Doubling each single quote keeps a quote inside vFileCode from ending the SQL string
            // literal, e.g. a'b becomes a''b, and a null code becomes an empty string. The firm
            // number is a long and the dates are formatted, so neither is written into the SQL as
            // free text.
            string lcSafeFileCode = (vFileCode ?? string.Empty).Replace("'", "''");

            try
            {
                loSql.AppendLine(" select TBLCDSLIMPBILLTRAN.nfirmnumber, TBLCDSLIMPBILLTRAN.dexecutiondate, TBLCDSLIMPBILLTRAN.cclientboid, ");
                loSql.AppendLine(" TBLCDSLIMPBILLTRAN.cisincode, TBLCDSLISIN.cisinshortname, TBLCDSLIMPBILLTRAN.nquantity,TBLCDSLIMPBILLTRAN.cdrcr, ");
                loSql.AppendLine(" TBLCDSLIMPBILLTRAN.nclosingrate, TBLCDSLIMPBILLTRAN.ncdslcharge,"); 
                // ccompare joins firm, date, client id, ISIN, short name, quantity and
                // debit/credit into one text key. TblGr2 builds the same key from the history
                // table with the same date mask, so rows with equal fields on both sides get equal
                // ccompare values. Because the ISIN join is an outer join (+), a missing
                // TBLCDSLISIN row leaves the short name null, and Oracle's || treats that null as
                // empty.
                loSql.AppendLine(" (TBLCDSLIMPBILLTRAN.nfirmnumber || rtrim(to_char(TBLCDSLIMPBILLTRAN.dexecutiondate, 'dd/mm/yyyy')) || rtrim(TBLCDSLIMPBILLTRAN.cclientboid) ||  rtrim(TBLCDSLIMPBILLTRAN.cisincode) || rtrim(TBLCDSLISIN.cisinshortname) ||  TBLCDSLIMPBILLTRAN.nquantity || trim(TBLCDSLIMPBILLTRAN.cdrcr)) as ccompare ");
                loSql.AppendLine(" from TBLCDSLIMPBILLTRAN, TBLCDSLISIN ");
                loSql.AppendFormat(" WHERE TBLCDSLIMPBILLTRAN.nfirmnumber = {0} ", vFirmNumber);
                loSql.AppendFormat(" and TBLCDSLIMPBILLTRAN.cisincode = TBLCDSLISIN.cisincode(+) ");
                // Dates are sent as dd/MM/yyyy text and parsed with the matching 'dd/mm/yyyy'
                // mask, which drops any time of day. Both bounds therefore sit at midnight: for
                // vTodate = 31/03 the upper bound is 31/03 00:00.
                loSql.AppendFormat(" and TBLCDSLIMPBILLTRAN.dexecutiondate >= to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                loSql.AppendFormat(" and TBLCDSLIMPBILLTRAN.dexecutiondate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                loSql.AppendFormat(" and TBLCDSLIMPBILLTRAN.cfilecode = '{0}' ", lcSafeFileCode);
                loSql.AppendFormat(" order by dexecutiondate ");

                // The default extra filter keeps history rows with a non-negative transaction
                // type. The psor and psee cases replace it with a debit-only filter. The pior,
                // piee and unpl cases replace it with a single space, which IsNullOrWhiteSpace
                // treats as empty, so no extra filter is added at all.
                lcAdditionalCondition = " and TBLCDSLTRNHISTORYNEW.ntransactiontype>=0  ";
                // Matching is exact and case-sensitive. A code with no case here, null included,
                // leaves lcFeesCode empty, so the history queries run with no fee-code filter and
                // only the default condition above. Several codes share a filter: cicl and ciov
                // both select fee codes 42, 47 and 26.
                switch (vFileCode)
                {
                    case "cicl":
                        lcFeesCode = " and (TBLCDSLTRNHISTORYNEW.nfeescode in ( 42 ,47 , 26 )) ";

                        break;

                    case "ciov":
                        lcFeesCode = " and (TBLCDSLTRNHISTORYNEW.nfeescode in ( 42 ,47 , 26 )) ";
                        break;

                    case "epay":
                        lcFeesCode = " and (TBLCDSLTRNHISTORYNEW.nfeescode= 23 ) ";
                        break;

                    case "ofse":
                        lcFeesCode = " and (TBLCDSLTRNHISTORYNEW.nfeescode in ( 10 ,11 , 12 ,13 ,14 , 15))";
                        break;

                    case "onse":
                        lcFeesCode = " and (TBLCDSLTRNHISTORYNEW.nfeescode in ( 6 , 7 ,8 , 9)) ";
                        break;

                    case "idse":
                        lcFeesCode = " and (TBLCDSLTRNHISTORYNEW.nfeescode in ( 16 , 17)) ";
                        break;

                    case "nscl":
                        lcFeesCode = " and (TBLCDSLTRNHISTORYNEW.nfeescode in ( 18 , 19)) ";
                        break;

                    case "remt":
                        lcFeesCode = " and (TBLCDSLTRNHISTORYNEW.nfeescode in (5 , 39)) ";
                        break;

                    case "psor":
                        lcFeesCode = " and (TBLCDSLTRNHISTORYNEW.nfeescode= 20 ) ";
                        lcAdditionalCondition = " and TBLCDSLTRNHISTORYNEW.cdrcr= 'D' ";
                        break;

                    case "psee":
                        lcFeesCode = " and (TBLCDSLTRNHISTORYNEW.nfeescode= 20 ) ";
                        lcAdditionalCondition = " and TBLCDSLTRNHISTORYNEW.cdrcr= 'D' ";
                        break;

                    case "pior":
                        lcFeesCode = " and (TBLCDSLTRNHISTORYNEW.nfeescode= 22 ) ";
                        lcAdditionalCondition = " ";
                        break;

                    case "piee":
                        lcFeesCode = " and (TBLCDSLTRNHISTORYNEW.nfeescode= 22 ) ";
                        lcAdditionalCondition = " ";
                        break;

                    case "unpl":
                        lcFeesCode = " and (TBLCDSLTRNHISTORYNEW.nfeescode= 21 ) ";
                        lcAdditionalCondition = " ";
                        break;
                }
                // for CDSL
                loSqlCDSL.AppendFormat("      select TBLCDSLTRNHISTORYNEW.nfirmnumber, "); 
                loSqlCDSL.AppendFormat("         TBLCDSLTRNHISTORYNEW.dtransactiondate ,  "); 
                loSqlCDSL.AppendFormat("        TBLCDSLTRNHISTORYNEW.cclientboid,             "); 
                loSqlCDSL.AppendFormat("        TBLCDSLTRNHISTORYNEW.cisincode,               "); 
                loSqlCDSL.AppendFormat("        TBLCDSLISIN.cisinshortname,                   "); 
                loSqlCDSL.AppendFormat("        TBLCDSLTRNHISTORYNEW.nquantity,               "); 
                loSqlCDSL.AppendFormat("        TBLCDSLTRNHISTORYNEW.cdrcr,                   "); 
                loSqlCDSL.AppendFormat("        TBLCDSLTRNHISTORYNEW.nCdslRateapplicable,     "); 
                loSqlCDSL.AppendFormat("        TBLCDSLTRNHISTORYNEW.ncdslcharges,            "); 
                loSqlCDSL.AppendFormat("        (TBLCDSLTRNHISTORYNEW.nfirmnumber ||  rtrim(to_char(TBLCDSLTRNHISTORYNEW.dtransactiondate, 'DD/MM/YYYY')) ||  rtrim(TBLCDSLTRNHISTORYNEW.cclientboid) ||    rtrim(TBLCDSLTRNHISTORYNEW.cisincode) || rtrim(TBLCDSLISIN.cisinshortname) ||  TBLCDSLTRNHISTORYNEW.nquantity || trim(TBLCDSLTRNHISTORYNEW.cdrcr)) as ccompare "); 
                loSqlCDSL.AppendFormat("   from TBLCDSLTRNHISTORYNEW, TBLCDSLISIN  "); 
                loSqlCDSL.AppendFormat("  WHERE TBLCDSLTRNHISTORYNEW.nfirmnumber =  {0} ", vFirmNumber); 
                loSqlCDSL.AppendFormat("    and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode(+) "); 
                // The history side keeps only rows flagged cincludetransaction = 'Y' and drops
                // transaction type -10. The fee-code and extra conditions from the switch are
                // appended after the date range.
                loSqlCDSL.AppendFormat("    and cincludetransaction = 'Y' and TBLCDSLTRNHISTORYNEW.ntransactiontype <>-10 "); 
                loSqlCDSL.AppendFormat("    and TBLCDSLTRNHISTORYNEW.dtransactiondate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")); 
                loSqlCDSL.AppendFormat("    and TBLCDSLTRNHISTORYNEW.dtransactiondate <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")); 
                // Each fragment starts with " and ", so it can follow the last condition directly.
                // The fee filter reaches TblGr2, TblGr3 and TblGr4, but lcAdditionalCondition is
                // added only to this TblGr2 query.
                if (!string.IsNullOrWhiteSpace(lcFeesCode))
                {
                    loSqlCDSL.AppendFormat("{0}", lcFeesCode); 
                }
                if (!string.IsNullOrWhiteSpace(lcAdditionalCondition))
                {
                    loSqlCDSL.AppendFormat("{0}", lcAdditionalCondition); 
                }
                loSqlCDSL.AppendFormat("  order by dtransactiondate "); 


                // Despite the builder's name this query uses INTERSECT, so it returns only history
                // rows whose eight selected columns equal, value for value, an imported row for
                // the same firm, range and file code. Columns are matched by position, so the
                // history date lines up with dexecutiondate and ncdslcharges with ncdslcharge.
                // Both halves must keep the same column order and count.
                loSqlUNION.AppendFormat("   select TBLCDSLTRNHISTORYNEW.nfirmnumber, "); 
                loSqlUNION.AppendFormat("        TBLCDSLTRNHISTORYNEW.dtransactiondate ,            "); 
                loSqlUNION.AppendFormat("        TBLCDSLTRNHISTORYNEW.cclientboid as cclientboid,   "); 
                loSqlUNION.AppendFormat("       TBLCDSLTRNHISTORYNEW.cisincode,                     "); 
                loSqlUNION.AppendFormat("       TBLCDSLISIN.cisinshortname,                         "); 
                loSqlUNION.AppendFormat("       TBLCDSLTRNHISTORYNEW.nquantity,                     "); 
                // For fee codes 20, 21 and 22 the debit/credit flag becomes null before the
                // comparison. Such history rows therefore intersect only with imported rows whose
                // cdrcr is also null, since Oracle set operators treat two nulls as equal.
                loSqlUNION.AppendFormat("       (case                                           "); 
                loSqlUNION.AppendFormat("         when TBLCDSLTRNHISTORYNEW.nfeescode = 20 then     "); 
                loSqlUNION.AppendFormat("          null                                         "); 
                loSqlUNION.AppendFormat("         when TBLCDSLTRNHISTORYNEW.nfeescode = 21 then     "); 
                loSqlUNION.AppendFormat("          null                                         "); 
                loSqlUNION.AppendFormat("         when TBLCDSLTRNHISTORYNEW.nfeescode = 22 then     "); 
                loSqlUNION.AppendFormat("          null                                         "); 
                loSqlUNION.AppendFormat("         else                                          "); 
                loSqlUNION.AppendFormat("          TBLCDSLTRNHISTORYNEW.cdrcr                       "); 
                loSqlUNION.AppendFormat("       end) as cdrcr,                                  "); 
                loSqlUNION.AppendFormat("       TBLCDSLTRNHISTORYNEW.ncdslcharges                   "); 
                loSqlUNION.AppendFormat("  from TBLCDSLTRNHISTORYNEW, TBLCDSLISIN                       "); 
                loSqlUNION.AppendFormat(" WHERE TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", vFirmNumber); 
                loSqlUNION.AppendFormat("   and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode(+) "); 
                loSqlUNION.AppendFormat("   and cincludetransaction = 'Y' and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 "); 
                if (!string.IsNullOrWhiteSpace(lcFeesCode))
                {
                    loSqlUNION.AppendFormat("{0}", lcFeesCode); 
                }
                loSqlUNION.AppendFormat("   and TBLCDSLTRNHISTORYNEW.dtransactiondate >=  to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")); 
                loSqlUNION.AppendFormat("   and TBLCDSLTRNHISTORYNEW.dtransactiondate <=  to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")); 
                // INTERSECT also removes duplicates, so two identical imported rows appear once in
                // TblGr3.
                loSqlUNION.AppendFormat(" INTERSECT                                               "); 
                loSqlUNION.AppendFormat(" select TBLCDSLIMPBILLTRAN.nfirmnumber,                      "); 
                loSqlUNION.AppendFormat("        TBLCDSLIMPBILLTRAN.dexecutiondate ,                  "); 
                loSqlUNION.AppendFormat("          TBLCDSLIMPBILLTRAN.cclientboid as cclientboid,     "); 
                loSqlUNION.AppendFormat("        TBLCDSLIMPBILLTRAN.cisincode,                        "); 
                loSqlUNION.AppendFormat("        TBLCDSLISIN.cisinshortname,                          "); 
                loSqlUNION.AppendFormat("        TBLCDSLIMPBILLTRAN.nquantity,                        "); 
                loSqlUNION.AppendFormat("        TBLCDSLIMPBILLTRAN.cdrcr,                            "); 
                loSqlUNION.AppendFormat("        TBLCDSLIMPBILLTRAN.ncdslcharge                       "); 
                loSqlUNION.AppendFormat("   from TBLCDSLIMPBILLTRAN, TBLCDSLISIN                          "); 
                loSqlUNION.AppendFormat("  WHERE TBLCDSLIMPBILLTRAN.nfirmnumber =  {0} ", vFirmNumber); 
                loSqlUNION.AppendFormat("    and TBLCDSLIMPBILLTRAN.cisincode = TBLCDSLISIN.cisincode(+)  "); 
                loSqlUNION.AppendFormat("    and TBLCDSLIMPBILLTRAN.dexecutiondate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")); 
                loSqlUNION.AppendFormat("    and TBLCDSLIMPBILLTRAN.dexecutiondate <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")); 
                loSqlUNION.AppendFormat("    and cfilecode = '{0}' ", lcSafeFileCode); 

                // For Intersection
                loSqlINTERSECT.AppendFormat("  select TBLCDSLTRNHISTORYNEW.nfirmnumber, "); 
                loSqlINTERSECT.AppendFormat("  TBLCDSLTRNHISTORYNEW.dtransactiondate as dtransactiondate,   "); 
                // The chr(160) prefix on the client id goes only into TblGr4's output. The join
                // conditions below still compare the unprefixed columns.
                loSqlINTERSECT.AppendFormat("  chr(160) || TBLCDSLTRNHISTORYNEW.cclientboid as cclientboid, "); 
                loSqlINTERSECT.AppendFormat("  TBLCDSLTRNHISTORYNEW.cisincode,                              "); 
                loSqlINTERSECT.AppendFormat("  TBLCDSLISIN.cisinshortname,                                  "); 
                loSqlINTERSECT.AppendFormat("  TBLCDSLTRNHISTORYNEW.nquantity,                              "); 
                loSqlINTERSECT.AppendFormat("  (case                                                    "); 
                loSqlINTERSECT.AppendFormat("    when TBLCDSLTRNHISTORYNEW.nfeescode = 20 then              "); 
                loSqlINTERSECT.AppendFormat("     null                                                  "); 
                loSqlINTERSECT.AppendFormat("    when TBLCDSLTRNHISTORYNEW.nfeescode = 21 then              "); 
                loSqlINTERSECT.AppendFormat("     null                                                  "); 
                loSqlINTERSECT.AppendFormat("    when TBLCDSLTRNHISTORYNEW.nfeescode = 22 then              "); 
                loSqlINTERSECT.AppendFormat("     null                                                  "); 
                loSqlINTERSECT.AppendFormat("    else                                                   "); 
                loSqlINTERSECT.AppendFormat("     TBLCDSLTRNHISTORYNEW.cdrcr                                "); 
                loSqlINTERSECT.AppendFormat("  end) as cdrcr,                                           "); 
                loSqlINTERSECT.AppendFormat("  TBLCDSLTRNHISTORYNEW.ncdslcharges,                           "); 
                // The imported charge is returned as ncdslrate beside the history's ncdslcharges,
                // so each TblGr4 row shows both differing amounts.
                loSqlINTERSECT.AppendFormat("  TBLCDSLIMPBILLTRAN.ncdslcharge as ncdslrate                  "); 
                loSqlINTERSECT.AppendFormat("   from TBLCDSLTRNHISTORYNEW, TBLCDSLISIN, TBLCDSLIMPBILLTRAN              "); 
                loSqlINTERSECT.AppendFormat(" WHERE TBLCDSLTRNHISTORYNEW.nfirmnumber = {0}      ", vFirmNumber); 
                loSqlINTERSECT.AppendFormat("  and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode(+)         "); 
                loSqlINTERSECT.AppendFormat("  and cincludetransaction = 'Y'   and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10                               "); 
                if (!string.IsNullOrWhiteSpace(lcFeesCode))
                {
                    loSqlINTERSECT.AppendFormat("{0}", lcFeesCode); 
                }
                // The range is tested on either side, but the join below requires dtransactiondate
                // = dexecutiondate. Both tests therefore give the same answer, and the OR acts as
                // one range on the shared date.
                loSqlINTERSECT.AppendFormat("  and ((TBLCDSLTRNHISTORYNEW.dtransactiondate >=   to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")); 
                loSqlINTERSECT.AppendFormat("  and TBLCDSLTRNHISTORYNEW.dtransactiondate <=    to_date('{0}','dd/mm/yyyy')) ", vTodate.ToString("dd/MM/yyyy")); 
                loSqlINTERSECT.AppendFormat("  or  (TBLCDSLIMPBILLTRAN.dexecutiondate >=   to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")); 
                loSqlINTERSECT.AppendFormat("  and TBLCDSLIMPBILLTRAN.dexecutiondate <=  to_date('{0}','dd/mm/yyyy'))) ", vTodate.ToString("dd/MM/yyyy")); 
                // This inner join pairs rows on firm, date, client id, ISIN, quantity and
                // debit/credit, and requires the charges to differ. For example, 100 shares
                // debited on the same day yield a row only if one side charges 12.50 and the other
                // 15.00. A history row that matches several imported rows yields one row per
                // match.
                loSqlINTERSECT.AppendFormat("  and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLIMPBILLTRAN.nfirmnumber               "); 
                loSqlINTERSECT.AppendFormat("  and TBLCDSLTRNHISTORYNEW.dtransactiondate = TBLCDSLIMPBILLTRAN.dexecutiondate       "); 
                loSqlINTERSECT.AppendFormat("  and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLIMPBILLTRAN.cclientboid               "); 
                loSqlINTERSECT.AppendFormat("  and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLIMPBILLTRAN.cisincode                   "); 
                loSqlINTERSECT.AppendFormat("  and TBLCDSLTRNHISTORYNEW.nquantity = TBLCDSLIMPBILLTRAN.nquantity                   "); 
                loSqlINTERSECT.AppendFormat("  and TBLCDSLTRNHISTORYNEW.cdrcr = TBLCDSLIMPBILLTRAN.cdrcr                           "); 
                loSqlINTERSECT.AppendFormat("  and TBLCDSLTRNHISTORYNEW.ncdslcharges <> TBLCDSLIMPBILLTRAN.ncdslcharge             "); 
                loSqlINTERSECT.AppendFormat("  and cfilecode = '{0}'     ", lcSafeFileCode); 
               
              
                // Each query is paired with the name its result table will carry. The names must
                // be distinct, because a DataSet rejects two tables with the same name.
                List<lcQueryList> lcList = new List<lcQueryList>();
                lcQueryList lcInfo =new lcQueryList();
                lcQueryList lcInfo2 = new lcQueryList();
                lcQueryList lcInfo3 = new lcQueryList();
                lcQueryList lcInfo4 = new lcQueryList();

                lcInfo.lcQuery = loSql.ToString();
                lcInfo.lcTableName = "TblGr1";
                lcInfo2.lcQuery = loSqlCDSL.ToString();
                lcInfo2.lcTableName = "TblGr2";
                lcInfo3.lcQuery = loSqlUNION.ToString();
                lcInfo3.lcTableName = "TblGr3";
                lcInfo4.lcQuery = loSqlINTERSECT.ToString();
                lcInfo4.lcTableName = "TblGr4";

                lcList.Add(lcInfo);
                lcList.Add(lcInfo2);
                lcList.Add(lcInfo3);
                lcList.Add(lcInfo4);

                // Blocks until all four queries finish. If any failed, its exception is rethrown
                // here and lands in the catch below.
                ExecuteQueryUsingThread(lcList);

                lcErrorMessage = "OK";
                // loDataSet was replaced at the start of ExecuteQueryUsingThread, so the object
                // returned belongs to this call and a later call adds nothing to it. Tables appear
                // in the order their queries finished, not TblGr1 to TblGr4, so callers should
                // look them up by name.
                return loDataSet;
            }
            catch (Exception ex)
            {
                // The ref parameter is written before the rethrow, so the caller's variable
                // already holds the message when the exception reaches it.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : ";
                }
                // A bare throw rethrows the same exception and keeps its stack trace.
                throw;
            }
        }

        /// <summary>
        /// Pairs one SQL text with the name of the table its result is stored under.
        /// ExecuteQueryUsingThread reads both fields for each entry.
        /// </summary>
        private struct lcQueryList
        {
            public string lcQuery;
            public string lcTableName;
        };

        /// <summary>
        /// Runs every query in lcList on its own thread and returns only after the slowest one
        /// ends. Results collect in loDataSet, and a failure in any thread is rethrown on the
        /// calling thread once all have finished.
        /// </summary>
        private void ExecuteQueryUsingThread(List<lcQueryList> lcList)
        {
            // Both shared fields are reset before any thread starts, so tables or an exception
            // from an earlier call cannot leak into this batch.
            loDataSet = new DataSet();
            loThreadException = null;
            List<Thread> loThreads = new List<Thread>();
            foreach (lcQueryList lcQueryInfo in lcList)
            {
                // The struct's fields are copied into locals declared inside the loop, so each
                // lambda captures its own query and table name.
                string lcNewQuery = lcQueryInfo.lcQuery ;
                string lcTableName = lcQueryInfo.lcTableName;
                Thread t1 = new Thread(() => ExecuteQuery(lcNewQuery, false, lcTableName));
                t1.Start();
                loThreads.Add(t1);
            }
            // Join waits for every thread, including failed ones, so no worker is still writing to
            // loDataSet when this method returns or throws.
            foreach (Thread loThread in loThreads)
            {
                loThread.Join();
            }
            // Only one exception is kept: if several queries fail, the one written last to
            // loThreadException wins. ExceptionDispatchInfo rethrows it on this thread and keeps
            // the worker thread's stack trace.
            if (loThreadException != null)
            {
                ExceptionDispatchInfo.Capture(loThreadException).Throw();
            }
        }

        /// <summary>
        /// The thread body for one query runs it, names the resulting DataTable and adds it to
        /// loDataSet. Exceptions are caught here because an unhandled exception on a worker thread
        /// ends the process. Instead the exception is stored for ExecuteQueryUsingThread to
        /// rethrow.
        /// </summary>
        private void ExecuteQuery(string lcQuery, bool lbReturnError, string lcTableName = null)
        {
            string lcErrorMessage = "";
            try
            {
                DataTable lcMetaDataTable1 = ExecuteDataTable(lcQuery.ToString());
                // The table name is how callers find each result, and it must be set before the
                // add so the names stay unique within loDataSet.
                lcMetaDataTable1.TableName = lcTableName;
                // A DataSet's table collection is not safe for concurrent changes, so adds from
                // the worker threads are serialised by locking on loDataSet itself, which all
                // threads of one batch share.
                lock (loDataSet)
                {
                    loDataSet.Tables.Add(lcMetaDataTable1);
                    var count = loDataSet.Tables.Count;
                }
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                // This field is written without a lock. The calling thread reads it only after
                // Join, which makes the write visible.
                loThreadException = ex;
            }
        }

        /// <summary>
        /// Holds the current batch's results, shared by all its worker threads and returned by
        /// GetDataForCompareFile. ExecuteQueryUsingThread replaces it with a new DataSet at the
        /// start of each batch.
        /// </summary>
        private DataSet loDataSet = new DataSet();
        /// <summary>
        /// Holds the last exception raised by a worker thread in the current batch, or null when
        /// every query succeeded.
        /// </summary>
        private Exception loThreadException;
        #endregion
    }
}
