/*
 * Builds and runs Oracle SQL text for branch-level and client-level account reports on depository
 * clients, each call returning the first table of the result set. The branch summary counts
 * accounts per branch at the start of a period, opened in it and closed in it, and can add a
 * holding valuation priced on a market date. The detail methods list opened, closed,
 * opened-or-closed and dormant clients. Every method follows the same pattern: append SQL
 * fragments with values formatted in, add the branch-login restriction when the current user is a
 * branch login, execute through currentDatabase, and dispose the command in finally.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Utilities;
using Model;
using System.Data.Common;
using Model.MISReports;
using Model.Reports;
using Resources;
using Model.Authentication;
using Model.Transaction;
using Model.Static;
using DAL.Transaction;
namespace DAL.MISReports
{
    /// <summary>
    /// Every query method reads IsBranchLogin, CFINANCIALYEAR and LoginName from CurrUserObj to
    /// decide whether to narrow results to the caller's permitted branches, so these must be
    /// populated on the user object before any method is called.
    /// </summary>
    public sealed class ClientOpenCloseDAL : DALBase
    {

        #region Construtctor
        public ClientOpenCloseDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }
        #endregion

        #region method

        /// <summary>
        /// Makes a value fit to sit inside a single-quoted SQL literal by doubling each single
        /// quote, so O'Brien becomes O''Brien. Convert.ToString turns a null object into an empty
        /// string, so a null argument yields two adjacent quotes in the SQL rather than NULL. Every
        /// string from the caller or user object that goes between quotes passes through here;
        /// numeric and date values are formatted in directly.
        /// </summary>
        private static string EscapeSql(object value)
        {
            string text = Convert.ToString(value);
            return text.Replace("'", "''");
        }

        /// <summary>
        /// Returns one row per branch with nBeginning, nOpened, nClosed, ntotal and nholdingvalue
        /// for firm vFirmnumber over vFromdate to vTodate. The query is a single WITH statement
        /// whose named subqueries must stay in this order and be separated by commas, because later
        /// ones refer to earlier ones and the last one before the final select carries no trailing
        /// comma. vDMARKETDATE is read only when vSHOWVALUATION is true.
        /// </summary>
        public DataTable GetClientOpenClose(Int64 vFirmnumber, DateTime vFromdate, DateTime vTodate, Boolean vSHOWVALUATION, DateTime vDMARKETDATE)
        {
            DataSet currDt = null;
            DbCommand currCmd = null;
            StringBuilder sbQuery = null;
            try
            {
                sbQuery = new StringBuilder();

                // The parameter subquery reads the firm's two rate flags, defaulting each to 'N'
                // when null; only the valuation rate lookup uses them, but it is always emitted so
                // the WITH list starts the same way in both cases.
                sbQuery.AppendLine("with parameter as (select nfirmnumber,nvl(tblparameter.cgetlastclrate,'N') as cgetlastclrate ,");
                sbQuery.AppendFormat("nvl(tblparameter.cgetfacevalue,'N') as cgetfacevalue from tblparameter where nfirmnumber= {0} ), ", vFirmnumber);

                // Existing accounts are those opened strictly before the from date and not closed
                // before it: a null closing date, or one on or after the from date, keeps the
                // account. An account closed exactly on the from date therefore counts both here
                // and in the closed count, which keeps the running total consistent.
                sbQuery.AppendFormat(" clexistingaccounts as ");
                sbQuery.AppendFormat("  (select tblclmast.nfirmnumber, tblclmast.cbranchcode, count(*) as nexistingaccounts, 2 as ord ");
                sbQuery.AppendFormat("     from tblcldetails tblcldetails, tblclmast tblclmast                                        ");
                sbQuery.AppendFormat("    where tblcldetails.nfirmnumber = {0} ", vFirmnumber);
                sbQuery.AppendFormat("      and tblcldetails.nfirmnumber = tblclmast.nfirmnumber                                      ");
                sbQuery.AppendFormat("      and tblcldetails.cclientboid = tblclmast.cclientboid                                      ");
                sbQuery.AppendFormat("      and tblcldetails.daccountopeningdate < to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                sbQuery.AppendFormat("      and (tblcldetails.daccountclosingdate is null or                                          ");
                sbQuery.AppendFormat("          tblcldetails.daccountclosingdate >= to_date('{0}', 'dd/mm/yyyy')) ", vFromdate.ToString("dd/MM/yyyy"));
                sbQuery.AppendFormat("    group by tblclmast.nfirmnumber, tblclmast.cbranchcode),                                     ");
                // Opened accounts fall between the two dates inclusive and must still have master
                // status 'A'; an account opened in the period whose status is no longer 'A' is not
                // counted here, although it can still be counted as closed.
                sbQuery.AppendFormat(" clnewaccounts as                                                                               ");
                sbQuery.AppendFormat("  (select tblclmast.nfirmnumber, tblclmast.cbranchcode, count(*) as nnewaccounts, 0 as ord      ");
                sbQuery.AppendFormat("     from tblcldetails tblcldetails, tblclmast tblclmast                                        ");
                sbQuery.AppendFormat("    where tblcldetails.nfirmnumber = {0} ", vFirmnumber);
                sbQuery.AppendFormat("      and tblcldetails.nfirmnumber = tblclmast.nfirmnumber                                      ");
                sbQuery.AppendFormat("      and tblcldetails.cclientboid = tblclmast.cclientboid                                      ");
                sbQuery.AppendFormat("      and tblclmast.cclientstatus = 'A'                                                         ");
                sbQuery.AppendFormat("      and tblcldetails.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                sbQuery.AppendFormat("      and tblcldetails.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                sbQuery.AppendFormat("    group by tblclmast.nfirmnumber, tblclmast.cbranchcode),                                     ");
                // Closed accounts are those whose closing date falls between the two dates
                // inclusive, with no status condition. The ord constants 0, 1 and 2 tag each count
                // but the final select does not read them.
                sbQuery.AppendFormat(" clclosedaccounts as                                                                            ");
                sbQuery.AppendFormat("  (select tblclmast.nfirmnumber, tblclmast.cbranchcode, count(*) as nclosedaccounts, 1 as ord   ");
                sbQuery.AppendFormat("     from tblcldetails tblcldetails, tblclmast tblclmast                                        ");
                sbQuery.AppendFormat("    where tblcldetails.nfirmnumber = {0} ", vFirmnumber);
                sbQuery.AppendFormat("      and tblcldetails.nfirmnumber = tblclmast.nfirmnumber                                      ");
                sbQuery.AppendFormat("      and tblcldetails.cclientboid = tblclmast.cclientboid                                      ");
                sbQuery.AppendFormat("      and tblcldetails.daccountclosingdate >= to_date('{0}', 'dd/mm/yyyy')   ", vFromdate.ToString("dd/MM/yyyy"));
                sbQuery.AppendFormat("      and tblcldetails.daccountclosingdate <= to_date('{0}', 'dd/mm/yyyy')   ", vTodate.ToString("dd/MM/yyyy"));
                sbQuery.AppendFormat("    group by tblclmast.nfirmnumber, tblclmast.cbranchcode),                                     ");

                // With valuation on, holdings on the market date are priced per ISIN, summed per
                // active client, then summed and rounded per branch. With it off, placeholder
                // subqueries with the same names are emitted so the final select text stays
                // identical.
                if (vSHOWVALUATION)
                {                                   
                    // The CASE compares the literal 'Y' with 'Y', so it always yields
                    // tblclmast.cbranchcode; the ' ' branch is never taken. Grouping by firm and
                    // branch gives one row per branch code found in the client master.
                    sbQuery.AppendFormat(" branchdetails as                                                                               ");
                    sbQuery.AppendFormat("  (select tblclmast.nfirmnumber,                                                                ");
                    sbQuery.AppendFormat("          case 'Y'                                                                              ");
                    sbQuery.AppendFormat("               when 'Y' then                                                                    ");
                    sbQuery.AppendFormat("                tblclmast.cbranchcode                                                           ");
                    sbQuery.AppendFormat("               else                                                                             ");
                    sbQuery.AppendFormat("                ' '                                                                             ");
                    sbQuery.AppendFormat("           end as cbranchcode                                                                   ");
                    sbQuery.AppendFormat("     from tblclmast                                                                             ");
                    sbQuery.AppendFormat("    where tblclmast.nfirmnumber = {0} ", vFirmnumber);
                    sbQuery.AppendFormat("    group by tblclmast.nfirmnumber, tblclmast.cbranchcode),                                     ");
                    // Lists each active client with its branch code. Because it joins
                    // tblcldetails, a master row with no details row is left out of the valuation.
                    sbQuery.AppendFormat(" clientdetails as                                                                               ");
                    sbQuery.AppendFormat("  (select branchdetails.nfirmnumber, branchdetails.cbranchcode, tblclmast.cclientboid           ");
                    sbQuery.AppendFormat("     from tblclmast, tblcldetails, branchdetails                                                ");
                    sbQuery.AppendFormat("    where tblclmast.nfirmnumber = {0} ", vFirmnumber);
                    sbQuery.AppendFormat("      and tblclmast.cclientstatus = 'A'                                                         ");
                    sbQuery.AppendFormat("      and tblclmast.nfirmnumber = tblcldetails.nfirmnumber                                      ");
                    sbQuery.AppendFormat("      and tblclmast.cclientboid = tblcldetails.cclientboid                                      ");
                    sbQuery.AppendFormat("      and tblclmast.nfirmnumber = branchdetails.nfirmnumber                                     ");
                    sbQuery.AppendFormat("      and tblclmast.cbranchcode = branchdetails.cbranchcode                                     ");
                    sbQuery.AppendFormat("    order by branchdetails.cbranchcode),                                                        ");
                    // Collects each distinct ISIN held by the firm on the market date, so the
                    // closing-rate routine runs once per ISIN instead of once per holding row.
                    sbQuery.AppendFormat(" tblisindetails as                                                                              ");
                    sbQuery.AppendFormat("  (select tblboholdingnew.cisincode,tblboholdingnew.nfirmnumber                        ");
                    sbQuery.AppendFormat("     from tblboholdingnew                                                              ");
                    sbQuery.AppendFormat("    where tblboholdingnew.nfirmnumber = {0} ", vFirmnumber);
                    sbQuery.AppendFormat("      and tblboholdingnew.dholdingdate = to_date('{0}', 'dd/mm/yyyy')   ", vDMARKETDATE.ToString("dd/MM/yyyy"));
                    sbQuery.AppendFormat("    group by tblboholdingnew.cisincode,tblboholdingnew.nfirmnumber      ),                                                        ");
                    // Gets a price per ISIN by calling the database routine dpcdsl.newclosingrate
                    // with the ISIN, the market date and the firm's face-value and last-rate
                    // flags, then its getrate member. Joining to parameter on firm number is what
                    // brings those flags in; if tblparameter has no row for the firm, no ISIN gets
                    // a rate and every valuation comes out empty.
                    sbQuery.AppendFormat(" tblclosingrate as                                                                              ");
                    sbQuery.AppendFormat("  (select tblisindetails.cisincode,                                                             ");
                    sbQuery.AppendFormat("          dpcdsl.newclosingrate(tblisindetails.cisincode,to_date('{0}','dd/mm/yyyy'),parameter.CGETFACEVALUE,parameter.CGETLASTCLRATE) ", vDMARKETDATE.ToString("dd/MM/yyyy"));
                    sbQuery.AppendFormat("          .getrate() as nclosingrate                                                            ");
                    sbQuery.AppendFormat("     from tblisindetails,parameter where tblisindetails.nfirmnumber=parameter.nfirmnumber ),                                                                      ");
                    // Values each active client's holdings of type 1 on the market date as the sum
                    // of quantity times closing rate per ISIN. For example, 100 units at 25.50
                    // plus 10 units at 3.333 gives 2550 + 33.33 = 2583.33. Holdings of an ISIN
                    // with no rate row drop out of the inner join.
                    sbQuery.AppendFormat("  holdingvalue as                                                                              ");
                    sbQuery.AppendFormat("  (select tblboholdingnew.nfirmnumber, tblboholdingnew.cclientboid,                             ");
                    sbQuery.AppendFormat("          sum(tblboholdingnew.nholdingqty * tblclosingrate.nclosingrate) as nholdingvalue       ");
                    sbQuery.AppendFormat("     from tblboholdingnew, tblclosingrate, clientdetails                                        ");
                    sbQuery.AppendFormat("    where tblboholdingnew.nfirmnumber = {0} ", vFirmnumber);
                    sbQuery.AppendFormat("      and tblboholdingnew.nholdingtype = 1                                                      ");
                    sbQuery.AppendFormat("      and tblboholdingnew.dholdingdate = to_date('{0}', 'dd/mm/yyyy')  ", vDMARKETDATE.ToString("dd/MM/yyyy"));
                    sbQuery.AppendFormat("      and tblboholdingnew.cisincode = tblclosingrate.cisincode                                  ");
                    sbQuery.AppendFormat("      and tblboholdingnew.nfirmnumber = clientdetails.nfirmnumber                               ");
                    sbQuery.AppendFormat("      and tblboholdingnew.cclientboid = clientdetails.cclientboid                               ");
                    sbQuery.AppendFormat("    group by tblboholdingnew.nfirmnumber, tblboholdingnew.cclientboid                           ");
                    sbQuery.AppendFormat("    order by tblboholdingnew.nfirmnumber, tblboholdingnew.cclientboid),                         ");
                    // Sums client values per branch and rounds to two decimals; rounding happens
                    // only here, after summing, so per-client fractions are not rounded away
                    // first.
                    sbQuery.AppendFormat(" branchvalue as                                                                                 ");
                    sbQuery.AppendFormat("  (select clientdetails.nfirmnumber, clientdetails.cbranchcode,                                 ");
                    sbQuery.AppendFormat("          round(sum(holdingvalue.nholdingvalue), 2) as nholdingvalue                            ");
                    sbQuery.AppendFormat("     from clientdetails, holdingvalue                                                           ");
                    sbQuery.AppendFormat("    where clientdetails.nfirmnumber = holdingvalue.nfirmnumber                                  ");
                    sbQuery.AppendFormat("      and clientdetails.cclientboid = holdingvalue.cclientboid                                  ");
                    sbQuery.AppendFormat("    group by clientdetails.nfirmnumber, clientdetails.cbranchcode                               ");
                    sbQuery.AppendFormat("    order by clientdetails.nfirmnumber, clientdetails.cbranchcode)                             ");
                }
                else
                {
                    // Placeholders with firm number 1 and a single-space code return one zero row
                    // each. Because the final select outer-joins branchvalue, each branch row
                    // normally gets a null nholdingvalue in this mode; a branch only picks up the
                    // zero if its firm is 1 and its code is a single space.
                    sbQuery.AppendFormat(" holdingvalue as                                                                                ");
                    sbQuery.AppendFormat("  (select 1 as nfirmnumber, ' ' as cclientboid,                                                 ");
                    sbQuery.AppendFormat("          0 as nholdingvalue                                                                    ");
                    sbQuery.AppendFormat("     from dual   ),                                                                             ");
                    sbQuery.AppendFormat(" branchvalue as                                                                                 ");
                    sbQuery.AppendFormat("  (select 1 as nfirmnumber, ' ' as cbranchcode,                                                 ");
                    sbQuery.AppendFormat("          0 as nholdingvalue                                                                    ");
                    sbQuery.AppendFormat("     from dual )                                                                                ");
                    sbQuery.AppendFormat("                                                                                                ");
                }

                // ntotal is computed from the three counts in SQL, for example 120 existing plus
                // 15 opened minus 5 closed gives 130 remaining.
                sbQuery.AppendFormat(" select tblbrmast.cbranchcode, tblbrmast.cbranchname, clexistingaccounts.nexistingaccounts as nBeginning,     ");
                sbQuery.AppendFormat("        nvl(clnewaccounts.nnewaccounts,0) as nOpened, nvl(clclosedaccounts.nclosedaccounts,0) as nClosed,                           ");
                sbQuery.AppendFormat("        (clexistingaccounts.nexistingaccounts + nvl(clnewaccounts.nnewaccounts,0) -                    ");
                sbQuery.AppendFormat("         nvl(clclosedaccounts.nclosedaccounts,0)) as ntotal, branchvalue.nholdingvalue                 ");
                // The branch master is inner-joined to the existing-account counts and outer-joined
                // to the opened and closed counts, so a branch with existing accounts appears
                // with zero when it has no account opened or closed in the period.
                sbQuery.AppendFormat("   from tblbrmast, clexistingaccounts, clnewaccounts, clclosedaccounts, branchvalue             ");
                sbQuery.AppendFormat("  where tblbrmast.nfirmnumber = clexistingaccounts.nfirmnumber                                  ");
                sbQuery.AppendFormat("    and tblbrmast.cbranchcode = clexistingaccounts.cbranchcode                                  ");
                sbQuery.AppendFormat("    and tblbrmast.nfirmnumber = clnewaccounts.nfirmnumber(+)                                    ");
                sbQuery.AppendFormat("    and tblbrmast.cbranchcode = clnewaccounts.cbranchcode(+)                                    ");
                sbQuery.AppendFormat("    and tblbrmast.nfirmnumber = clclosedaccounts.nfirmnumber(+)                                 ");
                sbQuery.AppendFormat("    and tblbrmast.cbranchcode = clclosedaccounts.cbranchcode(+)                                 ");
                // The (+) marks make branchvalue an Oracle outer join, so branches with no valued
                // holdings still appear, with a null value.
                sbQuery.AppendFormat("    and tblbrmast.nfirmnumber = branchvalue.nfirmnumber(+)                                      ");
                sbQuery.AppendFormat("    and tblbrmast.cbranchcode = branchvalue.cbranchcode(+)                                      ");
              
                // For branch logins, permitted branches are the user's rows in tblInternetUser for
                // the current financial year, plus tbliesubbranch rows for the same operator where
                // Callowdplogin is 'Y'. The first fragment opens the IN parenthesis and the second
                // closes it after the UNION, so the two must always be appended together.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                     sbQuery.AppendFormat(" and Tblbrmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}'"+
                                          " and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSql(CurrUserObj.CFINANCIALYEAR), vFirmnumber, EscapeSql(CurrUserObj.LoginName));
                     sbQuery.AppendFormat(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0} " +
                                          " and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSql(CurrUserObj.LoginName));
                    
                }
                // The SQL is sent as plain text with all values already embedded; no command
                // parameters are added.
                currCmd = currentDatabase.GetSqlStringCommand(sbQuery.ToString());

                currDt = currentDatabase.ExecuteDataSet(currCmd); 
            }
            catch (Exception ex)
            {
                // Any failure in building or running the query is passed to
                // DALException.SendException.
                DALException.SendException(ex);
            }
            finally
            {
                // The command is disposed whether execution succeeded or threw; the DataSet is
                // kept because its table is returned.
                if (currCmd != null)
                    currCmd.Dispose();
            }
            // Only the first table of the DataSet is returned; the statement produces exactly one
            // result set.
            return currDt.Tables[0];
        }
       
        /// <summary>
        /// Lists clients whose account opening date falls between vFromdate and vTodate inclusive,
        /// with branch, family, fee, status and holder-name details, sorted by client name. Inner
        /// joins on branch, family, status and fee tables mean a client lacking any of these rows
        /// is not listed.
        /// </summary>
        public DataTable GetClientOpen(Int64 vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            DataSet currDt = null;
            DbCommand currCmd = null;
            StringBuilder sbQuery = null;
            try
            {
                sbQuery = new StringBuilder();
                sbQuery.AppendFormat(" Select tblClmast.cClientboid,tblClmast.cDpinternalreferenceno, tblClmast.cLdclientcode,tblClmast.cClientname, ");
                sbQuery.AppendFormat(" tblCldetails.dAccountopeningdate, tblBrmast.cbranchcode,tblBrmast.cBranchname,tblFamily.cfamilycode,tblFamily.cFamilyname,  tblclmast.cgroupcode, tblCldetails.cEmailaddress, ");
                sbQuery.AppendFormat(" tblCldetails.cItpannumber, tblDpstatus.cDpstatusdescription, tblcuststatus.ccustomerstatus,  tblcustsubstatus.ccustomerstatus as ccustomersubstatus, ");
                sbQuery.AppendFormat(" tblCustfee.cFeesmaincode,tblcldetails.nbillingfrequency ,tblcldetails.cclientcity,tblcldetails.cclientpincode,tblcldetails.cclienttelephoneno, tblClmast.cmaker,tblClmast.cchecker, ");
                // Builds a holder name from title, first, middle and last names: each part is
                // trimmed and replaced by a space when null, parts are joined by single spaces,
                // and only the outer ends are trimmed. A missing middle name leaves three spaces
                // between first and last names, and a client with all four parts empty gets an
                // empty string, which Oracle treats as null.
                sbQuery.AppendFormat("trim(nvl(trim(tblcuststholder.cshtitle),' ')||' '||nvl(trim(tblcuststholder.cshfirstname),' ')||' '||nvl(trim(tblcuststholder.cshmiddlename),' ')||' '||nvl(trim(tblcuststholder.cshlastname),' ')) as cshname, ");
                sbQuery.AppendFormat("trim(nvl(trim(tblcuststholder.cthtitle),' ')||' '||nvl(trim(tblcuststholder.cthfirstname),' ')||' '||nvl(trim(tblcuststholder.cthmiddlename),' ')||' '||nvl(trim(tblcuststholder.cthlastname),' ')) as cthname ");
                sbQuery.AppendFormat(" From tblClmast tblClmast, tblCldetails tblCldetails,tblcuststholder, ");
                sbQuery.AppendFormat(" tblBrmast tblBrmast,tblFamily  tblFamily,tblDpstatus tblDpstatus,tblcuststatus tblcuststatus, tblcustsubstatus tblcustsubstatus,  ");
                sbQuery.AppendFormat(" tblCustfee  tblCustfee ");
                sbQuery.AppendFormat("  Where tblClmast.nFirmnumber = tblCldetails.nFirmnumber ");
                sbQuery.AppendFormat("   And tblClmast.cClientboid = tblCldetails.cClientboid ");
                // The holder table is outer-joined, so clients without a holder row still appear,
                // with blank holder names.
                sbQuery.AppendFormat("   and tblClmast.nFirmnumber = tblcuststholder.nFirmnumber(+) ");
                sbQuery.AppendFormat("   And tblClmast.cClientboid = tblcuststholder.cClientboid(+) ");
                sbQuery.AppendFormat("   And tblClmast.nFirmnumber = tblBrmast.nFirmnumber ");
                sbQuery.AppendFormat("   And tblClmast.cBranchcode = tblBrmast.Cbranchcode ");
                // The family must match on firm, family code and branch code, so a client whose
                // family code is registered only under another branch is excluded.
                sbQuery.AppendFormat("   And tblClmast.nFirmnumber = tblFamily.nFirmnumber ");
                sbQuery.AppendFormat("   And tblClmast.cFamilycode = tblFamily.cFamilycode ");
                sbQuery.AppendLine(" and tblclmast.cbranchcode = tblfamily.cbranchcode ");
                sbQuery.AppendFormat("   And tblClmast.cClientstatus = tblDpstatus.cDpstatus ");
                // Status and sub-status are outer-joined; the sub-status must match on status
                // code, sub-status code and product number together, otherwise ccustomersubstatus
                // is null while the row is kept.
                sbQuery.AppendFormat("   And tblcldetails.ncustomerstatuscode = tblcuststatus.ncustomerstatuscode(+) ");
                sbQuery.AppendFormat("   And tblcldetails.ncustomerstatuscode = tblcustsubstatus.ncustomerstatuscode(+) ");
                sbQuery.AppendFormat("   And tblcldetails.nbosubstatus =  tblcustsubstatus.ncustomersubstatuscode(+) ");
                sbQuery.AppendFormat("   And tblcldetails.NCUSTOMERPRODUCTNO =     tblcustsubstatus.NCUSTOMERPRODUCTNO(+) ");
                // The fee table is inner-joined, so a client with no fee row is not listed.
                sbQuery.AppendFormat("   And tblCustfee.nFirmnumber = tblClmast.nFirmnumber ");
                sbQuery.AppendFormat("   And tblCustfee.cClientboid = tblClmast.cClientboid ");
                sbQuery.AppendFormat("   And tblClmast.nFirmnumber = {0} ", vFirmnumber);
                // Only the fee row whose dTodate equals this literal is joined; the literal is
                // compared as text, so Oracle converts it with the session's date settings. A
                // client with several such rows would be listed once per row.
                sbQuery.AppendFormat("   and tblCustfee.dTodate = '31-dec-2999' ");
                // The parentheses group both date bounds into one condition ahead of the branch
                // filter; both bounds are inclusive of whole days as formatted.
                sbQuery.AppendFormat("   And (tblCldetails.dAccountopeningdate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                sbQuery.AppendFormat("   And tblCldetails.dAccountopeningdate <= to_date('{0}','dd/mm/yyyy') ) ", vTodate.ToString("dd/MM/yyyy"));
                // Same branch-login restriction as in the summary, applied to the client's own
                // branch code.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    sbQuery.AppendFormat(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}'" +
                                         " and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSql(CurrUserObj.CFINANCIALYEAR), vFirmnumber, EscapeSql(CurrUserObj.LoginName));
                    sbQuery.AppendFormat(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0} " +
                                         " and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSql(CurrUserObj.LoginName));
                }
                // Sorting by name only, so clients sharing a name come back in no guaranteed
                // order.
                sbQuery.AppendFormat("   Order by tblClmast.cClientname ");
                currCmd = currentDatabase.GetSqlStringCommand(sbQuery.ToString());
                currDt = currentDatabase.ExecuteDataSet(currCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currCmd != null)
                    currCmd.Dispose();
            }
            return currDt.Tables[0];
        }

        /// <summary>
        /// Lists clients whose account closing date falls between vFromdate and vTodate inclusive,
        /// with the same detail columns as the opened list plus the opening and closing dates and
        /// who initiated the closure, sorted by client name.
        /// </summary>
        public DataTable GetClientClose(Int64 vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            DataSet currDt = null;
            DbCommand currCmd = null;
            StringBuilder sbQuery = null;
            try
            {
                sbQuery = new StringBuilder();
                // daccountopeningdate and dAccountclosingdate are unqualified; they resolve only
                // while tblcldetails is the one joined table holding columns of those names.
                sbQuery.AppendFormat("Select   tblClmast.cClientboid,tblClmast.cDpinternalreferenceno,tblClmast.cLdclientcode,tblClmast.cClientname, daccountopeningdate, ");
                sbQuery.AppendFormat(" dAccountclosingdate,tblBrmast.cbranchcode,tblBrmast.cBranchname,tblFamily.cfamilycode, tblFamily.cFamilyname,tblclmast.cgroupcode, tblCldetails.cEmailaddress, ");
                sbQuery.AppendFormat(" tblCldetails.cItpannumber,tblDpstatus.cDpstatusdescription,tblcuststatus.ccustomerstatus,tblcustsubstatus.ccustomerstatus as ccustomersubstatus, ");
                sbQuery.AppendFormat(" tblCustfee.cFeesmaincode,");
                // cinit reads the initiator flag from tblclboclosure first: 1 gives 'BO Init' and
                // 0 gives 'DP Init.'. When that flag is null, including when no closure row
                // exists, the same mapping is applied to tblclbackoffdetails. Any other value
                // yields null.
                sbQuery.AppendFormat("decode(tblclboclosure.ninitiatedbydp,1,'BO Init',0,'DP Init.',null,(decode(tblclbackoffdetails.ninitiatedbydp,1,'BO Init',0,'DP Init.'))) as cinit,");
                sbQuery.AppendFormat(" tblclmast.cmaker,tblclmast.cchecker,tblcldetails.nbillingfrequency,tblcldetails.cclientcity,tblcldetails.cclientpincode,tblcldetails.cclienttelephoneno, ");
                sbQuery.AppendFormat("trim(nvl(trim(tblcuststholder.cshtitle),' ')||' '||nvl(trim(tblcuststholder.cshfirstname),' ')||' '||nvl(trim(tblcuststholder.cshmiddlename),' ')||' '||nvl(trim(tblcuststholder.cshlastname),' ')) as cshname, ");
                sbQuery.AppendFormat("trim(nvl(trim(tblcuststholder.cthtitle),' ')||' '||nvl(trim(tblcuststholder.cthfirstname),' ')||' '||nvl(trim(tblcuststholder.cthmiddlename),' ')||' '||nvl(trim(tblcuststholder.cthlastname),' ')) as cthname ");
                sbQuery.AppendFormat(" From tblClmast tblClmast,tblCldetails tblCldetails,tblcuststholder,tblBrmast tblBrmast,tblFamily tblFamily,tblclbackoffdetails, ");
                sbQuery.AppendFormat(" tblDpstatus tblDpstatus,tblcuststatus tblcuststatus,tblcustsubstatus tblcustsubstatus,tblCustfee tblCustfee,tblclboclosure ");
                sbQuery.AppendFormat(" Where tblClmast.nFirmnumber = tblCldetails.nFirmnumber ");
                sbQuery.AppendFormat(" And tblClmast.cClientboid = tblCldetails.cClientboid ");
                sbQuery.AppendFormat("   and tblClmast.nFirmnumber = tblcuststholder.nFirmnumber(+) ");
                sbQuery.AppendFormat("   And tblClmast.cClientboid = tblcuststholder.cClientboid(+) ");
                // tblclbackoffdetails is inner-joined, so a closed client with no back-office row
                // is not listed even though it can supply the fallback initiator.
                sbQuery.AppendFormat(" and tblClmast.nFirmnumber = tblclbackoffdetails.nFirmnumber ");
                sbQuery.AppendFormat(" And tblClmast.cClientboid = tblclbackoffdetails.cClientboid ");
                sbQuery.AppendFormat(" And tblClmast.nFirmnumber = tblBrmast.nFirmnumber ");
                sbQuery.AppendFormat(" And tblClmast.cBranchcode = tblBrmast.Cbranchcode  ");
                sbQuery.AppendFormat(" And tblClmast.nFirmnumber = tblFamily.nFirmnumber ");
                sbQuery.AppendFormat(" And tblClmast.cFamilycode = tblFamily.cFamilycode ");
                sbQuery.AppendLine(" and tblclmast.cbranchcode = tblfamily.cbranchcode ");
                sbQuery.AppendFormat(" And tblClmast.cClientstatus = tblDpstatus.cDpstatus ");
                // tblclboclosure is outer-joined so clients with no closure record still appear
                // and fall through to the back-office flag.
                sbQuery.AppendFormat(" and tblclmast.nfirmnumber = tblclboclosure.nfirmnumber(+) ");
                sbQuery.AppendFormat(" and tblclmast.cclientboid = tblclboclosure.cclientboid(+) ");
                sbQuery.AppendFormat(" And tblcldetails.ncustomerstatuscode =  tblcuststatus.ncustomerstatuscode(+) ");
                sbQuery.AppendFormat(" And tblcldetails.ncustomerstatuscode =  tblcustsubstatus.ncustomerstatuscode(+) ");
                sbQuery.AppendFormat(" And tblcldetails.nbosubstatus =  tblcustsubstatus.ncustomersubstatuscode(+) ");
                sbQuery.AppendFormat(" And tblcldetails.NCUSTOMERPRODUCTNO =  tblcustsubstatus.NCUSTOMERPRODUCTNO(+) ");
                sbQuery.AppendFormat(" And tblCustfee.nFirmnumber = tblClmast.nFirmnumber ");
                sbQuery.AppendFormat(" And tblCustfee.cClientboid = tblClmast.cClientboid ");
                sbQuery.AppendFormat(" And tblCustfee.dTodate = '31-dec-2999' ");
                sbQuery.AppendFormat(" And tblClmast.nFirmnumber = {0} ", vFirmnumber);
                // Both closing-date bounds are inclusive and grouped in parentheses ahead of the
                // branch filter; clients with a null closing date never match.
                sbQuery.AppendFormat(" and (tblCldetails.dAccountclosingdate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                sbQuery.AppendFormat(" And tblCldetails.dAccountClosingdate <= to_date('{0}','dd/mm/yyyy') ) ", vTodate.ToString("dd/MM/yyyy"));
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    sbQuery.AppendFormat(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}'" +
                                         " and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSql(CurrUserObj.CFINANCIALYEAR), vFirmnumber, EscapeSql(CurrUserObj.LoginName));
                    sbQuery.AppendFormat(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0} " +
                                         " and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y' ) ", vFirmnumber, EscapeSql(CurrUserObj.LoginName));
                }
                // Sorting by name only, so clients sharing a name come back in no guaranteed
                // order.
                sbQuery.AppendFormat(" Order by tblClmast.cClientname ");
                currCmd = currentDatabase.GetSqlStringCommand(sbQuery.ToString());
                currDt = currentDatabase.ExecuteDataSet(currCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currCmd != null)
                    currCmd.Dispose();
            }
            return currDt.Tables[0];
        }

        /// <summary>
        /// Drill-down for one branch of the summary: lists that branch's clients opened or closed
        /// within the period, with family and group codes and both dates. The branch-login filter
        /// is still applied, so a branch login asking for a branch outside its list gets no rows.
        /// </summary>
        public DataTable GetClientOpenCloseZoom(Int64 vFirmnumber, DateTime vFromdate, DateTime vTodate, String vcBranchcode)
        {
            DataSet currDt = null;
            DbCommand currCmd = null;
            StringBuilder sbQuery = null;
            try
            {
                sbQuery = new StringBuilder();
                sbQuery.AppendFormat(" Select tblclmast.cclientboid,tblclmast.cclientname,tblclmast.cfamilycode,tblfamily.cfamilyname, ");
                sbQuery.AppendFormat(" tblclmast.cgroupcode,tblcldetails.daccountopeningdate,tblcldetails.daccountclosingdate ");
                sbQuery.AppendFormat(" from tblcldetails tblcldetails, tblClmast tblClmast,tblfamily ");
                sbQuery.AppendFormat(" Where tblcldetails.nFirmnumber = tblClmast.nFirmnumber ");
                sbQuery.AppendFormat(" and tblCldetails.cclientboid = tblclmast.cclientboid ");
                sbQuery.AppendFormat(" and tblclmast.nfirmnumber=tblfamily.nfirmnumber ");
                sbQuery.AppendFormat(" and tblclmast.cfamilycode=tblfamily.cfamilycode ");
                sbQuery.AppendLine(" and tblclmast.cbranchcode = tblfamily.cbranchcode ");
                sbQuery.AppendFormat(" And tblClmast.nfirmnumber = {0} ", vFirmnumber);
                // The branch code is quoted and escaped; an exact match is required, so trailing
                // spaces in vcBranchcode matter.
                sbQuery.AppendFormat(" And tblClmast.Cbranchcode = '{0}' ", EscapeSql(vcBranchcode));
                // A client qualifies if either its opening date or its closing date lies in the
                // inclusive range, and one opened and closed in the same period is listed once.
                // For a range spanning one month, an account opened the month before and closed
                // inside the range appears through the closing-date test.
                sbQuery.AppendFormat(" and (((tblcldetails.dAccountopeningdate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                sbQuery.AppendFormat(" and  tblcldetails.dAccountopeningdate <= to_date('{0}','dd/mm/yyyy'))   ) ", vTodate.ToString("dd/MM/yyyy"));
                sbQuery.AppendFormat("  or ((tblcldetails.dAccountclosingdate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                sbQuery.AppendFormat(" and tblcldetails.dAccountclosingdate <= to_date('{0}','dd/mm/yyyy'))   )) ", vTodate.ToString("dd/MM/yyyy"));
                // Same branch-login restriction as the other methods, appended after the OR group
                // so it applies to both cases.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    sbQuery.AppendFormat(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}'" +
                                         " and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSql(CurrUserObj.CFINANCIALYEAR), vFirmnumber, EscapeSql(CurrUserObj.LoginName));
                    sbQuery.AppendFormat(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0} " +
                                         " and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSql(CurrUserObj.LoginName));
                }
                // Sorting by name only, so clients sharing a name come back in no guaranteed
                // order.
                sbQuery.AppendFormat(" Order by tblClmast.cClientname ");
                currCmd = currentDatabase.GetSqlStringCommand(sbQuery.ToString());
                currDt = currentDatabase.ExecuteDataSet(currCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currCmd != null)
                    currCmd.Dispose();
            }
            return currDt.Tables[0];
        }

        /// <summary>
        /// Lists clients opened before vAcdate together with the days since their last transaction.
        /// nOption picks the rule: 1 keeps clients with no date between vAcdate and vUptodate in
        /// either tblClholdingdatesnew or tblBodatesnew; any other value keeps clients with a date
        /// in tblClholdingdatesnew but none in tblBodatesnew. vnSortorder 0 sorts by name then
        /// client id; any other value sorts by id then name.
        /// </summary>
        public DataTable GetDormentClient(Int64 vFirmnumber, String vBranchCode, String vGroupCode, String vFamilyFrom, String vFamliyTo, Int32 vnSortorder, Int32 nOption, Boolean vIsactive,DateTime vUptodate,DateTime vAcdate)
        {
            DataSet currDt = null;
            DbCommand currCmd = null;
            StringBuilder sbQuery = null;
            // vAdd collects the optional filters once so the same text can be appended after each
            // half of the set operation; if only one half received it, the INTERSECT or MINUS
            // would compare unfiltered rows.
            String vAdd=string.Empty;
            try
            {
                sbQuery = new StringBuilder();
                // Blank or whitespace-only branch and group codes mean no filter on that field.
                if (!string.IsNullOrWhiteSpace(vBranchCode)) vAdd = vAdd + string.Format(" and tblclmast.cbranchcode='{0}' ", EscapeSql(vBranchCode));
                if (!string.IsNullOrWhiteSpace(vGroupCode)) vAdd = vAdd + string.Format(" and tblclmast.cgroupcode='{0}' ", EscapeSql(vGroupCode));
                // The family range is added only when both ends are non-blank; with one end
                // missing, no family filter is applied at all. The comparison is on strings, so
                // 'F10' falls between 'F1' and 'F2'.
                if (!string.IsNullOrWhiteSpace(vFamilyFrom) & !string.IsNullOrWhiteSpace(vFamliyTo))
                { 
                    vAdd = vAdd + string.Format(" And (Tblclmast.Cfamilycode >= '{0}' ", EscapeSql(vFamilyFrom));
                    vAdd = vAdd + string.Format(" And Tblclmast.Cfamilycode <= '{0}' )", EscapeSql(vFamliyTo));
                   
                }
                // With vIsactive set, only clients whose master status is 'A' are considered.
                if (vIsactive)
                    vAdd = vAdd + string.Format(" And tblClmast.cClientstatus='A' ");
                
                // The branch-login restriction goes into vAdd rather than the outer query, so it
                // filters both halves. Its IN parenthesis opens in the first fragment and closes
                // in the second.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    vAdd = vAdd + string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}'" +
                                         " and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSql(CurrUserObj.CFINANCIALYEAR), vFirmnumber, EscapeSql(CurrUserObj.LoginName));
                    vAdd = vAdd + string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0} " +
                                         " and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSql(CurrUserObj.LoginName));
                }
                // The outer select returns no cgroupcode column in this option, unlike the other
                // option, so report columns differ by option.
                if (nOption == 1)
                {
                    // ndiffday is today's date without time minus the last transaction date.
                    // dmaxtrandate is text, so the character with code 160 is stripped before it
                    // is parsed as dd/mm/yyyy. A last transaction 30 days ago gives 30.
                    sbQuery.AppendFormat(" select a.cclientboid as cclientboid, a.cclientname, a.daccountopeningdate, a.dmaxtrandate,(trunc(sysdate)-to_date(replace(a.dmaxtrandate,chr(160),''),'dd/mm/yyyy')) as ndiffday, ");
                    sbQuery.AppendFormat(" a.cbranchcode,a.cbranchname,a.cfamilycode,a.cfamilyname from   (   Select tblClmast.cClientboid,tblClmast.cClientname,tblCldetails.dAccountopeningdate as dAccountopeningdate, ");
                    // FN_MAXTRAN is passed the firm, the client and vAcdate as dd/MM/yyyy text,
                    // and both halves must call it identically because INTERSECT compares every
                    // selected column.
                    sbQuery.AppendFormat("  DPCDSL.FN_MAXTRAN({0} ,tblClmast.cClientboid,'{1}') as dmaxTrandate,  ", vFirmnumber, vAcdate.ToString("dd/MM/yyyy"));
                    sbQuery.AppendFormat("  tblClmast.cbranchcode,DPCDSL.FN_GETNAME({0},tblClmast.cClientboid,'Branch')as cBranchname,  ", vFirmnumber);
                    sbQuery.AppendFormat("  tblClmast.cfamilycode,DPCDSL.FN_GETNAME({0} ,tblClmast.cClientboid,'Family')as cFamilyname,tblclmast.cgroupcode   ", vFirmnumber);
                    sbQuery.AppendFormat("  From tblClmast tblClmast,tblCldetails tblCldetails,tblDpstatus  ");
                    sbQuery.AppendFormat("  Where tblclmast.cclientstatus=tblDpstatus.CDPSTATUS(+) and tblClmast.nFirmnumber = {0}    ", vFirmnumber);
                    sbQuery.AppendFormat("  And tblCldetails.nFirmnumber=tblClmast.nFirmnumber ");
                    sbQuery.AppendFormat("  And tblCldetails.dAccountopeningdate <to_date('{0}','dd/mm/yyyy') ", vAcdate.ToString("dd/MM/yyyy"));
                    // This half keeps clients absent from tblClholdingdatesnew for the window
                    // vAcdate to vUptodate inclusive; accounts opened on or after vAcdate are left
                    // out entirely.
                    sbQuery.AppendFormat("  And tblCldetails.cClientboid=tblClmast.cClientboid And tblClmast.cClientboid not in    ");
                    sbQuery.AppendFormat("  (Select tblClholdingdatesnew.cClientboid  ");
                    sbQuery.AppendFormat("  From tblClholdingdatesnew Where tblClholdingdatesnew.nFirmnumber ={0}  And tblClholdingdatesnew.dHoldingdate >=to_Date('{1}','dd/mm/yyyy')  ", vFirmnumber,vAcdate.ToString("dd/MM/yyyy") );
                    sbQuery.AppendFormat("  And tblClholdingdatesnew.dHoldingdate <= to_date('{0}','dd/mm/yyyy') )  ", vUptodate.ToString("dd/MM/yyyy"));
                    // vAdd is placed after the NOT IN subquery closes, so its conditions join the
                    // outer WHERE of this half with AND.
                    if (!string.IsNullOrWhiteSpace(vAdd)) sbQuery.AppendFormat(" {0} ", vAdd);
                    // INTERSECT keeps only rows present in both halves, so a client is listed only
                    // if it has no date in either table for the window; it also removes duplicate
                    // rows.
                    sbQuery.AppendFormat("  Intersect ");
                    sbQuery.AppendFormat("  Select tblClmast.cClientboid,tblClmast.cClientname, tblCldetails.dAccountopeningdate  as dAccountopeningdate, ");
                    sbQuery.AppendFormat("  DPCDSL.FN_MAXTRAN({0},tblClmast.cClientboid,'{1}') as dmaxTrandate,  ", vFirmnumber, vAcdate.ToString("dd/MM/yyyy"));
                    sbQuery.AppendFormat("  tblClmast.cbranchcode,DPCDSL.FN_GETNAME({0} ,tblClmast.cClientboid,'Branch')as cBranchname ,  ", vFirmnumber);
                    sbQuery.AppendFormat("  tblClmast.cfamilycode,DPCDSL.FN_GETNAME({0},tblClmast.cClientboid,'Family')as cFamilyname ,tblclmast.cgroupcode  ", vFirmnumber);
                    sbQuery.AppendFormat("  From tblClmast tblClmast,tblCldetails tblCldetails,tblDpstatus  ");
                    sbQuery.AppendFormat("  where tblclmast.cclientstatus=tblDpstatus.CDPSTATUS(+) and tblClmast.nFirmnumber={0}   And tblCldetails.nFirmnumber = tblClmast.nFirmnumber  ", vFirmnumber);
                    sbQuery.AppendFormat("  And tblCldetails.dAccountopeningdate <to_Date('{0}','dd/mm/yyyy') ", vAcdate.ToString("dd/MM/yyyy"));
                    // The second half applies the same test against tblBodatesnew.
                    sbQuery.AppendFormat("  And tblCldetails.cClientboid=tblClmast.cClientboid And tblClmast.cClientboid not in (Select tblBodatesnew.cClientboid  ");
                    sbQuery.AppendFormat("  From tblBodatesnew tblBodatesnew Where tblBodatesnew.nFirmnumber={0}  And tblBodatesnew.dHoldingdate >=to_Date('{1}','dd/mm/yyyy') ", vFirmnumber, vAcdate.ToString("dd/MM/yyyy"));                     
                    sbQuery.AppendFormat("  And tblBodatesnew.dHoldingdate<= to_date('{0}','dd/mm/yyyy') ) ", vUptodate.ToString("dd/MM/yyyy"));
                    if (!string.IsNullOrWhiteSpace(vAdd)) sbQuery.AppendFormat(" {0} ", vAdd);
                    // The inner ORDER BY 2 sorts by client name, but the outer ORDER BY below
                    // decides the final order.
                    sbQuery.AppendFormat(" Order by 2  )   a ");                    
                    // Only 0 selects name-first ordering; every other value, including negatives,
                    // selects id-first.
                    if (vnSortorder == 0)
                        sbQuery.AppendFormat(" order by cclientname,cclientboid ");
                    else
                        sbQuery.AppendFormat(" order by cclientboid,cclientname ");
                }
                else
                {
                    // This option's outer select adds cgroupcode after the family columns.
                    sbQuery.AppendFormat("select   a.cclientboid as cclientboid,a.cclientname,a.daccountopeningdate,a.dmaxtrandate,(trunc(sysdate) - to_date(replace(a.dmaxtrandate, chr(160), ''), 'dd/mm/yyyy')) as ndiffday, ");
                    sbQuery.AppendFormat("a.cbranchcode,a.cbranchname,a.cfamilycode, a.cfamilyname,a.cgroupcode ");
                    sbQuery.AppendFormat("from (Select tblClmast.cClientboid, tblClmast.cClientname, tblCldetails.dAccountopeningdate  as dAccountopeningdate, ");
                    sbQuery.AppendFormat(" DPCDSL.FN_MAXTRAN({0}, tblClmast.cClientboid, '{1}') as dmaxTrandate,", vFirmnumber, vAcdate.ToString("dd/MM/yyyy"));
                    sbQuery.AppendFormat(" tblClmast.cbranchcode,DPCDSL.FN_GETNAME({0}, tblClmast.cClientboid, 'Branch') as cBranchname, ", vFirmnumber);
                    sbQuery.AppendFormat(" tblClmast.cfamilycode,DPCDSL.FN_GETNAME({0}, tblClmast.cClientboid, 'Family') as cFamilyname,tblclmast.cgroupcode ", vFirmnumber);
                    sbQuery.AppendFormat(" From tblClmast tblClmast, tblCldetails tblCldetails, tblDpstatus ");
                    sbQuery.AppendFormat(" Where tblclmast.cclientstatus = tblDpstatus.CDPSTATUS(+) ");
                    sbQuery.AppendFormat(" and tblClmast.nFirmnumber = {0} ", vFirmnumber);
                    sbQuery.AppendFormat("  And tblCldetails.nFirmnumber = tblClmast.nFirmnumber ");
                    sbQuery.AppendFormat("  And tblCldetails.dAccountopeningdate < to_date('{0}','dd/mm/yyyy') ", vAcdate.ToString("dd/MM/yyyy"));
                    sbQuery.AppendFormat("  And tblCldetails.cClientboid = tblClmast.cClientboid ");
                    // This half keeps clients that do have a date in tblClholdingdatesnew within
                    // the window vAcdate to vUptodate inclusive.
                    sbQuery.AppendFormat("  And tblClmast.cClientboid in ");
                    sbQuery.AppendFormat("  (Select tblClholdingdatesnew.cClientboid   From tblClholdingdatesnew ");
                    sbQuery.AppendFormat("  Where tblClholdingdatesnew.nFirmnumber = {0} ", vFirmnumber);
                    sbQuery.AppendFormat("  And tblClholdingdatesnew.dHoldingdate >= to_date('{0}','dd/mm/yyyy') ", vAcdate.ToString("dd/MM/yyyy"));
                    sbQuery.AppendFormat("  And tblClholdingdatesnew.dHoldingdate <= to_Date('{0}','dd/mm/yyyy') )", vUptodate.ToString("dd/MM/yyyy"));
                    if (!string.IsNullOrWhiteSpace(vAdd)) sbQuery.AppendFormat(" {0} ", vAdd);
                    // MINUS removes every row of the second half, so a client with a date in
                    // tblBodatesnew for the same window is dropped; the remaining rows are also
                    // made distinct.
                    sbQuery.AppendFormat("   minus ");
                    sbQuery.AppendFormat("   Select tblClmast.cClientboid, tblClmast.cClientname, tblCldetails.dAccountopeningdate as dAccountopeningdate, ");
                    sbQuery.AppendFormat("  DPCDSL.FN_MAXTRAN({0}, tblClmast.cClientboid, '{1}') as dmaxTrandate, ", vFirmnumber, vAcdate.ToString("dd/MM/yyyy"));
                    sbQuery.AppendFormat("  tblClmast.cbranchcode,DPCDSL.FN_GETNAME({0}, tblClmast.cClientboid, 'Branch') as cBranchname, ", vFirmnumber); ;
                    sbQuery.AppendFormat("  tblClmast.cfamilycode,DPCDSL.FN_GETNAME({0}, tblClmast.cClientboid, 'Family') as cFamilyname,tblclmast.cgroupcode ", vFirmnumber);
                    sbQuery.AppendFormat("  From tblClmast tblClmast, tblCldetails tblCldetails, tblDpstatus ");
                    sbQuery.AppendFormat("  where tblclmast.cclientstatus = tblDpstatus.CDPSTATUS(+) ");
                    sbQuery.AppendFormat("  and tblClmast.nFirmnumber = {0} ", vFirmnumber);
                    sbQuery.AppendFormat("  And tblCldetails.nFirmnumber = tblClmast.nFirmnumber ");
                    sbQuery.AppendFormat("  And tblCldetails.dAccountopeningdate < to_date('{0}','dd/mm/yyyy') ", vAcdate.ToString("dd/MM/yyyy"));
                    sbQuery.AppendFormat("  And tblCldetails.cClientboid = tblClmast.cClientboid ");
                    // The second half selects clients with a date in tblBodatesnew within the
                    // window.
                    sbQuery.AppendFormat("  And tblClmast.cClientboid in ");
                    sbQuery.AppendFormat("  (Select tblBodatesnew.cClientboid  From tblBodatesnew tblBodatesnew ");
                    sbQuery.AppendFormat("  Where tblBodatesnew.nFirmnumber = {0} ", vFirmnumber);
                    sbQuery.AppendFormat("  And tblBodatesnew.dHoldingdate >=  to_date('{0}','dd/mm/yyyy') ", vAcdate.ToString("dd/MM/yyyy"));
                    sbQuery.AppendFormat("   And tblBodatesnew.dHoldingdate <= to_date('{0}','dd/mm/yyyy')) ", vUptodate.ToString("dd/MM/yyyy"));
                    if (!string.IsNullOrWhiteSpace(vAdd)) sbQuery.AppendFormat(" {0} ", vAdd);
                    // As in the other option, this inner ordering is superseded by the outer ORDER
                    // BY chosen next.
                    sbQuery.AppendFormat("      order by 2) a ");
                    if(vnSortorder==0)
                        sbQuery.AppendFormat(" order by cclientname,cclientboid ");
                    else
                        sbQuery.AppendFormat(" order by cclientboid,cclientname ");
                }



                // The finished text is run once; the set operation, function calls and sorting all
                // happen in the database.
                currCmd = currentDatabase.GetSqlStringCommand(sbQuery.ToString());
                currDt = currentDatabase.ExecuteDataSet(currCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currCmd != null)
                    currCmd.Dispose();
            }
            // Only the first table is returned; its columns depend on nOption as described above.
            return currDt.Tables[0];
        }
        #endregion
    }
}
