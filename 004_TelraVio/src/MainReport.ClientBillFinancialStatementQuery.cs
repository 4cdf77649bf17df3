/*
 * Builds the Oracle SQL for a per-client ledger statement over a date range and appends it to a
 * caller-supplied StringBuilder; nothing is run against the database here. The text is a UNION ALL
 * of two branches. The first lists each ledger entry in the range as a row marked 'E'. The second
 * adds one synthetic opening-balance row per client, marked 'A', that carries the net amount
 * brought forward. Both branches join the ledger to the client master and the back-office details,
 * and both take the same optional raw filter fragments.
 */
using TelraVio;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using System.Text;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Appends to vLedger without clearing it, so the caller must pass an empty builder or one
        /// that already ends where a SELECT may follow. vStartBillDate and vEndBillDate must be
        /// dd/mm/yyyy text, because they are placed inside to_date literals unchanged.
        /// </summary>
        public void ClientBillFinancialStquery(StringBuilder vLedger, string vDigital, string vCond, string vDigitalBouncemailFile, string vStartBillDate, string vEndBillDate, string vFinancialyear,
                            int vFirmnumber, string vFormName)
        {
            // The date is returned as text with chr(160), a non-breaking space, in front of it;
            // the real date for sorting is exposed separately as ddate.
            vLedger.AppendFormat(" Select chr(160)||TO_CHAR(dledgerdate,'DD/MM/YYYY') as cdledgerdate,cledgervouchernumber, CBANKCODE, CBANKCHEQUENO,replace(replace(cledgernarration,chr(10), ''),chr(13),' ') as cledgernarration  ,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname, ");
            vLedger.AppendFormat(" nledgerdebitamt ,nledgercreditamt , ");
            // vDigitalBouncemailFile is inserted straight into the FROM list just before
            // TBLCDSLCLBACKOFFDETAILS, so it must be empty or a table list ending in a comma.
            vLedger.AppendFormat("'E' as CDEBITCREDIT,TBLCDSLCLMAST.nfirmnumber as nfirmnumber,dledgerdate as ddate,0 as nBalqty,0 as nbankreco  From TBLCDSLLEDGER,TBLCDSLCLMAST,{0} TBLCDSLCLBACKOFFDETAILS ", vDigitalBouncemailFile);
            // Both ends of the range are inclusive. Entries with nentrycode 1 are left out here
            // and are counted only in the opening-balance branch below.
            vLedger.AppendFormat(" Where dledgerdate>=to_date('{0}', 'dd/mm/yyyy') and dledgerdate<= to_date('{1}', 'dd/mm/yyyy')    ", vStartBillDate, vEndBillDate);
            vLedger.AppendFormat(" and TBLCDSLLEDGER.caccountcode = TBLCDSLCLMAST.cclientboid and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber and TBLCDSLLEDGER.nentrycode<>1   ");
            vLedger.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
            vLedger.AppendFormat(" and (nledgerdebitamt<>0 or nledgercreditamt<>0) ");
            if (!string.IsNullOrWhiteSpace(vDigital))
            {
                // vDigital and vCond are spliced in unchanged, so each must be empty or begin with
                // its own leading " and ...".
                vLedger.AppendFormat("{0}", vDigital);
            }
            vLedger.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=  {0} and TBLCDSLLEDGER.cfinancialyear =  '{1}'  ", vFirmnumber, vFinancialyear);
            if (!string.IsNullOrWhiteSpace(vCond))
            {
                vLedger.AppendFormat("{0}", vCond);
            }
            // The opening row is dated at the range start, with voucher '-A' and empty bank
            // fields, so it lines up with the entry rows in the ordering.
            vLedger.AppendFormat(" union all SELECT chr(160)||(to_char(to_date('{0}', 'dd/mm/yyyy') ,'dd/mm/yyyy')) as cDLEDGERDATE,'-A'  as cledgervouchernumber, ", vStartBillDate);
            vLedger.AppendFormat(" '' as  cbankcode, '' as cbankchequeno,");
            vLedger.AppendFormat(" 'Opening" + " Balance ' as cledgernarration,TBLCDSLCLMAST.cclientboid as cclientboid  , ");
            vLedger.AppendFormat(" TBLCDSLCLMAST.cclientname as cclientname, ");
            // The net of debits minus credits goes into exactly one column. For example, debits
            // 500 and credits 800 give a net of -300, so the row shows debit 0 and credit 300. A
            // net of +200 shows debit 200 and credit 0.
            vLedger.AppendFormat(" nvl(DECODE(SIGN(SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT)),1,SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT),0),0) as nledgerdebitamt, nvl(DECODE(SIGN(SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT)),-1,abs(SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT)),0),0) AS nledgercreditamt, ");
            vLedger.AppendFormat(" 'A' as CDEBITCREDIT,TBLCDSLCLMAST.nfirmnumber as nfirmnumber,to_date('{0}', 'dd/mm/yyyy') as ddate,0 as nBalqty,0 as nbankreco   ", vStartBillDate);
            vLedger.AppendFormat(" FROM TBLCDSLLEDGER,TBLCDSLCLMAST,{0} TBLCDSLCLBACKOFFDETAILS  WHERE ", vDigitalBouncemailFile);
            // The brought-forward total counts non-opening entries dated before the start, plus
            // every nentrycode 1 entry in the financial year, whatever its date.
            vLedger.AppendFormat(" ((TBLCDSLLEDGER.DLEDGERDATE<to_date('{0}', 'dd/mm/yyyy')  and nentrycode<>1 ) or ( nentrycode=1 and TBLCDSLLEDGER.cfinancialyear='{1}' )) ", vStartBillDate, vFinancialyear);
            vLedger.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber= {0} ", vFirmnumber);
            if (!string.IsNullOrWhiteSpace(vCond))
            {
                vLedger.AppendFormat("{0}", vCond);
            }
            // This financial-year test also applies to the pre-start entries, so the balance never
            // reaches into earlier years except through the nentrycode 1 rows.
            vLedger.AppendFormat(" and TBLCDSLLEDGER.caccountcode = TBLCDSLCLMAST.cclientboid And TBLCDSLLEDGER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber and TBLCDSLLEDGER.cfinancialyear='{0}' ", vFinancialyear);
            vLedger.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
            if (!string.IsNullOrWhiteSpace(vDigital))
            {
                vLedger.AppendFormat("{0}", vDigital);
            }
            vLedger.AppendFormat(" group by TBLCDSLCLMAST.cclientboid ,TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientname  ");
            // Clients whose brought-forward net is exactly zero get no opening row.
            vLedger.AppendFormat("  having sum(nledgerdebitamt - nledgercreditamt)<>0 ");
            // This ORDER BY sorts the whole union. On the start date, the CDEBITCREDIT value 'A'
            // sorts before 'E' when ddate and voucher tie.
            vLedger.AppendFormat(" Order by cclientboid ,ddate,cledgervouchernumber ,CDEBITCREDIT ");
        }
    }
}
