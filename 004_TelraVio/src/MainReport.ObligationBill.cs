/*
 * Builds one Oracle-style SQL query that lists every unbilled obligation-bill transaction for a
 * firm and date range. Each row carries client, branch, family, holder, status and address
 * details, three ledger balances and the client's bill total. A second query reads the firm's
 * report notes. Both query texts are handed to ExecuteQueryUsingThread under the table names
 * "MainData" and "ReportNote", and the method then returns loDataSet. Every caller-supplied string
 * goes through SqlLiteral before it is placed inside a quoted literal, while the integer firm
 * number is formatted directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Text;
using System.Xml.Serialization;
using Ionic.Zip;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// vFromdate and vTodate must be dd/mm/yyyy text, because each is passed to to_date with
        /// that mask and any other layout fails when the query runs. A null, empty or whitespace
        /// vboid leaves out every client filter, so the query covers all clients of the firm.
        /// </summary>
        public DataSet GetObligationBillData(int vFirmnumber, string vFromdate, string vTodate, string vboid, string vFINANCIALYEAR, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Declared outside the try so the catch block can add the query text built so far to
            // the error message.
            StringBuilder loStr = null;
            string lcMainStr = string.Empty;
            try
            {
                // AppendFormat is used even for fragments without placeholders, so a literal { or
                // } added to any fragment would have to be doubled or it throws FormatException.
                loStr = new StringBuilder();

                //General Details Start
                loStr.AppendFormat("  select TBLCDSLCLMAST.nfirmnumber, TBLCDSLCLMAST.cclientboid, TBLCDSLCLMAST.cclientname, tblcdslbrmast.cbranchname, ");
                loStr.AppendFormat("   TBLCDSLCLBACKOFFDETAILS.comitbill, TBLCDSLFAMILY.cfamilyname,TBLCDSLCLDETAILS.citpannumber AS cClientItPan, TBLCDSLDPSTATUS.cdpstatusdescription, ");
                // These three balances come from the derived tables below through outer joins, so
                // they are null, not 0, for a client with no matching ledger rows.
                loStr.AppendFormat("   tempprevbal.nprevbal,temppaybal.npaybal, tempotherbal.notherbal,   ");
                loStr.AppendFormat("TBLCDSLCLMAST.cfamilycode AS CFAMILYCODE,  TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE, ");
                // In Oracle '' is NULL, so nvl(x,'') leaves a missing value null; only the ' '
                // default, as used for the email, gives a non-null value.
                loStr.AppendFormat("nvl(TBLCDSLCLDETAILS.cemailaddress,' ') AS cemailaddress, ");
                loStr.AppendFormat("nvl(TBLCDSLCLDETAILS.cclientaddress1,'') AS cclientaddress1, ");
                loStr.AppendFormat("nvl(TBLCDSLCLDETAILS.cclientaddress2,'') AS cclientaddress2, ");
                loStr.AppendFormat("nvl(TBLCDSLCLDETAILS.cclientaddress3,'') AS cclientaddress3, ");
                // decode matches a null city against the null '' and adds nothing; otherwise it
                // adds the trimmed city and ", ". City 'Abc' with pincode '123' gives 'Abc, Pin :
                // 123', and no city gives 'Pin : 123'.
                loStr.AppendFormat("decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(nvl(TBLCDSLCLDETAILS.cclientcity,' '))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')) AS cclientcityPin, ");
                loStr.AppendFormat("decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim(nvl(TBLCDSLCLDETAILS.cclientstate,' '))||', ')||trim(nvl(TBLCDSLCLDETAILS.cclientcountry,' '))  AS cclientstatecountry, ");
                // Joins city, state, country and pin in that order. City 'Abc', no state, country
                // 'Xyz' and pin '123' give 'Abc, Xyz,  Pin : 123'.
                loStr.AppendFormat("decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(nvl(TBLCDSLCLDETAILS.cclientcity,' '))||', ') || decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim(nvl(TBLCDSLCLDETAILS.cclientstate,' '))||', ')||trim(nvl(TBLCDSLCLDETAILS.cclientcountry,' ')) ||',  Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')) AS cclientcitystatPin, ");
                // Each part appears only when present, so phone '11' and fax '22' give 'Tel No. 11
                // Fax :  22', and with neither the column is null.
                loStr.AppendFormat("decode(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,''),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,''),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,' '))) as CCLIENTPHONEFAXNO , ");
                loStr.AppendFormat("TBLCDSLCLMAST.CLDCLIENTCODE as CLDCLIENTCODE, ");
                // Parts are joined with single spaces and only the outer ends are trimmed. With
                // only first name 'A' and last name 'B' the result is 'A  B', with two inner
                // spaces.
                loStr.AppendFormat("trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,'')||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,''))||' ' || trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,");
                // Built the same way as the previous column, from the cth* columns.
                loStr.AppendFormat("trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,'')||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName, ");
                loStr.AppendFormat("TBLCDSLCUSTSTATUS.ccustomerstatus as ccustomerstatus, ");
                loStr.AppendFormat("TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cCustomerSubStatus, ");
                loStr.AppendFormat("TBLCDSLDPSTATUS.cdpstatusdescription , ");
                loStr.AppendFormat("nvl(TBLCDSLCUSTMINOR.cguardianname, ' ') as cguardianname,  ");
                // cClientPOA is the same single space on every row.
                loStr.AppendFormat("TBLCDSLCUSTCATEGORY.ccustomercategory as  ccustomercategory ,' ' as cClientPOA,    ");

                // translate turns commas into semicolons, so 'a@x,b@y' becomes 'a@x;b@y', and a
                // null list becomes ' '.
                loStr.AppendFormat(" NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC,',',';'),' ') as CEMAILADDRESSCC,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC,',',';'),' ') as CEMAILADDRESSBCC, ");
                // Falls back to the branch state when the client service state is null; a value of
                // only spaces trims to null in Oracle and also falls back.
                loStr.AppendFormat(" coalesce(trim(TBLCDSLCLDETAILS.cclientservicestate),trim(tblcdslbrmast.cbranchstate)) as cclientservicestate,TBLCDSLCLDETAILS.cclientgstno,   ");
                loStr.AppendFormat(" TBLCDSLOBLIGETORYBILL.NCDSLTRANSACTIONNO, \t ");

                loStr.AppendFormat(" TBLCDSLOBLIGETORYBILL.DTRANSACTIONDATE,TBLCDSLOBLIGETORYBILL.CISINCODE,TBLCDSLISIN.cisinshortname,       ");
                loStr.AppendFormat(" TBLCDSLOBLIGETORYBILL.CDRCR,TBLCDSLOBLIGETORYBILL.NQUANTITY,TBLCDSLOBLIGETORYBILL.NFEESCODE,TBLCDSLOBLIGETORYBILL.NRATEAPPLIED,\t    ");
                loStr.AppendFormat(" TBLCDSLOBLIGETORYBILL.nSERVICETAX,TBLCDSLOBLIGETORYBILL.NSERVICETAXIV,TBLCDSLOBLIGETORYBILL.NSERVICETAXV,NCDSLRATEAPPLICABLE,    ");
                // nmrkrate is the constant 0 on every row.
                loStr.AppendFormat(" TBLCDSLOBLIGETORYBILL.nBILLNUMBER,TBLCDSLOBLIGETORYBILL.CTRANSACTIONBILLED,TBLCDSLOBLIGETORYBILL.NMANUALRATE,0 as nmrkrate,\t");
                loStr.AppendFormat(" TBLCDSLOBLIGETORYBILL.cCOUNTERSETTLEMENTID,TBLCDSLOBLIGETORYBILL.NCGSTSTAX,TBLCDSLOBLIGETORYBILL.NSGSTSTAX,TBLCDSLOBLIGETORYBILL.NIGSTSTAX,TBLCDSLOBLIGETORYBILL.NUGSTSTAX ,nvl(TBLCDSLOBLIGETORYBILL.nstampduty,0) as nstampduty, ");
                // Rows whose ISIN code equals this fixed literal are labelled 'Additional Chg.'
                // and all others 'Transaction Chg.'.
                loStr.AppendFormat(" case when TBLCDSLOBLIGETORYBILL.cisincode='XXXXXXXXXXXXXXXX' then 'Additional Chg.' else 'Transaction Chg.' end as cflag , ");

                loStr.AppendFormat("  totbill.nbillamt, totbill.nroundoff ");

                // All joins use the comma syntax and their conditions sit in the WHERE clause
                // below, so dropping one of those conditions turns that join into a cross product.
                loStr.AppendFormat(" from TBLCDSLCLMAST, tblcdslbrmast, TBLCDSLCLDETAILS, TBLCDSLDPSTATUS, TBLCDSLCLBACKOFFDETAILS, TBLCDSLFAMILY, ");
                loStr.AppendFormat("   TBLCDSLCUSTSTHOLDER, TBLCDSLCUSTSTATUS,");
                loStr.AppendFormat("TBLCDSLCUSTSUBSTATUS,  TBLCDSLCUSTPRODUCT ,TBLCDSLCUSTCATEGORY,  TBLCDSLCUSTMINOR, TBLCDSLOBLIGETORYBILL, TBLCDSLISIN,  ");

                // tempprevbal is the opening balance: debit minus credit over the year's rows
                // dated before vFromdate with entry code other than 1, plus every entry-code-1 row
                // of the year whatever its date. An entry-code-1 debit of 500 and an earlier row
                // of debit 100, credit 300 give 300.
                loStr.AppendFormat(" ( select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid ,");
                // A row with a null debit or credit makes its difference null, and sum skips it.
                loStr.AppendFormat(" nvl(Sum( TBLCDSLLEDGER.NLEDGERDEBITAMT-TBLCDSLLEDGER.NLEDGERCREDITAMT),0) as nprevbal from ");
                loStr.AppendFormat(" TBLCDSLCLMAST,TBLCDSLLEDGER, TBLCDSLCLBACKOFFDETAILS where TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                loStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLLEDGER.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLLEDGER.caccountcode and TBLCDSLLEDGER.cfinancialyear='{0}' ", SqlLiteral(vFINANCIALYEAR));
                loStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and  ");
                // The date comparison is strict, so rows dated on vFromdate count in the period
                // balances below, not here.
                loStr.AppendFormat(" ((DLEDGERDATE < to_date('{0}','dd/mm/yyyy') and nentrycode!=1 and TBLCDSLLEDGER.cfinancialyear='{1}' ) or ( nentrycode=1 and TBLCDSLLEDGER.cfinancialyear='{2}' )) ", SqlLiteral(vFromdate), SqlLiteral(vFINANCIALYEAR), SqlLiteral(vFINANCIALYEAR));
                // The client filter is repeated in each derived table so that they aggregate one
                // client only, not the whole firm.
                if (!string.IsNullOrWhiteSpace(vboid))
                {
                    loStr.AppendFormat("  And TBLCDSLCLMAST.cclientboid='{0}' ", SqlLiteral(vboid));
                }
                loStr.AppendFormat(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid )  tempprevbal, ");

                // temppaybal sums the credits of vouchers whose number begins with 'RE' between
                // the two dates inclusive.
                loStr.AppendFormat(" ( Select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,NVL(Sum(TBLCDSLLEDGER.NLEDGERCREDITAMT), 0) as npaybal ");
                loStr.AppendFormat(" from TBLCDSLCLMAST,TBLCDSLLEDGER,TBLCDSLCLBACKOFFDETAILS where TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                loStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLLEDGER.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLLEDGER.caccountcode and TBLCDSLLEDGER.cfinancialyear='{0}' ", SqlLiteral(vFINANCIALYEAR));
                loStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and  ");
                // to_date gives midnight, so a ledger date on vTodate that has a later time of day
                // falls outside between.
                loStr.AppendFormat(" (DLEDGERDATE between  to_date('{0}','dd/mm/yyyy') and to_date('{1}','dd/mm/yyyy'))  ", SqlLiteral(vFromdate), SqlLiteral(vTodate));
                loStr.AppendFormat("  And SUBSTR(TBLCDSLLEDGER.CLEDGERVOUCHERNUMBER, 1, 2) = 'RE' ");
                if (!string.IsNullOrWhiteSpace(vboid))
                {
                    loStr.AppendFormat("  And TBLCDSLCLMAST.cclientboid='{0}' ", SqlLiteral(vboid));
                }
                loStr.AppendFormat("  group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid )  temppaybal, ");

                // tempotherbal is debit minus credit for the period's other vouchers, leaving out
                // entry code 1.
                loStr.AppendFormat(" ( Select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid, nvl(sum(TBLCDSLLEDGER.nledgerdebitamt), 0) - nvl(sum(TBLCDSLLEDGER.nledgercreditamt), 0)  as notherbal ");
                loStr.AppendFormat(" from TBLCDSLCLMAST,TBLCDSLLEDGER,  TBLCDSLCLBACKOFFDETAILS where TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                loStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLLEDGER.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLLEDGER.caccountcode and TBLCDSLLEDGER.cfinancialyear='{0}' ", SqlLiteral(vFINANCIALYEAR));
                loStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and  ");
                loStr.AppendFormat(" (DLEDGERDATE between  to_date('{0}','dd/mm/yyyy') and to_date('{1}','dd/mm/yyyy'))  ", SqlLiteral(vFromdate), SqlLiteral(vTodate));
                // substr of a null voucher number is null, and comparing null with 'RE' is never
                // true, so such rows fall out of both temppaybal and tempotherbal.
                loStr.AppendFormat("  And (substr(TBLCDSLLEDGER.cledgervouchernumber, 1, 2) != 'RE' and TBLCDSLLEDGER.nentrycode != 1) ");
                if (!string.IsNullOrWhiteSpace(vboid))
                {
                    loStr.AppendFormat("  And TBLCDSLCLMAST.cclientboid='{0}' ", SqlLiteral(vboid));
                }
                loStr.AppendFormat("  group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid )  tempotherbal , ");
                
                // totbill gives one total per client: rate applied plus every tax column and stamp
                // duty over the same unbilled rows and dates as the outer query. The round-off
                // settings come from tblcdslparameter joined on the firm.
                loStr.AppendFormat(" (select TBLCDSLOBLIGETORYBILL.nfirmnumber, TBLCDSLOBLIGETORYBILL.cclientboid, case ");
                loStr.AppendFormat("  when croundoffbillamount = 'Y' then ");
                // nservicetaxkerala is added to the total although it is not one of the detail
                // columns selected above.
                loStr.AppendFormat("  round(sum(nvl(TBLCDSLOBLIGETORYBILL.nrateapplied, 0) + (nvl(TBLCDSLOBLIGETORYBILL.nservicetax, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nservicetaxiv, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nservicetaxv, 0)) + ");
                loStr.AppendFormat(" (nvl(TBLCDSLOBLIGETORYBILL.ncgststax, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nsgststax, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nigststax, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nugststax, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nservicetaxkerala, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nstampduty, 0))), ");
                // Option 1 rounds to whole units and any other value rounds to tens: 1234.56
                // becomes 1235 or 1230.
                loStr.AppendFormat(" decode(nroundoffoption, 1, 0, -1)) ");
                loStr.AppendFormat(" else sum(nvl(TBLCDSLOBLIGETORYBILL.nrateapplied, 0) + (nvl(TBLCDSLOBLIGETORYBILL.nservicetax, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nservicetaxiv, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nservicetaxv, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.ncgststax, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nsgststax, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nigststax, 0)) + ");
                loStr.AppendFormat(" (nvl(TBLCDSLOBLIGETORYBILL.nugststax, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nservicetaxkerala, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nstampduty, 0)))  end as nbillamt, ");
                // nroundoff is the rounded total minus the raw total, for example 1235 - 1234.56 =
                // 0.44, or 1230 - 1234.56 = -4.56. It is 0 when croundoffbillamount is not 'Y'.
                loStr.AppendFormat(" case when croundoffbillamount = 'Y' then round(sum(nvl(TBLCDSLOBLIGETORYBILL.nrateapplied, 0) + (nvl(TBLCDSLOBLIGETORYBILL.nservicetax, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nservicetaxiv, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nservicetaxv, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.ncgststax, 0)) + ");
                loStr.AppendFormat(" (nvl(TBLCDSLOBLIGETORYBILL.nsgststax, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nigststax, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nugststax, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nservicetaxkerala, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nstampduty, 0))), decode(nroundoffoption, 1, 0, -1)) - sum(nvl(TBLCDSLOBLIGETORYBILL.nrateapplied, 0) + ");
                loStr.AppendFormat(" (nvl(TBLCDSLOBLIGETORYBILL.nservicetax, 0)) +  (nvl(TBLCDSLOBLIGETORYBILL.nservicetaxiv, 0)) +  (nvl(TBLCDSLOBLIGETORYBILL.nservicetaxv, 0)) +  (nvl(TBLCDSLOBLIGETORYBILL.ncgststax, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nsgststax, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nigststax, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nugststax, 0)) + (nvl(TBLCDSLOBLIGETORYBILL.nservicetaxkerala, 0)) + ");
                loStr.AppendFormat(" (nvl(TBLCDSLOBLIGETORYBILL.nstampduty, 0))) else 0  end as nroundoff ");

                loStr.AppendFormat(" from TBLCDSLOBLIGETORYBILL, tblcdslparameter  where TBLCDSLOBLIGETORYBILL.nfirmnumber = {0} ", vFirmnumber);
                loStr.AppendFormat(" and TBLCDSLOBLIGETORYBILL.nfirmnumber = tblcdslparameter.nfirmnumber and TBLCDSLOBLIGETORYBILL.ctransactionbilled = 'N' ");
                loStr.AppendFormat(" and (TBLCDSLOBLIGETORYBILL.dtransactiondate >= to_date('{0}', 'dd/mm/yyyy') and  TBLCDSLOBLIGETORYBILL.dtransactiondate <=  to_date('{1}', 'dd/mm/yyyy'))  ", SqlLiteral(vFromdate), SqlLiteral(vTodate));
                // The round-off columns are in the GROUP BY, so each distinct parameter row for a
                // firm yields its own totbill row per client, and each of those rows joins to
                // every detail row.
                loStr.AppendFormat(" group by TBLCDSLOBLIGETORYBILL.nfirmnumber, TBLCDSLOBLIGETORYBILL.cclientboid, croundoffbillamount, nroundoffoption) totbill ");

                loStr.AppendFormat(" where TBLCDSLCLMAST.cdpinternalreferenceno != TBLCDSLCLMAST.cclientboid ");
                loStr.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode    ");
                loStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber    ");
                loStr.AppendFormat(" and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode    ");
                loStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber    ");
                loStr.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                // (+) marks the optional side of an outer join, so clients without holder rows are
                // kept and their name columns are built from nulls.
                loStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber (+) ");
                loStr.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid (+) ");
                loStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber   ");
                loStr.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid   ");
                loStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber   ");
                loStr.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid   ");
                // Only BO ids that are exactly 16 characters after trimming are kept.
                loStr.AppendFormat(" and length(trim(TBLCDSLCLMAST.cclientboid))= 16 ");
                loStr.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                loStr.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode(+) ");
                loStr.AppendFormat(" and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode(+) ");
                loStr.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno(+) ");
                loStr.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerproductno=TBLCDSLCUSTSUBSTATUS.ncustomerproductno(+) ");
                // This and the branch, family, back-office and detail joins are inner joins, so a
                // client without a match in any of them is dropped.
                loStr.AppendFormat(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");
                loStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTMINOR.nfirmnumber(+)");
                loStr.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTMINOR.cclientboid(+)");
                loStr.AppendFormat(" and TBLCDSLCLDETAILS.ncustomercategorycode = TBLCDSLCUSTCATEGORY.ncustomercategorycode(+) ");
                // The firm, unbilled-flag and date filters repeat those in totbill, so the detail
                // rows are exactly the rows that were summed.
                loStr.AppendFormat(" and TBLCDSLOBLIGETORYBILL.nfirmnumber= {0} ", vFirmnumber);
                loStr.AppendFormat(" and TBLCDSLOBLIGETORYBILL.ctransactionbilled = 'N' ");

                loStr.AppendFormat(" and (TBLCDSLOBLIGETORYBILL.dtransactiondate >= to_date('{0}', 'dd/mm/yyyy')  ", SqlLiteral(vFromdate));
                loStr.AppendFormat(" and TBLCDSLOBLIGETORYBILL.dtransactiondate <= to_date('{0}', 'dd/mm/yyyy')) ", SqlLiteral(vTodate));
                loStr.AppendFormat(" and TBLCDSLOBLIGETORYBILL.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                loStr.AppendFormat(" and TBLCDSLOBLIGETORYBILL.cclientboid=TBLCDSLCLMAST.cclientboid ");
                // Outer join, so a transaction whose ISIN is missing from TBLCDSLISIN is kept with
                // a null short name.
                loStr.AppendFormat(" and TBLCDSLOBLIGETORYBILL.CISINCODE=TBLCDSLISIN.CISINCODE(+) ");
                // Inner join on the client's totals; because the filters match, every remaining
                // detail row has a totbill row.
                loStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = totbill.nfirmnumber ");
                loStr.AppendFormat(" and TBLCDSLCLMAST.cclientboid = totbill.cclientboid ");
                if (!string.IsNullOrWhiteSpace(vboid))
                {
                    loStr.AppendFormat("  And TBLCDSLCLMAST.cclientboid='{0}' ", SqlLiteral(vboid));
                }
                loStr.AppendFormat(" and TBLCDSLCLDETAILS.nfirmnumber = {0} ", vFirmnumber);
                loStr.AppendFormat("  and TBLCDSLCLMAST.cclientboid <> TBLCDSLCLMAST.cdpinternalreferenceno ");
                // The three balance tables are outer-joined, so a client with transactions but no
                // ledger activity still appears.
                loStr.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tempprevbal.nfirmnumber(+) ");
                loStr.AppendFormat("  and TBLCDSLCLMAST.cclientboid = tempprevbal.cclientboid(+) ");
                loStr.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = temppaybal.nfirmnumber(+) ");
                loStr.AppendFormat("  and TBLCDSLCLMAST.cclientboid = temppaybal.cclientboid(+) ");
                loStr.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tempotherbal.nfirmnumber(+) ");
                loStr.AppendFormat("  and TBLCDSLCLMAST.cclientboid = tempotherbal.cclientboid(+)   ");


                // Reads every notes row for the firm with ncode 3, without any client or date
                // filter.
                lcMainStr = string.Format("select * from tblcdslnotes where nfirmnumber={0} and ncode=3 ", vFirmnumber);


                //General Details End

                List<lcQueryList> lcListNew = new List<lcQueryList>();
                // Each entry pairs a query text with the table name that labels its result.
                lcQueryList objBill = new lcQueryList();
                lcQueryList objNotes = new lcQueryList();
                objBill.lcQuery = loStr.ToString();
                objBill.lcTableName = "MainData";
                objNotes.lcQuery = lcMainStr.ToString();
                objNotes.lcTableName = "ReportNote";
                lcListNew.Add(objBill);
                lcListNew.Add(objNotes);
                ExecuteQueryUsingThread(lcListNew);

                // On success the message is "OK" followed directly by the full SQL with no
                // separator, so callers must test the prefix, not compare the whole text.
                lcErrorMessage = "OK" + loStr.ToString();
                return loDataSet;
            }


            catch (Exception ex)
            {
                // The text holds the stack trace, not ex.Message. Because lcErrorMessage is a ref
                // parameter, the caller's variable is already set when the exception is rethrown.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    // The query added here is the part built before the failure, which may be
                    // incomplete.
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + loStr.ToString();

                }
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }

        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a '...' SQL literal: O'Neil becomes
        /// O''Neil. A null value returns null, which string.Format writes as an empty string.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
