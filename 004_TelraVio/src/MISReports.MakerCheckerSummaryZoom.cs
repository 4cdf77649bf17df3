/*
 * Builds and runs one Oracle query for a maker-checker drill-down, choosing the source table from
 * vFiletype: 4 reads TBLCDSLINTERDEPOSITORY, 5 reads TBLCDSLOFFMARKET, and 3 and 10 read
 * TBLCDSLONMARKET filtered to that file type. Every branch has the same three parts. A clparameter
 * CTE holds the firm's rate flags, a tblclosingrate CTE prices each distinct issue date and ISIN
 * at the single date vClosingdate, and a main select adds client name, ISIN short name, exchange
 * label and market description and values quantity at that rate. All branches return the same
 * column names in the same order, so a caller can bind any file type to one layout. Errors are
 * written into lcErrorMessage and then rethrown.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {

        /// <summary>
        /// The three DateTime arguments are rendered with ToString("dd/MM/yyyy") and parsed by
        /// to_date, so any time-of-day part is dropped. vFromdate and vTodate bound ddateofissue
        /// inclusively, while vClosingdate only sets the pricing date.
        /// </summary>
        public DataTable GetDataForSummaryMakercheckerZoom(long vFirmnumber, DateTime vFromdate, DateTime vTodate,
                                      long vFiletype, DateTime vClosingdate, int vExchangeId,
                                      ref string lcErrorMessage, bool lbReturnError=false)
        {

            // Declared before the try so the catch can still include the query text in the error
            // message.
            StringBuilder lcSelectQry = null;
            try
            {
                lcSelectQry = new StringBuilder();

                // The four if blocks are not chained with else, but they test distinct values, so
                // at most one of them appends. Any other vFiletype leaves the builder empty, and
                // that empty text is what gets executed.
                if (vFiletype == 4)
                {

                    // Unlike the get…Details methods in this class, the flags come from the
                    // parameter row of vFirmnumber itself. If that firm has no parameter row,
                    // clparameter is empty, the cross join below yields no rates, and every
                    // nclosingrate falls back to 0.
                    lcSelectQry.AppendLine("with clparameter as												  ");
                    lcSelectQry.AppendLine(" (select nvl(TBLCDSLPARAMETER.cgetfacevalue, 'Y') as cgetfacevalue,				  ");
                    lcSelectQry.AppendLine("         nvl(TBLCDSLPARAMETER.cgetlastclrate, 'Y') as cgetlastclrate,			  ");
                    lcSelectQry.AppendLine("         trunc(TBLCDSLPARAMETER.dlastclosingdate) as dlastclosingdate			  ");
                    lcSelectQry.AppendLine("    from TBLCDSLPARAMETER													  ");
                    // AppendFormat writes no line break, so this fragment joins the next appended
                    // line; the ")," and the leading or trailing spaces of the fragments keep the
                    // SQL tokens apart.
                    lcSelectQry.AppendFormat("    where TBLCDSLPARAMETER.nfirmnumber = {0} ),", vFirmnumber);
                    lcSelectQry.AppendLine("tblclosingrate as														  ");
                    lcSelectQry.AppendLine(" (select TBLCDSLISINdetails.ddateofissue, TBLCDSLISINdetails.cisincode, TBLCDSLISINdetails.cisinshortname,");
                    // Every ISIN is priced at vClosingdate rather than at its issue date, so an
                    // ISIN issued on several days in the range gets the same rate on each; the
                    // issue date in this CTE only serves the join back to the rows.
                    lcSelectQry.AppendFormat("         dpcdsl.newclosingrate(TBLCDSLISINdetails.cisincode, to_date('{0}','dd/mm/yyyy'), clparameter.cgetfacevalue, clparameter.cgetlastclrate)	"
                                  , vClosingdate.ToString("dd/MM/yyyy"));
                    lcSelectQry.AppendLine("         .getrate() as nclosingrate												  ");
                    // The inner query keeps distinct issue date, ISIN and short name only from
                    // rows that have a checker, file type 4, a positive serial number, are not
                    // rejected and fall in the range. The main select does not repeat the first
                    // four filters, so rows that fail them are still listed, with a closing rate
                    // of 0.
                    lcSelectQry.AppendLine("    from clparameter,(select distinct TBLCDSLINTERDEPOSITORY.ddateofissue,	  ");
                    lcSelectQry.AppendLine("             TBLCDSLINTERDEPOSITORY.cisincode, TBLCDSLISIN.cisinshortname			  ");
                    lcSelectQry.AppendLine("             from TBLCDSLINTERDEPOSITORY, TBLCDSLISIN								  ");
                    lcSelectQry.AppendFormat("             where TBLCDSLINTERDEPOSITORY.nfirmnumber = {0}", vFirmnumber);
                    // Besides the all-space value, != also drops rows whose cchecker is null,
                    // because a comparison with null is never true.
                    lcSelectQry.AppendLine("              and TBLCDSLINTERDEPOSITORY.cchecker != '      '					  ");
                    lcSelectQry.AppendLine("              and TBLCDSLINTERDEPOSITORY.nfiletype = 4								  ");
                    lcSelectQry.AppendLine("              and TBLCDSLINTERDEPOSITORY.nserialno > 0								  ");
                    lcSelectQry.AppendLine("              and TBLCDSLINTERDEPOSITORY.crejected != 'Y'							  ");
                    lcSelectQry.AppendLine("              and TBLCDSLINTERDEPOSITORY.cisincode = TBLCDSLISIN.cisincode			  ");
                    lcSelectQry.AppendFormat( "    and TBLCDSLINTERDEPOSITORY.ddateofissue >= to_date('{0}','dd/mm/yyyy')    ",vFromdate.ToString("dd/MM/yyyy"));
                    lcSelectQry.AppendFormat("    and TBLCDSLINTERDEPOSITORY.ddateofissue <= TO_DATE('{0}','DD/MM/YYYY')    ",vTodate.ToString("dd/MM/yyyy"));
                    lcSelectQry.AppendLine("            order by TBLCDSLINTERDEPOSITORY.ddateofissue) TBLCDSLISINdetails)			 ");
                    lcSelectQry.AppendLine("select TBLCDSLINTERDEPOSITORY.ddateofissue as ddateofissue,						 ");
                    // The slip number and serial number are concatenated as text, so slip 'AB12'
                    // with serial 7 gives 'AB127'.
                    lcSelectQry.AppendLine("       TBLCDSLINTERDEPOSITORY.cslipno || TBLCDSLINTERDEPOSITORY.nserialno as cserialno,");
                    lcSelectQry.AppendLine("       TBLCDSLINTERDEPOSITORY.cclientboid as cclientboid, TBLCDSLCLMAST.cclientname as cclientname,");
                    lcSelectQry.AppendLine("       TBLCDSLINTERDEPOSITORY.cisincode as cisincode, TBLCDSLISIN.cisinshortname as cisinshortname,	");
                    // Exchange id 11 is shown as 'BSE' and 12 as 'NSE'; any other value, including
                    // null, is shown as 'OTHER'.
                    lcSelectQry.AppendLine("       decode(TBLCDSLINTERDEPOSITORY.nexchangeid, 11, 'BSE', 12, 'NSE', 'OTHER') as cexchangeid,	");
                    lcSelectQry.AppendLine("       TBLCDSLMARKETtype.cmarkettypedesc as cmarkettypedesc,									");
                    lcSelectQry.AppendLine("       TBLCDSLINTERDEPOSITORY.csettlementtype as csettlementtype,								");
                    lcSelectQry.AppendLine("       TBLCDSLINTERDEPOSITORY.ccounterboid as ccounterboid,									");
                    lcSelectQry.AppendLine("       TBLCDSLINTERDEPOSITORY.ccounterdpid as ccounterdpid,									");
                    // nvl turns a missing quantity or rate into 0, so a row with quantity 200 and
                    // no rate row gets nclosingrate 0 and namt 0, while a rate of 12.5 would give
                    // 2500.
                    lcSelectQry.AppendLine("       nvl(TBLCDSLINTERDEPOSITORY.nquantity, 0) as nquantity,								");
                    lcSelectQry.AppendLine("       nvl(tblclosingrate.nclosingrate, 0) as nclosingrate,									");
                    lcSelectQry.AppendLine("       (nvl(TBLCDSLINTERDEPOSITORY.nquantity, 0) * nvl(tblclosingrate.nclosingrate, 0)) as namt,");
                    lcSelectQry.AppendLine("       TBLCDSLINTERDEPOSITORY.cmaker as cmaker, TBLCDSLINTERDEPOSITORY.cchecker as cchecker,	");
                    lcSelectQry.AppendLine("       TBLCDSLINTERDEPOSITORY.crechecker as crechecker, TBLCDSLINTERDEPOSITORY.creverify as creverify,	");
                    lcSelectQry.AppendLine("       TBLCDSLINTERDEPOSITORY.nentrymethod as nentrymethod,										");
                    // nqtysum and nvalsum repeat nquantity and namt for each row; the query does
                    // no grouping, so any totals are left to the consumer.
                    lcSelectQry.AppendLine("       nvl(TBLCDSLINTERDEPOSITORY.nquantity, 0) as nqtysum,										");
                    lcSelectQry.AppendLine("       nvl(TBLCDSLINTERDEPOSITORY.nquantity, 0) * nvl(tblclosingrate.nclosingrate, 0) as nvalsum,	");
                    // cearlypay is a constant single-space column in every branch, so all four
                    // result layouts match.
                    lcSelectQry.AppendLine("       ' ' as cearlypay																			");
                    // The client master and ISIN master are inner-joined, so a row with no
                    // matching client or ISIN entry is dropped; market type and closing rate are
                    // outer-joined and only add nulls.
                    lcSelectQry.AppendLine("  from TBLCDSLINTERDEPOSITORY, TBLCDSLCLMAST, TBLCDSLISIN, TBLCDSLMARKETtype, tblclosingrate		");
                    lcSelectQry.AppendFormat("  where TBLCDSLINTERDEPOSITORY.nfirmnumber = {0}", vFirmnumber);
                    lcSelectQry.AppendFormat("    and TBLCDSLINTERDEPOSITORY.ddateofissue >= to_date('{0}','dd/mm/yyyy')    ", vFromdate.ToString("dd/MM/yyyy"));
                    lcSelectQry.AppendFormat("    and TBLCDSLINTERDEPOSITORY.ddateofissue <= TO_DATE('{0}','DD/MM/YYYY')    ", vTodate.ToString("dd/MM/yyyy"));
                    lcSelectQry.AppendLine("   and TBLCDSLINTERDEPOSITORY.cclientboid = TBLCDSLCLMAST.cclientboid					");
                    lcSelectQry.AppendLine("   and TBLCDSLINTERDEPOSITORY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber					");
                    lcSelectQry.AppendLine("   and TBLCDSLINTERDEPOSITORY.cisincode = TBLCDSLISIN.cisincode							");
                    // Market type is matched on three columns: exchange id, file type and market
                    // code. When any of them has no match, cmarkettypedesc is null while the row
                    // is kept.
                    lcSelectQry.AppendLine("   and TBLCDSLINTERDEPOSITORY.nexchangeid = TBLCDSLMARKETtype.nexchangecode(+)			");
                    lcSelectQry.AppendLine("   and TBLCDSLINTERDEPOSITORY.nfiletype = TBLCDSLMARKETtype.nfiletype(+)					");
                    lcSelectQry.AppendLine("   and TBLCDSLINTERDEPOSITORY.cmarkettype = TBLCDSLMARKETtype.cmarketcode(+)				");
                    // The rate row is matched on both ISIN and issue date, the same key the
                    // tblclosingrate CTE was built on.
                    lcSelectQry.AppendLine("   and TBLCDSLINTERDEPOSITORY.cisincode = tblclosingrate.cisincode(+)					");
                    lcSelectQry.AppendLine("   and TBLCDSLINTERDEPOSITORY.ddateofissue = tblclosingrate.ddateofissue(+)				");
                    lcSelectQry.AppendLine("   and TBLCDSLINTERDEPOSITORY.nfiletype = 4											");
                    // Ordinal sort on ddateofissue and then cserialno. cserialno is text, so
                    // 'AB1210' sorts before 'AB129' because '1' comes before '9'.
                    lcSelectQry.AppendLine(" order by 1, 2																			");
                }
                // Mirrors the file type 4 branch, but over TBLCDSLOFFMARKET restricted to
                // nfiletype 5, with the same filters, joins, columns and ordering.
                if (vFiletype == 5)
                {
                    lcSelectQry.AppendLine("with clparameter as												  ");
                    lcSelectQry.AppendLine(" (select nvl(TBLCDSLPARAMETER.cgetfacevalue, 'Y') as cgetfacevalue,				  ");
                    lcSelectQry.AppendLine("         nvl(TBLCDSLPARAMETER.cgetlastclrate, 'Y') as cgetlastclrate,			  ");
                    lcSelectQry.AppendLine("         trunc(TBLCDSLPARAMETER.dlastclosingdate) as dlastclosingdate			  ");
                    lcSelectQry.AppendLine("    from TBLCDSLPARAMETER													  ");
                    lcSelectQry.AppendFormat("    where TBLCDSLPARAMETER.nfirmnumber = {0} ),", vFirmnumber);
                    lcSelectQry.AppendLine("tblclosingrate as														  ");
                    lcSelectQry.AppendLine(" (select TBLCDSLISINdetails.ddateofissue, TBLCDSLISINdetails.cisincode, TBLCDSLISINdetails.cisinshortname,");
                    lcSelectQry.AppendFormat("          dpcdsl.newclosingrate(TBLCDSLISINdetails.cisincode, to_date('{0}','dd/mm/yyyy'), clparameter.cgetfacevalue, clparameter.cgetlastclrate)",
                                  vClosingdate.ToString("dd/MM/yyyy"));
                    lcSelectQry.AppendLine("         .getrate() as nclosingrate												  ");
                    lcSelectQry.AppendLine("    from clparameter,														  ");
                    lcSelectQry.AppendLine("         (select distinct TBLCDSLOFFMARKET.ddateofissue, TBLCDSLOFFMARKET.cisincode, TBLCDSLISIN.cisinshortname	");
                    lcSelectQry.AppendLine("             from TBLCDSLOFFMARKET, TBLCDSLISIN										  ");
                    lcSelectQry.AppendFormat("             where TBLCDSLOFFMARKET.nfirmnumber = {0}", vFirmnumber);
                    lcSelectQry.AppendLine("              and TBLCDSLOFFMARKET.cchecker != '      '							  ");
                    lcSelectQry.AppendLine("              and TBLCDSLOFFMARKET.nfiletype = 5									  ");
                    lcSelectQry.AppendLine("              and TBLCDSLOFFMARKET.nserialno > 0									  ");
                    lcSelectQry.AppendLine("              and TBLCDSLOFFMARKET.crejected != 'Y'									  ");
                    lcSelectQry.AppendLine("              and TBLCDSLOFFMARKET.cisincode = TBLCDSLISIN.cisincode				  ");
                    lcSelectQry.AppendFormat("    and TBLCDSLOFFMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy')    ", vFromdate.ToString("dd/MM/yyyy"));
                    lcSelectQry.AppendFormat("    and TBLCDSLOFFMARKET.ddateofissue <= TO_DATE('{0}','DD/MM/YYYY')    ", vTodate.ToString("dd/MM/yyyy"));
                    lcSelectQry.AppendLine("            order by TBLCDSLOFFMARKET.ddateofissue) TBLCDSLISINdetails)			  ");
                    lcSelectQry.AppendLine("select TBLCDSLOFFMARKET.ddateofissue as ddateofissue,							  ");
                    lcSelectQry.AppendLine("       TBLCDSLOFFMARKET.cslipno || TBLCDSLOFFMARKET.nserialno as cserialno,	  ");
                    lcSelectQry.AppendLine("       TBLCDSLOFFMARKET.cclientboid as cclientboid, TBLCDSLCLMAST.cclientname as cclientname,");
                    lcSelectQry.AppendLine("       TBLCDSLOFFMARKET.cisincode as cisincode, TBLCDSLISIN.cisinshortname as cisinshortname,	");
                    lcSelectQry.AppendLine("       decode(TBLCDSLOFFMARKET.nexchangeid, 11, 'BSE', 12, 'NSE', 'OTHER') as cexchangeid,		");
                    lcSelectQry.AppendLine("       TBLCDSLMARKETtype.cmarkettypedesc as cmarkettypedesc,									");
                    lcSelectQry.AppendLine("       TBLCDSLOFFMARKET.csettlementtype as csettlementtype,										");
                    // The counter BO id comes from ccountercdslboid; this table supplies no
                    // counter DP id, so a single space fills that column.
                    lcSelectQry.AppendLine("       TBLCDSLOFFMARKET.ccountercdslboid as ccounterboid, ' ' as ccounterdpid,					");
                    lcSelectQry.AppendLine("       nvl(TBLCDSLOFFMARKET.nquantity, 0) as nquantity,											");
                    lcSelectQry.AppendLine("       nvl(tblclosingrate.nclosingrate, 0) as nclosingrate,										");
                    lcSelectQry.AppendLine("       (nvl(TBLCDSLOFFMARKET.nquantity, 0) * nvl(tblclosingrate.nclosingrate, 0)) as namt,		");
                    lcSelectQry.AppendLine("       TBLCDSLOFFMARKET.cmaker as cmaker, TBLCDSLOFFMARKET.cchecker as cchecker,					");
                    lcSelectQry.AppendLine("       TBLCDSLOFFMARKET.crechecker as crechecker, TBLCDSLOFFMARKET.creverify as creverify,			");
                    lcSelectQry.AppendLine("       TBLCDSLOFFMARKET.nentrymethod as nentrymethod, nvl(TBLCDSLOFFMARKET.nquantity, 0) as nqtysum, ");
                    lcSelectQry.AppendLine("       nvl(TBLCDSLOFFMARKET.nquantity, 0) * nvl(tblclosingrate.nclosingrate, 0) as nvalsum,			");
                    lcSelectQry.AppendLine("       ' ' as cearlypay																		");
                    lcSelectQry.AppendLine("  from TBLCDSLOFFMARKET, TBLCDSLCLMAST, TBLCDSLISIN, TBLCDSLMARKETtype, tblclosingrate				");
                    lcSelectQry.AppendFormat("  where TBLCDSLOFFMARKET.nfirmnumber = {0}", vFirmnumber);
                    lcSelectQry.AppendFormat("    and TBLCDSLOFFMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy')    ", vFromdate.ToString("dd/MM/yyyy"));
                    lcSelectQry.AppendFormat("    and TBLCDSLOFFMARKET.ddateofissue <= TO_DATE('{0}','DD/MM/YYYY')    ", vTodate.ToString("dd/MM/yyyy"));
                    lcSelectQry.AppendLine("   and TBLCDSLOFFMARKET.cclientboid = TBLCDSLCLMAST.cclientboid							");
                    lcSelectQry.AppendLine("   and TBLCDSLOFFMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber							");
                    lcSelectQry.AppendLine("   and TBLCDSLOFFMARKET.cisincode = TBLCDSLISIN.cisincode								");
                    lcSelectQry.AppendLine("   and TBLCDSLOFFMARKET.nexchangeid = TBLCDSLMARKETtype.nexchangecode(+)				");
                    lcSelectQry.AppendLine("   and TBLCDSLOFFMARKET.nfiletype = TBLCDSLMARKETtype.nfiletype(+)						");
                    lcSelectQry.AppendLine("   and TBLCDSLOFFMARKET.cmarkettype = TBLCDSLMARKETtype.cmarketcode(+)					");
                    lcSelectQry.AppendLine("   and TBLCDSLOFFMARKET.cisincode = tblclosingrate.cisincode(+)							");
                    lcSelectQry.AppendLine("   and TBLCDSLOFFMARKET.ddateofissue = tblclosingrate.ddateofissue(+)					");
                    lcSelectQry.AppendLine("   and TBLCDSLOFFMARKET.nfiletype = 5													");
                    lcSelectQry.AppendLine(" order by 1, 2																			");
                }
                // Same structure over TBLCDSLONMARKET with nfiletype 3. Here the ISIN master is
                // outer-joined in the main select, so a row whose ISIN is missing from TBLCDSLISIN
                // is kept with a null short name rather than dropped as in types 4 and 5.
                if (vFiletype == 3)
                {
                    lcSelectQry.AppendLine(" with clparameter as												");
                    lcSelectQry.AppendLine("  (select nvl(TBLCDSLPARAMETER.cgetfacevalue, 'Y') as cgetfacevalue,		");
                    lcSelectQry.AppendLine("          nvl(TBLCDSLPARAMETER.cgetlastclrate, 'Y') as cgetlastclrate,		");
                    lcSelectQry.AppendLine("          trunc(TBLCDSLPARAMETER.dlastclosingdate) as dlastclosingdate		");
                    lcSelectQry.AppendLine("     from TBLCDSLPARAMETER													");
                    lcSelectQry.AppendFormat("    where TBLCDSLPARAMETER.nfirmnumber = {0} ),", vFirmnumber);
                    lcSelectQry.AppendLine(" tblclosingrate as													");
                    lcSelectQry.AppendLine("  (select TBLCDSLISINdetails.ddateofissue, TBLCDSLISINdetails.cisincode, TBLCDSLISINdetails.cisinshortname,");
                    lcSelectQry.AppendFormat("          dpcdsl.newclosingrate(TBLCDSLISINdetails.cisincode, to_date('{0}','dd/mm/yyyy'), clparameter.cgetfacevalue, clparameter.cgetlastclrate)",
                        vClosingdate.ToString("dd/MM/yyyy"));
                    lcSelectQry.AppendLine("          .getrate() as nclosingrate													");
                    lcSelectQry.AppendLine("     from clparameter,(select distinct TBLCDSLONMARKET.ddateofissue, TBLCDSLONMARKET.cisincode, TBLCDSLISIN.cisinshortname		");
                    lcSelectQry.AppendLine("              from TBLCDSLONMARKET, TBLCDSLISIN											");
                    lcSelectQry.AppendFormat("             where TBLCDSLONMARKET.nfirmnumber = {0}", vFirmnumber);
                    lcSelectQry.AppendLine("               and TBLCDSLONMARKET.cchecker != '      '							");
                    lcSelectQry.AppendLine("               and TBLCDSLONMARKET.nfiletype = 3									");
                    lcSelectQry.AppendLine("               and TBLCDSLONMARKET.nserialno > 0									");
                    lcSelectQry.AppendLine("               and TBLCDSLONMARKET.crejected != 'Y'									");
                    lcSelectQry.AppendLine("               and TBLCDSLONMARKET.cisincode = TBLCDSLISIN.cisincode				");
                    lcSelectQry.AppendFormat("    and TBLCDSLONMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy')    ", vFromdate.ToString("dd/MM/yyyy"));
                    lcSelectQry.AppendFormat("    and TBLCDSLONMARKET.ddateofissue <= TO_DATE('{0}','DD/MM/YYYY')    ", vTodate.ToString("dd/MM/yyyy"));
                    lcSelectQry.AppendLine("             order by TBLCDSLONMARKET.ddateofissue) TBLCDSLISINdetails)			");
                    lcSelectQry.AppendLine(" select TBLCDSLONMARKET.ddateofissue as ddateofissue,							");
                    lcSelectQry.AppendLine("        TBLCDSLONMARKET.cslipno || TBLCDSLONMARKET.nserialno as cserialno,		");
                    lcSelectQry.AppendLine("        TBLCDSLONMARKET.cclientboid as cclientboid, TBLCDSLCLMAST.cclientname as cclientname,");
                    lcSelectQry.AppendLine("        TBLCDSLONMARKET.cisincode as cisincode, TBLCDSLISIN.cisinshortname as cisinshortname,");
                    lcSelectQry.AppendLine("        decode(TBLCDSLONMARKET.nexchangeid, 11, 'BSE', 12, 'NSE', 'OTHER') as cexchangeid,");
                    lcSelectQry.AppendLine("        TBLCDSLMARKETtype.cmarkettypedesc as cmarkettypedesc,									");
                    // In this branch the ccmid value is returned under the ccounterboid column
                    // name, and ccounterdpid is a single space.
                    lcSelectQry.AppendLine("        TBLCDSLONMARKET.csettlementtype as csettlementtype, TBLCDSLONMARKET.ccmid as ccounterboid,");
                    lcSelectQry.AppendLine("        ' ' as ccounterdpid, nvl(TBLCDSLONMARKET.nquantity, 0) as nquantity,		");
                    lcSelectQry.AppendLine("        nvl(tblclosingrate.nclosingrate, 0) as nclosingrate,						");
                    lcSelectQry.AppendLine("        nvl(tblclosingrate.nclosingrate, 0) * nvl(TBLCDSLONMARKET.nquantity, 0) as namt,");
                    lcSelectQry.AppendLine("        TBLCDSLONMARKET.cmaker as cmaker, TBLCDSLONMARKET.cchecker as cchecker,	");
                    lcSelectQry.AppendLine("        TBLCDSLONMARKET.crechecker as crechecker, TBLCDSLONMARKET.creverify as creverify,");
                    lcSelectQry.AppendLine("        TBLCDSLONMARKET.nentrymethod as nentrymethod, nvl(TBLCDSLONMARKET.nquantity, 0) as nqtysum,");
                    lcSelectQry.AppendLine("        nvl(tblclosingrate.nclosingrate, 0) * nvl(TBLCDSLONMARKET.nquantity, 0) as nvalsum,");
                    lcSelectQry.AppendLine("        ' ' as cearlypay															");
                    lcSelectQry.AppendLine("   from TBLCDSLONMARKET, TBLCDSLCLMAST, TBLCDSLISIN, TBLCDSLMARKETtype, tblclosingrate		");
                    lcSelectQry.AppendFormat("  where TBLCDSLONMARKET.nfirmnumber = {0}", vFirmnumber);
                    lcSelectQry.AppendLine("    and TBLCDSLONMARKET.cclientboid = TBLCDSLCLMAST.cclientboid					");
                    lcSelectQry.AppendLine("    and TBLCDSLONMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber					");
                    lcSelectQry.AppendLine("    and TBLCDSLONMARKET.cisincode = TBLCDSLISIN.cisincode(+)					");
                    lcSelectQry.AppendLine("    and TBLCDSLONMARKET.nfiletype = 3											");
                    lcSelectQry.AppendFormat("    and TBLCDSLONMARKET.ddateofissue >= TO_DATE('{0}','DD/MM/YYYY')    ", vFromdate.ToString("dd/MM/yyyy"));
                    lcSelectQry.AppendFormat("    and TBLCDSLONMARKET.ddateofissue <= TO_DATE('{0}','DD/MM/YYYY')    ", vTodate.ToString("dd/MM/yyyy"));
                    lcSelectQry.AppendLine("    and TBLCDSLONMARKET.nexchangeid = TBLCDSLMARKETtype.nexchangecode(+)			");
                    lcSelectQry.AppendLine("    and TBLCDSLONMARKET.nfiletype = TBLCDSLMARKETtype.nfiletype(+)				");
                    lcSelectQry.AppendLine("    and TBLCDSLONMARKET.cmarkettype = TBLCDSLMARKETtype.cmarketcode(+)			");
                    lcSelectQry.AppendLine("    and TBLCDSLONMARKET.cisincode = tblclosingrate.cisincode(+)					");
                    lcSelectQry.AppendLine("   and TBLCDSLONMARKET.ddateofissue = tblclosingrate.ddateofissue(+)				");
                    lcSelectQry.AppendLine("  order by 1, 2																	");
                }
                // Same table and joins as the type 3 branch, with nfiletype 10 in both the rate
                // CTE and the main select.
                if (vFiletype == 10)
                {
                    lcSelectQry.AppendLine("with clparameter as													");
                    lcSelectQry.AppendLine(" (select nvl(TBLCDSLPARAMETER.cgetfacevalue, 'Y') as cgetfacevalue,				");
                    lcSelectQry.AppendLine("         nvl(TBLCDSLPARAMETER.cgetlastclrate, 'Y') as cgetlastclrate,			");
                    lcSelectQry.AppendLine("         trunc(TBLCDSLPARAMETER.dlastclosingdate) as dlastclosingdate			");
                    lcSelectQry.AppendLine("    from TBLCDSLPARAMETER													");
                    lcSelectQry.AppendFormat("    where TBLCDSLPARAMETER.nfirmnumber = {0} ),", vFirmnumber);
                    lcSelectQry.AppendLine("tblclosingrate as														");
                    lcSelectQry.AppendLine(" (select TBLCDSLISINdetails.ddateofissue, TBLCDSLISINdetails.cisincode, TBLCDSLISINdetails.cisinshortname,");
                    lcSelectQry.AppendFormat("          dpcdsl.newclosingrate(TBLCDSLISINdetails.cisincode, to_date('{0}','dd/mm/yyyy'), clparameter.cgetfacevalue, clparameter.cgetlastclrate)",
                        vClosingdate.ToString("dd/MM/yyyy"));
                    lcSelectQry.AppendLine("         .getrate() as nclosingrate												");
                    lcSelectQry.AppendLine("    from clparameter,														");
                    lcSelectQry.AppendLine("         (select distinct TBLCDSLONMARKET.ddateofissue, TBLCDSLONMARKET.cisincode, TBLCDSLISIN.cisinshortname	");
                    lcSelectQry.AppendLine("             from TBLCDSLONMARKET, TBLCDSLISIN										");
                    lcSelectQry.AppendFormat("             where TBLCDSLONMARKET.nfirmnumber = {0}", vFirmnumber);
                    lcSelectQry.AppendLine("              and TBLCDSLONMARKET.cchecker != '      '						");
                    lcSelectQry.AppendLine("              and TBLCDSLONMARKET.nfiletype = 10									");
                    lcSelectQry.AppendLine("              and TBLCDSLONMARKET.nserialno > 0									");
                    lcSelectQry.AppendLine("              and TBLCDSLONMARKET.crejected != 'Y'									");
                    lcSelectQry.AppendLine("              and TBLCDSLONMARKET.cisincode = TBLCDSLISIN.cisincode				");
                    lcSelectQry.AppendFormat("    and TBLCDSLONMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy')    ", vFromdate.ToString("dd/MM/yyyy"));
                    lcSelectQry.AppendFormat("    and TBLCDSLONMARKET.ddateofissue <= TO_DATE('{0}','DD/MM/YYYY')    ", vTodate.ToString("dd/MM/yyyy"));
                    lcSelectQry.AppendLine("            order by TBLCDSLONMARKET.ddateofissue) TBLCDSLISINdetails)			");
                    lcSelectQry.AppendLine("select TBLCDSLONMARKET.ddateofissue as ddateofissue,							");
                    lcSelectQry.AppendLine("       TBLCDSLONMARKET.cslipno || TBLCDSLONMARKET.nserialno as cserialno,		");
                    lcSelectQry.AppendLine("       TBLCDSLONMARKET.cclientboid as cclientboid, TBLCDSLCLMAST.cclientname as cclientname,");
                    lcSelectQry.AppendLine("       TBLCDSLONMARKET.cisincode as cisincode, TBLCDSLISIN.cisinshortname as cisinshortname,");
                    lcSelectQry.AppendLine("       decode(TBLCDSLONMARKET.nexchangeid, 11, 'BSE', 12, 'NSE', 'OTHER') as cexchangeid,");
                    lcSelectQry.AppendLine("       TBLCDSLMARKETtype.cmarkettypedesc as cmarkettypedesc,									");
                    // In this branch ccounterboid is taken from cearlypayinboid and ccounterdpid
                    // from ccmid, whereas type 3 places ccmid in ccounterboid; the cearlypay
                    // column itself stays a single space.
                    lcSelectQry.AppendLine("       TBLCDSLONMARKET.csettlementtype as csettlementtype, TBLCDSLONMARKET.cearlypayinboid as ccounterboid,");
                    lcSelectQry.AppendLine("       TBLCDSLONMARKET.ccmid as ccounterdpid, nvl(TBLCDSLONMARKET.nquantity, 0) as nquantity,");
                    lcSelectQry.AppendLine("       nvl(tblclosingrate.nclosingrate, 0) as nclosingrate,									");
                    lcSelectQry.AppendLine("       nvl(tblclosingrate.nclosingrate, 0) * nvl(TBLCDSLONMARKET.nquantity, 0) as namt,		");
                    lcSelectQry.AppendLine("       TBLCDSLONMARKET.cmaker as cmaker, TBLCDSLONMARKET.cchecker as cchecker,				");
                    lcSelectQry.AppendLine("       TBLCDSLONMARKET.crechecker as crechecker, TBLCDSLONMARKET.creverify as creverify,		");
                    lcSelectQry.AppendLine("       TBLCDSLONMARKET.nentrymethod as nentrymethod, nvl(TBLCDSLONMARKET.nquantity, 0) as nqtysum,");
                    lcSelectQry.AppendLine("       nvl(tblclosingrate.nclosingrate, 0) * nvl(TBLCDSLONMARKET.nquantity, 0) as nvalsum,	");
                    lcSelectQry.AppendLine("       ' ' as cearlypay																		");
                    lcSelectQry.AppendLine("  from TBLCDSLONMARKET, TBLCDSLCLMAST, TBLCDSLISIN, TBLCDSLMARKETtype, tblclosingrate			");
                    lcSelectQry.AppendFormat("  where TBLCDSLONMARKET.nfirmnumber = {0}", vFirmnumber);
                    lcSelectQry.AppendLine("   and TBLCDSLONMARKET.cclientboid = TBLCDSLCLMAST.cclientboid							");
                    lcSelectQry.AppendLine("   and TBLCDSLONMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber							");
                    lcSelectQry.AppendLine("   and TBLCDSLONMARKET.cisincode = TBLCDSLISIN.cisincode(+)								");
                    lcSelectQry.AppendLine("   and TBLCDSLONMARKET.nfiletype = 10													");
                    lcSelectQry.AppendFormat("    and TBLCDSLONMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy')    ", vFromdate.ToString("dd/MM/yyyy"));
                    lcSelectQry.AppendFormat("    and TBLCDSLONMARKET.ddateofissue <= TO_DATE('{0}','DD/MM/YYYY')    ", vTodate.ToString("dd/MM/yyyy"));
                    lcSelectQry.AppendLine("   and TBLCDSLONMARKET.nexchangeid = TBLCDSLMARKETtype.nexchangecode(+)					");
                    lcSelectQry.AppendLine("   and TBLCDSLONMARKET.nfiletype = TBLCDSLMARKETtype.nfiletype(+)						");
                    lcSelectQry.AppendLine("   and TBLCDSLONMARKET.cmarkettype = TBLCDSLMARKETtype.cmarketcode(+)					");
                    lcSelectQry.AppendLine("   and TBLCDSLONMARKET.cisincode = tblclosingrate.cisincode(+)							");
                    lcSelectQry.AppendLine("   and TBLCDSLONMARKET.ddateofissue = tblclosingrate.ddateofissue(+)					");
                    lcSelectQry.AppendLine("    order by 1, 2																		");
                }
                // "OK" is set before execution. Because lcErrorMessage is a ref argument, the
                // catch overwrites the caller's variable before the exception propagates, so the
                // caller sees the error text even while handling the exception.
                lcErrorMessage = "OK";
                return this.ExecuteDataTable(lcSelectQry.ToString());
            }
            catch (Exception e)
            {
                // Only the stack trace is recorded, without the exception message; the query text
                // is appended when lbReturnError is set.
                lcErrorMessage = "Error : " + e.StackTrace.ToString();
                if (lbReturnError)
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcSelectQry.ToString();

                // The exception is rethrown with its original trace, so unlike the get…Details
                // methods this method never returns null on failure.
                throw;
            }
        }                
    }
}
