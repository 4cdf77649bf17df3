/*
 * Builds Oracle SQL text for two depository report drill-downs, runs it through ExecuteDataTable
 * and returns the rows as a DataTable. GetDataForDpperformenceZoom first builds an optional branch
 * and family-range filter. It then picks a query shape from the option string: account openings,
 * openings with client status 'A', account closings with who started the closure, or transaction
 * history filtered by fee code. The filter is appended to whichever shape is chosen.
 * GetDataForDPT1 lists tblcdslclmastinsta records created in a date range, with client details
 * joined on. Both methods report errors through the ref message string, but the first rethrows
 * while the second returns null.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Text;
using Oracle.ManagedDataAccess.Client;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        /// <summary>
        /// Gets the data for DP performance zoom/drill down.
        /// </summary>
        /// <param name="vFirmnumber">The firmnumber.</param>
        /// <param name="vFromdate">The fromdate.</param>
        /// <param name="vTodate">The todate.</param>
        /// <param name="vBranchcode">The branchcode.</param>
        /// <param name="vFamilyFromcode">The first family code.</param>
        /// <param name="vFamilyTocode">The last family code.</param>
        /// <param name="vOption">The option.</param>
        /// <param name="lcErrorMessage">The LC error message.</param>
        /// <param name="lbReturnError">if set to <c>true</c> [LB return error].</param>
        /// <returns></returns>
        public DataTable GetDataForDpperformenceZoom(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vBranchcode,
                                                     string vFamilyFromcode, string vFamilyTocode, string vOption,
                                                      ref string lcErrorMessage, bool lbReturnError = false)
        {
            // The builder is declared outside the try so the catch can put the SQL built so far
            // into the error message.
            var loQueryBuilder = new StringBuilder();
            // Holds the optional extra WHERE conditions. It stays empty when there is no branch
            // and no complete family range, and then nothing extra is appended to any query.
            var lcBranchCodeFilter = string.Empty;

            try
            {
                // A null, empty or whitespace-only branch code means no branch condition.
                if (!string.IsNullOrWhiteSpace(vBranchcode))
                {
                    // Single quotes are doubled so the value stays inside the SQL string literal;
                    // for example a branch code O'X is written as 'O''X'.
                    lcBranchCodeFilter = string.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}' ", vBranchcode.Replace("'", "''"));
                }
                // The family range applies only when both ends are non-blank, so supplying just
                // one end adds no family condition. Both bounds are inclusive and compare as
                // strings, so 'A10' sorts before 'A9'.
                if (!string.IsNullOrWhiteSpace(vFamilyFromcode) && !string.IsNullOrWhiteSpace(vFamilyTocode))
                {
                    lcBranchCodeFilter = lcBranchCodeFilter + string.Format(" and (TBLCDSLCLMAST.cfamilycode >= '{0}' and TBLCDSLCLMAST.cfamilycode <= '{1}' )  ", vFamilyFromcode.Replace("'", "''"), vFamilyTocode.Replace("'", "''"));
                }

                // Option strings must match exactly, including case. Each of the three account
                // options builds a complete query, and any other value, including null, falls
                // through to the transaction-history query further down.
                if (vOption == "Accounts Opened")
                {
                    loQueryBuilder.AppendLine(" Select TBLCDSLCLMAST.cClientboid,TBLCDSLCLMAST.cClientname, ");
                    loQueryBuilder.AppendLine(" tblcdslbrmast.cBranchname,TBLCDSLFAMILY.cFamilyname, ");
                    loQueryBuilder.AppendLine(" TBLCDSLCLDETAILS.dAccountopeningdate, TBLCDSLDPSTATUS.cDpstatusDescription ");
                    loQueryBuilder.AppendLine(" From TBLCDSLCLDETAILS TBLCDSLCLDETAILS, ");
                    loQueryBuilder.AppendLine(" TBLCDSLCLMAST    TBLCDSLCLMAST,   ");
                    loQueryBuilder.AppendLine(" tblcdslbrmast    tblcdslbrmast,   ");
                    loQueryBuilder.AppendLine(" TBLCDSLFAMILY    TBLCDSLFAMILY,   ");
                    loQueryBuilder.AppendLine(" TBLCDSLDPSTATUS  TBLCDSLDPSTATUS  ");
                    // These comma joins are all inner joins, so a client with no matching branch,
                    // family or status row is left out of the result.
                    loQueryBuilder.AppendLine(" Where TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber   ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLMAST.cClientboid   ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLMAST.nFirmnumber = tblcdslbrmast.nFirmnumber      ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLMAST.cBranchcode = tblcdslbrmast.cBranchcode      ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLMAST.nFirmnumber = TBLCDSLFAMILY.nFirmnumber      ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLMAST.cFamilycode = TBLCDSLFAMILY.cFamilycode      ");
                    // The family is matched on branch as well as family code, so the same family
                    // code under another branch does not join.
                    loQueryBuilder.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLMAST.cClientstatus = TBLCDSLDPSTATUS.cDpstatus    ");
                    loQueryBuilder.AppendLine(string.Format("  and TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber));

                    // Only the date part of each bound reaches the SQL. to_date turns it into
                    // midnight, so the range runs from midnight of vFromdate to midnight of
                    // vTodate, with both ends inclusive.
                    loQueryBuilder.AppendLine(string.Format("  And TBLCDSLCLDETAILS.dAccountopeningdate >= to_date('{0}','dd/mm/yyyy')", vFromdate.ToString("dd/MM/yyyy")));
                    loQueryBuilder.AppendLine(string.Format("  And TBLCDSLCLDETAILS.dAccountopeningdate <= to_date('{0}','dd/mm/yyyy')", vTodate.ToString("dd/MM/yyyy")));
                    // The filter text begins with ' and', so it has to follow the existing WHERE
                    // conditions and come before ORDER BY, as it does here.
                    if (!string.IsNullOrWhiteSpace(lcBranchCodeFilter))
                    {
                        loQueryBuilder.AppendLine($"{lcBranchCodeFilter}");

                    }
                    loQueryBuilder.AppendLine(" Order by TBLCDSLCLMAST.cClientname ");
                }

                // Same query as the openings option plus a client status of 'A'. The option checks
                // are separate ifs, but an option string can match at most one of them.
                if (vOption == "Accounts Opened and Active")
                {
                    loQueryBuilder.AppendLine(" Select TBLCDSLCLMAST.cClientboid,TBLCDSLCLMAST.cClientname, ");
                    loQueryBuilder.AppendLine(" tblcdslbrmast.cBranchname,TBLCDSLFAMILY.cFamilyname, ");
                    loQueryBuilder.AppendLine(" TBLCDSLCLDETAILS.dAccountopeningdate, TBLCDSLDPSTATUS.cDpstatusDescription ");
                    loQueryBuilder.AppendLine(" From TBLCDSLCLDETAILS TBLCDSLCLDETAILS, ");
                    loQueryBuilder.AppendLine(" TBLCDSLCLMAST    TBLCDSLCLMAST,   ");
                    loQueryBuilder.AppendLine(" tblcdslbrmast    tblcdslbrmast,   ");
                    loQueryBuilder.AppendLine(" TBLCDSLFAMILY    TBLCDSLFAMILY,   ");
                    loQueryBuilder.AppendLine(" TBLCDSLDPSTATUS  TBLCDSLDPSTATUS  ");
                    loQueryBuilder.AppendLine(" Where TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber   ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLMAST.cClientboid   ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLMAST.nFirmnumber = tblcdslbrmast.nFirmnumber      ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLMAST.cBranchcode = tblcdslbrmast.cBranchcode      ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLMAST.nFirmnumber = TBLCDSLFAMILY.nFirmnumber      ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLMAST.cFamilycode = TBLCDSLFAMILY.cFamilycode      ");
                    loQueryBuilder.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLMAST.cClientstatus = TBLCDSLDPSTATUS.cDpstatus    ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLMAST.cClientstatus = 'A'                      ");
                    loQueryBuilder.AppendLine(string.Format("  and TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber));

                    loQueryBuilder.AppendLine(string.Format("  And TBLCDSLCLDETAILS.dAccountopeningdate >= to_date('{0}','dd/mm/yyyy')", vFromdate.ToString("dd/MM/yyyy")));
                    loQueryBuilder.AppendLine(string.Format("  And TBLCDSLCLDETAILS.dAccountopeningdate <= to_date('{0}','dd/mm/yyyy')", vTodate.ToString("dd/MM/yyyy")));
                    if (!string.IsNullOrWhiteSpace(lcBranchCodeFilter))
                    {
                        loQueryBuilder.AppendLine($"{lcBranchCodeFilter}");

                    }
                    loQueryBuilder.AppendLine(" Order by TBLCDSLCLMAST.cClientname ");
                }


                // Closing query: the date range applies to the closing date instead of the opening
                // date, and a cinitby column is added.
                if (vOption == "Accounts Closed")
                {
                    loQueryBuilder.AppendLine(" Select TBLCDSLCLMAST.cClientboid,  ");
                    loQueryBuilder.AppendLine(" TBLCDSLCLMAST.cClientname,              ");
                    loQueryBuilder.AppendLine(" tblcdslbrmast.cBranchname,              ");
                    loQueryBuilder.AppendLine(" TBLCDSLFAMILY.cFamilyname,              ");
                    loQueryBuilder.AppendLine(" TBLCDSLCLDETAILS.dAccountClosingdate ,  ");
                    loQueryBuilder.AppendLine(" TBLCDSLDPSTATUS.cDpstatusDescription,   ");
                    // Maps the closure view's flag, 1 to 'BO Init' and 0 to 'DP Init.'. When that
                    // flag is null, the same mapping is applied to
                    // TBLCDSLCLBACKOFFDETAILS.ninitiatedbydp, and any other value gives null.
                    // AppendFormat adds no line break, so the trailing space separates this from
                    // the FROM that follows.
                    loQueryBuilder.AppendFormat("decode(TBLCDSLCLBOCLOSURE.ninitiatedbydp,1,'BO Init',0,'DP Init.',null,(decode(TBLCDSLCLBACKOFFDETAILS.ninitiatedbydp,1,'BO Init',0,'DP Init.'))) as cinitby ");

                    loQueryBuilder.AppendLine(" From TBLCDSLCLDETAILS   TBLCDSLCLDETAILS, ");
                    loQueryBuilder.AppendLine(" TBLCDSLCLMAST      TBLCDSLCLMAST,         ");
                    loQueryBuilder.AppendLine(" tblcdslbrmast      tblcdslbrmast,         ");
                    loQueryBuilder.AppendLine(" TBLCDSLFAMILY      TBLCDSLFAMILY,         ");
                    loQueryBuilder.AppendLine(" TBLCDSLDPSTATUS    TBLCDSLDPSTATUS,       ");
                    // This table is inner-joined below, so a closed client with no row here does
                    // not appear in the result.
                    loQueryBuilder.AppendLine("  TBLCDSLCLBACKOFFDETAILS,  ");
                    // This inline view reduces closure rows to one per client and firm by taking
                    // the highest ninitiatedbydp. It is aliased with the table's own name, so the
                    // outer references to TBLCDSLCLBOCLOSURE resolve to this view.
                    loQueryBuilder.AppendLine("(select max(TBLCDSLCLBOCLOSURE.ninitiatedbydp) as ninitiatedbydp,tblcdslclboclosure.cclientboid,tblcdslclboclosure.nfirmnumber ");
                    loQueryBuilder.AppendLine(string.Format("  from tblcdslclboclosure,tblcdslcldetails  where tblcdslclboclosure.nfirmnumber = {0} ", vFirmnumber));
                    loQueryBuilder.AppendLine("and  tblcdslclboclosure.cclientboid=tblcdslcldetails.cclientboid ");
                    loQueryBuilder.AppendLine("and tblcdslclboclosure.nfirmnumber=tblcdslcldetails.nfirmnumber ");
                    // The view repeats the closing-date range so it aggregates only the closures
                    // of accounts closed within the reporting window.
                    loQueryBuilder.AppendLine(string.Format("  And TBLCDSLCLDETAILS.dAccountClosingdate >= to_date('{0}','dd/mm/yyyy')", vFromdate.ToString("dd/MM/yyyy")));
                    loQueryBuilder.AppendLine(string.Format("  And TBLCDSLCLDETAILS.dAccountClosingdate <= to_date('{0}','dd/mm/yyyy')", vTodate.ToString("dd/MM/yyyy")));
                    loQueryBuilder.AppendLine("group by tblcdslclboclosure.cclientboid,tblcdslclboclosure.nfirmnumber  ");
                    loQueryBuilder.AppendLine(") tblcdslclboclosure ");
                    loQueryBuilder.AppendLine(" Where TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber      ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLMAST.cClientboid      ");
                    loQueryBuilder.AppendLine(" And TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLBACKOFFDETAILS.nFirmnumber      ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLBACKOFFDETAILS.cClientboid      ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLMAST.nFirmnumber = tblcdslbrmast.nFirmnumber         ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLMAST.cBranchcode = tblcdslbrmast.cBranchcode         ");
                    // The (+) markers make this an outer join to the view, which keeps clients
                    // that have no closure row. Their cinitby then comes from the back-office
                    // fallback in the DECODE.
                    loQueryBuilder.AppendLine("  And TBLCDSLCLMAST.nFirmnumber = TBLCDSLCLBOCLOSURE.nFirmnumber(+) ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLMAST.cclientboid = TBLCDSLCLBOCLOSURE.cclientboid(+) ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLMAST.nFirmnumber = TBLCDSLFAMILY.nFirmnumber         ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLMAST.cFamilycode = TBLCDSLFAMILY.cFamilycode         ");
                    loQueryBuilder.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                    loQueryBuilder.AppendLine("  And TBLCDSLCLMAST.cClientstatus = TBLCDSLDPSTATUS.cDpstatus       ");
                    loQueryBuilder.AppendLine(string.Format("  and TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber));

                    loQueryBuilder.AppendLine(string.Format("  And TBLCDSLCLDETAILS.dAccountClosingdate >= to_date('{0}','dd/mm/yyyy')", vFromdate.ToString("dd/MM/yyyy")));
                    loQueryBuilder.AppendLine(string.Format("  And TBLCDSLCLDETAILS.dAccountClosingdate <= to_date('{0}','dd/mm/yyyy')", vTodate.ToString("dd/MM/yyyy")));

                    if (!string.IsNullOrWhiteSpace(lcBranchCodeFilter))
                    {
                        loQueryBuilder.AppendLine($"{lcBranchCodeFilter}");

                    }
                    loQueryBuilder.AppendLine(" Order by TBLCDSLCLMAST.cClientname ");
                }
                // Reached for every option the blocks above do not handle. An option with no
                // matching fee-code block below adds no fee condition, so all transactions in the
                // range except type -10 are returned.
                if (vOption != "Accounts Closed" && vOption != "Accounts Opened" && vOption != "Accounts Opened and Active")
                {
                    loQueryBuilder.AppendLine(" Select '1' as ctemp,  ");
                    // For the two demat options ndrnnumber is returned under the name nSerialno,
                    // so the column names are the same whichever option is chosen.
                    if (vOption == "Demat Rejection" || vOption == "Demat Confirm")
                    {
                        loQueryBuilder.AppendLine("  TBLCDSLTRNHISTORYNEW.ndrnnumber as nSerialno,  ");
                    }
                    else
                    {
                        loQueryBuilder.AppendLine("  TBLCDSLTRNHISTORYNEW.nSerialno,   ");
                    }

                    loQueryBuilder.AppendLine("  TBLCDSLTRNHISTORYNEW.dTransactiondate ,  ");
                    loQueryBuilder.AppendLine("  TBLCDSLTRNHISTORYNEW.cClientboid,        ");
                    loQueryBuilder.AppendLine("  TBLCDSLCLMAST.cClientname,               ");
                    loQueryBuilder.AppendLine("  TBLCDSLTRNHISTORYNEW.cIsincode,          ");
                    // The ISIN name is computed per row by the database function
                    // dpcdsl.fn_getname, called with the firm number, the row's ISIN and the
                    // literal 'Isin'.
                    loQueryBuilder.AppendLine(string.Format(" dpcdsl.fn_getname({0}, TBLCDSLTRNHISTORYNEW.cIsincode, 'Isin') as cisinname,  ", vFirmnumber));
                    loQueryBuilder.AppendLine("  TBLCDSLTRNHISTORYNEW.cCdslDescription,  ");
                    loQueryBuilder.AppendLine("  TBLCDSLTRNHISTORYNEW.cDrcr,             ");
                    loQueryBuilder.AppendLine("  TBLCDSLTRNHISTORYNEW.nQuantity          ");
                    // Transactions join only to the client master. That join lets the shared
                    // branch and family filter, which is written against TBLCDSLCLMAST, apply here
                    // too.
                    loQueryBuilder.AppendLine("  From TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST   ");
                    loQueryBuilder.AppendLine("  Where TBLCDSLTRNHISTORYNEW.nFirmnumber = TBLCDSLCLMAST.nFirmnumber  ");
                    loQueryBuilder.AppendLine("  And TBLCDSLTRNHISTORYNEW.cClientboid = TBLCDSLCLMAST.cClientboid  ");
                    // Each option below adds at most one fee-code condition. The codes are fixed
                    // in the SQL, and the option string alone decides which one is used.
                    if (vOption == "Pledge")
                    {
                        loQueryBuilder.AppendLine("  and TBLCDSLTRNHISTORYNEW.nFeescode = 20  ");
                    }
                    if (vOption == "Un-Pledge")
                    {
                        loQueryBuilder.AppendLine("  and TBLCDSLTRNHISTORYNEW.nFeescode = 22 ");
                    }
                    if (vOption == "Inter Depository")
                    {
                        loQueryBuilder.AppendLine(" and  (TBLCDSLTRNHISTORYNEW.nFeescode = 17 or TBLCDSLTRNHISTORYNEW.nFeescode = 16) ");
                    }
                    if (vOption == "On Market")
                    {
                        loQueryBuilder.AppendLine(" and  (TBLCDSLTRNHISTORYNEW.nfeescode in (6, 9)) ");
                    }
                    if (vOption == "Early Pay-In")
                    {
                        // Early Pay-In needs transaction code 2277 together with either fee code
                        // 23, or fee code 0 with transaction type 4 and cincludetransaction 'Y'.
                        loQueryBuilder.AppendLine("    and ((NFEESCODE = 23 and ");
                        loQueryBuilder.AppendLine("         TBLCDSLTRNHISTORYNEW.Ntransactioncode = 2277) or  (NFEESCODE = 0 and TBLCDSLTRNHISTORYNEW.Ntransactioncode = 2277 and ");
                        loQueryBuilder.AppendLine("         ntransactiontype = 4 and cincludetransaction = 'Y'))      ");
                    }
                    if (vOption == "Off Market")
                    {
                        loQueryBuilder.AppendLine(" and   TBLCDSLTRNHISTORYNEW.nfeescode in (10, 11, 12, 13)  ");
                    }

                    if (vOption == "Demat Confirm")
                    {
                        loQueryBuilder.AppendLine(" and   TBLCDSLTRNHISTORYNEW.nfeescode = 4  ");
                    }
                    if (vOption == "Demat Rejection")
                    {
                        loQueryBuilder.AppendLine(" and   TBLCDSLTRNHISTORYNEW.nfeescode = 27 ");
                    }
                    if (vOption == "Remat Confirm")
                    {
                        loQueryBuilder.AppendLine(" and   TBLCDSLTRNHISTORYNEW.nfeescode = 5 ");
                    }
                    if (vOption == "NSCCL")
                    {
                        loQueryBuilder.AppendLine(" and   TBLCDSLTRNHISTORYNEW.nfeescode in (18, 19) ");
                    }

                    if (vOption == "Restat Confirm")
                    {
                        loQueryBuilder.AppendLine(" and   TBLCDSLTRNHISTORYNEW.nfeescode = 60 ");
                    }
                    if (vOption == "Destat Confirm")
                    {
                        loQueryBuilder.AppendLine(" and   TBLCDSLTRNHISTORYNEW.nfeescode = 57 ");
                    }
                    // The firm number comes from a long, so it is written as a bare number rather
                    // than a quoted literal.
                    loQueryBuilder.AppendLine(string.Format("  and TBLCDSLTRNHISTORYNEW.nFirmnumber = {0} ", vFirmnumber));
                    loQueryBuilder.AppendLine(string.Format("  And TBLCDSLTRNHISTORYNEW.dTransactiondate >= to_date('{0}','dd/mm/yyyy')", vFromdate.ToString("dd/MM/yyyy")));
                    loQueryBuilder.AppendLine(string.Format("  And TBLCDSLTRNHISTORYNEW.dTransactiondate <= to_date('{0}','dd/mm/yyyy')", vTodate.ToString("dd/MM/yyyy")));
                    // Rows with transaction type -10 are excluded whatever the option.
                    loQueryBuilder.AppendLine("  and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10  ");
                    if (!string.IsNullOrWhiteSpace(lcBranchCodeFilter))
                    {
                        loQueryBuilder.AppendLine($"{lcBranchCodeFilter}");

                    }
                    loQueryBuilder.AppendLine("Order by 1  ");
                }
                // Set before the query runs; if ExecuteDataTable throws, the catch replaces it.
                lcErrorMessage = "OK";
                return this.ExecuteDataTable(loQueryBuilder.ToString());
            }
            catch (Exception ex)
            {
                // The message records the exception's stack trace rather than its text. With
                // lbReturnError the SQL built so far is appended, so a database failure can be
                // traced to the exact statement.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loQueryBuilder.ToString();
                }

                // Rethrowing keeps the original stack trace. The caller gets the exception and can
                // still read lcErrorMessage, since it was set through the ref parameter before the
                // throw.
                throw;
            }
        }

        /// <summary>
        /// Gets the data for DPT1 report.
        /// </summary>
        /// <param name="vFirmnumber">The firmnumber.</param>
        /// <param name="vFromdate">The fromdate.</param>
        /// <param name="vTodate">The todate.</param>
        /// <param name="lcErrorMessage">The LC error message.</param>
        /// <param name="lbReturnError">if set to <c>true</c> [LB return error].</param>
        /// <returns></returns>
        public DataTable GetDataForDPT1(long vFirmnumber, DateTime vFromdate, DateTime vTodate, ref string lcErrorMessage, bool lbReturnError = false)
        {
            var loQueryBuilder = new System.Text.StringBuilder();


            try
            {

                loQueryBuilder = new System.Text.StringBuilder();
                // Every fragment is added with AppendFormat, which adds no line breaks, so each
                // piece carries leading or trailing spaces to keep SQL tokens apart once the
                // pieces are joined.
                loQueryBuilder.AppendFormat("  select tblcdslclmastinsta.nfirmnumber,                                ");
                loQueryBuilder.AppendFormat("  tblcdslclmastinsta.cclientboid,                                                ");
                loQueryBuilder.AppendFormat("  tblcdslclmastinsta.dcreatedon,                                                 ");
                loQueryBuilder.AppendFormat("  tblcdslclmastinsta.cboidused,                                                  ");
                loQueryBuilder.AppendFormat("  tblcdslclmast.cclientname,                                                     ");
                loQueryBuilder.AppendFormat("  tblcdslcldetails.daccountopeningdate                                           ");
                loQueryBuilder.AppendFormat("  from tblcdslclmastinsta, tblcdslclmast, tblcdslcldetails                            ");
                // {0} takes the firm number. The date bounds below drop the time of day, as in the
                // zoom query, so both ends are midnight and inclusive.
                loQueryBuilder.AppendFormat(" where tblcdslclmastinsta.nfirmnumber =  {0} ", vFirmnumber);
                loQueryBuilder.AppendFormat("   and tblcdslclmastinsta.dcreatedon >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                loQueryBuilder.AppendFormat("   and tblcdslclmastinsta.dcreatedon <=  to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                // All four conditions are (+) outer joins, so a tblcdslclmastinsta row is returned
                // even with no master or details row; its client name and opening date are then
                // null.
                loQueryBuilder.AppendFormat("   and tblcdslclmastinsta.nfirmnumber = tblcdslclmast.nfirmnumber(+)                  ");
                loQueryBuilder.AppendFormat("   and tblcdslclmastinsta.cclientboid = tblcdslclmast.cclientboid(+)                  ");
                loQueryBuilder.AppendFormat("   and tblcdslclmastinsta.nfirmnumber = tblcdslcldetails.nfirmnumber(+)               ");
                loQueryBuilder.AppendFormat("   and tblcdslclmastinsta.cclientboid = tblcdslcldetails.cclientboid(+)               ");
                // Set before execution; a failure in ExecuteDataTable replaces it in the catch.
                lcErrorMessage = "OK";
                return this.ExecuteDataTable(loQueryBuilder.ToString());
            }


            catch (Exception ex)
            {
                // Builds the same message as the zoom query's catch, with the SQL added only when
                // lbReturnError is true.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loQueryBuilder.ToString();
                }

                // Unlike the zoom query, this method does not rethrow. The caller gets null and
                // must check lcErrorMessage, which then starts with 'Error : '.
                return null;
            }
        }
    }
}
