/*
 * Builds one Oracle SQL trial-balance query, runs it through ExecuteDataTable and returns the
 * resulting DataTable. The query is a UNION of per-account totals from the local TBLCDSL tables
 * and per-client totals from tables reached over the dpnsdllink database link. It takes one of two
 * shapes. When the start date equals the from date, one grouped pass splits ledger rows into
 * opening and period columns by entry code. Otherwise, four inline views per side compute debits
 * and credits before the from date and inside the range. A branch-login restriction is built once
 * in loginsb and spliced into both sides, and lcErrorMessage receives the query text whether the
 * call succeeds or fails.
 */
using System;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Text;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        #region TrialBalanceReport
        /// <summary>
        /// Returns rows with the columns ndpid, nfirmnumber, caccountcode, caccountname,
        /// cbranchcode, cdpstatus, cldclientcode, cfamilycode, nopdebit, nopcredit, ndramt and
        /// ncramt, in that order in both UNION arms. A vFirmnumber of 0 means no firm filter on the
        /// local side. Exceptions are rethrown after lcErrorMessage is filled.
        /// </summary>
        public DataTable GetCombineDataForTrialBalanceReport(long vFirmnumber, System.DateTime vFromDate, System.DateTime vToDate, System.DateTime vStartDate, string vFinancialyear, string vBranchcode, bool vEXCLUDENILBALANCE, int vSORTORDER, string vCLIENTSUMMARY, string vLoginName, string vIsBranchLogin, bool vINCLUDEBRANCHENTRY, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // sb collects the full query text, which is later reported through lcErrorMessage and
            // then executed.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // loginsb holds the branch-login fragment so it is built once and appended to every
            // subquery that needs it.
            System.Text.StringBuilder loginsb = new System.Text.StringBuilder();
            // Doubles each single quote so the value stays inside the quoted SQL literals it is
            // formatted into, so ab'c becomes ab''c; a null value stays null because of the ?.
            // operator.
            vFinancialyear = vFinancialyear?.Replace("'", "''");
            vBranchcode = vBranchcode?.Replace("'", "''");
            vLoginName = vLoginName?.Replace("'", "''");
            try
            {
                // The comparison is exact and case-sensitive, so only "Y" turns on the login
                // restriction; any other value, including null, leaves loginsb empty.
                if (vIsBranchLogin == "Y")
                {
                    // Opens an IN subquery listing the branch codes assigned to the operator for
                    // this financial year; the parenthesis it opens is closed at the end of the
                    // fragment.
                    loginsb.AppendLine(string.Format(" and TBLCDSLLEDGER.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}'  and tblCdslInetuser.cOperator='{1}'    ", vFinancialyear, vLoginName));
                    if (vFirmnumber != 0)
                    {
                        // The firm filter has to sit inside the still-open subquery, which is why
                        // it is appended before the closing parenthesis.
                        loginsb.AppendLine(string.Format(" and tblCdslInetuser.nfirmnumber={0} ", vFirmnumber));
                    }
                    // Adds to the allowed list the sub-branches where the same operator has the
                    // login flag set to 'Y'.
                    loginsb.AppendLine(string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.cOperator='{0}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'    ", vLoginName));
                    if (vFirmnumber != 0)
                    {
                        loginsb.AppendLine(string.Format(" and TBLCDSLIESUBBRANCH.nfirmnumber={0}  ", vFirmnumber));
                    }
                    // Closes the IN subquery. This must come last so both firm filters stay inside
                    // it.
                    loginsb.AppendLine(string.Format(" ) "));
                }

                // DateTime equality compares the time part too, so both values must match exactly
                // for the single-pass shape to be used. Any difference sends execution to the
                // four-view shape below.
                if (vStartDate == vFromDate)
                {
                    // In this shape every row comes from the date range. Entry code 1 rows feed
                    // the opening columns nopdebit and nopcredit, and all other rows feed ndramt
                    // and ncramt. Only the opening credit sum wraps the amount in nvl.
                    sb.AppendLine("select TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber,TBLCDSLLEDGER.caccountcode as caccountcode,caccountname,TBLCDSLGENERALACCT.cbranchcode, TBLCDSLDPSTATUS.cdpstatusdescription as cdpstatus,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLMAST.cfamilycode,\r\n                    sum(decode(TBLCDSLLEDGER.nEntrycode, 1, TBLCDSLLEDGER.nledgerdebitamt, 0)) as nopdebit, \r\n                    Sum(decode(TBLCDSLLEDGER.nEntrycode, 1, nvl(nledgercreditamt, 0), 0)) as nopcredit, \r\n                     sum(decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgerdebitamt)) as ndramt,\r\n                    sum(decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgercreditamt)) as ncramt \r\n                  FROM TBLCDSLLEDGER, TBLCDSLGENERALACCT, TBLCDSLCOMPANY,TBLCDSLDPSTATUS,TBLCDSLCLMAST");

                    // The date string is written day/month/four-digit year to match the
                    // 'dd/mm/yyyy' mask that to_date uses. The range is inclusive at both ends.
                    sb.AppendLine(string.Format(" WHERE dledgerdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy")));
                    sb.AppendLine(string.Format(" AND dledgerdate <= to_date('{0}', 'dd/mm/yyyy') ", vToDate.ToString("dd/MM/yyyy")));
                    sb.AppendLine(string.Format("  and TBLCDSLLEDGER.cfinancialyear = '{0}' ", vFinancialyear));
                    if (!vINCLUDEBRANCHENTRY)
                    {
                        // Entry code 99 rows are left out unless the caller asks to include them.
                        // This is applied in every local ledger subquery of both shapes.
                        sb.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 ");
                    }
                    // The (+) markers are Oracle outer joins, so ledger accounts with no client
                    // master or status row still appear, with null client and status columns.
                    sb.AppendLine(" and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber\r\n                    AND TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber \r\n                    AND TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode \r\n                    and TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+)  \r\n                    and TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLMAST.cclientboid(+)  \r\n                    and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");

                    if (vFirmnumber != 0)
                    {
                        sb.AppendLine(string.Format(" and TBLCDSLLEDGER.nfirmnumber = {0} ", vFirmnumber));
                    }
                    if (!String.IsNullOrWhiteSpace(vBranchcode))
                    {
                        sb.AppendLine(string.Format(" and TBLCDSLLEDGER.cbranchcode = '{0}' ", vBranchcode));
                    }

                    if (vIsBranchLogin == "Y")
                    {
                        // Appends the branch-login IN clause, which filters on
                        // TBLCDSLLEDGER.cbranchcode.
                        sb.AppendLine(string.Format("{0}", loginsb.ToString()));
                    }

                    // Every non-aggregated column in the select list must appear here, or Oracle
                    // rejects the grouping.
                    sb.AppendLine(" group by TBLCDSLLEDGER.caccountcode, caccountname, TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber,TBLCDSLGENERALACCT.cbranchcode,TBLCDSLDPSTATUS.cdpstatusdescription ,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLMAST.cfamilycode ");
                    if (vEXCLUDENILBALANCE)
                    {
                        // Keeps only accounts whose total debit minus total credit is nonzero. For
                        // example, opening debit 500 plus period debit 200, minus opening credit
                        // 300 plus period credit 400, gives 0, so that account is dropped.
                        sb.AppendLine(" Having ((Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, TBLCDSLLEDGER.nledgerdebitamt, 0)) + Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgerdebitamt))) - (Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, nvl(nledgercreditamt, 0), 0)) + Sum(Decode(TBLCDSLLEDGER.nEntrycode, 1, 0, TBLCDSLLEDGER.nledgercreditamt)))) <> 0 ");
                    }

                    // UNION, rather than UNION ALL, also removes duplicate rows across the two
                    // arms. The linked side emits the fixed literals 1 and 2 for ndpid and
                    // nfirmnumber so that its columns line up with the local arm.
                    sb.AppendLine("   union      select 1 as ndpid,                                      \r\n       2 as nfirmnumber,\r\n       TBLNSDLLEDGER.caccountcode as caccountcode,\r\n       TBLNSDLCLIENT.cclientname as caccountname,\r\n       TBLNSDLCLIENT.cbranchcode,\r\n       TBLNSDLDPSTATUS.cdpstatusdescription as cdpstatus,\r\n       TBLNSDLCLIENT.cldclientcode,\r\n       TBLNSDLCLIENT.cfamilycode,\r\n       sum(decode(TBLNSDLLEDGER.nEntrycode,\r\n                  1,\r\n                  TBLNSDLLEDGER.nledgerdebitamt,\r\n                   0)) as nopdebit,\r\n        Sum(decode(TBLNSDLLEDGER.nEntrycode,\r\n                   1,\r\n                   nvl(TBLNSDLLEDGER.nledgercreditamt, 0),\r\n                   0)) as nopcredit,\r\n        sum(decode(TBLNSDLLEDGER.nEntrycode,\r\n                   1,\r\n                   0,\r\n                   TBLNSDLLEDGER.nledgerdebitamt)) as ndramt,\r\n        sum(decode(TBLNSDLLEDGER.nEntrycode,\r\n                   1,\r\n                   0,\r\n                   TBLNSDLLEDGER.nledgercreditamt)) as ncramt\r\n   FROM Tblnsledgerentries@dpnsdllink  TBLNSDLLEDGER,\r\n        Tblnsclientmaster@dpnsdllink   TBLNSDLCLIENT,\r\n        TBLNSDPSTATUSLOOKUP@dpnsdllink TBLNSDLDPSTATUS  ,TBLCDSLGENERALACCT,TBLNSCLIENTDETAILS@dpnsdllink TBLNSCLIENTDETAILS ");

                    sb.AppendLine(string.Format(" WHERE TBLNSDLLEDGER.dledgerdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy")));
                    sb.AppendLine(string.Format("   AND TBLNSDLLEDGER.dledgerdate <= to_date('{0}', 'dd/mm/yyyy') ", vToDate.ToString("dd/MM/yyyy")));
                    sb.AppendLine(string.Format("  and TBLNSDLLEDGER.cfinancialyear = '{0}' ", vFinancialyear));
                    // Matches the linked client to a local general account through trimmed codes
                    // (CCLIENTBOID against CCDSLNSDLCODE). TBLCDSLGENERALACCT is in the FROM list
                    // only for this join and for the firm filter below.
                    sb.AppendLine("   AND TBLNSDLLEDGER.nfirmnumber = TBLNSDLCLIENT.nfirmnumber\r\n    AND TBLNSDLLEDGER.caccountcode = TBLNSDLCLIENT.cclientboid\r\n    and TBLNSDLCLIENT.cclientstatus = TBLNSDLDPSTATUS.cdpstatus(+)\r\n    and TBLNSDLLEDGER.nfirmnumber = 2\r\n   and TBLNSDLCLIENT.nfirmnumber = TBLNSCLIENTDETAILS.nfirmnumber \r\n   and TBLNSDLCLIENT.CCLIENTBOID = TBLNSCLIENTDETAILS.CCLIENTBOID\r\n   and trim(TBLNSDLCLIENT.CCLIENTBOID) = trim(TBLCDSLGENERALACCT.CCDSLNSDLCODE) ");

                    if (vFirmnumber != 0)
                    {
                        // On this side the firm filter restricts the joined local general account,
                        // because the linked ledger firm is already pinned by the literal in the
                        // join clause above.
                        sb.AppendLine(string.Format("  and TBLCDSLGENERALACCT.nfirmnumber = '{0}' ", vFirmnumber));
                    }
                    if (!String.IsNullOrWhiteSpace(vBranchcode))
                    {
                        sb.AppendLine(string.Format(" and TBLNSDLCLIENT.cbranchcode = '{0}' ", vBranchcode));
                    }
                    if (vIsBranchLogin == "Y")
                    {
                        // Reuses the login fragment but rewrites its column so the restriction
                        // applies to the linked client's branch. loginsb names
                        // TBLCDSLLEDGER.cbranchcode only once, so only one occurrence changes.
                        sb.AppendLine(loginsb.ToString().Replace("TBLCDSLLEDGER.cbranchcode", "TBLNSDLCLIENT.cbranchcode"));
                    }
                    sb.AppendLine("group by TBLNSDLLEDGER.caccountcode,\r\n           TBLNSDLCLIENT.cclientname,\r\n           TBLNSDLCLIENT.cbranchcode,\r\n           TBLNSDLDPSTATUS.cdpstatusdescription,\r\n           TBLNSDLCLIENT.cldclientcode,\r\n           TBLNSDLCLIENT.cfamilycode ");

                    // Sort order 0 sorts by name and then code; any other value sorts by code and
                    // then name. The ORDER BY applies to the whole UNION result and uses the
                    // column names from the first select.
                    if (vSORTORDER == 0)
                    {
                        sb.AppendLine(" Order by ndpid, CACCOUNTNAME, cACCOUNTCODE ");
                    }
                    else
                    {
                        sb.AppendLine(" Order by ndpid,  cACCOUNTCODE,CACCOUNTNAME ");
                    }


                }
                else
                {
                    // This shape drives from TBLCDSLGENERALACCT, so an account with no ledger rows
                    // still produces a row, with its four totals turned into 0 by nvl. The HAVING
                    // below decides whether that row is kept.
                    sb.AppendLine("select TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber,TBLCDSLGENERALACCT.caccountcode as caccountcode,caccountname,TBLCDSLGENERALACCT.cbranchcode,TBLCDSLDPSTATUS.cdpstatusdescription as cdpstatus,TBLCDSLCLMAST.cldclientcode, TBLCDSLCLMAST.cfamilycode, ");
                    sb.AppendLine("nvl(opdr1.totamt, 0) as nopdebit,nvl(opcr1.totamt, 0) as nopcredit, ");
                    sb.AppendLine("nvl(dr1.totamt, 0) as ndramt,nvl(cr1.totamt, 0) As ncramt ");

                    sb.AppendLine(" FROM TBLCDSLGENERALACCT, ");

                    // opdr1 sums debits dated before the from date within the financial year.
                    // Entry code does not separate rows here, so entry code 1 rows before the from
                    // date count in the opening total like any other row.
                    sb.AppendLine("(select TBLCDSLLEDGER.caccountcode, sum(nvl(nledgerdebitamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                    sb.AppendLine(" from TBLCDSLLEDGER  ");
                    sb.AppendLine(string.Format(" where TBLCDSLLEDGER.cfinancialyear = '{0}' ", vFinancialyear));

                    if (vFirmnumber != 0)
                    {
                        sb.AppendLine(string.Format(" and TBLCDSLLEDGER.nfirmnumber = {0} ", vFirmnumber));
                    }

                    if (!vINCLUDEBRANCHENTRY)
                    {
                        sb.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 ");
                    }
                    // This is a strict less-than, so a row dated on the from date counts as a
                    // period row and not as an opening row.
                    sb.AppendLine(string.Format(" and dledgerdate < to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy")));

                    if (!String.IsNullOrWhiteSpace(vBranchcode))
                    {
                        sb.AppendLine(string.Format(" and TBLCDSLLEDGER.cbranchcode = '{0}' ", vBranchcode));
                    }
                    if (vIsBranchLogin == "Y")
                    {
                        sb.AppendLine(string.Format("{0}", loginsb.ToString()));
                    }

                    sb.AppendLine(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLLEDGER.nfirmnumber ) opdr1, ");

                    // opcr1 mirrors opdr1 for credits and applies the same filters, so opening
                    // debit and credit are taken from the same set of rows.
                    sb.AppendLine(" (select TBLCDSLLEDGER.caccountcode, sum(nvl(nledgercreditamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                    sb.AppendLine(" from TBLCDSLLEDGER  ");
                    sb.AppendLine(string.Format(" where TBLCDSLLEDGER.cfinancialyear = '{0}' ", vFinancialyear));
                    if (vFirmnumber != 0)
                    {
                        sb.AppendLine(string.Format(" and TBLCDSLLEDGER.nfirmnumber = {0} ", vFirmnumber));
                    }
                    sb.AppendLine(string.Format(" and dledgerdate < to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy")));
                    if (!vINCLUDEBRANCHENTRY)
                    {
                        sb.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 ");
                    }

                    if (!String.IsNullOrWhiteSpace(vBranchcode))
                    {
                        sb.AppendLine(string.Format(" and TBLCDSLLEDGER.cbranchcode = '{0}' ", vBranchcode));
                    }

                    if (vIsBranchLogin == "Y")
                    {
                        sb.AppendLine(string.Format("{0}", loginsb.ToString()));
                    }

                    sb.AppendLine(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLLEDGER.nfirmnumber ) opcr1, ");

                    // dr1 sums debits from the from date through the to date inclusive. cr1 below
                    // does the same for credits.
                    sb.AppendLine(" (select TBLCDSLLEDGER.caccountcode, sum(nvl(nledgerdebitamt, 0)) as totamt,TBLCDSLLEDGER.nfirmnumber ");
                    sb.AppendLine(" from TBLCDSLLEDGER  ");
                    sb.AppendLine(string.Format(" where TBLCDSLLEDGER.cfinancialyear = '{0}' ", vFinancialyear));
                    if (vFirmnumber != 0)
                    {
                        sb.AppendLine(string.Format(" and TBLCDSLLEDGER.nfirmnumber = {0} ", vFirmnumber));
                    }


                    sb.AppendLine(string.Format(" and (dledgerdate >= to_date('{0}', 'dd/mm/yyyy') and  dledgerdate <= to_date('{1}', 'dd/mm/yyyy')) ", vFromDate.ToString("dd/MM/yyyy"), vToDate.ToString("dd/MM/yyyy")));
                    if (!vINCLUDEBRANCHENTRY)
                    {
                        sb.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 ");
                    }
                    if (!String.IsNullOrWhiteSpace(vBranchcode))
                    {
                        sb.AppendLine(string.Format(" and TBLCDSLLEDGER.cbranchcode = '{0}' ", vBranchcode));
                    }
                    if (vIsBranchLogin == "Y")
                    {
                        sb.AppendLine(string.Format("{0}", loginsb.ToString()));
                    }
                    sb.AppendLine(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLLEDGER.nfirmnumber ) dr1, ");

                    sb.AppendLine(" (select TBLCDSLLEDGER.caccountcode, sum(nvl(nledgercreditamt, 0)) as totamt, TBLCDSLLEDGER.nfirmnumber ");
                    sb.AppendLine(" from TBLCDSLLEDGER ");
                    sb.AppendLine(string.Format(" where TBLCDSLLEDGER.cfinancialyear = '{0}' ", vFinancialyear));
                    if (vFirmnumber != 0)
                    {
                        sb.AppendLine(string.Format(" and TBLCDSLLEDGER.nfirmnumber = {0} ", vFirmnumber));
                    }

                    sb.AppendLine(string.Format(" and (dledgerdate >= to_date('{0}', 'dd/mm/yyyy') and  dledgerdate <= to_date('{1}', 'dd/mm/yyyy')) ", vFromDate.ToString("dd/MM/yyyy"), vToDate.ToString("dd/MM/yyyy")));
                    if (!vINCLUDEBRANCHENTRY)
                    {
                        sb.AppendLine(" and TBLCDSLLEDGER.nentrycode<>99 ");
                    }

                    if (!String.IsNullOrWhiteSpace(vBranchcode))
                    {
                        sb.AppendLine(string.Format(" and TBLCDSLLEDGER.cbranchcode = '{0}' ", vBranchcode));
                    }

                    if (vIsBranchLogin == "Y")
                    {
                        sb.AppendLine(string.Format("{0}", loginsb.ToString()));
                    }

                    sb.AppendLine(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLLEDGER.nfirmnumber ) cr1, ");
                    // The outer FROM list continues after the four inline views, which is why each
                    // view alias above ends with a comma.
                    sb.AppendLine("  TBLCDSLCOMPANY,TBLCDSLDPSTATUS,TBLCDSLCLMAST ");
                    sb.AppendLine(string.Format(" WHERE "));
                    // The optional firm predicate carries its own trailing "and". It must be
                    // appended right after WHERE because the next join line has no leading "and".
                    if (vFirmnumber != 0)
                    {
                        sb.AppendLine(string.Format("  TBLCDSLGENERALACCT.nfirmnumber = {0} and ", vFirmnumber));
                    }
                    sb.AppendLine("  TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                    // Each view is outer-joined on both account code and firm number. A missing
                    // view row leaves its totamt null, which nvl in the select list turns into 0.
                    sb.AppendLine(" and TBLCDSLGENERALACCT.caccountcode = opdr1.caccountcode(+) ");
                    sb.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = opdr1.nfirmnumber(+) ");
                    sb.AppendLine(" and TBLCDSLGENERALACCT.caccountcode = opcr1.caccountcode(+) ");
                    sb.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = opcr1.nfirmnumber(+) ");
                    sb.AppendLine(" and TBLCDSLGENERALACCT.caccountcode = dr1.caccountcode(+) ");
                    sb.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = dr1.nfirmnumber(+) ");
                    sb.AppendLine(" and TBLCDSLGENERALACCT.caccountcode = cr1.caccountcode(+) ");
                    sb.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = cr1.nfirmnumber(+) ");
                    sb.AppendLine(" and TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+)  ");
                    sb.AppendLine(" and TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLMAST.cclientboid(+)  ");
                    sb.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+)           ");

                    // The totamt columns are grouped because they are selected without
                    // aggregation. Each account meets at most one row per view, since every view
                    // is grouped by account and firm.
                    sb.AppendLine(" group by TBLCDSLGENERALACCT.caccountcode,caccountname,TBLCDSLGENERALACCT.cbranchcode,TBLCDSLCOMPANY.ndpid,TBLCDSLCOMPANY.nfirmnumber,opdr1.totamt,opcr1.totamt,dr1.totamt,cr1.totamt,TBLCDSLDPSTATUS.cdpstatusdescription ,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLMAST.cfamilycode  ");

                    if (vEXCLUDENILBALANCE)
                    {
                        // Keeps rows whose opening plus period debit differs from opening plus
                        // period credit. For example, 100 + 50 debit against 0 + 150 credit gives
                        // 0, so the row is dropped.
                        sb.AppendLine(" having (sum(nvl(opdr1.totamt,0)+nvl(dr1.totamt,0))-(nvl(opcr1.totamt,0)+nvl(cr1.totamt,0))) <> 0  ");
                    }
                    else
                    {
                        // Without the nil-balance filter, only rows where all four totals are zero
                        // or missing are dropped. Rows that are active but balanced are kept.
                        sb.AppendLine(" having (nvl(opdr1.totamt, 0)<>0 or nvl(opcr1.totamt, 0) <>0 or nvl(dr1.totamt, 0)<>0 or nvl(cr1.totamt, 0) <>0 )  ");
                    }

                    sb.AppendLine("   union                                                                                             ");
                    sb.AppendLine(" select 1 as  ndpid,                                                                                 ");
                    sb.AppendLine("        2 as nfirmnumber,                                                                            ");
                    sb.AppendLine("        TBLNSDLCLIENT.CCLIENTBOID as caccountcode,                                                   ");
                    sb.AppendLine("        TBLNSDLCLIENT.cclientname as caccountname,                                                   ");
                    sb.AppendLine("        TBLNSDLCLIENT.cbranchcode,                                                                   ");
                    sb.AppendLine("        TBLNSDLDPSTATUS.cdpstatusdescription as cdpstatus,                                           ");
                    sb.AppendLine("        TBLNSDLCLIENT.cldclientcode,                                                                 ");
                    sb.AppendLine("        TBLNSDLCLIENT.cfamilycode,                                                                   ");
                    sb.AppendLine("        nvl(opdr1.totamt, 0) as nopdebit,                                                            ");
                    sb.AppendLine("        nvl(opcr1.totamt, 0) as nopcredit,                                                           ");
                    sb.AppendLine("        nvl(dr1.totamt, 0) as ndramt,                                                                ");
                    sb.AppendLine("        nvl(cr1.totamt, 0) As ncramt                                                                 ");
                    sb.AppendLine("   FROM                                                                                              ");
                    // The linked side builds the same four views over the remote ledger, each
                    // pinned to the same fixed firm literal. These views apply no entry-code 99
                    // exclusion and no branch filter; the branch is filtered later on the client
                    // row.
                    sb.AppendLine("        (select TBLNSDLLEDGER.caccountcode,                                                          ");
                    sb.AppendLine("                sum(nvl(nledgerdebitamt, 0)) as totamt,                                              ");
                    sb.AppendLine("                TBLNSDLLEDGER.nfirmnumber                                                            ");
                    sb.AppendLine("           from Tblnsledgerentries@dpnsdllink TBLNSDLLEDGER                                          ");
                    // AppendFormat adds no line break, so the text that follows relies on its own
                    // leading spaces to keep the SQL tokens separated.
                    sb.AppendFormat("          where TBLNSDLLEDGER.cfinancialyear = '{0}' ", vFinancialyear);
                    sb.AppendLine("            and TBLNSDLLEDGER.nfirmnumber = 2                                                        ");
                    sb.AppendFormat("            and dledgerdate < to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                    sb.AppendLine("          group by TBLNSDLLEDGER.caccountcode, TBLNSDLLEDGER.nfirmnumber) opdr1,                     ");
                    sb.AppendLine("        (select TBLNSDLLEDGER.caccountcode,                                                          ");
                    sb.AppendLine("                sum(nvl(nledgercreditamt, 0)) as totamt,                                             ");
                    sb.AppendLine("                TBLNSDLLEDGER.nfirmnumber                                                            ");
                    sb.AppendLine("           from Tblnsledgerentries@dpnsdllink TBLNSDLLEDGER                                          ");
                    sb.AppendFormat("          where TBLNSDLLEDGER.cfinancialyear = '{0}' ", vFinancialyear);
                    sb.AppendLine("            and TBLNSDLLEDGER.nfirmnumber = 2                                                        ");
                    sb.AppendFormat("            and dledgerdate < to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                    sb.AppendLine("          group by TBLNSDLLEDGER.caccountcode, TBLNSDLLEDGER.nfirmnumber) opcr1,                     ");
                    sb.AppendLine("        (select TBLNSDLLEDGER.caccountcode,                                                          ");
                    sb.AppendLine("                sum(nvl(nledgerdebitamt, 0)) as totamt,                                              ");
                    sb.AppendLine("                TBLNSDLLEDGER.nfirmnumber                                                            ");
                    sb.AppendLine("           from Tblnsledgerentries@dpnsdllink TBLNSDLLEDGER                                          ");
                    sb.AppendFormat("          where TBLNSDLLEDGER.cfinancialyear = '{0}' ", vFinancialyear);
                    sb.AppendLine("            and TBLNSDLLEDGER.nfirmnumber = 2                                                        ");


                    // The period range is written across two AppendFormat calls that together form
                    // one parenthesised condition: from date through to date inclusive.
                    sb.AppendFormat("            and (dledgerdate >= to_date('{0}', 'dd/mm/yyyy') and ", vFromDate.ToString("dd/MM/yyyy"));
                    sb.AppendFormat("                dledgerdate <= to_date('{0}', 'dd/mm/yyyy')) ", vToDate.ToString("dd/MM/yyyy"));

                    sb.AppendLine("          group by TBLNSDLLEDGER.caccountcode, TBLNSDLLEDGER.nfirmnumber) dr1,                       ");
                    sb.AppendLine("        (select TBLNSDLLEDGER.caccountcode,                                                          ");
                    sb.AppendLine("                sum(nvl(nledgercreditamt, 0)) as totamt,                                             ");
                    sb.AppendLine("                TBLNSDLLEDGER.nfirmnumber                                                            ");
                    sb.AppendLine("           from Tblnsledgerentries@dpnsdllink TBLNSDLLEDGER                                          ");
                    sb.AppendFormat("          where TBLNSDLLEDGER.cfinancialyear = '{0}' ", vFinancialyear);
                    sb.AppendLine("            and TBLNSDLLEDGER.nfirmnumber = 2                                                        ");

                    sb.AppendFormat("            and (dledgerdate >= to_date('{0}', 'dd/mm/yyyy') and  ", vFromDate.ToString("dd/MM/yyyy"));
                    sb.AppendFormat("                dledgerdate <= to_date('{0}', 'dd/mm/yyyy'))  ", vToDate.ToString("dd/MM/yyyy"));

                    sb.AppendLine("          group by TBLNSDLLEDGER.caccountcode, TBLNSDLLEDGER.nfirmnumber) cr1,                       ");
                    sb.AppendLine("        TBLNSDPSTATUSLOOKUP@dpnsdllink TBLNSDLDPSTATUS,                                              ");
                    // tblcdslcldetails is joined only by trimmed citpannumber values, so a linked
                    // client appears only if a local client detail row has a matching value.
                    sb.AppendLine("        Tblnsclientmaster@dpnsdllink TBLNSDLCLIENT,TBLNSCLIENTDETAILS@dpnsdllink TBLNSCLIENTDETAILS  ,tblcdslcldetails ");
                    sb.AppendLine("  WHERE TBLNSDLCLIENT.nfirmnumber = 2                                                                 ");
                    // Here the linked client master drives the outer joins, so clients with no
                    // ledger activity in either period still produce a row before the HAVING
                    // filter.
                    sb.AppendLine("    and TBLNSDLCLIENT.CCLIENTBOID = opdr1.caccountcode(+)                                             ");
                    sb.AppendLine("    and TBLNSDLCLIENT.nfirmnumber = opdr1.nfirmnumber(+)                                              ");
                    sb.AppendLine("    and TBLNSDLCLIENT.CCLIENTBOID = opcr1.caccountcode(+)                                             ");
                    sb.AppendLine("    and TBLNSDLCLIENT.nfirmnumber = opcr1.nfirmnumber(+)                                              ");
                    sb.AppendLine("    and TBLNSDLCLIENT.CCLIENTBOID = dr1.caccountcode(+)                                               ");
                    sb.AppendLine("    and TBLNSDLCLIENT.nfirmnumber = dr1.nfirmnumber(+)                                                ");
                    sb.AppendLine("    and TBLNSDLCLIENT.CCLIENTBOID = cr1.caccountcode(+)                                               ");
                    sb.AppendLine("    and TBLNSDLCLIENT.nfirmnumber = cr1.nfirmnumber(+)                                                ");
                    sb.AppendLine("    and TBLNSDLCLIENT.cclientstatus = TBLNSDLDPSTATUS.cdpstatus(+)                                    ");
                    if (!String.IsNullOrWhiteSpace(vBranchcode))
                    {
                        sb.AppendLine(string.Format(" and TBLNSDLCLIENT.cbranchcode = '{0}' ", vBranchcode));
                    }
                    if (vIsBranchLogin == "Y")
                    {
                        // The same column rewrite as in the first shape, so the login restriction
                        // applies to the linked client's branch.
                        sb.AppendLine(loginsb.ToString().Replace("TBLCDSLLEDGER.cbranchcode", "TBLNSDLCLIENT.cbranchcode"));
                    }
                    if (vFirmnumber != 0)
                    {
                        // The firm filter on this side restricts the local client-detail rows used
                        // for the citpannumber match.
                        sb.AppendFormat("     and tblcdslcldetails.nfirmnumber= {0} ", vFirmnumber);
                    }
                    sb.AppendLine("      and trim(tblcdslcldetails.citpannumber)=trim(TBLNSCLIENTDETAILS.CITPANNUMBER)                   ");
                    sb.AppendLine("     and TBLNSDLCLIENT.nfirmnumber = TBLNSCLIENTDETAILS.nfirmnumber         ");
                    sb.AppendLine("    and TBLNSDLCLIENT.CCLIENTBOID = TBLNSCLIENTDETAILS.CCLIENTBOID          ");
                    sb.AppendLine("  group by TBLNSDLCLIENT.CCLIENTBOID,                                       ");
                    sb.AppendLine("           TBLNSDLCLIENT.cclientname,                                       ");
                    sb.AppendLine("           TBLNSDLCLIENT.cbranchcode,                                       ");
                    sb.AppendLine("           opdr1.totamt,                                                    ");
                    sb.AppendLine("           opcr1.totamt,                                                    ");
                    sb.AppendLine("           dr1.totamt,                                                      ");
                    sb.AppendLine("           cr1.totamt,                                                      ");
                    sb.AppendLine("           TBLNSDLDPSTATUS.cdpstatusdescription,                            ");
                    sb.AppendLine("           TBLNSDLCLIENT.cldclientcode,                                     ");
                    sb.AppendLine("           TBLNSDLCLIENT.cfamilycode                                        ");

                    // The linked arm always drops rows where all four totals are zero or missing,
                    // whatever vEXCLUDENILBALANCE says. That flag only changes the local arm's
                    // HAVING.
                    sb.AppendLine("  having(nvl(opdr1.totamt, 0) <> 0 or nvl(opcr1.totamt, 0) <> 0 or nvl(dr1.totamt, 0) <> 0 or nvl(cr1.totamt, 0) <> 0)  ");

                    if (vSORTORDER == 0)
                    {
                        sb.AppendLine(" Order by ndpid, CACCOUNTNAME, cACCOUNTCODE ");
                    }
                    else
                    {
                        sb.AppendLine(" Order by ndpid,  cACCOUNTCODE,CACCOUNTNAME ");
                    }
                }



                // lcErrorMessage is a ref parameter, so the caller receives the generated query
                // prefixed with "OK" even though the call succeeds.
                lcErrorMessage = "OK    " + sb.ToString();
                // ExecuteDataTable receives the completed text, and its DataTable is returned
                // unchanged.
                return ExecuteDataTable(sb.ToString());
            }
            catch (Exception ex)
            {
                // The message carries the query text and the stack trace. Because the parameter is
                // by ref, the caller sees it even though the exception propagates.
                lcErrorMessage = "Error : Query : " + sb.ToString() + " " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    // With lbReturnError set, the query text is appended a second time after a
                    // line break.
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + sb.ToString();
                }

                // A bare throw rethrows the original exception with its stack intact, so callers
                // must handle the failure themselves.
                throw;
            }
        }
        #endregion
    }
}
