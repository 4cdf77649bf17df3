/*
 * Builds, but does not run, the text of one Oracle SELECT for a client holding statement,
 * appending it to two StringBuilders the caller passes in. vStringHold gets the held-securities
 * query in one of two shapes: a WITH chain that works out one closing rate per distinct ISIN when
 * vIsnewrate is true, or a single grouped query that calls the rate function for every group row.
 * vStringNoHold gets an optional UNION ALL branch listing clients with nothing held on the date,
 * and it always gets the ORDER BY. The caller therefore has to place vStringNoHold's text right
 * after vStringHold's. Only the form names HoldingNew, HoldingNewCLINFO and BILL produce any text;
 * the other flags only add, swap or drop joins, filters and computed columns. Every argument is
 * pasted into the SQL as literal text, so date strings have to read dd/mm/yyyy to match the
 * TO_DATE masks.
 */
using System;
using System.Linq;
using System.Net.Mail;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Text;
using Ionic.Zlib;
using System.Xml.Serialization;
using System.CodeDom;
using Ionic.Crc;
using Ionic.Zip;
using Oracle.ManagedDataAccess.Client;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Xml.Xsl;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http;
using System.Linq.Expressions;

namespace TelraVio
{
    public partial class MainReport : TelraVio.ValidateConnection
    {
        /// <summary>
        /// Returns nothing; its whole output is what it appends to vStringHold and vStringNoHold.
        /// vStringCond and vAddrQuery are raw SQL fragments from the caller. vStringCond is
        /// appended as extra WHERE conditions, so it has to start with a connective such as "and".
        /// vDigitalBouncemailFile is spliced into a FROM list. The date strings vClosingDate,
        /// vHoldingdate, vLedgerDate, vStartDate, vEndDate, vdBillFromdate and vdBillTodate are
        /// wrapped in TO_DATE with a day/month/year mask. vCGETFACEVALUE and vcgetlastclrate are
        /// only read on the older rate path.
        /// </summary>
        public void Clientholdingquery(StringBuilder vStringHold, StringBuilder vStringNoHold, bool vShowValue, string vDigitalBouncemailFile, int vFirmNumber, string vClosingDate, string vHoldingdate,
            int vExchangeId, string vReportDestination, bool vShowPledgeeHolding, bool vNohold, bool vPermAddr, string vStringCond, string vAddrQuery, string vFormName, string vFinancialyear, string vLedgerDate, bool vExcludeAmc, string vStartDate, string vEndDate,
            bool vIsFilteramt, double vFilteramt, string vdBillFromdate, string vdBillTodate, string vCGETFACEVALUE, string vcgetlastclrate ,bool vIsnewrate)
        {
                // Acts as a gate on the whole method. For any other vFormName, both builders are
                // left exactly as they were, and no ORDER BY is appended either.
                if (vFormName == "HoldingNew" || vFormName == "HoldingNewCLINFO" || vFormName == "BILL")
                {
                    // Picks between the two query shapes. True builds a WITH chain (parameter,
                    // clientdetails, isindetails, tblclosingrate) followed by a final select.
                    // False builds one flat grouped select with every lookup joined inline. On the
                    // true path, vShowValue is never read and rates are always computed.
                    if (vIsnewrate)
                    {
                        if (vFormName == "HoldingNew" || vFormName == "HoldingNewCLINFO" || vFormName == "BILL")
                        {
                            // Starts the WITH clause. Each CTE body after this one ends in a comma
                            // so that the next CTE name can follow, and the last CTE
                            // (tblclosingrate) ends without one, directly before the main select.
                            vStringHold.AppendLine("   with parameter as                                                                         ");
                            // The parameter CTE holds the firm's rows of TBLCDSLPARAMETER.
                            // tblclosingrate later joins isindetails to this CTE on firm number,
                            // so the face-value and last-close-rate settings handed to the rate
                            // function come from the database here, not from the vCGETFACEVALUE
                            // and vcgetlastclrate arguments.
                            vStringHold.AppendFormat("   (select CGETLASTCLRATE,CGETFACEVALUE,nfirmnumber from  TBLCDSLPARAMETER where  nfirmnumber = {0} ), ", vFirmNumber);
                            // The clientdetails CTE yields one row per selected client, carrying
                            // every descriptive column the final select shows. Its column list is
                            // identical in both branches below, because the final select names
                            // those columns one by one.
                            vStringHold.AppendLine("   clientdetails as                                                                           ");
                            // HoldingNewCLINFO takes the else branch: a reduced clientdetails that
                            // keeps only the name from TBLCDSLCLMAST and fills every other column
                            // with a blank or zero. The other two forms get full client details
                            // joined from the lookup tables.
                            if (vFormName != "HoldingNewCLINFO")
                            {

                                // distinct is needed because the driving table is
                                // TBLCDSLBOHOLDINGNEW. A client with many holding rows on the
                                // chosen date would otherwise appear once per holding, and those
                                // duplicates would multiply the rows of the final join.
                                vStringHold.AppendLine(" ( select distinct TBLCDSLBOHOLDINGNEW.nfirmnumber,                                          ");
                                vStringHold.AppendLine("  TBLCDSLBOHOLDINGNEW.cclientboid,                                                                   ");
                                vStringHold.AppendLine("  initcap(TBLCDSLCLMAST.cclientname) as cclientname,                                           ");
                                vStringHold.AppendLine("  initcap(tblcdslbrmast.cbranchname) AS cbranchname,                                           ");
                                vStringHold.AppendLine("  TBLCDSLCLMAST.cfamilycode AS CFAMILYCODE,                                                    ");
                                vStringHold.AppendLine("  initcap(TBLCDSLFAMILY.cfamilyname) AS CFAMILYNAME,                                           ");
                                vStringHold.AppendLine("  TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE,                                                    ");
                                vStringHold.AppendLine("  TBLCDSLCLDETAILS.citpannumber,                                                                ");
                                // With vPermAddr, each address column chooses between the
                                // permanent-address fields (CP prefix) and the ordinary ones. The
                                // choice is made per row on whether CPCLIENTADDRESS1 is blank.
                                if (vPermAddr == true)
                                {
                                    vStringHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',(nvl(TBLCDSLCLDETAILS.cclientaddress1,'')),(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,'')) ) AS cclientaddress1, ");
                                    vStringHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',(nvl(TBLCDSLCLDETAILS.cclientaddress2,'')),(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS2,'')) ) AS cclientaddress2, ");
                                    vStringHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',(nvl(TBLCDSLCLDETAILS.cclientaddress3,'')),(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS3,'')) ) AS cclientaddress3, ");
                                    // Builds "CITY, Pin : 400001" from a city of CITY and pin
                                    // 400001. When the city is null or blank, the inner decode
                                    // returns NULL and the result is just "Pin : 400001". The 'Pin
                                    // : ' label is present even when the pin itself is empty.
                                    vStringHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,''), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,''),'','', (nvl(TBLCDSLCLDETAILS.CPclientcity,'')) ||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.CPclientpincode,'')) AS cclientcityPin, ");
                                    vStringHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,''))) , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',trim((nvl(TBLCDSLCLDETAILS.CPclientstate,'')))||', ')||trim((nvl(TBLCDSLCLDETAILS.CPclientcountry,' ')))) AS cclientstatecountry, ");
                                    // Combines the two previous patterns into "state, country,
                                    // city, Pin : pin". For example, ST, CO, CITY and 400001 give
                                    // "ST, CO, CITY, Pin : 400001". The ', ' between country and
                                    // city is always added, even when both sides are empty.
                                    vStringHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,''))) , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',trim((nvl(TBLCDSLCLDETAILS.CPclientstate,'')))||', ')||trim((nvl(TBLCDSLCLDETAILS.CPclientcountry,' '))))||', '||decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,' '),' ',' ', trim((nvl(TBLCDSLCLDETAILS.CPclientcity,' '))) ||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.CPclientpincode,' '))) AS cclientstatecountrypin, ");
                                    // When the ordinary address is in use, this yields "Tel No.
                                    // 123 Fax :  456", dropping either part whose field is blank.
                                    // When the permanent address is in use, only the permanent fax
                                    // part is produced and no telephone text appears.
                                    vStringHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,' '))) ,  decode(trim(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,' ')))) as CCLIENTPHONEFAXNO , ");
                                }
                                else
                                {
                                    // Without vPermAddr, the ordinary address fields are used
                                    // directly, with no fallback logic.
                                    vStringHold.AppendLine("(nvl(TBLCDSLCLDETAILS.cclientaddress1,'')) AS cclientaddress1, ");
                                    vStringHold.AppendLine("(nvl(TBLCDSLCLDETAILS.cclientaddress2,'')) AS cclientaddress2, ");
                                    vStringHold.AppendLine("(nvl(TBLCDSLCLDETAILS.cclientaddress3,'')) AS cclientaddress3, ");
                                    // Same city/pin layout as the permanent-address branch, only
                                    // reading the ordinary fields. A null city gives just "Pin : "
                                    // followed by the pin.
                                    vStringHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.cclientcity,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,' ')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,' ') AS cclientcityPin, ");
                                    vStringHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,' ')))  AS cclientstatecountry, ");
                                    // Produces "state, country, city, Pin : pin" from the ordinary
                                    // fields. Missing state or city drop their own trailing comma,
                                    // but the comma between the country part and the city part
                                    // stays.
                                    vStringHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,' ')))||', '||decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,' ')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' '))  AS cclientstatecountrypin, ");
                                    // Telephone and fax are each included only when nonblank. For
                                    // example, telephone 123 with no fax gives "Tel No. 123".
                                    vStringHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,''))) as CCLIENTPHONEFAXNO , ");
                                }
                                // The holder name columns below join suffix, title, first, middle
                                // and last name with single spaces and trim only the two ends. For
                                // example, title MR, first A, last B with no suffix or middle name
                                // gives "MR A  B", with two spaces where the middle name would be.
                                vStringHold.AppendLine("  TBLCDSLCLMAST.CLDCLIENTCODE as CLDCLIENTCODE,                                                ");
                                // cClientShName reads the csh* fields and cClientThName reads the
                                // cth* fields of TBLCDSLCUSTSTHOLDER. That table is outer-joined,
                                // so a client without a row there gets an empty name, not a
                                // dropped row.
                                vStringHold.AppendLine("  trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '')) || ' ' ||                                  ");
                                vStringHold.AppendLine("       trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '')) || ' ' ||                                   ");
                                vStringHold.AppendLine("       trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '')) || ' ' ||                               ");
                                vStringHold.AppendLine("       trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '')) || ' ' ||                              ");
                                vStringHold.AppendLine("       trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname, ''))) as cClientShName,                       ");
                                vStringHold.AppendLine("  trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '')) || ' ' ||                                  ");
                                vStringHold.AppendLine("       trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '')) || ' ' ||                                   ");
                                vStringHold.AppendLine("       trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '')) || ' ' ||                               ");
                                vStringHold.AppendLine("       trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '')) || ' ' ||                              ");
                                vStringHold.AppendLine("       trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname, ''))) as cClientThName,                       ");
                                // ccustomerstatus and cCustomerSubStatus both come from a column
                                // named ccustomerstatus, one in each of two tables, so the aliases
                                // are what keep them apart in the result.
                                vStringHold.AppendLine("  TBLCDSLCUSTSTATUS.ccustomerstatus as ccustomerstatus,                                        ");
                                vStringHold.AppendLine("  TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cCustomerSubStatus,                                  ");
                                vStringHold.AppendLine("  TBLCDSLDPSTATUS.cdpstatusdescription,                                                        ");
                                // The POA flag and its tbltemp inline view are added only when the
                                // caller's condition text names tbltemp.cClientPOA. That text
                                // refers to the tbltemp alias, which must then exist in the FROM
                                // list. Otherwise the column is a single space and tbltemp is
                                // never joined.
                                if (vStringCond.Contains("tbltemp.cClientPOA")==true)
                                { 
                                    // nvl maps clients missing from tbltemp to 'N', so the column
                                    // is always Y or N on this branch.
                                    vStringHold.AppendLine("  nvl(TBLTEMP.cClientPOA, 'N') as cClientPOA,                                              ");
                                }
                                else
                                {
                                    // Keeps the column present with a blank value, so the final
                                    // select's reference to clientdetails.cClientPOA still
                                    // resolves.
                                    vStringHold.AppendLine("  ' ' as cClientPOA,   ");
                                }
                                vStringHold.AppendLine("  ' ' as cguardianname,                                                                    ");
                                vStringHold.AppendLine("  TBLCDSLCUSTCATEGORY.ccustomercategory as ccustomercategory,                                  ");
                                vStringHold.AppendLine("  nvl(translate(TBLCDSLCLDETAILS.CEMAILADDRESS, ',', ';'), ' ') as CEMAILADDRESS,              ");
                                vStringHold.AppendLine("  NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC, ',', ';'), ' ') as CEMAILADDRESSCC,   ");
                                vStringHold.AppendLine("  NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC, ',', ';'), ' ') as CEMAILADDRESSBCC, ");

                                // The closing date and holding date are placed as constant columns
                                // on every client row. The closing date is also passed to the rate
                                // function later.
                                vStringHold.AppendFormat(" TO_DATE('{0}', 'dd/mm/yyyy') as dmrkdate, ", vClosingDate);
                                vStringHold.AppendFormat(" TO_DATE('{0}', 'dd/mm/yyyy') as dholdingdate  ", vHoldingdate);
                                // Lookup tables are listed comma-separated, and the joins are
                                // written in the WHERE clause, using Oracle's (+) marker for outer
                                // joins.
                                vStringHold.AppendLine(" from TBLCDSLBOHOLDINGNEW,                                                                            ");
                                vStringHold.AppendLine("   TBLCDSLCLMAST,                                                                              ");
                                vStringHold.AppendLine("   TBLCDSLCLBACKOFFDETAILS,                                                                    ");
                                vStringHold.AppendLine("   TBLCDSLCLDETAILS,                                                                           ");
                                vStringHold.AppendLine("   tblcdslbrmast,                                                                              ");
                                vStringHold.AppendLine("   TBLCDSLFAMILY,                                                                              ");
                                vStringHold.AppendLine("   TBLCDSLCUSTSTHOLDER,                                                                        ");
                                vStringHold.AppendLine("   TBLCDSLCUSTSTATUS,                                                                          ");
                                vStringHold.AppendLine("   TBLCDSLCUSTSUBSTATUS,                                                                       ");
                                vStringHold.AppendLine("   TBLCDSLDPSTATUS,                                                                            ");
                                vStringHold.AppendLine("   TBLCDSLCUSTPRODUCT,                                                                         ");
                                vStringHold.AppendLine("   TBLCDSLCUSTCATEGORY                                                                        ");
                                // Adds the tbltemp inline view to the FROM list under the same
                                // condition that added the cClientPOA column above. Both checks
                                // must agree, or the select list will refer to a missing alias.
                                if (vStringCond.Contains("tbltemp.cClientPOA") == true)
                                {
                                    vStringHold.AppendLine("  , (select TBLCDSLCLMAST.nfirmnumber,                                                          ");
                                    vStringHold.AppendLine("           TBLCDSLCLMAST.cclientboid,                                                          ");
                                    // Because TBLCDSLBOPOAHOLDER is outer-joined, its cclientboid
                                    // is null when the client has no qualifying POA row. decode
                                    // then gives 'N', any matched row gives 'Y', and max over the
                                    // group yields 'Y' if at least one row matched.
                                    vStringHold.AppendLine("           max(decode(TBLCDSLBOPOAHOLDER.cclientboid, null, 'N', 'Y')) as cClientPOA           ");
                                    vStringHold.AppendLine("      from TBLCDSLCLMAST, TBLCDSLBOPOAHOLDER, TBLCDSLCOMPANY                                           ");
                                    vStringHold.AppendLine("      where TBLCDSLCLMAST.cclientboid = TBLCDSLBOPOAHOLDER.cclientboid(+)                           ");
                                    vStringHold.AppendLine("      and TBLCDSLCLMAST.nfirmnumber = TBLCDSLBOPOAHOLDER.nfirmnumber(+)                           ");
                                    vStringHold.AppendFormat("    and TBLCDSLCLMAST.nfirmnumber =  {0} ", vFirmNumber);
                                    // Keeps POA rows for holder number 1 with Cpoastatus 'N' only.
                                    vStringHold.AppendLine("      and TBLCDSLBOPOAHOLDER.nholder(+) = 1   and TBLCDSLBOPOAHOLDER.Cpoastatus  ='N'        ");
                                    vStringHold.AppendLine("      and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                                  ");
                                    vStringHold.AppendLine("      group by TBLCDSLCLMAST.nfirmnumber, TBLCDSLCLMAST.cclientboid) tbltemp                        ");
                                }              
                                // tblfees returns, per firm and client, the largest fee
                                // description when the parameter flag cprintfeescodeinholding is
                                // 'Y', and a single space otherwise. The flag is part of the GROUP
                                // BY, so the CASE can read it outside an aggregate.
                                vStringHold.AppendLine(" ,(select tblcdslcustfee.nfirmnumber,tblcdslcustfee.cclientboid,case when tblcdslparameter.cprintfeescodeinholding='Y' then max(tblcdslclfees.cfeesdescription) else ' ' end as cfeesmaincode ");
                                vStringHold.AppendLine(" from tblcdslcustfee , tblcdslclfees,tblcdslparameter where tblcdslcustfee.nfirmnumber=tblcdslparameter.nfirmnumber ");
                                // The firm filter inside tblfees is added only for a positive firm
                                // number. For zero or a negative number the view spans all firms,
                                // and its rows are then narrowed by the outer join on firm number.
                                if (vFirmNumber>0)
                                {
                                    vStringHold.AppendFormat(" and tblcdslcustfee.nfirmnumber={0} ", vFirmNumber);
                                }
                                // Only customer-fee rows whose dtodate equals the literal date
                                // 31dec2999 are read. The same literal is applied to the
                                // client-fee table two lines below.
                                vStringHold.AppendLine(" and tblcdslcustfee.dtodate ='31dec2999' ");
                                vStringHold.AppendLine(" and tblcdslcustfee.nfirmnumber = tblcdslclfees.nfirmnumber  ");
                                vStringHold.AppendLine(" and tblcdslcustfee.cfeesmaincode = tblcdslclfees.cfeesmaincode ");
                                // Restricts tblfees to fee code 2 of the client-fee table.
                                vStringHold.AppendLine(" and tblcdslclfees.nfeescode = 2  ");
                                vStringHold.AppendLine(" and tblcdslclfees.dtodate = '31dec2999' ");
                                vStringHold.AppendLine(" group by tblcdslcustfee.nfirmnumber,tblcdslcustfee.cclientboid,tblcdslparameter.cprintfeescodeinholding) tblfees  ");
                                // Both the holdings and the client master are tied to the same
                                // firm explicitly. The join further down only matches on BOID.
                                vStringHold.AppendFormat(" where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} and TBLCDSLCLMAST.nfirmnumber={1} ", vFirmNumber,vFirmNumber);
                                // BILL does not require holdings on the exact requested date. It
                                // uses the latest date recorded for the firm up to that date; the
                                // other forms use the requested date exactly.
                                if (vFormName == "BILL")
                                {
                                    // The scalar subquery takes the maximum dholdingdate in
                                    // TBLCDSLCLHOLDINGDATESNEW for the firm that is on or before
                                    // vHoldingdate. For recorded dates 01/03 and 15/03 and a
                                    // requested 20/03/yyyy, it picks 15/03. With no qualifying
                                    // rows, max is NULL and nvl falls back to the requested date
                                    // itself.
                                    vStringHold.AppendFormat(" and TBLCDSLBOHOLDINGNEW.dholdingdate=(select nvl(max(dholdingdate),to_date('{0}', 'dd/mm/yyyy')) from TBLCDSLCLHOLDINGDATESNEW where TBLCDSLCLHOLDINGDATESNEW.nfirmnumber= {1}   ", vHoldingdate, vFirmNumber);
                                    vStringHold.AppendFormat(" and dholdingdate<= to_date('{0}', 'dd/mm/yyyy')) ", vHoldingdate);
                                }
                                else
                                {
                                    // Exact-date match for HoldingNew, so a client with no holding
                                    // row on that day contributes no clientdetails row.
                                    vStringHold.AppendFormat("and TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingdate);
                                }
                                // Joins the holding row to the client master, then on to branch
                                // and family by code and firm. These are inner joins, so a client
                                // whose branch or family code has no matching master row is left
                                // out.
                                vStringHold.AppendLine("    and TBLCDSLBOHOLDINGNEW.cclientboid = TBLCDSLCLMAST.cclientboid                                ");
                                vStringHold.AppendLine("    and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode                                ");
                                vStringHold.AppendLine("    and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber                                ");
                                vStringHold.AppendLine("    and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode                                ");
                                vStringHold.AppendLine("    and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber                                ");
                                vStringHold.AppendLine("    and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode                                ");
                                // Back-office details, client details and the name table are
                                // outer-joined, so missing rows there give NULL columns instead of
                                // dropping the client.
                                vStringHold.AppendLine("    and TBLCDSLBOHOLDINGNEW.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber(+)                   ");
                                vStringHold.AppendLine("    and TBLCDSLBOHOLDINGNEW.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid(+)                   ");
                                vStringHold.AppendLine("    and TBLCDSLBOHOLDINGNEW.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber(+)                          ");
                                vStringHold.AppendLine("    and TBLCDSLBOHOLDINGNEW.cclientboid = TBLCDSLCLDETAILS.cclientboid(+)                          ");
                                vStringHold.AppendLine("    and TBLCDSLBOHOLDINGNEW.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+)                       ");
                                vStringHold.AppendLine("    and TBLCDSLBOHOLDINGNEW.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+)                       ");
                                // Status, sub-status, product and DP-status are inner joins. A
                                // client must have matching rows in each of them to appear.
                                // Sub-status is matched on status code, sub-status code and
                                // product number together.
                                vStringHold.AppendLine("    and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode         ");
                                vStringHold.AppendLine("    and TBLCDSLCLDETAILS.ncustomerstatuscode =                                           ");
                                vStringHold.AppendLine("        TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode                                         ");
                                vStringHold.AppendLine("    and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode          ");
                                vStringHold.AppendLine("    and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno          ");
                                vStringHold.AppendLine("    and TBLCDSLCUSTSUBSTATUS.ncustomerproductno =                                        ");
                                vStringHold.AppendLine("        TBLCDSLCUSTPRODUCT.ncustomerproductno                                            ");
                                vStringHold.AppendLine("    and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus                              ");
                                vStringHold.AppendLine("    and TBLCDSLCLDETAILS.ncustomercategorycode =                                         ");
                                // Category is outer-joined, so a missing category leaves
                                // ccustomercategory NULL.
                                vStringHold.AppendLine("        TBLCDSLCUSTCATEGORY.ncustomercategorycode(+)                                     ");

                                // Outer-joins tbltemp only when it was added to the FROM list
                                // under the same vStringCond test above.
                                if (vStringCond.Contains("tbltemp.cClientPOA") == true)
                                {
                                    vStringHold.AppendLine("    and TBLCDSLCLMAST.nfirmnumber = tbltemp.nfirmnumber(+)                               ");
                                    vStringHold.AppendLine("    and TBLCDSLCLMAST.cclientboid = tbltemp.cclientboid(+)                               ");
                                }

                                // tblfees is outer-joined, so clients without a fee row keep their
                                // holding rows with a NULL fee description.
                                vStringHold.AppendLine(" and TBLCDSLBOHOLDINGNEW.nfirmnumber = tblfees.nfirmnumber (+) ");
                                vStringHold.AppendLine(" and TBLCDSLBOHOLDINGNEW.cclientboid = tblfees.cclientboid (+) ");
                                if (vPermAddr == true)
                                {
                                    // nvl to one space on both sides makes a null permanent line
                                    // compare equal to ' ', so null and blank are rejected alike.
                                    vStringHold.AppendLine(" and  (nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>' ' and nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,' '))");
                                }

                                // Unless vShowPledgeeHolding is true, holding rows of type 13 are
                                // excluded. Because clientdetails is built from holdings, a client
                                // whose only holdings on the date are type 13 disappears as well.
                                if (vShowPledgeeHolding == false)
                                {
                                    vStringHold.AppendLine("and TBLCDSLBOHOLDINGNEW.nholdingtype !=13 ");
                                }
                                // vExcludeAmc keeps only clients with at least one qualifying
                                // transaction in TBLCDSLTRNHISTORYNEW between vStartDate and
                                // vEndDate inclusive.
                                if (vExcludeAmc == true)
                                {
                                    vStringHold.AppendFormat(" and exists (select 'X' from TBLCDSLTRNHISTORYNEW where ");
                                    vStringHold.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                                    vStringHold.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid ");
                                    vStringHold.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber={0}  ", vFirmNumber);
                                    // vStartDate and vEndDate are strings, so the :dd/MM/yyyy
                                    // format specifier has no effect in String.Format. The text is
                                    // inserted as given and must already read dd/mm/yyyy for the
                                    // mask.
                                    vStringHold.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{0:dd/MM/yyyy}','dd/mm/yyyy') and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{1:dd/MM/yyyy}','dd/mm/yyyy')", vStartDate, vEndDate);
                                    // A transaction qualifies if its fee code is outside the first
                                    // list, or if it is inside the second list with nrateapplied
                                    // above zero. Code 48 is in the first list only, so a code-48
                                    // transaction never qualifies.
                                    vStringHold.AppendFormat(" and ((nfeescode not in (1,2,40,48,55,62,63,64,65,66,67,68,69,70,71,72,73,74,75) ) or (nfeescode in (1,2,40,55,62,63,64,65,66,67,68,69,70,71,72,73,74,75) and nrateapplied>0 ))) ");
                                }
                                // For BILL, the bill-amount filter can narrow clients to those
                                // billed above a threshold.
                                if (vFormName == "BILL")
                                {
                                    if (vIsFilteramt == true && vFormName == "BILL")
                                    {
                                        // Keeps only BOIDs with a TBLCDSLBILLSUMMARY row dated in
                                        // [vdBillFromdate, vdBillTodate] whose nbillamount is
                                        // greater than vFilteramt.
                                        vStringHold.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cclientboid in ");
                                        vStringHold.AppendFormat(" (select TBLCDSLBILLSUMMARY.cclientboid ");
                                        vStringHold.AppendFormat(" from TBLCDSLBILLSUMMARY  where (TBLCDSLBILLSUMMARY.dbilldate >= to_date('{0}', 'dd/mm/yyyy') and TBLCDSLBILLSUMMARY.dbilldate <= to_date('{1}', 'dd/mm/yyyy') ) ", vdBillFromdate, vdBillTodate);
                                        // With vFilteramt 500, a client billed 500 exactly is
                                        // excluded and one billed 500.01 is kept. The double is
                                        // written using the current culture's number formatting.
                                        vStringHold.AppendFormat(" and TBLCDSLBILLSUMMARY.nfirmnumber = {0} and nbillamount > {1})", vFirmNumber, vFilteramt);
                                    }
                                }

                                // For the Digital destination, except BILL, the client must have
                                // an email address. length(trim(x)) of an all-space address is
                                // NULL in Oracle, so the condition is false and such clients are
                                // dropped too.
                                if (vReportDestination == "Digital" && vFormName != "BILL")
                                {
                                    vStringHold.AppendFormat(" and (TBLCDSLCLDETAILS.CEMAILADDRESS is not null and length(trim(TBLCDSLCLDETAILS.CEMAILADDRESS)) > 0)    ");
                                }
                                // The caller's conditions go last in the clientdetails WHERE,
                                // after every built-in filter. Blank or null text adds nothing.
                                if (!string.IsNullOrWhiteSpace(vStringCond))
                                {
                                    vStringHold.AppendLine(vStringCond);
                                }
                                // Closes clientdetails, with the comma needed before the next CTE
                                // name.
                                vStringHold.AppendLine(" ), ");
                            }
                            else
                            {
                                // HoldingNewCLINFO reads the client master directly, with no
                                // holdings, lookups or filters except the firm and vStringCond.
                                // Every descriptive column except the name is a blank or a zero.
                                vStringHold.AppendLine(" ( select TBLCDSLCLMAST.nfirmnumber,                                          ");
                                vStringHold.AppendLine("  TBLCDSLCLMAST.cclientboid,                                                                   ");
                                vStringHold.AppendLine("  initcap(TBLCDSLCLMAST.cclientname) as cclientname,  ");
                                vStringHold.AppendLine("  ' ' as cbranchname,                                           ");
                                vStringHold.AppendLine("  ' ' as CFAMILYCODE,                                                    ");
                                vStringHold.AppendLine("  ' ' as CFAMILYNAME,                                           ");
                                vStringHold.AppendLine("  ' ' as CBRANCHCODE,                                                    ");
                                vStringHold.AppendLine("  ' ' as citpannumber,                                                               ");
                                vStringHold.AppendLine("  ' ' as cclientaddress1,                       ");
                                vStringHold.AppendLine("  ' ' as cclientaddress2,                       ");
                                vStringHold.AppendLine("  ' ' as cclientaddress3,                       ");
                                vStringHold.AppendLine("  ' ' as cclientcityPin,                                          ");
                                vStringHold.AppendLine("  ' ' as cclientstatecountry,                                        ");
                                vStringHold.AppendLine("  ' ' as cclientstatecountrypin,                                        ");
                                vStringHold.AppendLine("  ' ' as CCLIENTPHONEFAXNO ,                                 ");
                                vStringHold.AppendLine("  ' ' as CLDCLIENTCODE,                                                ");
                                vStringHold.AppendLine("  ' ' as cClientShName,                                 ");
                                vStringHold.AppendLine("  ' ' as cClientThName,                                  ");
                                vStringHold.AppendLine("  ' ' as ccustomerstatus,                                        ");
                                vStringHold.AppendLine("  ' ' as cCustomerSubStatus,                                  ");
                                vStringHold.AppendLine("  ' ' as cdpstatusdescription,                                                        ");
                                vStringHold.AppendLine("  0 as nbal,                                                         ");
                                vStringHold.AppendLine("  ' ' as cClientPOA,                                              ");
                                vStringHold.AppendLine("  ' ' as cguardianname,                                                                    ");
                                vStringHold.AppendLine("  ' ' as ccustomercategory,                                  ");
                                vStringHold.AppendLine("  ' ' as CEMAILADDRESS,              ");
                                vStringHold.AppendLine("  ' ' as CEMAILADDRESSCC,   ");
                                // vStringCond follows directly, so it must begin with a connective
                                // such as "and" to extend this WHERE.
                                vStringHold.AppendFormat("  ' ' as CEMAILADDRESSBCC from TBLCDSLCLMAST where nfirmnumber = {0} ", vFirmNumber);
                                if (!string.IsNullOrWhiteSpace(vStringCond))
                                {
                                    vStringHold.AppendLine(vStringCond);
                                }
                                // Closes the CLINFO clientdetails, with the comma that the
                                // isindetails CTE needs.
                                vStringHold.AppendLine(" ), ");
                            }
                            // isindetails collects the distinct ISINs held on the chosen date by
                            // the selected clients. tblclosingrate can then price each ISIN once
                            // instead of once per holding row.
                            vStringHold.AppendLine("   isindetails as                                                                         ");
                            vStringHold.AppendLine("   (select TBLCDSLBOHOLDINGNEW.cisincode,  TBLCDSLBOHOLDINGNEW.nfirmnumber              ");
                            vStringHold.AppendLine("   from TBLCDSLBOHOLDINGNEW                                                           ");
                            vStringHold.AppendFormat(" where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmNumber);
                            // Uses the same date rule as clientdetails: the latest recorded date
                            // on or before vHoldingdate for BILL, the exact date otherwise.
                            // Keeping the rules equal matters, or ISINs and clients would come
                            // from different dates.
                            if (vFormName == "BILL")
                            {
                                vStringHold.AppendFormat(" and TBLCDSLBOHOLDINGNEW.dholdingdate=(select nvl(max(dholdingdate),to_date('{0}', 'dd/mm/yyyy')) from TBLCDSLCLHOLDINGDATESNEW where TBLCDSLCLHOLDINGDATESNEW.nfirmnumber= {1}   ", vHoldingdate, vFirmNumber);
                                vStringHold.AppendFormat(" and dholdingdate<= to_date('{0}', 'dd/mm/yyyy')) ", vHoldingdate);
                            }
                            else
                            {
                                vStringHold.AppendFormat(" and TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingdate);
                            }
                            // CLINFO limits the ISINs to one BOID taken from vStringCond. The
                            // other forms limit them to whoever is in clientdetails.
                            if (vFormName == "HoldingNewCLINFO")
                            {
                                // Takes the 18 characters at positions 33 through 50 of
                                // vStringCond and pastes them unquoted after "=". The condition
                                // text must therefore be at least 51 characters long, or Substring
                                // throws ArgumentOutOfRangeException, and that slice must be valid
                                // SQL in this spot.
                                var boid = vStringCond.Substring(33, 18);
                                vStringHold.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cclientboid = {0} ", boid);
                            }
                            else
                            {
                                // The correlated EXISTS ties each holding row to a client present
                                // in clientdetails on firm and BOID.
                                vStringHold.AppendFormat(" AND EXISTS (SELECT 'X' FROM clientdetails WHERE TBLCDSLBOHOLDINGNEW.Nfirmnumber=clientdetails.NFIRMNUMBER ");
                                vStringHold.AppendFormat("   AND TBLCDSLBOHOLDINGNEW.CCLIENTBOID=clientdetails.CCLIENTBOID) ");
                            }


                            // Grouping by ISIN and firm removes duplicate ISINs, and the trailing
                            // comma leads into tblclosingrate.
                            vStringHold.AppendLine("   group by TBLCDSLBOHOLDINGNEW.cisincode,  TBLCDSLBOHOLDINGNEW.nfirmnumber),                             ");
                            // tblclosingrate calls dpcdsl.newclosingrate(...).getrate() once for
                            // each isindetails row, with the closing date and the two settings
                            // from the parameter CTE.
                            vStringHold.AppendLine("   tblclosingrate as                                                                           ");
                            vStringHold.AppendLine("   (select isindetails.cisincode,                                                             ");
                            // The closing date is inserted as a dd/mm/yyyy literal. The face-value
                            // and last-rate settings come from the parameter row joined on firm
                            // number.
                            vStringHold.AppendFormat("         dpcdsl.newclosingrate(isindetails.cisincode, to_date('{0}', 'dd/mm/yyyy'),parameter.cgetfacevalue, parameter.cgetlastclrate)  ", vClosingDate);
                            vStringHold.AppendLine("           .getrate() as nclosingrate                                                         ");
                            vStringHold.AppendLine("   from isindetails,parameter where isindetails.nfirmnumber=parameter.nfirmnumber )   ");
                            // The final select joins each holding row to clientdetails and its
                            // rate. It repeats the client columns in the same order as the flat
                            // query and the no-holding branch, so the UNION ALL lines up by
                            // position.
                            vStringHold.AppendLine(" select clientdetails.nfirmnumber,                                          ");
                            vStringHold.AppendLine("  clientdetails.cclientboid,                                                                   ");
                            vStringHold.AppendLine("  clientdetails.cclientname,                                           ");
                            vStringHold.AppendLine("  clientdetails.cbranchname,                                           ");
                            vStringHold.AppendLine("  clientdetails.CFAMILYCODE,                                                    ");
                            vStringHold.AppendLine("  clientdetails.CFAMILYNAME,                                           ");
                            vStringHold.AppendLine("  clientdetails.CBRANCHCODE,                                                    ");
                            vStringHold.AppendLine("  clientdetails.citpannumber,                                                               ");
                            vStringHold.AppendLine("  clientdetails.cclientaddress1,                       ");
                            vStringHold.AppendLine("  clientdetails.cclientaddress2,                       ");
                            vStringHold.AppendLine("  clientdetails.cclientaddress3,                       ");
                            vStringHold.AppendLine("  clientdetails.cclientcityPin,                                          ");
                            vStringHold.AppendLine("  clientdetails.cclientstatecountry,                                        ");
                            vStringHold.AppendLine("  clientdetails.cclientstatecountrypin,                                        ");
                            vStringHold.AppendLine("  clientdetails.CCLIENTPHONEFAXNO ,                                 ");
                            vStringHold.AppendLine("  clientdetails.CLDCLIENTCODE,                                                ");
                            vStringHold.AppendLine("  clientdetails.cClientShName,                                 ");
                            vStringHold.AppendLine("  clientdetails.cClientThName,                                  ");
                            vStringHold.AppendLine("  clientdetails.ccustomerstatus,                                        ");
                            vStringHold.AppendLine("  clientdetails.cCustomerSubStatus,                                  ");
                            vStringHold.AppendLine("  clientdetails.cdpstatusdescription,                                                        ");
                            // The ledger balance is joined only for non-BILL forms; BILL always
                            // reports zero.
                            if (vFormName != "BILL")
                            {
                                vStringHold.AppendLine("  nvl(tbltempled.nbal, 0) as nbal,                                                         ");
                            }
                            else
                            {
                                // BILL has no tbltempled view on this path, so the column is a
                                // constant zero.
                                vStringHold.AppendLine("  0 as nbal,                                                         ");
                            }
                            vStringHold.AppendLine("  clientdetails.cClientPOA,                                              ");
                            vStringHold.AppendLine("  ' ' as cguardianname,                                                                    ");
                            vStringHold.AppendLine("  clientdetails.ccustomercategory,                                  ");
                            vStringHold.AppendLine("  clientdetails.CEMAILADDRESS,              ");
                            vStringHold.AppendLine("  clientdetails.CEMAILADDRESSCC,   ");
                            vStringHold.AppendLine("  clientdetails.CEMAILADDRESSBCC, ");
                            // The holding columns come straight from each TBLCDSLBOHOLDINGNEW row.
                            // There is no summing on this path, so each settlement and holding
                            // type stays a separate row.
                            vStringHold.AppendLine("  TBLCDSLBOHOLDINGNEW.cisincode AS CISINCODE,                                                  ");
                            vStringHold.AppendLine("  TBLCDSLISIN.CISINSHORTNAME AS CISINSHORTNAME,                                                ");
                            vStringHold.AppendLine("  TBLCDSLBOHOLDINGNEW.CSETTLEMENTID as CSETTLEMENTID,                                          ");
                            vStringHold.AppendLine("  TBLCDSLHOLDINGTYPE.CHOLDINGTYPEDESCRIPTION,                                                  ");
                            vStringHold.AppendLine("  TBLCDSLBOHOLDINGNEW.NHOLDINGQTY  as NHOLDINGQTY,                                         ");
                            // tblclosingrate is outer-joined, so an ISIN with no rate row gets a
                            // NULL rate.
                            vStringHold.AppendLine("  tblclosingrate.nclosingrate  as nrate,                 ");
                            // Value is quantity times rate: 100 shares at 12.5 give 1250. If the
                            // rate is NULL, the amount is NULL too.
                            vStringHold.AppendLine("  TBLCDSLBOHOLDINGNEW.nholdingqty * tblclosingrate.nclosingrate as namt ,                           ");
                            vStringHold.AppendFormat("  TO_DATE('{0}', 'dd/mm/yyyy') as dmrkdate, ", vClosingDate);
                            vStringHold.AppendLine("  TBLCDSLBOHOLDINGNEW.NHOLDINGTYPE as NHOLDINGTYPE,                                             ");
                            // For BILL, the holding-date column repeats the latest-date lookup, so
                            // the row shows the date actually used, not the requested one.
                            if (vFormName == "BILL")
                            { 
                                vStringHold.AppendFormat(" (select nvl(max(dholdingdate),to_date('{0}', 'dd/mm/yyyy')) from tblcdslclholdingdatesnew where tblcdslclholdingdatesnew.nfirmnumber= {1}   ", vHoldingdate, vFirmNumber);
                                vStringHold.AppendFormat(" and dholdingdate<= to_date('{0}', 'dd/mm/yyyy')) as dholdingdate, ", vHoldingdate);
                            }
                            else
                            {
                                vStringHold.AppendFormat("   TO_DATE('{0}', 'dd/mm/yyyy') as dholdingdate, ", vHoldingdate);
                            }
                            // ISIN listing status is outer-joined below. An ISIN with no status
                            // row gives a NULL description.
                            vStringHold.AppendLine("  tblcdslisinliststatus.cisinlisteddescription               ");
                            vStringHold.AppendFormat(" , nvl( tblfees.cfeesmaincode ,' ') as cfeesmaincode ");
                            vStringHold.AppendLine(" from TBLCDSLBOHOLDINGNEW,TBLCDSLHOLDINGTYPE,tblclosingrate,                                                                            ");
                            vStringHold.AppendLine("   TBLCDSLISIN,                                                                                ");
                            vStringHold.AppendLine("   tblcdslisinliststatus  ,         ");
                            vStringHold.AppendLine("   clientdetails                                                                               ");
                            // tbltempled is added only outside BILL; it sums each account's ledger
                            // balance.
                            if (vFormName != "BILL")
                            {
                                vStringHold.AppendLine("   ,(Select TBLCDSLLEDGER.nfirmnumber,                                                          ");
                                vStringHold.AppendLine("           TBLCDSLLEDGER.cAccountcode,                                                         ");
                                // The balance is the sum of debit minus credit per account code,
                                // for ledger dates up to vLedgerDate in vFinancialyear.
                                vStringHold.AppendLine("           SUM(TBLCDSLLEDGER.Nledgerdebitamt - TBLCDSLLEDGER.Nledgercreditamt) as nbal             ");
                                vStringHold.AppendLine("      From TBLCDSLLEDGER                                                                       ");
                                vStringHold.AppendFormat("    where TBLCDSLLEDGER.nfirmnumber = {0} ", vFirmNumber);
                                // vLedgerDate is a string, so the format specifier is ignored and
                                // the text must already be dd/mm/yyyy.
                                vStringHold.AppendFormat("       And TBLCDSLLEDGER.Dledgerdate <= To_Date('{0:dd/MM/yyyy}','dd/mm/yyyy') ", vLedgerDate);
                                vStringHold.AppendFormat("       And TBLCDSLLEDGER.Cfinancialyear = '{0}'     ", vFinancialyear);
                                vStringHold.AppendLine("      group by TBLCDSLLEDGER.nfirmnumber, TBLCDSLLEDGER.cAccountcode                                ");
                                // HAVING keeps only positive balances. Debits 1000 and credits
                                // 1200 give -200, which is dropped, and nvl then reports 0 for
                                // that client.
                                vStringHold.AppendLine("      having SUM(TBLCDSLLEDGER.Nledgerdebitamt - TBLCDSLLEDGER.Nledgercreditamt) > 0) tbltempled     ");
                            }

                                // Repeats the fee lookup for the final select. On this path it is
                                // always joined, including for CLINFO, whose clientdetails has no
                                // fee column.
                                vStringHold.AppendLine(" ,(select tblcdslcustfee.nfirmnumber,tblcdslcustfee.cclientboid,case when tblcdslparameter.cprintfeescodeinholding='Y' then max(tblcdslclfees.cfeesdescription) else ' ' end as cfeesmaincode ");
                                vStringHold.AppendLine(" from tblcdslcustfee , tblcdslparameter,tblcdslclfees where tblcdslcustfee.nfirmnumber=tblcdslparameter.nfirmnumber ");
                                // Firm filter inside tblfees only for a positive firm number, as
                                // in clientdetails.
                                if (vFirmNumber > 0)
                                {
                                    vStringHold.AppendFormat(" and tblcdslcustfee.nfirmnumber={0} ", vFirmNumber);
                                }
                                vStringHold.AppendLine(" and tblcdslcustfee.dtodate ='31dec2999' ");
                                vStringHold.AppendLine(" and tblcdslcustfee.nfirmnumber = tblcdslclfees.nfirmnumber ");
                                vStringHold.AppendLine(" and tblcdslcustfee.cfeesmaincode = tblcdslclfees.cfeesmaincode ");
                                vStringHold.AppendLine(" and tblcdslclfees.nfeescode = 2  ");
                                vStringHold.AppendLine(" and tblcdslclfees.dtodate = '31dec2999'   ");
                                vStringHold.AppendLine(" group by tblcdslcustfee.nfirmnumber,tblcdslcustfee.cclientboid,tblcdslparameter.cprintfeescodeinholding) tblfees  ");
                                // Ties each holding to its ISIN master row and to its holding-type
                                // description. Both are inner joins, so a holding with an unknown
                                // ISIN or type is dropped.
                                vStringHold.AppendLine("    Where TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISIN.cisincode                                    ");
                            vStringHold.AppendLine("    and TBLCDSLISIN.cisinunlisted = tblcdslisinliststatus.cisinlistedstatus(+)                   ");
                            vStringHold.AppendLine("    and TBLCDSLBOHOLDINGNEW.NHOLDINGTYPE = TBLCDSLHOLDINGTYPE.NHOLDINGTYPE                         ");
                            vStringHold.AppendLine("    and TBLCDSLBOHOLDINGNEW.nfirmnumber = clientdetails.nfirmnumber                                ");
                            vStringHold.AppendLine("    and TBLCDSLBOHOLDINGNEW.cclientboid = clientdetails.cclientboid                                ");
                            // The rate join is outer, so holdings are never lost because a rate is
                            // missing.
                            vStringHold.AppendLine("    and TBLCDSLISIN.cisincode = tblclosingrate.cisincode(+)                   ");
                            vStringHold.AppendLine(" and TBLCDSLBOHOLDINGNEW.nfirmnumber = tblfees.nfirmnumber (+) ");
                            vStringHold.AppendLine(" and TBLCDSLBOHOLDINGNEW.cclientboid = tblfees.cclientboid (+) ");
                            // The ledger balance is matched by using the BOID as the account code.
                            if (vFormName != "BILL")
                            {
                                vStringHold.AppendLine("    and TBLCDSLBOHOLDINGNEW.nfirmnumber = tbltempled.nfirmnumber(+)                            ");
                                vStringHold.AppendLine("    and TBLCDSLBOHOLDINGNEW.cclientboid = tbltempled.caccountcode(+)                           ");
                            }
                            // Type 13 has to be excluded again here. The final select reads
                            // TBLCDSLBOHOLDINGNEW afresh, so the filter inside clientdetails does
                            // not remove those rows.
                            if (vShowPledgeeHolding == false)
                            {
                                vStringHold.AppendLine("and TBLCDSLBOHOLDINGNEW.nholdingtype !=13 ");
                            }
                            // The outer select reads TBLCDSLBOHOLDINGNEW afresh and joins
                            // clientdetails on firm and BOID only. Without repeating the firm and
                            // date here, a client's holdings from every other date would be
                            // included too.
                            vStringHold.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmNumber);
                            // Same date rule as the CTEs; changing one without the others would
                            // mix holdings from different dates.
                            if (vFormName == "BILL")
                            {
                                vStringHold.AppendFormat(" and tblcdslboholdingnew.dholdingdate=(select nvl(max(dholdingdate),to_date('{0}', 'dd/mm/yyyy')) from tblcdslclholdingdatesnew where tblcdslclholdingdatesnew.nfirmnumber= {1}   ", vHoldingdate, vFirmNumber);
                                vStringHold.AppendFormat(" and dholdingdate<= to_date('{0}', 'dd/mm/yyyy')) ", vHoldingdate);
                            }
                            else
                            {
                                vStringHold.AppendFormat(" and tblcdslboholdingnew.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingdate);
                            }                           
                        }
                    }
                    else
                    {
                            // The flat path selects everything in one grouped query. Holding rows
                            // that share all grouped columns are merged and their quantities
                            // summed.
                            vStringHold.AppendLine("select TBLCDSLBOHOLDINGNEW.nfirmnumber,TBLCDSLCLMAST.cclientboid,initcap(TBLCDSLCLMAST.cclientname) as cclientname, initcap(tblcdslbrmast.cbranchname) AS cbranchname,  ");
                            vStringHold.AppendLine(" TBLCDSLCLMAST.cfamilycode AS CFAMILYCODE, initcap(TBLCDSLFAMILY.cfamilyname) AS CFAMILYNAME, TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE,TBLCDSLCLDETAILS.citpannumber, ");
                            // The address, name, status and balance columns are emitted only for
                            // HoldingNew and HoldingNewCLINFO. BILL skips straight to the POA and
                            // email columns.
                            if (vFormName == "HoldingNew" || vFormName == "HoldingNewCLINFO")
                            {
                                // Uses the same permanent-versus-ordinary address choice as in
                                // clientdetails, keyed on whether CPCLIENTADDRESS1 is blank.
                                if (vPermAddr == true)
                                {
                                    vStringHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',(nvl(TBLCDSLCLDETAILS.cclientaddress1,'')),(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,'')) ) AS cclientaddress1, ");
                                    vStringHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',(nvl(TBLCDSLCLDETAILS.cclientaddress2,'')),(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS2,'')) ) AS cclientaddress2, ");
                                    vStringHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',(nvl(TBLCDSLCLDETAILS.cclientaddress3,'')),(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS3,'')) ) AS cclientaddress3, ");
                                    vStringHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,''), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,''),'','', (nvl(TBLCDSLCLDETAILS.CPclientcity,'')) ||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.CPclientpincode,'')) AS cclientcityPin, ");
                                    vStringHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,''))) , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',trim((nvl(TBLCDSLCLDETAILS.CPclientstate,'')))||', ')||trim((nvl(TBLCDSLCLDETAILS.CPclientcountry,' ')))) AS cclientstatecountry, ");
                                    vStringHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,''))) , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',trim((nvl(TBLCDSLCLDETAILS.CPclientstate,'')))||', ')||trim((nvl(TBLCDSLCLDETAILS.CPclientcountry,' '))))||', '||decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,' '),' ',' ', trim((nvl(TBLCDSLCLDETAILS.CPclientcity,' '))) ||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.CPclientpincode,' '))) AS cclientstatecountrypin, ");
                                    vStringHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,' '))) , decode(trim(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,' ')))) as CCLIENTPHONEFAXNO , ");
                                }
                                else
                                {
                                    vStringHold.AppendLine("(nvl(TBLCDSLCLDETAILS.cclientaddress1,'')) AS cclientaddress1, ");
                                    vStringHold.AppendLine("(nvl(TBLCDSLCLDETAILS.cclientaddress2,'')) AS cclientaddress2, ");
                                    vStringHold.AppendLine("(nvl(TBLCDSLCLDETAILS.cclientaddress3,'')) AS cclientaddress3, ");
                                    vStringHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.cclientcity,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,' ')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,' ') AS cclientcityPin, ");
                                    vStringHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,' ')))  AS cclientstatecountry, ");
                                    vStringHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,' ')))||', '||decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,' ')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' '))  AS cclientstatecountrypin, ");
                                    vStringHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,''))) as CCLIENTPHONEFAXNO , ");
                                }
                                // Same name joining as in clientdetails: the parts are separated
                                // by single spaces and only the ends are trimmed.
                                vStringHold.AppendLine("TBLCDSLCLMAST.CLDCLIENTCODE as CLDCLIENTCODE, ");
                                vStringHold.AppendLine("trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,''))||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,");
                                vStringHold.AppendLine("trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName, ");
                                vStringHold.AppendLine("TBLCDSLCUSTSTATUS.ccustomerstatus as ccustomerstatus, ");
                                vStringHold.AppendLine("TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cCustomerSubStatus, ");
                                // nbal comes from tbltempled through nvl, so clients with no
                                // ledger row, or with a balance filtered out by HAVING, show 0.
                                vStringHold.AppendLine("TBLCDSLDPSTATUS.cdpstatusdescription ,nvl(tbltempled.nbal,0) as nbal, ");
                            }
                            // tbltemp is always joined on this path, so the POA flag is Y or N for
                            // every row.
                            vStringHold.AppendLine(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA ,' ' as cguardianname , TBLCDSLCUSTCATEGORY.ccustomercategory  as ccustomercategory,  ");
                            // Commas in all three email columns become semicolons, and NULL
                            // becomes a single space.
                            vStringHold.AppendLine(" nvl(translate(TBLCDSLCLDETAILS.CEMAILADDRESS,',',';'),' ') as CEMAILADDRESS,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC,',',';'),' ') as CEMAILADDRESSCC,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC,',',';'),' ') as CEMAILADDRESSBCC, ");
                            vStringHold.AppendLine("  TBLCDSLBOHOLDINGNEW.cisincode AS CISINCODE, ");
                            vStringHold.AppendLine("TBLCDSLISIN.CISINSHORTNAME AS CISINSHORTNAME, ");
                            vStringHold.AppendLine("TBLCDSLBOHOLDINGNEW.CSETTLEMENTID as CSETTLEMENTID, ");
                            vStringHold.AppendLine("TBLCDSLHOLDINGTYPE.CHOLDINGTYPEDESCRIPTION, ");
                            // Quantities are summed across holding rows that fall into the same
                            // group.
                            vStringHold.AppendLine("sum(TBLCDSLBOHOLDINGNEW.NHOLDINGQTY) as NHOLDINGQTY, ");
                            // vShowValue selects priced columns. When it is false, the rate and
                            // amount are constant zeros.
                            if (vShowValue == true)
                            {
                                if (vIsnewrate == false)
                                {
                                    // dpcdsl.closingrate is called with the closing date,
                                    // face-value flag and last-rate flag from the arguments, each
                                    // as a quoted string. Here that happens per group row, not per
                                    // distinct ISIN.
                                    vStringHold.AppendFormat("dpcdsl.closingrate(TBLCDSLBOHOLDINGNEW.cisincode,'{0}','{1}','{2}').getrate() as nrate, ", vClosingDate, vCGETFACEVALUE, vcgetlastclrate);
                                    // The amount is the summed quantity times the rate from a
                                    // second call to the same function. nvl makes null quantities
                                    // count as zero in the sum.
                                    vStringHold.AppendFormat("sum(nvl(TBLCDSLBOHOLDINGNEW.NHOLDINGQTY,0))*dpcdsl.closingrate(TBLCDSLBOHOLDINGNEW.cisincode,'{0}','{1}','{2}').getrate()  as namt, ", vClosingDate, vCGETFACEVALUE, vcgetlastclrate);
                                    vStringHold.AppendFormat(" TO_DATE('{0}','dd/mm/yyyy') as dmrkdate, ", vClosingDate);
                                }
                            }
                            else
                            {
                                // Without values, the rate and amount are zero and dmrkdate
                                // carries the holding date rather than the closing date.
                                vStringHold.AppendFormat("0 as nRATE,0 as nAmt,TO_DATE('{0}','dd/mm/yyyy') as dmrkdate, ", vHoldingdate);
                            }
                            vStringHold.AppendLine(" TBLCDSLBOHOLDINGNEW.NHOLDINGTYPE as NHOLDINGTYPE , ");
                            // dholdingdate is read from the holding row itself, so for BILL it
                            // shows the latest date found by the lookup.
                            vStringHold.AppendLine(" TBLCDSLBOHOLDINGNEW.dholdingdate as dholdingdate,tblcdslisinliststatus.cisinlisteddescription     ");
                            // The fee description is wrapped in max because it is not part of the
                            // GROUP BY, and nvl turns a missing value into one space.
                            vStringHold.AppendFormat(" , nvl(max(tblfees.cfeesmaincode),' ') as cfeesmaincode ");
                            vStringHold.AppendFormat(" From TBLCDSLBOHOLDINGNEW,TBLCDSLHOLDINGTYPE,TBLCDSLISIN,tblcdslisinliststatus, ");
                            vStringHold.AppendFormat("TBLCDSLCLMAST, ");
                            // vDigitalBouncemailFile is pasted between "TBLCDSLCLMAST," and
                            // TBLCDSLCLBACKOFFDETAILS, so it must be empty or else one or more
                            // FROM items ending in a comma.
                            vStringHold.AppendFormat(" {0} TBLCDSLCLBACKOFFDETAILS,TBLCDSLCLDETAILS,  ", vDigitalBouncemailFile);
                            vStringHold.AppendLine(" tblcdslbrmast,TBLCDSLFAMILY,  ");
                            // Non-BILL forms join the real ledger balance view; BILL joins a
                            // constant one-row view under the same alias.
                            if (vFormName != "BILL")
                            {
                                vStringHold.AppendLine(" (Select TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.cAccountcode,SUM(TBLCDSLLEDGER.Nledgerdebitamt - TBLCDSLLEDGER.Nledgercreditamt) as nbal      ");
                                vStringHold.AppendFormat(" From TBLCDSLLEDGER where TBLCDSLLEDGER.nfirmnumber={0} ", vFirmNumber);
                                vStringHold.AppendFormat("  And TBLCDSLLEDGER.Dledgerdate <= To_Date('{0:dd/MM/yyyy}','dd/mm/yyyy') ", vLedgerDate);
                                vStringHold.AppendFormat("  And TBLCDSLLEDGER.Cfinancialyear = '{0}' group by TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.cAccountcode ", vFinancialyear);
                                // Screen output keeps every balance, including zero and negative
                                // ones. Any other destination keeps positive balances only.
                                if (vReportDestination != "Screen")
                                {
                                    // Closes the ledger view with the HAVING filter and the comma
                                    // that the next FROM item needs.
                                    vStringHold.AppendFormat(" having SUM(TBLCDSLLEDGER.Nledgerdebitamt - TBLCDSLLEDGER.Nledgercreditamt)>0)  tbltempled, ");
                                }
                                else
                                {
                                    // Closes the ledger view without HAVING, so a -200 balance is
                                    // shown as -200 on screen.
                                    vStringHold.AppendFormat(" )   tbltempled, ");
                                }
                            }
                            else
                            {
                                // For BILL, tbltempled is a single row from dual with a one-space
                                // account code and a zero balance. Any BOID other than a single
                                // space finds no match, so nvl reports 0.
                                vStringHold.AppendFormat(" (Select {0} as nfirmnumber,' ' as cAccountcode,0 as nbal  from dual  )  tbltempled,  ", vFirmNumber);
                            }
                            vStringHold.AppendLine(" TBLCDSLCUSTSTHOLDER, TBLCDSLCUSTSTATUS,TBLCDSLCUSTSUBSTATUS, TBLCDSLDPSTATUS, TBLCDSLCUSTPRODUCT,TBLCDSLCUSTCATEGORY, ");
                            // tbltemp gives each client of the firm a Y or N POA flag. decode maps
                            // the outer-joined BOID to Y when matched and to N when null, and max
                            // picks Y if any row matched.
                            vStringHold.AppendLine(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,max(decode(TBLCDSLBOPOAHOLDER.cclientboid,null,'N','Y')) as cClientPOA ");
                            vStringHold.AppendLine(" from TBLCDSLCLMAST,TBLCDSLBOPOAHOLDER,TBLCDSLCOMPANY");
                            vStringHold.AppendLine(" where TBLCDSLCLMAST.cclientboid=TBLCDSLBOPOAHOLDER.cclientboid(+)");
                            vStringHold.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOPOAHOLDER.nfirmnumber(+)");
                            // The firm filter inside tbltemp is added only for a positive firm
                            // number, otherwise it spans all firms.
                            if (vFirmNumber > 0)
                            {
                                vStringHold.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmNumber);

                            }
                            // The (+) marks on the constant conditions make them apply only to the
                            // outer-joined POA rows. Without them, Oracle would treat the join as
                            // inner and drop clients without POA rows.
                            vStringHold.AppendLine(" and TBLCDSLBOPOAHOLDER.nholder(+)=1 and TBLCDSLBOPOAHOLDER.Cpoastatus(+)='N' ");
                            vStringHold.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");
                            // One row per firm and BOID, which the outer query joins by those two
                            // columns.
                            vStringHold.AppendLine(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid) tbltemp ");
                            // Same fee description view as the other paths: the largest fee-code-2
                            // description per client when the parameter flag is 'Y', and one space
                            // otherwise.
                            vStringHold.AppendLine(" ,(select tblcdslcustfee.nfirmnumber,tblcdslcustfee.cclientboid,case when tblcdslparameter.cprintfeescodeinholding='Y' then max(tblcdslclfees.cfeesdescription) else ' ' end as cfeesmaincode ");
                            vStringHold.AppendLine(" from tblcdslcustfee , tblcdslparameter,tblcdslclfees where tblcdslcustfee.nfirmnumber=tblcdslparameter.nfirmnumber ");
                            if (vFirmNumber > 0)
                            {
                                vStringHold.AppendFormat(" and tblcdslcustfee.nfirmnumber={0} ", vFirmNumber);
                            }
                            vStringHold.AppendLine(" and tblcdslcustfee.dtodate ='31dec2999' ");
                            vStringHold.AppendLine("  and tblcdslcustfee.nfirmnumber = tblcdslclfees.nfirmnumber   ");
                            vStringHold.AppendLine("  and tblcdslcustfee.cfeesmaincode = tblcdslclfees.cfeesmaincode   ");
                            vStringHold.AppendLine("  and tblcdslclfees.nfeescode = 2    ");
                            vStringHold.AppendLine("  and tblcdslclfees.dtodate = '31dec2999'  ");
                            vStringHold.AppendLine(" group by tblcdslcustfee.nfirmnumber,tblcdslcustfee.cclientboid,tblcdslparameter.cprintfeescodeinholding) tblfees  ");
                            // Ties holdings to ISIN and type as inner joins, and ISIN listing
                            // status as an outer join.
                            vStringHold.AppendLine("Where TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISIN.cisincode and TBLCDSLISIN.cisinunlisted=tblcdslisinliststatus.cisinlistedstatus(+) ");
                            vStringHold.AppendLine("and TBLCDSLBOHOLDINGNEW.NHOLDINGTYPE=TBLCDSLHOLDINGTYPE.NHOLDINGTYPE ");
                            vStringHold.AppendLine("and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                            vStringHold.AppendLine("and TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLMAST.cclientboid ");
                            // The firm filter on holdings is unconditional here, unlike the
                            // view-level filters that depend on a positive firm number.
                            vStringHold.AppendFormat("and TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmNumber);
                            // BILL uses the latest recorded date on or before vHoldingdate, with
                            // nvl falling back to vHoldingdate. The other forms require that exact
                            // date.
                            if (vFormName == "BILL")
                            {
                                vStringHold.AppendFormat(" and TBLCDSLBOHOLDINGNEW.dholdingdate=(select nvl(max(dholdingdate),to_date('{0}', 'dd/mm/yyyy')) from TBLCDSLCLHOLDINGDATESNEW where TBLCDSLCLHOLDINGDATESNEW.nfirmnumber= {1}   ", vHoldingdate, vFirmNumber);
                                vStringHold.AppendFormat(" and dholdingdate<= to_date('{0}', 'dd/mm/yyyy')) ", vHoldingdate);
                            }
                            else
                            {
                                vStringHold.AppendFormat("and TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingdate);
                            }
                            if (vPermAddr == true)
                            {
                                vStringHold.AppendLine(" and  (nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>' ' and nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,' '))");
                            }
                            // Branch and family are inner joins on code and firm, so a client must
                            // have both master rows.
                            vStringHold.AppendFormat(" and TBLCDSLCLMAST.cbranchcode=tblcdslbrmast.cbranchcode ");
                            vStringHold.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=tblcdslbrmast.nfirmnumber ");
                            vStringHold.AppendFormat(" and TBLCDSLCLMAST.cfamilycode=TBLCDSLFAMILY.cfamilycode ");
                            vStringHold.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLFAMILY.nfirmnumber ");
                            vStringHold.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                            // Holding rows with zero or negative quantity are excluded before
                            // summing. The CTE path applies no such filter.
                            vStringHold.AppendLine("and TBLCDSLBOHOLDINGNEW.NHOLDINGQTY > 0 ");
                            // Back-office details and client details are outer-joined to the
                            // client master, so missing rows give NULL columns.
                            vStringHold.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber (+) ");
                            vStringHold.AppendLine("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid (+) ");
                            vStringHold.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber (+) ");
                            vStringHold.AppendLine("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid (+) ");
                            // Requires an email address with non-space characters for Digital
                            // output outside BILL.
                            if (vReportDestination == "Digital" && vFormName != "BILL")
                            {
                                vStringHold.AppendFormat(" and (TBLCDSLCLDETAILS.CEMAILADDRESS is not null and length(trim(TBLCDSLCLDETAILS.CEMAILADDRESS)) > 0) ");
                            }
                            vStringHold.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber (+) ");
                            vStringHold.AppendLine("and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid (+) ");
                            // Status, sub-status, product and DP-status are inner joins, exactly
                            // as in clientdetails.
                            vStringHold.AppendLine("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode ");
                            vStringHold.AppendLine("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode ");
                            vStringHold.AppendLine("and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode ");
                            vStringHold.AppendLine("and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                            vStringHold.AppendLine("and TBLCDSLCUSTSUBSTATUS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                            vStringHold.AppendLine("and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");
                            // Category, ledger balance, POA flag and fee description are all outer
                            // joins, so none of them can remove a client.
                            vStringHold.AppendLine("and TBLCDSLCLDETAILS.ncustomercategorycode = TBLCDSLCUSTCATEGORY.ncustomercategorycode(+) ");
                            // The ledger balance is matched by using the BOID as the account code.
                            vStringHold.AppendLine(" and TBLCDSLCLMAST.nfirmnumber= tbltempled.nfirmnumber(+) ");
                            vStringHold.AppendLine(" and TBLCDSLCLMAST.cclientboid=tbltempled.caccountcode(+) ");
                            vStringHold.AppendLine(" and TBLCDSLCLMAST.nfirmnumber= tbltemp.nfirmnumber(+) ");
                            vStringHold.AppendLine(" and TBLCDSLCLMAST.cclientboid=tbltemp.cclientboid(+) ");
                            vStringHold.AppendLine("and TBLCDSLCLMAST.nfirmnumber = tblfees.nfirmnumber (+) ");
                            vStringHold.AppendLine("and TBLCDSLCLMAST.cclientboid = tblfees.cclientboid (+) ");
                            // Keeps only clients with a qualifying transaction between vStartDate
                            // and vEndDate inclusive, by the same two-branch fee-code rule as the
                            // CTE path.
                            if (vExcludeAmc == true)
                            {
                                vStringHold.AppendFormat(" and exists (select 'X' from TBLCDSLTRNHISTORYNEW where ");
                                vStringHold.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                                vStringHold.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid ");
                                vStringHold.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber={0}  ", vFirmNumber);
                                vStringHold.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{0:dd/MM/yyyy}','dd/mm/yyyy') and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{1:dd/MM/yyyy}','dd/mm/yyyy')", vStartDate, vEndDate);
                                // A transaction qualifies if its code is outside the first list,
                                // or inside the second list with nrateapplied above zero. Code 48
                                // qualifies under neither branch.
                                vStringHold.AppendFormat(" and ((nfeescode not in (1,2,40,48,55,62,63,64,65,66,67,68,69,70,71,72,73,74,75) ) or (nfeescode in (1,2,40,55,62,63,64,65,66,67,68,69,70,71,72,73,74,75) and nrateapplied>0 ))) ");
                            }
                            // For BILL with vIsFilteramt, only clients billed above vFilteramt
                            // within the bill date range remain.
                            if (vFormName == "BILL")
                            {
                                if (vIsFilteramt == true && vFormName == "BILL")
                                {
                                    vStringHold.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cclientboid in ");
                                    vStringHold.AppendFormat(" (select TBLCDSLBILLSUMMARY.cclientboid ");
                                    vStringHold.AppendFormat(" from TBLCDSLBILLSUMMARY  where (TBLCDSLBILLSUMMARY.dbilldate >= to_date('{0}', 'dd/mm/yyyy') and TBLCDSLBILLSUMMARY.dbilldate <= to_date('{1}', 'dd/mm/yyyy') ) ", vdBillFromdate, vdBillTodate);
                                    vStringHold.AppendFormat(" and TBLCDSLBILLSUMMARY.nfirmnumber = {0} and nbillamount > {1})", vFirmNumber, vFilteramt);
                                }
                            }
                            // Holding type 13 is excluded unless vShowPledgeeHolding is true.
                            if (vShowPledgeeHolding == false)
                            {
                                vStringHold.AppendLine("and TBLCDSLBOHOLDINGNEW.nholdingtype !=13 ");
                            }

                            // Caller conditions are appended before GROUP BY, so they act on rows,
                            // not groups, and must start with a connective.
                            if (!string.IsNullOrWhiteSpace(vStringCond))
                            {
                                vStringHold.AppendLine(vStringCond);
                            }
                            // Oracle requires every non-aggregated select expression to be built
                            // only from grouped columns. So a new column added to the select list
                            // above must also have its source columns listed here, or the query
                            // fails with ORA-00979.
                            vStringHold.AppendLine("group by TBLCDSLBOHOLDINGNEW.nfirmnumber,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLBOHOLDINGNEW.cisincode,CISINSHORTNAME,TBLCDSLBOHOLDINGNEW.csettlementid,TBLCDSLHOLDINGTYPE.CHOLDINGTYPEDESCRIPTION,TBLCDSLBOHOLDINGNEW.NHOLDINGTYPE,cClientPOA ,dholdingdate, ");
                            vStringHold.AppendLine(" TBLCDSLCLDETAILS.cclientpincode,TBLCDSLCLMAST.cldclientcode,tblcdslbrmast.cbranchname,TBLCDSLFAMILY.cfamilyname ,");
                            vStringHold.AppendLine("TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLDETAILS.citpannumber,TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC,TBLCDSLCLDETAILS.CEMAILADDRESS,TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC,CLDCLIENTCODE,  ");
                            vStringHold.AppendLine("TBLCDSLCUSTSTHOLDER.cshsuffix,TBLCDSLCUSTSTHOLDER.cshtitle,TBLCDSLCUSTSTHOLDER.cshfirstname, ");
                            vStringHold.AppendLine("TBLCDSLCUSTSTHOLDER.cshmiddlename,TBLCDSLCUSTSTHOLDER.cshlastname, ");
                            vStringHold.AppendLine("TBLCDSLCUSTSTHOLDER.cthsuffix, TBLCDSLCUSTSTHOLDER.cthtitle,TBLCDSLCUSTSTHOLDER.cthfirstname, ");
                            vStringHold.AppendLine("TBLCDSLCUSTSTHOLDER.cthmiddlename,TBLCDSLCUSTSTHOLDER.cthlastname,TBLCDSLCUSTSTATUS.ccustomerstatus ,TBLCDSLCUSTSUBSTATUS.ccustomerstatus , TBLCDSLDPSTATUS.cdpstatusdescription,TBLCDSLCUSTCATEGORY.ccustomercategory, ");
                            vStringHold.AppendLine("cclientaddress1,cclientaddress2,cclientaddress3,TBLCDSLCLDETAILS.cclientcity, TBLCDSLCLDETAILS.cclientpincode , ");
                            vStringHold.AppendLine("TBLCDSLCLDETAILS.cclientstate,TBLCDSLCLDETAILS.cclientcountry, TBLCDSLCLDETAILS.cclientcity, TBLCDSLCLDETAILS.cclientpincode, ");
                            vStringHold.AppendLine(" TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,   TBLCDSLCLDETAILS.CCLIENTFAXNO,  ");
                            // The permanent-address fields are listed so the address decodes stay
                            // valid under grouping. Listing a column twice does not change the
                            // groups.
                            vStringHold.AppendLine(" TBLCDSLCLDETAILS.CPCLIENTADDRESS1,TBLCDSLCLDETAILS.CPCLIENTADDRESS1,TBLCDSLCLDETAILS.CPCLIENTADDRESS2 ,TBLCDSLCLDETAILS.CPCLIENTADDRESS3 , ");
                            vStringHold.AppendLine("TBLCDSLCLDETAILS.CPclientcity, TBLCDSLCLDETAILS.CPclientpincode , TBLCDSLCLDETAILS.CPclientstate,TBLCDSLCLDETAILS.CPclientstate,TBLCDSLCLDETAILS.CPclientcountry , ");
                            vStringHold.AppendLine("TBLCDSLCLDETAILS.CPclientstate , TBLCDSLCLDETAILS.CPclientcountry,   TBLCDSLCLDETAILS.CPclientcity,  TBLCDSLCLDETAILS.CPclientpincode , ");
                            vStringHold.AppendLine(" TBLCDSLCLDETAILS.cpCLIENTFAXNO , tbltempled.nbal,tblcdslisinliststatus.cisinlisteddescription  ");

                    }
                        // vNohold adds a UNION ALL branch with one row per client that has no
                        // holding-date record on vHoldingdate and whose account was not closed
                        // before that date.
                        if (vNohold == true)
                        {
                            
                            // The text begins with "union all", so it is valid only after
                            // vStringHold's query. Its columns must match the holding select in
                            // count and order, since UNION ALL pairs them by position.
                            vStringNoHold.AppendLine(" union all  select  TBLCDSLCLMAST.nfirmnumber as nfirmnumber,TBLCDSLCLMAST.cclientboid,initcap(TBLCDSLCLMAST.cclientname) as cclientname, initcap(tblcdslbrmast.cbranchname) AS cbranchname,  ");
                            vStringNoHold.AppendLine(" TBLCDSLCLMAST.cfamilycode AS CFAMILYCODE,    initcap(TBLCDSLFAMILY.cfamilyname) AS CFAMILYNAME, TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE,TBLCDSLCLDETAILS.citpannumber, ");
                            // Same permanent-versus-ordinary address choice, applied to clients
                            // without holdings.
                            if (vPermAddr == true)
                            {
                                vStringNoHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',(nvl(TBLCDSLCLDETAILS.cclientaddress1,'')),(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,'')) ) AS cclientaddress1, ");
                                vStringNoHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',(nvl(TBLCDSLCLDETAILS.cclientaddress2,'')),(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS2,'')) ) AS cclientaddress2, ");
                                vStringNoHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',(nvl(TBLCDSLCLDETAILS.cclientaddress3,'')),(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS3,'')) ) AS cclientaddress3, ");
                                // For city CITY and pin 400001 the result is "CITY, Pin : 400001".
                                // In this branch, the city and state values are not trimmed before
                                // the comma is added.
                                vStringNoHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',(nvl(TBLCDSLCLDETAILS.cclientcity,''))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,''), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,''),'','', (nvl(TBLCDSLCLDETAILS.CPclientcity,'')) ||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.CPclientpincode,'')) AS cclientcityPin, ");
                                vStringNoHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',(nvl(TBLCDSLCLDETAILS.cclientstate,' '))||', ')||(nvl(TBLCDSLCLDETAILS.cclientcountry,'')) , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',(nvl(TBLCDSLCLDETAILS.CPclientstate,''))||', ')||(nvl(TBLCDSLCLDETAILS.CPclientcountry,' '))) AS cclientstatecountry, ");
                                vStringNoHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',(nvl(TBLCDSLCLDETAILS.cclientstate,' '))||', ')||(nvl(TBLCDSLCLDETAILS.cclientcountry,'')) , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',(nvl(TBLCDSLCLDETAILS.CPclientstate,''))||', ')||(nvl(TBLCDSLCLDETAILS.CPclientcountry,' ')))||', '||decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',(nvl(TBLCDSLCLDETAILS.cclientcity,''))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,' '), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,' '),' ',' ', (nvl(TBLCDSLCLDETAILS.CPclientcity,' ')) ||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.CPclientpincode,' ')) AS cclientstatecountrypin, ");
                                vStringNoHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ')) || decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')),'','',' Fax :  '||nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,' ')) ,  decode(trim(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,'')),'','',' Fax :  '||nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,' '))) as CCLIENTPHONEFAXNO , ");
                            }
                            else
                            {
                                vStringNoHold.AppendLine("(nvl(TBLCDSLCLDETAILS.cclientaddress1,'')) AS cclientaddress1, ");
                                vStringNoHold.AppendLine("(nvl(TBLCDSLCLDETAILS.cclientaddress2,'')) AS cclientaddress2, ");
                                vStringNoHold.AppendLine("(nvl(TBLCDSLCLDETAILS.cclientaddress3,'')) AS cclientaddress3, ");
                                vStringNoHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.cclientcity,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,' ')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,' ') AS cclientcityPin, ");
                                vStringNoHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,' ')))  AS cclientstatecountry, ");
                                vStringNoHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,' ')))||', '||decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,' ')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' '))  AS cclientstatecountrypin, ");
                                vStringNoHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,''),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,''))) as CCLIENTPHONEFAXNO , ");
                            }
                            // Name, status and balance columns are built as in the holding select,
                            // so each position matches the corresponding column above.
                            vStringNoHold.AppendLine("TBLCDSLCLMAST.CLDCLIENTCODE as CLDCLIENTCODE, ");
                            vStringNoHold.AppendLine("trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,");
                            vStringNoHold.AppendLine("trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName, ");
                            vStringNoHold.AppendLine("TBLCDSLCUSTSTATUS.ccustomerstatus as ccustomerstatus, ");
                            vStringNoHold.AppendLine("TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cCustomerSubStatus, ");
                            // nvl reports 0 for clients with no ledger row or a balance filtered
                            // out by HAVING.
                            vStringNoHold.AppendLine("TBLCDSLDPSTATUS.cdpstatusdescription , nvl(tbltempled.nbal,0) as nbal ,");
                            vStringNoHold.AppendLine(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA ,' ' as cguardianname , TBLCDSLCUSTCATEGORY.ccustomercategory  as ccustomercategory,  ");
                            vStringNoHold.AppendLine(" nvl(translate(TBLCDSLCLDETAILS.CEMAILADDRESS,',',';'),' ') as CEMAILADDRESS,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC,',',';'),' ') as CEMAILADDRESSCC,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC,',',';'),' ') as CEMAILADDRESSBCC, ");
                            // The holding columns are fixed values: a code of twelve X characters
                            // and the label "No Holding " for the ISIN name and holding type. This
                            // makes these rows recognisable in the combined result.
                            vStringNoHold.AppendLine("  'XXXXXXXXXXXX' AS CISINCODE, ");
                            vStringNoHold.AppendLine("'No Holding ' AS CISINSHORTNAME, ");
                            vStringNoHold.AppendLine("' ' as CSETTLEMENTID, ");
                            vStringNoHold.AppendLine("'No Holding ' as CHOLDINGTYPEDESCRIPTION, ");
                            vStringNoHold.AppendLine("0 as NHOLDINGQTY, ");
                            // Quantity, rate and amount are zero, and dmrkdate is the holding
                            // date, matching the unpriced layout.
                            vStringNoHold.AppendFormat("0 AS nRATE, 0 as namt,TO_DATE('{0}','dd/mm/yyyy') as dmrkdate, ", vHoldingdate);
                            vStringNoHold.AppendLine("0 as NHOLDINGTYPE ,");
                            // The holding date is always the exact vHoldingdate. The BILL
                            // latest-date lookup is not used in this branch.
                            vStringNoHold.AppendFormat("   TO_DATE('{0}', 'dd/MM/yyyy') as dholdingdate,' ' as cisinlistedstatus   ", vHoldingdate);
                            vStringNoHold.AppendFormat(" , nvl( tblfees.cfeesmaincode ,' ') as cfeesmaincode ");
                            vStringNoHold.AppendFormat(" From TBLCDSLCLMAST, ");
                            // vDigitalBouncemailFile is spliced into the FROM list at the same
                            // spot as in the flat holding query, so it must be empty or end with a
                            // comma.
                            vStringNoHold.AppendFormat(" {0} TBLCDSLCLBACKOFFDETAILS,TBLCDSLCLDETAILS, ", vDigitalBouncemailFile);
                            vStringNoHold.AppendLine("tblcdslbrmast,TBLCDSLFAMILY, ");
                            // Non-BILL forms join the real ledger balance view. BILL joins a
                            // constant zero-balance row from dual under the same alias.
                            if (vFormName != "BILL")
                            {
                                vStringNoHold.AppendLine(" (Select TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.cAccountcode,SUM(TBLCDSLLEDGER.Nledgerdebitamt - TBLCDSLLEDGER.Nledgercreditamt) as nbal      ");
                                vStringNoHold.AppendFormat(" From TBLCDSLLEDGER where TBLCDSLLEDGER.nfirmnumber={0} ", vFirmNumber);
                                vStringNoHold.AppendFormat("  And TBLCDSLLEDGER.Dledgerdate <= To_Date('{0:dd/MM/yyyy}','dd/mm/yyyy') ", vLedgerDate);
                                vStringNoHold.AppendFormat("  And TBLCDSLLEDGER.Cfinancialyear = '{0}' group by TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.cAccountcode ", vFinancialyear);
                                // Screen keeps all balances, while other destinations keep
                                // positive balances only, as in the holding branch.
                                if (vReportDestination != "Screen")
                                {
                                    vStringNoHold.AppendFormat(" having SUM(TBLCDSLLEDGER.Nledgerdebitamt - TBLCDSLLEDGER.Nledgercreditamt)>0 )  tbltempled, ");
                                }
                                else
                                {
                                    vStringNoHold.AppendFormat(" )   tbltempled, ");
                                }
                            }
                            else
                            {
                                // The one-row dual view has account code ' ', so nvl gives 0 for
                                // any client whose BOID is not a single space.
                                vStringNoHold.AppendFormat(" (Select {0} as nfirmnumber,' ' as cAccountcode,0 as nbal  from dual  )  tbltempled, ", vFirmNumber);
                            }
                            vStringNoHold.AppendLine(" TBLCDSLCUSTSTHOLDER, TBLCDSLCUSTSTATUS,TBLCDSLCUSTSUBSTATUS, TBLCDSLDPSTATUS, TBLCDSLCUSTPRODUCT,TBLCDSLCUSTCATEGORY, ");
                            // The same POA flag view as in the holding branch: Y when a
                            // first-holder row with status 'N' exists, N otherwise.
                            vStringNoHold.AppendLine(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,max(decode(TBLCDSLBOPOAHOLDER.cclientboid,null,'N','Y')) as cClientPOA ");
                            vStringNoHold.AppendLine(" from TBLCDSLCLMAST,TBLCDSLBOPOAHOLDER,TBLCDSLCOMPANY");
                            vStringNoHold.AppendLine(" where TBLCDSLCLMAST.cclientboid=TBLCDSLBOPOAHOLDER.cclientboid(+)");
                            vStringNoHold.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOPOAHOLDER.nfirmnumber(+)");
                            if (vFirmNumber > 0)
                            {
                                vStringNoHold.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmNumber);
                            }
                            vStringNoHold.AppendLine(" and TBLCDSLBOPOAHOLDER.nholder(+)=1 and TBLCDSLBOPOAHOLDER.Cpoastatus(+)='N' ");
                            vStringNoHold.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");
                            vStringNoHold.AppendLine(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid) tbltemp ");
                            // The same fee description view, joined so the no-holding rows also
                            // carry cfeesmaincode.
                            vStringNoHold.AppendLine(" ,(select tblcdslcustfee.nfirmnumber,tblcdslcustfee.cclientboid,case when tblcdslparameter.cprintfeescodeinholding='Y' then max(tblcdslclfees.cfeesdescription) else ' ' end as cfeesmaincode ");
                            vStringNoHold.AppendLine(" from tblcdslcustfee , tblcdslparameter,tblcdslclfees where tblcdslcustfee.nfirmnumber=tblcdslparameter.nfirmnumber ");
                            if (vFirmNumber > 0)
                            {
                                vStringNoHold.AppendFormat(" and tblcdslcustfee.nfirmnumber={0} ", vFirmNumber);
                            }
                            vStringNoHold.AppendLine(" and tblcdslcustfee.dtodate ='31dec2999' ");
                            vStringNoHold.AppendLine("  and tblcdslcustfee.nfirmnumber = tblcdslclfees.nfirmnumber   ");
                            vStringNoHold.AppendLine("  and tblcdslcustfee.cfeesmaincode = tblcdslclfees.cfeesmaincode   ");
                            vStringNoHold.AppendLine("  and tblcdslclfees.nfeescode = 2    ");
                            vStringNoHold.AppendLine("  and tblcdslclfees.dtodate = '31dec2999'  ");
                            vStringNoHold.AppendLine(" group by tblcdslcustfee.nfirmnumber,tblcdslcustfee.cclientboid,tblcdslparameter.cprintfeescodeinholding) tblfees  ");
                            // The WHERE opens with the firm number added by plain concatenation,
                            // so the conditions after it start with "and".
                            vStringNoHold.AppendLine("Where  ");
                            vStringNoHold.AppendLine(" TBLCDSLCLMAST.nfirmnumber= " + vFirmNumber);
                            // A client counts as having no holding when TBLCDSLCLHOLDINGDATESNEW
                            // has no row for it on exactly vHoldingdate. That row is also ignored
                            // when the client's account closing date is before that day.
                            vStringNoHold.AppendLine("and not exists(select 'X' from TBLCDSLCLHOLDINGDATESNEW,TBLCDSLCLDETAILS where TBLCDSLCLHOLDINGDATESNEW.nfirmnumber= " + vFirmNumber);
                            vStringNoHold.AppendFormat("and TBLCDSLCLHOLDINGDATESNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy')   ", vHoldingdate);
                            vStringNoHold.AppendLine("and TBLCDSLCLHOLDINGDATESNEW.cclientboid=TBLCDSLCLMAST.cclientboid  ");
                            vStringNoHold.AppendLine("and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber  ");
                            vStringNoHold.AppendLine("and TBLCDSLCLHOLDINGDATESNEW.cclientboid=TBLCDSLCLDETAILS.cclientboid  ");
                            vStringNoHold.AppendLine("and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber  ");
                            // This closing parenthesis ends the NOT EXISTS subquery. Everything
                            // after it filters the client master rows of the outer query.
                            vStringNoHold.AppendFormat("and (TBLCDSLCLDETAILS.daccountclosingdate is null or TBLCDSLCLDETAILS.daccountclosingdate>=TO_DATE('{0}', 'dd/MM/yyyy')) )  ", vHoldingdate);
                            // Back-office details and client details are inner joins here, unlike
                            // the holding branches. A client without a back-office row never
                            // appears as a no-holding row.
                            vStringNoHold.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber   ");
                            vStringNoHold.AppendLine("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid  ");
                            vStringNoHold.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber   ");
                            vStringNoHold.AppendLine("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid   ");
                            // Digital output outside BILL requires a nonblank email address, as in
                            // the holding branches.
                            if (vReportDestination == "Digital" && vFormName != "BILL")
                            {
                                vStringNoHold.AppendFormat(" and (TBLCDSLCLDETAILS.CEMAILADDRESS is not null and length(trim(TBLCDSLCLDETAILS.CEMAILADDRESS)) > 0) ");
                            }
                            if (vPermAddr == true)
                            {
                                vStringNoHold.AppendLine(" and  (nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>' ' and nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,' '))");
                            }
                            vStringNoHold.AppendFormat(" and TBLCDSLCLMAST.cbranchcode=tblcdslbrmast.cbranchcode ");
                            vStringNoHold.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=tblcdslbrmast.nfirmnumber ");
                            vStringNoHold.AppendFormat(" and TBLCDSLCLMAST.cfamilycode=TBLCDSLFAMILY.cfamilycode ");
                            vStringNoHold.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLFAMILY.nfirmnumber ");
                            vStringNoHold.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                            // Excludes clients whose account closing date is before the holding
                            // date. A null closing date counts as still open.
                            vStringNoHold.AppendFormat("and (TBLCDSLCLDETAILS.daccountclosingdate is null or TBLCDSLCLDETAILS.daccountclosingdate>=TO_DATE('{0}', 'dd/MM/yyyy'))  ", vHoldingdate);
  
                            // vExcludeAmc keeps clients with a transaction in the date range,
                            // using a narrower rule than the holding branches.
                            if (vExcludeAmc == true)
                            {
                                vStringNoHold.AppendFormat(" and exists (select 'X' from TBLCDSLTRNHISTORYNEW where ");
                                vStringNoHold.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                                vStringNoHold.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid ");
                                vStringNoHold.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber={0}  ", vFirmNumber);
                                vStringNoHold.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{0:dd/MM/yyyy}','dd/mm/yyyy') and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{1:dd/MM/yyyy}','dd/mm/yyyy')", vStartDate, vEndDate);
                                // Only the "fee code outside the list" branch exists here. A
                                // transaction with a listed code never qualifies, even when a rate
                                // was applied.
                                vStringNoHold.AppendFormat(" and (nfeescode not in (1,2,40,48,55,62,63,64,65,66,67,68,69,70,71,72,73,74,75))) ");
                            }
                            // For BILL with vIsFilteramt, no-holding clients are limited to those
                            // with a bill above vFilteramt in the bill date range.
                            if (vFormName == "BILL")
                            {
                                if (vIsFilteramt == true && vFormName == "BILL")
                                {
                                    vStringNoHold.AppendFormat(" and TBLCDSLCLMAST.cclientboid in ");
                                    vStringNoHold.AppendFormat(" (select TBLCDSLBILLSUMMARY.cclientboid ");
                                    vStringNoHold.AppendFormat(" from TBLCDSLBILLSUMMARY  where (TBLCDSLBILLSUMMARY.dbilldate >= to_date('{0}', 'dd/mm/yyyy') and TBLCDSLBILLSUMMARY.dbilldate <= to_date('{1}', 'dd/mm/yyyy') ) ", vdBillFromdate, vdBillTodate);
                                    vStringNoHold.AppendFormat(" and TBLCDSLBILLSUMMARY.nfirmnumber = {0} and nbillamount > {1} )", vFirmNumber, vFilteramt);
                                }
                            }

                            // Name table, status, sub-status, product, DP-status and category are
                            // joined exactly as in the holding branches, so the same clients
                            // qualify on those lookups.
                            vStringNoHold.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber (+) ");
                            vStringNoHold.AppendLine("and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid (+) ");
                            vStringNoHold.AppendLine("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode ");
                            vStringNoHold.AppendLine("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode ");
                            vStringNoHold.AppendLine("and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode ");
                            vStringNoHold.AppendLine("and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");                           
                            vStringNoHold.AppendLine("and TBLCDSLCUSTSUBSTATUS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                            vStringNoHold.AppendLine("and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");
                            vStringNoHold.AppendLine("and TBLCDSLCLDETAILS.ncustomercategorycode = TBLCDSLCUSTCATEGORY.ncustomercategorycode(+) ");
                            vStringNoHold.AppendLine(" and TBLCDSLCLMAST.nfirmnumber= tbltempled.nfirmnumber(+) ");
                            vStringNoHold.AppendLine(" and TBLCDSLCLMAST.cclientboid=tbltempled.caccountcode(+) ");
                            vStringNoHold.AppendLine(" and TBLCDSLCLMAST.nfirmnumber= tbltemp.nfirmnumber(+) ");
                            vStringNoHold.AppendLine(" and TBLCDSLCLMAST.cclientboid=tbltemp.cclientboid(+) ");
                            vStringNoHold.AppendLine("and TBLCDSLCLMAST.nfirmnumber = tblfees.nfirmnumber (+) ");
                            vStringNoHold.AppendLine("and TBLCDSLCLMAST.cclientboid = tblfees.cclientboid (+) ");
                            // vStringCond is appended to this branch too. Its conditions must
                            // therefore make sense against the tables this branch joins, which
                            // include no holdings table.
                            if (!string.IsNullOrWhiteSpace(vStringCond))
                            {
                                vStringNoHold.AppendLine(vStringCond);
                            }
                            
                            
                        }
                        // The ORDER BY goes into vStringNoHold whether or not the no-holding
                        // branch was built. It then sorts the whole combined query, which is why
                        // vStringNoHold must come last.
                        if (vFormName == "BILL")
                        {
                            vStringNoHold.AppendLine(" order by cclientboid,NHOLDINGTYPE,CISINSHORTNAME, CISINCODE ");
                        }
                        else
                        {
                            // vAddrQuery is written as-is and then followed by
                            // ",NHOLDINGTYPE,CISINSHORTNAME, CISINCODE". It must therefore supply
                            // the "order by" keyword and its leading sort columns, with no
                            // trailing comma.
                            vStringNoHold.AppendLine("  " + vAddrQuery);
                            vStringNoHold.AppendLine(",NHOLDINGTYPE,CISINSHORTNAME, CISINCODE ");
                        }
                }
        }
      
    }
}
