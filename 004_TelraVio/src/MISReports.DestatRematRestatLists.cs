/*
 * Builds three Oracle report queries as SQL text and runs each one through the class's
 * ExecuteDataTable, returning the result as a DataTable. The lists cover physical-to-destat
 * requests, remat requests and restat requests. Each method follows the same order: a select list,
 * a firm-number filter, outer joins to client, RTA and ISIN tables, and a cut-off on entry date.
 * Next comes an optional branch clause for branch logins, then status clauses where the method has
 * them, and finally an ORDER BY. Quoted user strings pass through EscapeSqlLiteral before they are
 * spliced into the text. Every method reports through the ref lcErrorMessage: "OK" plus the SQL on
 * success, or the stack trace before rethrowing on failure.
 */
using System;
using System.Data;
using System.Text;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        /// <summary>
        /// Doubles each single quote, so a value such as O'Neil becomes O''Neil and stays inside
        /// the surrounding '...' literal. A null input returns null, which String.Format writes as
        /// an empty string, so the SQL gets ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds and runs the destat list query, giving one row per detail line of a
        /// physical-to-destat request. Rows are for the given firm and were entered before
        /// vFromdate, and are narrowed by branch and by vStatus. The result columns (cdrfnumber,
        /// ndrnnumber, cstatus, npenddays and so on) are the same names that
        /// GetDataForMainRematList aliases its columns to.
        /// </summary>
        public DataTable GetDataForMainDeStatList(long vFirmnumber
        , DateTime vFromdate
        , string vStatus
        , int vPendingdays
        , string vExcel
        , bool vIsBranchlogin
        , string vUsername
        , string vFinancialyear
        , ref string lcErrorMessage
        , bool lbReturnError = false)
        {
            string lcSqlStatement = string.Empty;
            string lcSqlStatementHistory = string.Empty;
            StringBuilder lcStringBuilder = new StringBuilder();
            StringBuilder lcStringBuilderHistory = new StringBuilder();
            DateTime? lvPenddays = null;

            try
            {
                // AppendLine ends each fragment with a newline, while AppendFormat below adds
                // none, so every AppendFormat fragment relies on its own leading and trailing
                // spaces to keep SQL tokens apart.
                lcStringBuilder.AppendLine(" select TBLCDSLPHYSICALTODESTAT.cdrfnumber, ");
                lcStringBuilder.AppendLine(" TBLCDSLPHYSICALTODESTATDET.ndrnnumber as ndrnnumber, ");
                lcStringBuilder.AppendLine(" TBLCDSLPHYSICALTODESTAT.cclientboid,  ");
                lcStringBuilder.AppendLine(" TBLCDSLCLMAST.cclientname,  TBLCDSLPHYSICALTODESTAT.dentrydate as ddrnsetupdate,  ");
                lcStringBuilder.AppendLine(" TBLCDSLPHYSICALTODESTATDET.dclosedate, ");
                // A positive rejection code wins over the stored status. Otherwise, decode maps
                // 'S' to Setup and 'C' to Close, and any other value, including NULL, falls
                // through to the default 'Reject'.
                lcStringBuilder.AppendLine(" case when TBLCDSLPHYSICALTODESTATDET.nrejectioncode>0 then 'Reject' else ");
                lcStringBuilder.AppendLine(" decode(TBLCDSLPHYSICALTODESTATDET.cdrnstatus,'S','Setup','C','Close','Reject') ");
                lcStringBuilder.AppendLine(" end  as cstatus, ");
                // Pending days are shown only for status 'S'. The value is whole days since entry,
                // rounded, minus one: entered 2.6 days ago gives ROUND(2.6) - 1 = 2. For other
                // statuses the '' default is NULL in Oracle.
                lcStringBuilder.AppendLine(" decode(TBLCDSLPHYSICALTODESTATDET.cdrnstatus,'S',ROUND(sysdate - TBLCDSLPHYSICALTODESTAT.dentrydate) - 1,'') as npenddays, ");
                lcStringBuilder.AppendLine(" TBLCDSLPHYSICALTODESTATDET.cisincode,  TBLCDSLISIN.cisinshortname,   TBLCDSLRTAMAST.nrtaid, ");
                lcStringBuilder.AppendLine(" TBLCDSLRTAMAST.crtafirstname ,  TBLCDSLPHYSICALTODESTATDET.cqtymode, ");
                // NVL turns NULL into 0 and decode then turns 0 into '' (NULL), so both a missing
                // quantity and a zero quantity show as blank. Any other value is shown as is.
                lcStringBuilder.AppendLine(" DECODE(NVL(TBLCDSLPHYSICALTODESTATDET.nquantity, 0),0,'',TBLCDSLPHYSICALTODESTATDET.nquantity) AS ndematreqqty, ");
                lcStringBuilder.AppendLine(" DECODE(NVL(TBLCDSLPHYSICALTODESTATDET.ndematacceptedqty, 0),0,'',TBLCDSLPHYSICALTODESTATDET.ndematacceptedqty) AS ndematacceptedqty,  ");
                // The rejected quantity appears only for detail lines with a rejection code, blank
                // if zero. Every other line gets the string '0'.
                lcStringBuilder.AppendLine(" case when TBLCDSLPHYSICALTODESTATDET.nrejectioncode>0 then ");
                lcStringBuilder.AppendLine("  DECODE(NVL(TBLCDSLPHYSICALTODESTATDET.ndematrejectedqty, 0),0,'',TBLCDSLPHYSICALTODESTATDET.ndematrejectedqty) ");
                lcStringBuilder.AppendLine("   else '0'  end AS ndematrejectedqty,  ");
                lcStringBuilder.AppendLine(" TBLCDSLPHYTODEMATREJCODE.crejectionreason,  ");
                lcStringBuilder.AppendLine(" TBLCDSLPHYSICALTODESTATDET.nnoofcertificates,  ");
                lcStringBuilder.AppendLine(" TBLCDSLPHYSICALTODESTAT.cmaker, ");
                lcStringBuilder.AppendLine(" TBLCDSLPHYSICALTODESTAT.cchecker    ");
                // Old-style comma joins: the real join conditions sit in the WHERE clause, spread
                // before and after the status filters.
                lcStringBuilder.AppendLine(" From TBLCDSLPHYSICALTODESTAT, TBLCDSLCLMAST, TBLCDSLRTAMAST ,TBLCDSLPHYSICALTODESTATDET,TBLCDSLISIN,TBLCDSLPHYTODEMATREJCODE ");
                // vFirmnumber is a long, so it is formatted as plain digits without quotes.
                lcStringBuilder.AppendFormat(" Where TBLCDSLPHYSICALTODESTAT.nfirmnumber = {0} ", vFirmnumber);
                // Oracle's (+) marks an outer join, so a request is kept even when no client
                // master row matches. These AppendFormat calls pass an empty argument array, so
                // any literal brace added to such a string would throw FormatException.
                lcStringBuilder.AppendFormat(" And TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+) ", new object[] { });
                lcStringBuilder.AppendFormat(" And TBLCDSLPHYSICALTODESTAT.cclientboid = TBLCDSLCLMAST.cclientboid(+) ", new object[] { });
                // This detail join has no (+), so a request header with no detail lines produces
                // no row. A header with several detail lines produces one row per line.
                lcStringBuilder.AppendFormat(" And TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber ", new object[] { });
                lcStringBuilder.AppendFormat(" And TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber ", new object[] { });
                // The base cut-off keeps only entries strictly before vFromdate. TO_DATE's
                // DD/MM/YYYY mask must match the dd/MM/yyyy text produced here.
                lcStringBuilder.AppendFormat(" And TBLCDSLPHYSICALTODESTAT.dentrydate <  TO_DATE('{0}','DD/MM/YYYY') ", vFromdate.ToString("dd/MM/yyyy"));
                // For branch logins, only clients whose branch appears in the operator's branch
                // set are returned. Because TBLCDSLCLMAST is outer-joined, a request with no
                // client master has a NULL branch and fails the IN test.
                if (vIsBranchlogin)
                {
                    // This fragment opens the IN subquery's parenthesis and leaves it unclosed.
                    // The next AppendFormat supplies the UNION branch and the closing ")", so the
                    // two calls must stay together and in this order.
                    lcStringBuilder.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in " +
                                                 " (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} " +
                                                 "and tblCdslInetuser.cOperator='{2}'    "
                                                 , EscapeSqlLiteral(vFinancialyear)
                                                 , vFirmnumber
                                                 , EscapeSqlLiteral(vUsername));
                    // The second set adds sub-branches the operator may log in to (Callowdplogin
                    // 'Y'). UNION drops branch codes that appear in both sets.
                    lcStringBuilder.AppendFormat(" union " +
                                                 " select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0} " +
                                                 " and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y' " +
                                                 " ) ", vFirmnumber
                                                 , EscapeSqlLiteral(vUsername));
                }
                // Status matching is an exact, case-sensitive string compare. A value such as
                // "closed" or "Open" matches none of these blocks and leaves only the base date
                // cut-off.
                if (vStatus == "Closed")
                {
                    lcStringBuilder.AppendFormat(" and  TBLCDSLPHYSICALTODESTATDET.cdrnstatus='C' "
                                                 , new object[] { });
                }
                if (vStatus == "Pending")
                {
                    // With vPendingdays 5 and vFromdate 10/03, lvPenddays is 05/03, so only
                    // setup-status lines entered on or before 05/03 remain. The earlier <
                    // vFromdate clause still applies as well.
                    if (vPendingdays != 0)
                    {
                        lcStringBuilder.AppendLine("   And (TBLCDSLPHYSICALTODESTATDET.cdrnstatus = 'S' ) ");
                        lvPenddays = vFromdate.AddDays(-vPendingdays);
                        lcStringBuilder.AppendFormat(" And TBLCDSLPHYSICALTODESTAT.dentrydate <=  TO_DATE('{0}','DD/MM/YYYY') ", lvPenddays.Value.ToString("dd/MM/yyyy"));
                    }
                    else
                    {
                        // With zero pending days, the <= vFromdate bound is combined with the base
                        // < vFromdate. The result is every setup-status line entered before
                        // vFromdate.
                        lcStringBuilder.AppendLine("   And (TBLCDSLPHYSICALTODESTATDET.cdrnstatus = 'S' ) ");
                        lcStringBuilder.AppendFormat(" And TBLCDSLPHYSICALTODESTAT.dentrydate <=  TO_DATE('{0}','DD/MM/YYYY') ", vFromdate.ToString("dd/MM/yyyy"));
                    }
                }
                // A rejected line must carry a rejection code and have closed status 'C'. Both
                // conditions are needed, because a positive rejection code alone would also match
                // lines still in setup.
                if (vStatus == "Rejected")
                {
                    lcStringBuilder.AppendLine("   And  TBLCDSLPHYSICALTODESTATDET.nrejectioncode > 0 ");
                    lcStringBuilder.AppendLine("   And  TBLCDSLPHYSICALTODESTATDET.cdrnstatus = 'C' ");
                    lcStringBuilder.AppendFormat("   And TBLCDSLPHYSICALTODESTAT.dentrydate  <=  TO_DATE('{0}','DD/MM/YYYY') ", vFromdate.ToString("dd/MM/yyyy"));
                }
                // For ALL, only the entry-date cut-off is applied, the same bound as the base
                // filter, so every status is returned.
                if (vStatus == "ALL")
                {
                    lcStringBuilder.AppendFormat("  And TBLCDSLPHYSICALTODESTAT.dentrydate  <  TO_DATE('{0}','DD/MM/YYYY') ", vFromdate.ToString("dd/MM/yyyy"));
                }
                // These outer joins come after the status clauses. Their place in the WHERE text
                // does not matter, because each one is prefixed with And.
                lcStringBuilder.AppendFormat(" And TBLCDSLPHYSICALTODESTATDET.nrtaid = TBLCDSLRTAMAST.nrtaid(+) ", new object[] { });
                lcStringBuilder.AppendFormat(" And TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode(+) ", new object[] { });
                lcStringBuilder.AppendFormat(" And TBLCDSLPHYSICALTODESTATDET.nrejectioncode = TBLCDSLPHYTODEMATREJCODE.nrejectioncode(+) ", new object[] { });
                // Sorting by the request reference keeps all detail lines of one request next to
                // each other.
                lcStringBuilder.AppendFormat("  order by TBLCDSLPHYSICALTODESTAT.cdrfnumber ", new object[] { });

                // On success the caller receives "OK" followed by the full SQL text, so any test
                // of this value must look at its prefix rather than compare it whole.
                lcErrorMessage = "OK" + lcStringBuilder.ToString();
                // The same builder content is converted twice, once for the message and once for
                // execution. Both strings are identical.
                return ExecuteDataTable(lcStringBuilder.ToString());
            }
            catch (Exception p_Ex)
            {
                // The stack trace is stored rather than the exception message. When lbReturnError
                // is true, the SQL built so far is appended as well.
                lcErrorMessage = "Error : " + p_Ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcStringBuilder.ToString();
                }
                // Because lcErrorMessage is a ref parameter, the caller's variable already holds
                // the error text when the rethrown exception reaches it.
                throw;
            }
        }

        /// <summary>
        /// Builds and runs the remat list query, one row per TBLCDSLREMAT record for the firm
        /// entered before vFromdate, narrowed by branch and by vStatus. Its columns are aliased to
        /// the destat list's names (cdrfnumber, ndrnnumber, cqtymode, nnoofcertificates) so both
        /// tables share one column layout.
        /// </summary>
        public DataTable GetDataForMainRematList(long vFirmnumber
        , DateTime vFromdate
        , string vStatus
        , int vPendingdays
        , string vExcel
        , bool vIsBranchlogin
        , string vUsername
        , string vFinancialyear
        , ref string lcErrorMessage
        , bool lbReturnError = false)
        {
            string lcSqlStatement = string.Empty;
            string lcSqlStatementHistory = string.Empty;
            StringBuilder lcStringBuilder = new StringBuilder();
            StringBuilder lcStringBuilderHistory = new StringBuilder();
            DateTime? lvPenddays = null;

            try
            {
                // The remat reference and request numbers are aliased as cdrfnumber and ndrnnumber
                // to match the destat result.
                lcStringBuilder.AppendFormat(" select TBLCDSLREMAT.crrfnumber as cdrfnumber, TBLCDSLREMAT.nrrnnumber as ndrnnumber,  "
                               , new object[] { });
                lcStringBuilder.AppendFormat(" TBLCDSLREMAT.cclientboid, TBLCDSLCLMAST.cclientname,                 "
                               , new object[] { });
                lcStringBuilder.AppendFormat(" TBLCDSLREMAT.dentrydate as ddrnsetupdate, TBLCDSLREMAT.dclosedate,   "
                               , new object[] { });
                lcStringBuilder.AppendFormat(" case                                                         "
                               , new object[] { });
                // In remat, a rejection is detected from a positive rejected quantity, since there
                // is no rejection code here.
                lcStringBuilder.AppendFormat(" when TBLCDSLREMAT.ndematrejectedqty > 0 then                     "
                               , new object[] { });
                lcStringBuilder.AppendFormat(" 'Reject'                                                     "
                               , new object[] { });
                lcStringBuilder.AppendFormat(" else                                                         "
                               , new object[] { });
                // A blank status ' ' counts as Setup just like 'S'. This decode has no default, so
                // any other status gives NULL.
                lcStringBuilder.AppendFormat(" decode(TBLCDSLREMAT.crrnstatus, 'S', 'Setup',' ','Setup', 'C', 'Close')  "
                               , new object[] { });
                lcStringBuilder.AppendFormat(" end as cstatus,       "
                               , new object[] { });
                // Only status 'S' gets pending days, as ROUND(days since entry) - 1. A
                // blank-status row counts as Setup in cstatus but gets NULL here.
                lcStringBuilder.AppendFormat(" decode(TBLCDSLREMAT.crrnstatus, 'S',  "
                               , new object[] { });
                lcStringBuilder.AppendFormat("  round(sysdate - TBLCDSLREMAT.dentrydate) - 1, '') as npenddays,   "
                               , new object[] { });
                lcStringBuilder.AppendFormat(" TBLCDSLREMAT.cisincode, TBLCDSLISIN.cisinshortname, TBLCDSLRTAMAST.nrtaid, "
                               , new object[] { });
                lcStringBuilder.AppendFormat(" TBLCDSLRTAMAST.crtafirstname, TBLCDSLREMAT.clockinstatus as cqtymode,  "
                               , new object[] { });
                lcStringBuilder.AppendFormat(" decode(nvl(TBLCDSLREMAT.nquantity, 0), 0, '', TBLCDSLREMAT.nquantity) as ndematreqqty,  "
                               , new object[] { });
                lcStringBuilder.AppendFormat(" decode(nvl(TBLCDSLREMAT.ndematacceptedqty, 0), 0, '',      "
                               , new object[] { });
                lcStringBuilder.AppendFormat("     TBLCDSLREMAT.ndematacceptedqty) as ndematacceptedqty,  "
                               , new object[] { });
                lcStringBuilder.AppendFormat(" case                                                   "
                               , new object[] { });
                lcStringBuilder.AppendFormat("    when TBLCDSLREMAT.ndematrejectedqty > 0 then            "
                               , new object[] { });
                lcStringBuilder.AppendFormat("    decode(nvl(TBLCDSLREMAT.ndematrejectedqty, 0), 0, '',   "
                               , new object[] { });
                lcStringBuilder.AppendFormat("    TBLCDSLREMAT.ndematrejectedqty)                         "
                               , new object[] { });
                lcStringBuilder.AppendFormat("    else                                                "
                               , new object[] { });
                lcStringBuilder.AppendFormat("     '0'                                                "
                               , new object[] { });
                // crejectionreason is a constant single space, filling the column that the destat
                // list reads from the rejection-code table.
                lcStringBuilder.AppendFormat("  end as ndematrejectedqty, ' ' as crejectionreason,    "
                               , new object[] { });
                lcStringBuilder.AppendFormat("  TBLCDSLREMAT.ncertificateno as nnoofcertificates, TBLCDSLREMAT.cmaker, "
                               , new object[] { });
                lcStringBuilder.AppendFormat("  TBLCDSLREMAT.cchecker                                  "
                               , new object[] { });
                // There is no rejection-code table in this FROM list. Client, RTA and ISIN are all
                // joined with (+), so every remat row for the firm can appear.
                lcStringBuilder.AppendFormat("  from TBLCDSLREMAT, TBLCDSLCLMAST, TBLCDSLRTAMAST,  TBLCDSLISIN     "
                               , new object[] { });
                  // The firm number is inserted unquoted, as in the destat query.
                  lcStringBuilder.AppendFormat("  where TBLCDSLREMAT.nfirmnumber = {0} ", vFirmnumber);
                lcStringBuilder.AppendFormat("    and TBLCDSLREMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+)  "
                               , new object[] { });
                lcStringBuilder.AppendFormat("    and TBLCDSLREMAT.cclientboid = TBLCDSLCLMAST.cclientboid(+)  "
                               , new object[] { });
                // The base cut-off keeps entries strictly before vFromdate.
                lcStringBuilder.AppendFormat("    and TBLCDSLREMAT.dentrydate < to_date('{0}', 'DD/MM/YYYY') ", vFromdate.ToString("dd/MM/yyyy"));
                lcStringBuilder.AppendFormat("    and TBLCDSLREMAT.nrtaid = TBLCDSLRTAMAST.nrtaid(+)      "
                               , new object[] { });
                lcStringBuilder.AppendFormat("    and TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode(+)   "
                               , new object[] { });
                // Same two-part branch clause as in the destat list. The IN parenthesis opened in
                // the first call is closed in the second.
                if (vIsBranchlogin)
                {
                    lcStringBuilder.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in " +
                                                 " (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} " +
                                                 "and tblCdslInetuser.cOperator='{2}'    "
                                                 , EscapeSqlLiteral(vFinancialyear)
                                                 , vFirmnumber
                                                 , EscapeSqlLiteral(vUsername));
                    lcStringBuilder.AppendFormat(" union " +
                                                 " select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0} "+
                                                 " and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y' "+
                                                 " ) ", vFirmnumber
                                                 , EscapeSqlLiteral(vUsername));
                }               

                if (vStatus == "Closed")
                {
                    lcStringBuilder.AppendFormat("  and TBLCDSLREMAT.crrnstatus = 'C' "
                                                 , new object[] { });
                }
                if (vStatus == "Pending")
                {
                    if (vPendingdays != 0)
                    {
                        // Pending here includes blank status ' ' as well as 'S', matching the
                        // cstatus decode that shows both as Setup.
                        lcStringBuilder.AppendLine("   And (TBLCDSLREMAT.crrnstatus  in ( 'S',' ') ) ");
                        // With vPendingdays 7 and vFromdate 15/06, the cut-off becomes 08/06, so
                        // only requests entered on or before 08/06 are kept.
                        lvPenddays = vFromdate.AddDays(-vPendingdays);
                        lcStringBuilder.AppendFormat(" And TBLCDSLREMAT.dentrydate <=  TO_DATE('{0}','DD/MM/YYYY') ", lvPenddays.Value.ToString("dd/MM/yyyy"));
                    }
                    else
                    {
                        lcStringBuilder.AppendLine("   And (TBLCDSLREMAT.crrnstatus  in ( 'S',' ') ) ");
                        lcStringBuilder.AppendFormat(" And TBLCDSLREMAT.dentrydate <=  TO_DATE('{0}','DD/MM/YYYY') ", vFromdate.ToString("dd/MM/yyyy"));
                    }
                }
                if (vStatus == "Rejected")
                {
                    // Rejected means a positive rejected quantity on a closed 'C' request, entered
                    // on or before vFromdate, which the base filter further limits to before it.
                    lcStringBuilder.AppendLine("   And  TBLCDSLREMAT.ndematrejectedqty > 0 ");
                    lcStringBuilder.AppendLine("   And  TBLCDSLREMAT.crrnstatus = 'C' ");
                    lcStringBuilder.AppendFormat("   And TBLCDSLREMAT.dentrydate  <=  TO_DATE('{0}','DD/MM/YYYY') ", vFromdate.ToString("dd/MM/yyyy"));
                }
                // ALL applies only the entry-date bound and no status condition.
                if (vStatus == "ALL")
                {
                    lcStringBuilder.AppendFormat("  And TBLCDSLREMAT.dentrydate  <  TO_DATE('{0}','DD/MM/YYYY') ", vFromdate.ToString("dd/MM/yyyy"));
                }

                // Rows are ordered by the remat reference number.
                lcStringBuilder.AppendFormat("  order by TBLCDSLREMAT.crrfnumber  "
                               , new object[] { });

                // On success the caller receives "OK" followed by the SQL text.
                lcErrorMessage = "OK" + lcStringBuilder.ToString();
                return ExecuteDataTable(lcStringBuilder.ToString());
            }
            catch (Exception p_Ex)
            {
                // The stack trace, optionally followed by the query, is written to the ref message
                // before the exception is rethrown.
                lcErrorMessage = "Error : " + p_Ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcStringBuilder.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// Builds and runs the restat list query for the firm, covering rows entered before
        /// vFromdate, with the optional branch restriction. Its result has its own column set
        /// (lock-in details, remarks, MF type and amount) and does not follow the destat and remat
        /// layout.
        /// </summary>
        public DataTable GetDataForMainRestatList(long vFirmnumber
        , DateTime vFromdate
        , string vStatus
        , int vPendingdays
        , string vExcel
        , bool vIsBranchlogin
        , string vUsername
        , string vFinancialyear
        , ref string lcErrorMessage
        , bool lbReturnError = false)
        {
            string lcSqlStatement = string.Empty;
            string lcSqlStatementHistory = string.Empty;
            StringBuilder lcStringBuilder = new StringBuilder();
            StringBuilder lcStringBuilderHistory = new StringBuilder();


            try
            {
                // The reference is aliased as cdrfnumber and the request number as ndrnnumber, so
                // these two keys share names with the other lists.
                lcStringBuilder.AppendFormat("    select TBLCDSLRESTAT.cmfrrfnumber as cdrfnumber, TBLCDSLRESTAT.nrrnnumber as ndrnnumber,  "
                               , new object[] { });
                lcStringBuilder.AppendFormat("   TBLCDSLRESTAT.cclientboid, TBLCDSLCLMAST.cclientname,                       "
                               , new object[] { });
                lcStringBuilder.AppendFormat("   TBLCDSLRESTAT.dentrydate as ddrnsetupdate,                              "
                               , new object[] { });
                lcStringBuilder.AppendFormat("   TBLCDSLRESTAT.cisincode as cisincode,                                   "
                               , new object[] { });
                lcStringBuilder.AppendFormat("   TBLCDSLISIN.cisinshortname, TBLCDSLRTAMAST.nrtaid,                          "
                               , new object[] { });
                lcStringBuilder.AppendFormat("   TBLCDSLRTAMAST.crtafirstname,                                           "
                               , new object[] { });
                lcStringBuilder.AppendFormat("   TBLCDSLRESTAT.callqtyflag,                                              "
                               , new object[] { });
                lcStringBuilder.AppendFormat("   TBLCDSLRESTAT.nquantity,                                                "
                               , new object[] { });
                lcStringBuilder.AppendFormat("   TBLCDSLRESTAT.clockinstatus,                                            "
                               , new object[] { });
                lcStringBuilder.AppendFormat("   TBLCDSLRESTAT.clockinid,                                                "
                               , new object[] { });
                lcStringBuilder.AppendFormat("   TBLCDSLRESTAT.nlockincode,                                              "
                               , new object[] { });
                lcStringBuilder.AppendFormat("   TBLCDSLRESTAT.dlockinreleasedate,                                       "
                               , new object[] { });
                lcStringBuilder.AppendFormat("   TBLCDSLRESTAT.cremarks,                                                 "
                               , new object[] { });
                lcStringBuilder.AppendFormat("   TBLCDSLRESTAT.cmftype,                                                  "
                               , new object[] { });
                lcStringBuilder.AppendFormat("   TBLCDSLRESTAT.nmfamount,                                                "
                               , new object[] { });
                lcStringBuilder.AppendFormat("   TBLCDSLRESTAT.cmaker,                                                   "
                               , new object[] { });
                lcStringBuilder.AppendFormat("   TBLCDSLRESTAT.cchecker                                                  "
                              , new object[] { });
                lcStringBuilder.AppendFormat("   from TBLCDSLRESTAT, TBLCDSLCLMAST, TBLCDSLRTAMAST,  TBLCDSLISIN                     "
                               , new object[] { });
                // The firm number is inserted unquoted.
                lcStringBuilder.AppendFormat("  where TBLCDSLRESTAT.nfirmnumber = {0} ", vFirmnumber);
                lcStringBuilder.AppendFormat("    and TBLCDSLRESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+)               "
                               , new object[] { });
                lcStringBuilder.AppendFormat("    and TBLCDSLRESTAT.cclientboid = TBLCDSLCLMAST.cclientboid(+)               "
                               , new object[] { });
                // The base cut-off keeps entries strictly before vFromdate.
                lcStringBuilder.AppendFormat("    and TBLCDSLRESTAT.dentrydate < to_date('{0}', 'DD/MM/YYYY') ", vFromdate.ToString("dd/MM/yyyy"));               
                // The RTA is found through the ISIN master's nrtaid rather than through a column
                // on the restat row. If an ISIN has no master row, the RTA columns are NULL.
                lcStringBuilder.AppendFormat("    and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid(+)                          "
                               , new object[] { });
                lcStringBuilder.AppendFormat("    and TBLCDSLRESTAT.cisincode = TBLCDSLISIN.cisincode(+)                     "
                               , new object[] { });
                // Same branch restriction as the other lists. The two calls together form one IN
                // (... UNION ...) subquery.
                if (vIsBranchlogin)
                {
                    lcStringBuilder.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in " +
                                                 " (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} " +
                                                 "and tblCdslInetuser.cOperator='{2}'    "
                                                , EscapeSqlLiteral(vFinancialyear)
                                                , vFirmnumber
                                                , EscapeSqlLiteral(vUsername));
                    lcStringBuilder.AppendFormat(" union " +
                                                 " select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0} " +
                                                 " and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y' " +
                                                 " ) ", vFirmnumber
                                                 , EscapeSqlLiteral(vUsername));
                }
                // Rows are ordered by the restat reference.
                lcStringBuilder.AppendFormat("  order by TBLCDSLRESTAT.cmfrrfnumber                                      "
                               , new object[] { });

                // On success the caller receives "OK" followed by the SQL text.
                lcErrorMessage = "OK" + lcStringBuilder.ToString();
                return ExecuteDataTable(lcStringBuilder.ToString());
            }
            catch (Exception p_Ex)
            {
                // The stack trace, and the query when lbReturnError is set, is recorded before the
                // exception is rethrown to the caller.
                lcErrorMessage = "Error : " + p_Ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcStringBuilder.ToString();
                }
                throw;
            }
        }
    }
}
