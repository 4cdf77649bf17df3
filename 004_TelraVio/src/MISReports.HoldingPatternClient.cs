/*
 * Builds and runs Oracle queries for a holding-pattern report over depository holdings for one
 * firm and holding date. GetDataForHoldingPatterClient returns one row per client and holding
 * type, giving quantity, value at a market-date closing rate, and that value as a percentage of
 * the total value across the selected holding types. GetDataForHoldingPatterClientZoom breaks one
 * client's holding type down by ISIN. Both build SQL text in a StringBuilder with escaped literals
 * written directly into it, run it through ExecuteDataTable, and copy the SQL into the ref message
 * string on success and on failure. ToHoldingTypeList turns the comma-separated holding-type list
 * into bare integers before it goes into IN clauses.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Globalization;
using System.Text;


namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        #region "Holding Pattern Client"
        /// <summary>
        /// vIsNewClosingRate selects one of two query shapes. When it is true, closing rates come
        /// from dpcdsl.newclosingrate, evaluated inside the SQL with settings read by a tblparam
        /// CTE. When it is false, the face-value and last-closing-rate settings are first read by a
        /// separate query and written into dpcdsl.closingrate calls. When vIsBranchlogin is true,
        /// the holding CTEs and the client-details CTE are limited to the operator's branches, so
        /// the percentage total covers the same clients the user can see.
        /// </summary>
        public DataTable GetDataForHoldingPatterClient(long vFirmnumber, string vHoldTypeOption,
           DateTime vHolddate, DateTime vMrkdate, bool vIsNewClosingRate, bool vIsBranchlogin, string vFinancialyear, string vUsername,
           ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Declared outside the try so the catch block can report whatever SQL had been built
            // when the failure happened.
            StringBuilder lcSql = new StringBuilder();

            // Filled only in the old-rate branch, from the firm's TBLCDSLPARAMETER row, and then
            // written into the SQL as quoted literals.
            string cgetfacevalue = string.Empty;
            string cgetlastclrate = string.Empty;
            try
            {
                // Doubling single quotes keeps these values inside their SQL string literals; a
                // null value becomes an empty literal instead of throwing.
                vFinancialyear = (vFinancialyear ?? string.Empty).Replace("'", "''");
                vUsername = (vUsername ?? string.Empty).Replace("'", "''");
                // Holding types go straight into IN (...) lists, so they are reduced to plain
                // integers first. A malformed entry throws here, inside the try, so lcErrorMessage
                // is still set before the rethrow.
                vHoldTypeOption = ToHoldingTypeList(vHoldTypeOption);
                if (vIsNewClosingRate == true)
                {
                    // tblparam returns the firm's rate settings as a row, and tblclosingrate
                    // evaluates one rate per distinct ISIN held on the holding date. Because of
                    // the inner join to TBLCDSLISIN, an ISIN missing from that master gets no
                    // rate, and its holdings then drop out of both the total and the client
                    // amounts.
                    lcSql.AppendFormat(" with tblparam as (select TBLCDSLPARAMETER.cgetfacevalue, TBLCDSLPARAMETER.cGetlastclrate,TBLCDSLPARAMETER.nfirmnumber ");
                    lcSql.AppendFormat(" from TBLCDSLPARAMETER   where nfirmnumber = {0}), ", vFirmnumber);
                    lcSql.AppendFormat(" tblclosingrate as (select TBLCDSLISINdetails.cisincode,dpcdsl.newclosingrate(TBLCDSLISINdetails.cisincode, to_date('{0}', 'dd/mm/yyyy'), tblparam.cgetfacevalue, tblparam.cGetlastclrate) ", vMrkdate.ToString("dd/MM/yyyy"));
                    lcSql.AppendFormat(" .getrate() as nclosingrate  from (select TBLCDSLBOHOLDINGNEW.cisincode, TBLCDSLBOHOLDINGNEW.nfirmnumber from TBLCDSLBOHOLDINGNEW, TBLCDSLISIN ");
                    lcSql.AppendFormat(" where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0}  and TBLCDSLBOHOLDINGNEW.dholdingdate =  to_date('{1}', 'dd/mm/yyyy') ", vFirmnumber, vHolddate.ToString("dd/MM/yyyy"));
                    lcSql.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISIN.cisincode  group by TBLCDSLBOHOLDINGNEW.cisincode, TBLCDSLBOHOLDINGNEW.nfirmnumber) TBLCDSLISINdetails,  tblparam ");
                    lcSql.AppendFormat(" where TBLCDSLISINdetails.nfirmnumber = tblparam.nfirmnumber),   ");
                    // Supplies descriptions; the final inner join on nholdingtype limits the
                    // output to types in the normalized list.
                    lcSql.AppendFormat("   holdingtype as ");
                    lcSql.AppendFormat(" ( select TBLCDSLHOLDINGTYPE.nholdingtype, TBLCDSLHOLDINGTYPE.choldingtypedescription ");
                    lcSql.AppendFormat(" from TBLCDSLHOLDINGTYPE where TBLCDSLHOLDINGTYPE.nholdingtype in ({0})), ", vHoldTypeOption);
                    // holdingvalue collapses to a single row: quantities are summed per ISIN,
                    // priced at that ISIN's rate and summed again, giving the denominator for
                    // nper. Example: ISIN A with 100 units at 50 and ISIN B with 10 units at 200
                    // give 5000 + 2000 = 7000.
                    lcSql.AppendFormat("  holdingvalue as     ");
                    lcSql.AppendFormat("  (select sum(isinholding.ntotalholdingqty * tblclosingrate.nclosingrate) as totalholdingvalue ");
                    lcSql.AppendFormat("     from (select TBLCDSLBOHOLDINGNEW.cisincode, sum(TBLCDSLBOHOLDINGNEW.nholdingqty) as ntotalholdingqty ");
                    lcSql.AppendFormat("              from TBLCDSLBOHOLDINGNEW ");
                    lcSql.AppendFormat("             where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmnumber);
                    lcSql.AppendFormat("               and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}', 'dd/MM/yyyy') ", vHolddate.ToString("dd/MM/yyyy"));
                    lcSql.AppendFormat("               and TBLCDSLBOHOLDINGNEW.nholdingtype in ({0}) ", vHoldTypeOption);
                    if (vIsBranchlogin == true)
                    {
                        // Branch scope: a holding counts only if its client's master row has a
                        // branch in the operator's set, which is the union of tblCdslInetuser rows
                        // for the financial year and sub-branches with Callowdplogin='Y'. The
                        // final extra parenthesis closes the exists.
                        lcSql.AppendFormat(" and exists (select 'x' from TBLCDSLCLMAST where TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                        lcSql.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  )) ", vFirmnumber, vUsername);

                    }
                    // Grouping by ISIN gives one quantity per ISIN before it is priced against
                    // tblclosingrate.
                    lcSql.AppendFormat("             group by TBLCDSLBOHOLDINGNEW.cisincode) isinholding,tblclosingrate ");
                    lcSql.AppendFormat("             where isinholding.cisincode=tblclosingrate.cisincode ),                 ");
                    // clexposure aggregates per firm, client and holding type: nfreebal is the
                    // summed quantity and namount the quantity priced at each ISIN's closing rate.
                    lcSql.AppendFormat(" clexposure as                                                                 ");
                    lcSql.AppendFormat("  (select TBLCDSLBOHOLDINGNEW.nfirmnumber, TBLCDSLBOHOLDINGNEW.cclientboid,            ");
                    lcSql.AppendFormat("          sum(TBLCDSLBOHOLDINGNEW.nholdingqty) as nfreebal,                        ");
                    lcSql.AppendFormat("          sum(TBLCDSLBOHOLDINGNEW.nholdingqty * tblclosingrate.nclosingrate ) as namount,     ");
                    lcSql.AppendFormat("          TBLCDSLBOHOLDINGNEW.nholdingtype                                         ");
                    lcSql.AppendFormat("     from TBLCDSLBOHOLDINGNEW,tblclosingrate                                                      ");
                    lcSql.AppendFormat("    where TBLCDSLBOHOLDINGNEW.nfirmnumber =  {0} ", vFirmnumber);
                    lcSql.AppendFormat("      and TBLCDSLBOHOLDINGNEW.dholdingdate =  to_date('{0}', 'dd/MM/yyyy')  ", vHolddate.ToString("dd/MM/yyyy"));
                    lcSql.AppendFormat("      and TBLCDSLBOHOLDINGNEW.nholdingtype in ({0})  ", vHoldTypeOption);
                    lcSql.AppendFormat("      and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode          ");
                    if (vIsBranchlogin == true)
                    {
                        // This is the same branch filter as in holdingvalue; keeping both alike
                        // makes the numerator and the denominator of nper cover the same clients.
                        lcSql.AppendFormat(" and exists (select 'x' from TBLCDSLCLMAST where TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                        lcSql.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  )) ", vFirmnumber, vUsername);

                    }
                    lcSql.AppendFormat("    group by TBLCDSLBOHOLDINGNEW.nfirmnumber, TBLCDSLBOHOLDINGNEW.cclientboid,TBLCDSLBOHOLDINGNEW.nholdingtype), ");

                    // cldetails adds client, branch and family names; a family row must match on
                    // firm, family code and branch code. The branch filter here is a plain IN list
                    // because TBLCDSLCLMAST is the table being selected.
                    lcSql.AppendFormat(" cldetails as                                                       ");
                    lcSql.AppendFormat("  (select TBLCDSLCLMAST.nfirmnumber, TBLCDSLCLMAST.cclientboid, TBLCDSLCLMAST.cclientname, TBLCDSLCLMAST.cbranchcode, tblcdslbrmast.cbranchname, TBLCDSLCLMAST.cfamilycode, TBLCDSLFAMILY.cfamilyname,TBLCDSLCLMAST.cldclientcode from TBLCDSLCLMAST, tblcdslbrmast,TBLCDSLFAMILY where TBLCDSLCLMAST.nfirmnumber = {0}  ", vFirmnumber);
                    lcSql.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode      and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode  ");
                    if (vIsBranchlogin == true)
                    {
                        lcSql.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                        lcSql.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, vUsername);

                    }
                    lcSql.AppendFormat("    ) ");


                    // clexposure drives the final select. The (+) markers make cldetails an Oracle
                    // outer join, so a client with holdings but no matching master, branch or
                    // family row still appears, with null name columns. holdingvalue has one row,
                    // so joining it without a condition attaches the total to every row.
                    lcSql.AppendFormat(" select clexposure.cclientboid, cldetails.cclientname, cldetails.cbranchcode, cldetails.cbranchname,cldetails.cfamilycode, cldetails.cfamilyname,cldetails.cldclientcode, clexposure.nfreebal, clexposure.namount as nval, ");
                    // nper is the client's share of the total value in percent, rounded to four
                    // decimals. Example: namount 2500 against totalholdingvalue 7000 gives 250000
                    // / 7000 = 35.714285..., returned as 35.7143.
                    lcSql.AppendFormat("        round(((clexposure.namount * 100) / holdingvalue.totalholdingvalue), 4) as nper, holdingtype.nholdingtype, holdingtype.choldingtypedescription as CHOLDINGTYPEDESCRIPTION ");
                    lcSql.AppendFormat("   from clexposure, cldetails, holdingvalue, holdingtype ");
                    lcSql.AppendFormat("  where clexposure.nfirmnumber = cldetails.nfirmnumber(+)  ");
                    lcSql.AppendFormat("    and clexposure.cclientboid = cldetails.cclientboid(+)  ");
                    lcSql.AppendFormat("    and clexposure.nholdingtype = holdingtype.nholdingtype ");
                    lcSql.AppendFormat("  order by clexposure.cclientboid,clexposure.nholdingtype  ");



                }
                else
                {
                    // The old-rate path reads the firm's two rate settings first. If the firm has
                    // no parameter row, Rows[0] throws, and the catch block records the SQL built
                    // so far, which is still empty, before rethrowing.
                    string querystring = string.Format(@"select TBLCDSLPARAMETER.cgetfacevalue,TBLCDSLPARAMETER.cGetlastclrate from TBLCDSLPARAMETER where nfirmnumber= {0} ", vFirmnumber);
                    DataTable dtP = new DataTable();
                    dtP = ExecuteDataTable(querystring.ToString());
                    // Escaped because both values are embedded below as quoted string arguments to
                    // dpcdsl.closingrate.
                    cgetfacevalue = dtP.Rows[0]["cgetfacevalue"].ToString().Replace("'", "''");
                    cgetlastclrate = dtP.Rows[0]["cGetlastclrate"].ToString().Replace("'", "''");
                    lcSql.AppendFormat(" with holdingtype as ");
                    lcSql.AppendFormat(" ( select TBLCDSLHOLDINGTYPE.nholdingtype, TBLCDSLHOLDINGTYPE.choldingtypedescription ");
                    lcSql.AppendFormat(" from TBLCDSLHOLDINGTYPE where TBLCDSLHOLDINGTYPE.nholdingtype in ({0})), ", vHoldTypeOption);
                    lcSql.AppendFormat("  holdingvalue as     ");
                    // Here the rate function receives the market date as a 'dd/MM/yyyy' string,
                    // not a DATE, and is called per ISIN inside the total.
                    lcSql.AppendFormat("  (select sum(isinholding.ntotalholdingqty * dpcdsl.closingrate(isinholding.cisincode,'{0}','{1}','{2}') ", vMrkdate.ToString("dd/MM/yyyy"), cgetfacevalue, cgetlastclrate);
                    lcSql.AppendFormat("               .getrate()) as totalholdingvalue  ");
                    lcSql.AppendFormat("     from (select TBLCDSLBOHOLDINGNEW.cisincode, sum(TBLCDSLBOHOLDINGNEW.nholdingqty) as ntotalholdingqty ");
                    lcSql.AppendFormat("              from TBLCDSLBOHOLDINGNEW ");
                    lcSql.AppendFormat("             where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmnumber);
                    lcSql.AppendFormat("               and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}', 'dd/MM/yyyy') ", vHolddate.ToString("dd/MM/yyyy"));
                    lcSql.AppendFormat("               and TBLCDSLBOHOLDINGNEW.nholdingtype in ({0}) ", vHoldTypeOption);
                    if (vIsBranchlogin == true)
                    {
                        lcSql.AppendFormat(" and exists (select 'x' from TBLCDSLCLMAST where TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                        lcSql.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  )) ", vFirmnumber, vUsername);

                    }
                    lcSql.AppendFormat("             group by TBLCDSLBOHOLDINGNEW.cisincode) isinholding),                 ");

                    lcSql.AppendFormat(" clexposure as                                                                 ");
                    lcSql.AppendFormat("  (select TBLCDSLBOHOLDINGNEW.nfirmnumber, TBLCDSLBOHOLDINGNEW.cclientboid,            ");
                    lcSql.AppendFormat("          sum(TBLCDSLBOHOLDINGNEW.nholdingqty) as nfreebal,                        ");
                    lcSql.AppendFormat("          sum(TBLCDSLBOHOLDINGNEW.nholdingqty * isinclrate.clrate) as namount,     ");
                    lcSql.AppendFormat("          TBLCDSLBOHOLDINGNEW.nholdingtype                                         ");
                    lcSql.AppendFormat("     from TBLCDSLBOHOLDINGNEW,                                                     ");
                    // isinclrate prices each distinct ISIN the firm holds on that date for the
                    // selected types. It has no branch filter because it only supplies rates; the
                    // outer where clause applies the branch scope to the holdings themselves.
                    lcSql.AppendFormat("          (select distinct TBLCDSLBOHOLDINGNEW.cisincode,                          ");
                    lcSql.AppendFormat("                            dpcdsl.closingrate(TBLCDSLBOHOLDINGNEW.cisincode, '{0}','{1}','{2}') ", vMrkdate.ToString("dd/MM/yyyy"), cgetfacevalue, cgetlastclrate);
                    lcSql.AppendFormat("                            .getrate() as clrate                               ");
                    lcSql.AppendFormat("              from TBLCDSLBOHOLDINGNEW                                             ");
                    lcSql.AppendFormat("             where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmnumber);
                    lcSql.AppendFormat("               and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}', 'dd/MM/yyyy')  ", vHolddate.ToString("dd/MM/yyyy"));
                    lcSql.AppendFormat("               and TBLCDSLBOHOLDINGNEW.nholdingtype in ({0})  ", vHoldTypeOption);
                    lcSql.AppendFormat("             group by TBLCDSLBOHOLDINGNEW.cisincode) isinclrate          ");
                    lcSql.AppendFormat("    where TBLCDSLBOHOLDINGNEW.nfirmnumber =  {0} ", vFirmnumber);
                    lcSql.AppendFormat("      and TBLCDSLBOHOLDINGNEW.dholdingdate =  to_date('{0}', 'dd/MM/yyyy')  ", vHolddate.ToString("dd/MM/yyyy"));
                    lcSql.AppendFormat("      and TBLCDSLBOHOLDINGNEW.nholdingtype in ({0})  ", vHoldTypeOption);
                    lcSql.AppendFormat("      and TBLCDSLBOHOLDINGNEW.cisincode = isinclrate.cisincode          ");
                    if (vIsBranchlogin == true)
                    {
                        lcSql.AppendFormat(" and exists (select 'x' from TBLCDSLCLMAST where TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                        lcSql.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  )) ", vFirmnumber, vUsername);

                    }
                    lcSql.AppendFormat("    group by TBLCDSLBOHOLDINGNEW.nfirmnumber, TBLCDSLBOHOLDINGNEW.cclientboid,TBLCDSLBOHOLDINGNEW.nholdingtype), ");

                    lcSql.AppendFormat(" cldetails as                                                       ");

                    // No family join is made on this path, so these rows carry no family columns
                    // and clients without a family record are not dropped.
                    lcSql.AppendFormat("  (select TBLCDSLCLMAST.nfirmnumber, TBLCDSLCLMAST.cclientboid, TBLCDSLCLMAST.cclientname, TBLCDSLCLMAST.cbranchcode, tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cldclientcode from TBLCDSLCLMAST, tblcdslbrmast where TBLCDSLCLMAST.nfirmnumber = {0} and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ", vFirmnumber);
                    if (vIsBranchlogin == true)
                    {
                        lcSql.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                        lcSql.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  )  ", vFirmnumber, vUsername);

                    }
                    lcSql.AppendFormat("    ) ", vFirmnumber);

                    // The output matches the new-rate path minus cfamilycode and cfamilyname, so
                    // callers that read columns by name must allow for that difference.
                    lcSql.AppendFormat(" select clexposure.cclientboid, cldetails.cclientname, cldetails.cbranchcode, cldetails.cbranchname,cldetails.cldclientcode, clexposure.nfreebal, clexposure.namount as nval, ");
                    lcSql.AppendFormat("        round(((clexposure.namount * 100) / holdingvalue.totalholdingvalue), 4) as nper, holdingtype.nholdingtype, holdingtype.choldingtypedescription as CHOLDINGTYPEDESCRIPTION ");
                    lcSql.AppendFormat("   from clexposure, cldetails, holdingvalue, holdingtype ");
                    lcSql.AppendFormat("  where clexposure.nfirmnumber = cldetails.nfirmnumber(+)  ");
                    lcSql.AppendFormat("    and clexposure.cclientboid = cldetails.cclientboid(+)  ");
                    lcSql.AppendFormat("    and clexposure.nholdingtype = holdingtype.nholdingtype ");
                    lcSql.AppendFormat("  order by clexposure.cclientboid,clexposure.nholdingtype  ");

                }
                // On success the ref string holds "OK" followed by the SQL about to run.
                lcErrorMessage = "OK" + lcSql.ToString();
                DataTable dt = new DataTable();
                dt = ExecuteDataTable(lcSql.ToString());
                return dt;
            }
            catch (Exception ex)
            {
                // On failure the ref string gets the stack trace and the SQL; with lbReturnError
                // the SQL is appended again under a "Query : " label. The exception is still
                // rethrown, so callers receive both the message and the exception.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString() + lcSql.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcSql.ToString();
                }
                // A bare throw keeps the original stack trace.
                throw;
            }

        }

        /// <summary>
        /// Returns the per-ISIN breakdown for one client and one holding type. tblclosingrate
        /// prices only the ISINs this client holds on the holding date, using the same
        /// newclosingrate function and tblparam settings as the new-rate path of the summary query.
        /// Only positive quantities are grouped, and rows are ordered by ISIN short name.
        /// </summary>
        public DataTable GetDataForHoldingPatterClientZoom(long vFirmnumber, string vClientId, long vHoldingType,
          DateTime vHolddate, DateTime vMrkdate, long vExchangecode,
          ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcSql = new StringBuilder();
            try
            {
                // Doubling quotes keeps the client id inside its literal in both the CTE and the
                // main where clause.
                vClientId = (vClientId ?? string.Empty).Replace("'", "''");
                lcSql.AppendFormat(" with tblparam as (select TBLCDSLPARAMETER.cgetfacevalue, TBLCDSLPARAMETER.cGetlastclrate,TBLCDSLPARAMETER.nfirmnumber ");
                lcSql.AppendFormat(" from TBLCDSLPARAMETER   where nfirmnumber = {0}), ", vFirmnumber);
                lcSql.AppendFormat(" tblclosingrate as (select TBLCDSLISINdetails.cisincode,dpcdsl.newclosingrate(TBLCDSLISINdetails.cisincode, to_date('{0}', 'dd/mm/yyyy'), tblparam.cgetfacevalue, tblparam.cGetlastclrate) ", vMrkdate.ToString("dd/MM/yyyy"));
                lcSql.AppendFormat(" .getrate() as nclosingrate  from (select TBLCDSLBOHOLDINGNEW.cisincode, TBLCDSLBOHOLDINGNEW.nfirmnumber from TBLCDSLBOHOLDINGNEW, TBLCDSLISIN ");
                lcSql.AppendFormat(" where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0}  and TBLCDSLBOHOLDINGNEW.dholdingdate =  to_date('{1}', 'dd/mm/yyyy') ", vFirmnumber, vHolddate.ToString("dd/MM/yyyy"));
                // Limiting the rate CTE to this client means rates are evaluated only for the
                // ISINs the outer query can use.
                lcSql.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cclientboid = '{0}' ", vClientId);
                lcSql.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISIN.cisincode  group by TBLCDSLBOHOLDINGNEW.cisincode, TBLCDSLBOHOLDINGNEW.nfirmnumber) TBLCDSLISINdetails,  tblparam ");
                lcSql.AppendFormat(" where TBLCDSLISINdetails.nfirmnumber = tblparam.nfirmnumber)    ");

                // From here AppendLine puts each clause on its own line; the CTE's trailing spaces
                // already separate it from Select.
                lcSql.AppendLine("Select TBLCDSLBOHOLDINGNEW.CISINCODE,TBLCDSLISIN.CISINSHORTNAME As CISINSHORTNAME,TBLCDSLHOLDINGTYPE.choldingtypedescription, ");
                // DECODE maps a zero sum to 0 and otherwise returns the sum, so NFREEBAL equals
                // the summed quantity with nulls counted as 0.
                lcSql.AppendLine("DECODE(Sum(nvl(TBLCDSLBOHOLDINGNEW.nholdingqty, 0)),0,0,Sum(nvl(TBLCDSLBOHOLDINGNEW.nholdingqty, 0))) As NFREEBAL, ");
                // Despite its alias, NPER here holds the ISIN's closing rate, not a percentage;
                // NVAL is that rate times the summed quantity. Example: 40 units at 125.5 give
                // NVAL 5020.
                lcSql.AppendFormat("tblclosingrate.nclosingrate as NPER, ");
                lcSql.AppendFormat("sum(nvl(TBLCDSLBOHOLDINGNEW.NHOLDINGQTY,0))*tblclosingrate.nclosingrate  as NVAL  ");
                lcSql.AppendLine("from TBLCDSLBOHOLDINGNEW  TBLCDSLBOHOLDINGNEW,TBLCDSLISIN TBLCDSLISIN,   TBLCDSLHOLDINGTYPE,tblclosingrate ");
                lcSql.AppendLine("Where TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISIN.cisincode ");
                lcSql.AppendLine(" and TBLCDSLBOHOLDINGNEW.nholdingtype = TBLCDSLHOLDINGTYPE.nholdingtype ");
                lcSql.AppendLine(string.Format(" and TBLCDSLBOHOLDINGNEW.nfirmnumber ={0} ", vFirmnumber));
                lcSql.AppendLine(string.Format(" and TBLCDSLBOHOLDINGNEW.cclientboid = '{0}' ", vClientId));
                lcSql.AppendLine(string.Format(" and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}','dd/mm/yyyy') ", vHolddate.ToString("dd/MM/yyyy")));
                // Rows whose quantity is zero, negative or null fail this comparison and are
                // excluded before grouping.
                lcSql.AppendLine("  and TBLCDSLBOHOLDINGNEW.nholdingqty > 0 ");
                // vHoldingType is a long, so it is written in directly, without quoting or
                // normalization.
                lcSql.AppendLine(string.Format(" and TBLCDSLBOHOLDINGNEW.nholdingtype = {0} ", vHoldingType));
                lcSql.AppendLine(" and TBLCDSLBOHOLDINGNEW.cisincode=tblclosingrate.cisincode ");
                // The closing rate is in the group by because it is selected without being
                // aggregated.
                lcSql.AppendLine(" group by TBLCDSLBOHOLDINGNEW.cisincode,TBLCDSLISIN.cisinshortname, ");
                lcSql.AppendLine(" TBLCDSLHOLDINGTYPE.choldingtypedescription,tblclosingrate.nclosingrate ");
                lcSql.AppendLine(" order by TBLCDSLISIN.cisinshortname ");
                lcErrorMessage = "OK" + lcSql.ToString();

                return ExecuteDataTable(lcSql.ToString());
            }
            catch (Exception ex)
            {
                // Same message format as the summary query: stack trace plus SQL, with the SQL
                // repeated under a label when lbReturnError is set.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString() + lcSql.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcSql.ToString();
                }
                throw;
            }

        }

        /// <summary>
        /// Turns a comma-separated holding-type list into bare integers joined by commas, so only
        /// digits, signs and commas reach the IN clause. Example: " '1', 2 ,'05'" becomes "1,2,5".
        /// Null or empty input splits into one empty item and throws FormatException, as do a
        /// trailing comma and any non-numeric item; a value beyond the long range throws
        /// OverflowException.
        /// </summary>
        private static string ToHoldingTypeList(string vHoldTypeOption)
        {
            string[] items = (vHoldTypeOption ?? string.Empty).Split(',');
            string[] values = new string[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                // Whitespace is trimmed both before and after the quotes are stripped, so " '3' "
                // and "'3'" both parse; NumberStyles.Integer also accepts a leading sign. Parsing
                // and formatting with the invariant culture keeps the output independent of the
                // current culture.
                long holdingType = long.Parse(items[i].Trim().Trim('\'').Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
                values[i] = holdingType.ToString(CultureInfo.InvariantCulture);
            }
            // Item order and duplicates are kept as given.
            return string.Join(",", values);
        }

        #endregion
    }
}
