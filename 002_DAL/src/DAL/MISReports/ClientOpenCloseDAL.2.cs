/*
 * Builds Oracle SQL reports on the firm's depository client accounts and runs them. The reports
 * are per-branch counts of accounts at the start of a period, opened and closed within it, with an
 * optional holdings valuation; lists of clients opened or closed in a date range; a one-branch
 * drill-down; and dormant-client lists. Each public method assembles its SQL as text in a
 * StringBuilder, writing in the firm number, dates as dd/MM/yyyy text and string values passed
 * through EscapeSqlLiteral. It then runs the text through currentDatabase and returns the first
 * table of the resulting DataSet. Every report applies the same branch restriction when
 * CurrUserObj.IsBranchLogin is "Y". The methods share no state of their own and can be called in
 * any order.
 */
using System;
using System.Data.Common;
using System.Text;
using System.Data;
using BelmeRa.Model.Authentication;

namespace DAL.MISReports
{
    /// <summary>
    /// The class declares no fields; every method reads CurrUserObj and currentDatabase, which come
    /// from DALBase, and builds a fresh StringBuilder and command for each call.
    /// </summary>
    public sealed class ClientOpenCloseDAL : DALBase
    {
        /// <summary>
        /// The user object goes to the base constructor; its IsBranchLogin, CFINANCIALYEAR and
        /// LoginName later decide whether each report is narrowed to the operator's own branches.
        /// </summary>
        public ClientOpenCloseDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside its SQL string literal.
        /// </summary>
        private static string EscapeSqlLiteral(string vValue)
        {
            // Null stays null, and AppendFormat and string.Format then write it as empty text.
            // Otherwise each quote becomes two, so a'b becomes a''b, which Oracle reads back as
            // a'b inside '...'. No other character is changed.
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        /// <summary>
        /// Builds one WITH query whose final select gives one row per branch of the firm: the
        /// accounts open at the start of the period, those opened and those closed within it, the
        /// resulting total and a holding value. The CTEs after clclosedaccounts depend on
        /// vSHOWVALUATION. Both paths must define branchvalue, because the final select joins it by
        /// name. vDMARKETDATE is only read on the valuation path.
        /// </summary>
        public DataTable GetClientOpenClose(long vFirmnumber, DateTime vFromdate, DateTime vTodate,bool vSHOWVALUATION, DateTime vDMARKETDATE)
        {
            DataSet ds = null;
            // cmd is declared outside the try so the finally block can dispose it; it is still
            // null if building the SQL text throws, which the null check there allows for.
            DbCommand cmd = null;
            StringBuilder strSQLCommand = null;
            try
            {
                strSQLCommand = new StringBuilder();
                // The parameter CTE gives the firm's two flags from TBLCDSLPARAMETER, with null
                // turned into 'N'. tblclosingrate later joins it on firm number, so a firm with no
                // parameter row gets no closing rates and no holding values.
                strSQLCommand.AppendLine("with parameter as (select nfirmnumber,nvl(TBLCDSLPARAMETER.cgetlastclrate,'N') as cgetlastclrate ,");
                strSQLCommand.AppendFormat("nvl(TBLCDSLPARAMETER.cgetfacevalue,'N') as cgetfacevalue from TBLCDSLPARAMETER where nfirmnumber= {0} ), ",vFirmnumber);

                // clexistingaccounts counts, per branch, the accounts opened strictly before
                // vFromdate that were not closed before it (closing date null or on or after
                // vFromdate), with no status filter. With a from-day D, an account opened on D-10
                // and closed on D is counted here; one opened on D is counted as new instead.
                strSQLCommand.AppendFormat(" clexistingaccounts as " );
                strSQLCommand.AppendFormat("  (select TBLCDSLCLMAST.nfirmnumber, TBLCDSLCLMAST.cbranchcode, count(*) as nexistingaccounts, 2 as ord ");
                strSQLCommand.AppendFormat("     from TBLCDSLCLDETAILS TBLCDSLCLDETAILS, TBLCDSLCLMAST TBLCDSLCLMAST                                        ");
                strSQLCommand.AppendFormat("    where TBLCDSLCLDETAILS.nfirmnumber = {0} ",vFirmnumber);
                strSQLCommand.AppendFormat("      and TBLCDSLCLDETAILS.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                                      ");
                strSQLCommand.AppendFormat("      and TBLCDSLCLDETAILS.cclientboid = TBLCDSLCLMAST.cclientboid                                      ");
                // Dates go in as day/month/year text and to_date parses them with 'dd/mm/yyyy'.
                // The time part of the DateTime is dropped, so each comparison is against midnight
                // of that day. The '/' in the .NET pattern is the culture's date separator, so the
                // text matches the Oracle mask when that separator is '/'.
                strSQLCommand.AppendFormat("      and TBLCDSLCLDETAILS.daccountopeningdate < to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                strSQLCommand.AppendFormat("      and (TBLCDSLCLDETAILS.daccountclosingdate is null or                                          ");
                strSQLCommand.AppendFormat("          TBLCDSLCLDETAILS.daccountclosingdate >= to_date('{0}', 'dd/mm/yyyy')) ", vFromdate.ToString("dd/MM/yyyy"));
                strSQLCommand.AppendFormat("    group by TBLCDSLCLMAST.nfirmnumber, TBLCDSLCLMAST.cbranchcode),                                     ");
                strSQLCommand.AppendFormat(" clnewaccounts as                                                                               ");
                // clnewaccounts counts accounts opened within the inclusive range whose trimmed
                // client status is 'ACT' or 'A'. An account opened in the range whose status is no
                // longer one of these is left out here, though clclosedaccounts still counts it if
                // it closed in the range.
                strSQLCommand.AppendFormat("  (select TBLCDSLCLMAST.nfirmnumber, TBLCDSLCLMAST.cbranchcode, count(*) as nnewaccounts, 0 as ord      ");
                strSQLCommand.AppendFormat("     from TBLCDSLCLDETAILS TBLCDSLCLDETAILS, TBLCDSLCLMAST TBLCDSLCLMAST                                        ");
                strSQLCommand.AppendFormat("    where TBLCDSLCLDETAILS.nfirmnumber = {0} ",vFirmnumber);
                strSQLCommand.AppendFormat("      and TBLCDSLCLDETAILS.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                                      ");
                strSQLCommand.AppendFormat("      and TBLCDSLCLDETAILS.cclientboid = TBLCDSLCLMAST.cclientboid                                      ");
                strSQLCommand.AppendFormat("      and trim(TBLCDSLCLMAST.cclientstatus) in ('ACT','A' )                                                         ");
                strSQLCommand.AppendFormat("      and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ",
                                           vFromdate.ToString("dd/MM/yyyy"));
                // vTodate becomes midnight of that day, so an opening date stored with a later
                // time on that same day falls outside the range.
                strSQLCommand.AppendFormat("      and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                strSQLCommand.AppendFormat("    group by TBLCDSLCLMAST.nfirmnumber, TBLCDSLCLMAST.cbranchcode),                                     ");
                // clclosedaccounts counts accounts closed within the inclusive range, with no
                // status filter. A null closing date fails both comparisons, so an open account is
                // never counted here.
                strSQLCommand.AppendFormat(" clclosedaccounts as                                                                            ");
                strSQLCommand.AppendFormat("  (select TBLCDSLCLMAST.nfirmnumber, TBLCDSLCLMAST.cbranchcode, count(*) as nclosedaccounts, 1 as ord   ");
                strSQLCommand.AppendFormat("     from TBLCDSLCLDETAILS TBLCDSLCLDETAILS, TBLCDSLCLMAST TBLCDSLCLMAST                                        ");
                strSQLCommand.AppendFormat("    where TBLCDSLCLDETAILS.nfirmnumber = {0} ",vFirmnumber);
                strSQLCommand.AppendFormat("      and TBLCDSLCLDETAILS.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                                      ");
                strSQLCommand.AppendFormat("      and TBLCDSLCLDETAILS.cclientboid = TBLCDSLCLMAST.cclientboid                                      ");
                strSQLCommand.AppendFormat("      and TBLCDSLCLDETAILS.daccountclosingdate >= to_date('{0}', 'dd/mm/yyyy')   ",
                                           vFromdate.ToString("dd/MM/yyyy"));
                strSQLCommand.AppendFormat("      and TBLCDSLCLDETAILS.daccountclosingdate <= to_date('{0}', 'dd/mm/yyyy')   ",
                                           vTodate.ToString("dd/MM/yyyy"));
                // This CTE ends with a comma, so each branch of the if/else below must add at
                // least one more CTE, and the last one must have no trailing comma.
                strSQLCommand.AppendFormat("    group by TBLCDSLCLMAST.nfirmnumber, TBLCDSLCLMAST.cbranchcode),                                     ");
                // The valuation path adds six CTEs. Together they price each active client's
                // holdings on vDMARKETDATE and add the values up per branch.
                if (vSHOWVALUATION)
                {

                    // The case on the constant 'Y' always takes its first arm, so cbranchcode is
                    // the branch code itself. Grouping by firm and branch leaves one row per
                    // distinct branch code found in the client master.
                    strSQLCommand.AppendFormat(" branchdetails as                                                                               ");
                    strSQLCommand.AppendFormat("  (select TBLCDSLCLMAST.nfirmnumber,                                                                ");
                    strSQLCommand.AppendFormat("          case 'Y'                                                                              ");
                    strSQLCommand.AppendFormat("               when 'Y' then                                                                    ");
                    strSQLCommand.AppendFormat("                TBLCDSLCLMAST.cbranchcode                                                           ");
                    strSQLCommand.AppendFormat("               else                                                                             ");
                    strSQLCommand.AppendFormat("                ' '                                                                             ");
                    strSQLCommand.AppendFormat("           end as cbranchcode                                                                   ");
                    strSQLCommand.AppendFormat("     from TBLCDSLCLMAST                                                                             ");
                    strSQLCommand.AppendFormat("    where TBLCDSLCLMAST.nfirmnumber = {0} ",vFirmnumber);
                    strSQLCommand.AppendFormat("    group by TBLCDSLCLMAST.nfirmnumber, TBLCDSLCLMAST.cbranchcode),                                     ");


                    // clientdetails lists each active client ('A' or 'ACT' after trim) that has a
                    // details row, together with its branch from branchdetails. The order by
                    // inside the CTE does not fix the row order seen by later CTEs.
                    strSQLCommand.AppendFormat(" clientdetails as                                                                               ");
                    strSQLCommand.AppendFormat("  (select branchdetails.nfirmnumber, branchdetails.cbranchcode, TBLCDSLCLMAST.cclientboid           ");
                    strSQLCommand.AppendFormat("     from TBLCDSLCLMAST, TBLCDSLCLDETAILS, branchdetails                                                ");
                    strSQLCommand.AppendFormat("    where TBLCDSLCLMAST.nfirmnumber = {0} ",vFirmnumber);
                    strSQLCommand.AppendFormat("      and trim(TBLCDSLCLMAST.cclientstatus) in  ('A' ,'ACT')                                                        ");
                    strSQLCommand.AppendFormat("      and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber                                      ");
                    strSQLCommand.AppendFormat("      and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid                                      ");
                    strSQLCommand.AppendFormat("      and TBLCDSLCLMAST.nfirmnumber = branchdetails.nfirmnumber                                     ");
                    strSQLCommand.AppendFormat("      and TBLCDSLCLMAST.cbranchcode = branchdetails.cbranchcode                                     ");
                    strSQLCommand.AppendFormat("    order by branchdetails.cbranchcode),                                                        ");

                    // Collects the distinct ISIN codes the firm holds on the market date. Because
                    // of the grouping, the closing-rate call below runs once per ISIN, not once
                    // per holding row.
                    strSQLCommand.AppendFormat(" TBLCDSLISINdetails as                                                                              ");
                    strSQLCommand.AppendFormat("  (select TBLCDSLBOHOLDINGNEW.cisincode,TBLCDSLBOHOLDINGNEW.nfirmnumber                        ");
               strSQLCommand.AppendFormat("     from TBLCDSLBOHOLDINGNEW                                                              ");
               strSQLCommand.AppendFormat("    where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ",vFirmnumber);
               strSQLCommand.AppendFormat("      and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}', 'dd/mm/yyyy')   ",
                                          vDMARKETDATE.ToString("dd/MM/yyyy"));
               strSQLCommand.AppendFormat("    group by TBLCDSLBOHOLDINGNEW.cisincode,TBLCDSLBOHOLDINGNEW.nfirmnumber      ),                                                        ");

                    // For each ISIN, calls dpcdsl.newclosingrate with the ISIN, the market date
                    // and the two parameter flags, then takes getrate() of the returned object as
                    // nclosingrate. holdingvalue uses that value as the price per unit.
                    strSQLCommand.AppendFormat(" tblclosingrate as                                                                              ");
                    strSQLCommand.AppendFormat("  (select TBLCDSLISINdetails.cisincode,                                                             ");
                    strSQLCommand.AppendFormat("          dpcdsl.newclosingrate(TBLCDSLISINdetails.cisincode,to_date('{0}','dd/mm/yyyy'),parameter.CGETFACEVALUE,parameter.CGETLASTCLRATE) ",vDMARKETDATE.ToString("dd/MM/yyyy"));
               strSQLCommand.AppendFormat("          .getrate() as nclosingrate                                                            ");
               strSQLCommand.AppendFormat("     from TBLCDSLISINdetails,parameter where TBLCDSLISINdetails.nfirmnumber=parameter.nfirmnumber ),                                                                      ");

                    // holdingvalue multiplies each holding of type 1 on the market date by its
                    // ISIN's rate and sums the results per client. For example, 100 units at 12.5
                    // plus 40 units at 2.25 gives 1340. A holding whose ISIN has no rate row drops
                    // out of the join, and a null rate makes its product null, which sum skips.
                    strSQLCommand.AppendFormat("  holdingvalue as                                                                              ");
                    strSQLCommand.AppendFormat("  (select TBLCDSLBOHOLDINGNEW.nfirmnumber, TBLCDSLBOHOLDINGNEW.cclientboid,                             ");
                    strSQLCommand.AppendFormat("          sum(TBLCDSLBOHOLDINGNEW.nholdingqty * tblclosingrate.nclosingrate) as nholdingvalue       ");
                    strSQLCommand.AppendFormat("     from TBLCDSLBOHOLDINGNEW, tblclosingrate, clientdetails                                        ");
                    strSQLCommand.AppendFormat("    where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmnumber);
                    strSQLCommand.AppendFormat("      and TBLCDSLBOHOLDINGNEW.nholdingtype = 1                                                      ");
                    strSQLCommand.AppendFormat("      and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}', 'dd/mm/yyyy')  ",
                                               vDMARKETDATE.ToString("dd/MM/yyyy"));
                    strSQLCommand.AppendFormat("      and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode                                  ");
                    strSQLCommand.AppendFormat("      and TBLCDSLBOHOLDINGNEW.nfirmnumber = clientdetails.nfirmnumber                               ");
                    strSQLCommand.AppendFormat("      and TBLCDSLBOHOLDINGNEW.cclientboid = clientdetails.cclientboid                               ");
                    strSQLCommand.AppendFormat("    group by TBLCDSLBOHOLDINGNEW.nfirmnumber, TBLCDSLBOHOLDINGNEW.cclientboid                           ");
                    strSQLCommand.AppendFormat("    order by TBLCDSLBOHOLDINGNEW.nfirmnumber, TBLCDSLBOHOLDINGNEW.cclientboid),                         ");

                    // branchvalue adds up the client values per branch and rounds to 2 decimals:
                    // clients at 1340 and 200.456 give round(1540.456, 2) = 1540.46. This is the
                    // last CTE on this path, so it ends without a comma and the final select
                    // follows directly.
                    strSQLCommand.AppendFormat(" branchvalue as                                                                                 ");
                    strSQLCommand.AppendFormat("  (select clientdetails.nfirmnumber, clientdetails.cbranchcode,                                 ");
                    strSQLCommand.AppendFormat("          round(sum(holdingvalue.nholdingvalue), 2) as nholdingvalue                            ");
                    strSQLCommand.AppendFormat("     from clientdetails, holdingvalue                                                           ");
                    strSQLCommand.AppendFormat("    where clientdetails.nfirmnumber = holdingvalue.nfirmnumber                                  ");
                    strSQLCommand.AppendFormat("      and clientdetails.cclientboid = holdingvalue.cclientboid                                  ");
                    strSQLCommand.AppendFormat("    group by clientdetails.nfirmnumber, clientdetails.cbranchcode                               ");
                    strSQLCommand.AppendFormat("    order by clientdetails.nfirmnumber, clientdetails.cbranchcode)                             ");
                }
                else
                {
                    // On this path, holdingvalue and branchvalue are single rows from dual (firm
                    // 1, code ' ', value 0), so the final select's join to branchvalue still
                    // parses. A branch whose firm is not 1, or whose code is not a single space,
                    // finds no match in the outer join, and its nholdingvalue comes back null
                    // rather than 0.
                    strSQLCommand.AppendFormat(" holdingvalue as                                                                                ");
                    strSQLCommand.AppendFormat("  (select 1 as nfirmnumber, ' ' as cclientboid,                                                 ");
                    strSQLCommand.AppendFormat("          0 as nholdingvalue                                                                    ");
                    strSQLCommand.AppendFormat("     from dual   ),                                                                             ");


                    strSQLCommand.AppendFormat(" branchvalue as                                                                                 ");
                    strSQLCommand.AppendFormat("  (select 1 as nfirmnumber, ' ' as cbranchcode,                                                 ");
                    strSQLCommand.AppendFormat("          0 as nholdingvalue                                                                    ");
                    strSQLCommand.AppendFormat("     from dual )                                                                                ");
                    strSQLCommand.AppendFormat("                                                                                                ");

                }

                // Every branch of the firm appears, and a count CTE with no row for it gives 0.
                strSQLCommand.AppendFormat(" select TBLCDSLBRMAST.cbranchcode, TBLCDSLBRMAST.cbranchname, nvl(clexistingaccounts.nexistingaccounts,0) as nBeginning,     ");
                // ntotal is beginning plus opened minus closed, with a missing count taken as 0.
                // For example, 50 existing, 7 opened and 3 closed gives 54. A branch with no row
                // in any count CTE shows 0 in all four count columns.
                strSQLCommand.AppendFormat("        nvl(clnewaccounts.nnewaccounts,0) as nOpened, nvl(clclosedaccounts.nclosedaccounts,0) as nClosed,                           ");
                strSQLCommand.AppendFormat("        (nvl(clexistingaccounts.nexistingaccounts,0) + nvl(clnewaccounts.nnewaccounts,0) -                    ");
                strSQLCommand.AppendFormat("         nvl(clclosedaccounts.nclosedaccounts,0)) as ntotal, branchvalue.nholdingvalue                 ");
                strSQLCommand.AppendFormat("   from TBLCDSLBRMAST, clexistingaccounts, clnewaccounts, clclosedaccounts, branchvalue             ");
                // The (+) marks Oracle's outer join on the CTE side, so every branch master row of
                // the firm is kept. Only the branch master's firm number is bound; the CTEs carry
                // the firm number as literal text.
                strSQLCommand.AppendFormat("  where TBLCDSLBRMAST.nfirmnumber = :infirmnumber and TBLCDSLBRMAST.nfirmnumber = clexistingaccounts.nfirmnumber(+)                                  ");
                strSQLCommand.AppendFormat("    and TBLCDSLBRMAST.cbranchcode = clexistingaccounts.cbranchcode(+)                                  ");
                strSQLCommand.AppendFormat("    and TBLCDSLBRMAST.nfirmnumber = clnewaccounts.nfirmnumber(+)                                       ");
                strSQLCommand.AppendFormat("    and TBLCDSLBRMAST.cbranchcode = clnewaccounts.cbranchcode(+)                                       ");
                strSQLCommand.AppendFormat("    and TBLCDSLBRMAST.nfirmnumber = clclosedaccounts.nfirmnumber(+)                                    ");
                strSQLCommand.AppendFormat("    and TBLCDSLBRMAST.cbranchcode = clclosedaccounts.cbranchcode(+)                                    ");
                strSQLCommand.AppendFormat("    and TBLCDSLBRMAST.nfirmnumber = branchvalue.nfirmnumber(+)                                      ");
                strSQLCommand.AppendFormat("    and TBLCDSLBRMAST.cbranchcode = branchvalue.cbranchcode(+)                                      ");

              
                // Only the exact string "Y" turns the restriction on; any other value, including
                // null, leaves all of the firm's branches in the report.
                if(CurrUserObj.IsBranchLogin == "Y")
                {
                    // The subquery keeps the branch codes that the operator has in tblCdslInetuser
                    // for the current financial year, together with sub-branch codes in
                    // TBLCDSLIESUBBRANCH marked Callowdplogin='Y' for the same operator. The union
                    // fragment on the next line closes the parenthesis, and the union drops
                    // duplicate codes.
                    strSQLCommand.AppendFormat(" and TBLCDSLBRMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(Convert.ToString(CurrUserObj.CFINANCIALYEAR)), vFirmnumber, EscapeSqlLiteral(CurrUserObj.LoginName));
                    strSQLCommand.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlLiteral(CurrUserObj.LoginName));
                }

                // The SQL is passed as literal text with one parameter, the branch master's firm,
                // so every embedded string value goes through EscapeSqlLiteral.
                cmd = currentDatabase.GetSqlStringCommand(strSQLCommand.ToString());
                // Binds vFirmnumber as a 64-bit integer to the :infirmnumber placeholder in the
                // final select's where clause.
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmnumber);
                // ExecuteDataSet runs the whole text as one statement; the method returns the
                // first table of the DataSet it fills.
                ds = currentDatabase.ExecuteDataSet(cmd);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                // Close Command if Object is NOT null 
                if (cmd != null)
                    cmd.Dispose();
            }
            return ds.Tables[0];
        }
        /// <summary>
        /// The get client open.
        /// </summary>
        /// <param name="vFirmnumber">
        /// The v firmnumber.
        /// </param>
        /// <param name="vFromdate">
        /// The v fromdate.
        /// </param>
        /// <param name="vTodate">
        /// The v todate.
        /// </param>
        /// <returns>
        /// The System.Data.DataTable.
        /// </returns>
        public DataTable GetClientOpen(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            DataSet ds = null;
            DbCommand cmd = null;
            StringBuilder strSQLCommand = null;
            try
            {
                // Builds one flat select of the firm's clients whose opening date lies in
                // vFromdate..vTodate inclusive. Each row carries branch, family, statuses, fee
                // code, holder names, addresses, bank details, a freeze description and up to
                // three nominee names, and rows are sorted by client name. No parameters are
                // bound; every value is written into the text.
                strSQLCommand = new StringBuilder();
                strSQLCommand.AppendFormat(" Select TBLCDSLCLMAST.cClientboid,TBLCDSLCLMAST.cDpinternalreferenceno, TBLCDSLCLMAST.cLdclientcode,TBLCDSLCLMAST.cClientname, ");
                strSQLCommand.AppendFormat(" TBLCDSLCLDETAILS.dAccountopeningdate, TBLCDSLBRMAST.cbranchcode,TBLCDSLBRMAST.cBranchname,TBLCDSLFAMILY.cfamilycode,TBLCDSLFAMILY.cFamilyname,  TBLCDSLCLMAST.cgroupcode, TBLCDSLCLDETAILS.cEmailaddress, ");
                strSQLCommand.AppendFormat(" TBLCDSLCLDETAILS.cItpannumber, TBLCDSLDPSTATUS.cDpstatusdescription, TBLCDSLCUSTSTATUS.ccustomerstatus,  TBLCDSLCUSTSUBSTATUS.ccustomerstatus as ccustomersubstatus, ");
                strSQLCommand.AppendFormat(" TBLCDSLCUSTFEE.cFeesmaincode,TBLCDSLCLDETAILS.nbillingfrequency ,");
                strSQLCommand.AppendFormat(" TBLCDSLCLDETAILS.Cclientaddress1,TBLCDSLCLDETAILS.Cclientaddress2,TBLCDSLCLDETAILS.Cclientaddress3, ");
                strSQLCommand.AppendFormat(" TBLCDSLCLDETAILS.cclientcity,TBLCDSLCLDETAILS.Cclientstate,TBLCDSLCLDETAILS.cclientpincode,TBLCDSLCLDETAILS.Cclientcountry,");
                strSQLCommand.AppendFormat(" TBLCDSLCLDETAILS.cclienttelephoneno, TBLCDSLCLMAST.cmaker,TBLCDSLCLMAST.cchecker, ");
                // cboclosemaker and cboclosechecker are constant single spaces here, while
                // GetClientClose fills columns of the same names from the closure record.
                strSQLCommand.AppendFormat(" ' ' as cboclosemaker, ' ' as cboclosechecker, ");
                // Builds the second holder's name: title, first, middle and last name are each
                // trimmed, null becomes ' ', the parts are joined with single spaces and the whole
                // is trimmed. Only a last name 'K' gives 'K'. Title 'Mr' with last name 'K' gives
                // 'Mr', five spaces, then 'K'. All four null gives only spaces, which trim to
                // empty text, and Oracle treats that as null.
                strSQLCommand.AppendFormat(" trim(nvl(trim(TBLCDSLCUSTSTHOLDER.cshtitle),' ')||' '||nvl(trim(TBLCDSLCUSTSTHOLDER.cshfirstname),' ')||' '||nvl(trim(TBLCDSLCUSTSTHOLDER.cshmiddlename),' ')||' '||nvl(trim(TBLCDSLCUSTSTHOLDER.cshlastname),' ')) as cshname, ");
                // The same rule applied to the third holder's columns gives cthname.
                strSQLCommand.AppendFormat(" trim(nvl(trim(TBLCDSLCUSTSTHOLDER.cthtitle),' ')||' '||nvl(trim(TBLCDSLCUSTSTHOLDER.cthfirstname),' ')||' '||nvl(trim(TBLCDSLCUSTSTHOLDER.cthmiddlename),' ')||' '||nvl(trim(TBLCDSLCUSTSTHOLDER.cthlastname),' ')) as cthname, ");
                strSQLCommand.AppendFormat(" TBLCDSLCLDETAILS.Cdividendbank,TBLCDSLCLDETAILS.Cdividendbankcode, TBLCDSLCLDETAILS.Cdividendbankbranch, ");
                strSQLCommand.AppendFormat(" TBLCDSLCLDETAILS.Cdividendbankacno,TBLCDSLCLDETAILS.Cpclientaddress1,TBLCDSLCLDETAILS.Cpclientaddress2,  ");
                strSQLCommand.AppendFormat(" TBLCDSLCLDETAILS.Cpclientaddress3,TBLCDSLCLDETAILS.cpclientcity,TBLCDSLCLDETAILS.Cpclientstate,  ");
                // cfreezedesc is 'Not Freeze' when the trimmed flag is '0' or 'NF'. Otherwise it
                // is the matching tblcdslfreezedfor description, or null when no code matches,
                // since that join is outer.
                strSQLCommand.AppendFormat(" TBLCDSLCLDETAILS.cpclientpincode,TBLCDSLCLDETAILS.Cpclientcountry, case when trim(tblcdslclflagdetails.cfreezesuspensionflag) in ('0','NF') then  ");
                strSQLCommand.AppendFormat(" 'Not Freeze'  else tblcdslfreezedfor.cfreezedfor  end as cfreezedesc,  ");
                strSQLCommand.AppendFormat(" tblnominee1.cnominee1 as cnomineename1, tblnominee2.cnominee2 as cnomineename2, tblnominee3.cnominee3 as  cnomineename3  ");
                strSQLCommand.AppendFormat(" From TBLCDSLCLMAST TBLCDSLCLMAST, TBLCDSLCLDETAILS TBLCDSLCLDETAILS,TBLCDSLCUSTSTHOLDER, ");
                // The sub-status inline view groups by code and keeps max(ccustomerstatus), so
                // each code yields a single row and joining it cannot duplicate client rows.
                strSQLCommand.AppendFormat(" TBLCDSLBRMAST TBLCDSLBRMAST,TBLCDSLFAMILY  TBLCDSLFAMILY,TBLCDSLDPSTATUS TBLCDSLDPSTATUS,TBLCDSLCUSTSTATUS TBLCDSLCUSTSTATUS, (select ccustomersubstatuscode,max(ccustomerstatus) as ccustomerstatus from tblcdslcustsubstatus group by ccustomersubstatuscode)  TBLCDSLCUSTSUBSTATUS,   ");
                strSQLCommand.AppendFormat(" TBLCDSLCUSTFEE  TBLCDSLCUSTFEE , ");
                strSQLCommand.AppendFormat(" tblcdslclflagdetails tblcdslclflagdetails, ");
                strSQLCommand.AppendFormat(" tblcdslfreezedfor    tblcdslfreezedfor  , ");
                // Each nominee inline view keeps, per client, the largest name for nominee number
                // 1, 2 or 3, ignoring names that are null or equal to a single space. The outer
                // joins further down keep clients who have no such nominee.
                strSQLCommand.AppendFormat(" (select tblcdslcustnominee.nfirmnumber,tblcdslcustnominee.cclientboid,   max(tblcdslcustnominee.cnomineename) as cnominee1 ");
                strSQLCommand.AppendFormat("  from  tblcdslcustnominee where tblcdslcustnominee.nfirmnumber={0} and tblcdslcustnominee.nnomineeno=1 and ",vFirmnumber);
                strSQLCommand.AppendFormat("  nvl(tblcdslcustnominee.cnomineename,' ')<>' ' ");
                strSQLCommand.AppendFormat("  group by tblcdslcustnominee.nfirmnumber,tblcdslcustnominee.cclientboid )   tblnominee1, ");
                strSQLCommand.AppendFormat("  (select tblcdslcustnominee.nfirmnumber,tblcdslcustnominee.cclientboid,   max(tblcdslcustnominee.cnomineename) as cnominee2 ");
                strSQLCommand.AppendFormat("  from  tblcdslcustnominee where tblcdslcustnominee.nfirmnumber={0} and  tblcdslcustnominee.nnomineeno=2 and ",vFirmnumber);
                strSQLCommand.AppendFormat("  nvl(tblcdslcustnominee.cnomineename,' ')<>' ' ");
                strSQLCommand.AppendFormat("  group by tblcdslcustnominee.nfirmnumber,tblcdslcustnominee.cclientboid )  tblnominee2, ");
                strSQLCommand.AppendFormat("  (select tblcdslcustnominee.nfirmnumber,tblcdslcustnominee.cclientboid,   max(tblcdslcustnominee.cnomineename) as cnominee3 ");
                strSQLCommand.AppendFormat("  from  tblcdslcustnominee where tblcdslcustnominee.nfirmnumber={0} and  tblcdslcustnominee.nnomineeno=3 and ",vFirmnumber);
                strSQLCommand.AppendFormat("  nvl(tblcdslcustnominee.cnomineename,' ')<>' ' ");
                strSQLCommand.AppendFormat("      group by tblcdslcustnominee.nfirmnumber,tblcdslcustnominee.cclientboid )   tblnominee3 ");
                // Client master and details, branch, family (matched on firm, family code and
                // branch), DP status, fee and flag details are inner joins, so a client missing a
                // row in any of them is left out. The joins marked (+) are optional.
                strSQLCommand.AppendFormat("  Where TBLCDSLCLMAST.nFirmnumber = TBLCDSLCLDETAILS.nFirmnumber ");
                strSQLCommand.AppendFormat("   And TBLCDSLCLMAST.cClientboid = TBLCDSLCLDETAILS.cClientboid ");
                strSQLCommand.AppendFormat("   and TBLCDSLCLMAST.nFirmnumber = TBLCDSLCUSTSTHOLDER.nFirmnumber(+) ");
                strSQLCommand.AppendFormat("   And TBLCDSLCLMAST.cClientboid = TBLCDSLCUSTSTHOLDER.cClientboid(+) ");
                strSQLCommand.AppendFormat("   And TBLCDSLCLMAST.nFirmnumber = TBLCDSLBRMAST.nFirmnumber ");
                strSQLCommand.AppendFormat("   And TBLCDSLCLMAST.cBranchcode = TBLCDSLBRMAST.Cbranchcode ");
                strSQLCommand.AppendFormat("   And TBLCDSLCLMAST.nFirmnumber = TBLCDSLFAMILY.nFirmnumber ");
                strSQLCommand.AppendFormat("   And TBLCDSLCLMAST.cFamilycode = TBLCDSLFAMILY.cFamilycode ");
                // AppendLine adds a line break after this fragment. The SQL means the same either
                // way, because every fragment is separated from the next by a space, comma or
                // break.
                strSQLCommand.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                strSQLCommand.AppendFormat("   And TBLCDSLCLMAST.cClientstatus = TBLCDSLDPSTATUS.cDpstatus ");
                // Customer status and sub-status are outer joins, so a client with no matching
                // code still appears with null status text.
                strSQLCommand.AppendFormat("   And TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                strSQLCommand.AppendFormat(" and TBLCDSLCLDETAILS.CCUSTOMERSUBSTATUSCODE = ");
                strSQLCommand.AppendFormat("      TBLCDSLCUSTSUBSTATUS.CCUSTOMERSUBSTATUSCODE(+)  ");
                strSQLCommand.AppendFormat("   And TBLCDSLCUSTFEE.nFirmnumber = TBLCDSLCLMAST.nFirmnumber ");
                strSQLCommand.AppendFormat("   And TBLCDSLCUSTFEE.cClientboid = TBLCDSLCLMAST.cClientboid ");
                strSQLCommand.AppendFormat("   And TBLCDSLCLMAST.nFirmnumber = tblcdslclflagdetails.nFirmnumber ");
                strSQLCommand.AppendFormat("  And TBLCDSLCLMAST.cClientboid = tblcdslclflagdetails.cClientboid ");
                strSQLCommand.AppendFormat("  and tblcdslclflagdetails.cfreezesuspensionflag = ");
                strSQLCommand.AppendFormat("  tblcdslfreezedfor.cfreezedforcode(+) ");
                strSQLCommand.AppendFormat("  And TBLCDSLCLMAST.nFirmnumber = tblnominee1.nFirmnumber(+) ");
                strSQLCommand.AppendFormat("  And TBLCDSLCLMAST.cClientboid = tblnominee1.cClientboid(+) ");
                strSQLCommand.AppendFormat("  And TBLCDSLCLMAST.nFirmnumber = tblnominee2.nFirmnumber(+) ");
                strSQLCommand.AppendFormat("  And TBLCDSLCLMAST.cClientboid = tblnominee2.cClientboid(+) ");
                strSQLCommand.AppendFormat("  And TBLCDSLCLMAST.nFirmnumber = tblnominee3.nFirmnumber(+) ");
                strSQLCommand.AppendFormat("  And TBLCDSLCLMAST.cClientboid = tblnominee3.cClientboid(+)    ");
                strSQLCommand.AppendFormat("  And TBLCDSLCLMAST.nFirmnumber = {0} ", vFirmnumber);
                // Only fee rows whose dTodate equals the literal '31-dec-2999' join, so a client
                // with no such fee row is not listed.
                strSQLCommand.AppendFormat("  and TBLCDSLCUSTFEE.dTodate = '31-dec-2999' ");
                // The parentheses group the two bounds of the inclusive opening-date range.
                strSQLCommand.AppendFormat("  And (TBLCDSLCLDETAILS.dAccountopeningdate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                strSQLCommand.AppendFormat("  And TBLCDSLCLDETAILS.dAccountopeningdate <= to_date('{0}','dd/mm/yyyy') ) ", vTodate.ToString("dd/MM/yyyy"));
                // The same branch restriction as in GetClientOpenClose is added before the Order
                // by, so it lands inside the where clause.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    strSQLCommand.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(Convert.ToString(CurrUserObj.CFINANCIALYEAR)), vFirmnumber, EscapeSqlLiteral(CurrUserObj.LoginName));
                    strSQLCommand.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlLiteral(CurrUserObj.LoginName));
                }
                // Rows come back sorted by client name only; clients with equal names have no
                // fixed order between them.
                strSQLCommand.AppendFormat("   Order by TBLCDSLCLMAST.cClientname ");
                cmd = currentDatabase.GetSqlStringCommand(strSQLCommand.ToString());
                ds = currentDatabase.ExecuteDataSet(cmd);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                // Close Command if Object is NOT null 
                if (cmd != null)
                    cmd.Dispose();
            }
            return ds.Tables[0];
        }
        /// <summary>
        /// The get client close.
        /// </summary>
        /// <param name="vFirmnumber">
        /// The v firmnumber.
        /// </param>
        /// <param name="vFromdate">
        /// The v fromdate.
        /// </param>
        /// <param name="vTodate">
        /// The v todate.
        /// </param>
        /// <returns>
        /// The System.Data.DataTable.
        /// </returns>
        public DataTable GetClientClose(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            DataSet ds = null;
            DbCommand cmd = null;
            StringBuilder strSQLCommand = null;
            try
            {
                // Builds a list of the firm's clients whose closing date lies in
                // vFromdate..vTodate inclusive. It returns much of the master data of
                // GetClientOpen plus the closing date, who initiated the closure and the closure
                // maker and checker. Rows are sorted by client name.
                strSQLCommand = new StringBuilder();
                strSQLCommand.AppendFormat("Select   TBLCDSLCLMAST.cClientboid,TBLCDSLCLMAST.cDpinternalreferenceno,TBLCDSLCLMAST.cLdclientcode,TBLCDSLCLMAST.cClientname, daccountopeningdate, ");
                strSQLCommand.AppendFormat(" dAccountclosingdate,TBLCDSLBRMAST.cbranchcode,TBLCDSLBRMAST.cBranchname,TBLCDSLFAMILY.cfamilycode, TBLCDSLFAMILY.cFamilyname,TBLCDSLCLMAST.cgroupcode, TBLCDSLCLDETAILS.cEmailaddress, ");
                strSQLCommand.AppendFormat(" TBLCDSLCLDETAILS.cItpannumber,TBLCDSLDPSTATUS.cDpstatusdescription,TBLCDSLCUSTSTATUS.ccustomerstatus,TBLCDSLCUSTSUBSTATUS.ccustomerstatus as ccustomersubstatus, ");
                strSQLCommand.AppendFormat(" TBLCDSLCUSTFEE.cFeesmaincode,");
                // cinit maps ninitiatedbydp 1 to 'BO Init' and 0 to 'DP Init.'. When the closure
                // value is null, which includes clients with no closure row through the outer
                // join, decode matches null and applies the same mapping to
                // TBLCDSLCLBACKOFFDETAILS.ninitiatedbydp. Any other value gives null.
                strSQLCommand.AppendFormat("decode(TBLCDSLCLBOCLOSURE.ninitiatedbydp,1,'BO Init',0,'DP Init.',null,(decode(TBLCDSLCLBACKOFFDETAILS.ninitiatedbydp,1,'BO Init',0,'DP Init.'))) as cinit,");
                strSQLCommand.AppendFormat(" TBLCDSLCLMAST.cmaker,TBLCDSLCLMAST.cchecker, TBLCDSLCLBOCLOSURE.Cmaker as cboclosemaker, ");
                strSQLCommand.AppendFormat(" TBLCDSLCLBOCLOSURE.Cchecker as cboclosechecker,TBLCDSLCLDETAILS.nbillingfrequency,TBLCDSLCLDETAILS.cclientcity,TBLCDSLCLDETAILS.cclientpincode,TBLCDSLCLDETAILS.cclienttelephoneno, ");
                strSQLCommand.AppendFormat("trim(nvl(trim(TBLCDSLCUSTSTHOLDER.cshtitle),' ')||' '||nvl(trim(TBLCDSLCUSTSTHOLDER.cshfirstname),' ')||' '||nvl(trim(TBLCDSLCUSTSTHOLDER.cshmiddlename),' ')||' '||nvl(trim(TBLCDSLCUSTSTHOLDER.cshlastname),' ')) as cshname, ");
                strSQLCommand.AppendFormat("trim(nvl(trim(TBLCDSLCUSTSTHOLDER.cthtitle),' ')||' '||nvl(trim(TBLCDSLCUSTSTHOLDER.cthfirstname),' ')||' '||nvl(trim(TBLCDSLCUSTSTHOLDER.cthmiddlename),' ')||' '||nvl(trim(TBLCDSLCUSTSTHOLDER.cthlastname),' ')) as cthname ");
                strSQLCommand.AppendFormat(" From TBLCDSLCLMAST TBLCDSLCLMAST,TBLCDSLCLDETAILS TBLCDSLCLDETAILS,TBLCDSLCUSTSTHOLDER,TBLCDSLBRMAST TBLCDSLBRMAST,TBLCDSLFAMILY TBLCDSLFAMILY,TBLCDSLCLBACKOFFDETAILS, ");
                strSQLCommand.AppendFormat(" TBLCDSLDPSTATUS TBLCDSLDPSTATUS,TBLCDSLCUSTSTATUS TBLCDSLCUSTSTATUS,(select ccustomersubstatuscode,max(ccustomerstatus) as ccustomerstatus from tblcdslcustsubstatus group by ccustomersubstatuscode)  TBLCDSLCUSTSUBSTATUS, TBLCDSLCUSTFEE TBLCDSLCUSTFEE,  ");
                // The inline view picks one closure record per client of the firm closed in the
                // range: the one with the smallest Ntransactionno. In the correlated min subquery,
                // TBLCDSLCLMAST refers to this view's client table. Rows tied on that smallest
                // number would all be kept.
                strSQLCommand.AppendFormat(" ( select TBLCDSLCLBOCLOSURE.* from TBLCDSLCLBOCLOSURE,TBLCDSLCLMAST,TBLCDSLCLDETAILS where   TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBOCLOSURE.nfirmnumber ");
                strSQLCommand.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBOCLOSURE.cclientboid  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid And TBLCDSLCLMAST.nFirmnumber = {0} ", vFirmnumber);
                strSQLCommand.AppendFormat("  and  TBLCDSLCLBOCLOSURE.Ntransactionno=(select min(Ntransactionno) from TBLCDSLCLBOCLOSURE where  TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBOCLOSURE.nfirmnumber  ");
                strSQLCommand.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBOCLOSURE.cclientboid   And TBLCDSLCLMAST.nFirmnumber ={0} ) ", vFirmnumber);
                strSQLCommand.AppendFormat(" and (TBLCDSLCLDETAILS.dAccountclosingdate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                strSQLCommand.AppendFormat(" And TBLCDSLCLDETAILS.dAccountClosingdate <= to_date('{0}','dd/mm/yyyy') ) ", vTodate.ToString("dd/MM/yyyy"));
                // The alias TBLCDSLCLBOCLOSURE now names this filtered view, so the outer joins
                // below refer to it and not to the base table.
                strSQLCommand.AppendFormat("   ) TBLCDSLCLBOCLOSURE ");
                strSQLCommand.AppendFormat(" Where TBLCDSLCLMAST.nFirmnumber = TBLCDSLCLDETAILS.nFirmnumber ");
                strSQLCommand.AppendFormat(" And TBLCDSLCLMAST.cClientboid = TBLCDSLCLDETAILS.cClientboid ");
                strSQLCommand.AppendFormat("   and TBLCDSLCLMAST.nFirmnumber = TBLCDSLCUSTSTHOLDER.nFirmnumber(+) ");
                strSQLCommand.AppendFormat("   And TBLCDSLCLMAST.cClientboid = TBLCDSLCUSTSTHOLDER.cClientboid(+) ");
                // TBLCDSLCLBACKOFFDETAILS is an inner join, so a client must have a row there to
                // be listed; cinit falls back to that row's value.
                strSQLCommand.AppendFormat(" and TBLCDSLCLMAST.nFirmnumber = TBLCDSLCLBACKOFFDETAILS.nFirmnumber ");
                strSQLCommand.AppendFormat(" And TBLCDSLCLMAST.cClientboid = TBLCDSLCLBACKOFFDETAILS.cClientboid ");
                strSQLCommand.AppendFormat(" And TBLCDSLCLMAST.nFirmnumber = TBLCDSLBRMAST.nFirmnumber ");
                strSQLCommand.AppendFormat(" And TBLCDSLCLMAST.cBranchcode = TBLCDSLBRMAST.Cbranchcode  ");
                strSQLCommand.AppendFormat(" And TBLCDSLCLMAST.nFirmnumber = TBLCDSLFAMILY.nFirmnumber ");
                strSQLCommand.AppendFormat(" And TBLCDSLCLMAST.cFamilycode = TBLCDSLFAMILY.cFamilycode ");
                strSQLCommand.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                strSQLCommand.AppendFormat(" And TBLCDSLCLMAST.cClientstatus = TBLCDSLDPSTATUS.cDpstatus ");
                // The closure view is outer-joined, so a client closed in the range without a
                // closure record is still listed, with null closure maker and checker.
                strSQLCommand.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBOCLOSURE.nfirmnumber(+) ");
                strSQLCommand.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBOCLOSURE.cclientboid(+) ");
                strSQLCommand.AppendFormat(" And TBLCDSLCLDETAILS.ncustomerstatuscode =  TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                strSQLCommand.AppendFormat(" and TBLCDSLCLDETAILS.CCUSTOMERSUBSTATUSCODE = ");
                strSQLCommand.AppendFormat("      TBLCDSLCUSTSUBSTATUS.CCUSTOMERSUBSTATUSCODE(+)  ");
                strSQLCommand.AppendFormat(" And TBLCDSLCUSTFEE.nFirmnumber = TBLCDSLCLMAST.nFirmnumber ");
                strSQLCommand.AppendFormat(" And TBLCDSLCUSTFEE.cClientboid = TBLCDSLCLMAST.cClientboid ");
                strSQLCommand.AppendFormat(" And TBLCDSLCUSTFEE.dTodate = '31-dec-2999' ");
                strSQLCommand.AppendFormat(" And TBLCDSLCLMAST.nFirmnumber = {0} ",vFirmnumber);
                // The closing-date range is repeated in the outer where clause, so clients without
                // a closure record are also limited to the range.
                strSQLCommand.AppendFormat(" and (TBLCDSLCLDETAILS.dAccountclosingdate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                strSQLCommand.AppendFormat(" And TBLCDSLCLDETAILS.dAccountClosingdate <= to_date('{0}','dd/mm/yyyy') ) ", vTodate.ToString("dd/MM/yyyy"));
                // The branch restriction is added before the Order by, as in the other reports.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    strSQLCommand.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(Convert.ToString(CurrUserObj.CFINANCIALYEAR)), vFirmnumber, EscapeSqlLiteral(CurrUserObj.LoginName));
                    strSQLCommand.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, EscapeSqlLiteral(CurrUserObj.LoginName));
                }
                strSQLCommand.AppendFormat(" Order by TBLCDSLCLMAST.cClientname ");
                cmd = currentDatabase.GetSqlStringCommand(strSQLCommand.ToString());
                ds = currentDatabase.ExecuteDataSet(cmd);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                // Close Command if Object is NOT null 
                if (cmd != null)
                    cmd.Dispose();
            }
            return ds.Tables[0];
        }
        /// <summary>
        /// The get client open close zoom.
        /// </summary>
        /// <param name="vFirmnumber">
        /// The v firmnumber.
        /// </param>
        /// <param name="vFromdate">
        /// The v fromdate.
        /// </param>
        /// <param name="vTodate">
        /// The v todate.
        /// </param>
        /// <param name="vcBranchcode">
        /// The v c branchcode.
        /// </param>
        /// <returns>
        /// The System.Data.DataTable.
        /// </returns>
        public DataTable GetClientOpenCloseZoom(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vcBranchcode)
        {
            DataSet ds = null;
            DbCommand cmd = null;
            StringBuilder strSQLCommand = null;
            try
            {
                // Lists the clients of one branch whose account was opened in the range or closed
                // in the range, with family, group and both dates, sorted by client name. Either
                // condition is enough.
                strSQLCommand = new StringBuilder();
                strSQLCommand.AppendFormat(" Select TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cfamilycode,TBLCDSLFAMILY.cfamilyname, ");
                strSQLCommand.AppendFormat(" TBLCDSLCLMAST.cgroupcode,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate ");
                strSQLCommand.AppendFormat(" from TBLCDSLCLDETAILS TBLCDSLCLDETAILS, TBLCDSLCLMAST TBLCDSLCLMAST,TBLCDSLFAMILY ");
                strSQLCommand.AppendFormat(" Where TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber ");
                strSQLCommand.AppendFormat(" and TBLCDSLCLDETAILS.cclientboid = TBLCDSLCLMAST.cclientboid ");
                strSQLCommand.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLFAMILY.nfirmnumber ");
                strSQLCommand.AppendFormat(" and TBLCDSLCLMAST.cfamilycode=TBLCDSLFAMILY.cfamilycode ");
                strSQLCommand.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                strSQLCommand.AppendFormat(" And TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                // A null vcBranchcode is written as nothing, giving cbranchcode = ''. Oracle
                // treats '' as null, so no row matches and the result is empty.
                strSQLCommand.AppendFormat(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeSqlLiteral(vcBranchcode));
                // The OR joins two grouped inclusive ranges. A null closing date fails the second
                // half, so an account that is still open qualifies only through its opening date.
                strSQLCommand.AppendFormat(" and (((TBLCDSLCLDETAILS.dAccountopeningdate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                strSQLCommand.AppendFormat(" and  TBLCDSLCLDETAILS.dAccountopeningdate <= to_date('{0}','dd/mm/yyyy'))   ) ", vTodate.ToString("dd/MM/yyyy"));
                strSQLCommand.AppendFormat("  or ((TBLCDSLCLDETAILS.dAccountclosingdate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                strSQLCommand.AppendFormat(" and TBLCDSLCLDETAILS.dAccountclosingdate <= to_date('{0}','dd/mm/yyyy'))   )) ", vTodate.ToString("dd/MM/yyyy"));
                // With the restriction on, vcBranchcode must also be one of the operator's
                // branches, otherwise the result is empty.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    strSQLCommand.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(Convert.ToString(CurrUserObj.CFINANCIALYEAR)), vFirmnumber, EscapeSqlLiteral(CurrUserObj.LoginName));
                    strSQLCommand.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlLiteral(CurrUserObj.LoginName));
                }
                strSQLCommand.AppendFormat(" Order by TBLCDSLCLMAST.cClientname ");
                cmd = currentDatabase.GetSqlStringCommand(strSQLCommand.ToString());
                ds = currentDatabase.ExecuteDataSet(cmd);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                // Close Command if Object is NOT null 
                if (cmd != null)
                    cmd.Dispose();
            }
            return ds.Tables[0];
        }
        /// <summary>
        /// The get dorment client.
        /// </summary>
        /// <param name="vFirmnumber">
        /// The v firmnumber.
        /// </param>
        /// <param name="vBranchCode">
        /// The v branch code.
        /// </param>
        /// <param name="vGroupCode">
        /// The v group code.
        /// </param>
        /// <param name="vFamilyFrom">
        /// The v family from.
        /// </param>
        /// <param name="vFamliyTo">
        /// The v famliy to.
        /// </param>
        /// <param name="vnSortorder">
        /// The v n sortorder.
        /// </param>
        /// <param name="nOption">
        /// The n option.
        /// </param>
        /// <param name="vIsactive">
        /// The v isactive.
        /// </param>
        /// <param name="vUptodate">
        /// The v uptodate.
        /// </param>
        /// <param name="vAcdate">
        /// The v acdate.
        /// </param>
        /// <returns>
        /// The System.Data.DataTable.
        /// </returns>
        public DataTable GetDormentClient(long vFirmnumber, string vBranchCode, string vGroupCode, string vFamilyFrom, string vFamliyTo, int vnSortorder, int nOption, bool vIsactive, DateTime vUptodate, DateTime vAcdate)
        {
            DataSet ds = null;
            DbCommand cmd = null;
            StringBuilder strSQLCommand = null;
            // strWhere collects the optional filters once and is appended after each of the two
            // selects combined by the set operator, so both sides are filtered alike.
            string strWhere = string.Empty;
            try
            {
                strSQLCommand = new StringBuilder();

                // A null, empty or whitespace-only value skips the filter.
                if (!string.IsNullOrWhiteSpace(vBranchCode))
                    strWhere += string.Format(" and TBLCDSLCLMAST.cbranchcode='{0}' ", EscapeSqlLiteral(vBranchCode));
                if (!string.IsNullOrWhiteSpace(vGroupCode))
                    strWhere += string.Format(" and TBLCDSLCLMAST.cgroupcode='{0}' ", EscapeSqlLiteral(vGroupCode));
                // The family range applies only when both bounds are non-blank, and it compares
                // codes as strings, inclusively. With only one bound there is no family filter.
                // The single & evaluates both checks, which gives the same result as &&.
                if (!string.IsNullOrWhiteSpace(vFamilyFrom) & !string.IsNullOrWhiteSpace(vFamliyTo))
                {
                    strWhere += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeSqlLiteral(vFamilyFrom));
                    strWhere += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeSqlLiteral(vFamliyTo));
                }
                // The active filter keeps clients whose trimmed status is 'ACT' or 'A'; when
                // vIsactive is false, status is not checked.
                if (vIsactive)
                    strWhere += string.Format(" And trim(TBLCDSLCLMAST.cClientstatus) in ('ACT','A') ");
                // The branch restriction goes into strWhere, so it is repeated in both selects.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    strWhere += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(Convert.ToString(CurrUserObj.CFINANCIALYEAR)), vFirmnumber, EscapeSqlLiteral(CurrUserObj.LoginName));
                    strWhere += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlLiteral(CurrUserObj.LoginName));

                }

                // With nOption 1, the result is clients opened before vAcdate that have no row in
                // TBLCDSLCLHOLDINGDATESNEW and no row in TBLCDSLBODATESNEW between vAcdate and
                // vUptodate inclusive. Any other nOption gives clients that do have a row in
                // TBLCDSLCLHOLDINGDATESNEW in that window, minus those that have one in
                // TBLCDSLBODATESNEW.
                if (nOption == 1)
                {
                    // ndiffday strips chr(160) from FN_MAXTRAN's result, parses the rest as
                    // dd/mm/yyyy and subtracts it from today's date truncated to midnight, giving
                    // whole days. A value ten days before today gives 10, and a null gives null.
                    // Text that to_date cannot parse raises an error for the whole query.
                    strSQLCommand.AppendFormat(" select a.cclientboid as cclientboid, a.cclientname, a.daccountopeningdate, a.dmaxtrandate,(trunc(sysdate)-to_date(replace(a.dmaxtrandate,chr(160),''),'dd/mm/yyyy')) as ndiffday, ");
                    // This option's outer select leaves out cgroupcode, which the other option
                    // returns as its last column.
                    strSQLCommand.AppendFormat(" a.cbranchcode,a.cbranchname,a.cfamilycode,a.cfamilyname from   (   Select TBLCDSLCLMAST.cClientboid,TBLCDSLCLMAST.cClientname,TBLCDSLCLDETAILS.dAccountopeningdate as dAccountopeningdate, ");
                    // FN_MAXTRAN receives the firm, the client and vAcdate as dd/MM/yyyy text; its
                    // result is the dmaxtrandate column.
                    strSQLCommand.AppendFormat("  DPCDSL.FN_MAXTRAN({0} ,TBLCDSLCLMAST.cClientboid,'{1}') as dmaxTrandate,  ", vFirmnumber, vAcdate.ToString("dd/MM/yyyy"));
                    strSQLCommand.AppendFormat("  TBLCDSLCLMAST.cbranchcode,DPCDSL.FN_GETNAME({0},TBLCDSLCLMAST.cClientboid,'Branch')as cBranchname,  ", vFirmnumber);
                    strSQLCommand.AppendFormat("  TBLCDSLCLMAST.cfamilycode,DPCDSL.FN_GETNAME({0} ,TBLCDSLCLMAST.cClientboid,'Family')as cFamilyname,TBLCDSLCLMAST.cgroupcode   ", vFirmnumber);
                    strSQLCommand.AppendFormat("  From TBLCDSLCLMAST TBLCDSLCLMAST,TBLCDSLCLDETAILS TBLCDSLCLDETAILS,TBLCDSLDPSTATUS  ");
                    strSQLCommand.AppendFormat("  Where TBLCDSLCLMAST.cclientstatus=TBLCDSLDPSTATUS.CDPSTATUS(+) and TBLCDSLCLMAST.nFirmnumber = {0}    ", vFirmnumber);
                    strSQLCommand.AppendFormat("  And TBLCDSLCLDETAILS.nFirmnumber=TBLCDSLCLMAST.nFirmnumber ");
                    strSQLCommand.AppendFormat("  And TBLCDSLCLDETAILS.dAccountopeningdate <to_date('{0}','dd/mm/yyyy') ", vAcdate.ToString("dd/MM/yyyy"));
                    // NOT IN returns no rows at all if the subquery yields a null cClientboid,
                    // because every comparison with null is unknown.
                    strSQLCommand.AppendFormat("  And TBLCDSLCLDETAILS.cClientboid=TBLCDSLCLMAST.cClientboid And TBLCDSLCLMAST.cClientboid not in    ");
                    strSQLCommand.AppendFormat("  (Select TBLCDSLCLHOLDINGDATESNEW.cClientboid  ");
                    // The holding-date window runs from vAcdate to vUptodate inclusive, both taken
                    // at midnight.
                    strSQLCommand.AppendFormat("  From TBLCDSLCLHOLDINGDATESNEW Where TBLCDSLCLHOLDINGDATESNEW.nFirmnumber ={0}  And TBLCDSLCLHOLDINGDATESNEW.dHoldingdate >=to_Date('{1}','dd/mm/yyyy')  ", vFirmnumber, vAcdate.ToString("dd/MM/yyyy"));
                    strSQLCommand.AppendFormat("  And TBLCDSLCLHOLDINGDATESNEW.dHoldingdate <= to_date('{0}','dd/mm/yyyy') )  ", vUptodate.ToString("dd/MM/yyyy"));
                    if (!string.IsNullOrWhiteSpace(strWhere))
                        strSQLCommand.AppendFormat(" {0} ", strWhere);
                    // INTERSECT keeps only rows equal in all nine selected columns on both sides
                    // and removes duplicates, so each qualifying client appears once.
                    strSQLCommand.AppendFormat("  Intersect ");
                    strSQLCommand.AppendFormat("  Select TBLCDSLCLMAST.cClientboid,TBLCDSLCLMAST.cClientname, TBLCDSLCLDETAILS.dAccountopeningdate  as dAccountopeningdate, ");
                    strSQLCommand.AppendFormat("  DPCDSL.FN_MAXTRAN({0},TBLCDSLCLMAST.cClientboid,'{1}') as dmaxTrandate,  ", vFirmnumber, vAcdate.ToString("dd/MM/yyyy"));
                    strSQLCommand.AppendFormat("  TBLCDSLCLMAST.cbranchcode,DPCDSL.FN_GETNAME({0} ,TBLCDSLCLMAST.cClientboid,'Branch')as cBranchname ,  ", vFirmnumber);
                    strSQLCommand.AppendFormat("  TBLCDSLCLMAST.cfamilycode,DPCDSL.FN_GETNAME({0},TBLCDSLCLMAST.cClientboid,'Family')as cFamilyname ,TBLCDSLCLMAST.cgroupcode  ", vFirmnumber);
                    strSQLCommand.AppendFormat("  From TBLCDSLCLMAST TBLCDSLCLMAST,TBLCDSLCLDETAILS TBLCDSLCLDETAILS,TBLCDSLDPSTATUS  ");
                    strSQLCommand.AppendFormat("  where TBLCDSLCLMAST.cclientstatus=TBLCDSLDPSTATUS.CDPSTATUS(+) and TBLCDSLCLMAST.nFirmnumber={0}   And TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber  ", vFirmnumber);
                    strSQLCommand.AppendFormat("  And TBLCDSLCLDETAILS.dAccountopeningdate <to_Date('{0}','dd/mm/yyyy') ", vAcdate.ToString("dd/MM/yyyy"));
                    // This half tests TBLCDSLBODATESNEW over the same window, so after the
                    // intersect a client must be absent from both date tables.
                    strSQLCommand.AppendFormat("  And TBLCDSLCLDETAILS.cClientboid=TBLCDSLCLMAST.cClientboid And TBLCDSLCLMAST.cClientboid not in (Select TBLCDSLBODATESNEW.cClientboid  ");
                    strSQLCommand.AppendFormat("  From TBLCDSLBODATESNEW TBLCDSLBODATESNEW Where TBLCDSLBODATESNEW.nFirmnumber={0}  And TBLCDSLBODATESNEW.dHoldingdate >=to_Date('{1}','dd/mm/yyyy') ", vFirmnumber, vAcdate.ToString("dd/MM/yyyy"));
                    strSQLCommand.AppendFormat("  And TBLCDSLBODATESNEW.dHoldingdate<= to_date('{0}','dd/mm/yyyy') ) ", vUptodate.ToString("dd/MM/yyyy"));
                    if (!string.IsNullOrWhiteSpace(strWhere))
                        strSQLCommand.AppendFormat(" {0} ", strWhere);

                    // Order by 2 sorts the compound result by its second column, the client name;
                    // the outer order by that follows sets the final order.
                    strSQLCommand.AppendFormat(" Order by 2  )   a ");

                    // A vnSortorder of 0 sorts by name, then BO id; any other value sorts by BO
                    // id, then name.
                    if (vnSortorder == 0)
                        strSQLCommand.AppendFormat(" order by cclientname,cclientboid ");
                    else
                        strSQLCommand.AppendFormat(" order by cclientboid,cclientname ");
                }
                else
                {
                    strSQLCommand.AppendFormat("select   a.cclientboid as cclientboid,a.cclientname,a.daccountopeningdate,a.dmaxtrandate,(trunc(sysdate) - to_date(replace(a.dmaxtrandate, chr(160), ''), 'dd/mm/yyyy')) as ndiffday, ");
                    strSQLCommand.AppendFormat("a.cbranchcode,a.cbranchname,a.cfamilycode, a.cfamilyname,a.cgroupcode ");
                    strSQLCommand.AppendFormat("from (Select TBLCDSLCLMAST.cClientboid, TBLCDSLCLMAST.cClientname, TBLCDSLCLDETAILS.dAccountopeningdate  as dAccountopeningdate, ");
                    // Each half repeats the same nine columns in the same order, which MINUS needs
                    // in order to compare rows.
                    strSQLCommand.AppendFormat(" DPCDSL.FN_MAXTRAN({0}, TBLCDSLCLMAST.cClientboid, '{1}') as dmaxTrandate,", vFirmnumber, vAcdate.ToString("dd/MM/yyyy"));
                    strSQLCommand.AppendFormat(" TBLCDSLCLMAST.cbranchcode,DPCDSL.FN_GETNAME({0}, TBLCDSLCLMAST.cClientboid, 'Branch') as cBranchname, ", vFirmnumber);
                    strSQLCommand.AppendFormat(" TBLCDSLCLMAST.cfamilycode,DPCDSL.FN_GETNAME({0}, TBLCDSLCLMAST.cClientboid, 'Family') as cFamilyname,TBLCDSLCLMAST.cgroupcode ", vFirmnumber);
                    strSQLCommand.AppendFormat(" From TBLCDSLCLMAST TBLCDSLCLMAST, TBLCDSLCLDETAILS TBLCDSLCLDETAILS, TBLCDSLDPSTATUS ");
                    strSQLCommand.AppendFormat(" Where TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.CDPSTATUS(+) ");
                    strSQLCommand.AppendFormat(" and TBLCDSLCLMAST.nFirmnumber = {0} ", vFirmnumber);
                    strSQLCommand.AppendFormat("  And TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber ");
                    strSQLCommand.AppendFormat("  And TBLCDSLCLDETAILS.dAccountopeningdate < to_date('{0}','dd/mm/yyyy') ", vAcdate.ToString("dd/MM/yyyy"));
                    strSQLCommand.AppendFormat("  And TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLMAST.cClientboid ");
                    // Unlike option 1, this uses IN, so a client qualifies by having at least one
                    // holding-date row in the window.
                    strSQLCommand.AppendFormat("  And TBLCDSLCLMAST.cClientboid in ");
                    strSQLCommand.AppendFormat("  (Select TBLCDSLCLHOLDINGDATESNEW.cClientboid   From TBLCDSLCLHOLDINGDATESNEW ");
                    strSQLCommand.AppendFormat("  Where TBLCDSLCLHOLDINGDATESNEW.nFirmnumber = {0} ", vFirmnumber);
                    strSQLCommand.AppendFormat("  And TBLCDSLCLHOLDINGDATESNEW.dHoldingdate >= to_date('{0}','dd/mm/yyyy') ", vAcdate.ToString("dd/MM/yyyy"));
                    strSQLCommand.AppendFormat("  And TBLCDSLCLHOLDINGDATESNEW.dHoldingdate <= to_Date('{0}','dd/mm/yyyy') )", vUptodate.ToString("dd/MM/yyyy"));
                    if (!string.IsNullOrWhiteSpace(strWhere))
                        strSQLCommand.AppendFormat(" {0} ", strWhere);

                    // MINUS removes from the first set every row that matches all nine columns of
                    // a row in the second set, and also removes duplicates.
                    strSQLCommand.AppendFormat("   minus ");
                    strSQLCommand.AppendFormat("   Select TBLCDSLCLMAST.cClientboid, TBLCDSLCLMAST.cClientname, TBLCDSLCLDETAILS.dAccountopeningdate as dAccountopeningdate, ");
                    strSQLCommand.AppendFormat("  DPCDSL.FN_MAXTRAN({0}, TBLCDSLCLMAST.cClientboid, '{1}') as dmaxTrandate, ", vFirmnumber, vAcdate.ToString("dd/MM/yyyy"));
                    strSQLCommand.AppendFormat("  TBLCDSLCLMAST.cbranchcode,DPCDSL.FN_GETNAME({0}, TBLCDSLCLMAST.cClientboid, 'Branch') as cBranchname, ", vFirmnumber);
                    strSQLCommand.AppendFormat("  TBLCDSLCLMAST.cfamilycode,DPCDSL.FN_GETNAME({0}, TBLCDSLCLMAST.cClientboid, 'Family') as cFamilyname,TBLCDSLCLMAST.cgroupcode ", vFirmnumber);
                    strSQLCommand.AppendFormat("  From TBLCDSLCLMAST TBLCDSLCLMAST, TBLCDSLCLDETAILS TBLCDSLCLDETAILS, TBLCDSLDPSTATUS ");
                    strSQLCommand.AppendFormat("  where TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.CDPSTATUS(+) ");
                    strSQLCommand.AppendFormat("  and TBLCDSLCLMAST.nFirmnumber = {0} ", vFirmnumber);
                    strSQLCommand.AppendFormat("  And TBLCDSLCLDETAILS.nFirmnumber = TBLCDSLCLMAST.nFirmnumber ");
                    strSQLCommand.AppendFormat("  And TBLCDSLCLDETAILS.dAccountopeningdate < to_date('{0}','dd/mm/yyyy') ", vAcdate.ToString("dd/MM/yyyy"));
                    strSQLCommand.AppendFormat("  And TBLCDSLCLDETAILS.cClientboid = TBLCDSLCLMAST.cClientboid ");
                    // A client with a TBLCDSLBODATESNEW row in the window is removed, even if it
                    // also has holding-date rows.
                    strSQLCommand.AppendFormat("  And TBLCDSLCLMAST.cClientboid in ");
                    strSQLCommand.AppendFormat("  (Select TBLCDSLBODATESNEW.cClientboid  From TBLCDSLBODATESNEW TBLCDSLBODATESNEW ");
                    strSQLCommand.AppendFormat("  Where TBLCDSLBODATESNEW.nFirmnumber = {0} ", vFirmnumber);
                    strSQLCommand.AppendFormat("  And TBLCDSLBODATESNEW.dHoldingdate >=  to_date('{0}','dd/mm/yyyy') ", vAcdate.ToString("dd/MM/yyyy"));
                    strSQLCommand.AppendFormat("   And TBLCDSLBODATESNEW.dHoldingdate <= to_date('{0}','dd/mm/yyyy')) ", vUptodate.ToString("dd/MM/yyyy"));
                    if (!string.IsNullOrWhiteSpace(strWhere))
                        strSQLCommand.AppendFormat(" {0} ", strWhere);

                    strSQLCommand.AppendFormat("      order by 2) a ");
                    if (vnSortorder == 0)
                        strSQLCommand.AppendFormat(" order by cclientname,cclientboid ");
                    else
                        strSQLCommand.AppendFormat(" order by cclientboid,cclientname ");
                }

                // No parameters are bound here; every value, including the firm number and dates,
                // is part of the SQL text.
                cmd = currentDatabase.GetSqlStringCommand(strSQLCommand.ToString());
                ds = currentDatabase.ExecuteDataSet(cmd);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                // Close Command if Object is NOT null 
                if (cmd != null)
                    cmd.Dispose();
            }
            return ds.Tables[0];
        }
    }
}
