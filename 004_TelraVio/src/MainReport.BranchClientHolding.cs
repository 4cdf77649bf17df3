/*
 * Builds Oracle SQL text for a branch-wise client holding report for one firm and holding date,
 * plus a client-level drill-down, and runs it. The main method picks one of two query shapes by
 * vIsnewrate: one values holdings at the highest market-history closing rate, falling back to the
 * ISIN paid-up value, and the other values them through WITH clauses and the database call
 * dpcdsl.newclosingrate(...).getrate(). Filters are spliced in as literals, with quotes doubled
 * and list filters rebuilt by two helpers. Both methods set the ref error message and rethrow on
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Returns the class's loDataSet after queuing two queries: the holding report as table
        /// TblBranchHold and firm notes as TBLCDSLREPORTNote. vIsDetails adds client BO id and name
        /// to the select and group keys, so rows split per client instead of per branch. vShowValue
        /// adds rate and amount columns in the market-history path only. vSortorder 1 sorts by
        /// branch code and any other value by branch name. lcErrorMessage is set on both success
        /// and failure; with lbReturnError the generated SQL is appended to it.
        /// </summary>
        public DataSet GetDataForBranchClientholdingquery(int vFirmNumber, DateTime vHoldingdate, string vBranch, string vBranchuds, bool vIsDetails, bool vShowValue
                                                        , DateTime vClosingDate, int vExchangeId, int vSortorder, string vBranchLogin, string vUsername, string vFinancialyear
                                                        , bool vIsnewrate, string vType, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Holds the whole report SQL; it is also echoed into lcErrorMessage, so it must exist
            // before the try block for the catch to read it.
            StringBuilder lcQueryCreate = new StringBuilder();
            // Separate builder for the notes query, which is queued as its own result table next
            // to the report.
            StringBuilder lcNoteQtyQuery = new StringBuilder();
            
            string lcCondition = string.Empty;
            string lcSortOrder = string.Empty;
            DateTime dttime = DateTime.Now;

            // Single quotes are doubled because these values are placed inside quoted SQL
            // literals; for example O'Neil becomes O''Neil. A null input becomes an empty string
            // here.
            string lcBranch = (vBranch ?? string.Empty).Replace("'", "''");
            string lcUsername = (vUsername ?? string.Empty).Replace("'", "''");
            string lcFinancialyear = (vFinancialyear ?? string.Empty).Replace("'", "''");

            try
            {
                
                // The first sort key is chosen here, and both query paths then append the same
                // secondary keys after it.
                if (vSortorder == 1)
                {
                    lcSortOrder = " TBLCDSLCLMAST.cbranchcode ";
                }
                else
                {
                    lcSortOrder = " tblcdslbrmast.cbranchname ";
                }

                // The raw parameter is tested, but the escaped copy is spliced in. An empty or
                // whitespace value adds no branch filter.
                if (!string.IsNullOrWhiteSpace(vBranch))
                {
                    lcCondition += String.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", lcBranch);
                }
                // If both vBranch and vBranchuds are given, both conditions are ANDed, so only a
                // code that is in the list and also equals vBranch survives.
                if (!string.IsNullOrWhiteSpace(vBranchuds))
                {
                    // BuildQuotedInList turns input such as "B1, 'B2'" into ('B1','B2') before it
                    // is placed after IN.
                    lcCondition += String.Format(" And TBLCDSLCLMAST.Cbranchcode in {0} ", BuildQuotedInList(vBranchuds));
                }
                // The string "0" means all holding types. Any other value, including null, is
                // passed through BuildNumericList and wrapped in parentheses; for example "1,3"
                // gives nholdingtype in (1,3).
                if (vType != "0")
                {
                    lcCondition += String.Format(" And TBLCDSLBOHOLDINGNEW.nholdingtype in ({0}) ", BuildNumericList(vType));
                }
                // Market-history path: one grouped SELECT over holdings, holding types, ISIN
                // master, client master and branch master. Derived tables for rates are added only
                // when vShowValue is set.
                if (!vIsnewrate)
                {
                    lcQueryCreate.AppendLine("select TBLCDSLBOHOLDINGNEW.nfirmnumber, ");

                    // These client columns must match the extra GROUP BY keys appended when
                    // vIsDetails is true, or Oracle rejects the statement.
                    if (vIsDetails)
                    {
                        lcQueryCreate.AppendLine(" TBLCDSLCLMAST.cclientboid,initcap(TBLCDSLCLMAST.cclientname) as cclientname, ");
                    }
                    lcQueryCreate.AppendLine(" TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE,initcap(tblcdslbrmast.cbranchname) AS cbranchname,  ");
                    lcQueryCreate.AppendLine("TBLCDSLBOHOLDINGNEW.cisincode AS CISINCODE, ");
                    lcQueryCreate.AppendLine("TBLCDSLISIN.CISINSHORTNAME AS CISINSHORTNAME, ");
                    lcQueryCreate.AppendLine("TBLCDSLBOHOLDINGNEW.CSETTLEMENTID as CSETTLEMENTID, ");
                    lcQueryCreate.AppendLine("TBLCDSLHOLDINGTYPE.CHOLDINGTYPEDESCRIPTION, ");
                    lcQueryCreate.AppendLine("sum(TBLCDSLBOHOLDINGNEW.NHOLDINGQTY) as NHOLDINGQTY, ");
                    // The rate is the market closing rate unless it is null or 0, in which case it
                    // falls back to isinmaster.nclosingrate (the paid-up value). For example, 100
                    // shares with no market row and a paid-up value of 10 give nrate 10 and namt
                    // 1000. With a market rate of 250, they give nrate 250 and namt 25000.
                    if (vShowValue)
                    {
                        lcQueryCreate.AppendLine("Case nvl(market.nclosingrate, 0)");
                        lcQueryCreate.AppendLine("  when 0 then");
                        lcQueryCreate.AppendLine("isinmaster.nclosingrate");
                        lcQueryCreate.AppendLine("   Else");
                        lcQueryCreate.AppendLine("        market.nclosingrate");
                        lcQueryCreate.AppendLine("      end As nrate,");
                        lcQueryCreate.AppendLine("Case nvl(market.nclosingrate, 0)");
                        lcQueryCreate.AppendLine("       when 0 then");
                        lcQueryCreate.AppendLine("      sum(nvl(TBLCDSLBOHOLDINGNEW.NHOLDINGQTY, 0)*isinmaster.nclosingrate ) ");
                        lcQueryCreate.AppendLine("          Else");
                        lcQueryCreate.AppendLine("          sum(nvl(TBLCDSLBOHOLDINGNEW.NHOLDINGQTY, 0)*market.nclosingrate ) ");
                        // With valuation on, dmrkdate carries the closing date used for rates.
                        // AppendFormat adds no newline, so the next fragment's leading space keeps
                        // the tokens apart.
                        lcQueryCreate.AppendFormat("     end As namt,TO_DATE('{0}','dd/mm/yyyy') as dmrkdate, ", vClosingDate.ToString("dd/MM/yyyy"));
                    }
                    else
                    {
                        // Without valuation, rate and amount are constant zeros and dmrkdate
                        // carries the holding date instead of the closing date.
                        lcQueryCreate.AppendFormat("0 as nRATE,0 as nAmt,TO_DATE('{0}','dd/mm/yyyy') as dmrkdate, ", vHoldingdate.ToString("dd/MM/yyyy"));
                    }
                    lcQueryCreate.AppendLine(" TBLCDSLBOHOLDINGNEW.NHOLDINGTYPE as NHOLDINGTYPE , ");
                    lcQueryCreate.AppendLine(" TBLCDSLBOHOLDINGNEW.dholdingdate as dholdingdate ,   ");
                    lcQueryCreate.AppendLine(" tblcdslbrmast.CBRANCHADDRESS1,tblcdslbrmast.CBRANCHADDRESS2, ");
                    lcQueryCreate.AppendLine(" tblcdslbrmast.CBRANCHADDRESS3,tblcdslbrmast.CBRANCHCITY,tblcdslbrmast.CBRANCHSTATE,tblcdslbrmast.CBRANCHCOUNTRY,tblcdslbrmast.CBRANCHZIP, ");
                    lcQueryCreate.AppendLine(" tblcdslbrmast.CBRANCHPHONE1,tblcdslbrmast.CBRANCHFAX,tblcdslbrmast.CBRANCHEMAIL ");

                    // AppendFormat with no arguments just appends the text. The FROM list
                    // continues on the next line, and the rate tables may be added after it with a
                    // leading comma.
                    lcQueryCreate.AppendFormat(" From TBLCDSLBOHOLDINGNEW,TBLCDSLHOLDINGTYPE,TBLCDSLISIN,TBLCDSLCLMAST,   ");
                    lcQueryCreate.AppendLine(" tblcdslbrmast  ");

                    // Inside this block vIsnewrate is already false, so this test reduces to
                    // vShowValue. It must stay consistent with the CASE columns above, which
                    // reference market and isinmaster.
                    if (vShowValue && !vIsnewrate)
                    {
                        // One row per ISIN for the closing date, taking the highest closing rate
                        // across its history rows. The argument is already a dd/MM/yyyy string, so
                        // the {0:...} specifier leaves it unchanged.
                        lcQueryCreate.AppendLine(",(select TBLCDSLMARKEThistory.cisincode, min(TBLCDSLMARKEThistory.nexchangeid) as nexchangeid, max(TBLCDSLMARKEThistory.nclosingrate) as nclosingrate");
                        lcQueryCreate.AppendLine("   From TBLCDSLMARKEThistory");
                        lcQueryCreate.AppendFormat(" where TBLCDSLMARKEThistory.dmarketrateason=TO_DATE('{0:dd/MM/yyyy}','dd/mm/yyyy') ", vClosingDate.ToString("dd/MM/yyyy"));
                        lcQueryCreate.AppendLine("  group by TBLCDSLMARKEThistory.cisincode");
                        lcQueryCreate.AppendLine("  order by cisincode) market,");
                        // Exposes nisinpaidupval under the name nclosingrate so the CASE can treat
                        // it as the fallback rate.
                        lcQueryCreate.AppendLine("  (select TBLCDSLISIN.cisincode, TBLCDSLISIN.nisinpaidupval as nclosingrate from TBLCDSLISIN) isinmaster  ");
                    }
                    // Joins use the old comma syntax, so every join condition lives in this WHERE
                    // clause. Each fragment begins with a space because AppendFormat calls add no
                    // line break.
                    lcQueryCreate.AppendLine(" Where TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISIN.cisincode ");
                    lcQueryCreate.AppendLine(" and TBLCDSLBOHOLDINGNEW.NHOLDINGTYPE=TBLCDSLHOLDINGTYPE.NHOLDINGTYPE ");
                    lcQueryCreate.AppendLine(" and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                    lcQueryCreate.AppendLine(" and TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLMAST.cclientboid ");
                    lcQueryCreate.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmNumber);
                    lcQueryCreate.AppendFormat(" and TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingdate.ToString("dd/MM/yyyy"));
                    lcQueryCreate.AppendFormat(" and TBLCDSLCLMAST.cbranchcode=tblcdslbrmast.cbranchcode ");
                    lcQueryCreate.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=tblcdslbrmast.nfirmnumber ");
                    // Only rows with a positive quantity are reported in this path.
                    lcQueryCreate.AppendLine(" and TBLCDSLBOHOLDINGNEW.NHOLDINGQTY > 0 ");
                    if (vShowValue && !vIsnewrate)
                    {
                        // The Oracle (+) marks market as the optional side, so holdings with no
                        // rate row on the closing date are kept and receive the paid-up fallback.
                        // The isinmaster join is an inner join.
                        lcQueryCreate.AppendLine(" and TBLCDSLBOHOLDINGNEW.cisincode = market.cisincode (+)");
                        lcQueryCreate.AppendLine(" and TBLCDSLBOHOLDINGNEW.cisincode = isinmaster.cisincode");
                    }
                    // Only the exact string "Y" restricts the report to the operator's branches;
                    // any other value, including null, applies no restriction.
                    if (vBranchLogin == "Y")
                    {
                        // The parenthesis opened here is closed only by the next AppendFormat. The
                        // two calls form one IN (... UNION ...) subquery and must stay together
                        // and in this order.
                        lcQueryCreate.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in "
                                               + " (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}' "
                                               + "   ", lcFinancialyear, vFirmNumber, lcUsername);
                        lcQueryCreate.AppendFormat(" union "
                                               + "  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmNumber, lcUsername);
                    }

                    // Optional filters are appended after the fixed joins and before GROUP BY.
                    // Each starts with " And", so they attach to the existing WHERE clause.
                    if (!string.IsNullOrWhiteSpace(lcCondition))
                    {
                        lcQueryCreate.AppendLine(lcCondition);
                    }
                    // Every non-aggregated select column, including all branch address fields, has
                    // to appear here for the sum to be valid.
                    lcQueryCreate.AppendLine(" group by TBLCDSLBOHOLDINGNEW.nfirmnumber,TBLCDSLBOHOLDINGNEW.cisincode,CISINSHORTNAME,TBLCDSLBOHOLDINGNEW.csettlementid,TBLCDSLHOLDINGTYPE.CHOLDINGTYPEDESCRIPTION,TBLCDSLBOHOLDINGNEW.NHOLDINGTYPE, dholdingdate, ");
                    lcQueryCreate.AppendLine(" tblcdslbrmast.cbranchname,");
                    lcQueryCreate.AppendLine(" TBLCDSLCLMAST.cbranchcode,  ");
                    lcQueryCreate.AppendLine(" tblcdslbrmast.CBRANCHCODE,tblcdslbrmast.CBRANCHNAME,tblcdslbrmast.CBRANCHADDRESS1,tblcdslbrmast.CBRANCHADDRESS2, ");
                    lcQueryCreate.AppendLine(" tblcdslbrmast.CBRANCHADDRESS3,tblcdslbrmast.CBRANCHCITY,tblcdslbrmast.CBRANCHSTATE,tblcdslbrmast.CBRANCHCOUNTRY,tblcdslbrmast.CBRANCHZIP, ");
                    lcQueryCreate.AppendLine(" tblcdslbrmast.CBRANCHPHONE1,tblcdslbrmast.CBRANCHFAX,tblcdslbrmast.CBRANCHEMAIL ");
                    if (vIsDetails)
                    {
                        lcQueryCreate.AppendLine(" ,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname  ");
                    }

                    // Grouping by both rate columns lets the CASE expressions use them next to the
                    // summed quantity. One rate applies per ISIN, so this does not split groups
                    // further.
                    if (vShowValue && !vIsnewrate)
                    {
                        lcQueryCreate.AppendLine(" ,market.nclosingrate,isinmaster.nclosingrate ");
                    }

                    // Details mode breaks ties by client BO id after holding type and short name.
                    // Summary mode breaks them by ISIN code.
                    lcQueryCreate.AppendFormat(" order by  {0} ", lcSortOrder);
                    if (vIsDetails)
                    {
                        lcQueryCreate.AppendLine(",NHOLDINGTYPE,CISINSHORTNAME, TBLCDSLCLMAST.cClientBOid");
                    }
                    else
                    {
                        lcQueryCreate.AppendLine(",NHOLDINGTYPE,CISINSHORTNAME, CISINCODE ");
                    }
                }
                // New-rate path: it is built independently of the block above, and it always
                // returns NRATE and NAMT from tblclosingrate whatever vShowValue is.
                if (vIsnewrate)
                {
                    // The sort key is reset because the final SELECT reads from tblcdslbrmast and
                    // brholding. TBLCDSLCLMAST, used by the other path's sort key, is not in scope
                    // there.
                    if (vSortorder == 1)
                    {
                        lcSortOrder = "  cbranchcode ";
                    }
                    else
                    {
                        lcSortOrder = " tblcdslbrmast.cbranchname ";
                    }
                    // The parameter CTE supplies the firm's CGETLASTCLRATE and CGETFACEVALUE
                    // settings, which are passed to the rate call below.
                    lcQueryCreate.AppendLine("   with parameter as                                                                         ");
                    lcQueryCreate.AppendFormat("   (select CGETLASTCLRATE,CGETFACEVALUE,nfirmnumber from  TBLCDSLPARAMETER where  nfirmnumber = {0} ), ", vFirmNumber);
                    // isindetails holds one row per distinct ISIN held by the firm on the holding
                    // date, so the rate call runs once per ISIN rather than once per holding.
                    lcQueryCreate.AppendLine("   isindetails as                                                                             ");
                    lcQueryCreate.AppendLine("  (select TBLCDSLBOHOLDINGNEW.cisincode, nfirmnumber                                                             ");
                    lcQueryCreate.AppendLine("     from TBLCDSLBOHOLDINGNEW                                                                        ");
                    lcQueryCreate.AppendFormat("    where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0}  ", vFirmNumber);
                    lcQueryCreate.AppendFormat(" and TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingdate.ToString("dd/MM/yyyy"));
                    lcQueryCreate.AppendLine("    group by TBLCDSLBOHOLDINGNEW.cisincode,nfirmnumber),                                                         ");
                    // tblclosingrate is one rate per ISIN from dpcdsl.newclosingrate(ISIN, closing
                    // date, face-value flag, last-rate flag).getrate(). The join to parameter on
                    // nfirmnumber supplies the two settings.
                    lcQueryCreate.AppendLine(" tblclosingrate as                                                                               ");
                    lcQueryCreate.AppendLine("  (select isindetails.cisincode,                                                                 ");
                    lcQueryCreate.AppendFormat("          dpcdsl.newclosingrate(isindetails.cisincode, to_date('{0}','dd/mm/yyyy'),parameter.CGETFACEVALUE,parameter.CGETLASTCLRATE)      ", vClosingDate.ToString("dd/MM/yyyy"));
                    lcQueryCreate.AppendLine("          .getrate() as nclosingrate                                                             ");
                    lcQueryCreate.AppendLine("     from isindetails,parameter where isindetails.nfirmnumber=parameter.nfirmnumber),                                                                          ");
                    // isinholding holds per-holding rows joined to client and branch master.
                    // Branch-login and optional filters are applied here, because TBLCDSLCLMAST
                    // and TBLCDSLBOHOLDINGNEW are only in scope inside this CTE.
                    lcQueryCreate.AppendLine(" isinholding as                                                                                  ");
                    lcQueryCreate.AppendLine("  (select TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                           ");
                    lcQueryCreate.AppendLine("          isindetails.cisincode,                                                                 ");
                    lcQueryCreate.AppendLine("          TBLCDSLBOHOLDINGNEW.cclientboid,                                                           ");
                    if (vIsDetails)
                    {
                        lcQueryCreate.AppendLine("      initcap(TBLCDSLCLMAST.cclientname) as cclientname,                                                                ");
                    }
                    lcQueryCreate.AppendLine("          TBLCDSLCLMAST.cbranchcode,                                                                 ");
                    lcQueryCreate.AppendLine("          TBLCDSLBOHOLDINGNEW.nholdingqty,                                                           ");
                    lcQueryCreate.AppendLine("          TBLCDSLBOHOLDINGNEW.nholdingtype,                                                          ");
                    lcQueryCreate.AppendLine("          TBLCDSLBOHOLDINGNEW.csettlementid,                                                         ");
                    // A per-row value is exposed here, but the outer query recomputes the amount
                    // from nholdingqty and the rate rather than reading this column.
                    lcQueryCreate.AppendLine("          (TBLCDSLBOHOLDINGNEW.nholdingqty * tblclosingrate.nclosingrate) as nholdingvalue           ");
                    lcQueryCreate.AppendLine("     from TBLCDSLBOHOLDINGNEW, tblclosingrate, isindetails, TBLCDSLCLMAST ,tblcdslbrmast                               ");
                    lcQueryCreate.AppendFormat("    where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0}  ", vFirmNumber);
                    lcQueryCreate.AppendFormat("    and TBLCDSLBOHOLDINGNEW.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingdate.ToString("dd/MM/yyyy"));
                    lcQueryCreate.AppendLine("      and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode                                   ");
                    lcQueryCreate.AppendLine("      and TBLCDSLBOHOLDINGNEW.cisincode = isindetails.cisincode                                      ");
                    lcQueryCreate.AppendLine("      and TBLCDSLBOHOLDINGNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                                    ");
                    lcQueryCreate.AppendLine("      and TBLCDSLBOHOLDINGNEW.cclientboid = TBLCDSLCLMAST.cclientboid                                    ");
                    lcQueryCreate.AppendLine("      and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber                                    ");
                    lcQueryCreate.AppendLine("      and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                    // Same two-call IN (... UNION ...) subquery as in the other path; the
                    // parenthesis closes in the second call.
                    if (vBranchLogin == "Y")
                    {
                        lcQueryCreate.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in "
                                               + " (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}' "
                                               + "   ", lcFinancialyear, vFirmNumber, lcUsername);
                        lcQueryCreate.AppendFormat(" union "
                                               + "  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmNumber, lcUsername);
                    }

                    // The filters land inside isinholding's WHERE and before its ORDER BY line,
                    // which also closes the CTE parenthesis.
                    if (!string.IsNullOrWhiteSpace(lcCondition))
                    {
                        lcQueryCreate.AppendLine(lcCondition);
                    }
                    // This line both orders the CTE and closes its parenthesis, so nothing may be
                    // appended to the CTE after it.
                    lcQueryCreate.AppendLine("    order by TBLCDSLCLMAST.cbranchcode)                                                              ");
                    // The final SELECT attaches branch name and address to the aggregated
                    // brholding rows, joined on firm and branch code.
                    lcQueryCreate.AppendLine(" select tblcdslbrmast.nfirmnumber,                                                                   ");
                    lcQueryCreate.AppendLine("        tblcdslbrmast.cbranchcode,                                                                   ");
                    lcQueryCreate.AppendLine("        initcap(tblcdslbrmast.cbranchname) AS cbranchname,                                          ");
                    if (vIsDetails)
                    {
                        lcQueryCreate.AppendLine("            brholding.cclientboid,brholding.cclientname, ");
                    }
                    lcQueryCreate.AppendLine("        brholding.cisincode,                                                                   ");
                    lcQueryCreate.AppendLine("        brholding.cisinshortname,                                                              ");
                    lcQueryCreate.AppendLine("        brholding.csettlementid,                                                               ");
                    lcQueryCreate.AppendLine("        brholding.choldingtypedescription,                                                    ");
                    lcQueryCreate.AppendLine("        brholding.NHOLDINGQTY,                                                                  ");
                    lcQueryCreate.AppendLine("        brholding.NRATE,                                                                        ");
                    lcQueryCreate.AppendLine("        brholding.NAMT,                                                                         ");
                    // Both dates come from the method's parameters rather than from table columns.
                    lcQueryCreate.AppendFormat("      to_date('{0}', 'dd/mm/yyyy') as DMRKDATE,       ", vClosingDate.ToString("dd/MM/yyyy"));
                    lcQueryCreate.AppendLine("        brholding.nholdingtype,                                                                 ");
                    lcQueryCreate.AppendFormat("      to_date('{0}', 'dd/mm/yyyy') as DHOLDINGDATE ,   ", vHoldingdate.ToString("dd/MM/yyyy"));
                    lcQueryCreate.AppendLine("        tblcdslbrmast.cbranchaddress1,                                                               ");
                    lcQueryCreate.AppendLine("        tblcdslbrmast.cbranchaddress2,                                                               ");
                    lcQueryCreate.AppendLine("        tblcdslbrmast.cbranchaddress3,                                                               ");
                    lcQueryCreate.AppendLine("        tblcdslbrmast.cbranchcity,                                                                   ");
                    lcQueryCreate.AppendLine("        tblcdslbrmast.cbranchstate,                                                                  ");
                    lcQueryCreate.AppendLine("        tblcdslbrmast.cbranchcountry,                                                                ");
                    lcQueryCreate.AppendLine("        tblcdslbrmast.cbranchzip,                                                                    ");
                    lcQueryCreate.AppendLine("        tblcdslbrmast.CBRANCHPHONE1,                                                                  ");
                    lcQueryCreate.AppendLine("        tblcdslbrmast.CBRANCHFAX,                                                                           ");
                    lcQueryCreate.AppendLine("        tblcdslbrmast.CBRANCHEMAIL                                                                          ");
                    lcQueryCreate.AppendLine("   from tblcdslbrmast,                                                                               ");
                    // brholding sums quantities per branch (and client in details mode), ISIN,
                    // settlement, holding type and rate. For example, two clients in one branch
                    // holding 10 and 5 of an ISIN at rate 20 give NHOLDINGQTY 15 and NAMT 300 in
                    // summary mode. In details mode they give two rows, 10/200 and 5/100.
                    lcQueryCreate.AppendLine("        (select isinholding.nfirmnumber,                                                         ");
                    lcQueryCreate.AppendLine("                isinholding.cbranchcode,                                                         ");
                    if (vIsDetails)
                    {
                        lcQueryCreate.AppendLine("            isinholding.cclientboid,isinholding.cclientname,                                                                ");
                    }
                    lcQueryCreate.AppendLine("                isinholding.cisincode,                                                           ");
                    lcQueryCreate.AppendLine("                TBLCDSLISIN.cisinshortname,                                                          ");
                    lcQueryCreate.AppendLine("                isinholding.csettlementid,                                                       ");
                    lcQueryCreate.AppendLine("                isinholding.nholdingtype,                                                        ");
                    lcQueryCreate.AppendLine("                TBLCDSLHOLDINGTYPE.choldingtypedescription,                                          ");
                    lcQueryCreate.AppendLine("                sum(isinholding.nholdingqty) as NHOLDINGQTY,                                     ");
                    lcQueryCreate.AppendLine("                 tblclosingrate.nclosingrate  as NRATE,                                       ");
                    lcQueryCreate.AppendLine("                sum(isinholding.nholdingqty * tblclosingrate.nclosingrate) as NAMT               ");
                    lcQueryCreate.AppendLine("           from isinholding, tblclosingrate,TBLCDSLISIN,TBLCDSLHOLDINGTYPE                               ");
                    lcQueryCreate.AppendLine("          where isinholding.cisincode = tblclosingrate.cisincode                                 ");
                    lcQueryCreate.AppendLine("          and isinholding.cisincode=TBLCDSLISIN.cisincode                                            ");
                    lcQueryCreate.AppendLine("          and isinholding.nholdingtype=TBLCDSLHOLDINGTYPE.nholdingtype                               ");
                    lcQueryCreate.AppendLine("          group by isinholding.nfirmnumber,                                                      ");
                    lcQueryCreate.AppendLine("                   isinholding.cbranchcode,                                                      ");
                    if (vIsDetails)
                    {
                        lcQueryCreate.AppendLine("               isinholding.cclientboid,isinholding.cclientname,                                                                ");
                    }
                    lcQueryCreate.AppendLine("                   isinholding.cisincode,                                                        ");
                    lcQueryCreate.AppendLine("                   isinholding.csettlementid,                                                    ");
                    lcQueryCreate.AppendLine("                   isinholding.nholdingtype, TBLCDSLISIN.cisinshortname,TBLCDSLHOLDINGTYPE.choldingtypedescription,tblclosingrate.nclosingrate ) brholding ");
                    // The firm filter is repeated on the branch master because the final join sits
                    // outside the CTEs.
                    lcQueryCreate.AppendFormat("  where tblcdslbrmast.nfirmnumber= {0}  ", vFirmNumber);
                    lcQueryCreate.AppendLine("    and tblcdslbrmast.nfirmnumber = brholding.nfirmnumber                                          ");
                    lcQueryCreate.AppendLine("    and tblcdslbrmast.cbranchcode = brholding.cbranchcode                                          ");
                    lcQueryCreate.AppendFormat(" order by  {0} ", lcSortOrder);
                    if (vIsDetails)
                    {
                        lcQueryCreate.AppendLine(",NHOLDINGTYPE,CISINSHORTNAME, cClientBOid");
                    }
                    else
                    {
                        lcQueryCreate.AppendLine(",NHOLDINGTYPE,CISINSHORTNAME, CISINCODE ");
                    }
                }

                // The notes query is independent of the report filters and depends only on the
                // firm number.
                lcNoteQtyQuery.AppendFormat("select * from tblcdslnotes where ncode=1 and nfirmnumber={0} ", vFirmNumber);
                                
                // lcQueryList must be a value type, because its fields are set on
                // default(lcQueryList) without a constructor. List.Add stores a copy, so every
                // field has to be set before Add.
                var loSqlParam = new List<lcQueryList>();
                lcQueryList loSqlDataAdp = default(lcQueryList);
                loSqlDataAdp.lcQuery = lcQueryCreate.ToString();
                loSqlDataAdp.lcTableName = "TblBranchHold";
                lcQueryList loSqlDataAdpNote = default(lcQueryList);
                loSqlDataAdpNote.lcQuery = lcNoteQtyQuery.ToString();
                loSqlDataAdpNote.lcTableName = "TBLCDSLREPORTNote";
                
                // The report is queued before the notes, and each result is identified by the
                // table name set above.
                loSqlParam.Add(loSqlDataAdp);
                loSqlParam.Add(loSqlDataAdpNote);
                // Both queued queries are handed over in one call. The method then returns
                // loDataSet, a class member rather than a local, without reading it first.
                ExecuteQueryUsingThread(loSqlParam);
                // "OK" is set only after ExecuteQueryUsingThread returns without throwing; with
                // lbReturnError, the report SQL (not the notes SQL) is appended.
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + ("Query : ") + lcQueryCreate.ToString();
                }
                return loDataSet;
            }
            catch (Exception ex)
            {
                // The message holds the stack trace rather than the exception text. The rethrow
                // preserves the original exception, so the caller gets both the ref message and
                // the exception.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString(); ;
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + ("Query : ") + lcQueryCreate.ToString();
                }
                throw;
            }
        }


        /// <summary>
        /// Normalises a comma list into a quoted SQL IN list. One outer pair of parentheses is
        /// removed, each item is trimmed of spaces and surrounding single quotes, and inner quotes
        /// are doubled. For example "('B1', B2 )" gives ('B1','B2'), and "()" gives ('').
        /// </summary>
        private static string BuildQuotedInList(string vList)
        {
            string lcList = vList.Trim();
            // Only an outer pair is removed, and only when both ends match; "(B1,B2" keeps its
            // parenthesis, so it ends up inside the first item.
            if (lcList.StartsWith("(") && lcList.EndsWith(")") && lcList.Length >= 2)
            {
                lcList = lcList.Substring(1, lcList.Length - 2);
            }
            var loItems = new List<string>();
            foreach (string lcItem in lcList.Split(','))
            {
                // Trim('\'') removes every leading and trailing quote, so "''B1''" becomes B1.
                // Empty items such as in "B1,,B2" are kept as ''.
                string lcValue = lcItem.Trim().Trim('\'');
                loItems.Add("'" + lcValue.Replace("'", "''") + "'");
            }
            return "(" + string.Join(",", loItems) + ")";
        }

        /// <summary>
        /// Rebuilds a comma list as plain integers for an IN clause, without parentheses, which the
        /// caller adds. For example "1, '2' ,3" gives 1,2,3. Null or empty input returns an empty
        /// string.
        /// </summary>
        private static string BuildNumericList(string vList)
        {
            var loItems = new List<string>();
            // RemoveEmptyEntries drops only fully empty pieces; a piece of spaces still reaches
            // long.Parse after trimming.
            foreach (string lcItem in (vList ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Parsing with the invariant culture accepts an optional sign. Non-numeric text
                // throws FormatException and values beyond long range throw OverflowException; in
                // the caller both land in its catch block and are rethrown.
                loItems.Add(long.Parse(lcItem.Trim().Trim('\'').Trim(), System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return string.Join(",", loItems);
        }


        /// <summary>
        /// Drill-down query returning per-client rows for one ISIN and holding-type description
        /// within a branch or family. Holdings are always valued with the market-rate-or-paid-up
        /// fallback and sorted by client name. The query runs synchronously through
        /// ExecuteDataTable instead of the threaded batch.
        /// </summary>
        public DataTable GetDataForBranchClientholdingZoomquery(int vFirmNumber, DateTime vHoldingdate, string vBranch, string vFamily, string vIsin
                                                                , string vHoldingtypeDescription, DateTime vClosingDate, string vBranchLogin, string vUsername, string vFinancialyear, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQueryCreate = new StringBuilder();
            StringBuilder lcNoteQtyQuery = new StringBuilder();

            string lcCondition = string.Empty;
            string lcSortOrder = string.Empty;
            DateTime dttime = DateTime.Now;

            string lcBranch = (vBranch ?? string.Empty).Replace("'", "''");
            string lcFamily = (vFamily ?? string.Empty).Replace("'", "''");
            string lcIsin = (vIsin ?? string.Empty).Replace("'", "''");
            string lcHoldingtypeDescription = (vHoldingtypeDescription ?? string.Empty).Replace("'", "''");
            string lcUsername = (vUsername ?? string.Empty).Replace("'", "''");
            string lcFinancialyear = (vFinancialyear ?? string.Empty).Replace("'", "''");

            try
            {
                
                // The ISIN and description filters are added only together with a branch or family
                // filter. If neither is given, every holding of the firm on that date is included.
                if (!string.IsNullOrWhiteSpace(vBranch))
                {
                    // LIKE is used without added wildcards, so a plain description matches
                    // exactly, while % or _ inside it act as wildcards.
                    lcCondition += String.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' and TBLCDSLBOHOLDINGNEW.cisincode = '{1}'  and CHOLDINGTYPEDESCRIPTION like  '{2}' ", lcBranch, lcIsin, lcHoldingtypeDescription);
                }
                // If both branch and family are given, the ISIN and description conditions appear
                // twice, which does not change the result.
                if (!string.IsNullOrWhiteSpace(vFamily))
                {
                    lcCondition += String.Format(" And TBLCDSLCLMAST.Cfamilycode = '{0}' and TBLCDSLBOHOLDINGNEW.cisincode = '{1}'  and CHOLDINGTYPEDESCRIPTION like  '{2}' ", lcFamily, lcIsin, lcHoldingtypeDescription);
                }
                // Unlike the main report, no branch columns are selected; rows are keyed by
                // client, settlement and holding type.
                lcQueryCreate.AppendLine("Select TBLCDSLBOHOLDINGNEW.nfirmnumber,TBLCDSLBOHOLDINGNEW.cclientboid as cclientboid,TBLCDSLCLMAST.cclientname As cclientname, ");
                lcQueryCreate.AppendLine(" TBLCDSLBOHOLDINGNEW.csettlementid,TBLCDSLHOLDINGTYPE.CHOLDINGTYPEDESCRIPTION, ");
                lcQueryCreate.AppendLine("sum(TBLCDSLBOHOLDINGNEW.NHOLDINGQTY) as NHOLDINGQTY, ");
                lcQueryCreate.AppendLine("Case nvl(market.nclosingrate, 0)");
                lcQueryCreate.AppendLine("  when 0 then");
                lcQueryCreate.AppendLine("isinmaster.nclosingrate");
                lcQueryCreate.AppendLine("   Else");
                lcQueryCreate.AppendLine("        market.nclosingrate");
                lcQueryCreate.AppendLine("      end As nrate,");
                lcQueryCreate.AppendLine("Case nvl(market.nclosingrate, 0)");
                lcQueryCreate.AppendLine("       when 0 then");
                lcQueryCreate.AppendLine("      sum(nvl(TBLCDSLBOHOLDINGNEW.NHOLDINGQTY, 0)*isinmaster.nclosingrate ) ");
                lcQueryCreate.AppendLine("          Else");
                lcQueryCreate.AppendLine("          sum(nvl(TBLCDSLBOHOLDINGNEW.NHOLDINGQTY, 0)*market.nclosingrate ) ");
                lcQueryCreate.AppendFormat("     end As namt,TO_DATE('{0}','dd/mm/yyyy') as dmrkdate, ", vClosingDate.ToString("dd/MM/yyyy"));

                lcQueryCreate.AppendLine(" TBLCDSLBOHOLDINGNEW.NHOLDINGTYPE as NHOLDINGTYPE  ");

                lcQueryCreate.AppendFormat(" From TBLCDSLBOHOLDINGNEW,TBLCDSLHOLDINGTYPE,TBLCDSLISIN,TBLCDSLCLMAST,   ");
                lcQueryCreate.AppendLine(" tblcdslbrmast  ");

                // Same market-history derived table as the main report: the highest closing rate
                // per ISIN on the closing date.
                lcQueryCreate.AppendLine(",(select TBLCDSLMARKEThistory.cisincode, min(TBLCDSLMARKEThistory.nexchangeid) as nexchangeid, max(TBLCDSLMARKEThistory.nclosingrate) as nclosingrate");
                lcQueryCreate.AppendLine("   From TBLCDSLMARKEThistory");
                lcQueryCreate.AppendFormat(" where TBLCDSLMARKEThistory.dmarketrateason=TO_DATE('{0:dd/MM/yyyy}','dd/mm/yyyy') ", vClosingDate.ToString("dd/MM/yyyy"));
                lcQueryCreate.AppendLine("  group by TBLCDSLMARKEThistory.cisincode");
                lcQueryCreate.AppendLine("  order by cisincode) market,");
                lcQueryCreate.AppendLine("  (select TBLCDSLISIN.cisincode, TBLCDSLISIN.nisinpaidupval as nclosingrate from TBLCDSLISIN) isinmaster  ");

                lcQueryCreate.AppendLine(" Where TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISIN.cisincode ");
                lcQueryCreate.AppendLine(" and TBLCDSLBOHOLDINGNEW.NHOLDINGTYPE=TBLCDSLHOLDINGTYPE.NHOLDINGTYPE ");
                lcQueryCreate.AppendLine(" and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                lcQueryCreate.AppendLine(" and TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLMAST.cclientboid ");
                lcQueryCreate.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmNumber);
                lcQueryCreate.AppendFormat(" and TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingdate.ToString("dd/MM/yyyy"));
                lcQueryCreate.AppendFormat(" and TBLCDSLCLMAST.cbranchcode=tblcdslbrmast.cbranchcode ");
                lcQueryCreate.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=tblcdslbrmast.nfirmnumber ");
                lcQueryCreate.AppendLine(" and TBLCDSLBOHOLDINGNEW.NHOLDINGQTY > 0 ");
                // Outer join on market keeps holdings that have no rate for the day, so the CASE
                // above falls back to the paid-up value.
                lcQueryCreate.AppendLine(" and TBLCDSLBOHOLDINGNEW.cisincode = market.cisincode (+)");
                lcQueryCreate.AppendLine(" and TBLCDSLBOHOLDINGNEW.cisincode = isinmaster.cisincode");                
                // Same operator branch restriction as the main report, active only for the string
                // "Y".
                if (vBranchLogin == "Y")
                {
                    lcQueryCreate.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in "
                                            + " (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}' "
                                            + "   ", lcFinancialyear, vFirmNumber, lcUsername);
                    lcQueryCreate.AppendFormat(" union "
                                           + "  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmNumber, lcUsername);
                }

                if (!string.IsNullOrWhiteSpace(lcCondition))
                {
                    lcQueryCreate.AppendLine(lcCondition);
                }
                // The grouping omits ISIN and branch, so each row sums a client's holdings per
                // settlement and holding type.
                lcQueryCreate.AppendLine(" group by TBLCDSLBOHOLDINGNEW.nfirmnumber,TBLCDSLBOHOLDINGNEW.cclientboid,TBLCDSLCLMAST.cclientname, TBLCDSLBOHOLDINGNEW.csettlementid,TBLCDSLHOLDINGTYPE.CHOLDINGTYPEDESCRIPTION,TBLCDSLBOHOLDINGNEW.NHOLDINGTYPE   ");

                lcQueryCreate.AppendLine(" ,market.nclosingrate,isinmaster.nclosingrate ");

                // Client name is valid as a sort key because it is one of the GROUP BY columns.
                lcQueryCreate.AppendFormat(" order by  TBLCDSLCLMAST.cclientname ");
                
                // "OK" is set before the query runs. If ExecuteDataTable throws, the catch block
                // overwrites it with the error text.
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + ("Query : ") + lcQueryCreate.ToString();
                }
                // The query text is built a second time here. The result table is returned
                // directly to the caller instead of being placed into loDataSet.
                return ExecuteDataTable(lcQueryCreate.ToString());   
            }
            catch (Exception ex)
            {
                // As in the main method, the message gets the stack trace and, optionally, the SQL
                // before the exception is rethrown unchanged.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString(); ;
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + ("Query : ") + lcQueryCreate.ToString();
                }
                throw;
            }
        }
    }
}
