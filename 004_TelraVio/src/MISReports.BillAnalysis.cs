/*
 * Builds two Oracle queries over TBLCDSLBILLSUMMARY for a firm and date range and runs them
 * through ExecuteDataTable. One counts and sums bills per amount band with each band's share of
 * the totals; the other lists the bills of one band. The zoom method picks its band by matching
 * the cminlimit and cmaxlimit text that the summary returns, so the labels and amount tests in
 * both methods must stay identical. Both methods can limit clients to the operator's branches and
 * quote text inputs with QuoteSqlText. Both set lcErrorMessage to "OK" or to the stack trace, and
 * both rethrow errors.
 */
using Ionic.Zip;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Net.Http;
using System.Text;


namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, so O'Brien
        /// becomes O''Brien. A null value comes back as null, and string.Format then writes it as
        /// an empty string, giving cOperator=''.
        /// </summary>
        private static string QuoteSqlText(string vValue)
        {
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        /// <summary>
        /// Returns one row per amount band that holds at least one bill: the band labels, the bill
        /// count, the count share in percent, the amount sum, the amount share in percent and the
        /// band number nflag. The query has two WITH subqueries, tbltempbillsum for the totals and
        /// tbltempbilldetails for the banded bills, joined in a final grouped select. Both
        /// subqueries must carry the same firm, date and branch filters, or the percentages are
        /// taken against a different base.
        /// </summary>
        public DataTable GetDataForBillanalysis(long vFirmnumber,DateTime vFromdate , DateTime vTodate, Boolean vIsBranchlogin, string vFinancialyear, string vUsername,
               ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = new StringBuilder();
            // Both text inputs are quoted before the try, and only the branch clauses use them.
            // The firm number is a long and the dates are formatted, so they need no quoting.
            vFinancialyear = QuoteSqlText(vFinancialyear);
            vUsername = QuoteSqlText(vUsername);

            try
            {

                // AppendLine adds a line break after each piece, while the branch clauses use
                // AppendFormat and rely on the next piece starting with a space.
                lcQuery.AppendLine("  with tbltempbillsum as ");
                // Single-row totals over every bill of the firm in the range, with no amount band.
                // A bill that matches no band below, such as one with a negative amount, still
                // counts here.
                lcQuery.AppendLine(" (select count(*) as ntotcont,sum(nbillamount) as ntotbill from TBLCDSLBILLSUMMARY ");
                lcQuery.AppendLine(string.Format(" Where NFIRMNUMBER = {0} ", vFirmnumber));
                // Dates are written as dd/MM/yyyy to match the TO_DATE mask, so any time of day on
                // vFromdate or vTodate is dropped.
                lcQuery.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.DBILLDATE >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcQuery.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.DBILLDATE <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                // For a branch login, keeps only bills whose client's branch code the operator has
                // in tblCdslInetuser for the financial year, or in TBLCDSLIESUBBRANCH with
                // Callowdplogin 'Y'. The closing "))" ends both the IN list and the EXISTS, and
                // the same clause is repeated in every subquery below.
                if (vIsBranchlogin)
                {
                    lcQuery.AppendFormat(" and exists (select 'x' from TBLCDSLCLMAST where TBLCDSLBILLSUMMARY.Nfirmnumber = TBLCDSLCLMAST.nfirmnumber  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lcQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode in (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    " , vFinancialyear, vFirmnumber, vUsername);
                    lcQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  )) ", vFirmnumber, vUsername);
                }
                lcQuery.AppendLine("   ), ");
                // One UNION ALL branch per band. Each branch repeats the firm, date and branch
                // filters, adds its own amount test and tags its rows with text limits and a band
                // number nflag from 1 to 7.
                lcQuery.AppendLine(" tbltempbilldetails as  ");
                lcQuery.AppendLine(" ( ");
                // The limits are text labels only, and the amount test decides the band: 10.50
                // passes NBILLAMOUNT > 10 and lands in the band labelled 11.00 to 50.00.
                lcQuery.AppendLine(" Select  '0.00' as cminlimit,'10.00' as cmaxlimit,  ");
                lcQuery.AppendLine(" NBILLAMOUNT,TBLCDSLBILLSUMMARY.DBILLDATE,1 as nflag ");
                lcQuery.AppendLine(" From TBLCDSLBILLSUMMARY ");
                lcQuery.AppendLine(string.Format(" Where NFIRMNUMBER = {0} ", vFirmnumber));
                lcQuery.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.DBILLDATE >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcQuery.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.DBILLDATE <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                // Only the first band includes its lower bound, so a zero bill is counted here;
                // negative amounts match none of the seven bands.
                lcQuery.AppendLine(" and ( NBILLAMOUNT >= 0 and NBILLAMOUNT  <= 10) ");
                if (vIsBranchlogin)
                {
                    lcQuery.AppendFormat(" and exists (select 'x' from TBLCDSLCLMAST where TBLCDSLBILLSUMMARY.Nfirmnumber = TBLCDSLCLMAST.nfirmnumber  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lcQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode in (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                    lcQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  )) ", vFirmnumber, vUsername);
                }
                lcQuery.AppendLine(" union all ");
                lcQuery.AppendLine(" Select '11.00' as cminlimit,'50.00' as cmaxlimit, ");
                lcQuery.AppendLine(" NBILLAMOUNT,TBLCDSLBILLSUMMARY.DBILLDATE,2 as nflag ");
                lcQuery.AppendLine(" From TBLCDSLBILLSUMMARY ");
                lcQuery.AppendLine(string.Format(" Where NFIRMNUMBER = {0} ", vFirmnumber));
                lcQuery.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.DBILLDATE >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcQuery.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.DBILLDATE <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                // Every band after the first excludes its lower bound and includes its upper one,
                // so the ranges do not overlap and each bill is counted in one band at most.
                lcQuery.AppendLine(" and (TBLCDSLBILLSUMMARY.NBILLAMOUNT > 10 And TBLCDSLBILLSUMMARY.NBILLAMOUNT <= 50 ) ");
                if (vIsBranchlogin)
                {
                    lcQuery.AppendFormat(" and exists (select 'x' from TBLCDSLCLMAST where TBLCDSLBILLSUMMARY.Nfirmnumber = TBLCDSLCLMAST.nfirmnumber  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lcQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode in (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                    lcQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  )) ", vFirmnumber, vUsername);
                }
                lcQuery.AppendLine(" union all ");
                lcQuery.AppendLine(" Select '51.00' as cminlimit,'100.00' as cmaxlimit, ");
                lcQuery.AppendLine(" NBILLAMOUNT,TBLCDSLBILLSUMMARY.DBILLDATE,3 as nflag ");
                lcQuery.AppendLine(" From TBLCDSLBILLSUMMARY ");
                lcQuery.AppendLine(string.Format(" Where NFIRMNUMBER = {0} ", vFirmnumber));
                lcQuery.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.DBILLDATE >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcQuery.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.DBILLDATE <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                lcQuery.AppendLine(" and (TBLCDSLBILLSUMMARY.NBILLAMOUNT > 50 And TBLCDSLBILLSUMMARY.NBILLAMOUNT <= 100 ) ");
                if (vIsBranchlogin)
                {
                    lcQuery.AppendFormat(" and exists (select 'x' from TBLCDSLCLMAST where TBLCDSLBILLSUMMARY.Nfirmnumber = TBLCDSLCLMAST.nfirmnumber  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lcQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode in (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                    lcQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  )) ", vFirmnumber, vUsername);
                }
                lcQuery.AppendLine(" union all ");
                lcQuery.AppendLine(" Select '101.00' as cminlimit,'200.00' as cmaxlimit, ");
                lcQuery.AppendLine(" NBILLAMOUNT,TBLCDSLBILLSUMMARY.DBILLDATE,4 as nflag ");
                lcQuery.AppendLine(" From TBLCDSLBILLSUMMARY ");
                lcQuery.AppendLine(string.Format(" Where NFIRMNUMBER = {0} ", vFirmnumber));
                lcQuery.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.DBILLDATE >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcQuery.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.DBILLDATE <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                lcQuery.AppendLine(" and (TBLCDSLBILLSUMMARY.NBILLAMOUNT > 100 And TBLCDSLBILLSUMMARY.NBILLAMOUNT <= 200 ) ");
                if (vIsBranchlogin)
                {
                    lcQuery.AppendFormat(" and exists (select 'x' from TBLCDSLCLMAST where TBLCDSLBILLSUMMARY.Nfirmnumber = TBLCDSLCLMAST.nfirmnumber  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lcQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode in (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                    lcQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  )) ", vFirmnumber, vUsername);
                }
                lcQuery.AppendLine(" union all ");
                lcQuery.AppendLine(" Select '201.00' as cminlimit,'500.00' as cmaxlimit, ");
                lcQuery.AppendLine(" NBILLAMOUNT,TBLCDSLBILLSUMMARY.DBILLDATE,5 as nflag ");
                lcQuery.AppendLine(" From TBLCDSLBILLSUMMARY ");
                lcQuery.AppendLine(string.Format(" Where NFIRMNUMBER = {0} ", vFirmnumber));
                lcQuery.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.DBILLDATE >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcQuery.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.DBILLDATE <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                lcQuery.AppendLine(" and (TBLCDSLBILLSUMMARY.NBILLAMOUNT > 200 And TBLCDSLBILLSUMMARY.NBILLAMOUNT <= 500 ) ");
                if (vIsBranchlogin)
                {
                    lcQuery.AppendFormat(" and exists (select 'x' from TBLCDSLCLMAST where TBLCDSLBILLSUMMARY.Nfirmnumber = TBLCDSLCLMAST.nfirmnumber  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lcQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode in (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                    lcQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  )) ", vFirmnumber, vUsername);
                }
                lcQuery.AppendLine(" union all ");
                lcQuery.AppendLine(" Select '501.00' as cminlimit,'1000.00' as cmaxlimit, ");
                lcQuery.AppendLine(" NBILLAMOUNT,TBLCDSLBILLSUMMARY.DBILLDATE ,6 as nflag ");
                lcQuery.AppendLine(" From TBLCDSLBILLSUMMARY ");
                lcQuery.AppendLine(string.Format(" Where NFIRMNUMBER = {0} ", vFirmnumber));
                lcQuery.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.DBILLDATE >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcQuery.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.DBILLDATE <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                lcQuery.AppendLine(" and (TBLCDSLBILLSUMMARY.NBILLAMOUNT > 500 And TBLCDSLBILLSUMMARY.NBILLAMOUNT <= 1000 ) ");
                if (vIsBranchlogin)
                {
                    lcQuery.AppendFormat(" and exists (select 'x' from TBLCDSLCLMAST where TBLCDSLBILLSUMMARY.Nfirmnumber = TBLCDSLCLMAST.nfirmnumber  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lcQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode in (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                    lcQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  )) ", vFirmnumber, vUsername);
                }
                lcQuery.AppendLine(" union all ");
                // The last band has no upper limit, and its cmaxlimit is the text "and Above",
                // which GetDataForBillanalysiszoom matches literally.
                lcQuery.AppendLine(" Select '1001.00' as cminlimit,'and Above' as cmaxlimit, ");
                lcQuery.AppendLine(" NBILLAMOUNT,TBLCDSLBILLSUMMARY.DBILLDATE,7 as nflag ");
                lcQuery.AppendLine(" From TBLCDSLBILLSUMMARY ");
                lcQuery.AppendLine(string.Format(" Where NFIRMNUMBER = {0} ", vFirmnumber));
                lcQuery.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.DBILLDATE >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcQuery.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.DBILLDATE <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                lcQuery.AppendLine(" and (TBLCDSLBILLSUMMARY.NBILLAMOUNT > 1000 ) ");
                if (vIsBranchlogin)
                {
                    lcQuery.AppendFormat(" and exists (select 'x' from TBLCDSLCLMAST where TBLCDSLBILLSUMMARY.Nfirmnumber = TBLCDSLCLMAST.nfirmnumber  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lcQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode in (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                    lcQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  )) ", vFirmnumber, vUsername);
                }

                lcQuery.AppendLine(" ) ");

                // tbltempbillsum has one row, so the comma join pairs it with every banded bill;
                // min() only lifts its totals into the grouped select.
                lcQuery.AppendLine(" Select tbltempbilldetails.cminlimit,tbltempbilldetails.cmaxlimit, ");
                // Count share in percent to two places: 25 bills in a band out of 200 gives
                // round(25*100/200,2) = 12.5. When the range holds no bill, tbltempbilldetails is
                // empty and no row is returned, so ntotcont is never divided into.
                lcQuery.AppendLine(" count(*) as nbillcount,round( (count(*) * 100/min(tbltempbillsum.ntotcont)),2)  as nbillavg, ");
                // Amount share works the same way: a band sum of 1250 out of a total of 5000 gives
                // 25.
                lcQuery.AppendLine(" sum(NBILLAMOUNT) as nbillsum ,round((sum(NBILLAMOUNT)* 100/min(tbltempbillsum.ntotbill)),2) as nbillsumavg, ");
                lcQuery.AppendLine(" nflag ");
                lcQuery.AppendLine(" From tbltempbilldetails,tbltempbillsum ");
                lcQuery.AppendLine(" Where  ");
                lcQuery.AppendLine(string.Format(" tbltempbilldetails.DBILLDATE >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcQuery.AppendLine(string.Format(" And tbltempbilldetails.DBILLDATE <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                // Grouping by both labels and nflag gives one row per band, and a band with no
                // bills has no row rather than a zero row.
                lcQuery.AppendLine(" group by tbltempbilldetails.cminlimit,tbltempbilldetails.cmaxlimit,nflag ");
                // nflag puts the bands in ascending amount order, which sorting the label text
                // would not do, since '101.00' sorts before '11.00'.
                lcQuery.AppendLine(" order by tbltempbilldetails.nflag ");
            

            // Set before the call, so an exception from ExecuteDataTable replaces it in the catch.
            lcErrorMessage = "OK";
                return ExecuteDataTable(lcQuery.ToString());

            }
            catch (Exception ex)
            {

                // Only the stack trace is recorded, not the exception message.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                // With lbReturnError set, the generated SQL is added to the message so the failing
                // text can be read.
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                // The exception still reaches the caller after lcErrorMessage is set, so callers
                // get both.
                throw;
            }
            finally
            {
            }

        }

        /// <summary>
        /// Lists each bill of the firm in the range with its BO id, client name, bill number,
        /// amount and date, for the band named by cminlimit and cmaxlimit. The pair is compared
        /// with the exact label strings that GetDataForBillanalysis returns. A pair that matches
        /// none adds no amount test, so every bill in the range is listed.
        /// </summary>
        public DataTable GetDataForBillanalysiszoom(long vFirmnumber, string cminlimit, string cmaxlimit, DateTime vFromdate, DateTime vTodate, bool vIsBranchlogin, string vFinancialyear, string vUsername,
               ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = new StringBuilder();
            vFinancialyear = QuoteSqlText(vFinancialyear);
            vUsername = QuoteSqlText(vUsername);

            try
            {



                lcQuery.AppendLine(" Select TBLCDSLBILLSUMMARY.cclientboid,TBLCDSLCLMAST.cclientname ,TBLCDSLBILLSUMMARY.cbillnumber,  ");
                lcQuery.AppendLine(" NBILLAMOUNT,TBLCDSLBILLSUMMARY.DBILLDATE ");
                // Inner join to the client master on firm and BO id, so a bill whose client is not
                // in TBLCDSLCLMAST does not appear.
                lcQuery.AppendLine(" From TBLCDSLBILLSUMMARY,TBLCDSLCLMAST ");
                lcQuery.AppendLine(string.Format(" Where TBLCDSLBILLSUMMARY.NFIRMNUMBER = {0} ", vFirmnumber));
                lcQuery.AppendLine(" and TBLCDSLBILLSUMMARY.Nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                lcQuery.AppendLine(" and TBLCDSLBILLSUMMARY.Cclientboid=TBLCDSLCLMAST.Cclientboid ");
                lcQuery.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.DBILLDATE >= TO_DATE('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                lcQuery.AppendLine(string.Format(" And TBLCDSLBILLSUMMARY.DBILLDATE <= TO_DATE('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy")));
                // Same branch restriction as the summary. Its EXISTS subquery names TBLCDSLCLMAST
                // again, and inside it that name refers to the subquery's own table.
                if (vIsBranchlogin)
                {
                    lcQuery.AppendFormat(" and exists (select 'x' from TBLCDSLCLMAST where TBLCDSLBILLSUMMARY.Nfirmnumber = TBLCDSLCLMAST.nfirmnumber  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    " , vFinancialyear, vFirmnumber, vUsername);
                    lcQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  )) ", vFirmnumber, vUsername);
                }

                // The amount tests below must match those in GetDataForBillanalysis band for band,
                // or the detail rows will not add up to the summary count; "0.00" with "10.00"
                // means 0 to 10 with both ends included.
                if (cminlimit == "0.00" && cmaxlimit == "10.00" )
                {
                    lcQuery.AppendLine(" and ( NBILLAMOUNT >= 0 and NBILLAMOUNT  <= 10) ");
                }
                if (cminlimit == "11.00" && cmaxlimit == "50.00")
                {
                    lcQuery.AppendLine(" and (TBLCDSLBILLSUMMARY.NBILLAMOUNT > 10 And TBLCDSLBILLSUMMARY.NBILLAMOUNT <= 50 ) ");
                }
                if (cminlimit == "51.00" && cmaxlimit == "100.00")
                {
                    lcQuery.AppendLine(" and (TBLCDSLBILLSUMMARY.NBILLAMOUNT > 50 And TBLCDSLBILLSUMMARY.NBILLAMOUNT <= 100 ) ");
                }
                if (cminlimit == "101.00" && cmaxlimit == "200.00")
                {
                    lcQuery.AppendLine(" and (TBLCDSLBILLSUMMARY.NBILLAMOUNT > 100 And TBLCDSLBILLSUMMARY.NBILLAMOUNT <= 200 ) ");
                }
                if (cminlimit == "201.00" && cmaxlimit == "500.00")
                {
                    lcQuery.AppendLine(" and (TBLCDSLBILLSUMMARY.NBILLAMOUNT > 200 And TBLCDSLBILLSUMMARY.NBILLAMOUNT <= 500 ) ");
                }
                if (cminlimit == "501.00" && cmaxlimit == "1000.00")
                {
                    lcQuery.AppendLine(" and (TBLCDSLBILLSUMMARY.NBILLAMOUNT > 500 And TBLCDSLBILLSUMMARY.NBILLAMOUNT <= 1000 ) ");
                }
                // The string comparison is exact and case-sensitive, so "and above" or "1001"
                // would match nothing.
                if (cminlimit == "1001.00" && cmaxlimit == "and Above")
                {
                    lcQuery.AppendLine(" and (TBLCDSLBILLSUMMARY.NBILLAMOUNT > 1000 ) ");
                }
                // Rows are sorted by BO id only, so bills of one client have no set order among
                // themselves.
                lcQuery.AppendLine(" order by TBLCDSLBILLSUMMARY.cclientboid ");


                lcErrorMessage = "OK";
                return ExecuteDataTable(lcQuery.ToString());

            }
            catch (Exception ex)
            {

                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                throw;
            }
            finally
            {
            }

        }



    }
}
