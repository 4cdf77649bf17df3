/*
 * Builds and runs one Oracle query for a firm and a holding date. Depending on vZeroHolding, it
 * lists each client's depository holdings by holding type with a closing-rate value, the clients
 * with no holding that day, or both. The public method first escapes the text filters and
 * normalizes the holding-type list with the two private helpers. It then builds the SQL in a
 * StringBuilder: common table expressions for firm rate flags and per-client POA flags, a holdings
 * select, an optional union with a zero-holding select, and a final ordering. The query goes to
 * ExecuteQueryUsingThread as table TblMain, and the method returns loDataSet, reporting status
 * through the ref message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TelraVio;
using Ionic.Zip;
using System.Net.Http;


namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// vZeroHolding picks the shape of the query. "E" gives holdings only, "Z" gives clients
        /// without holdings only, and "A" gives both joined by a union. vFromdate is the holding
        /// date matched against dholdingdate, and vMARKETDATE is the date passed to the
        /// closing-rate functions. Empty or whitespace filters add no condition. lcErrorMessage is
        /// written on success and on failure, and lbReturnError also appends the query text to it.
        /// </summary>
        public DataSet HoldingTypeWiseReportData(long vFirmnumber, string vZeroHolding,DateTime vFromdate, DateTime vMARKETDATE,bool vIsNewClosingRate, string vFROMCODE,string vCLIENTBOID,string vBranchcode, string vFamilyFromcode, string vFamilyTocode, string vGroupcode,string vHOLDINGTYPE, string vUDSClients,bool vIsBranch , string vFinancialyear ,string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Holds a copy of the finished SQL so the catch block can report it. It stays empty
            // until just before execution, so a failure while building the query reports an empty
            // query.
            StringBuilder lcQueryOriginal = new StringBuilder();
            string lcQueryFinal = string.Empty;
            try
            {
                // Each text filter is placed inside single-quoted SQL literals below, so quotes
                // are doubled first. For example, a branch code of AB'C becomes AB''C and is read
                // by the database as the one value AB'C. A null stays null and is later skipped as
                // an empty filter.
                vFROMCODE = EscapeHoldingSqlText(vFROMCODE);
                vCLIENTBOID = EscapeHoldingSqlText(vCLIENTBOID);
                vBranchcode = EscapeHoldingSqlText(vBranchcode);
                vFamilyFromcode = EscapeHoldingSqlText(vFamilyFromcode);
                vFamilyTocode = EscapeHoldingSqlText(vFamilyTocode);
                vGroupcode = EscapeHoldingSqlText(vGroupcode);
                vFinancialyear = EscapeHoldingSqlText(vFinancialyear);
                vUsername = EscapeHoldingSqlText(vUsername);
                // Turns the comma-separated holding types into a clean numeric list for the "in
                // (...)" condition. An entry that is not a number makes long.Parse throw, which
                // the catch block below reports.
                vHOLDINGTYPE = ToHoldingTypeList(vHOLDINGTYPE);

                    #region AllOrNormal
                    
                        // Most fragments are added with AppendFormat, which adds no line break.
                        // The leading and trailing spaces inside each literal are what keep
                        // keywords from running together. Any literal brace added through
                        // AppendFormat would be read as a format placeholder.
                        StringBuilder loSql = new StringBuilder();

                        // The holdings part is built for both "A" and "E". Its WITH clause also
                        // serves the zero-holding select that "A" adds after the union, because a
                        // WITH clause at the head of a compound query covers every branch of it.
                        if (vZeroHolding == "A" || vZeroHolding == "E")
                        {
                            // tblparam yields the firm's two rate flags, cgetlastclrate and
                            // cgetfacevalue, each defaulting to 'N' when null. Both flags are
                            // passed to the closing-rate functions. Because the holdings select
                            // inner-joins tblparam on nfirmnumber, a firm with no TBLCDSLPARAMETER
                            // row yields no holding rows.
                            loSql.AppendLine("with tblparam as (select nfirmnumber,nvl(TBLCDSLPARAMETER.cgetlastclrate,'N') as cgetlastclrate ,");
                            loSql.AppendFormat("nvl(TBLCDSLPARAMETER.cgetfacevalue,'N') as cgetfacevalue from TBLCDSLPARAMETER where nfirmnumber= {0} ) ", vFirmnumber);
                            // tempbopoahold gives one row per client with cClientPOA set to 'Y'
                            // when the client has a first-holder POA row with Cpoastatus 'N', and
                            // 'N' otherwise. The (+) outer joins keep clients without such a row.
                            // decode maps the missing match to 'N', and max lets any 'Y' win
                            // within the group.
                            loSql.AppendFormat("  , tempbopoahold as                                                      ",string.Empty);
                            loSql.AppendFormat(" (select TBLCDSLCLMAST.nfirmnumber,                                                   ",string.Empty);
                            loSql.AppendFormat("         TBLCDSLCLMAST.cclientboid,                                                   ",string.Empty);
                            loSql.AppendFormat("         max(decode(TBLCDSLBOPOAHOLDER.cclientboid, null, 'N', 'Y')) as cClientPOA    ",string.Empty);
                            loSql.AppendFormat("    from TBLCDSLCLMAST, TBLCDSLBOPOAHOLDER, TBLCDSLCOMPANY                            ",string.Empty);
                            loSql.AppendFormat("   where TBLCDSLCLMAST.cclientboid = TBLCDSLBOPOAHOLDER.cclientboid(+)                ",string.Empty);
                            loSql.AppendFormat("     and TBLCDSLCLMAST.nfirmnumber = TBLCDSLBOPOAHOLDER.nfirmnumber(+)                ",string.Empty);
                            loSql.AppendFormat("     and TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            loSql.AppendFormat("     and TBLCDSLBOPOAHOLDER.nholder(+) = 1                                            ",string.Empty);
                            loSql.AppendFormat("     and TBLCDSLBOPOAHOLDER.Cpoastatus(+) = 'N'                                       ",string.Empty);
                            // This exists test limits tempbopoahold to clients that have at least
                            // one holding row for the firm on vFromdate. The holdings select joins
                            // to it, so only those clients can appear there.
                            loSql.AppendFormat("      and exists                                                                      ",string.Empty);
                            loSql.AppendFormat("   (select 'x'                                                                        ",string.Empty);
                            loSql.AppendFormat("            from TBLCDSLBOHOLDINGNEW                                                  ",string.Empty);
                            loSql.AppendFormat("           where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmnumber);
                            loSql.AppendFormat("             and TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            loSql.AppendFormat("             and TBLCDSLCLMAST.cclientboid = TBLCDSLBOHOLDINGNEW.cclientboid          ",string.Empty);
                            loSql.AppendFormat("             and TBLCDSLCLMAST.nfirmnumber = TBLCDSLBOHOLDINGNEW.nfirmnumber)         ",string.Empty);
                            // The inner join to TBLCDSLCOMPANY drops clients whose firm has no
                            // company row.
                            loSql.AppendFormat("     and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                       ",string.Empty);
                            loSql.AppendFormat("   group by TBLCDSLCLMAST.nfirmnumber, TBLCDSLCLMAST.cclientboid)                     ",string.Empty);
                            // With the new closing rate, the rate is computed once per ISIN in a
                            // CTE and joined in. Without it, dpcdsl.closingrate is called inline
                            // in the select for each row, twice: once for nrate and once for namt.
                            if (vIsNewClosingRate)
                            {
                                // isindetails gathers the distinct ISINs held by the firm on
                                // vFromdate, so newclosingrate runs only for ISINs that actually
                                // appear in the report.
                                loSql.AppendLine("  , isindetails as                                                                         ");
                                loSql.AppendLine("   (select distinct  TBLCDSLBOHOLDINGNEW.cisincode, TBLCDSLBOHOLDINGNEW.nfirmnumber                                  ");
                                loSql.AppendLine("   from TBLCDSLBOHOLDINGNEW                                                       ");
                                loSql.AppendFormat(" where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmnumber);
                                loSql.AppendFormat(" and TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                                loSql.AppendLine("   group by TBLCDSLBOHOLDINGNEW.cisincode, TBLCDSLBOHOLDINGNEW.nfirmnumber),                             ");
                                // tblclosingrate pairs each of those ISINs with the rate from
                                // dpcdsl.newclosingrate for vMARKETDATE and the firm's two flags.
                                // The trailing comma on the isindetails line above is what
                                // separates the two CTEs.
                                loSql.AppendLine("   tblclosingrate as                                                                           ");
                                loSql.AppendLine("   (select isindetails.cisincode,                                                             ");
                                loSql.AppendFormat("         dpcdsl.newclosingrate(isindetails.cisincode, to_date('{0}', 'dd/mm/yyyy'),tblparam.CGETFACEVALUE,tblparam.cgetlastclrate)  ", vMARKETDATE.ToString("dd/MM/yyyy"));
                                loSql.AppendLine("           .getrate() as nclosingrate                                                         ");
                                loSql.AppendLine("   from isindetails,tblparam where isindetails.nfirmnumber=tblparam.nfirmnumber)                                                                       ");
                                // The column list and order here must match the zero-holding
                                // select exactly, because "A" unions the two selects and the final
                                // order by refers to column positions.
                                loSql.AppendLine("select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLHOLDINGTYPE.choldingtypedescription, ");
                                loSql.AppendLine("TBLCDSLBOHOLDINGNEW.cisincode,TBLCDSLISIN.cisinshortname,TBLCDSLBOHOLDINGNEW.csettlementid,TBLCDSLBOHOLDINGNEW.nholdingqty, ");
                                loSql.AppendFormat("tblclosingrate.nclosingrate as nrate, ", vMARKETDATE.ToString("dd/MM/yyyy"));
                                // namt is the summed quantity of the group times the ISIN's rate.
                                // For example, a group with one row of 100 units at a rate of 25.5
                                // gives 2550. Since nholdingqty is itself a group-by column, only
                                // rows that agree on every grouped column add together before the
                                // multiplication.
                                loSql.AppendFormat("sum(nvl(TBLCDSLBOHOLDINGNEW.NHOLDINGQTY,0))*tblclosingrate.nclosingrate  as namt, ", vMARKETDATE.ToString("dd/MM/yyyy"));
                                loSql.AppendLine("tblcdslisinsectype.Csecuritytypedescription,nvl(tblcdslisinliststatus.cisinlisteddescription,' ') as cisinlisteddescription,TBLCDSLCUSTSTATUS.ccustomerstatus as cstatus,TBLCDSLCUSTSUBSTATUS.ccustomerstatus as csubstatus,TBLCDSLCUSTCATEGORY.CCUSTOMERCATEGORY, ");
                                // cClientPOA is wrapped in max because tempbopoahold is not in the
                                // group by. It holds a single row per client, so max returns that
                                // client's flag.
                                loSql.AppendLine("TBLCDSLDPSTATUS.cdpstatusdescription as cclientstatus,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLMAST.cgroupcode,tblcdslcldetails.citpannumber,max(tempbopoahold.cClientPOA) as cClientPOA ");
                                loSql.AppendLine("from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCUSTSTATUS,TBLCDSLCUSTSUBSTATUS,TBLCDSLDPSTATUS,TBLCDSLBOHOLDINGNEW,TBLCDSLISIN,tblcdslisinliststatus,tblcdslisinsectype,TBLCDSLHOLDINGTYPE,tblparam,TBLCDSLCUSTCATEGORY,tblclosingrate,tempbopoahold ");
                                loSql.AppendLine("where TBLCDSLBOHOLDINGNEW.nholdingtype=TBLCDSLHOLDINGTYPE.nholdingtype ");
                                loSql.AppendLine("and TBLCDSLBOHOLDINGNEW.cisincode=TBLCDSLISIN.cisincode ");
                                // Inner join on the rate CTE, so any holding whose ISIN has no
                                // tblclosingrate row is left out of the result.
                                loSql.AppendLine("and TBLCDSLBOHOLDINGNEW.cisincode=tblclosingrate.cisincode ");
                                // TBLCDSLISIN's listing status and security type are outer-joined,
                                // so holdings still appear when those lookups are missing. The
                                // listing description then falls back to a single space through
                                // nvl in the select.
                                loSql.AppendLine("and TBLCDSLISIN.cisinunlisted= tblcdslisinliststatus.cisinlistedstatus(+) ");
                                loSql.AppendLine(" and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+) ");
                                loSql.AppendLine("and  TBLCDSLBOHOLDINGNEW.nfirmnumber=tblparam.nfirmnumber ");
                                loSql.AppendLine("and  TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                                loSql.AppendLine("and  TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLMAST.cclientboid ");
                                loSql.AppendLine("and  TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                                loSql.AppendLine("and  TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                                // The DP status join is inner, so a client whose cclientstatus has
                                // no TBLCDSLDPSTATUS row is excluded. The customer status and
                                // sub-status lookups that follow are outer joins and may come back
                                // null.
                                loSql.AppendLine("and  TBLCDSLCLMAST.cclientstatus=TBLCDSLDPSTATUS.cdpstatus ");
                                loSql.AppendLine("and  TBLCDSLCLDETAILS.ncustomerstatuscode=TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                                loSql.AppendLine("and  TBLCDSLCLDETAILS.ncustomerstatuscode=TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode(+) ");
                                loSql.AppendLine("and  TBLCDSLCLDETAILS.nbosubstatus=TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode(+) ");
                                loSql.AppendLine("and  TBLCDSLCLDETAILS.ncustomerproductno=TBLCDSLCUSTSUBSTATUS.ncustomerproductno(+) ");
                                // The customer category join is inner, so a client detail row
                                // needs a matching category to be reported.
                                loSql.AppendLine("and  TBLCDSLCLDETAILS.NCUSTOMERCATEGORYCODE = TBLCDSLCUSTCATEGORY.NCUSTOMERCATEGORYCODE ");
                                loSql.AppendLine("and  TBLCDSLCLMAST.nfirmnumber=tempbopoahold.nfirmnumber ");
                                loSql.AppendLine("and  TBLCDSLCLMAST.cclientboid=tempbopoahold.cclientboid ");
                                // vHOLDINGTYPE has already been normalized to digits and commas,
                                // for example "1,3", which yields "in (1,3)".
                                loSql.AppendLine(string.Format(" and TBLCDSLBOHOLDINGNEW.nholdingtype in ({0}) ", vHOLDINGTYPE));
                                loSql.AppendLine(string.Format(" and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                                // vFROMCODE filters on ISIN code. It applies only to the holdings
                                // select, because zero-holding rows carry no ISIN.
                                if (!string.IsNullOrWhiteSpace(vFROMCODE))
                                    loSql.AppendLine(string.Format(" and TBLCDSLBOHOLDINGNEW.cisincode = '{0}' ", vFROMCODE));
                                if (!string.IsNullOrWhiteSpace(vCLIENTBOID))
                                    loSql.AppendLine(string.Format(" and TBLCDSLBOHOLDINGNEW.cclientboid = '{0}' ", vCLIENTBOID));
                                if (!string.IsNullOrWhiteSpace(vBranchcode))
                                    loSql.AppendLine(string.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}' ", vBranchcode));
                                // The family-code range is applied only when both bounds are
                                // given. With only one bound there is no family filter at all. The
                                // comparison is on the stored text, so codes are ordered as
                                // strings.
                                if (!string.IsNullOrWhiteSpace(vFamilyFromcode) && !string.IsNullOrWhiteSpace(vFamilyTocode))
                                    loSql.AppendLine(string.Format(" and (TBLCDSLCLMAST.cfamilycode >= '{0}' and TBLCDSLCLMAST.cfamilycode <= '{1}') ", vFamilyFromcode, vFamilyTocode));
                                if (!string.IsNullOrWhiteSpace(vGroupcode))
                                    loSql.AppendLine(string.Format(" and TBLCDSLCLMAST.cgroupcode = '{0}' ", vGroupcode));
                                // BuildSqlTextList turns vUDSClients into the text placed right
                                // after "in", and the result must be a parenthesized list for the
                                // SQL to parse.
                                if (!string.IsNullOrWhiteSpace(vUDSClients))
                                    loSql.AppendLine(string.Format(" and TBLCDSLCLMAST.cclientboid in {0}   ", BuildSqlTextList(vUDSClients)));
                                // Limits clients to branches linked to vUsername, drawn from two
                                // sources joined by a union: tblCdslInetuser rows for the
                                // financial year and firm, and TBLCDSLIESUBBRANCH rows for the
                                // firm with Callowdplogin 'Y'.
                                if (vIsBranch)
                                {
                                    // The subquery's closing parenthesis is on the next fragment,
                                    // so these two appends must stay together.
                                    loSql.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear,vFirmnumber, vUsername);
                                    loSql.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, vUsername);

                                }

                                // Every non-aggregated select column must be listed here.
                                // tblclosingrate.nclosingrate appears only in this branch, because
                                // it is a plain column here rather than a function call.
                                loSql.AppendLine(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLHOLDINGTYPE.choldingtypedescription, ");
                                loSql.AppendLine(" TBLCDSLBOHOLDINGNEW.cisincode,TBLCDSLISIN.cisinshortname,TBLCDSLBOHOLDINGNEW.csettlementid,TBLCDSLBOHOLDINGNEW.nholdingqty,tblcdslisinsectype.Csecuritytypedescription,tblcdslisinliststatus.cisinlisteddescription,TBLCDSLCUSTSTATUS.ccustomerstatus  , ");
                                loSql.AppendLine(" TBLCDSLCUSTSUBSTATUS.ccustomerstatus,TBLCDSLCUSTCATEGORY.CCUSTOMERCATEGORY,TBLCDSLDPSTATUS.cdpstatusdescription  ,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLMAST.cgroupcode,tblcdslcldetails.citpannumber, tblparam.CGETFACEVALUE, tblparam.cgetlastclrate,tblclosingrate.nclosingrate ");
                        
                            }
                            else
                            {
                        
                                loSql.AppendLine("select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLHOLDINGTYPE.choldingtypedescription, ");
                                loSql.AppendLine("TBLCDSLBOHOLDINGNEW.cisincode,TBLCDSLISIN.cisinshortname,TBLCDSLBOHOLDINGNEW.csettlementid,TBLCDSLBOHOLDINGNEW.nholdingqty, ");
                                // nrate is computed per row from the row's ISIN, vMARKETDATE and
                                // the firm's flags. tblparam's flags are in the group by so they
                                // can be used here.
                                loSql.AppendFormat("dpcdsl.closingrate(TBLCDSLBOHOLDINGNEW.cisincode,to_date('{0}','dd/mm/yyyy'),tblparam.CGETFACEVALUE,tblparam.cgetlastclrate).getrate() as nrate, ", vMARKETDATE.ToString("dd/MM/yyyy"));
                                // The same closing-rate call is repeated for namt, giving summed
                                // quantity times rate, as in the new-rate branch.
                                loSql.AppendFormat("sum(nvl(TBLCDSLBOHOLDINGNEW.NHOLDINGQTY,0))*dpcdsl.closingrate(TBLCDSLBOHOLDINGNEW.cisincode,to_date('{0}','dd/mm/yyyy'),tblparam.CGETFACEVALUE,tblparam.cgetlastclrate).getrate()  as namt, ", vMARKETDATE.ToString("dd/MM/yyyy"));
                                loSql.AppendLine("tblcdslisinsectype.Csecuritytypedescription,nvl(tblcdslisinliststatus.cisinlisteddescription,' ') as cisinlisteddescription,TBLCDSLCUSTSTATUS.ccustomerstatus as cstatus,TBLCDSLCUSTSUBSTATUS.ccustomerstatus as csubstatus,TBLCDSLCUSTCATEGORY.CCUSTOMERCATEGORY, ");
                                loSql.AppendLine("TBLCDSLDPSTATUS.cdpstatusdescription as cclientstatus,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLMAST.cgroupcode ,tblcdslcldetails.citpannumber,max(tempbopoahold.cClientPOA) as cClientPOA ");
                                // Same join structure as the new-rate branch, without
                                // tblclosingrate, so holdings here do not depend on a precomputed
                                // rate row.
                                loSql.AppendLine("from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCUSTSTATUS,TBLCDSLCUSTSUBSTATUS,TBLCDSLDPSTATUS,TBLCDSLBOHOLDINGNEW,TBLCDSLISIN,tblcdslisinliststatus,tblcdslisinsectype,TBLCDSLHOLDINGTYPE,tblparam,TBLCDSLCUSTCATEGORY,tempbopoahold ");
                                loSql.AppendLine("where TBLCDSLBOHOLDINGNEW.nholdingtype=TBLCDSLHOLDINGTYPE.nholdingtype ");
                                loSql.AppendLine("and TBLCDSLBOHOLDINGNEW.cisincode=TBLCDSLISIN.cisincode ");
                                loSql.AppendLine("and TBLCDSLISIN.cisinunlisted= tblcdslisinliststatus.cisinlistedstatus(+) ");
                                loSql.AppendLine(" and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+) ");
                                loSql.AppendLine("and  TBLCDSLBOHOLDINGNEW.nfirmnumber=tblparam.nfirmnumber ");
                                loSql.AppendLine("and  TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                                loSql.AppendLine("and  TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLMAST.cclientboid ");
                                loSql.AppendLine("and  TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                                loSql.AppendLine("and  TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                                loSql.AppendLine("and  TBLCDSLCLMAST.cclientstatus=TBLCDSLDPSTATUS.cdpstatus ");
                                loSql.AppendLine("and  TBLCDSLCLDETAILS.ncustomerstatuscode=TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                                loSql.AppendLine("and  TBLCDSLCLDETAILS.ncustomerstatuscode=TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode(+) ");
                                loSql.AppendLine("and  TBLCDSLCLDETAILS.nbosubstatus=TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode(+) ");
                                loSql.AppendLine("and  TBLCDSLCLDETAILS.ncustomerproductno=TBLCDSLCUSTSUBSTATUS.ncustomerproductno(+) ");
                                loSql.AppendLine("and  TBLCDSLCLDETAILS.NCUSTOMERCATEGORYCODE = TBLCDSLCUSTCATEGORY.NCUSTOMERCATEGORYCODE ");
                                loSql.AppendLine("and  TBLCDSLCLMAST.nfirmnumber=tempbopoahold.nfirmnumber ");
                                loSql.AppendLine("and  TBLCDSLCLMAST.cclientboid=tempbopoahold.cclientboid ");
                                loSql.AppendLine(string.Format(" and TBLCDSLBOHOLDINGNEW.nholdingtype in ({0}) ", vHOLDINGTYPE));
                                loSql.AppendLine(string.Format(" and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy")));
                                if (!string.IsNullOrWhiteSpace(vFROMCODE))
                                    loSql.AppendLine(string.Format(" and TBLCDSLBOHOLDINGNEW.cisincode = '{0}' ", vFROMCODE));
                                if (!string.IsNullOrWhiteSpace(vCLIENTBOID))
                                    loSql.AppendLine(string.Format(" and TBLCDSLBOHOLDINGNEW.cclientboid = '{0}' ", vCLIENTBOID));
                                if (!string.IsNullOrWhiteSpace(vBranchcode))
                                    loSql.AppendLine(string.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}' ", vBranchcode));
                                if (!string.IsNullOrWhiteSpace(vFamilyFromcode) && !string.IsNullOrWhiteSpace(vFamilyTocode))
                                    loSql.AppendLine(string.Format(" and (TBLCDSLCLMAST.cfamilycode >= '{0}' and TBLCDSLCLMAST.cfamilycode <= '{1}') ", vFamilyFromcode, vFamilyTocode));
                                if (!string.IsNullOrWhiteSpace(vGroupcode))
                                    loSql.AppendLine(string.Format(" and TBLCDSLCLMAST.cgroupcode = '{0}' ", vGroupcode));
                                if (!string.IsNullOrWhiteSpace(vUDSClients))
                                    loSql.AppendLine(string.Format(" and TBLCDSLCLMAST.cclientboid in  {0} ", BuildSqlTextList(vUDSClients)));
                                if (vIsBranch)
                                    {
                                        loSql.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear,vFirmnumber, vUsername);
                                        loSql.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, vUsername);

                                    }
                                // Matches the new-rate group by except for the rate column, which
                                // is not a plain column in this branch.
                                loSql.AppendLine(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLHOLDINGTYPE.choldingtypedescription, ");
                                loSql.AppendLine(" TBLCDSLBOHOLDINGNEW.cisincode,TBLCDSLISIN.cisinshortname,TBLCDSLBOHOLDINGNEW.csettlementid,TBLCDSLBOHOLDINGNEW.nholdingqty,tblcdslisinsectype.Csecuritytypedescription,tblcdslisinliststatus.cisinlisteddescription,TBLCDSLCUSTSTATUS.ccustomerstatus  , ");
                                loSql.AppendLine(" TBLCDSLCUSTSUBSTATUS.ccustomerstatus,TBLCDSLCUSTCATEGORY.CCUSTOMERCATEGORY,TBLCDSLDPSTATUS.cdpstatusdescription  ,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLMAST.cgroupcode,tblcdslcldetails.citpannumber, tblparam.CGETFACEVALUE, tblparam.cgetlastclrate ");
                        
                            }
                        }
                        // The zero-holding select is added for "A" and "Z". For "A" it follows a
                        // union. For "Z" it needs its own WITH clause, because no holdings part
                        // was written.
                        if (vZeroHolding == "A" || vZeroHolding == "Z")
                        {
                            if (vZeroHolding == "A")
                            {
                                // union also removes any duplicate rows across the two selects.
                                loSql.AppendLine(" union ");
                            }
                            if (vZeroHolding == "Z")
                            {
                                 // For "Z", tempbopoahold is rebuilt with "not exists", so it
                                 // holds only clients with no holding row on vFromdate. The POA
                                 // flag logic is the same as above.
                                 loSql.AppendLine("with  tempbopoahold as                                                      ");
                                    loSql.AppendFormat(" (select TBLCDSLCLMAST.nfirmnumber,                                                   ",string.Empty);
                                    loSql.AppendFormat("         TBLCDSLCLMAST.cclientboid,                                                   ",string.Empty);
                                    loSql.AppendFormat("         max(decode(TBLCDSLBOPOAHOLDER.cclientboid, null, 'N', 'Y')) as cClientPOA    ",string.Empty);
                                    loSql.AppendFormat("    from TBLCDSLCLMAST, TBLCDSLBOPOAHOLDER, TBLCDSLCOMPANY                            ",string.Empty);
                                    loSql.AppendFormat("   where TBLCDSLCLMAST.cclientboid = TBLCDSLBOPOAHOLDER.cclientboid(+)                ",string.Empty);
                                    loSql.AppendFormat("     and TBLCDSLCLMAST.nfirmnumber = TBLCDSLBOPOAHOLDER.nfirmnumber(+)                ",string.Empty);
                                    loSql.AppendFormat("     and TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                                    loSql.AppendFormat("     and TBLCDSLBOPOAHOLDER.nholder(+) = 1                                            ",string.Empty);
                                    loSql.AppendFormat("     and TBLCDSLBOPOAHOLDER.Cpoastatus(+) = 'N'                                       ",string.Empty);
                                    loSql.AppendFormat("      and not exists                                                                      ",string.Empty);
                                    loSql.AppendFormat("   (select 'x'                                                                        ",string.Empty);
                                    loSql.AppendFormat("            from TBLCDSLBOHOLDINGNEW                                                  ",string.Empty);
                                    loSql.AppendFormat("           where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmnumber);
                                    loSql.AppendFormat("             and TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                                    loSql.AppendFormat("             and TBLCDSLCLMAST.cclientboid = TBLCDSLBOHOLDINGNEW.cclientboid          ",string.Empty);
                                    loSql.AppendFormat("             and TBLCDSLCLMAST.nfirmnumber = TBLCDSLBOHOLDINGNEW.nfirmnumber)         ",string.Empty);
                                    loSql.AppendFormat("     and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                       ",string.Empty);
                                    loSql.AppendFormat("   group by TBLCDSLCLMAST.nfirmnumber, TBLCDSLCLMAST.cclientboid)                     ",string.Empty);
                           }

                            // Fills the holding columns with constants: 'No Holding ' as the type,
                            // blanks for text, and zero for quantity, rate and amount. This keeps
                            // the column count and order aligned with the holdings select for the
                            // union.
                            loSql.AppendLine("select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,'No Holding ' as choldingtypedescription, ");
                                loSql.AppendLine("' ' as cisincode,' ' as cisinshortname,' ' as csettlementid,0 as nholdingqty, ");
                                // The date argument is unused here because the format string has
                                // no placeholder. The rate and amount are literal zeros.
                                loSql.AppendFormat("0 as nrate, ", vMARKETDATE.ToString("dd/MM/yyyy"));
                                loSql.AppendFormat("0  as namt, ", vMARKETDATE.ToString("dd/MM/yyyy"));
                                loSql.AppendLine("   ' ' as Csecuritytypedescription, ' ' as cisinlisteddescription,TBLCDSLCUSTSTATUS.ccustomerstatus as cstatus,TBLCDSLCUSTSUBSTATUS.ccustomerstatus as csubstatus,TBLCDSLCUSTCATEGORY.CCUSTOMERCATEGORY, ");
                                // The POA table is outer-joined, so a client missing from
                                // tempbopoahold still appears, and nvl reports 'N' for it.
                                loSql.AppendLine("TBLCDSLDPSTATUS.cdpstatusdescription as cclientstatus,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLMAST.cgroupcode,tblcdslcldetails.citpannumber , nvl(tempbopoahold.cClientPOA,'N')  as cClientPOA ");
                                loSql.AppendLine("from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCUSTSTATUS,TBLCDSLCUSTSUBSTATUS,TBLCDSLDPSTATUS,TBLCDSLCUSTCATEGORY ,tempbopoahold ");
                                 // This select starts from client master rows of the firm rather
                                 // than from holdings, so its firm condition is written directly
                                 // on TBLCDSLCLMAST.
                                 loSql.AppendFormat("where  TBLCDSLCLMAST.nfirmnumber= {0}   ",vFirmnumber);
                                loSql.AppendLine("and  TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                                loSql.AppendLine("and  TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                                loSql.AppendLine("and  TBLCDSLCLMAST.cclientstatus=TBLCDSLDPSTATUS.cdpstatus ");
                                loSql.AppendLine("and  TBLCDSLCLDETAILS.ncustomerstatuscode=TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                                loSql.AppendLine("and  TBLCDSLCLDETAILS.ncustomerstatuscode=TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode(+) ");
                                loSql.AppendLine("and  TBLCDSLCLDETAILS.nbosubstatus=TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode(+) ");
                                loSql.AppendLine("and  TBLCDSLCLDETAILS.ncustomerproductno=TBLCDSLCUSTSUBSTATUS.ncustomerproductno(+) ");
                                loSql.AppendLine("and  TBLCDSLCLDETAILS.NCUSTOMERCATEGORYCODE = TBLCDSLCUSTCATEGORY.NCUSTOMERCATEGORYCODE ");
                                loSql.AppendLine("and  TBLCDSLCLMAST.nfirmnumber=tempbopoahold.nfirmnumber(+) ");
                                loSql.AppendLine("and  TBLCDSLCLMAST.cclientboid=tempbopoahold.cclientboid(+) ");
                                // Leaves out client rows whose BO id equals their own
                                // cdpinternalreferenceno.
                                loSql.AppendLine("and  TBLCDSLCLMAST.cclientboid<>TBLCDSLCLMAST.cdpinternalreferenceno ");
                         
                                // Keeps only clients with no holding row at all for the firm on
                                // vFromdate, whatever the holding type. So the holding-type and
                                // ISIN filters do not apply to this part.
                                loSql.AppendLine(string.Format(" and not exists (select 'x' from TBLCDSLBOHOLDINGNEW  where TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOHOLDINGNEW.nfirmnumber and  TBLCDSLCLMAST.cclientboid=TBLCDSLBOHOLDINGNEW.cclientboid and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}','dd/mm/yyyy') ) ", vFromdate.ToString("dd/MM/yyyy")));

                                if (!string.IsNullOrWhiteSpace(vCLIENTBOID))
                                    loSql.AppendLine(string.Format(" and TBLCDSLCLMAST.cclientboid = '{0}' ", vCLIENTBOID));
                                if (!string.IsNullOrWhiteSpace(vBranchcode))
                                    loSql.AppendLine(string.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}' ", vBranchcode));
                                if (!string.IsNullOrWhiteSpace(vFamilyFromcode) && !string.IsNullOrWhiteSpace(vFamilyTocode))
                                    loSql.AppendLine(string.Format(" and (TBLCDSLCLMAST.cfamilycode >= '{0}' and TBLCDSLCLMAST.cfamilycode <= '{1}') ", vFamilyFromcode, vFamilyTocode));
                                if (!string.IsNullOrWhiteSpace(vGroupcode))
                                    loSql.AppendLine(string.Format(" and TBLCDSLCLMAST.cgroupcode = '{0}' ", vGroupcode));
                                if (!string.IsNullOrWhiteSpace(vUDSClients))
                                    loSql.AppendLine(string.Format(" and TBLCDSLCLMAST.cclientboid in  {0}  ", BuildSqlTextList(vUDSClients)));
                                // Same branch restriction as in the holdings select. In "A" mode
                                // it is applied to both parts of the union, so the two stay
                                // consistent.
                                if (vIsBranch)
                                    {
                                        loSql.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear,vFirmnumber, vUsername);
                                        loSql.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, vUsername);

                                    }
                        }

                        // Orders by column position: 4 is the holding type description, 2 the
                        // client BO id, and 5 the ISIN. For example, rows typed 'Beneficiary' come
                        // before 'No Holding ' rows, and within a type they are grouped by client
                        // and then ISIN. The positions must follow any change to the select lists.
                        loSql.AppendFormat(" order by   4,2,5   ", string.Empty);
                        // The query runner takes a list of query and table-name pairs. Only one
                        // entry, TblMain, is sent here.
                        List<lcQueryList> loQuerylist = new List<lcQueryList>();
                        lcQueryList lorow;
                        lorow = default(lcQueryList);
                        lorow.lcQuery = loSql.ToString();
                        lorow.lcTableName = "TblMain";
                        loQuerylist.Add(lorow);
                        // Saved only now, so the catch block can show the query once it is fully
                        // built.
                        lcQueryOriginal.Append(loSql.ToString());
                        // Runs the query list. The result is read back through loDataSet on
                        // return.
                        ExecuteQueryUsingThread(loQuerylist);
                        // "OK" is the success marker written to the ref message. With
                        // lbReturnError the executed SQL is appended after a line break.
                        lcErrorMessage = "OK";
                        if (lbReturnError)
                        {
                            lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loSql.ToString() + Environment.NewLine;
                        }
                    #endregion
               
                
                // loDataSet is not declared in this method. The value returned is whatever the
                // class holds after ExecuteQueryUsingThread has run.
                return loDataSet;
            }
            catch (Exception ex)
            {
                // The ref message receives the stack trace, and with lbReturnError also the saved
                // query. The exception is then rethrown with its original stack, so the caller
                // gets both the message and the exception.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQueryOriginal.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal. For
        /// example, O'NEIL becomes O''NEIL. Null is returned as null.
        /// </summary>
        private static string EscapeHoldingSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Splits on commas, trims each entry and reprints it as a long. For example, " 1, 03 ,2"
        /// becomes "1,3,2". Null or whitespace input is returned as is. Any empty or non-numeric
        /// entry, such as "1,,2" or "1,a", makes long.Parse throw.
        /// </summary>
        private static string ToHoldingTypeList(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? value : string.Join(",", value.Split(',').Select(s => long.Parse(s.Trim()).ToString()));
        }
    }
}
