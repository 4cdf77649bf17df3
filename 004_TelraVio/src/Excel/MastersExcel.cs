/*
 * Turns a firm number, and for some exports an operator, branch flag and financial year, into
 * Oracle-dialect SELECT text, runs it through ExecuteDataTable from the ValidateConnection base,
 * and returns the rows as a DataTable whose quoted aliases become the column headings. The queries
 * cover master lists (branches, families, charges, fees, series, couriers, holidays and more),
 * registers of rejected and revoked requests, and entry lists for demat, remat, restat, destat and
 * pledge transactions. Every public method builds its own StringBuilder, appends an optional firm
 * condition and an ORDER BY, and reports through the ref string lcErrorMessage, returning null
 * when an exception is caught. The entry and pledge queries can also limit rows to the branches an
 * operator may see, and each caller-supplied text value goes through EscapeSqlLiteral before it is
 * placed between quotes. The class declares no fields, so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
namespace TelraVio.Excel
{
   /// <summary>
   /// Groups the export queries; ExecuteDataTable comes from the ValidateConnection base, so which
   /// connection runs the SQL is decided there and not in this class.
   /// </summary>
   public class MastersExcel : ValidateConnection
    {
       /// <summary>
       /// Returns one row per branch in tblcdslbrmast, paired with its company row to get the DP
       /// id, sorted by branch name. A vFirmNumber of zero or below leaves out the firm filter and
       /// so returns branches of every firm; 7 instead appends "and tblcdslbrmast.nfirmnumber = 7".
       /// The comma join is an inner join, so a branch whose firm number has no TBLCDSLCOMPANY row
       /// is not returned.
       /// </summary>
       public DataTable BranchMst(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           // Created before the try so the catch block can still report the partial SQL when an
           // exception stops either the build or the query.
           StringBuilder sbSql = new StringBuilder();
           try
           {

               // Fragments are glued together as they are, so each one keeps a leading or trailing
               // space; dropping it would run two words of SQL together. The quoted aliases become
               // the DataTable column names exactly, spaces and case included.
               sbSql.AppendLine("select TBLCDSLCOMPANY.ndpid as \"DP ID\",tblcdslbrmast.cbranchcode as \"Branch Code\",tblcdslbrmast.cbranchname as \"Branch Name\", ");
               
               sbSql.AppendLine("tblcdslbrmast.cbranchaddress1 as \"Address 1\",    ");
               sbSql.AppendLine("tblcdslbrmast.cbranchaddress2 as \"Address 2\",    ");
               sbSql.AppendLine("tblcdslbrmast.cbranchaddress3 as \"Address 3\",    ");
               sbSql.AppendLine("tblcdslbrmast.cbranchcity as \"City\",             ");
               sbSql.AppendLine("tblcdslbrmast.cbranchstate as \"State\",           ");
               sbSql.AppendLine("tblcdslbrmast.cbranchcountry as \"Country\",       ");
               sbSql.AppendLine("tblcdslbrmast.cbranchzip as \"Zip Code\",          ");
               sbSql.AppendLine("tblcdslbrmast.cbranchphone1 as \"Phone1\",         ");
               sbSql.AppendLine("tblcdslbrmast.cbranchfax as \"Fax\",               ");
               sbSql.AppendLine("tblcdslbrmast.cbranchemail as \"E Mail\",          ");
               sbSql.AppendLine("tblcdslbrmast.crocode as \"RO Code\"               ");
               // AppendFormat is called here with no arguments, yet its text is still parsed as a
               // format string, so a literal brace added to this or any other argument-less
               // AppendFormat would throw FormatException and land in the catch. Unlike AppendLine
               // it adds no line break.
               sbSql.AppendFormat("from tblcdslbrmast,TBLCDSLCOMPANY where tblcdslbrmast.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
               // Only a positive firm number narrows the result. vFirmNumber is a long, so the
               // text formatted into the condition can only be digits and a sign.
               if (vFirmNumber > 0)
               {
                   // The leading space keeps the condition apart from the previous fragment, and
                   // "and" fits because the FROM line already opened the WHERE clause.
                   sbSql.AppendFormat(@" and  tblcdslbrmast.nfirmnumber = {0} ", vFirmNumber);
               }               

               // The ORDER BY has to be appended last: the optional firm condition is placed
               // before it, and a condition appended after it would no longer belong to the WHERE
               // clause.
               sbSql.AppendLine("order by cbranchname        ");

               // Set before execution, so "OK" reaches the caller only when ExecuteDataTable
               // returns without throwing; a throw replaces it in the catch.
               lcErrorMessage = "OK";
               // With lbReturnError true the message becomes "OK" followed at once by the full
               // SQL, with no separator, so the caller sees the exact text that was sent.
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               // The DataTable from the base class is returned as is; this method neither inspects
               // nor reshapes it.
               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               // Only the stack trace is kept, not the exception message, followed by a space and
               // whatever SQL had been appended by then. A caller can tell this outcome from
               // success by the null return and by the message not starting with "OK".
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               // Failure gives null rather than an empty table, so callers must check before
               // reading Rows.
               return null;
           }
       }

       /// <summary>
       /// Lists family records from TBLCDSLFAMILY with their DP id, branch code and address,
       /// ordered by DP id and then family name. Families are paired with TBLCDSLCOMPANY on firm
       /// number as an inner join, so one without a company row is dropped; the firm filter, error
       /// reporting and null-on-failure behave as in BranchMst.
       /// </summary>
       public DataTable FamilyMst(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();
           try
           {
               // Each select line is added with AppendLine, so the SQL text comes out as one
               // column per line, which keeps the "OK"-plus-SQL message readable.
               sbSql.AppendLine("select TBLCDSLCOMPANY.ndpid as \"DP ID\",    ");
               sbSql.AppendLine("TBLCDSLFAMILY.cfamilycode as \"Family Code\",   ");
               sbSql.AppendLine("TBLCDSLFAMILY.cfamilyname as \"Family Name\",   ");
               sbSql.AppendLine("TBLCDSLFAMILY.cbranchcode as \"Branch Code\",   ");
               sbSql.AppendLine("TBLCDSLFAMILY.caddress1 as \"Address 1\",       ");
               sbSql.AppendLine("TBLCDSLFAMILY.caddress2 as \"Address 2\",       ");
               sbSql.AppendLine("TBLCDSLFAMILY.caddress3 as \"Address 3\",       ");
               sbSql.AppendLine("TBLCDSLFAMILY.ccountry as \"Country\",          ");
               sbSql.AppendLine("TBLCDSLFAMILY.cstate as \"State\",              ");
               sbSql.AppendLine("TBLCDSLFAMILY.ccity as \"City\",                ");
               sbSql.AppendLine("TBLCDSLFAMILY.cpin as \"Pin Code\"              ");
               // The WHERE clause opens on this line with the company join, so the optional firm
               // test below can start with "and".
               sbSql.AppendLine("from TBLCDSLFAMILY,TBLCDSLCOMPANY  where TBLCDSLFAMILY.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLFAMILY.nfirmnumber = {0} ", vFirmNumber);
               }
               // Sorting by DP id first groups families per depository when no firm filter is
               // applied and rows of several firms come back together.
               sbSql.AppendLine("order by ndpid,cfamilyname        ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Exports rows of TBLCDSLBSDACHARGES: under each fees main code, a from and to holding
       /// value, an AMC charge and a from and to date. Sorting by DP id, fees main code and from
       /// date lists the rows of one code in date order.
       /// </summary>
       public DataTable MastersBSDACHG(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();
           try
           {               
               // Each fragment here starts with a space, so the text stays well formed whatever
               // the previous fragment ended with.
               sbSql.AppendLine(" select TBLCDSLCOMPANY.ndpid as \"DP ID\",TBLCDSLBSDACHARGES.cfeesmaincode as \"Fees Main Code\", TBLCDSLBSDACHARGES.nfromholdingvalue as \"From Holding Value\", ");
               sbSql.AppendLine(" TBLCDSLBSDACHARGES.ntoholdingvalue as \"To Holding Value\" , TBLCDSLBSDACHARGES.namccharge  as \"AMC CHG\", ");
               sbSql.AppendLine(" TBLCDSLBSDACHARGES.dfromdate  as \"From Date\", TBLCDSLBSDACHARGES.dtodate  as \"To Date\" ");
               // Only TBLCDSLBSDACHARGES and TBLCDSLCOMPANY are joined, through firm number, so
               // the company table supplies nothing but the DP id.
               sbSql.AppendLine("   from TBLCDSLBSDACHARGES,TBLCDSLCOMPANY  where TBLCDSLBSDACHARGES.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLBSDACHARGES.nfirmnumber = {0} ", vFirmNumber);
               }
               // Sorting on the charge table's own columns after ndpid keeps rows of different
               // fees main codes apart within a depository.
               sbSql.AppendLine("order by ndpid,TBLCDSLBSDACHARGES.cfeesmaincode,TBLCDSLBSDACHARGES.dfromdate        ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Returns remissier schemes with their per-fee sharing details. A scheme appears once for
       /// each of its detail rows, and once with null detail columns when it has none, because the
       /// detail and fee tables are outer-joined to it.
       /// </summary>
       public DataTable MastersRemissierChg(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();
           try
           {              

               // Scheme columns come first, then the fee description and the per-fee share from
               // the detail row, so the scheme values repeat on every detail line of the same
               // scheme.
               sbSql.AppendLine(" select TBLCDSLCOMPANY.ndpid as \"DP ID\", TBLCDSLREMISSIERSCHEME.cremifeescode as \"Remissier Fees Code\",  ");
               sbSql.AppendLine(" TBLCDSLREMISSIERSCHEME.cremifeesdescription as \"Remissier Fees Desc\",  ");
               // decode maps 'R' to 'Rupees', 'P' to 'Percent' and a single space to two spaces;
               // any other value, null included, comes out as null since no default is given.
               sbSql.AppendLine(" decode(TBLCDSLREMISSIERSCHEME.crupeespercent, 'R', 'Rupees', 'P', 'Percent', ' ', ");
               sbSql.AppendLine(" '  ') as \"Remissier Percentage Base\", TBLCDSLREMISSIERSCHEME.nsharingpercent as \"Remissier Sharing percentage \", ");
               sbSql.AppendLine(" TBLCDSLREMISSIERSCHEME.nsharingonnet as \"Remissier Sharing on Net\", TBLCDSLREMISSIERSCHEME.cindividualbreakup as \"Remissier Ind. Breakup\", ");
               sbSql.AppendLine(" TBLCDSLDPCLFEES.cfeesdescription as \"Fees Desc\",  ");
               sbSql.AppendLine(" TBLCDSLREMISSIERSCHEMEDET.nsharingpercent as \"Remissier Ind Share percentage\" ");
               sbSql.AppendLine("  from TBLCDSLREMISSIERSCHEME, TBLCDSLREMISSIERSCHEMEDET, TBLCDSLDPCLFEES, TBLCDSLCOMPANY ");
               sbSql.AppendLine(" where TBLCDSLREMISSIERSCHEME.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
               // The (+) marks TBLCDSLREMISSIERSCHEMEDET as the optional side, matched on both
               // firm number and scheme code, so a scheme with no detail rows still appears.
               sbSql.AppendLine("   and TBLCDSLREMISSIERSCHEME.nfirmnumber = TBLCDSLREMISSIERSCHEMEDET.nfirmnumber(+) ");
               sbSql.AppendLine("   and TBLCDSLREMISSIERSCHEME.cremifeescode = TBLCDSLREMISSIERSCHEMEDET.cremifeescode(+) ");
               // The fee description is outer-joined from the detail row; when the detail itself
               // is missing its nfeescode is null, so the description is null too.
               sbSql.AppendLine("   and TBLCDSLREMISSIERSCHEMEDET.nfeescode = TBLCDSLDPCLFEES.nfeescode(+) ");
               if (vFirmNumber > 0)
               {
                   // The firm condition tests the scheme table, the preserved side of the outer
                   // joins, so it removes whole schemes rather than only blanking detail columns.
                   sbSql.AppendFormat(@" and  TBLCDSLREMISSIERSCHEME.nfirmnumber = {0} ", vFirmNumber);
               }
               // Sorted by scheme code only, so detail rows within one scheme come in no set
               // order.
               sbSql.AppendLine(" order by TBLCDSLREMISSIERSCHEME.cremifeescode ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Returns client fee rows from TBLCDSLCLFEES with the matching description from
       /// TBLCDSLDPCLFEES. Both joins are inner, so a fee row whose nfeescode has no description
       /// row is left out. Rows are ordered by firm, main code, fee code and then from date, so
       /// successive validity periods of one fee sit together.
       /// </summary>
       public DataTable MastersFeeCharges(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();
           try
           {               
               // Two description columns come out: "Feesdescription" from the client fee row and
               // "Fees description" from the lookup table; the aliases differ only by a space.
               sbSql.AppendLine(" select TBLCDSLCOMPANY.ndpid as \"DP ID\",TBLCDSLCLFEES.cfeesmaincode as \"Fees Main Code\",TBLCDSLCLFEES.cfeesdescription as \"Feesdescription\", ");
               sbSql.AppendLine(" TBLCDSLCLFEES.nfeescode as \"Fees code\",TBLCDSLDPCLFEES.cfeesdescription as \"Fees description\",TBLCDSLCLFEES.nfixedamount as \"Fixed amount\", ");
               sbSql.AppendLine(" TBLCDSLCLFEES.nminimum as \"Minimum\",TBLCDSLCLFEES.nmaximum as \"Maximum\",TBLCDSLCLFEES.npercentage as \"Percentage\", ");
               sbSql.AppendLine(" TBLCDSLCLFEES.npercertificate as \"Percertificate\",TBLCDSLCLFEES.dlastmodifieddate as \"Lastmodifieddate\",TBLCDSLCLFEES.dfromdate as \"From date\", ");
               sbSql.AppendLine(" TBLCDSLCLFEES.dtodate as \"To date\",TBLCDSLCLFEES.csetasdefault as \"Set as default\",TBLCDSLCLFEES.namccode as \"AMC Code\", ");
               sbSql.AppendLine(" TBLCDSLCLFEES.nfreeinstructions as \"Free instructions\",TBLCDSLCLFEES.choldingcheck as \"Holding check\",TBLCDSLCLFEES.cincludecdslchgsinrate as \"Include cdsl chgs in rate\"  ");
               // The fee-code join has no (+), which is what drops fee rows lacking a description.
               sbSql.AppendLine(" from TBLCDSLCLFEES,TBLCDSLDPCLFEES, TBLCDSLCOMPANY where TBLCDSLCLFEES.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber    and TBLCDSLCLFEES.nfeescode = TBLCDSLDPCLFEES.nfeescode  ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLCLFEES.nfirmnumber = {0} ", vFirmNumber);
               }
               // Ordering by nfirmnumber rather than DP id still groups rows per firm when the
               // firm filter is absent.
               sbSql.AppendLine("  order by TBLCDSLCLFEES.nfirmnumber, TBLCDSLCLFEES.cfeesmaincode, TBLCDSLCLFEES.nfeescode,TBLCDSLCLFEES.dfromdate  ");


               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists voucher series definitions from TBLCDSLSERIES with their tag, month, type, date,
       /// last series number, branch, bank code and financial year, sorted by firm and series code.
       /// The company table is joined only to fetch the DP id.
       /// </summary>
       public DataTable MastersVoucherSeries(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();
           try
           {               
               // All columns other than the DP id come from TBLCDSLSERIES unchanged; no decoding
               // or arithmetic is applied.
               sbSql.AppendLine(" select TBLCDSLCOMPANY.ndpid as \"DP ID\", TBLCDSLSERIES.cseriescode as \"Series Code\", ");
               sbSql.AppendLine(" TBLCDSLSERIES.cseriesdescription as \"Series Description\",  ");
               sbSql.AppendLine(" TBLCDSLSERIES.cseriestag as \"Series Tag\", ");
               sbSql.AppendLine(" TBLCDSLSERIES.cseriesmonth as \"Series Month\", ");
               sbSql.AppendLine(" TBLCDSLSERIES.cseriestype as \"Series Type\", ");
               sbSql.AppendLine(" TBLCDSLSERIES.dseriesdate as \"Series Date\", ");
               sbSql.AppendLine(" TBLCDSLSERIES.nlastseriesno as \"Last Seriesno\", ");
               sbSql.AppendLine(" TBLCDSLSERIES.cbranchcode as \"Branch Code\", ");
               sbSql.AppendLine(" TBLCDSLSERIES.ncorrelate as \"Correlate\", ");
               sbSql.AppendLine(" TBLCDSLSERIES.cbankcode as \"Bankcode\", ");
               sbSql.AppendLine(" TBLCDSLSERIES.cfinancialyear as \"Financialyear\"  ");
               sbSql.AppendLine(" from TBLCDSLSERIES,TBLCDSLCOMPANY ");
               // The WHERE clause opens on its own line here; the optional firm test that follows
               // starts with "and" to extend it.
               sbSql.AppendLine(" where TBLCDSLSERIES.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLSERIES.nfirmnumber = {0} ", vFirmNumber);
               }
               sbSql.AppendLine(" order by TBLCDSLSERIES.nfirmnumber, TBLCDSLSERIES.cseriescode ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists entries of TBLCDSLCLIENTCHQstop per client BO id, with the cheque number range,
       /// remarks, slip destruction flag, stopped date, file type and operator, ordered by firm, BO
       /// id and stopped date.
       /// </summary>
       public DataTable MastersStopBO(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();
           try
           {              
               // The select keyword stands alone on its line and each column follows on its own
               // line, so the SQL text returned with lbReturnError reads one column per line.
               sbSql.AppendLine(" select ");
               sbSql.AppendLine(" TBLCDSLCOMPANY.ndpid as \"DP ID\", ");
               sbSql.AppendLine(" TBLCDSLCLIENTCHQstop.cclientboid as \"BO ID\", ");
               sbSql.AppendLine(" TBLCDSLCLIENTCHQstop.nendchequeno as \"End Chequeno\", ");
               sbSql.AppendLine(" TBLCDSLCLIENTCHQstop.cremarks as \"Remarks\", ");
               sbSql.AppendLine(" TBLCDSLCLIENTCHQstop.nchequeno as \"Chequeno\", ");
               sbSql.AppendLine(" TBLCDSLCLIENTCHQstop.cslipdestruction as \"Slip Destruction\", ");
               sbSql.AppendLine(" TBLCDSLCLIENTCHQstop.dstoppeddate as \"Stopped Date\", ");
               // decode turns -1 into null so it shows as an empty cell; every other file type,
               // null included, passes through unchanged.
               sbSql.AppendLine(" decode(TBLCDSLCLIENTCHQstop.nfiletype,-1,null,TBLCDSLCLIENTCHQstop.nfiletype) as \"File Type\", ");
               sbSql.AppendLine(" TBLCDSLCLIENTCHQstop.coperator as \"Operator\"  ");
               // Joined to the company table on firm number only to fetch the DP id; a stop row
               // whose firm has no company row is dropped.
               sbSql.AppendLine(" from TBLCDSLCLIENTCHQstop,TBLCDSLCOMPANY where TBLCDSLCLIENTCHQstop.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLCLIENTCHQstop.nfirmnumber = {0} ", vFirmNumber);
               }
               sbSql.AppendLine(" order by  TBLCDSLCLIENTCHQstop.nfirmnumber,TBLCDSLCLIENTCHQstop.cclientboid,TBLCDSLCLIENTCHQstop.dstoppeddate ");
               
               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists rows of TBLCDSLISINexclude with their transaction number, ISIN code, ISIN short
       /// name and start and end dates. Both joins are inner, so an exclusion whose ISIN code is
       /// missing from TBLCDSLISIN does not appear.
       /// </summary>
       public DataTable MastersExcludeIsinForBill(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();
           try
           {
               
               // The short name is the only column taken from TBLCDSLISIN; the rest come from the
               // exclusion row or the company's DP id.
               sbSql.AppendLine(" select  TBLCDSLCOMPANY.ndpid as \"DP ID\",TBLCDSLISINexclude.ntranno as \"Tran No\",TBLCDSLISINexclude.cisincode as \"ISIN Code\", TBLCDSLISIN.cisinshortname as \"ISIN Short Name\", ");
               sbSql.AppendLine(" TBLCDSLISINexclude.dstartdate as \"Start Date\",TBLCDSLISINexclude.denddate  as \"End Date\"    ");
               sbSql.AppendLine(" from TBLCDSLISINexclude, TBLCDSLISIN ,TBLCDSLCOMPANY ");
               // The ISIN join and the company join are both plain equality conditions in one
               // WHERE clause, so the firm test appended below simply adds a third condition.
               sbSql.AppendLine(" where TBLCDSLISINexclude.cisincode = TBLCDSLISIN.cisincode and TBLCDSLISINexclude.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLISINexclude.nfirmnumber = {0} ", vFirmNumber);
               }
               // Ordered by DP id, then transaction number.
               sbSql.AppendLine(" order by  TBLCDSLCOMPANY.ndpid,TBLCDSLISINexclude.ntranno ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Returns the holidays that fall inside the period of one financial year. A common table
       /// expression named setup first picks the start and end dates of vFinancialyear from
       /// tblsetup, and each holiday is kept only when its date lies between them, both ends
       /// included: a holiday dated exactly on setup.denddate is kept, one a day later is not.
       /// </summary>
       public DataTable MastersHoliday(long vFirmNumber,string vFinancialyear, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();
           try
           {
               // The WITH clause must open the statement, which is why it is built before the
               // SELECT; the space that ends its closing fragment separates it from the SELECT.
               sbSql.AppendFormat(" with setup as (select tblsetup.nfirmnumber,tblsetup.dstartdate,tblsetup.denddate from tblsetup ");
               sbSql.AppendFormat(" where ");
               // The firm test goes inside the CTE's WHERE and ends with "and", so the
               // financial-year test that follows completes the clause either way. Without a firm
               // number the CTE holds rows for every firm that has that year.
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(" tblsetup.nfirmnumber={0} and ", vFirmNumber);
               }
               // The financial year is the only text value in this query; EscapeSqlLiteral doubles
               // any single quote so a quote inside the value stays part of the literal.
               sbSql.AppendFormat(" tblsetup.cfinancialyear='{0}' ) ", EscapeSqlLiteral(vFinancialyear));

               sbSql.AppendLine("select TBLCDSLCOMPANY.ndpid as \"DP ID\",TBLCDSLHOLIDAY.dholidaydate as \"Holiday Date\", ");
               sbSql.AppendLine("TBLCDSLHOLIDAY.cholidaydescription as \"Holiday  Desc\",TBLCDSLHOLIDAY.coperator as \"Operator\",TBLCDSLHOLIDAY.dlastmodifieddate  as \"Last Modified Date\" ");
               // Joining setup on firm number gives each holiday its own firm's period, so with
               // all firms selected every firm is checked against its own dates.
               sbSql.AppendLine("from TBLCDSLHOLIDAY,TBLCDSLCOMPANY,setup where TBLCDSLHOLIDAY.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber and TBLCDSLHOLIDAY.nfirmnumber=setup.nfirmnumber  ");
               // Both bounds are inclusive comparisons; a firm with no setup row for the year
               // contributes no holidays at all, because the join to setup is inner.
               sbSql.AppendFormat(" and TBLCDSLHOLIDAY.dholidaydate >= setup.dstartdate and TBLCDSLHOLIDAY.dholidaydate <=setup.denddate ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLHOLIDAY.nfirmnumber = {0} ", vFirmNumber);
               }
               // dholidaydate is unqualified and is the only sort key, so holidays of different
               // firms interleave by date when no firm is given.
               sbSql.AppendLine("  order by dholidaydate ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists accounts from TBLCDSLGENERALACCT with account code and name, group code, branch
       /// code and the DP account field, sorted by firm and account code.
       /// </summary>
       public DataTable MastersGeneralAccounts(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();
           try
           {
               // Every fragment here goes through AppendFormat with no line breaks, so the whole
               // statement is one line of text; each fragment carries its own surrounding spaces.
               sbSql.AppendFormat("  select ");
               sbSql.AppendFormat(" TBLCDSLCOMPANY.ndpid as \"DP ID\",  ");
               sbSql.AppendFormat(" TBLCDSLGENERALACCT.caccountcode as \"Account Code\", ");
               sbSql.AppendFormat(" TBLCDSLGENERALACCT.caccountname as \"Account Name\", ");
               sbSql.AppendFormat(" TBLCDSLGENERALACCT.cgroupcode as \"Group Code\", ");
               sbSql.AppendFormat(" TBLCDSLGENERALACCT.cbranchcode as \"Branch Code\", ");
               sbSql.AppendFormat(" TBLCDSLGENERALACCT.cdpaccount as  \"DP Account\"  ");
               sbSql.AppendFormat(" from TBLCDSLGENERALACCT,TBLCDSLCOMPANY ");
               sbSql.AppendFormat(" where TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");

               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(" and  TBLCDSLGENERALACCT.nfirmnumber = {0} ", vFirmNumber);
               }
               // ORDER BY is appended with AppendFormat too, directly after the optional firm
               // test, relying on the space that test ends with.
               sbSql.AppendFormat("  order by TBLCDSLGENERALACCT.nfirmnumber,TBLCDSLGENERALACCT.caccountcode ");
               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists inward entries of slip books from TBLCDSLCHQBOOKINWARD in inward-date order, with
       /// slip and book ranges, slips per book, a derived book count, operator and file type.
       /// </summary>
       public DataTable MastersInwardControl(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();
           try
           {               
               sbSql.AppendLine(" select TBLCDSLCOMPANY.ndpid as \"DP ID\", ");
               // decode gives 'Client' for 'C' and 'Poa' for every other value, null included.
               sbSql.AppendLine(" decode(TBLCDSLCHQBOOKINWARD.cslipbooktag,'C','Client','Poa') as \"Slip Book Tag\",            ");
               sbSql.AppendLine(" TBLCDSLCHQBOOKINWARD.dinwarddate as \"Inward Date\",             ");
               sbSql.AppendLine(" TBLCDSLCHQBOOKINWARD.nstartslipno as \"Start Slip No\",           ");
               sbSql.AppendLine(" TBLCDSLCHQBOOKINWARD.nendslipno as \"End Slip No\",               ");
               sbSql.AppendLine(" TBLCDSLCHQBOOKINWARD.nstartbookno as \"Start Book No\",           ");
               sbSql.AppendLine(" TBLCDSLCHQBOOKINWARD.nendbookno as \"End Book No\",               ");
               sbSql.AppendLine(" TBLCDSLCHQBOOKINWARD.nnoofslipsperbook as \"No of Slips Per Book\", ");
               // The book range is inclusive, so the count adds one: start book 11 and end book 15
               // give 15 - 11 + 1 = 5 books. If either number is null the count is null.
               sbSql.AppendLine(" (TBLCDSLCHQBOOKINWARD.nendbookno-TBLCDSLCHQBOOKINWARD.nstartbookno+1) as \"No of Books\", ");
               sbSql.AppendLine(" TBLCDSLCHQBOOKINWARD.coperator as \"Operator\",                 ");
               // Same -1-to-null mapping as in the stop list, so both exports show that file type
               // as a blank cell.
               sbSql.AppendLine(" decode(TBLCDSLCHQBOOKINWARD.nfiletype,-1,null,TBLCDSLCHQBOOKINWARD.nfiletype) as \"File Type\" ");
               // Only the company table is joined, on firm number, for the DP id.
               sbSql.AppendLine(" from TBLCDSLCHQBOOKINWARD,TBLCDSLCOMPANY  where TBLCDSLCHQBOOKINWARD.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber   ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLCHQBOOKINWARD.nfirmnumber = {0} ", vFirmNumber);
               }
               // Sorted by inward date only; entries of different firms mix when no firm filter is
               // set.
               sbSql.AppendLine(" order by TBLCDSLCHQBOOKINWARD.dinwarddate");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists instruction slip books issued to clients, with client name and dispatch mode
       /// description, ordered by client, issue date and book number. The joins to client master
       /// and dispatch mode are inner, so an issue row whose client or dispatch code has no match
       /// is dropped.
       /// </summary>
       public DataTable MastersInstructionIssueClient(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();
           try
           {
               // "Dp Id" here differs in case from the "DP ID" used by the master lists above, so
               // code reading columns by name must match each method's spelling.
               sbSql.AppendLine("      select TBLCDSLCOMPANY.ndpid as \"Dp Id\", TBLCDSLCLIENTCHQ.cclientboid as \"Client Id\", TBLCDSLCLMAST.cclientname as \"Client Name\", ");
               sbSql.AppendLine("       TBLCDSLCLIENTCHQ.dissuedon as \"Issue Date\", TBLCDSLCLIENTCHQ.nbooknumber as \"Book Number\", TBLCDSLCLIENTCHQ.cslipno as \"Slip No\", ");
               sbSql.AppendLine("       TBLCDSLCLIENTCHQ.nstartchequeno as \"Start Slip No\", ");
               // The last slip number is derived from the first and the count: start 101 with 25
               // slips gives (25 + 101) - 1 = 125. The alias begins with a space, so code reading
               // this column by name must use " End Slip No" with that space.
               sbSql.AppendLine("       (TBLCDSLCLIENTCHQ.ntotalcheques + TBLCDSLCLIENTCHQ.nstartchequeno) - 1 as \" End Slip No\", ");
               sbSql.AppendLine("       TBLCDSLCLIENTCHQ.ntotalcheques as \"Total Slip\", TBLCDSLCLIENTCHQ.coperator as \"Operator\", ");
               sbSql.AppendLine("       TBLCDSLCLIENTCHQ.ndispatchcode as \"Dispatch Code\", TBLCDSLDISPATCHMODE.cdespatchdesc as \"Desp Desc\", ");
               sbSql.AppendLine("       TBLCDSLCLIENTCHQ.ddispatchdate as \"Disp Date\", TBLCDSLCLIENTCHQ.creference as \"Reference\" ");
               sbSql.AppendLine("  from TBLCDSLCLIENTCHQ, TBLCDSLCLMAST, TBLCDSLDISPATCHMODE, TBLCDSLCOMPANY ");
               // Client master is matched on both firm number and BO id, so the same BO id under
               // another firm is not picked up.
               sbSql.AppendLine(" where TBLCDSLCLIENTCHQ.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
               sbSql.AppendLine("   and TBLCDSLCLIENTCHQ.cclientboid = TBLCDSLCLMAST.cclientboid ");
               // Dispatch mode is matched on the code alone, with no firm condition.
               sbSql.AppendLine("   and TBLCDSLCLIENTCHQ.ndispatchcode = TBLCDSLDISPATCHMODE.ndispatchcode ");
               sbSql.AppendLine("   and TBLCDSLCLIENTCHQ.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLCLIENTCHQ.nfirmnumber = {0} ", vFirmNumber);
               }
               // Ordering by client, then issue date, then book number lists each client's books
               // in issue order.
               sbSql.AppendLine(" order by TBLCDSLCLIENTCHQ.cclientboid, TBLCDSLCLIENTCHQ.dissuedon, TBLCDSLCLIENTCHQ.nbooknumber ");


               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Same layout as the client issue list but for books issued against a master POA id. The
       /// POA assignment table is outer-joined, so a book whose master id has no assignment still
       /// appears with a null name, while dispatch mode and company are inner joins.
       /// </summary>
       public DataTable MastersInstructionIssuePOA(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();
           try
           {                              
               sbSql.AppendLine("  select TBLCDSLCOMPANY.ndpid as \"Dp Id\", TBLCDSLPOACHQ.cmasterpoaid as \"Master Id\", TBLCDSLPOAASSIGNMENT.caccountname as \"Poa Master Name\", ");
               sbSql.AppendLine("  TBLCDSLPOACHQ.dissuedon as \"Issue Date\", TBLCDSLPOACHQ.nbooknumber as \"Book Number\", TBLCDSLPOACHQ.cslipno as \"Slip No\", ");
               sbSql.AppendLine("  TBLCDSLPOACHQ.nstartchequeno as \"Start Slip No\", ");
               // Same inclusive arithmetic as for clients: a start of 1 with 50 slips ends at slip
               // 50.
               sbSql.AppendLine("  (TBLCDSLPOACHQ.ntotalcheques + TBLCDSLPOACHQ.nstartchequeno) - 1  as \"End Slip No\", ");
               sbSql.AppendLine("  TBLCDSLPOACHQ.ntotalcheques as \"Total Slip\", TBLCDSLPOACHQ.coperator as \"Operator\", TBLCDSLPOACHQ.ndispatchcode as \"Dispatch Code\", ");
               sbSql.AppendLine("  TBLCDSLDISPATCHMODE.cdespatchdesc as \"Desp Desc\", TBLCDSLPOACHQ.ddispatchdate as \"Disp Date\", TBLCDSLPOACHQ.creference as \"Reference\" ");
               sbSql.AppendLine("  from TBLCDSLPOACHQ, TBLCDSLPOAASSIGNMENT, TBLCDSLDISPATCHMODE, TBLCDSLCOMPANY ");
               // Both assignment conditions carry (+), firm number and master id, so the outer
               // join holds only when the pair matches; a match on one alone is not enough.
               sbSql.AppendLine("  where  TBLCDSLPOACHQ.nfirmnumber = TBLCDSLPOAASSIGNMENT.nfirmnumber(+) ");
               sbSql.AppendLine("  and TBLCDSLPOACHQ.cmasterpoaid = TBLCDSLPOAASSIGNMENT.cmasterpoaid(+) ");
               sbSql.AppendLine("  and TBLCDSLPOACHQ.ndispatchcode = TBLCDSLDISPATCHMODE.ndispatchcode  ");
               sbSql.AppendLine("  and TBLCDSLPOACHQ.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber  ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLPOACHQ.nfirmnumber = {0} ", vFirmNumber);
               }
               // Sorted by master POA id, issue date and book number.
               sbSql.AppendLine("   order by TBLCDSLPOACHQ.cmasterpoaid, TBLCDSLPOACHQ.dissuedon, TBLCDSLPOACHQ.nbooknumber ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists slip books issued to branches, one row per detail row of TBLCDSLBRANCHCHQDET under
       /// its header in TBLCDSLBRANCHCHQ, with branch name and dispatch description. All joins are
       /// inner.
       /// </summary>
       public DataTable MastersInstructionIssueBranch(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();
           try
           {

               // Branch code and issue date come from the header; book number, slip number and
               // slip range come from the detail row.
               sbSql.AppendLine(" select TBLCDSLCOMPANY.ndpid as \"Dp Id\", TBLCDSLBRANCHCHQ.cbranchcode as \"Branch Code\", tblcdslbrmast.cbranchname as \"Branch Name\", ");
               sbSql.AppendLine(" TBLCDSLBRANCHCHQ.dissuedon as \"Issue Date\", TBLCDSLBRANCHCHQDET.nbooknumber as \"Book Number\", TBLCDSLBRANCHCHQDET.cslipno as \"Slip No\", ");
               sbSql.AppendLine(" TBLCDSLBRANCHCHQDET.nstartslipno as \"Start Slip No\", TBLCDSLBRANCHCHQDET.nendslipno as \"End Slip No\", ");
               // Here the count is derived from the range instead: slips 1 to 50 give (50 - 1) + 1
               // = 50.
               sbSql.AppendLine(" (TBLCDSLBRANCHCHQDET.nendslipno - TBLCDSLBRANCHCHQDET.nstartslipno) + 1  as \"Total Slip\", ");
               sbSql.AppendLine(" TBLCDSLBRANCHCHQ.coperator as \"Operator\", TBLCDSLBRANCHCHQ.ndispatchcode as \"Dispatch Code\", TBLCDSLDISPATCHMODE.cdespatchdesc as \"Desp Desc\", ");
               sbSql.AppendLine(" TBLCDSLBRANCHCHQ.ddispatchdate as \"Disp Date\", TBLCDSLBRANCHCHQ.creference as \"Reference\" ");
               sbSql.AppendLine("  from TBLCDSLBRANCHCHQ, TBLCDSLBRANCHCHQDET, tblcdslbrmast, TBLCDSLDISPATCHMODE, TBLCDSLCOMPANY ");
               // Header and detail are linked on firm, branch code and transaction number
               // together, so details of another issue to the same branch are not mixed in.
               sbSql.AppendLine(" where TBLCDSLBRANCHCHQ.nfirmnumber = TBLCDSLBRANCHCHQDET.nfirmnumber ");
               sbSql.AppendLine("   and TBLCDSLBRANCHCHQ.cbranchcode = TBLCDSLBRANCHCHQDET.cbranchcode  ");
               sbSql.AppendLine("   and TBLCDSLBRANCHCHQ.ntransactionno = TBLCDSLBRANCHCHQDET.ntransactionno  ");
               // Branch master is matched on firm and branch code, so the same branch code under
               // another firm gives no name.
               sbSql.AppendLine("   and TBLCDSLBRANCHCHQ.nfirmnumber = tblcdslbrmast.nfirmnumber  ");
               sbSql.AppendLine("   and TBLCDSLBRANCHCHQ.cbranchcode = tblcdslbrmast.cbranchcode   ");
               sbSql.AppendLine("   and TBLCDSLBRANCHCHQ.ndispatchcode = TBLCDSLDISPATCHMODE.ndispatchcode   ");
               sbSql.AppendLine("   and TBLCDSLBRANCHCHQ.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber   ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLBRANCHCHQ.nfirmnumber = {0} ", vFirmNumber);
               }
               // Book number comes from the detail table, so books of one issue are listed in
               // order under their branch and date.
               sbSql.AppendLine(" order by TBLCDSLBRANCHCHQ.cbranchcode, TBLCDSLBRANCHCHQ.dissuedon, TBLCDSLBRANCHCHQDET.nbooknumber  ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists couriers with their address and contact details. It takes no firm number, so it
       /// always covers every courier; the detail join is inner, so a courier with no
       /// TBLCDSLCOURIERDTL row is left out and one with several detail rows appears several times.
       /// </summary>
       public DataTable MatersCourier(ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();
           try
           {
               // No company table is joined, so this export has no DP id column, unlike the
               // firm-based master lists.
               sbSql.AppendLine(" select   ");
               sbSql.AppendLine(" TBLCDSLCOURIER.ccouriercode as \"Courier Code\",           ");
               sbSql.AppendLine(" TBLCDSLCOURIER.ccouriername as \"Courier Name\",           ");
               sbSql.AppendLine(" TBLCDSLCOURIERDTL.ccourieraddress1 as \"Address 1\",       ");
               sbSql.AppendLine(" TBLCDSLCOURIERDTL.ccourieraddress2 as \"Address 2\",       ");
               sbSql.AppendLine(" TBLCDSLCOURIERDTL.ccourieraddress3 as \"Address 3\",       ");
               sbSql.AppendLine(" TBLCDSLCOURIERDTL.ccouriercity as \"City\",                ");
               sbSql.AppendLine(" TBLCDSLCOURIERDTL.ccourierstate as \"State\",              ");
               sbSql.AppendLine(" TBLCDSLCOURIERDTL.ccouriercountry as \"Country\",          ");
               sbSql.AppendLine(" TBLCDSLCOURIERDTL.ccourierzip as \"Zip Code\",             ");
               sbSql.AppendLine(" TBLCDSLCOURIERDTL.ccourierphone1 as \"Phone1\",            ");
               sbSql.AppendLine(" TBLCDSLCOURIERDTL.ccourierphone2 as \"Phone2\",            ");
               sbSql.AppendLine(" TBLCDSLCOURIERDTL.ccourierfax as \"Fax\",                  ");
               sbSql.AppendLine(" TBLCDSLCOURIERDTL.ccourieremail as \"E Mail\",             ");
               sbSql.AppendLine(" TBLCDSLCOURIERDTL.ccouriercontactpersonname as \"Contact Person\",  ");
               sbSql.AppendLine(" TBLCDSLCOURIERDTL.ccouriercontactpersondesg as \"Designation\"  ");
               sbSql.AppendLine(" from TBLCDSLCOURIER,TBLCDSLCOURIERDTL  ");
               sbSql.AppendLine(" where TBLCDSLCOURIER.ccouriercode=TBLCDSLCOURIERDTL.ccouriercode   ");
               // Nothing is inserted between WHERE and ORDER BY here, so the statement is the same
               // text on every call.
               sbSql.AppendLine(" order by TBLCDSLCOURIER.ccouriername");
               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists demat requests internally rejected with status 'A', with client name, ISIN short
       /// name and rejection description. This query does not join TBLCDSLCOMPANY, so unlike the
       /// other rejection lists it has no DP id column.
       /// </summary>
       public DataTable DematInternalRejection(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();
           
           try
           {              
               // The DRF number leads the column list, matching the sort order at the end of the
               // statement.
               sbSql.AppendLine(" select TBLCDSLDEMATREJECT.cdrfnumber as \"Drf Number\" , TBLCDSLDEMATREJECT.dentrydate as \"Entry Date\" ,  ");
               sbSql.AppendLine(" TBLCDSLDEMATREJECT.cclientboid as \"Client Code\",TBLCDSLCLMAST.cclientname as \"Client Name\",           ");
               sbSql.AppendLine(" TBLCDSLDEMATREJECT.cisincode as \"Isin Code\" , TBLCDSLISIN.cisinshortname as \"Isin Name\" ,                 ");
               sbSql.AppendLine(" TBLCDSLDEMATREJECT.nquantity as \"Quantity\" ,                                           ");
               sbSql.AppendLine(" TBLCDSLDEMATREJECT.nrejectioncode as \"Rejection Code \" , TBLCDSLREJECTIONMAST.crejectiondesc as \"Rejection Desc\" ,   ");
               sbSql.AppendLine(" TBLCDSLDEMATREJECT.cremarks as \"Remarks\",TBLCDSLDEMATREJECT.crejectedby as \"Rejected By\"      ");
               sbSql.AppendLine(" from TBLCDSLDEMATREJECT, TBLCDSLISIN, TBLCDSLREJECTIONMAST, TBLCDSLCLMAST           ");
               sbSql.AppendLine(" where TBLCDSLDEMATREJECT.crejectstatus = 'A'   ");
               // ISIN and rejection master are outer-joined, so a rejection with an unknown ISIN
               // or code still appears with null names; the client master join is inner and needs
               // both firm and BO id to match.
               sbSql.AppendLine(" and TBLCDSLDEMATREJECT.cisincode = TBLCDSLISIN.cisincode (+)                ");
               sbSql.AppendLine(" and TBLCDSLDEMATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber              ");
               sbSql.AppendLine(" and TBLCDSLDEMATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid              ");
               sbSql.AppendLine(" and TBLCDSLDEMATREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode (+)  ");
               if (vFirmNumber > 0)
               {
                   // Without the company join this is the only firm restriction; with zero every
                   // firm's rejections are returned.
                   sbSql.AppendFormat(@" and  TBLCDSLDEMATREJECT.nfirmnumber = {0} ", vFirmNumber);
               }
               sbSql.AppendLine(" order by TBLCDSLDEMATREJECT.cdrfnumber ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Counterpart of the demat rejection list for rejections whose status is 'R' and that carry
       /// a revoke date, adding revoke date and revoking user columns.
       /// </summary>
       public DataTable DematInternalRevoke(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();

           try
           {
               sbSql.AppendLine(" select TBLCDSLDEMATREJECT.cdrfnumber as \"Drf Number\" , TBLCDSLDEMATREJECT.dentrydate as \"Entry Date\" ,  ");
               sbSql.AppendLine(" TBLCDSLDEMATREJECT.cclientboid as \"Client Code\",TBLCDSLCLMAST.cclientname as \"Client Name\",           ");
               sbSql.AppendLine(" TBLCDSLDEMATREJECT.cisincode as \"Isin Code\" , TBLCDSLISIN.cisinshortname as \"Isin Name\" ,                 ");
               sbSql.AppendLine(" TBLCDSLDEMATREJECT.nquantity as \"Quantity\" ,                                           ");
               sbSql.AppendLine(" TBLCDSLDEMATREJECT.nrejectioncode as \"Rejection Code \" , TBLCDSLREJECTIONMAST.crejectiondesc as \"Rejection Desc\" ,   ");
               sbSql.AppendLine(" TBLCDSLDEMATREJECT.cremarks as \"Remarks\",TBLCDSLDEMATREJECT.crejectedby as \"Rejected By\",      ");
               // The two revoke columns are the only difference in the select list from the
               // rejection list, so the column order up to "Rejected By" is the same in both
               // exports.
               sbSql.AppendLine(" TBLCDSLDEMATREJECT.drevokeddate as \"Revoke Date\",TBLCDSLDEMATREJECT.crevokedby as \"Revoke By\"      ");
               sbSql.AppendLine(" from TBLCDSLDEMATREJECT, TBLCDSLISIN, TBLCDSLREJECTIONMAST, TBLCDSLCLMAST           ");
               // drevokeddate is unqualified here; both conditions must hold, so an 'R' row
               // without a revoke date is left out.
               sbSql.AppendLine(" where TBLCDSLDEMATREJECT.crejectstatus = 'R' and drevokeddate is not null  ");
               sbSql.AppendLine(" and TBLCDSLDEMATREJECT.cisincode = TBLCDSLISIN.cisincode (+)                ");
               sbSql.AppendLine(" and TBLCDSLDEMATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber              ");
               sbSql.AppendLine(" and TBLCDSLDEMATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid              ");
               sbSql.AppendLine(" and TBLCDSLDEMATREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode (+)  ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLDEMATREJECT.nfirmnumber = {0} ", vFirmNumber);
               }
               sbSql.AppendLine(" order by TBLCDSLDEMATREJECT.cdrfnumber ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists remat requests rejected with status 'A', by client and RRF number, with the DP id
       /// from the company table and the ISIN and rejection names from outer-joined lookups.
       /// </summary>
       public DataTable RematInternalRejection(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();

           try
           {
               // Unlike the demat lists, client id and name lead the columns here, ahead of the
               // request number.
               sbSql.AppendLine("select  TBLCDSLCOMPANY.ndpid as \"Dp Id\",TBLCDSLREMATREJECT.cclientboid as \"Client Id\",TBLCDSLCLMAST.cclientname as \"Client Name\", ");
               sbSql.AppendLine(" TBLCDSLREMATREJECT.CRRFNUMBER as \"Rrf Number\", TBLCDSLREMATREJECT.dentrydate  as \"Entry Date\", ");
               sbSql.AppendLine("       TBLCDSLREMATREJECT.cisincode as \"Isin Code\" , TBLCDSLISIN.cisinshortname as \"Isin Name\", ");
               sbSql.AppendLine("       TBLCDSLREMATREJECT.nquantity as \"Quantity\",                               ");
               sbSql.AppendLine("       TBLCDSLREMATREJECT.nrejectioncode as \"Rejection Code\", TBLCDSLREJECTIONMAST.crejectiondesc as \"Rejection Desc\", ");
               sbSql.AppendLine("       TBLCDSLREMATREJECT.cremarks as \"Remarks\",TBLCDSLREMATREJECT.crejectedby as \"Rejected By\"                      ");
               sbSql.AppendLine("  from TBLCDSLREMATREJECT, TBLCDSLISIN, TBLCDSLREJECTIONMAST, TBLCDSLCLMAST,TBLCDSLCOMPANY                    ");
               sbSql.AppendLine(" where TBLCDSLREMATREJECT.crejectstatus = 'A'                 ");
               // The company table is an inner join here, so rejections of a firm lacking a
               // company row drop out, which the demat rejection list does not do.
               sbSql.AppendLine("       and TBLCDSLREMATREJECT.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                  ");
               sbSql.AppendLine("       and TBLCDSLREMATREJECT.cisincode = TBLCDSLISIN.cisincode (+)                    ");
               sbSql.AppendLine("       and TBLCDSLREMATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                  ");
               sbSql.AppendLine("       and TBLCDSLREMATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid                  ");
               // The rejection description is optional; a code missing from TBLCDSLREJECTIONMAST
               // leaves "Rejection Desc" null but keeps the row.
               sbSql.AppendLine("       and TBLCDSLREMATREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode (+) ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLREMATREJECT.nfirmnumber = {0} ", vFirmNumber);
               }
               sbSql.AppendLine(" order by TBLCDSLREMATREJECT.cclientboid,TBLCDSLREMATREJECT.CRRFNUMBER ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Same as the remat rejection list but for status 'R' rows that have a revoke date, adding
       /// revoke date and revoking user.
       /// </summary>
       public DataTable RematInternalRevoke(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();

           try
           {
               sbSql.AppendLine("select  TBLCDSLCOMPANY.ndpid as \"Dp Id\",TBLCDSLREMATREJECT.cclientboid as \"Client Id\",TBLCDSLCLMAST.cclientname as \"Client Name\", ");
               sbSql.AppendLine(" TBLCDSLREMATREJECT.CRRFNUMBER as \"Rrf Number\", TBLCDSLREMATREJECT.dentrydate  as \"Entry Date\", ");
               sbSql.AppendLine("       TBLCDSLREMATREJECT.cisincode as \"Isin Code\" , TBLCDSLISIN.cisinshortname as \"Isin Name\", ");
               sbSql.AppendLine("       TBLCDSLREMATREJECT.nquantity as \"Quantity\",                               ");
               sbSql.AppendLine("       TBLCDSLREMATREJECT.nrejectioncode as \"Rejection Code\", TBLCDSLREJECTIONMAST.crejectiondesc as \"Rejection Desc\", ");
               sbSql.AppendLine("       TBLCDSLREMATREJECT.cremarks as \"Remarks\",TBLCDSLREMATREJECT.crejectedby as \"Rejected By\",                      ");
               sbSql.AppendLine("       TBLCDSLREMATREJECT.drevokeddate as \"Revoke Date\",TBLCDSLREMATREJECT.crevokedby as \"Revoke By\"                      ");
               sbSql.AppendLine("  from TBLCDSLREMATREJECT, TBLCDSLISIN, TBLCDSLREJECTIONMAST, TBLCDSLCLMAST,TBLCDSLCOMPANY                    ");
               // Here drevokeddate is qualified with the remat table, and both the status and the
               // date must be present for a row to qualify.
               sbSql.AppendLine(" where TBLCDSLREMATREJECT.crejectstatus = 'R' and TBLCDSLREMATREJECT.drevokeddate is not null          ");
               sbSql.AppendLine("       and TBLCDSLREMATREJECT.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                  ");
               sbSql.AppendLine("       and TBLCDSLREMATREJECT.cisincode = TBLCDSLISIN.cisincode (+)                    ");
               sbSql.AppendLine("       and TBLCDSLREMATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                  ");
               sbSql.AppendLine("       and TBLCDSLREMATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid                  ");
               sbSql.AppendLine("       and TBLCDSLREMATREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode (+) ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLREMATREJECT.nfirmnumber = {0} ", vFirmNumber);
               }
               sbSql.AppendLine(" order by TBLCDSLREMATREJECT.cclientboid,TBLCDSLREMATREJECT.CRRFNUMBER ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists pledge requests rejected with status 'A', with client, PRF number, ISIN and
       /// rejection description, ordered by client and PRF number.
       /// </summary>
       public DataTable PledgeInternalRejection(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();

           try
           {
               // Client id, client name, PRF number and entry date all sit in the first select
               // fragment, so reordering columns means editing this long line.
               sbSql.AppendLine(" select TBLCDSLCOMPANY.ndpid as \"Dp Id\",TBLCDSLPLEDGEREJECT.cclientboid as \"Client Id\",TBLCDSLCLMAST.cclientname as \"Client Name\",TBLCDSLPLEDGEREJECT.cprfnumber as \"Prf Number\" , TBLCDSLPLEDGEREJECT.dentrydate as \"Entry Date\" , ");
               sbSql.AppendLine(" TBLCDSLPLEDGEREJECT.cisincode as \"Isin Code\" , TBLCDSLISIN.cisinshortname as \"Isin Name\" ,  ");
               sbSql.AppendLine(" TBLCDSLPLEDGEREJECT.nquantity as \"Quantity\",  ");
               sbSql.AppendLine(" TBLCDSLPLEDGEREJECT.nrejectioncode as \"Rejection Code\", TBLCDSLREJECTIONMAST.crejectiondesc as \"Rejection Desc\" ,  ");
               sbSql.AppendLine(" TBLCDSLPLEDGEREJECT.cremarks as \"Remarks\" ,TBLCDSLPLEDGEREJECT.crejectedby as \"Rejected By\"  ");
               sbSql.AppendLine(" from TBLCDSLPLEDGEREJECT, TBLCDSLISIN, TBLCDSLREJECTIONMAST, TBLCDSLCLMAST ,TBLCDSLCOMPANY ");
               sbSql.AppendLine(" where  TBLCDSLPLEDGEREJECT.crejectstatus = 'A' ");
               // Company, client master on firm and BO id are inner joins; ISIN and rejection
               // master carry (+) and are optional.
               sbSql.AppendLine(" and TBLCDSLPLEDGEREJECT.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber  ");
               sbSql.AppendLine(" and TBLCDSLPLEDGEREJECT.cisincode = TBLCDSLISIN.cisincode (+)  ");
               sbSql.AppendLine(" and TBLCDSLPLEDGEREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
               sbSql.AppendLine(" and TBLCDSLPLEDGEREJECT.cclientboid = TBLCDSLCLMAST.cclientboid  ");
               sbSql.AppendLine(" and TBLCDSLPLEDGEREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode (+) ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLPLEDGEREJECT.nfirmnumber = {0} ", vFirmNumber);
               }
               sbSql.AppendLine(" order by TBLCDSLPLEDGEREJECT.cclientboid,TBLCDSLPLEDGEREJECT.cprfnumber ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Revoke counterpart of the pledge rejection list: status 'R' with a revoke date, plus
       /// revoke date and revoking user columns.
       /// </summary>
       public DataTable PledgeInternalRevoke(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();

           try
           {
               sbSql.AppendLine(" select TBLCDSLCOMPANY.ndpid as \"Dp Id\",TBLCDSLPLEDGEREJECT.cclientboid as \"Client Id\",TBLCDSLCLMAST.cclientname as \"Client Name\",TBLCDSLPLEDGEREJECT.cprfnumber as \"Prf Number\" , TBLCDSLPLEDGEREJECT.dentrydate as \"Entry Date\" , ");
               sbSql.AppendLine(" TBLCDSLPLEDGEREJECT.cisincode as \"Isin Code\" , TBLCDSLISIN.cisinshortname as \"Isin Name\" ,  ");
               sbSql.AppendLine(" TBLCDSLPLEDGEREJECT.nquantity as \"Quantity\",  ");
               sbSql.AppendLine(" TBLCDSLPLEDGEREJECT.nrejectioncode as \"Rejection Code\", TBLCDSLREJECTIONMAST.crejectiondesc as \"Rejection Desc\" ,  ");
               sbSql.AppendLine(" TBLCDSLPLEDGEREJECT.cremarks as \"Remarks\" ,TBLCDSLPLEDGEREJECT.crejectedby as \"Rejected By\",  ");
               sbSql.AppendLine(" TBLCDSLPLEDGEREJECT.drevokeddate as \"Revoke Date\" ,TBLCDSLPLEDGEREJECT.crevokedby as \"Revoke By\"  ");
               sbSql.AppendLine(" from TBLCDSLPLEDGEREJECT, TBLCDSLISIN, TBLCDSLREJECTIONMAST, TBLCDSLCLMAST ,TBLCDSLCOMPANY ");
               // Both conditions in this line narrow the rows before the joins below are applied.
               sbSql.AppendLine(" where  TBLCDSLPLEDGEREJECT.crejectstatus = 'R' and TBLCDSLPLEDGEREJECT.drevokeddate is not null ");
               sbSql.AppendLine(" and TBLCDSLPLEDGEREJECT.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber  ");
               sbSql.AppendLine(" and TBLCDSLPLEDGEREJECT.cisincode = TBLCDSLISIN.cisincode (+)  ");
               sbSql.AppendLine(" and TBLCDSLPLEDGEREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
               sbSql.AppendLine(" and TBLCDSLPLEDGEREJECT.cclientboid = TBLCDSLCLMAST.cclientboid  ");
               sbSql.AppendLine(" and TBLCDSLPLEDGEREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode (+) ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLPLEDGEREJECT.nfirmnumber = {0} ", vFirmNumber);
               }
               sbSql.AppendLine(" order by TBLCDSLPLEDGEREJECT.cclientboid,TBLCDSLPLEDGEREJECT.cprfnumber ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists client accounts recorded in TBLCDSLCLMASTreject together with the client's current
       /// details, for clients whose master status flag is 'R', ordered by client BO id.
       /// </summary>
       public DataTable InternalRejectionClient(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();

           try
           {
               sbSql.AppendLine(" select TBLCDSLCOMPANY.ndpid as \"Dp Id\",TBLCDSLCLMASTreject.cclientboid as \"Client Id\",TBLCDSLCLMAST.cclientname as \"Client Name\",TBLCDSLCLMAST.cdpinternalreferenceno as \"Internal Ref No\",  ");
               sbSql.AppendLine("     TBLCDSLCLMASTreject.drejectdate as \"Reject Date\",TBLCDSLCLMASTreject.drevokeddate as \"Revoke Date\",TBLCDSLCLMASTreject.nrejectioncode as \"Rejection Code\",  ");
               // These three columns have no alias, so their DataTable names are whatever the
               // database reports for the bare column names.
               sbSql.AppendLine("     TBLCDSLREJECTIONMAST.crejectiondesc,TBLCDSLCLMASTreject.cremarks,TBLCDSLCLMASTreject.crejectedby,  ");
               sbSql.AppendLine("     TBLCDSLCLMASTreject.crevokedby as \"Revoke By\" ");
               sbSql.AppendLine("     From TBLCDSLCLMASTreject, TBLCDSLCOMPANY, TBLCDSLREJECTIONMAST, TBLCDSLCLMAST ");
               sbSql.AppendLine("     where TBLCDSLCLMASTreject.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber ");
               // Client master is marked optional with (+), but the cstatusflag condition below
               // has no (+), and a missing client row gives a null flag that fails it; the effect
               // is that only reject rows with a matching client master row come back.
               sbSql.AppendLine("     and TBLCDSLCLMASTreject.cclientboid=TBLCDSLCLMAST.cclientboid(+)    ");
               sbSql.AppendLine("     and TBLCDSLCLMASTreject.nfirmnumber=TBLCDSLCLMAST.nfirmnumber(+)    ");
               sbSql.AppendLine("     and TBLCDSLCLMASTreject.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode (+) ");
               // Selecting flag 'R' here and flag 'A' in the revoke list splits the same reject
               // table between the two exports by the client's current status.
               sbSql.AppendLine("     and TBLCDSLCLMAST.cstatusflag='R'  ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLCLMASTreject.nfirmnumber = {0} ", vFirmNumber);
               }
               sbSql.AppendLine(" order by TBLCDSLCLMASTreject.cclientboid ");


               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists reject records that carry a revoke date and whose client master status is now 'A',
       /// ordered by client BO id.
       /// </summary>
       public DataTable InternalRejectionClientRevoke(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();

           try
           {
               sbSql.AppendLine(" select TBLCDSLCOMPANY.ndpid as \"Dp Id\",TBLCDSLCLMASTreject.cclientboid as \"Client Id\",TBLCDSLCLMAST.cclientname as \"Client Name\",TBLCDSLCLMAST.cdpinternalreferenceno as \"Internal Ref No\",  ");
               // crevokedby is selected twice, as "Revoke User" here and as "Revoke By" below, so
               // both columns hold the same value.
               sbSql.AppendLine("     TBLCDSLCLMASTreject.drejectdate as \"Reject Date\",TBLCDSLCLMASTreject.drevokeddate as \"Revoke Date\",TBLCDSLCLMASTreject.crevokedby as \"Revoke User\", TBLCDSLCLMASTreject.nrejectioncode as \"Rejection Code\",  ");
               sbSql.AppendLine("     TBLCDSLREJECTIONMAST.crejectiondesc,TBLCDSLCLMASTreject.cremarks,TBLCDSLCLMASTreject.crejectedby,  ");
               sbSql.AppendLine("     TBLCDSLCLMASTreject.crevokedby as \"Revoke By\" ");
               sbSql.AppendLine("     From TBLCDSLCLMASTreject, TBLCDSLCOMPANY, TBLCDSLREJECTIONMAST, TBLCDSLCLMAST ");
               sbSql.AppendLine("     where TBLCDSLCLMASTreject.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber ");
               sbSql.AppendLine("     and TBLCDSLCLMASTreject.cclientboid=TBLCDSLCLMAST.cclientboid(+)    ");
               sbSql.AppendLine("     and TBLCDSLCLMASTreject.nfirmnumber=TBLCDSLCLMAST.nfirmnumber(+)    ");
               sbSql.AppendLine("     and TBLCDSLCLMASTreject.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode (+) ");
               // As in the rejection list, the flag test has no (+), so only reject rows with a
               // matching client master row are returned.
               sbSql.AppendLine("     and TBLCDSLCLMASTreject.drevokeddate is not null and TBLCDSLCLMAST.cstatusflag = 'A'  ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLCLMASTreject.nfirmnumber = {0} ", vFirmNumber);
               }
               sbSql.AppendLine(" order by TBLCDSLCLMASTreject.cclientboid ");


               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists destat requests rejected with status 'A', with DP id, DRF number, client, ISIN,
       /// quantity and rejection description, ordered by client and DRF number.
       /// </summary>
       public DataTable DestatInternalRejection(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();

           try
           {
               sbSql.AppendLine("  select TBLCDSLCOMPANY.ndpid as \"Dp Id\",TBLCDSLDESTATREJECT.cdrfnumber  as \"Drf Number\", TBLCDSLDESTATREJECT.dentrydate as \"Entry Date\" ,  ");
               sbSql.AppendLine("    TBLCDSLDESTATREJECT.cclientboid as \"Client Id\",TBLCDSLCLMAST.cclientname as \"Client Name\",TBLCDSLDESTATREJECT.cisincode as \"Isin Code\",TBLCDSLISIN.cisinshortname as \"Isin Name\" ,  ");
               sbSql.AppendLine("       TBLCDSLDESTATREJECT.nquantity as \"Quantity\",   ");
               sbSql.AppendLine("       TBLCDSLDESTATREJECT.nrejectioncode as \"Rejection Code\" , TBLCDSLREJECTIONMAST.crejectiondesc as \"Rejection Desc\" ,  ");
               // The remarks column is named "Remar" here and "Remark" in the revoke list, so
               // consumers of both exports must use each name as written.
               sbSql.AppendLine("       TBLCDSLDESTATREJECT.cremarks as \"Remar\" ,TBLCDSLDESTATREJECT.crejectedby as \"Rejected By\"  ");
               sbSql.AppendLine("  from TBLCDSLDESTATREJECT, TBLCDSLISIN, TBLCDSLREJECTIONMAST, TBLCDSLCLMAST,TBLCDSLCOMPANY  ");
               sbSql.AppendLine(" where  TBLCDSLDESTATREJECT.crejectstatus = 'A'  ");
               // Company, and client master on firm and BO id, are inner joins; ISIN and rejection
               // master are optional.
               sbSql.AppendLine("       and TBLCDSLDESTATREJECT.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber  ");
               sbSql.AppendLine("       and TBLCDSLDESTATREJECT.cisincode = TBLCDSLISIN.cisincode (+)     ");
               sbSql.AppendLine("       and TBLCDSLDESTATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber   ");
               sbSql.AppendLine("       and TBLCDSLDESTATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid   ");
               sbSql.AppendLine("       and TBLCDSLDESTATREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode (+)  ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLDESTATREJECT.nfirmnumber = {0} ", vFirmNumber);
               }
               sbSql.AppendLine(" order by TBLCDSLDESTATREJECT.cclientboid ,TBLCDSLDESTATREJECT.cdrfnumber ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Revoke counterpart of the destat rejection list: status 'R' with a revoke date, adding
       /// revoke date and revoking user.
       /// </summary>
       public DataTable DestatInternalRevoke(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();

           try
           {
               sbSql.AppendLine("  select TBLCDSLCOMPANY.ndpid as \"Dp Id\",TBLCDSLDESTATREJECT.cdrfnumber  as \"Drf Number\", TBLCDSLDESTATREJECT.dentrydate as \"Entry Date\" ,  ");
               sbSql.AppendLine("    TBLCDSLDESTATREJECT.cclientboid as \"Client Id\",TBLCDSLCLMAST.cclientname as \"Client Name\",TBLCDSLDESTATREJECT.cisincode as \"Isin Code\",TBLCDSLISIN.cisinshortname as \"Isin Name\" ,  ");
               sbSql.AppendLine("       TBLCDSLDESTATREJECT.nquantity as \"Quantity\",   ");
               sbSql.AppendLine("       TBLCDSLDESTATREJECT.nrejectioncode as \"Rejection Code\" , TBLCDSLREJECTIONMAST.crejectiondesc as \"Rejection Desc\" ,  ");
               sbSql.AppendLine("       TBLCDSLDESTATREJECT.cremarks as \"Remark\" ,TBLCDSLDESTATREJECT.crejectedby as \"Rejected By\",  ");
               sbSql.AppendLine("       TBLCDSLDESTATREJECT.drevokeddate as \"Revoke Date\" ,TBLCDSLDESTATREJECT.crevokedby as \"Revoke By\"  ");
               sbSql.AppendLine("  from TBLCDSLDESTATREJECT, TBLCDSLISIN, TBLCDSLREJECTIONMAST, TBLCDSLCLMAST,TBLCDSLCOMPANY  ");
               // Both the status and the revoke date are required; an 'R' row without a date is
               // not listed.
               sbSql.AppendLine(" where  TBLCDSLDESTATREJECT.crejectstatus = 'R' and TBLCDSLDESTATREJECT.drevokeddate is not null ");
               sbSql.AppendLine("       and TBLCDSLDESTATREJECT.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber  ");
               sbSql.AppendLine("       and TBLCDSLDESTATREJECT.cisincode = TBLCDSLISIN.cisincode (+)     ");
               sbSql.AppendLine("       and TBLCDSLDESTATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber   ");
               sbSql.AppendLine("       and TBLCDSLDESTATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid   ");
               sbSql.AppendLine("       and TBLCDSLDESTATREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode (+)  ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLDESTATREJECT.nfirmnumber = {0} ", vFirmNumber);
               }
               sbSql.AppendLine(" order by TBLCDSLDESTATREJECT.cclientboid ,TBLCDSLDESTATREJECT.cdrfnumber ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists rejected delivery instructions with status 'A' and works out the owning client from
       /// slip book issues, not from a client id on the rejection row.
       /// </summary>
       public DataTable InternalRejectionSlip(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();

           try
           {
               // NFILETYPE maps 3 to 'On Mrk', 5 to 'Off Mrk' and 4 to 'InterDepository'; every
               // other value, null included, falls to the ELSE and shows 'Early Pay'.
               sbSql.AppendLine(" select TBLCDSLCOMPANY.ndpid as \"Dp Id\",  TBLCDSLCLMAST.cclientboid AS \"Client Id\",TBLCDSLCLMAST.cclientname \"Client Name\",case when NFILETYPE=3 then 'On Mrk'  when NFILETYPE=5 then 'Off Mrk'  when NFILETYPE=4  then 'InterDepository' else  'Early Pay' end as \"Tran Type\",TBLCDSLINSTREJECT.cslipno as \"Slip\", ");
               sbSql.AppendLine(" TBLCDSLINSTREJECT.nserialno as \"Serial No\" , TBLCDSLINSTREJECT.dexecutiondate as \"Execution Date\" , ");
               sbSql.AppendLine("       TBLCDSLINSTREJECT.cisincode as \"Isin Code\", TBLCDSLISIN.cisinshortname as \"Short Name\" ,                 ");
               sbSql.AppendLine("       TBLCDSLINSTREJECT.nquantity as \"Quantity\",                                           ");
               sbSql.AppendLine("       TBLCDSLINSTREJECT.nrejectioncode as \"Rejection Code\" , TBLCDSLREJECTIONMAST.crejectiondesc as \"Rejection Desc\" ,   ");
               sbSql.AppendLine("       TBLCDSLINSTREJECT.cremarks as \"Remark\" ,TBLCDSLINSTREJECT.crejectedby as \"Rejected By\"  ");
               sbSql.AppendLine(" from TBLCDSLINSTREJECT, TBLCDSLISIN, TBLCDSLREJECTIONMAST, TBLCDSLCLMAST  ,TBLCDSLCOMPANY     ");
               sbSql.AppendLine(" where TBLCDSLINSTREJECT.crejectstatus = 'A'                                  ");
               // The company join and the client master join on firm number are inner; the client
               // itself is chosen by the subquery two lines below.
               sbSql.AppendLine("       and TBLCDSLINSTREJECT.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber               ");
               sbSql.AppendLine("       and TBLCDSLINSTREJECT.cisincode = TBLCDSLISIN.cisincode (+)                ");
               sbSql.AppendLine("       and TBLCDSLINSTREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber              ");
               // A client is linked when one of its issued books on the same firm covers the
               // rejected serial number: a book starting at 101 with 25 slips covers 101 to 101 +
               // 25 - 1 = 125, so serial 110 matches and 126 does not. BETWEEN includes both ends.
               sbSql.AppendLine("       and TBLCDSLCLMAST.cclientboid in (select TBLCDSLCLIENTCHQ.cclientboid from TBLCDSLCLIENTCHQ where TBLCDSLCLIENTCHQ.nfirmnumber = TBLCDSLINSTREJECT.nfirmnumber and TBLCDSLINSTREJECT.nserialno between TBLCDSLCLIENTCHQ.nstartchequeno and TBLCDSLCLIENTCHQ.nstartchequeno+TBLCDSLCLIENTCHQ.ntotalcheques-1 ) ");
               sbSql.AppendLine("       and TBLCDSLINSTREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode (+) ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLINSTREJECT.nfirmnumber = {0} ", vFirmNumber);
               }
               // The sort uses the rejection table's BO id, not the client id shown, then file
               // type, slip number and serial number.
               sbSql.AppendLine(" order by TBLCDSLINSTREJECT.cclientboid , NFILETYPE,TBLCDSLINSTREJECT.cslipno,TBLCDSLINSTREJECT.nserialno ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Revoke counterpart of the slip rejection list, for status 'R' rows that carry a revoke
       /// date, adding revoke date and revoking user.
       /// </summary>
       public DataTable InternalRejectionSlipRevoke(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();

           try
           {
               // The file-type CASE is the same as in the rejection list, so both exports label
               // transaction types alike.
               sbSql.AppendLine(" select TBLCDSLCOMPANY.ndpid as \"Dp Id\",  TBLCDSLCLMAST.cclientboid AS \"Client Id\",TBLCDSLCLMAST.cclientname \"Client Name\",case when NFILETYPE=3 then 'On Mrk'  when NFILETYPE=5 then 'Off Mrk'  when NFILETYPE=4  then 'InterDepository' else  'Early Pay' end as \"Tran Type\",TBLCDSLINSTREJECT.cslipno as \"Slip\", ");
               sbSql.AppendLine(" TBLCDSLINSTREJECT.nserialno as \"Serial No\" , TBLCDSLINSTREJECT.dexecutiondate as \"Execution Date\" , ");
               sbSql.AppendLine("       TBLCDSLINSTREJECT.cisincode as \"Isin Code\", TBLCDSLISIN.cisinshortname as \"Short Name\" ,                 ");
               sbSql.AppendLine("       TBLCDSLINSTREJECT.nquantity as \"Quantity\",                                           ");
               sbSql.AppendLine("       TBLCDSLINSTREJECT.nrejectioncode as \"Rejection Code\" , TBLCDSLREJECTIONMAST.crejectiondesc as \"Rejection Desc\" ,   ");
               sbSql.AppendLine("       TBLCDSLINSTREJECT.cremarks as \"Remark\" ,TBLCDSLINSTREJECT.crejectedby as \"Rejected By\",  ");
               sbSql.AppendLine("       TBLCDSLINSTREJECT.drevokeddate as \"Revoke Date\" ,TBLCDSLINSTREJECT.crevokedby as \"Revoke By\"  ");
               sbSql.AppendLine(" from TBLCDSLINSTREJECT, TBLCDSLISIN, TBLCDSLREJECTIONMAST, TBLCDSLCLMAST  ,TBLCDSLCOMPANY     ");
               sbSql.AppendLine(" where TBLCDSLINSTREJECT.crejectstatus = 'R' and  TBLCDSLINSTREJECT.drevokeddate is not null  ");
               sbSql.AppendLine("       and TBLCDSLINSTREJECT.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber               ");
               sbSql.AppendLine("       and TBLCDSLINSTREJECT.cisincode = TBLCDSLISIN.cisincode (+)                ");
               // This subquery matches serial ranges in TBLCDSLCLIENTCHQ without a firm condition,
               // and client master is not joined on firm in this query, so a serial number is
               // matched against issued books of every firm.
               sbSql.AppendLine("       and TBLCDSLCLMAST.cclientboid in (select TBLCDSLCLIENTCHQ.cclientboid from TBLCDSLCLIENTCHQ where TBLCDSLINSTREJECT.nserialno between TBLCDSLCLIENTCHQ.nstartchequeno and TBLCDSLCLIENTCHQ.nstartchequeno+TBLCDSLCLIENTCHQ.ntotalcheques-1 ) ");
               sbSql.AppendLine("       and TBLCDSLINSTREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode (+) ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLINSTREJECT.nfirmnumber = {0} ", vFirmNumber);
               }
               // Sort keys are the same as in the rejection list: rejection BO id, file type, slip
               // number, serial number.
               sbSql.AppendLine(" order by TBLCDSLINSTREJECT.cclientboid , NFILETYPE,TBLCDSLINSTREJECT.cslipno,TBLCDSLINSTREJECT.nserialno ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists restat requests rejected with status 'A'; the request number comes from
       /// cmfrrfnumber though its column is named "Rrf Number".
       /// </summary>
       public DataTable RestatInternalRejection(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();

           try
           {
               sbSql.AppendLine(" select TBLCDSLCOMPANY.ndpid as \"Dp Id\",TBLCDSLRESTATREJECT.cclientboid as \"Client Id\",TBLCDSLCLMAST.cclientname  as \"Client Name\",TBLCDSLRESTATREJECT.cmfrrfnumber as \"Rrf Number\" , TBLCDSLRESTATREJECT.dentrydate as \"Entry Date\", ");
               sbSql.AppendLine("        TBLCDSLRESTATREJECT.cisincode as \"Isin Code\" , TBLCDSLISIN.cisinshortname as \"Isin Name\" ,                     ");
               sbSql.AppendLine("        TBLCDSLRESTATREJECT.nquantity as \"Quantity\" ,                                               ");
               sbSql.AppendLine("        TBLCDSLRESTATREJECT.nrejectioncode as \"Rejection Code\" , TBLCDSLREJECTIONMAST.crejectiondesc as \"Rejection Desc\",       ");
               sbSql.AppendLine("        TBLCDSLRESTATREJECT.cremarks as \"Remarks\",TBLCDSLRESTATREJECT.crejectedby as \"Rejected By\"                    ");
               sbSql.AppendLine("   from TBLCDSLRESTATREJECT, TBLCDSLISIN, TBLCDSLREJECTIONMAST, TBLCDSLCLMAST,TBLCDSLCOMPANY         ");
               sbSql.AppendLine("  where TBLCDSLRESTATREJECT.crejectstatus = 'A'                                      ");
               // Company, and client master on firm and BO id, are inner joins; ISIN and rejection
               // master are optional lookups.
               sbSql.AppendLine("        and TBLCDSLRESTATREJECT.nfirmnumber= TBLCDSLCOMPANY.nfirmnumber                  ");
               sbSql.AppendLine("        and TBLCDSLRESTATREJECT.cisincode = TBLCDSLISIN.cisincode (+)                    ");
               sbSql.AppendLine("        and TBLCDSLRESTATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                  ");
               sbSql.AppendLine("        and TBLCDSLRESTATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid                  ");
               sbSql.AppendLine("        and TBLCDSLRESTATREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode (+) ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLRESTATREJECT.nfirmnumber = {0} ", vFirmNumber);
               }
               // Sorted by client and then by the same cmfrrfnumber shown as "Rrf Number".
               sbSql.AppendLine(" order by TBLCDSLRESTATREJECT.cclientboid ,TBLCDSLRESTATREJECT.cmfrrfnumber ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Revoke counterpart of the restat rejection list: status 'R' with a revoke date, adding
       /// revoke date and revoking user.
       /// </summary>
       public DataTable RestatInternalRevoke(long vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();

           try
           {
               sbSql.AppendLine(" select TBLCDSLCOMPANY.ndpid as \"Dp Id\",TBLCDSLRESTATREJECT.cclientboid as \"Client Id\",TBLCDSLCLMAST.cclientname  as \"Client Name\",TBLCDSLRESTATREJECT.cmfrrfnumber as \"Rrf Number\" , TBLCDSLRESTATREJECT.dentrydate as \"Entry Date\", ");
               sbSql.AppendLine("        TBLCDSLRESTATREJECT.cisincode as \"Isin Code\" , TBLCDSLISIN.cisinshortname as \"Isin Name\" ,                     ");
               sbSql.AppendLine("        TBLCDSLRESTATREJECT.nquantity as \"Quantity\" ,                                               ");
               sbSql.AppendLine("        TBLCDSLRESTATREJECT.nrejectioncode as \"Rejection Code\" , TBLCDSLREJECTIONMAST.crejectiondesc as \"Rejection Desc\",       ");
               sbSql.AppendLine("        TBLCDSLRESTATREJECT.cremarks as \"Remarks\",TBLCDSLRESTATREJECT.crejectedby as \"Rejected By\" ,                   ");
               sbSql.AppendLine("        TBLCDSLRESTATREJECT.drevokeddate as \"Revoke Date\",TBLCDSLRESTATREJECT.crevokedby as \"Revoke By\"                    ");
               sbSql.AppendLine("   from TBLCDSLRESTATREJECT, TBLCDSLISIN, TBLCDSLREJECTIONMAST, TBLCDSLCLMAST,TBLCDSLCOMPANY         ");
               // Both the status and the revoke date must be present for a row to be listed.
               sbSql.AppendLine("  where TBLCDSLRESTATREJECT.crejectstatus = 'R'  and  TBLCDSLRESTATREJECT.drevokeddate is not null ");
               sbSql.AppendLine("        and TBLCDSLRESTATREJECT.nfirmnumber= TBLCDSLCOMPANY.nfirmnumber                  ");
               sbSql.AppendLine("        and TBLCDSLRESTATREJECT.cisincode = TBLCDSLISIN.cisincode (+)                    ");
               sbSql.AppendLine("        and TBLCDSLRESTATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                  ");
               sbSql.AppendLine("        and TBLCDSLRESTATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid                  ");
               sbSql.AppendLine("        and TBLCDSLRESTATREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode (+) ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLRESTATREJECT.nfirmnumber = {0} ", vFirmNumber);
               }
               sbSql.AppendLine(" order by TBLCDSLRESTATREJECT.cclientboid ,TBLCDSLRESTATREJECT.cmfrrfnumber ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists demat entries from TBLCDSLPHYSHARE with client, ISIN, certificate, lock-in and
       /// courier details in DRF order. When IsBranch is exactly "Y" the rows are further limited
       /// to clients in branches the operator vUser may see for vFinancialyear; any other value,
       /// null included, skips that limit.
       /// </summary>
       public DataTable DematEntry(long vFirmNumber, string IsBranch, string vUser, string vFinancialyear, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();

           try
           {
               // Transaction, DRF and DRN numbers come first; the entry's own status flag is the
               // last column.
               sbSql.AppendLine(" select TBLCDSLCOMPANY.ndpid as \"Dp Id\",TBLCDSLPHYSHARE.ntransaction as \"Transaction No\", TBLCDSLPHYSHARE.cdrfnumber as \"Drf Number\", TBLCDSLPHYSHARE.ndrnnumber as \"Drn Number\",  ");
               sbSql.AppendLine(" TBLCDSLPHYSHARE.dentrydate as \"Entry Date\",                            ");
               sbSql.AppendLine(" TBLCDSLPHYSHARE.cclientboid as \"Client Id\", TBLCDSLCLMAST.cclientname as \"Client Name\", TBLCDSLPHYSHARE.cisincode as \"Isin Code\",           ");
               // replace swaps the character with code 38 for the text ' and ' in names and
               // remarks; this changes only the exported text, not the stored data.
               sbSql.AppendLine(" replace(TBLCDSLISIN.cisinshortname,chr(38),' and ') as \"Isin Name\", TBLCDSLPHYSHARE.CSECURITYTYPE as \"Security Type\",replace(TBLCDSLISIN.csecuritytypedescription,chr(38),' and ') as \"Security Type Desc\",                        ");
               // The "From Cert.No" alias appears twice in this select list, both times for
               // CCERTIFICATENUMBER.
               sbSql.AppendLine(" TBLCDSLISIN.nisinpaidupval as \"Isin Paidup Value\",CCERTIFICATENUMBER as \"From Cert.No\",CCERTIFICATENUMBERTO as \"To Cert.No\",CFOLIONUMBER as \"Folio No\",TBLCDSLPHYSHARE.cSTARTDISTINCTIVENO as \"Start Dist No\",TBLCDSLPHYSHARE.cENDDISTINCTIVENO as \"End Dist No\",CCERTIFICATENUMBER as \"From Cert.No\", TBLCDSLPHYSHARE.clockinstatus as \"Lockin Status\", TBLCDSLPHYSHARE.nlockincode as \"Lockin Code\",      ");
               sbSql.AppendLine(" replace(TBLCDSLPHYSHARE.clockinremarks,chr(38),' and ') as \"Lockin Remarks\", TBLCDSLPHYSHARE.dlockinexpirydate as \"Lockin Expiry Date\",                       ");
               sbSql.AppendLine(" TBLCDSLPHYSHARE.ccouriercode as \"Courier Code\", TBLCDSLCOURIER.ccouriername as \"Courier Name\", cinternaldocumentid as \"Internal Doc Id\",          ");
               sbSql.AppendLine(" ddispatchdate as \"Dispatch Date\", TBLCDSLPHYSHARE.dcourierdate as \"Courier Date\",                ");
               sbSql.AppendLine(" TBLCDSLPHYSHARE.cconsigneenumber as \"Consignee Number\", replace(TBLCDSLPHYSHARE.cremarks,chr(38),' and ') as \"Remarks\", TBLCDSLPHYSHARE.nentrymethod as \"Entry Mathod\",    ");
               sbSql.AppendLine(" TBLCDSLPHYSHARE.cmaker as \"Maker\", TBLCDSLPHYSHARE.cchecker as \"Checker\", replace(TBLCDSLPHYSHARE.cgenremark,chr(38),' and ') as \"General Remarks\",                ");
               sbSql.AppendLine(" TBLCDSLPHYSHARE.cstatusflag as \"Status Flag\"                                                          ");
               // Six tables are listed; only client master and company are required matches, the
               // rest are optional lookups.
               sbSql.AppendLine("  from TBLCDSLPHYSHARE, TBLCDSLCLMAST, TBLCDSLCOURIER, TBLCDSLCUSTSTHOLDER, TBLCDSLISIN,TBLCDSLCOMPANY    ");
               sbSql.AppendLine(" where TBLCDSLPHYSHARE.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                           ");
               sbSql.AppendLine("   and TBLCDSLPHYSHARE.cclientboid = TBLCDSLCLMAST.cclientboid                            ");
               sbSql.AppendLine("   and TBLCDSLPHYSHARE.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                            ");
               // Courier, custodian holder and ISIN are optional joins, so an entry with no
               // courier or an unknown ISIN still appears.
               sbSql.AppendLine("   and TBLCDSLPHYSHARE.ccouriercode = TBLCDSLCOURIER.ccouriercode(+)                      ");
               sbSql.AppendLine("   and TBLCDSLPHYSHARE.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+)                   ");
               sbSql.AppendLine("   and TBLCDSLPHYSHARE.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+)                   ");
               sbSql.AppendLine("   and TBLCDSLPHYSHARE.cisincode = TBLCDSLISIN.cisincode(+)                               ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLPHYSHARE.nfirmnumber = {0} ", vFirmNumber);
               }
               // The comparison is ordinal and case-sensitive, so "y" does not turn on the branch
               // limit.
               if (IsBranch == "Y")
               {
                   // The branch list is the union of two sources: branches recorded for the
                   // operator in tblCdslInetuser for the given financial year, and sub-branches in
                   // TBLCDSLIESUBBRANCH for that operator flagged with callowdplogin 'Y'. UNION
                   // removes duplicate codes, and if both sources are empty no rows come back.
                   sbSql.AppendLine("   and TBLCDSLCLMAST.cbranchcode in                                                   ");
                   sbSql.AppendLine("       (select cbranchcode                                                        ");
                   sbSql.AppendLine("          from tblCdslInetuser, TBLCDSLCOMPANY                                        ");
                   // User and year are the only caller strings in this query, and both go through
                   // EscapeSqlLiteral before being put inside quotes.
                   sbSql.AppendFormat("         where tblCdslInetuser.cfinancialyear = '{0}' ", EscapeSqlLiteral(vFinancialyear));
                   sbSql.AppendLine("           and tblCdslInetuser.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber               ");
                   // This line is an SQL comment; it is written with AppendLine so the line break
                   // ends the comment. Appended with AppendFormat it would run into the next
                   // fragment and comment out the operator condition.
                   sbSql.AppendLine("              -- and tblCdslInetuser.nfirmnumber = infirmnumber                   ");
                   sbSql.AppendFormat("           and tblCdslInetuser.coperator = '{0}' ", EscapeSqlLiteral(vUser));
                   sbSql.AppendLine("        union                                                                     ");
                   sbSql.AppendLine("        select cbranchcode                                                        ");
                   sbSql.AppendLine("          from TBLCDSLIESUBBRANCH, TBLCDSLCOMPANY                                         ");
                   sbSql.AppendLine("         where TBLCDSLIESUBBRANCH.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                ");
                   sbSql.AppendFormat("           and TBLCDSLIESUBBRANCH.coperator = '{0}' ", EscapeSqlLiteral(vUser));
                   // The closing parenthesis here ends the IN list opened above, so it must stay
                   // with this last fragment of the subquery.
                   sbSql.AppendLine("           and TBLCDSLIESUBBRANCH.callowdplogin = 'Y')                                ");
               }
               // cdrfnumber is unqualified; the sort runs on DRF number alone.
               sbSql.AppendLine(" order by cdrfnumber                                                              ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists remat entries with client, ISIN, lot type, certificate counts, lock-in details,
       /// close date and accepted and rejected quantities, in RRN order, with the same optional
       /// operator branch limit as the demat list.
       /// </summary>
       public DataTable RematEntry(long vFirmNumber, string IsBranch, string vUser, string vFinancialyear, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();

           try
           {
               sbSql.AppendLine(" select TBLCDSLCOMPANY.ndpid as \"Dp Id\", TBLCDSLREMAT.ntransaction as \"Transaction No\", TBLCDSLREMAT.dentrydate as \"Entry Date\", ");
               sbSql.AppendLine(" TBLCDSLREMAT.ddateofreceipt as \"Receipt Date\", TBLCDSLREMAT.crrfnumber as \"Rrf Number\", TBLCDSLREMAT.nrrnnumber as \"Rrn Number\",  ");
               sbSql.AppendLine(" TBLCDSLREMAT.cclientboid as \"Client Id\", TBLCDSLCLMAST.cclientname as \"Client Name\", TBLCDSLREMAT.cisincode as \"Isin Code\",TBLCDSLISIN.cisinshortname as \"Isin Name\", ");
               // clottype 'J' is shown as 'Jombo'; any other value, null included, shows 'Market
               // Lot'.
               sbSql.AppendLine(" TBLCDSLREMAT.nquantity as \"Quantity\",  case when TBLCDSLREMAT.clottype ='J' then 'Jombo' else 'Market Lot' end as \"Lot \", ");
               // nqtycertificateno is exported twice, under "No Cert." and "Qty Per Cert.", so
               // both columns hold the same value.
               sbSql.AppendLine(" TBLCDSLREMAT.nqtycertificateno  as \"No Cert.\",NQTYCERTIFICATENO as \"Qty Per Cert.\", TBLCDSLREMAT.crrnstatus as \"Status\",           ");
               sbSql.AppendLine(" TBLCDSLREMAT.clockinid as \"Lockin Id\", TBLCDSLREMAT.nlockincode as \"Lockin Code\",TBLCDSLREMAT.clockinstatus as \"Lockin Status\",TBLCDSLREMAT.dlockinreleasedate as \"Lockin Release Date\", ");
               sbSql.AppendLine(" TBLCDSLREMAT.cremarks as \"Remarks\", DCLOSEDATE as\"Close Date\",NDEMATACCEPTEDQTY as \"Accept Qty\",NDEMATREJECTEDQTY as \"Reject Qty.\",  ");
               sbSql.AppendLine(" TBLCDSLREMAT.nbatchno as \"Batch\", TBLCDSLREMAT.cmaker as \"Maker\", TBLCDSLREMAT.cchecker as \"Checker\",TBLCDSLREMAT.cstatusflag as \"Status Flag\"   ");
               sbSql.AppendLine("        from TBLCDSLREMAT, TBLCDSLISIN, TBLCDSLCLMAST, TBLCDSLCOMPANY           ");
               sbSql.AppendLine("       where TBLCDSLREMAT.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber           ");
               sbSql.AppendLine("         and TBLCDSLREMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber            ");
               sbSql.AppendLine("         and TBLCDSLREMAT.cclientboid = TBLCDSLCLMAST.cclientboid            ");
               // ISIN is an inner join here, with no (+), so a remat whose ISIN code is missing
               // from TBLCDSLISIN is not listed, unlike the demat entry list.
               sbSql.AppendLine("         and TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode                  ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLREMAT.nfirmnumber = {0} ", vFirmNumber);
               }
               // The branch limit tests the client's branch from TBLCDSLCLMAST, which is already
               // joined on firm and BO id above.
               if (IsBranch == "Y")
               {
                   sbSql.AppendLine("   and TBLCDSLCLMAST.cbranchcode in                                                   ");
                   sbSql.AppendLine("       (select cbranchcode                                                        ");
                   sbSql.AppendLine("          from tblCdslInetuser, TBLCDSLCOMPANY                                        ");
                   sbSql.AppendFormat("         where tblCdslInetuser.cfinancialyear = '{0}' ", EscapeSqlLiteral(vFinancialyear));
                   sbSql.AppendLine("           and tblCdslInetuser.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber               ");
                   sbSql.AppendFormat("           and tblCdslInetuser.coperator = '{0}' ", EscapeSqlLiteral(vUser));
                   sbSql.AppendLine("        union                                                                     ");
                   sbSql.AppendLine("        select cbranchcode                                                        ");
                   sbSql.AppendLine("          from TBLCDSLIESUBBRANCH, TBLCDSLCOMPANY                                         ");
                   sbSql.AppendLine("         where TBLCDSLIESUBBRANCH.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                ");
                   sbSql.AppendFormat("           and TBLCDSLIESUBBRANCH.coperator = '{0}' ", EscapeSqlLiteral(vUser));
                   sbSql.AppendLine("           and TBLCDSLIESUBBRANCH.callowdplogin = 'Y')                                ");
               }
               // Sorted by RRN number.
               sbSql.AppendLine("       order by TBLCDSLREMAT.nrrnnumber                                ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists restat entries with ISIN, RTA id, amount, lock-in reason and entry type, ordered by
       /// MFRRF number, with the optional operator branch limit.
       /// </summary>
       public DataTable RestatEntry(long vFirmNumber, string IsBranch, string vUser, string vFinancialyear, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();

           try
           {
               sbSql.AppendLine(" select TBLCDSLCOMPANY.ndpid as \"Dp Id\", TBLCDSLRESTAT.ntransaction as \"Transaction No\", TBLCDSLRESTAT.dentrydate as \"Entry Date\",     ");
               sbSql.AppendLine(" TBLCDSLRESTAT.ddateofreceipt as \"Receipt Date\", TBLCDSLRESTAT.cmfrrfnumber as \"Mfrrf No\", TBLCDSLRESTAT.nrrnnumber as \"Rrn No\", ");
               // nvl turns a missing RTA id into 0, including when the outer-joined ISIN row is
               // absent.
               sbSql.AppendLine(" TBLCDSLRESTAT.cclientboid as \"Client Id\",TBLCDSLCLMAST.cclientname as \"Client Name\", TBLCDSLRESTAT.cisincode as \"Isin Code\", TBLCDSLISIN.cisinshortname \"Isin Name\", nisinpaidupval as \"Isin Paidup\", nvl(TBLCDSLISIN.nrtaid, 0) as \"Rta Id\", csecuritytypedescription as \"Security Desc\",TBLCDSLRESTAT.nquantity as \"Quantity\", ");
               sbSql.AppendLine(" TBLCDSLRESTAT.nmfamount as \"Amt\",TBLCDSLRESTAT.clockinstatus as \"Lockin Status\",TBLCDSLRESTAT.nlockincode as \"Lockin Code\", TBLCDSLLOCKIN.clockinreason as \"Lockin Reason\",cmftype as \"MF Type\", TBLCDSLRESTAT.cremarks as \"Remark\",      ");
               sbSql.AppendLine(" TBLCDSLRESTAT.cmaker as \"Maker\",   TBLCDSLRESTAT.CCHECKER as \"Checker\" ,                                                           ");
               // The CASE has no ELSE, so entry methods other than 0 and 2 give a null entry type.
               sbSql.AppendLine(" case TBLCDSLRESTAT.nentrymethod                                                   ");
               sbSql.AppendLine("      when 0 then                                                                ");
               sbSql.AppendLine("       'Head Office'                                                             ");
               sbSql.AppendLine("      when 2 then                                                                ");
               sbSql.AppendLine("       'Branch'                                                                  ");
               sbSql.AppendLine("  end as \"Entry Type\", TBLCDSLRESTAT.cstatusflag as \"Status Flag\"              ");
               sbSql.AppendLine("   from TBLCDSLRESTAT,  TBLCDSLCLMAST, TBLCDSLISIN, TBLCDSLCOMPANY, TBLCDSLLOCKIN    ");
               sbSql.AppendLine("  where TBLCDSLRESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                            ");
               sbSql.AppendLine("    and TBLCDSLRESTAT.cclientboid = TBLCDSLCLMAST.cclientboid                            ");
               sbSql.AppendLine("    and TBLCDSLRESTAT.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                           ");
               sbSql.AppendLine("    and TBLCDSLRESTAT.cisincode = TBLCDSLISIN.cisincode(+)                               ");
               // Lock-in reason comes from an outer join on lock-in code, so an entry with no or
               // an unknown lock-in code still appears.
               sbSql.AppendLine("    and TBLCDSLRESTAT.nlockincode = TBLCDSLLOCKIN.nlockincode(+)                         ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLRESTAT.nfirmnumber = {0} ", vFirmNumber);
               }
               // Branch limit as in the other entry lists, tested against the restat client's
               // branch.
               if (IsBranch == "Y")
               {
                   sbSql.AppendLine("   and TBLCDSLCLMAST.cbranchcode in                                                   ");
                   sbSql.AppendLine("       (select cbranchcode                                                        ");
                   sbSql.AppendLine("          from tblCdslInetuser, TBLCDSLCOMPANY                                        ");
                   sbSql.AppendFormat("         where tblCdslInetuser.cfinancialyear = '{0}' ", EscapeSqlLiteral(vFinancialyear));
                   sbSql.AppendLine("           and tblCdslInetuser.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber               ");
                   sbSql.AppendFormat("           and tblCdslInetuser.coperator = '{0}' ", EscapeSqlLiteral(vUser));
                   sbSql.AppendLine("        union                                                                     ");
                   sbSql.AppendLine("        select cbranchcode                                                        ");
                   sbSql.AppendLine("          from TBLCDSLIESUBBRANCH, TBLCDSLCOMPANY                                         ");
                   sbSql.AppendLine("         where TBLCDSLIESUBBRANCH.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                ");
                   sbSql.AppendFormat("           and TBLCDSLIESUBBRANCH.coperator = '{0}' ", EscapeSqlLiteral(vUser));
                   sbSql.AppendLine("           and TBLCDSLIESUBBRANCH.callowdplogin = 'Y')                                ");
               }

               sbSql.AppendLine("  order by cmfrrfnumber  ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists destat requests from the header table TBLCDSLPHYSICALTODESTAT with one row per
       /// detail line of TBLCDSLPHYSICALTODESTATDET, ordered by DRF number, with the optional
       /// operator branch limit.
       /// </summary>
       public DataTable DestatEntry(long vFirmNumber, string IsBranch, string vUser, string vFinancialyear, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();

           try
           {
               // nvl shows a missing DRN number as 0.
               sbSql.AppendLine("  select TBLCDSLCOMPANY.ndpid as \"Dp Id\", TBLCDSLPHYSICALTODESTAT.cdrfnumber as \"Drf No\",nvl(TBLCDSLPHYSICALTODESTATDET.ndrnnumber, 0)   as \"Drn Number\", nsubtransaction as \"Sub Tran No\",TBLCDSLPHYSICALTODESTAT.CCLIENTBOID as \"Client Id\",TBLCDSLCLMAST.cclientname as \"Clint Name\", ");
               sbSql.AppendLine("  TBLCDSLPHYSICALTODESTATDET.cisincode as \"Isin Code\", TBLCDSLISIN.cisinshortname as \"Isin Name\",                           ");
               sbSql.AppendLine("  nisinpaidupval as \"Isin PaidUp Value\", nquantity as \"Quantity\", cqtymode as \"Mode\", nnoofcertificates as \"Certifivcate No\", cfolionumber as \"Follio No\",  TBLCDSLPHYSICALTODESTAT.dcourierdate as \"Courier Date\",  ");
               sbSql.AppendLine("  nvl(TBLCDSLISIN.nrtaid, 0) as \"Rta Id\", tblcdslisinsectype.csecuritytypedescription as \"Security Desc\",                         ");
               sbSql.AppendLine("  CLOCKINSTATUS  As \"Lockin Status\",NLOCKINCODE as \"Lockin Code\",CLOCKINREMARKS as \"Lockin Remarks\",DLOCKINEXPIRYDATE as \"Lock Expiry Date\", ");
               // The \t escapes put tab characters into the SQL text; the database treats them as
               // whitespace, so they do not change the query.
               sbSql.AppendLine("  TBLCDSLPHYSICALTODESTAT.CCOURIERCODE\t  As \"Courier Code\",CINTERNALDOCUMENTID as \"Internal DocId\",DDISPATCHDATE\t as \"Dispach Date\",DCOURIERDATE\tas \"Courier Date\",TBLCDSLPHYSICALTODESTAT.CMAKER\t as \"Maker\",TBLCDSLPHYSICALTODESTAT.CCHECKER as \"Checker\" ");
               sbSql.AppendLine("  from TBLCDSLPHYSICALTODESTATDET, TBLCDSLPHYSICALTODESTAT, TBLCDSLISIN, TBLCDSLCOURIER,                   ");
               sbSql.AppendLine("       TBLCDSLCOMPANY, TBLCDSLCLMAST ,tblcdslisinsectype                                                              ");
               // ISIN is an inner join on the detail's ISIN code, while security type and courier
               // are optional; header and detail are linked on firm and DRF number.
               sbSql.AppendLine(" where TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode                                ");
               sbSql.AppendLine("  and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)         ");
               sbSql.AppendLine("   and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                             ");
               sbSql.AppendLine("   and TBLCDSLPHYSICALTODESTAT.cclientboid = TBLCDSLCLMAST.cclientboid                             ");
               sbSql.AppendLine("   and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber                ");
               sbSql.AppendLine("   and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber                  ");
               sbSql.AppendLine("   and TBLCDSLPHYSICALTODESTAT.ccouriercode = TBLCDSLCOURIER.ccouriercode(+)                       ");
               // The company row is found through the detail's firm number while the firm filter
               // below tests the header's; the header-detail join makes the two equal.
               sbSql.AppendLine("   and TBLCDSLPHYSICALTODESTATDET.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                         ");
               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLPHYSICALTODESTAT.nfirmnumber = {0} ", vFirmNumber);
               }
               if (IsBranch == "Y")
               {
                   sbSql.AppendLine("   and TBLCDSLCLMAST.cbranchcode in                                                   ");
                   sbSql.AppendLine("       (select cbranchcode                                                        ");
                   sbSql.AppendLine("          from tblCdslInetuser, TBLCDSLCOMPANY                                        ");
                   sbSql.AppendFormat("         where tblCdslInetuser.cfinancialyear = '{0}' ", EscapeSqlLiteral(vFinancialyear));
                   sbSql.AppendLine("           and tblCdslInetuser.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber               ");
                   sbSql.AppendFormat("           and tblCdslInetuser.coperator = '{0}' ", EscapeSqlLiteral(vUser));
                   sbSql.AppendLine("        union                                                                     ");
                   sbSql.AppendLine("        select cbranchcode                                                        ");
                   sbSql.AppendLine("          from TBLCDSLIESUBBRANCH, TBLCDSLCOMPANY                                         ");
                   sbSql.AppendLine("         where TBLCDSLIESUBBRANCH.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                ");
                   sbSql.AppendFormat("           and TBLCDSLIESUBBRANCH.coperator = '{0}' ", EscapeSqlLiteral(vUser));
                   sbSql.AppendLine("           and TBLCDSLIESUBBRANCH.callowdplogin = 'Y')                                ");
               }
               // Sorted by the header's DRF number, so detail lines of one request stay together.
               sbSql.AppendLine("  order by TBLCDSLPHYSICALTODESTAT.cdrfnumber  ");


               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists pledge set-up records from TBLCDSLPLEDGEDTL with pledgor and pledgee names, pledge
       /// type and sub-type texts, PLAR status and a status text, ordered by DP id and serial
       /// number. SELECT DISTINCT collapses rows that come out identical, which the outer joins can
       /// produce when a lookup table has several matching rows with the same values.
       /// </summary>
       public DataTable TransactionsPledgeSetup(long vFirmNumber,string IsBranch,string vUser,string vFinancialyear, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();

           try
           {

               // Every fragment in the main statement goes through AppendFormat with no arguments,
               // so none of them may contain a brace.
               sbSql.AppendFormat("    select distinct TBLCDSLCOMPANY.ndpid as \"Dp Id\",TBLCDSLPLEDGEDTL.nserialno as \"Serial No\" , TBLCDSLPLEDGEDTL.dtransactiondate as \"Transaction Date\",  ");
               sbSql.AppendFormat(" TBLCDSLPLEDGEDTL.cpledgecode as \"Pledge Code\", TBLCDSLPLEDGEDTL.cpledgorboid as \"Pledger BoId\", TBLCDSLCLMAST.cclientname  as \"Client Name\",             ");
               sbSql.AppendFormat(" TBLCDSLPLEDGEDTL.cpledgeeboid  as \"Pledgee Boid\",                                                              ");
               // The pledgee name falls back in three steps: the client master name when the
               // pledgee BO id is a client of the same firm, else the name in TBLCDSLPLEDGEEMAST,
               // else the DP name found through the derived table x. decode(a, null, b, a) yields
               // b only when a is null.
               sbSql.AppendFormat(" decode(pledgee.cclientname, null,                                                       ");
               sbSql.AppendFormat("         decode(TBLCDSLPLEDGEEMAST.cpledgeename, null, x.cdpname,                            ");
               sbSql.AppendFormat("                 TBLCDSLPLEDGEEMAST.cpledgeename), pledgee.cclientname) as \"Pledgee Name\",     ");
               sbSql.AppendFormat(" TBLCDSLPLEDGEDTL.ddateofpledge as \"Pledge Date\", TBLCDSLPLEDGEDTL.dpledgeexpdate as \"Pledge Expiry Date\", TBLCDSLPLEDGEDTL.cagreementno as \"Agreement No\",     ");
               sbSql.AppendFormat(" TBLCDSLPLEDGEDTL.csecuritytype as \"Security Type\", TBLCDSLPLEDGEDTL.ntransaction as \"Transaction No\", TBLCDSLPLEDGEDTL.cpledgesubcode as \"Pledge Sub Code\",     ");
               sbSql.AppendFormat(" TBLCDSLPLTYPEBACKOFF.cpledgetype as \"Pledge Type\", TBLCDSLPLSUBTYPEBACKOFF.cpledgesubtype as \"Pledge Sub Type\",                             ");
               // These columns have no alias, so they keep the database's own names.
               sbSql.AppendFormat(" TBLCDSLPLEDGEDTL.npledgesequenceno,                                                         ");
               sbSql.AppendFormat("  TBLCDSLPLEDGEDTL.cmaker,TBLCDSLPLEDGEDTL.cchecker, TBLCDSLPLEDGEDTL.cplarstatus,                   ");
               // pledgesubtypeaccept is a second copy of the sub-type table matched on the PLAR
               // status instead of the sub-code, giving the text shown as "Pl AccReject".
               sbSql.AppendFormat(" pledgesubtypeaccept.cpledgesubtype as \"Pl AccReject\", TBLCDSLPLEDGEDTL.cplarexport as \"PLAR Export\",            ");
               sbSql.AppendFormat(" TBLCDSLPLEDGEDTL.cinternalslipno as \"Internal Slip\", TBLCDSLPLEDGEDTL.cplarremarks as \"PLAR Remarks\", TBLCDSLPLEDGEDTL.dacceptdate as \"Accept Date\",      ");
               sbSql.AppendFormat(" TBLCDSLPLEDGEDTL.clockinid as \"Lockin Id\",                                                                 ");
               // decode maps 'A', 'E' and 'V' to texts; any other status flag gives null.
               sbSql.AppendFormat(" decode(TBLCDSLPLEDGEDTL.cstatusflag, 'A', 'Newly Added', 'E', 'Exported', 'V',              ");
               sbSql.AppendFormat("         'Verified') as \"Status\", TBLCDSLPLEDGEDTL.nentrymethod as \"Entry Method\",                          ");
               sbSql.AppendFormat(" TBLCDSLPLEDGEDTL.ddateofreceipt as \"Receipt Date\"                                                             ");
               sbSql.AppendFormat("  from TBLCDSLPLEDGEDTL, TBLCDSLCLMAST, TBLCDSLPLTYPEBACKOFF, TBLCDSLPLSUBTYPEBACKOFF, TBLCDSLCLMAST pledgee,                 ");
               sbSql.AppendFormat("       TBLCDSLPLSUBTYPEBACKOFF pledgesubtypeaccept, TBLCDSLPLEDGEEMAST,  TBLCDSLCOMPANY,                                      ");
               // x maps a DP id to its name: substr(cpledgeeboid, 3, 6) takes six characters
               // starting at the third, so a BO id of AB123456XXXXXXXX gives 123456. If that span
               // holds a non-digit in a scanned pledge row, to_number can raise a database error,
               // and the method then returns null through the catch.
               sbSql.AppendFormat("       (select distinct to_number(substr(TBLCDSLPLEDGEDTL.cpledgeeboid, 3, 6)) as ndpid,                ");
               sbSql.AppendFormat("                         TBLCDSLDPMAST.cdpname as cdpname                                               ");
               sbSql.AppendFormat("           from TBLCDSLDPMAST, TBLCDSLPLEDGEDTL                                                             ");
               // The derived table reads TBLCDSLPLEDGEDTL across all firms, since it has no firm
               // condition; DISTINCT keeps one row per DP id and name pair.
               sbSql.AppendFormat("          where to_number(substr(TBLCDSLPLEDGEDTL.cpledgeeboid, 3, 6)) = TBLCDSLDPMAST.ndpid                ");
               sbSql.AppendFormat("         ) x                                                            ");
               sbSql.AppendFormat(" where TBLCDSLPLEDGEDTL.cpledgorboid = TBLCDSLCLMAST.cclientboid                ");
               sbSql.AppendFormat("   and TBLCDSLPLEDGEDTL.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                 ");
               sbSql.AppendFormat("   and TBLCDSLPLEDGEDTL.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                ");
               // The pledgee client is looked up in the same firm as the pledge and is optional,
               // so pledgees that are not clients of the firm still list with the fallback name.
               sbSql.AppendFormat("   and TBLCDSLPLEDGEDTL.cpledgeeboid = pledgee.cclientboid(+)               ");
               sbSql.AppendFormat("   and TBLCDSLPLEDGEDTL.nfirmnumber = pledgee.nfirmnumber(+)                ");
               sbSql.AppendFormat("   and TBLCDSLPLEDGEDTL.cpledgecode = TBLCDSLPLTYPEBACKOFF.cpledgecode(+)          ");
               // The sub-type text needs both pledge code and sub-code to match.
               sbSql.AppendFormat("   and TBLCDSLPLEDGEDTL.cpledgecode = TBLCDSLPLSUBTYPEBACKOFF.cpledgecode(+)       ");
               sbSql.AppendFormat("   and TBLCDSLPLEDGEDTL.cpledgesubcode = TBLCDSLPLSUBTYPEBACKOFF.cpledgesubcode(+) ");
               sbSql.AppendFormat("   and TBLCDSLPLEDGEDTL.cpledgecode = pledgesubtypeaccept.cpledgecode(+)    ");
               sbSql.AppendFormat("   and TBLCDSLPLEDGEDTL.cplarstatus = pledgesubtypeaccept.cpledgesubcode(+) ");
               sbSql.AppendFormat("   and TBLCDSLPLEDGEDTL.cpledgeeboid = TBLCDSLPLEDGEEMAST.cpledgeeboid(+)       ");
               // Matches on the same substr expression used inside x; the (+) keeps pledges whose
               // DP id has no TBLCDSLDPMAST row.
               sbSql.AppendFormat("   and to_number(substr(TBLCDSLPLEDGEDTL.cpledgeeboid, 3, 6)) = x.ndpid(+) ");

               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLPLEDGEDTL.nfirmnumber = {0} ", vFirmNumber);
               }
               // The branch limit tests the pledgor's branch, because TBLCDSLCLMAST here is the
               // pledgor's client row.
               if (IsBranch == "Y")
               {
                   sbSql.AppendLine("   and TBLCDSLCLMAST.cbranchcode in                                                   ");
                   sbSql.AppendLine("       (select cbranchcode                                                        ");
                   sbSql.AppendLine("          from tblCdslInetuser, TBLCDSLCOMPANY                                        ");
                   sbSql.AppendFormat("         where tblCdslInetuser.cfinancialyear = '{0}' ", EscapeSqlLiteral(vFinancialyear));
                   sbSql.AppendLine("           and tblCdslInetuser.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber               ");
                   sbSql.AppendLine("              -- and tblCdslInetuser.nfirmnumber = infirmnumber                   ");
                   sbSql.AppendFormat("           and tblCdslInetuser.coperator = '{0}' ", EscapeSqlLiteral(vUser));
                   sbSql.AppendLine("        union                                                                     ");
                   sbSql.AppendLine("        select cbranchcode                                                        ");
                   sbSql.AppendLine("          from TBLCDSLIESUBBRANCH, TBLCDSLCOMPANY                                         ");
                   sbSql.AppendLine("         where TBLCDSLIESUBBRANCH.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                ");
                   sbSql.AppendFormat("           and TBLCDSLIESUBBRANCH.coperator = '{0}' ", EscapeSqlLiteral(vUser));
                   sbSql.AppendLine("           and TBLCDSLIESUBBRANCH.callowdplogin = 'Y')                                ");
               }

               // Sorting by DP id then serial number keeps each depository's pledges together.
               sbSql.AppendLine("  order by TBLCDSLCOMPANY.ndpid ,TBLCDSLPLEDGEDTL.nserialno  ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }
       
       /// <summary>
       /// Same query as the set-up list, narrowed to rows whose sub-type entry has pledge code 'P'
       /// and a sub-code of A, C, E or R.
       /// </summary>
       public DataTable TransactionsPledgeAcceptReject(long vFirmNumber, string IsBranch, string vUser, string vFinancialyear, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();

           try
           {
               // The select list, tables, joins and derived table x repeat the set-up query
               // unchanged, so a change to one list's columns has to be made in both to keep them
               // alike.
               sbSql.AppendFormat("    select distinct TBLCDSLCOMPANY.ndpid as \"Dp Id\",TBLCDSLPLEDGEDTL.nserialno as \"Serial No\" , TBLCDSLPLEDGEDTL.dtransactiondate as \"Transaction Date\",  ");
               sbSql.AppendFormat(" TBLCDSLPLEDGEDTL.cpledgecode as \"Pledge Code\", TBLCDSLPLEDGEDTL.cpledgorboid as \"Pledger BoId\", TBLCDSLCLMAST.cclientname  as \"Client Name\",             ");
               sbSql.AppendFormat(" TBLCDSLPLEDGEDTL.cpledgeeboid  as \"Pledgee Boid\",                                                              ");
               sbSql.AppendFormat(" decode(pledgee.cclientname, null,                                                       ");
               sbSql.AppendFormat("         decode(TBLCDSLPLEDGEEMAST.cpledgeename, null, x.cdpname,                            ");
               sbSql.AppendFormat("                 TBLCDSLPLEDGEEMAST.cpledgeename), pledgee.cclientname) as \"Pledgee Name\",     ");
               sbSql.AppendFormat(" TBLCDSLPLEDGEDTL.ddateofpledge as \"Pledge Date\", TBLCDSLPLEDGEDTL.dpledgeexpdate as \"Pledge Expiry Date\", TBLCDSLPLEDGEDTL.cagreementno as \"Agreement No\",     ");
               sbSql.AppendFormat(" TBLCDSLPLEDGEDTL.csecuritytype as \"Security Type\", TBLCDSLPLEDGEDTL.ntransaction as \"Transaction No\", TBLCDSLPLEDGEDTL.cpledgesubcode as \"Pledge Sub Code\",     ");
               sbSql.AppendFormat(" TBLCDSLPLTYPEBACKOFF.cpledgetype as \"Pledge Type\", TBLCDSLPLSUBTYPEBACKOFF.cpledgesubtype as \"Pledge Sub Type\",                             ");
               sbSql.AppendFormat(" TBLCDSLPLEDGEDTL.npledgesequenceno,                                                         ");
               sbSql.AppendFormat("  TBLCDSLPLEDGEDTL.cmaker,TBLCDSLPLEDGEDTL.cchecker, TBLCDSLPLEDGEDTL.cplarstatus,                   ");
               sbSql.AppendFormat(" pledgesubtypeaccept.cpledgesubtype as \"Pl AccReject\", TBLCDSLPLEDGEDTL.cplarexport as \"PLAR Export\",            ");
               sbSql.AppendFormat(" TBLCDSLPLEDGEDTL.cinternalslipno as \"Internal Slip\", TBLCDSLPLEDGEDTL.cplarremarks as \"PLAR Remarks\", TBLCDSLPLEDGEDTL.dacceptdate as \"Accept Date\",      ");
               sbSql.AppendFormat(" TBLCDSLPLEDGEDTL.clockinid as \"Lockin Id\",                                                                 ");
               sbSql.AppendFormat(" decode(TBLCDSLPLEDGEDTL.cstatusflag, 'A', 'Newly Added', 'E', 'Exported', 'V',              ");
               sbSql.AppendFormat("         'Verified') as \"Status\", TBLCDSLPLEDGEDTL.nentrymethod as \"Entry Method\",                          ");
               sbSql.AppendFormat(" TBLCDSLPLEDGEDTL.ddateofreceipt as \"Receipt Date\"                                                             ");
               sbSql.AppendFormat("  from TBLCDSLPLEDGEDTL, TBLCDSLCLMAST, TBLCDSLPLTYPEBACKOFF, TBLCDSLPLSUBTYPEBACKOFF, TBLCDSLCLMAST pledgee,                 ");
               sbSql.AppendFormat("       TBLCDSLPLSUBTYPEBACKOFF pledgesubtypeaccept, TBLCDSLPLEDGEEMAST,  TBLCDSLCOMPANY,                                      ");
               sbSql.AppendFormat("       (select distinct to_number(substr(TBLCDSLPLEDGEDTL.cpledgeeboid, 3, 6)) as ndpid,                ");
               sbSql.AppendFormat("                         TBLCDSLDPMAST.cdpname as cdpname                                               ");
               sbSql.AppendFormat("           from TBLCDSLDPMAST, TBLCDSLPLEDGEDTL                                                             ");
               sbSql.AppendFormat("          where to_number(substr(TBLCDSLPLEDGEDTL.cpledgeeboid, 3, 6)) = TBLCDSLDPMAST.ndpid                ");
               sbSql.AppendFormat("         ) x                                                            ");
               sbSql.AppendFormat(" where TBLCDSLPLEDGEDTL.cpledgorboid = TBLCDSLCLMAST.cclientboid                ");
               sbSql.AppendFormat("   and TBLCDSLPLEDGEDTL.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                 ");
               sbSql.AppendFormat("   and TBLCDSLPLEDGEDTL.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                ");
               sbSql.AppendFormat("   and TBLCDSLPLEDGEDTL.cpledgeeboid = pledgee.cclientboid(+)               ");
               sbSql.AppendFormat("   and TBLCDSLPLEDGEDTL.nfirmnumber = pledgee.nfirmnumber(+)                ");
               sbSql.AppendFormat("   and TBLCDSLPLEDGEDTL.cpledgecode = TBLCDSLPLTYPEBACKOFF.cpledgecode(+)          ");
               sbSql.AppendFormat("   and TBLCDSLPLEDGEDTL.cpledgecode = TBLCDSLPLSUBTYPEBACKOFF.cpledgecode(+)       ");
               sbSql.AppendFormat("   and TBLCDSLPLEDGEDTL.cpledgesubcode = TBLCDSLPLSUBTYPEBACKOFF.cpledgesubcode(+) ");
               sbSql.AppendFormat("   and TBLCDSLPLEDGEDTL.cpledgecode = pledgesubtypeaccept.cpledgecode(+)    ");
               sbSql.AppendFormat("   and TBLCDSLPLEDGEDTL.cplarstatus = pledgesubtypeaccept.cpledgesubcode(+) ");
               sbSql.AppendFormat("   and TBLCDSLPLEDGEDTL.cpledgeeboid = TBLCDSLPLEDGEEMAST.cpledgeeboid(+)       ");
               sbSql.AppendFormat("   and to_number(substr(TBLCDSLPLEDGEDTL.cpledgeeboid, 3, 6)) = x.ndpid(+) ");

               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLPLEDGEDTL.nfirmnumber = {0} ", vFirmNumber);
               }

               // These conditions test the outer-joined sub-type table without (+), so a pledge
               // with no matching sub-type row fails them and is dropped; the filter therefore
               // acts as an inner join.
               sbSql.AppendFormat("   and TBLCDSLPLSUBTYPEBACKOFF.cpledgecode = 'P' ");
               sbSql.AppendFormat("  and TBLCDSLPLSUBTYPEBACKOFF.cpledgesubcode in ('A', 'C', 'E', 'R')  ");

               // Branch limit as in the set-up list, tested on the pledgor's client branch.
               if (IsBranch == "Y")
               {
                   sbSql.AppendLine("   and TBLCDSLCLMAST.cbranchcode in                                                   ");
                   sbSql.AppendLine("       (select cbranchcode                                                        ");
                   sbSql.AppendLine("          from tblCdslInetuser, TBLCDSLCOMPANY                                        ");
                   sbSql.AppendFormat("         where tblCdslInetuser.cfinancialyear = '{0}' ", EscapeSqlLiteral(vFinancialyear));
                   sbSql.AppendLine("           and tblCdslInetuser.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber               ");
                   sbSql.AppendLine("              -- and tblCdslInetuser.nfirmnumber = infirmnumber                   ");
                   sbSql.AppendFormat("           and tblCdslInetuser.coperator = '{0}' ", EscapeSqlLiteral(vUser));
                   sbSql.AppendLine("        union                                                                     ");
                   sbSql.AppendLine("        select cbranchcode                                                        ");
                   sbSql.AppendLine("          from TBLCDSLIESUBBRANCH, TBLCDSLCOMPANY                                         ");
                   sbSql.AppendLine("         where TBLCDSLIESUBBRANCH.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                ");
                   sbSql.AppendFormat("           and TBLCDSLIESUBBRANCH.coperator = '{0}' ", EscapeSqlLiteral(vUser));
                   sbSql.AppendLine("           and TBLCDSLIESUBBRANCH.callowdplogin = 'Y')                                ");
               }

               // Same ordering as the set-up list: DP id, then serial number.
               sbSql.AppendLine("  order by TBLCDSLCOMPANY.ndpid ,TBLCDSLPLEDGEDTL.nserialno  ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Lists rows of TBLCDSLEXTERNALPLEDGOR where a client of the firm is the pledgee, with
       /// pledge type texts and the pledgor name from TBLCDSLPLEDGEEMAST. No column is aliased to a
       /// heading, so the DataTable columns carry the database names, and cremarks is returned
       /// under the name cplarremarks.
       /// </summary>
       public DataTable TransactionsExternalPledgorAcceptReject(long vFirmNumber, string IsBranch, string vUser, string vFinancialyear, ref string lcErrorMessage, bool lbReturnError = false)
       {
           StringBuilder sbSql = new StringBuilder();

           try
           {
               // nfirmnumber itself is returned as a column here, alongside ndpid further down.
               sbSql.AppendFormat(" select TBLCDSLEXTERNALPLEDGOR.nfirmnumber, TBLCDSLEXTERNALPLEDGOR.npledgesequenceno,             ");
               sbSql.AppendFormat("          TBLCDSLEXTERNALPLEDGOR.ntransaction, TBLCDSLEXTERNALPLEDGOR.nsubtransaction,            ");
               sbSql.AppendFormat("          TBLCDSLEXTERNALPLEDGOR.dtransactiondate, TBLCDSLEXTERNALPLEDGOR.cpledgorboid,           ");
               sbSql.AppendFormat("          TBLCDSLEXTERNALPLEDGOR.cpledgeeboid, TBLCDSLEXTERNALPLEDGOR.cpledgecode,                ");
               sbSql.AppendFormat("          TBLCDSLEXTERNALPLEDGOR.cpledgesubcode, TBLCDSLEXTERNALPLEDGOR.ddateofpledge,            ");
               sbSql.AppendFormat("          TBLCDSLEXTERNALPLEDGOR.csecuritytype, TBLCDSLEXTERNALPLEDGOR.cagreementno,              ");
               sbSql.AppendFormat("          TBLCDSLEXTERNALPLEDGOR.dpledgeexpdate,                                              ");
               sbSql.AppendFormat("          TBLCDSLEXTERNALPLEDGOR.cremarks as cplarremarks,                                    ");
               sbSql.AppendFormat("          TBLCDSLEXTERNALPLEDGOR.cstatusflag, TBLCDSLEXTERNALPLEDGOR.cmaker,                      ");
               sbSql.AppendFormat("          TBLCDSLEXTERNALPLEDGOR.cchecker, TBLCDSLCOMPANY.ndpid, TBLCDSLPLTYPEBACKOFF.cpledgetype,       ");
               sbSql.AppendFormat("          TBLCDSLPLSUBTYPEBACKOFF.cpledgesubtype, TBLCDSLCLMAST.cclientname,                         ");
               sbSql.AppendFormat("          TBLCDSLPLEDGEEMAST.cpledgorname, TBLCDSLEXTERNALPLEDGOR.cinternalslipno,                ");
               sbSql.AppendFormat("          TBLCDSLEXTERNALPLEDGOR.dacceptdate, TBLCDSLEXTERNALPLEDGOR.ddateofreceipt               ");
               sbSql.AppendFormat("     from TBLCDSLEXTERNALPLEDGOR, TBLCDSLCLMAST, TBLCDSLPLTYPEBACKOFF, TBLCDSLPLSUBTYPEBACKOFF,                 ");
               sbSql.AppendFormat("          TBLCDSLPLEDGEEMAST, TBLCDSLCOMPANY                                                      ");
               sbSql.AppendFormat("    where TBLCDSLEXTERNALPLEDGOR.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                          ");
               // Client master is joined on the pledgee BO id, not the pledgor's, so the client
               // name and the branch limit below refer to the pledgee.
               sbSql.AppendFormat("      and TBLCDSLEXTERNALPLEDGOR.cpledgeeboid = TBLCDSLCLMAST.cclientboid                         ");
               // The pledgor name comes from TBLCDSLPLEDGEEMAST matched on cpledgorboid and is
               // optional, so unknown pledgors still appear with a null name.
               sbSql.AppendFormat("      and TBLCDSLEXTERNALPLEDGOR.cpledgorboid = TBLCDSLPLEDGEEMAST.cpledgorboid(+)                ");
               // Type and sub-type texts are optional lookups; the sub-type needs both codes to
               // match.
               sbSql.AppendFormat("      and TBLCDSLEXTERNALPLEDGOR.cpledgecode = TBLCDSLPLTYPEBACKOFF.cpledgecode(+)                   ");
               sbSql.AppendFormat("      and TBLCDSLEXTERNALPLEDGOR.cpledgecode = TBLCDSLPLSUBTYPEBACKOFF.cpledgecode(+)                ");
               sbSql.AppendFormat("      and TBLCDSLEXTERNALPLEDGOR.cpledgesubcode = TBLCDSLPLSUBTYPEBACKOFF.cpledgesubcode(+)          ");
               sbSql.AppendFormat("      and TBLCDSLEXTERNALPLEDGOR.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                         ");

               if (vFirmNumber > 0)
               {
                   sbSql.AppendFormat(@" and  TBLCDSLEXTERNALPLEDGOR.nfirmnumber = {0} ", vFirmNumber);
               }

               if (IsBranch == "Y")
               {
                   sbSql.AppendLine("   and TBLCDSLCLMAST.cbranchcode in                                                   ");
                   sbSql.AppendLine("       (select cbranchcode                                                        ");
                   sbSql.AppendLine("          from tblCdslInetuser, TBLCDSLCOMPANY                                        ");
                   sbSql.AppendFormat("         where tblCdslInetuser.cfinancialyear = '{0}' ", EscapeSqlLiteral(vFinancialyear));
                   sbSql.AppendLine("           and tblCdslInetuser.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber               ");
                   sbSql.AppendFormat("           and tblCdslInetuser.coperator = '{0}' ", EscapeSqlLiteral(vUser));
                   sbSql.AppendLine("        union                                                                     ");
                   sbSql.AppendLine("        select cbranchcode                                                        ");
                   sbSql.AppendLine("          from TBLCDSLIESUBBRANCH, TBLCDSLCOMPANY                                         ");
                   sbSql.AppendLine("         where TBLCDSLIESUBBRANCH.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                ");
                   sbSql.AppendFormat("           and TBLCDSLIESUBBRANCH.coperator = '{0}' ", EscapeSqlLiteral(vUser));
                   sbSql.AppendLine("           and TBLCDSLIESUBBRANCH.callowdplogin = 'Y')                                ");
               }

               sbSql.AppendLine("  order by TBLCDSLCOMPANY.ndpid ,TBLCDSLEXTERNALPLEDGOR.nserialno  ");

               lcErrorMessage = "OK";
               if (lbReturnError)
               {
                   lcErrorMessage = "OK" + sbSql.ToString();
               }

               return ExecuteDataTable(sbSql.ToString());
           }
           catch (Exception e)
           {
               lcErrorMessage = e.StackTrace.ToString() + " " + sbSql.ToString();
               return null;
           }
       }

       /// <summary>
       /// Doubles each single quote so the value can sit between quotes in SQL text as one literal:
       /// a'b becomes a''b, and a value with no quote comes back unchanged. Only single quotes are
       /// changed, and null is returned as null, which AppendFormat writes as no text.
       /// </summary>
       private static string EscapeSqlLiteral(string value)
       {
           return value == null ? null : value.Replace("'", "''");
       }
    }
}
