/*
 * Fills caller-supplied StringBuilders with fragments of one Oracle query for a client transaction
 * statement ("TranNew", "TRANSTZoom") or a bill transaction listing ("BILL"). It neither runs the
 * SQL nor returns a value. Only vAllTran1 opens the derived table "a", and only vAllTran4 closes
 * it, so the fragments form a statement when joined as vAllTran1, vAllTran2A, vAllTran2B,
 * vAllTran3, vAllTran4. In each path the unused builders stay untouched. Every block is a UNION
 * ALL branch with the same column list. Opening balance rows from the holdings table merge with
 * transaction history rows, and a final ORDER BY produces the per-client, per-ISIN sequence.
 */
using System.Linq;
using System.Text;
using Oracle.ManagedDataAccess.Client;
using System.Data.SqlClient;
using System.Net.Mail;
using Ionic.Zip;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TelraVio
{
   public partial class MainReport:ValidateConnection
   {


       /// <summary>
       /// The builders are only appended to, so any text they already hold ends up ahead of the
       /// generated SQL. vAllCond, vCondQuery, vSqlisintrn, vSqlisinbo and vSqlisintrnfornohold are
       /// inserted verbatim after existing conditions, so each must be empty or begin with its own
       /// "and". vDigitalBouncemailFile is placed in FROM lists directly before TBLCDSLCLMAST, so
       /// it must be empty or end with a comma. Start and end dates go inside to_date(...,
       /// 'dd/mm/yyyy') as given.
       /// </summary>
       public void ClientTranstquery(StringBuilder vAllTran1, StringBuilder vAllTran2A, StringBuilder vAllTran2B, StringBuilder vAllTran3, StringBuilder vAllTran4
            , string vAllCond, string vCondQuery, string vDigitalBouncemailFile, long vfirmnumber, string vLedgerdate, string vStartBillDate, string vEndBillDate, bool vAllHold, string vSqlisintrn
            , string vSqlisinbo, bool vPermenentaddr, bool vIsNoHoldTran, string vSqlisintrnfornohold, string vFinancialyear, bool vIsFilteramt, double nFilteramt, string vBillFromDate, string vBillToDate, string vReportOutput, string vFormName)
       {
           // Only these three form names produce SQL. Any other name leaves every builder
           // unchanged.
           if (vFormName == "TranNew" || vFormName == "BILL" || vFormName=="TRANSTZoom")
           {
               // Clearing vIsFilteramt here means the bill-amount filter further down can only be
               // emitted for "BILL".
               if (vFormName != "BILL")
               {
                   vIsFilteramt = false;
               }

               // Statement path: vAllTran1 holds the outer select of client header columns plus
               // the first transaction branch, vAllTran2A and vAllTran2B add special fee-code
               // branches, and vAllTran4 adds opening balances and closes the query.
               if (vFormName == "TranNew" || vFormName == "TRANST" || vFormName == "TRANSTZoom")
               {
                   if (vFormName == "TranNew" || vFormName == "TRANST" || vFormName == "TRANSTZoom")
                   {
                       // Client, branch and family names are converted with initcap. For example,
                       // 'RAM KUMAR' becomes 'Ram Kumar'.
                       vAllTran1.AppendFormat(" select initcap(TBLCDSLCLMAST.cclientname) as cclientname, initcap(tblcdslbrmast.cbranchname) AS cbranchname,  ");
                       vAllTran1.AppendFormat(" TBLCDSLCLMAST.cfamilycode AS CFAMILYCODE,  TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE,initcap(TBLCDSLFAMILY.cfamilyname) as cfamilyname,TBLCDSLCLDETAILS.CITPANNUMBER, ");
                       if (vPermenentaddr)
                       {
                           // In Oracle, nvl(x,' ') followed by trim turns a null or all-blank
                           // value into null, and decode treats null as matching ''. For example,
                           // CPCLIENTADDRESS1 null gives ' ', then null after trim, which matches
                           // '', so cclientaddress1 is used.
                           vAllTran1.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',initcap(nvl(TBLCDSLCLDETAILS.cclientaddress1,'')),initcap(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,'')) ) AS cclientaddress1, ");
                           vAllTran1.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',initcap(nvl(TBLCDSLCLDETAILS.cclientaddress2,'')),initcap(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS2,'')) ) AS cclientaddress2, ");
                           vAllTran1.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',initcap(nvl(TBLCDSLCLDETAILS.cclientaddress3,'')),initcap(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS3,'')) ) AS cclientaddress3, ");
                           // City and pin are built as "City, Pin : code". With city 'pune' and
                           // pin '411001' the result is 'Pune, Pin : 411001'. With no city, only
                           // 'Pin : ' and the pin remain.
                           vAllTran1.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,''), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,''),'','', initcap(nvl(TBLCDSLCLDETAILS.CPclientcity,'')) ||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.CPclientpincode,'')) AS cclientcityPin, ");

                           // State and country are built as "State, Country". The state part and
                           // its comma are left out when the state is empty.
                           vAllTran1.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcountry,''))) , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.CPclientstate,'')))||', ')||trim(initcap(nvl(TBLCDSLCLDETAILS.CPclientcountry,' ')))) AS cclientstatecountry, ");
                           // This column joins the state/country text and the city/pin text with
                           // ', ', choosing permanent or correspondence columns by the same
                           // CPCLIENTADDRESS1 test.
                           vAllTran1.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcountry,''))) , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.CPclientstate,'')))||', ')||trim(initcap(nvl(TBLCDSLCLDETAILS.CPclientcountry,' '))))||', '||decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,' '),' ',' ', trim(initcap(nvl(TBLCDSLCLDETAILS.CPclientcity,' '))) ||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.CPclientpincode,' '))) AS cclientstatecountrypin, ");

                           // When the permanent address is used, this column holds only ' Fax :  '
                           // followed by the permanent fax number. When the correspondence address
                           // is used, it holds 'Tel No. ' and the phone number followed by the fax
                           // part.
                           vAllTran1.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,' '))) ,   decode(trim(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,' ')))) as CCLIENTPHONEFAXNO , ");
                       }
                       else
                       {
                           // Without vPermenentaddr, only the correspondence address columns are
                           // read.
                           vAllTran1.AppendFormat("initcap(nvl(TBLCDSLCLDETAILS.cclientaddress1,'')) AS cclientaddress1, ");
                           vAllTran1.AppendFormat("initcap(nvl(TBLCDSLCLDETAILS.cclientaddress2,'')) AS cclientaddress2, ");
                           vAllTran1.AppendFormat("initcap(nvl(TBLCDSLCLDETAILS.cclientaddress3,'')) AS cclientaddress3, ");
                           // This uses the same "City, Pin : code" layout as the permanent branch,
                           // but trims the pin code.
                           vAllTran1.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.cclientcity,'')),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,' ')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')) AS cclientcityPin, ");

                           vAllTran1.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcountry,' ')))  AS cclientstatecountry, ");

                           vAllTran1.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcountry,' ')))||', '||decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,' ')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' '))  AS cclientstatecountrypin, ");

                           // 'Tel No. ' and ' Fax :  ' are added only when their values are
                           // non-blank. With both blank, the column is null.
                           vAllTran1.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,''))) as CCLIENTPHONEFAXNO , ");
                       }
                       vAllTran1.AppendFormat("TBLCDSLCLMAST.CLDCLIENTCODE as CLDCLIENTCODE, ");
                       // The holder name is suffix, title, first, middle and last name joined by
                       // single spaces, with the outer trim removing spaces at the ends. An empty
                       // middle part leaves a double space inside the name.
                       vAllTran1.AppendFormat("trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,'')||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,''))||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,'')) ||' '||trim( nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,");
                       vAllTran1.AppendFormat("trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,'')||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName, ");

                       // These status columns come from tables joined in the outer WHERE that
                       // vAllTran4 writes.
                       vAllTran1.AppendFormat("TBLCDSLCUSTSTATUS.ccustomerstatus as ccustomerstatus, ");
                       vAllTran1.AppendFormat("TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cCustomerSubStatus, ");
                       vAllTran1.AppendFormat("TBLCDSLDPSTATUS.cdpstatusdescription , ");
                       // translate swaps commas for semicolons in the email lists. A null list
                       // becomes a single space.
                       vAllTran1.AppendFormat(" nvl(translate(TBLCDSLCLDETAILS.CEMAILADDRESS,',',';'),' ') as CEMAILADDRESS,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC,',',';'),' ') as CEMAILADDRESSCC,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC,',',';'),' ') as CEMAILADDRESSBCC, ");
                   }
                   // From here on, the columns are read from derived table "a", whose branches are
                   // spread across vAllTran1, vAllTran2A, vAllTran2B and vAllTran4.
                   vAllTran1.AppendFormat(" a.cclientboid,a.nfirmnumber, ");
                   vAllTran1.AppendFormat(" a.dtransactiondate,a.CCOUNTERSETTLEMENTID, ");
                   // Quantity is split by cdrcr. A 'C' row of 100 gives nCrqty 100 and nDrqty 0,
                   // and a 'D' row gives the reverse.
                   vAllTran1.AppendFormat(" a.cdrcr,decode(a.cdrcr,'C',a.nquantity,0) as nCrqty,decode(a.cdrcr,'D',a.nquantity,0) as nDrqty, ");
                   vAllTran1.AppendFormat(" a.nquantity,a.cisincode,  ");
                   vAllTran1.AppendFormat(" a.cisinshortname,a.CCDSLDESCRIPTION, ");
                   vAllTran1.AppendFormat(" a.NCDSLTRANSACTIONNO, ");
                   vAllTran1.AppendFormat(" a.nflag ,a.ntransactiontype,a.ndrnnumber,a.mainflag as nmainflag, ");
                   // cfreeorder is '1Free' for free rows and '2' followed by the type for others,
                   // for example '2Pledge'. Sorting on it puts free rows first within an ISIN.
                   vAllTran1.AppendFormat(" a.ctransactiontype , decode(a.ctransactiontype,'Free',1,2)||trim(a.ctransactiontype) as cfreeorder, ");
                   // nBalqty is a constant 0 in the SQL. "FROM (" opens derived table "a", which
                   // stays open until vAllTran4.
                   vAllTran1.AppendFormat(" 0  AS nBalqty FROM ( ");

                   // First inner branch: ordinary history rows for the firm in the date range,
                   // with nflag 2 and mainflag 2.
                   vAllTran1.AppendFormat(" Select TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                   // The settlement id is prefixed with chr(160), a non-breaking space character.
                   // The dates are returned both as a date and as 'dd/mm/yyyy' text.
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nbillnumber as nbillnumber,TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE as dtransactiondate,to_char(TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE,'dd/mm/yyyy') as cdtransactiondate ,chr(160)||TBLCDSLTRNHISTORYNEW.CCOUNTERSETTLEMENTID AS CCOUNTERSETTLEMENTID, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ctransactionbilled as ctransactionbilled,TBLCDSLTRNHISTORYNEW.cdrcr as cdrcr, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nquantity as nquantity,TBLCDSLTRNHISTORYNEW.cisincode as cisincode,TBLCDSLTRNHISTORYNEW.NRATEAPPLIED as nrateapplied, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nmanualrate as nmanualrate,TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE as NCDSLRATEAPPLICABLE ,TBLCDSLISIN.cisinshortname as cisinshortname,TBLCDSLTRNHISTORYNEW.CCDSLDESCRIPTION as CCDSLDESCRIPTION, ");
                   // sign(n-1) is 1 only when n is greater than 1. A transaction number of 5 shows
                   // as '5', while 1, 0 or a negative number shows as ' '.
                   vAllTran1.AppendFormat(" decode(sign(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO - 1),1,to_char(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO),' ') as NCDSLTRANSACTIONNO, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfeescode as nfeescode,TBLCDSLDPCLFEES.CNEWFEESDESCRIPTION as cFeesDescription,2 as nflag ,TBLCDSLTRNHISTORYNEW.ntransactiontype as ntransactiontype,TBLCDSLTRNHISTORYNEW.ndrnnumber as ndrnnumber,2 as mainflag, ");
                   // Transaction types map as follows: 6 Demat, 7 Remat, 8 to 11 Pledge, 12 and 23
                   // Lock-In. Type 21 is Lock-In only for transaction codes 2262 and 2212, type 22
                   // only for status codes 2203 and 2205. Everything else, including null, is
                   // Free.
                   vAllTran1.AppendFormat(" decode(TBLCDSLTRNHISTORYNEW.ntransactiontype,6,'Demat',7,'Remat',8,'Pledge',9,'Pledge',10,'Pledge',11,'Pledge',12,'Lock-In',21,decode(TBLCDSLTRNHISTORYNEW.ntransactioncode, 2262, 'Lock-In', 2212, 'Lock-In', 'Free'),22,decode(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode, 2203, 'Lock-In', 2205, 'Lock-In', 'Free'),23,'Lock-In','Free') as ctransactiontype ");

                   vAllTran1.AppendFormat(" From  TBLCDSLTRNHISTORYNEW, ");
                   // The vDigitalBouncemailFile text lands between TBLCDSLCLBACKOFFDETAILS and
                   // TBLCDSLCLMAST in the FROM list.
                   vAllTran1.AppendFormat(" TBLCDSLISIN,TBLCDSLDPCLFEES,TBLCDSLCLBACKOFFDETAILS,{0} TBLCDSLCLMAST,TBLCDSLCLDETAILS ", vDigitalBouncemailFile);

                   // The fee table is outer-joined with (+), so a transaction whose fee code has
                   // no fee row still appears, with a null fee description.
                   vAllTran1.AppendFormat(" WHERE TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLTRNHISTORYNEW.nfeescode=TBLCDSLDPCLFEES.nfeescode(+)    ");

                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=  {0}  and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{1}', 'dd/mm/yyyy')  ", vfirmnumber, vStartBillDate);
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vEndBillDate);
                   // Only rows flagged CINCLUDETRANSACTION='Y' enter any branch in this method.
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION='Y' ");
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");

                   // For "TranNew" the branch keeps positive types plus -1 and -99, and drops
                   // ncatype -99. Because of the nvl, a null ncatype counts as 0 and the row is
                   // kept.
                   if (vFormName == "TRANST" || vFormName == "TranNew")
                   {
                       vAllTran1.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.ntransactiontype>0 or TBLCDSLTRNHISTORYNEW.ntransactiontype=-99 or TBLCDSLTRNHISTORYNEW.ntransactiontype=-1) ");
                       vAllTran1.AppendFormat(" and NVL(TBLCDSLTRNHISTORYNEW.ncatype,0)<>-99   ");
                       vAllTran1.AppendFormat("{0}", vSqlisintrn);
                   }
                   // For "TRANSTZoom", type -1 is always kept, as are positive types other than 6
                   // and type -99. Because of the 6 exclusion, Demat-type history rows do not
                   // appear in this branch of the zoom view.
                   if (vFormName == "TRANSTZoom")
                   {
                       vAllTran1.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.ntransactiontype = -1 or ");
                       vAllTran1.AppendFormat("(((TBLCDSLTRNHISTORYNEW.ntransactiontype > 0 and TBLCDSLTRNHISTORYNEW.ntransactiontype != 6) or ");
                       vAllTran1.AppendFormat("TBLCDSLTRNHISTORYNEW.ntransactiontype = -99) and TBLCDSLTRNHISTORYNEW.cincludetransaction = 'Y')) ");
                       vAllTran1.AppendFormat(" and NVL(TBLCDSLTRNHISTORYNEW.ncatype,0)<>-99   ");
                       vAllTran1.AppendFormat("{0}", vSqlisintrn);
                   }
                   // vAllCond is appended to every branch separately, because each UNION ALL
                   // branch has its own WHERE clause.
                   if (!string.IsNullOrWhiteSpace(vAllCond))
                   {
                       vAllTran1.AppendFormat("{0}", vAllCond);
                   }

                   // vAllTran2A adds fee code 38 rows whose type is below 1 and not -10. Their
                   // description gets ' DRN : ' plus the DRN number, and their type is forced to
                   // 'Demat'.
                   vAllTran2A.AppendFormat("  union all Select  TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                   vAllTran2A.AppendFormat(" TBLCDSLTRNHISTORYNEW.nbillnumber as nbillnumber,TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE as dtransactiondate,to_char(TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE,'dd/mm/yyyy') as cdtransactiondate ,chr(160)||TBLCDSLTRNHISTORYNEW.CCOUNTERSETTLEMENTID AS CCOUNTERSETTLEMENTID, ");
                   vAllTran2A.AppendFormat(" TBLCDSLTRNHISTORYNEW.ctransactionbilled as ctransactionbilled,TBLCDSLTRNHISTORYNEW.cdrcr as cdrcr, ");
                   vAllTran2A.AppendFormat(" TBLCDSLTRNHISTORYNEW.nquantity as nquantity,TBLCDSLTRNHISTORYNEW.cisincode as cisincode,TBLCDSLTRNHISTORYNEW.NRATEAPPLIED as nrateapplied, ");
                   vAllTran2A.AppendFormat(" TBLCDSLTRNHISTORYNEW.nmanualrate as nmanualrate,TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE as NCDSLRATEAPPLICABLE ,TBLCDSLISIN.cisinshortname as cisinshortname, ");
                   vAllTran2A.AppendFormat(" trim(TBLCDSLTRNHISTORYNEW.ccdsldescription) || ' DRN : ' || to_char(TBLCDSLTRNHISTORYNEW.ndrnnumber) as CCDSLDESCRIPTION, ");
                   // The transaction number is blanked for these rows instead of passing through
                   // the sign test used in vAllTran1.
                   vAllTran2A.AppendFormat(" ' ' as NCDSLTRANSACTIONNO, ");
                   vAllTran2A.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfeescode as nfeescode,TBLCDSLDPCLFEES.CNEWFEESDESCRIPTION as cFeesDescription,2 as nflag ,TBLCDSLTRNHISTORYNEW.ntransactiontype as ntransactiontype,TBLCDSLTRNHISTORYNEW.ndrnnumber as ndrnnumber,2 as mainflag, ");
                   vAllTran2A.AppendFormat(" 'Demat' as ctransactiontype  ");

                   vAllTran2A.AppendFormat(" From TBLCDSLTRNHISTORYNEW,TBLCDSLISIN,TBLCDSLDPCLFEES,TBLCDSLCLBACKOFFDETAILS,{0} TBLCDSLCLMAST,TBLCDSLCLDETAILS ", vDigitalBouncemailFile);
                   vAllTran2A.AppendFormat(" WHERE TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLTRNHISTORYNEW.nfeescode=TBLCDSLDPCLFEES.nfeescode(+)    ");
                   vAllTran2A.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=  {0}  and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{1}', 'dd/mm/yyyy')  ", vfirmnumber, vStartBillDate);
                   vAllTran2A.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vEndBillDate);
                   vAllTran2A.AppendFormat(" and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION='Y' ");
                   vAllTran2A.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                   vAllTran2A.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                   // Together with the vAllTran1 type filters, this condition admits fee code 38
                   // rows of types 0 and below, apart from -1, -99 and -10, which the main branch
                   // does not pick up.
                   vAllTran2A.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.ntransactiontype < 1 and (TBLCDSLTRNHISTORYNEW.nfeescode = 38) and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 )");
                   vAllTran2A.AppendFormat("{0}", vSqlisintrn);
                   if (!string.IsNullOrWhiteSpace(vAllCond))
                   {
                       vAllTran2A.AppendFormat("{0}", vAllCond);
                   }


                   // vAllTran2B adds fee code 27 rows under the same type condition. cdrcr is
                   // forced to 'C', and the description gets ' Transfered DRN : ' plus the DRN
                   // number.
                   vAllTran2B.AppendFormat("  union all Select  TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                   vAllTran2B.AppendFormat(" TBLCDSLTRNHISTORYNEW.nbillnumber as nbillnumber,TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE as dtransactiondate,to_char(TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE,'dd/mm/yyyy') as cdtransactiondate ,chr(160)||TBLCDSLTRNHISTORYNEW.CCOUNTERSETTLEMENTID AS CCOUNTERSETTLEMENTID, ");
                   vAllTran2B.AppendFormat(" TBLCDSLTRNHISTORYNEW.ctransactionbilled as ctransactionbilled,'C' as cdrcr, ");
                   vAllTran2B.AppendFormat(" TBLCDSLTRNHISTORYNEW.nquantity as nquantity,TBLCDSLTRNHISTORYNEW.cisincode as cisincode,TBLCDSLTRNHISTORYNEW.NRATEAPPLIED as nrateapplied, ");
                   vAllTran2B.AppendFormat(" TBLCDSLTRNHISTORYNEW.nmanualrate as nmanualrate,TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE as NCDSLRATEAPPLICABLE ,TBLCDSLISIN.cisinshortname as cisinshortname, ");
                   vAllTran2B.AppendFormat("  trim(TBLCDSLTRNHISTORYNEW.ccdsldescription) || ' Transfered DRN : ' || to_char(TBLCDSLTRNHISTORYNEW.ndrnnumber) as CCDSLDESCRIPTION, ");
                   vAllTran2B.AppendFormat(" ' ' as NCDSLTRANSACTIONNO, ");
                   vAllTran2B.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfeescode as nfeescode,TBLCDSLDPCLFEES.CNEWFEESDESCRIPTION as cFeesDescription,2 as nflag ,TBLCDSLTRNHISTORYNEW.ntransactiontype as ntransactiontype,TBLCDSLTRNHISTORYNEW.ndrnnumber as ndrnnumber,2 as mainflag, ");
                   vAllTran2B.AppendFormat(" 'Demat' as ctransactiontype  ");


                   vAllTran2B.AppendFormat(" From  TBLCDSLTRNHISTORYNEW,TBLCDSLISIN,TBLCDSLDPCLFEES,TBLCDSLCLBACKOFFDETAILS,{0} TBLCDSLCLMAST,TBLCDSLCLDETAILS  ", vDigitalBouncemailFile);
                   vAllTran2B.AppendFormat(" WHERE TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLTRNHISTORYNEW.nfeescode=TBLCDSLDPCLFEES.nfeescode(+)    ");
                   vAllTran2B.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=  {0}  and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{1}', 'dd/mm/yyyy')  ", vfirmnumber, vStartBillDate);
                   vAllTran2B.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vEndBillDate);
                   vAllTran2B.AppendFormat(" and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION='Y' ");
                   vAllTran2B.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                   vAllTran2B.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                   vAllTran2B.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.ntransactiontype < 1 and (TBLCDSLTRNHISTORYNEW.nfeescode = 27) and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 )");
                   vAllTran2B.AppendFormat("{0}", vSqlisintrn);
                   if (!string.IsNullOrWhiteSpace(vAllCond))
                   {
                       vAllTran2B.AppendFormat("{0}", vAllCond);
                   }

                   // vIsNoHoldTran adds one placeholder row for each client with no
                   // TBLCDSLBODATESNEW row in the range. The row has quantity 0, nflag 3, type
                   // 'NoTran', and is dated at the start date.
                   if (vIsNoHoldTran)
                   {
                       vAllTran2B.AppendFormat("  union all Select  TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                       vAllTran2B.AppendFormat(" 0 as nbillnumber,to_date('{0}','dd/mm/yyyy') as dtransactiondate,'{0}' as cdtransactiondate ,' ' AS CCOUNTERSETTLEMENTID, ",vStartBillDate);
                       vAllTran2B.AppendFormat(" 'Y' as ctransactionbilled,'C' as cdrcr, ");
                       vAllTran2B.AppendFormat(" 0 as nquantity,' ' as cisincode,0 as nrateapplied, ");
                       vAllTran2B.AppendFormat(" 0 as nmanualrate,0 as NCDSLRATEAPPLICABLE ,' ' as cisinshortname, ");
                       // The description concatenates to_date values, which Oracle turns back into
                       // text using the session date format, not necessarily 'dd/mm/yyyy'.
                       vAllTran2B.AppendFormat(" 'No Transaction for '||to_date('{0}','dd/mm/yyyy') ||' To '|| to_date('{1}','dd/mm/yyyy')  as CCDSLDESCRIPTION, ", vStartBillDate,vEndBillDate);
                       vAllTran2B.AppendFormat(" ' ' as NCDSLTRANSACTIONNO, ");
                       vAllTran2B.AppendFormat(" 0 as nfeescode,' ' as cFeesDescription,3 as nflag ,0 as ntransactiontype,0 as ndrnnumber,2 as mainflag, ");
                       vAllTran2B.AppendFormat(" 'NoTran' as ctransactiontype  ");

                       // This branch reads no history or ISIN table. That is why
                       // vSqlisintrnfornohold is appended here instead of vSqlisintrn.
                       vAllTran2B.AppendFormat(" From TBLCDSLCLBACKOFFDETAILS,{0} TBLCDSLCLMAST,TBLCDSLCLDETAILS ", vDigitalBouncemailFile);
                       // NOT EXISTS keeps a client only when the BO dates table has no holding
                       // date for that client and firm between the start and end dates.
                       vAllTran2B.AppendFormat(" WHERE not exists (select 'x' from TBLCDSLBODATESNEW where TBLCDSLBODATESNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLBODATESNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber  ");
                       vAllTran2B.AppendFormat(" and TBLCDSLBODATESNEW.nfirmnumber={0} and  TBLCDSLBODATESNEW.dholdingdate>=to_date('{1}', 'dd/mm/yyyy') and TBLCDSLBODATESNEW.dholdingdate<=to_date('{2}', 'dd/mm/yyyy')   )   ", vfirmnumber, vStartBillDate, vEndBillDate);
                       vAllTran2B.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vfirmnumber);
                       vAllTran2B.AppendFormat(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                       vAllTran2B.AppendFormat(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                       vAllTran2B.AppendFormat("{0}", vSqlisintrnfornohold);
                       if (!string.IsNullOrWhiteSpace(vAllCond))
                       {
                           vAllTran2B.AppendFormat("{0}", vAllCond);
                       }
                   }

                   // "TRANSTZoom" gets no opening balance rows. vAllTran4 then carries only the
                   // closing part of the query.
                   if (vFormName != "TRANSTZoom")
                   {
                       // Opening balance rows get nflag 1. In the final ORDER BY they therefore
                       // sort ahead of transactions (nflag 2) that share the start date.
                       vAllTran4.AppendFormat(" union all Select TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                       vAllTran4.AppendFormat(" 0 as nbillnumber,to_date('{0}', 'dd/mm/yyyy')  as dtransactiondate ,'{0}' as cdtransactiondate,' ' AS CCOUNTERSETTLEMENTID, ", vStartBillDate);
                       vAllTran4.AppendFormat(" 'N' as ctransactionbilled,'C' as cdrcr, ");
                       vAllTran4.AppendFormat(" TBLCDSLBOHOLDINGNEW.nholdingqty as nquantity,TBLCDSLBOHOLDINGNEW.cisincode as cisincode, ");
                       vAllTran4.AppendFormat(" 0 as nrateapplied,0 as nmanualrate,0 as NCDSLRATEAPPLICABLE ,TBLCDSLISIN.cisinshortname as cisinshortname,'Opening Balance' as CCDSLDESCRIPTION, ");
                       vAllTran4.AppendFormat(" ' ' as NCDSLTRANSACTIONNO, ");
                       vAllTran4.AppendFormat(" 0 as nfeescode,'Opening Balance' as cFeesDescription,1 as nflag,0 as ntransactiontype ,0  as ndrnnumber,2 as mainflag, ");
                       // Holding types map as follows: 10 and 11 Demat, 6 and 8 Remat, 3 Pledge, 2
                       // Lock-In, anything else Free.
                       vAllTran4.AppendFormat(" decode(TBLCDSLBOHOLDINGNEW.nholdingtype,10,'Demat',11,'Demat',6,'Remat',8,'Remat',3,'Pledge',2,'Lock-In','Free') as ctransactiontype  ");

                       vAllTran4.AppendFormat(" From  TBLCDSLBOHOLDINGNEW,TBLCDSLISIN,TBLCDSLCLBACKOFFDETAILS,{0} TBLCDSLCLMAST,TBLCDSLCLDETAILS  ", vDigitalBouncemailFile);
                       vAllTran4.AppendFormat(" where TBLCDSLBOHOLDINGNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLBOHOLDINGNEW.nfirmnumber= {0}   ", vfirmnumber);
                       vAllTran4.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLMAST.cclientboid   ");
                       vAllTran4.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                       vAllTran4.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLDETAILS.cclientboid and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                       vAllTran4.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nholdingqty >0   ");
                       // The snapshot used is the latest holding date for the firm strictly before
                       // the start date. With snapshots on the 28th and 30th of the previous month
                       // and a start on the 1st, the 30th is used. With none, nvl falls back to
                       // the start date itself.
                       vAllTran4.AppendFormat(" AND TBLCDSLBOHOLDINGNEW.dholdingdate= (select nvl(max(dholdingdate),to_date('{0}', 'dd/mm/yyyy'))  from TBLCDSLCLHOLDINGDATESNEW ", vStartBillDate);
                       vAllTran4.AppendFormat(" where dholdingdate<to_date('{0}', 'dd/mm/yyyy') and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber=  {1}  ) ", vStartBillDate, vfirmnumber);

                       if (!string.IsNullOrWhiteSpace(vAllCond))
                       {
                           vAllTran4.AppendFormat("{0}", vAllCond);
                       }
                       // When vAllHold is false, opening balances appear only for ISINs the client
                       // traded in the period under the "TranNew" type filter. When it is true,
                       // every positive holding appears.
                       if (!vAllHold)
                       {
                           vAllTran4.AppendFormat("  and TBLCDSLBOHOLDINGNEW.CISINCODE IN   (select TBLCDSLTRNHISTORYNEW.cisincode from TBLCDSLTRNHISTORYNEW  where TBLCDSLTRNHISTORYNEW.nfirmnumber= {0} and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLBOHOLDINGNEW.CCLIENTBOID  ", vfirmnumber);
                           vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLBOHOLDINGNEW.nfirmnumber ");
                           vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLBOHOLDINGNEW.cisincode ");
                           vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                           vAllTran4.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.ntransactiontype>0 or TBLCDSLTRNHISTORYNEW.ntransactiontype=-99 or TBLCDSLTRNHISTORYNEW.ntransactiontype=-1) ");
                           vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate>=  to_date('{0}', 'dd/mm/yyyy') ", vStartBillDate);
                           vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') )   ", vEndBillDate);
                       }
                       // vSqlisinbo narrows the holding rows in the same way vSqlisintrn narrows
                       // the transaction rows.
                       vAllTran4.AppendFormat("{0}", vSqlisinbo);
                   }
                   // This closes derived table "a". The outer query then joins the master tables
                   // to supply the header columns selected in vAllTran1.
                   vAllTran4.AppendFormat(" ) a  ");
                   vAllTran4.AppendFormat(",TBLCDSLCLMAST,TBLCDSLCLBACKOFFDETAILS,TBLCDSLCLDETAILS,  ");
                   vAllTran4.AppendFormat(" tblcdslbrmast,TBLCDSLFAMILY,  ");
                   vAllTran4.AppendFormat(" TBLCDSLCUSTSTHOLDER, TBLCDSLCUSTSTATUS,TBLCDSLCUSTSUBSTATUS, TBLCDSLDPSTATUS, TBLCDSLCUSTPRODUCT,TBLCDSLCUSTCATEGORY ");
                   vAllTran4.AppendFormat(" where TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                   vAllTran4.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");

                   vAllTran4.AppendFormat("and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode ");
                   vAllTran4.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber ");
                   // AppendLine ends this fragment with a newline instead of a trailing space. The
                   // next fragment begins with "and", so the tokens stay separated.
                   vAllTran4.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");

                   vAllTran4.AppendFormat("and a.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                   vAllTran4.AppendFormat("and a.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                   vAllTran4.AppendFormat("and a.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                   vAllTran4.AppendFormat("and a.cclientboid = TBLCDSLCLDETAILS.cclientboid ");

                   // The holder table is outer-joined, so clients with no holder row remain and
                   // get null holder names.
                   vAllTran4.AppendFormat("and a.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                   vAllTran4.AppendFormat("and a.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");

                   // Status, sub-status, product and DP status are inner joins. A client missing
                   // any of these rows drops out of the result entirely.
                   vAllTran4.AppendFormat("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode ");
                   vAllTran4.AppendFormat("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode ");
                   vAllTran4.AppendFormat("and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode ");

                   vAllTran4.AppendFormat("and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                   vAllTran4.AppendFormat("and TBLCDSLCUSTSUBSTATUS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");

                   vAllTran4.AppendFormat("and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");
                   // Category is outer-joined, so a client with no category is still listed.
                   vAllTran4.AppendFormat("and TBLCDSLCLDETAILS.ncustomercategorycode = TBLCDSLCUSTCATEGORY.ncustomercategorycode(+) ");

                   vAllTran4.AppendFormat("and a.cclientboid=TBLCDSLCLMAST.cclientboid ");
                   vAllTran4.AppendFormat("and a.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                   if (!string.IsNullOrWhiteSpace(vAllCond))
                   {
                       vAllTran4.AppendFormat("{0}", vAllCond);
                   }

                   // The query has no aggregate functions, so GROUP BY only merges rows that agree
                   // on every listed column. Two identical rows from the union end up as one.
                   vAllTran4.AppendFormat(" group by  a.cclientboid,a.nfirmnumber, ");
                   vAllTran4.AppendFormat(" a.dtransactiondate,a.CCOUNTERSETTLEMENTID, ");
                   vAllTran4.AppendFormat(" a.cdrcr,a.nquantity, ");
                   vAllTran4.AppendFormat(" a.cisincode,a.cisinshortname,a.CCDSLDESCRIPTION,   ");
                   vAllTran4.AppendFormat(" a.NCDSLTRANSACTIONNO, ");
                   vAllTran4.AppendFormat(" a.nflag ,a.ntransactiontype,a.ndrnnumber,a.mainflag,a.ctransactiontype ");
                   vAllTran4.AppendFormat(" , TBLCDSLCLMAST.cclientname, TBLCDSLCLDETAILS.cclientpincode, TBLCDSLCLMAST.cldclientcode, ");
                   vAllTran4.AppendFormat(" tblcdslbrmast.cbranchname, TBLCDSLFAMILY.cfamilyname,TBLCDSLCLDETAILS.CITPANNUMBER, TBLCDSLCLMAST.cfamilycode, TBLCDSLCLMAST.cbranchcode,  ");

                   vAllTran4.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cemailaddresscc, TBLCDSLCLDETAILS.cemailaddress, TBLCDSLCLBACKOFFDETAILS.cemailaddressbcc, ");

                   vAllTran4.AppendFormat(" cldclientcode, TBLCDSLCUSTSTHOLDER.cshsuffix, TBLCDSLCUSTSTHOLDER.cshtitle, TBLCDSLCUSTSTHOLDER.cshfirstname, ");
                   vAllTran4.AppendFormat(" TBLCDSLCUSTSTHOLDER.cshmiddlename, TBLCDSLCUSTSTHOLDER.cshlastname, TBLCDSLCUSTSTHOLDER.cthsuffix, TBLCDSLCUSTSTHOLDER.cthtitle, ");
                   vAllTran4.AppendFormat(" TBLCDSLCUSTSTHOLDER.cthfirstname, TBLCDSLCUSTSTHOLDER.cthmiddlename, TBLCDSLCUSTSTHOLDER.cthlastname, ");

                   vAllTran4.AppendFormat(" TBLCDSLCUSTSTATUS.ccustomerstatus, TBLCDSLCUSTSUBSTATUS.ccustomerstatus, TBLCDSLDPSTATUS.cdpstatusdescription, ");

                   vAllTran4.AppendFormat(" ccustomercategory, cclientaddress1, cclientaddress2, cclientaddress3, TBLCDSLCLDETAILS.cclientcity, ");
                   vAllTran4.AppendFormat(" TBLCDSLCLDETAILS.cclientpincode, TBLCDSLCLDETAILS.cclientstate, TBLCDSLCLDETAILS.cclientcountry, TBLCDSLCLDETAILS.cclientcity, ");
                   vAllTran4.AppendFormat(" TBLCDSLCLDETAILS.cclientpincode, TBLCDSLCLDETAILS.cclienttelephoneno, TBLCDSLCLDETAILS.cclientfaxno, ");

                   vAllTran4.AppendFormat(" TBLCDSLCLDETAILS.cpclientaddress1, TBLCDSLCLDETAILS.cpclientaddress1, TBLCDSLCLDETAILS.cpclientaddress2, ");
                   vAllTran4.AppendFormat(" TBLCDSLCLDETAILS.cpclientaddress3, TBLCDSLCLDETAILS.cpclientcity, TBLCDSLCLDETAILS.cpclientpincode, TBLCDSLCLDETAILS.cpclientstate, ");
                   vAllTran4.AppendFormat(" TBLCDSLCLDETAILS.cpclientstate, TBLCDSLCLDETAILS.cpclientcountry, TBLCDSLCLDETAILS.cpclientstate, TBLCDSLCLDETAILS.cpclientcountry, ");
                   vAllTran4.AppendFormat(" TBLCDSLCLDETAILS.cpclientcity, TBLCDSLCLDETAILS.cpclientpincode,   ");
                   vAllTran4.AppendFormat("   TBLCDSLCLDETAILS.cpclientfaxno");
                   // Rows are ordered by firm, client, mainflag, ISIN name and code, free-first
                   // order, type, date, nflag, and finally debit/credit.
                   vAllTran4.AppendFormat(" order by nfirmnumber,cclientboid,mainflag,cisinshortname,cisincode,cfreeorder,ctransactiontype,dtransactiondate ,nflag,cdrcr ");
               }

               // Bill path: vAllTran1 holds a CTE plus two transaction branches, vAllTran3 adds
               // charge-only branches, and vAllTran4 adds opening balances and closes the query.
               if (vFormName == "BILL")
               {
                   vAllTran1.AppendFormat(" /* tran all */ ");
                   // The CTE tranall combines the transactions attached to a bill summary with the
                   // unbilled transactions. Each branch below then reads tranall under the alias
                   // TBLCDSLTRNHISTORYNEW.
                   vAllTran1.AppendFormat(" with tranall as ( select  TBLCDSLTRNHISTORYNEW.cclientboid,TBLCDSLTRNHISTORYNEW.nfirmnumber, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.dtransactiondate,TBLCDSLTRNHISTORYNEW.CCOUNTERSETTLEMENTID, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.cdrcr,nvl(TBLCDSLTRNHISTORYNEW.nquantity,0) as nquantity, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.cisincode,  ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.CCDSLDESCRIPTION, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO,TBLCDSLTRNHISTORYNEW.nfeescode, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ntransactiontype,  ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ndrnnumber,TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ntransactionstatuscode,TBLCDSLTRNHISTORYNEW.ntransactioncode, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ncdslrateapplicable,TBLCDSLTRNHISTORYNEW.nmanualrate, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.NRATEAPPLIED, TBLCDSLTRNHISTORYNEW.ctransactionbilled, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nbillnumber ");
                   vAllTran1.AppendFormat("  from TBLCDSLTRNHISTORYNEW,TBLCDSLBILLSUMMARY where TBLCDSLTRNHISTORYNEW.nfirmnumber={0} ", vfirmnumber);
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLBILLSUMMARY.cclientboid ");
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLBILLSUMMARY.nfirmnumber  ");
                   // The bill number is compared numerically, so a cbillnumber of '0012' matches
                   // nbillnumber 12.
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nbillnumber = to_number(TBLCDSLBILLSUMMARY.cbillnumber)  ");
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y'  ");
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{0}', 'dd/mm/yyyy')  ", vStartBillDate);
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vEndBillDate);
                   // The amount filter applies only to billed rows. With nFilteramt 100, a bill of
                   // 100 is dropped and one of 100.5 is kept, while unbilled rows pass regardless.
                   if (vIsFilteramt && vFormName == "BILL")
                   {
                       vAllTran1.AppendFormat(" and TBLCDSLBILLSUMMARY.nbillamount >{0}", nFilteramt);
                   }
                   vAllTran1.AppendFormat(" union all select  TBLCDSLTRNHISTORYNEW.cclientboid,TBLCDSLTRNHISTORYNEW.nfirmnumber, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.dtransactiondate,TBLCDSLTRNHISTORYNEW.CCOUNTERSETTLEMENTID, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.cdrcr,nvl(TBLCDSLTRNHISTORYNEW.nquantity,0) as nquantity, ");
                   vAllTran1.AppendFormat("  TBLCDSLTRNHISTORYNEW.cisincode,  ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.CCDSLDESCRIPTION, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO,TBLCDSLTRNHISTORYNEW.nfeescode,  ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ntransactiontype, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ndrnnumber,TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ntransactionstatuscode,TBLCDSLTRNHISTORYNEW.ntransactioncode, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ncdslrateapplicable,TBLCDSLTRNHISTORYNEW.nmanualrate, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.NRATEAPPLIED, TBLCDSLTRNHISTORYNEW.ctransactionbilled, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nbillnumber ");
                   vAllTran1.AppendFormat(" from TBLCDSLTRNHISTORYNEW  where TBLCDSLTRNHISTORYNEW.nfirmnumber={0} ", vfirmnumber);
                   // Unbilled rows are recognised by nbillnumber 0 and need no matching summary
                   // row.
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nbillnumber=0 ");
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y'  ");
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{0}', 'dd/mm/yyyy')  ", vStartBillDate);
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vEndBillDate);
                   vAllTran1.AppendFormat(" )  ");

                   vAllTran1.AppendFormat(" Select a.cclientboid,a.nfirmnumber, ");
                   vAllTran1.AppendFormat(" a.nbillnumber as nbillnumber,a.dtransactiondate,a.cdtransactiondate ,a.CCOUNTERSETTLEMENTID, ");
                   vAllTran1.AppendFormat(" a.ctransactionbilled,a.cdrcr, ");
                   vAllTran1.AppendFormat(" a.nquantity,a.cisincode,a.nrateapplied, ");
                   vAllTran1.AppendFormat(" a.nmanualrate,a.NCDSLRATEAPPLICABLE ,a.cisinshortname,a.CCDSLDESCRIPTION, ");
                   vAllTran1.AppendFormat(" a.NCDSLTRANSACTIONNO, ");
                   vAllTran1.AppendFormat(" a.nfeescode,a.cFeesDescription,a.nflag ,a.ntransactiontype,a.ndrnnumber,a.mainflag, ");
                   // This opens derived table "a" for the bill path. The ") a" that closes it is
                   // written into vAllTran4.
                   vAllTran1.AppendFormat(" a.ctransactiontype,decode(a.ctransactiontype,'Free',1,2)||trim(a.ctransactiontype) as cfreeorder from ( ");
                   vAllTran1.AppendFormat(" Select TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nbillnumber as nbillnumber,TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE as dtransactiondate,to_char(TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE,'dd/mm/yyyy') as cdtransactiondate ,chr(160)||TBLCDSLTRNHISTORYNEW.CCOUNTERSETTLEMENTID AS CCOUNTERSETTLEMENTID, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ctransactionbilled as ctransactionbilled,TBLCDSLTRNHISTORYNEW.cdrcr as cdrcr, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nquantity as nquantity,TBLCDSLTRNHISTORYNEW.cisincode as cisincode,TBLCDSLTRNHISTORYNEW.NRATEAPPLIED as nrateapplied, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nmanualrate as nmanualrate,TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE as NCDSLRATEAPPLICABLE ,TBLCDSLISIN.cisinshortname as cisinshortname,TBLCDSLTRNHISTORYNEW.CCDSLDESCRIPTION as CCDSLDESCRIPTION, ");
                   vAllTran1.AppendFormat(" decode(sign(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO - 1),1,to_char(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO),' ') as NCDSLTRANSACTIONNO, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfeescode as nfeescode,TBLCDSLDPCLFEES.CNEWFEESDESCRIPTION as cFeesDescription,2 as nflag ,TBLCDSLTRNHISTORYNEW.ntransactiontype as ntransactiontype,TBLCDSLTRNHISTORYNEW.ndrnnumber as ndrnnumber,2 as mainflag, ");
                   vAllTran1.AppendFormat(" decode(TBLCDSLTRNHISTORYNEW.ntransactiontype,6,'Demat',7,'Remat',8,'Pledge',9,'Pledge',10,'Pledge',11,'Pledge',12,'Lock-In',21,decode(TBLCDSLTRNHISTORYNEW.ntransactioncode, 2262, 'Lock-In', 2212, 'Lock-In', 'Free'),22,decode(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode, 2203, 'Lock-In', 2205, 'Lock-In', 'Free'),23,'Lock-In','Free') as ctransactiontype ");

                   vAllTran1.AppendFormat(" From  tranall TBLCDSLTRNHISTORYNEW,TBLCDSLISIN,TBLCDSLDPCLFEES,TBLCDSLCLBACKOFFDETAILS,{0} TBLCDSLCLMAST,TBLCDSLCLDETAILS  ", vDigitalBouncemailFile);
                   vAllTran1.AppendFormat(" WHERE TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLTRNHISTORYNEW.nfeescode=TBLCDSLDPCLFEES.nfeescode(+)    ");
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=  {0}  and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{1}', 'dd/mm/yyyy')  ", vfirmnumber, vStartBillDate);
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vEndBillDate);
                   // The listed fee codes are left out of both vAllTran1 branches and taken up by
                   // the first vAllTran3 branch.
                   vAllTran1.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.nfeescode not in(1,2,40,48,55,62,63,64,65,66,67,68,69,70,71,72,73,74,75 ))    ");
                   // The two vAllTran1 branches differ only in cisincode being equal or unequal to
                   // 'XXXXXXXXXXXX'. Together they cover every row with a non-null ISIN code.
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cisincode = 'XXXXXXXXXXXX' ");
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION='Y' ");
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                   if (!string.IsNullOrWhiteSpace(vAllCond))
                   {
                       vAllTran1.AppendFormat("{0}", vAllCond);
                   }
                   vAllTran1.AppendFormat(" union all ");
                   vAllTran1.AppendFormat(" Select TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nbillnumber as nbillnumber,TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE as dtransactiondate,to_char(TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE,'dd/mm/yyyy') as cdtransactiondate ,chr(160)||TBLCDSLTRNHISTORYNEW.CCOUNTERSETTLEMENTID AS CCOUNTERSETTLEMENTID, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ctransactionbilled as ctransactionbilled,TBLCDSLTRNHISTORYNEW.cdrcr as cdrcr, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nquantity as nquantity,TBLCDSLTRNHISTORYNEW.cisincode as cisincode,TBLCDSLTRNHISTORYNEW.NRATEAPPLIED as nrateapplied, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nmanualrate as nmanualrate,TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE as NCDSLRATEAPPLICABLE ,TBLCDSLISIN.cisinshortname as cisinshortname,TBLCDSLTRNHISTORYNEW.CCDSLDESCRIPTION as CCDSLDESCRIPTION, ");
                   vAllTran1.AppendFormat(" decode(sign(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO - 1),1,to_char(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO),' ') as NCDSLTRANSACTIONNO, ");
                   vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfeescode as nfeescode,TBLCDSLDPCLFEES.CNEWFEESDESCRIPTION as cFeesDescription,2 as nflag ,TBLCDSLTRNHISTORYNEW.ntransactiontype as ntransactiontype,TBLCDSLTRNHISTORYNEW.ndrnnumber as ndrnnumber,2 as mainflag, ");
                   vAllTran1.AppendFormat(" decode(TBLCDSLTRNHISTORYNEW.ntransactiontype,6,'Demat',7,'Remat',8,'Pledge',9,'Pledge',10,'Pledge',11,'Pledge',12,'Lock-In',21,decode(TBLCDSLTRNHISTORYNEW.ntransactioncode, 2262, 'Lock-In', 2212, 'Lock-In', 'Free'),22,decode(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode, 2203, 'Lock-In', 2205, 'Lock-In', 'Free'),23,'Lock-In','Free') as ctransactiontype ");
                   vAllTran1.AppendFormat(" From ");
                   vAllTran1.AppendFormat(" tranall TBLCDSLTRNHISTORYNEW, ");
                   vAllTran1.AppendFormat(" TBLCDSLISIN,TBLCDSLDPCLFEES,TBLCDSLCLBACKOFFDETAILS,{0} TBLCDSLCLMAST,TBLCDSLCLDETAILS ", vDigitalBouncemailFile);
                   vAllTran1.AppendFormat(" WHERE TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLTRNHISTORYNEW.nfeescode=TBLCDSLDPCLFEES.nfeescode(+)    ");
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=  {0}  and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{1}', 'dd/mm/yyyy')  ", vfirmnumber, vStartBillDate);
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vEndBillDate);
                   vAllTran1.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.nfeescode not in (1,2,40,48,55,62,63,64,65,66,67,68,69,70,71,72,73,74,75))    ");
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cisincode != 'XXXXXXXXXXXX' ");
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION='Y' ");
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                   vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                   if (!string.IsNullOrWhiteSpace(vAllCond))
                   {
                       vAllTran1.AppendFormat("{0}", vAllCond);
                   }

                   // First vAllTran3 branch: the listed fee codes, only on billed rows through the
                   // summary join, with type forced to 'Free' and mainflag 1. Mainflag 1 sorts
                   // these ahead of the mainflag 2 rows for the same client.
                   vAllTran3.AppendFormat(" union all Select  TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                   vAllTran3.AppendFormat(" TBLCDSLTRNHISTORYNEW.nbillnumber as nbillnumber,TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE as dtransactiondate,to_char(TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE,'dd/mm/yyyy') as cdtransactiondate ,chr(160)||TBLCDSLTRNHISTORYNEW.CCOUNTERSETTLEMENTID AS CCOUNTERSETTLEMENTID, ");
                   vAllTran3.AppendFormat(" TBLCDSLTRNHISTORYNEW.ctransactionbilled as ctransactionbilled,TBLCDSLTRNHISTORYNEW.cdrcr as cdrcr, ");
                   vAllTran3.AppendFormat(" TBLCDSLTRNHISTORYNEW.nquantity as nquantity,TBLCDSLTRNHISTORYNEW.cisincode as cisincode,TBLCDSLTRNHISTORYNEW.NRATEAPPLIED as nrateapplied,TBLCDSLTRNHISTORYNEW.nmanualrate as nmanualrate,TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE as NCDSLRATEAPPLICABLE ,TBLCDSLISIN.cisinshortname as cisinshortname,TBLCDSLTRNHISTORYNEW.CCDSLDESCRIPTION as CCDSLDESCRIPTION, ");
                   vAllTran3.AppendFormat(" ' ' as NCDSLTRANSACTIONNO, ");
                   vAllTran3.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfeescode as nfeescode,TBLCDSLDPCLFEES.CNEWFEESDESCRIPTION as cFeesDescription,2 as nflag,TBLCDSLTRNHISTORYNEW.ntransactiontype as ntransactiontype,TBLCDSLTRNHISTORYNEW.ndrnnumber as ndrnnumber,1 as mainflag, ");
                   vAllTran3.AppendFormat(" 'Free' as ctransactiontype  ");
                   vAllTran3.AppendFormat(" FROM tranall TBLCDSLTRNHISTORYNEW, TBLCDSLISIN,TBLCDSLDPCLFEES,TBLCDSLCLBACKOFFDETAILS,{0} TBLCDSLCLMAST,TBLCDSLBILLSUMMARY,TBLCDSLCLDETAILS ", vDigitalBouncemailFile);
                   vAllTran3.AppendFormat(" WHERE TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLTRNHISTORYNEW.nfeescode=TBLCDSLDPCLFEES.nfeescode(+)   ");
                   vAllTran3.AppendFormat(" and TBLCDSLBILLSUMMARY.cclientboid=TBLCDSLTRNHISTORYNEW.cclientboid and TBLCDSLBILLSUMMARY.nfirmnumber=TBLCDSLTRNHISTORYNEW.nfirmnumber and to_number(TBLCDSLBILLSUMMARY.cbillnumber)=TBLCDSLTRNHISTORYNEW.nbillnumber   ");
                   vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber= {0}  and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLTRNHISTORYNEW.dtransactiondate>=   to_date('{1}', 'dd/mm/yyyy')  ", vfirmnumber, vStartBillDate);
                   vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vEndBillDate);
                   vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfeescode in (1,2,40,48,55,62,63,64,65,66,67,68,69,70,71,72,73,74,75) ");
                   // Here the nvl calls make null rates count as 0, so a row needs a positive sum
                   // of applied and manual rate to appear.
                   vAllTran3.AppendFormat(" and (nvl(TBLCDSLTRNHISTORYNEW.NRATEAPPLIED,0)+nvl(TBLCDSLTRNHISTORYNEW.NMANUALRATE,0))>0 ");
                   vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION='Y' ");
                   vAllTran3.AppendFormat(" and (ccdsldescription != 'CDSL AMC FOR CORPORATE CLIENT' or ccdsldescription = 'CDSL AMC FOR CORPORATE CLIENT') ");
                   vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                   vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");

                   #region Added For Client Must Have Some Transactions
                   // EXISTS requires the client to have at least one transaction in the range
                   // outside the listed fee codes, optionally narrowed by vCondQuery. A client
                   // whose only rows carry those fee codes gets no rows from this branch.
                   vAllTran3.AppendFormat(" and exists (select 'X' from TBLCDSLTRNHISTORYNEW where ");
                   vAllTran3.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                   vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid ");
                   vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber= {0} ", vfirmnumber);
                   vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{0}', 'dd/mm/yyyy') and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{1}', 'dd/mm/yyyy') ",vStartBillDate,vEndBillDate);
                   vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfeescode not in (1,2,40,48,55,62,63,64,65,66,67,68,69,70,71,72,73,74,75) ");
                   if (!string.IsNullOrWhiteSpace(vCondQuery))
                   {
                       vAllTran3.AppendFormat("{0}", vCondQuery);
                   }
                   vAllTran3.AppendFormat(" ) ");
                   #endregion 

                   if (!string.IsNullOrWhiteSpace(vAllCond))
                   {
                       vAllTran3.AppendFormat("{0}", vAllCond);
                   }

                   // Second vAllTran3 branch: fee codes 32, 41, 58 and 61 map to Demat, Remat,
                   // Destat and Restat with mainflag 1. These codes are not in the excluded list,
                   // so the same rows also come from vAllTran1 with mainflag 2.
                   vAllTran3.AppendFormat(" union all Select  TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                   vAllTran3.AppendFormat(" TBLCDSLTRNHISTORYNEW.nbillnumber as nbillnumber,TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE as dtransactiondate,to_char(TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE,'dd/mm/yyyy') as cdtransactiondate ,chr(160)||TBLCDSLTRNHISTORYNEW.CCOUNTERSETTLEMENTID AS CCOUNTERSETTLEMENTID, ");
                   vAllTran3.AppendFormat(" TBLCDSLTRNHISTORYNEW.ctransactionbilled as ctransactionbilled,TBLCDSLTRNHISTORYNEW.cdrcr as cdrcr, ");
                   vAllTran3.AppendFormat(" TBLCDSLTRNHISTORYNEW.nquantity as nquantity,TBLCDSLTRNHISTORYNEW.cisincode as cisincode,TBLCDSLTRNHISTORYNEW.NRATEAPPLIED as nrateapplied,TBLCDSLTRNHISTORYNEW.nmanualrate as nmanualrate,TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE as NCDSLRATEAPPLICABLE ,TBLCDSLISIN.cisinshortname as cisinshortname,TBLCDSLTRNHISTORYNEW.CCDSLDESCRIPTION as CCDSLDESCRIPTION, ");
                   vAllTran3.AppendFormat(" decode(sign(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO - 1),1,to_char(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO),' ') as NCDSLTRANSACTIONNO, ");
                   vAllTran3.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfeescode as nfeescode,TBLCDSLDPCLFEES.CNEWFEESDESCRIPTION as cFeesDescription,2 as nflag,TBLCDSLTRNHISTORYNEW.ntransactiontype as ntransactiontype,TBLCDSLTRNHISTORYNEW.ndrnnumber as ndrnnumber,1 as mainflag, ");
                   vAllTran3.AppendFormat(" decode(TBLCDSLTRNHISTORYNEW.nfeescode, 32, 'Demat', 41, 'Remat', 58, 'Destat', 61, 'Restat') as ctransactiontype  ");
                   vAllTran3.AppendFormat(" FROM tranall TBLCDSLTRNHISTORYNEW, TBLCDSLISIN,TBLCDSLDPCLFEES,TBLCDSLCLBACKOFFDETAILS,{0} TBLCDSLCLMAST,TBLCDSLBILLSUMMARY,TBLCDSLCLDETAILS ", vDigitalBouncemailFile);
                   vAllTran3.AppendFormat(" WHERE TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLTRNHISTORYNEW.nfeescode=TBLCDSLDPCLFEES.nfeescode(+)   ");
                   vAllTran3.AppendFormat(" and TBLCDSLBILLSUMMARY.cclientboid=TBLCDSLTRNHISTORYNEW.cclientboid and TBLCDSLBILLSUMMARY.nfirmnumber=TBLCDSLTRNHISTORYNEW.nfirmnumber and to_number(TBLCDSLBILLSUMMARY.cbillnumber)=TBLCDSLTRNHISTORYNEW.nbillnumber   ");
                   vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber= {0}  and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLTRNHISTORYNEW.dtransactiondate>=   to_date('{1}', 'dd/mm/yyyy')  ", vfirmnumber, vStartBillDate);
                   vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vEndBillDate);
                   vAllTran3.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.nfeescode in (32, 41, 58, 61)) ");
                   vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cisincode != 'XXXXXXXXXXXX' ");
                   // As in the first vAllTran3 branch, only rows with a positive combined rate are
                   // returned.
                   vAllTran3.AppendFormat(" and (nvl(TBLCDSLTRNHISTORYNEW.NRATEAPPLIED,0)+nvl(TBLCDSLTRNHISTORYNEW.NMANUALRATE,0))>0 ");
                   vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION='Y' ");
                   vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                   vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");

                   // vCondQuery is applied here and inside the EXISTS subquery above, but not to
                   // the vAllTran1 branches.
                   if (!string.IsNullOrWhiteSpace(vCondQuery))
                   {
                       vAllTran3.AppendFormat("{0}", vCondQuery);
                   }
                   if (!string.IsNullOrWhiteSpace(vAllCond))
                   {
                       vAllTran3.AppendFormat("{0}", vAllCond);
                   }

                   // Opening balances for the bill path are built like the statement path's: nflag
                   // 1, dated at the start date, from the latest snapshot before that date.
                   vAllTran4.AppendFormat(" union all Select TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                   vAllTran4.AppendFormat(" 0 as nbillnumber,to_date('{0}', 'dd/mm/yyyy')  as dtransactiondate ,'{0}' as cdtransactiondate,' ' AS CCOUNTERSETTLEMENTID, ", vStartBillDate);
                   vAllTran4.AppendFormat(" 'N' as ctransactionbilled,'C' as cdrcr, ");
                   vAllTran4.AppendFormat(" TBLCDSLBOHOLDINGNEW.nholdingqty as nquantity,TBLCDSLBOHOLDINGNEW.cisincode as cisincode, ");
                   vAllTran4.AppendFormat(" 0 as nrateapplied,0 as nmanualrate,0 as NCDSLRATEAPPLICABLE ,TBLCDSLISIN.cisinshortname as cisinshortname,'Opening Balance' as CCDSLDESCRIPTION, ");
                   vAllTran4.AppendFormat(" ' ' as NCDSLTRANSACTIONNO, ");
                   vAllTran4.AppendFormat(" 0 as nfeescode,'Opening Balance' as cFeesDescription,1 as nflag,0 as ntransactiontype ,0  as ndrnnumber,2 as mainflag, ");
                   vAllTran4.AppendFormat(" decode(TBLCDSLBOHOLDINGNEW.nholdingtype,10,'Demat',11,'Demat',6,'Remat',8,'Remat',3,'Pledge',2,'Lock-In','Free') as ctransactiontype  ");
                   vAllTran4.AppendFormat(" From  TBLCDSLBOHOLDINGNEW,TBLCDSLISIN,TBLCDSLCLBACKOFFDETAILS,{0} TBLCDSLCLMAST,TBLCDSLCLDETAILS  ", vDigitalBouncemailFile);
                   vAllTran4.AppendFormat(" where TBLCDSLBOHOLDINGNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLBOHOLDINGNEW.nfirmnumber= {0}   ", vfirmnumber);
                   vAllTran4.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                   vAllTran4.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLMAST.cclientboid   ");
                   // The back-office join conditions are written twice in this branch. Repeating
                   // an AND equality does not change which rows match.
                   vAllTran4.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                   vAllTran4.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLDETAILS.cclientboid and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                   vAllTran4.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nholdingqty >0   ");
                   vAllTran4.AppendFormat(" AND TBLCDSLBOHOLDINGNEW.dholdingdate= (select nvl(max(dholdingdate),to_date('{0}', 'dd/mm/yyyy'))  from TBLCDSLCLHOLDINGDATESNEW ", vStartBillDate);
                   vAllTran4.AppendFormat(" where dholdingdate<to_date('{0}', 'dd/mm/yyyy') and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber=  {1}  ) ", vStartBillDate, vfirmnumber);

                   if (!string.IsNullOrWhiteSpace(vAllCond))
                   {
                       vAllTran4.AppendFormat("{0}", vAllCond);
                   }
                   // Unlike the statement path, this ISIN subquery puts no condition on
                   // transaction type. Any included transaction in the range qualifies the
                   // holding.
                   if (!vAllHold)
                   {
                       vAllTran4.AppendFormat("  and TBLCDSLBOHOLDINGNEW.CISINCODE IN   (select TBLCDSLTRNHISTORYNEW.cisincode from TBLCDSLTRNHISTORYNEW  where TBLCDSLTRNHISTORYNEW.nfirmnumber= {0} and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLBOHOLDINGNEW.CCLIENTBOID  ", vfirmnumber);
                       vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLBOHOLDINGNEW.nfirmnumber ");
                       vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLBOHOLDINGNEW.cisincode ");
                       vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                       vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate>=  to_date('{0}', 'dd/mm/yyyy') ", vStartBillDate);
                       vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') )   ", vEndBillDate);
                   }
                   vAllTran4.AppendFormat("{0}", vSqlisinbo);
                   // This closes derived table "a". The bill path orders by client without firm,
                   // since every branch is restricted to the one vfirmnumber.
                   vAllTran4.AppendFormat(" ) a order by cclientboid,mainflag,cisinshortname,cisincode,cfreeorder,ctransactiontype,dtransactiondate ,nflag,cdrcr ");

               }



           }
       }

   }



}
