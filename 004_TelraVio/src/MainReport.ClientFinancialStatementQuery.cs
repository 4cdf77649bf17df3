/*
 * Appends the text of one Oracle query, built from WITH clauses, to the caller's StringBuilder for
 * a client financial statement; nothing is executed here. Showdetails picks the masking flag for
 * the login, and clmain gathers client master, address, holder and status details that use that
 * flag. ledger unions the in-period ledger rows with one computed opening-balance row per account.
 * tbldata outer-joins ledger to clmain and adds a running balance per account, and the final
 * select derives a formatted Dr/Cr balance and a voucher mode. Only the two form names tested
 * below produce any text.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data.SqlClient;
using Ionic.Zip;
using Oracle.ManagedDataAccess.Client;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Net.Sockets;
using System.Net.Http;
using System.Net.Mail;
using System.Net.NetworkInformation;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Appends to vLedger and never clears it, so the caller must pass an empty builder or
        /// expect the query after existing text. vDigital, vCond and vledgertranbr are raw SQL
        /// fragments appended verbatim. Each non-blank fragment must bring its own leading
        /// connector, such as and, because it follows a complete condition.
        /// </summary>
        public void ClientFinancialStquery(StringBuilder vLedger, string vDigital, string vCond, string vledgertranbr, string vStartBillDate, string vEndBillDate, string vFinancialyear, int vFirmNumber, int vsortno, bool vIsIncludeGeneralAc, double vLedgerbal, string vFormName, string vLoginName, string vReportOutput)
        {
            // For any other form name the builder is left unchanged and the method returns without
            // error.
            if (vFormName == "FinancialSTNew" || vFormName == "DebitFinancialSTNew")
            {
                // A null date or year becomes an empty string, and single quotes are doubled
                // because these values are placed inside quoted SQL literals further down.
                vStartBillDate = (vStartBillDate ?? string.Empty).Replace("'", "''");
                vEndBillDate = (vEndBillDate ?? string.Empty).Replace("'", "''");
                vFinancialyear = (vFinancialyear ?? string.Empty).Replace("'", "''");

                vLedger.AppendFormat(" with ");
                // An aggregate with no GROUP BY always yields exactly one row. If no row matches
                // the firm and operator, both columns are null, the equality join to Showdetails
                // in clmain drops every client, and tbldata then falls back to its nvl defaults.
                vLedger.AppendFormat(" Showdetails as (select min(TBLCDSLMENUDET.nfirmnumber) as nfirmnumber, min(TBLCDSLMENUDET.cisdisablemask) as cisdisablemask from TBLCDSLMENUDET ");
                // The operator is compared trimmed and case-insensitively on both sides.
                // vLoginName must not be null, because ToUpper is called on it directly.
                vLedger.AppendFormat(" where TBLCDSLMENUDET.nfirmnumber= {0} and trim(upper(TBLCDSLMENUDET.coperator))=trim(upper('{1}'))), ", vFirmNumber, vLoginName.ToUpper().Trim().Replace("'", "''"));


                // The client CTE starts from the general account table, so cClientBoId here is the
                // account code and is the key that ledger rows are later matched on.
                vLedger.AppendFormat(" clmain as ( select TBLCDSLGENERALACCT.nfirmnumber,TBLCDSLGENERALACCT.caccountcode as cClientBoId, ");
                vLedger.AppendFormat(" initcap(TBLCDSLCLMAST.cclientname) as cclientname, initcap(tblcdslbrmast.cbranchname) AS cbranchname,  ");
                vLedger.AppendFormat(" TBLCDSLCLMAST.cfamilycode AS CFAMILYCODE, TBLCDSLFAMILY.cfamilyname AS CFAMILYname, TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE,  ");
                vLedger.AppendFormat(" (nvl(TBLCDSLCLDETAILS.cclientaddress1,'')) AS cclientaddress1,  ");
                vLedger.AppendFormat(" (nvl(TBLCDSLCLDETAILS.cclientaddress2,'')) AS cclientaddress2,  ");
                vLedger.AppendFormat(" (nvl(TBLCDSLCLDETAILS.cclientaddress3,'')) AS cclientaddress3,  ");
                // Empty city gives just "Pin : " plus the pin code. For example, city Pune with
                // pin 411001 gives "Pune, Pin : 411001".
                vLedger.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.cclientcity,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,' ')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,' ') AS cclientcityPin,  ");
                vLedger.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,' ')))  AS cclientstatecountry,  ");
                vLedger.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,' ')))||', '||decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,' ')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' '))  AS cclientstatecountrypin,  ");
                vLedger.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,''))) as CCLIENTPHONEFAXNO ,  ");
                // Name parts are joined with single spaces and the whole result is trimmed, so
                // missing leading or trailing parts leave no outer spaces, although inner gaps can
                // remain.
                vLedger.AppendFormat(" TBLCDSLCLMAST.CLDCLIENTCODE as CLDCLIENTCODE, trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,''))||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,  ");
                vLedger.AppendFormat(" trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName,   ");
                vLedger.AppendFormat(" TBLCDSLCUSTSTATUS.ccustomerstatus as ccustomerstatus, ");
                vLedger.AppendFormat(" TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cCustomerSubStatus, ");
                vLedger.AppendFormat(" TBLCDSLDPSTATUS.cdpstatusdescription , ' ' as cguardianname , ");
                vLedger.AppendFormat(" TBLCDSLCUSTCATEGORY.ccustomercategory as ccustomercategory, ");
                // Commas in the address lists are turned into semicolons, and a missing value
                // becomes a single space rather than null.
                vLedger.AppendFormat(" nvl(translate(TBLCDSLCLDETAILS.CEMAILADDRESS,',',';'),' ') as CEMAILADDRESS, ");
                vLedger.AppendFormat(" NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC,',',';'),' ') as CEMAILADDRESSCC, ");
                vLedger.AppendFormat(" NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC,',',';'),' ') as CEMAILADDRESSBCC, ");
                // Any flag other than 'Y', including null, masks the value by keeping characters
                // 1-2, inserting four asterisks and resuming at character 6. For example,
                // ABCDE1234F becomes AB****1234F. The unmasked value is also returned as
                // citpannumberoriginal.
                vLedger.AppendFormat(" case showdetails.cisdisablemask when 'Y' then TBLCDSLCLDETAILS.citpannumber else substr(TBLCDSLCLDETAILS.citpannumber,1,2)||'****'||substr(TBLCDSLCLDETAILS.citpannumber,6) end citpannumber,TBLCDSLCLDETAILS.citpannumber as citpannumberoriginal " +
                    " from  TBLCDSLCLMAST,TBLCDSLCLBACKOFFDETAILS,TBLCDSLCLDETAILS,tblcdslbrmast,TBLCDSLFAMILY,TBLCDSLGENERALACCT,TBLCDSLCUSTSTHOLDER,TBLCDSLCUSTSTATUS, ");
                vLedger.AppendFormat(" TBLCDSLCUSTSUBSTATUS, TBLCDSLDPSTATUS, TBLCDSLCUSTPRODUCT,TBLCDSLCUSTCATEGORY,Showdetails ");
                vLedger.AppendFormat(" where  ");
                // The (+) marks make the client-side tables optional for these joins, but the
                // plain equality joins that follow still require matching master, branch and
                // family rows.
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+)  ");
                vLedger.AppendFormat(" and TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLMAST.cclientboid(+) ");
                // This join ties every client row to the single Showdetails row of the requested
                // firm.
                vLedger.AppendFormat(" and TBLCDSLGENERALACCT.nfirmnumber = Showdetails.nfirmnumber   ");
                vLedger.AppendFormat(" and  TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                vLedger.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                vLedger.AppendFormat(" and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode ");
                vLedger.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber ");
                vLedger.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                vLedger.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber(+) ");
                vLedger.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid(+) ");
                vLedger.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber(+) ");
                vLedger.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid(+) ");
                vLedger.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                vLedger.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                // Status, sub-status, product and DP status are inner joins, so a client missing
                // any of these lookups drops out of clmain and shows only defaults in tbldata.
                vLedger.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode ");
                vLedger.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode ");
                vLedger.AppendFormat(" and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode ");
                vLedger.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                vLedger.AppendFormat(" and TBLCDSLCUSTSUBSTATUS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                vLedger.AppendFormat(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");
                vLedger.AppendFormat(" and TBLCDSLCLDETAILS.ncustomercategorycode = TBLCDSLCUSTCATEGORY.ncustomercategorycode(+) ");
                vLedger.AppendFormat(" and TBLCDSLGENERALACCT.nfirmnumber={0} ", vFirmNumber);
                // Both filters are added only when non-blank and are applied again in the ledger
                // and opening-balance parts. Any column they reference must therefore resolve in
                // all three query blocks.
                if (!string.IsNullOrWhiteSpace(vDigital))
                {
                    vLedger.AppendFormat("{0}", vDigital);
                }
                if (!string.IsNullOrWhiteSpace(vCond))
                {

                    vLedger.AppendFormat("{0}", vCond);
                }

                // Closes the clmain CTE, and the comma continues the WITH list into the ledger
                // CTE.
                vLedger.AppendFormat(" ), ");//cte finish
                // The display date is text prefixed with chr(160). ddate keeps the real date so
                // that sorting and the running balance work on dates rather than strings.
                vLedger.AppendFormat(" ledger  as  ( Select chr(160)||TO_CHAR(dledgerdate,'DD/MM/YYYY') as cdledgerdate, ");
                vLedger.AppendFormat(" cledgervouchernumber, CBANKCODE, CBANKCHEQUENO,cledgernarration, ");
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.caccountcode as cClientBoId,TBLCDSLGENERALACCT.caccountname as cclientname, ");
                // Null amounts become 0 so that the running-balance arithmetic in tbldata never
                // turns null.
                vLedger.AppendFormat(" nvl(nledgerdebitamt,0) as nledgerdebitamt  ,nvl(nledgercreditamt,0) as nledgercreditamt , ");
                vLedger.AppendFormat(" 'E' as CDEBITCREDIT,TBLCDSLGENERALACCT.nfirmnumber as nfirmnumber,dledgerdate as ddate, ");
                vLedger.AppendFormat(" nvl(nbankreco, 0) as nbankreco ");

                vLedger.AppendFormat(" From TBLCDSLLEDGER,TBLCDSLGENERALACCT,TBLCDSLCLBACKOFFDETAILS,TBLCDSLCLMAST,tblcdslparameter ");
                // Both bounds are inclusive and are parsed as dd/mm/yyyy, so the caller's dates
                // must use that layout.
                vLedger.AppendFormat(" Where dledgerdate>=to_date('{0}','dd/mm/yyyy') and ", vStartBillDate);
                vLedger.AppendFormat(" dledgerdate<= to_date('{0}','dd/mm/yyyy') and ", vEndBillDate);
                vLedger.AppendFormat(" TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode and ");
                vLedger.AppendFormat(" TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber and ");
                // Entries with entry code 1 are kept out of the period rows and are folded into
                // the opening balance below instead.
                vLedger.AppendFormat(" TBLCDSLLEDGER.nentrycode<>1 and ");
                // Accounts flagged 'Y' are included only when their trimmed code is exactly 16
                // characters and they pass vDigital. When general accounts are included, 'N', 'R'
                // and 'D' accounts also pass without the length test. A null vDigital formats as
                // an empty string here.
                if (vIsIncludeGeneralAc)
                {
                    vLedger.AppendFormat(" ((TBLCDSLGENERALACCT.cdpaccount = 'Y' and length(trim(TBLCDSLGENERALACCT.caccountcode)) = 16 {0} ) or TBLCDSLGENERALACCT.cdpaccount in ('N', 'R','D')) and ", vDigital);
                }
                else
                {
                    vLedger.AppendFormat(" ((TBLCDSLGENERALACCT.cdpaccount = 'Y' and length(trim(TBLCDSLGENERALACCT.caccountcode)) = 16 {0} ) ) and ", vDigital);
                }
                // The outer joins to client tables let general accounts with no client record
                // still produce ledger rows.
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLBACKOFFDETAILS.cclientboid(+) and ");
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber(+) and ");
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLMAST.cclientboid(+) and ");
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+) and ");
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.nfirmnumber=  {0} and ", vFirmNumber);
                vLedger.AppendFormat(" TBLCDSLLEDGER.cfinancialyear =  '{0}' ", vFinancialyear);
                vLedger.AppendFormat("   and TBLCDSLGENERALACCT.nfirmnumber=tblcdslparameter.nfirmnumber  ");
                // vledgertranbr is applied only to the ledger and opening parts, never to clmain.
                if (!string.IsNullOrWhiteSpace(vCond))
                {
                    vLedger.AppendFormat("{0}", vCond);
                }
                if (!string.IsNullOrWhiteSpace(vledgertranbr))
                {
                    vLedger.AppendFormat("{0}", vledgertranbr);
                }
                // Adds one opening row per account, dated to the start date, with voucher '-A',
                // blank bank fields and marker 'A', whereas in-period rows carry 'E'.
                vLedger.AppendFormat(" union all SELECT chr(160)||(to_char(to_date('{0}','dd/mm/yyyy'),'dd/mm/yyyy')) as cDLEDGERDATE, ", vStartBillDate);
                vLedger.AppendFormat(" '-A'  as cledgervouchernumber, '' as cbankcode,'' as cbankchequeno,'Opening Balance ' as cledgernarration, ");
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.caccountcode as cClientBoId  ,  TBLCDSLGENERALACCT.caccountname as cclientname, ");
                // The net of debit minus credit is split by its sign. For example, debit 500 and
                // credit 800 give -300, so the debit column is 0 and the credit column is 300. A
                // net of exactly 0 puts 0 in both columns.
                vLedger.AppendFormat(" nvl(DECODE(SIGN(SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT)),1,SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT),0),0) as nledgerdebitamt, ");
                vLedger.AppendFormat(" nvl(DECODE(SIGN(SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT)),-1,abs(SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT)),0),0) AS nledgercreditamt, ");
                vLedger.AppendFormat(" 'A' as CDEBITCREDIT,TBLCDSLGENERALACCT.nfirmnumber as nfirmnumber,to_date('{0}', 'dd/mm/yyyy') as ddate, ", vStartBillDate);
                vLedger.AppendFormat(" 0 as nbankreco ");

                vLedger.AppendFormat(" FROM TBLCDSLLEDGER,TBLCDSLGENERALACCT,TBLCDSLCLBACKOFFDETAILS,TBLCDSLCLMAST,tblcdslparameter  ");
                // The opening balance covers entries dated before the start date, other than entry
                // code 1, plus every entry code 1 row of the financial year regardless of its
                // date. All of these are restricted below to the same financial year.
                vLedger.AppendFormat(" WHERE  ((TBLCDSLLEDGER.DLEDGERDATE<to_date('{0}','dd/mm/yyyy')  and nentrycode<>1 )", vStartBillDate);
                vLedger.AppendFormat(" or ( nentrycode=1 and TBLCDSLLEDGER.cfinancialyear='{0}' )) and ", vFinancialyear);
                // Repeats the same account-type and vDigital filter used for period rows, so that
                // opening and period rows cover the same accounts.
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.nfirmnumber={0} and ((TBLCDSLGENERALACCT.cdpaccount ='Y' and ", vFirmNumber);
                if (vIsIncludeGeneralAc)
                {
                    vLedger.AppendFormat(" length(trim(TBLCDSLGENERALACCT.caccountcode)) = 16 {0} ) or TBLCDSLGENERALACCT.cdpaccount in ('N', 'R','D')) and ", vDigital);
                }
                else
                {
                    vLedger.AppendFormat(" length(trim(TBLCDSLGENERALACCT.caccountcode)) = 16 {0} ) ) and ", vDigital);
                }
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLBACKOFFDETAILS.cclientboid(+) and ");
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber(+) and ");
                vLedger.AppendFormat(" TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode and ");
                vLedger.AppendFormat(" TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber and ");
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLMAST.cclientboid(+) and ");
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+)  and ");
                vLedger.AppendFormat(" TBLCDSLLEDGER.cfinancialyear = '{0}' ", vFinancialyear);
                vLedger.AppendFormat("   and TBLCDSLGENERALACCT.nfirmnumber=tblcdslparameter.nfirmnumber  ");
                if (!string.IsNullOrWhiteSpace(vCond))
                {

                    vLedger.AppendFormat("{0}", vCond);
                }
                if (!string.IsNullOrWhiteSpace(vledgertranbr))
                {
                    vLedger.AppendFormat("{0}", vledgertranbr);
                }
                // One opening row is produced per account and firm. An account with no qualifying
                // earlier entries gets no opening row at all.
                vLedger.AppendFormat(" group by TBLCDSLGENERALACCT.caccountcode, caccountname, TBLCDSLGENERALACCT.nfirmnumber ");
                vLedger.AppendFormat(" Order by cClientBoId ,ddate,cledgervouchernumber ,CDEBITCREDIT ), ");
                // Joins each ledger row to its client details. Missing client columns become a
                // single space, except citpannumberoriginal, which can stay null.
                vLedger.AppendFormat(" tbldata as (select  ledger.nfirmnumber,ledger.cclientboid,");
                vLedger.AppendFormat(" ledger.cclientname, clmain.cbranchname,   nvl(clmain.CFAMILYCODE,' ') as CFAMILYCODE,nvl(clmain.CFAMILYNAME,' ') as CFAMILYNAME,  ");
                vLedger.AppendFormat(" nvl(clmain.CBRANCHCODE,' ') as CBRANCHCODE, nvl(clmain.cclientaddress1,' ') as cclientaddress1, ");
                vLedger.AppendFormat(" nvl(clmain.cclientaddress2,' ') as cclientaddress2 , ");
                vLedger.AppendFormat(" nvl(clmain.cclientaddress3,' ') as cclientaddress3, ");
                vLedger.AppendFormat(" nvl(clmain.cclientcityPin,' ') as cclientcityPin, nvl(clmain.cclientstatecountry,' ') as cclientstatecountry, ");
                vLedger.AppendFormat(" nvl(clmain.cclientstatecountrypin,' ') as cclientstatecountrypin, nvl(clmain.CCLIENTPHONEFAXNO,' ') as CCLIENTPHONEFAXNO , ");
                vLedger.AppendFormat(" nvl(clmain.CLDCLIENTCODE,' ') as CLDCLIENTCODE, nvl(clmain.cClientShName,' ') as cClientShName, ");
                vLedger.AppendFormat(" nvl(clmain.cClientThName,' ') as cClientThName, nvl(clmain.ccustomerstatus,' ') as ccustomerstatus, ");
                vLedger.AppendFormat(" nvl(clmain.cCustomerSubStatus,' ') as cCustomerSubStatus, nvl(clmain.cdpstatusdescription,' ') as cdpstatusdescription ,  ");
                vLedger.AppendFormat(" nvl(clmain.cguardianname,' ') as cguardianname , nvl(clmain.ccustomercategory,' ')  as ccustomercategory, ");
                vLedger.AppendFormat(" nvl(clmain.CEMAILADDRESS,' ') as CEMAILADDRESS,nvl(clmain.CEMAILADDRESSCC,' ') as CEMAILADDRESSCC,nvl(clmain.CEMAILADDRESSBCC,' ') as CEMAILADDRESSBCC,nvl(clmain.citpannumber,' ') as citpannumber, clmain.citpannumberoriginal as citpannumberoriginal, ");
                vLedger.AppendFormat(" ledger.cdledgerdate,ledger.cledgervouchernumber, ledger.CBANKCODE, ledger.CBANKCHEQUENO, ");
                // Line feeds are removed and carriage returns become spaces, so that each
                // narration stays on one line.
                vLedger.AppendFormat(" replace(replace(ledger.cledgernarration,chr(10), ''),chr(13),' ') as cledgernarration,  ledger.nledgerdebitamt ,ledger.nledgercreditamt , ");
                // This cumulative sum runs per account in date and voucher order, starting from
                // the opening row's amount. Rows sharing the same date and voucher number receive
                // the same cumulative value under Oracle's default window.
                vLedger.AppendFormat(" ledger.CDEBITCREDIT,ledger.ddate ,ledger.nbankreco,nvl(SUM( ledger.nledgerdebitamt-ledger.nledgercreditamt ) Over(PARTITION BY ledger.cClientBoId  ORDER BY ledger.cclientboid,ledger.ddate,ledger.cledgervouchernumber ),0) AS nBalqty ");
                vLedger.AppendFormat(" from clmain,ledger ");
                // This outer join keeps every ledger row, including rows for accounts that clmain
                // dropped.
                vLedger.AppendFormat(" where ledger.nfirmnumber=clmain.nfirmnumber(+)  and ledger.cClientBoId=clmain.cClientBoId(+)  ");

                // A vsortno of 0 orders by client name first. Any other value orders by account
                // code alone.
                if (vsortno == 0)
                    vLedger.AppendFormat(" order by  ledger.cclientname,ledger.cclientboid, ddate, cledgervouchernumber, cdebitcredit ");
                else
                    vLedger.AppendFormat(" order by  ledger.cclientboid, ddate, cledgervouchernumber, cdebitcredit ");


                // The final select returns every tbldata column plus the two columns derived
                // below.
                vLedger.AppendFormat(" )  select tbldata.*,  ");

                // The absolute balance is formatted with two decimals and right-padded to 15
                // characters, then Cr is appended for negative values and Dr for positive ones.
                // For example, -1234.5 gives 1234.50 padded to 15 characters followed by " Cr". A
                // zero balance gives 18 spaces.
                vLedger.AppendFormat("   case when abs(tbldata.nbalqty)=0 then lpad(' ',15,' ') else" +
                "   lpad(trim(to_char(abs(tbldata.nbalqty), '999999999.99')), 15, ' ') end " +
                " || " +
                " case  when tbldata.nbalqty < 0 then  ' Cr'" +
                "   when tbldata.nbalqty > 0 then  ' Dr' " +
                " else '   '     end as cbalance, ");


                // Vouchers shorter than 2 trimmed characters count as Bill. The opening row's '-A'
                // gets a blank mode. The prefixes JV, PY, RE and OP map to Jrnl, Pymt, Rcpt and
                // Opng, and any other prefix falls back to Bill.
                vLedger.AppendFormat(" case when length(trim(cledgervouchernumber))<2 then 'Bill' else ( case when trim(cledgervouchernumber)='-A' then ' ' when substr(cledgervouchernumber,1,2)='JV' then 'Jrnl' ");
                vLedger.AppendFormat(" when  substr(cledgervouchernumber,1,2)='PY' then 'Pymt' when substr(cledgervouchernumber,1,2)='RE' then 'Rcpt' when substr(cledgervouchernumber,1,2)='OP' then 'Opng' else 'Bill' end ) end as Cmode ");


                vLedger.AppendFormat(" from tbldata ");
            }

        }

    }
}
