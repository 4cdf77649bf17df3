/*
 * Builds the Oracle SQL for a client transaction-and-holding statement report, runs it as one
 * batch of named queries, and returns the class-level loDataSet. The filter arguments are first
 * turned into a shared WHERE fragment, lcCondition, and vFormName then picks extra date and
 * existence conditions. Next come the main client query, the transaction SQL from
 * ClientTranstquery and the holding SQL from Clientholdingquery. For "AccountClosedTranHolding",
 * GetClosongACDataForLetter adds three more queries. Every builder must be filled before its text
 * is copied into the lcQueryList entries that ExecuteQueryUsingThread receives. BuildSqlTextList
 * turns a typed client list into a quoted SQL IN list.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Net.Mail;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Returns loDataSet after ExecuteQueryUsingThread has run the query list; this method
        /// never assigns that field itself. lcErrorMessage is a ref parameter, so the caller sees
        /// "OK" (plus the SQL text when lbReturnError is set) on success, or the stack-trace text
        /// written in the catch block before the exception is rethrown. vFormName decides which
        /// branches run; the values tested here are "AccountClosedTranHolding",
        /// "havingSpcPeriodTranHolding", "havingTransactionHolding" and "PanWiseTranHolding".
        /// vIsNoHolding and vIsNoHoldTran may be overwritten by those branches before they reach
        /// the builders.
        /// </summary>
        public DataSet GetDataForClientTranStReport(long vnFirmnumber, string vcDestination, DateTime vFromTranDate, DateTime vToTranDate, 
            string vcBranchcode, string vcGroupcode,
            string vcFamilyFrom, string vcFamilyTo, bool vIsAlpha, string vcClientNameFrom, string vcClientNameTo, 
            bool vIsCode, string vcClientCodeFrom, string vcClientCodeTo, bool vIsNone, string vClientUds,
            DateTime vHoldDate, bool vIsShowVal, DateTime vMarketdate, Int32 vnExchId, bool vIsLedger, DateTime vLedgerDate,
            Int32 vnSortOrder, bool vIsClientList,bool IsIncludeEasiest, bool vIspermenentaddr, 
            bool vIsNoHolding, bool vIsNoHoldTran, bool vIsExcludeDigital, bool vIsDigital, string vcFinancialyear,
            DateTime vAcCloseFromDate, DateTime vAcCloseToDate, string vPanId, bool IsPanHold, string vclientstatus,
            string vFormName, bool vIsbranchlogin, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // lcCondition collects " And ..." fragments. Each fragment carries its own leading
            // connector, so they can be appended in any order after the fixed join clauses of the
            // main query. The same fragment is also handed to the transaction and holding
            // builders.
            string lcCondition = string.Empty;
            StringBuilder lcQry = null;
            StringBuilder lcQryDebit = null;
            StringBuilder lcQryCredit = null;
            StringBuilder lcQryTransfer = null;
            StringBuilder lcQryFreezunfreez = null;
            StringBuilder lcQryHld = null;
            StringBuilder lcQryHldFreez = null;
            StringBuilder lcQryTran = null;
            string lcQueryNote = string.Empty;
            string lcQueryNoteTran = string.Empty;
            StringBuilder lcQryClCloseAc = null;
            string lcQueryHdwfaCondition = string.Empty;
            string lcQueryFullEasiestCondition = string.Empty;
            string lcQueryHoldEasiestCondition = string.Empty;
            string lcQueryNearestHoldDate = string.Empty;
            StringBuilder lcQryClCloseAuthoSign = null;
            StringBuilder lcQrySign = null;
            try
            {
                // Branch and group filters apply only when the argument has non-whitespace text.
                // Text values go through EscapeSqlText before being placed inside the quoted
                // literal.
                if (!String.IsNullOrWhiteSpace(vcBranchcode))
                {
                    lcCondition += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeSqlText(vcBranchcode));
                }
                if (!String.IsNullOrWhiteSpace(vcGroupcode))
                {
                    lcCondition += string.Format(" And TBLCDSLCLMAST.cgroupcode = '{0}' ", EscapeSqlText(vcGroupcode));
                }
                // The family range needs both ends non-blank; if either is blank, no family filter
                // is added. It is an inclusive string comparison in SQL, so "F01" to "F09" also
                // admits a code such as "F05X". The single & evaluates both sides, which has no
                // side effects here.
                if (!String.IsNullOrWhiteSpace(vcFamilyFrom) & !String.IsNullOrWhiteSpace(vcFamilyTo))
                {
                    lcCondition += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeSqlText(vcFamilyFrom));
                    lcCondition += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeSqlText(vcFamilyTo));
                }
                // The name range applies only when vIsAlpha is set, the code range below only when
                // vIsCode is set, and the typed list only when vIsNone is set. Both ends of a
                // range must be non-blank.
                if (!String.IsNullOrWhiteSpace(vcClientNameFrom) & !String.IsNullOrWhiteSpace(vcClientNameTo) & vIsAlpha)
                {
                    lcCondition += string.Format(" And (TBLCDSLCLMAST.cClientname >= '{0}' ", EscapeSqlText(vcClientNameFrom));
                    lcCondition += string.Format(" And TBLCDSLCLMAST.cClientname <= '{0}' )", EscapeSqlText(vcClientNameTo));
                }
                if (!String.IsNullOrWhiteSpace(vcClientCodeFrom) & !String.IsNullOrWhiteSpace(vcClientCodeTo) & vIsCode)
                {
                    lcCondition += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlText(vcClientCodeFrom));
                    lcCondition += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlText(vcClientCodeTo));
                }
                if (!String.IsNullOrWhiteSpace(vClientUds) & vIsNone)
                {
                    // BuildSqlTextList returns a parenthesised, quoted list, so "12,34" becomes
                    // ('12','34') after escaping. A list with no usable items becomes (NULL), and
                    // an IN test against NULL matches no row.
                    lcCondition += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildSqlTextList(vClientUds));
                }
                // The digital-status filter applies only when exactly one of the two flags is set.
                // When both flags are true or both are false, no cDigitalStatus condition is
                // added.
                if ((vIsExcludeDigital) && (!vIsDigital))
                {
                    lcCondition += " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'N' ";
                }
                if ((vIsDigital) && (!(vIsExcludeDigital)))
                {
                    lcCondition += " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'Y' ";
                }

                // Status "L" or a single blank means no status filter. The closed-account form is
                // excluded here because it adds its own status conditions further down.
                if ((vFormName != "AccountClosedTranHolding") && (vclientstatus != "L") && (vclientstatus != " "))
                {
                    lcCondition += string.Format(" And  TBLCDSLCLMAST.cclientstatus='{0}' ", EscapeSqlText(vclientstatus));
                }

                if (vIspermenentaddr)
                {
                    lcCondition += " and  (nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>' ' and nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,' '))";
                }

                if (vFormName == "PanWiseTranHolding")
                {
                    // The PAN filter compares the trimmed stored PAN with vPanId. For
                    // "PanWiseTranHolding" this applies even when vPanId is blank; the existence
                    // subqueries further down require a non-blank PAN.
                    lcCondition += string.Format(" and trim(TBLCDSLCLDETAILS.citpannumber) = '{0}'  ", EscapeSqlText(vPanId));
                }

                if (vIsbranchlogin)
                {
                    // For a branch login, the client's branch must be one listed for this operator
                    // in tblCdslInetuser for the financial year and firm. The union on the next
                    // line adds sub-branches marked Callowdplogin='Y'. The IN subquery opened here
                    // is closed by the trailing ")" of the second fragment.
                    lcCondition += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vcFinancialyear), vnFirmnumber, EscapeSqlText(vUsername));
                    lcCondition += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vnFirmnumber, EscapeSqlText(vUsername));
                }


                // These date conditions stay empty unless a form branch below fills them. An empty
                // string adds nothing when it is concatenated into the queries or passed to the
                // builders.
                string lcQryClCloseAcCondition = string.Empty;
                string lcQryHldDateCondition = string.Empty;
                string lcQrytranDateCondition = string.Empty;
                string lcQryHlDateCondition = string.Empty;


                if (vFormName == "AccountClosedTranHolding")
                {
                    // Status "C": account closing date within vAcCloseFromDate..vAcCloseToDate,
                    // inclusive. Dates are formatted as dd/MM/yyyy to match the to_date mask on
                    // the SQL side.
                    if (vclientstatus == "C")
                    {
                        lcCondition += string.Format(" and (TBLCDSLCLDETAILS.daccountclosingdate >=  to_date('{0}','dd/mm/yyyy') and TBLCDSLCLDETAILS.daccountclosingdate <= to_date('{1}', 'dd/mm/yyyy'))  and TBLCDSLCLMAST.cclientstatus = 'C' ",
                                         vAcCloseFromDate.ToString("dd/MM/yyyy"), vAcCloseToDate.ToString("dd/MM/yyyy") 
                                         );
                    }
                    if (vclientstatus == "X")
                    {
                        // Status "X": the client must be status X and must also satisfy one of two
                        // tests. The first is a closure request in tblcdslclboclosure dated inside
                        // the range. The second, appended inside the same outer parenthesis, is an
                        // account opening date inside the range. The four closing parentheses at
                        // the end close the to_date, both opening-date parentheses and the
                        // "(exists" group opened on the following line.
                        lcCondition += string.Format(" and  TBLCDSLCLMAST.cclientstatus = 'X' ");
                        lcCondition += string.Format(" and (exists (select 'x' from tblcdslclboclosure where TBLCDSLCLMAST.nfirmnumber=tblcdslclboclosure.nfirmnumber ");
                        lcCondition += string.Format(" and TBLCDSLCLMAST.cclientboid=tblcdslclboclosure.cclientboid ");
                        lcCondition += string.Format(" and (tblcdslclboclosure.drequestedclosuredate >=  to_date('{0}','dd/mm/yyyy') and tblcdslclboclosure.drequestedclosuredate <= to_date('{1}', 'dd/mm/yyyy'))   ",
                                        vAcCloseFromDate.ToString("dd/MM/yyyy"), vAcCloseToDate.ToString("dd/MM/yyyy") );
                        lcCondition += string.Format(" ) ");

                        if (vFormName == "AccountClosedTranHolding")
                        {
                            lcCondition += string.Format(" or (( TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", vAcCloseFromDate.ToString("dd/MM/yyyy"));
                            lcCondition += string.Format(" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy')))) ", vAcCloseToDate.ToString("dd/MM/yyyy"));
                        }
                    }

                    // vIsNoHoldTran also turns on vIsNoHolding, and that value is passed to
                    // Clientholdingquery later. Without vIsNoHoldTran, the client must instead
                    // have either a holding on vHoldDate or a BO date inside
                    // vFromTranDate..vToTranDate.
                    if (vIsNoHoldTran)
                    {
                        vIsNoHolding = true;
                    }

                    if (!vIsNoHoldTran)
                    {
                        // Two correlated EXISTS tests joined by OR inside one parenthesis. The
                        // first looks for a holding-date row equal to vHoldDate. The second looks
                        // for a TBLCDSLBODATESNEW row within the transaction period, matched on
                        // boid and firm.
                        lcQryHlDateCondition = " and (exists (select 'X' from TBLCDSLCLHOLDINGDATESNEW  where TBLCDSLCLHOLDINGDATESNEW.cclientboid = TBLCDSLCLMAST.cclientboid ";
                        lcQryHlDateCondition += string.Format(" and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber =  TBLCDSLCLMAST.nfirmnumber  and TBLCDSLCLHOLDINGDATESNEW.dholdingdate = to_date('{0}','dd/mm/yyyy')) ", vHoldDate.ToString("dd/MM/yyyy"));
                        lcQryHlDateCondition += string.Format(" or exists (select 'X' from TBLCDSLBODATESNEW  where TBLCDSLBODATESNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        lcQryHlDateCondition += string.Format(" and TBLCDSLBODATESNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  and ( TBLCDSLBODATESNEW.dholdingdate >= to_date('{0}','dd/mm/yyyy')  and  TBLCDSLBODATESNEW.dholdingdate <= to_date('{1}','dd/mm/yyyy')))) ",
                                             vFromTranDate.ToString("dd/MM/yyyy"), vToTranDate.ToString("dd/MM/yyyy"));
                    }
                }

                // For this form, the same "holding on vHoldDate" test is written three times, each
                // correlated to a different outer table: TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST and
                // TBLCDSLBOHOLDINGNEW. This lets each builder attach it to its own query.
                if (vFormName == "havingSpcPeriodTranHolding")
                {

                    lcQrytranDateCondition = " and exists (select 'X' from TBLCDSLCLHOLDINGDATESNEW  where TBLCDSLCLHOLDINGDATESNEW.cclientboid = TBLCDSLTRNHISTORYNEW.cclientboid ";
                    lcQrytranDateCondition += string.Format(" and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber =  TBLCDSLTRNHISTORYNEW.nfirmnumber  and TBLCDSLCLHOLDINGDATESNEW.dholdingdate = to_date('{0}','dd/mm/yyyy')) ", vHoldDate.ToString("dd/MM/yyyy"));

                    lcQryClCloseAcCondition = " and exists (select 'X' from TBLCDSLCLHOLDINGDATESNEW  where TBLCDSLCLHOLDINGDATESNEW.cclientboid = TBLCDSLCLMAST.cclientboid ";
                    lcQryClCloseAcCondition += string.Format(" and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber =  TBLCDSLCLMAST.nfirmnumber  and TBLCDSLCLHOLDINGDATESNEW.dholdingdate = to_date('{0}','dd/mm/yyyy')) ", vHoldDate.ToString("dd/MM/yyyy"));

                    lcQryHldDateCondition = " and exists (select 'X' from TBLCDSLCLHOLDINGDATESNEW  where TBLCDSLCLHOLDINGDATESNEW.cclientboid = TBLCDSLBOHOLDINGNEW.cclientboid ";
                    lcQryHldDateCondition += string.Format(" and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber =  TBLCDSLBOHOLDINGNEW.nfirmnumber  and TBLCDSLCLHOLDINGDATESNEW.dholdingdate = to_date('{0}','dd/mm/yyyy')) ", vHoldDate.ToString("dd/MM/yyyy"));

                    // This form forces vIsNoHoldTran to true and vIsNoHolding to false, whatever
                    // the caller passed, before either builder is called.
                    vIsNoHoldTran = true;
                    vIsNoHolding = false;
                }

                if (vFormName == "havingTransactionHolding")
                {
                    // "havingTransactionHolding" always builds with vIsNoHoldTran false.
                    vIsNoHoldTran = false;
                }

                lcQry = new StringBuilder();

                // Main client query for table TblMain: one row per client with branch, family,
                // address block, holder names, status texts, e-mail copies, PAN and ledger
                // balance. Joins use the old Oracle comma syntax, with (+) marking outer joins in
                // the WHERE clause.
                lcQry.AppendFormat("select TBLCDSLCLMAST.NFIRMNUMBER AS NFIRMNUMBER,TBLCDSLCLMAST.cclientboid as cclientboid, tblcdslbrmast.cbranchname AS cbranchname,initcap(TBLCDSLFAMILY.cfamilyname) as cfamilyname,  ");

                lcQry.AppendFormat("TBLCDSLCLMAST.cfamilycode AS CFAMILYCODE, TBLCDSLCLMAST.cclientname AS CCLIENTNAME,TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE, ");
                lcQry.AppendFormat("nvl(TBLCDSLCLDETAILS.cemailaddress,' ') AS cemailaddress,TBLCDSLCUSTCATEGORY.ccustomercategory, ");
                if (vIspermenentaddr)
                {

                    lcQry.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',nvl(TBLCDSLCLDETAILS.cclientaddress1,' '),nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ') ) AS cclientaddress1, ");
                    lcQry.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',nvl(TBLCDSLCLDETAILS.cclientaddress2,' '),nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS2,' ') ) AS cclientaddress2, ");
                    lcQry.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',nvl(TBLCDSLCLDETAILS.cclientaddress3,' '),nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS3,' ') ) AS cclientaddress3, ");
                    // City and PIN are joined as city + ", " + "Pin : " + pincode, so city PUNE
                    // and pin 411001 give "PUNE, Pin : 411001". If the city is NULL, only "Pin :
                    // 411001" remains.
                    lcQry.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(nvl(TBLCDSLCLDETAILS.cclientcity,' '))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,''),'','',trim(nvl(TBLCDSLCLDETAILS.CPclientcity,' '))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.CPclientpincode,' '))) AS cclientcityPin, ");
                    lcQry.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim(nvl(TBLCDSLCLDETAILS.cclientstate,' '))||', ')||trim(nvl(TBLCDSLCLDETAILS.cclientcountry,' ')) , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',trim(nvl(TBLCDSLCLDETAILS.CPclientstate,' '))||', ')||trim(nvl(TBLCDSLCLDETAILS.CPclientcountry,' '))) AS cclientstatecountry, ");
                    // When the permanent address is used, this column shows only the permanent fax
                    // part. When it falls back, it shows "Tel No. " and " Fax :  " parts from the
                    // correspondence numbers, each omitted when NULL.
                    lcQry.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(trim(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO),''),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(nvl(trim(TBLCDSLCLDETAILS.CCLIENTFAXNO),''),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,' '))) ,   decode(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,''),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,' ')))) as CCLIENTPHONEFAXNO , ");

                }
                else
                {
                    lcQry.AppendFormat("nvl(TBLCDSLCLDETAILS.cclientaddress1,'') AS cclientaddress1, ");
                    lcQry.AppendFormat("nvl(TBLCDSLCLDETAILS.cclientaddress2,'') AS cclientaddress2, ");
                    lcQry.AppendFormat("nvl(TBLCDSLCLDETAILS.cclientaddress3,'') AS cclientaddress3, ");
                    lcQry.AppendFormat("decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(nvl(TBLCDSLCLDETAILS.cclientcity,' '))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')) AS cclientcityPin, ");
                    lcQry.AppendFormat("decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim(nvl(TBLCDSLCLDETAILS.cclientstate,' '))||', ')||trim(nvl(TBLCDSLCLDETAILS.cclientcountry,' '))  AS cclientstatecountry, ");
                    lcQry.AppendFormat("decode(nvl(trim(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO),''),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(nvl(trim(TBLCDSLCLDETAILS.CCLIENTFAXNO),''),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,' '))) as CCLIENTPHONEFAXNO , ");
                }
                lcQry.AppendFormat("TBLCDSLCLMAST.CLDCLIENTCODE as CLDCLIENTCODE, ");
                // Holder names are built from suffix, title, first, middle and last name separated
                // by spaces. Only the outer trim removes leading and trailing spaces, so a missing
                // middle part leaves a double space inside the name.
                lcQry.AppendFormat("trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,'')||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,''))||' ' || trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,");
                lcQry.AppendFormat("trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,'')||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,'')) ||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName, ");
                lcQry.AppendFormat("TBLCDSLCUSTSTATUS.ccustomerstatus as ccustomerstatus, ");
                lcQry.AppendFormat("TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cCustomerSubStatus, ");
                lcQry.AppendFormat("TBLCDSLDPSTATUS.cdpstatusdescription , ");
                // cClientPOA and cguardianname are constant blanks. CC and BCC lists have every
                // comma turned into a semicolon by translate, so "a,b" becomes "a;b".
                lcQry.AppendFormat(" ' ' as  cClientPOA ,' ' as cguardianname , NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC,',',';'),' ') as CEMAILADDRESSCC,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC,',',';'),' ') as CEMAILADDRESSBCC,  ");
                lcQry.AppendFormat(" TBLCDSLCLDETAILS.citpannumber,tbltempled.NBAL   ");

                lcQry.AppendFormat("from TBLCDSLCLMAST, tblcdslbrmast,TBLCDSLFAMILY, TBLCDSLCLBACKOFFDETAILS,{0}  TBLCDSLCLDETAILS, TBLCDSLCLIENTPOA, TBLCDSLCUSTSTHOLDER, TBLCDSLCUSTSTATUS,", lcQueryNearestHoldDate);
                lcQry.AppendFormat("TBLCDSLCUSTSUBSTATUS, TBLCDSLDPSTATUS, TBLCDSLCUSTPRODUCT,TBLCDSLCUSTCATEGORY, ");


                if (vIsLedger)
                {
                    // Ledger mode computes the net debit balance (debit minus credit) per account
                    // up to vLedgerDate in the financial year. The HAVING clause keeps only
                    // positive results: debits 1500 and credits 1000 give 500 and the row is kept;
                    // 1000 and 1200 give -200 and the row is dropped. Clients without a row get a
                    // NULL NBAL through the outer join on cAccountcode.
                    lcQry.AppendFormat(" (Select TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.cAccountcode,SUM(TBLCDSLLEDGER.Nledgerdebitamt - TBLCDSLLEDGER.Nledgercreditamt) as nbal      ");
                    lcQry.AppendFormat(" From TBLCDSLLEDGER where TBLCDSLLEDGER.nfirmnumber={0} ", vnFirmnumber);
                    lcQry.AppendFormat("  And TBLCDSLLEDGER.Dledgerdate <= To_Date('{0:dd/MM/yyyy}','dd/mm/yyyy') ", vLedgerDate);
                    lcQry.AppendFormat("  And TBLCDSLLEDGER.Cfinancialyear = '{0}' group by TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.cAccountcode   ", EscapeSqlText(vcFinancialyear));
                    lcQry.AppendFormat(" having SUM(TBLCDSLLEDGER.Nledgerdebitamt - TBLCDSLLEDGER.Nledgercreditamt)>0)  tbltempled ");
                }
                else
                {
                    // Without ledger mode, a one-row dual subquery keeps the same alias and
                    // columns. Its cAccountcode is a single blank, so the outer join leaves NBAL
                    // NULL for any client whose boid is not that blank.
                    lcQry.AppendFormat(" (Select {0} as nfirmnumber,' ' as cAccountcode,0 as nbal  from dual  )  tbltempled ", vnFirmnumber);
                }

                // Excludes master rows whose internal reference number equals the boid.
                lcQry.AppendFormat("where TBLCDSLCLMAST.cdpinternalreferenceno != TBLCDSLCLMAST.cclientboid ");
                lcQry.AppendFormat("and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode    ");
                lcQry.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber    ");
                lcQry.AppendFormat("and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode    ");
                lcQry.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber    ");
                lcQry.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                // Holder, details, back-office, POA and ledger joins are outer joins. The status,
                // sub-status, product, category-less and DP-status joins below are inner joins, so
                // a client lacking any of those lookups is dropped. The equality on
                // TBLCDSLCLDETAILS.nfirmnumber also drops clients with no details row.
                lcQry.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber (+) ");
                lcQry.AppendFormat("and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid (+) ");
                lcQry.AppendFormat("and TBLCDSLCLDETAILS.ncustomercategorycode = TBLCDSLCUSTCATEGORY.ncustomercategorycode (+) ");
                lcQry.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber (+) ");
                lcQry.AppendFormat("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid (+) ");
                lcQry.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber (+) ");
                lcQry.AppendFormat("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid (+) ");
                lcQry.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLIENTPOA.nfirmnumber (+) ");
                lcQry.AppendFormat("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLIENTPOA.cclientboid (+) ");
                lcQry.AppendFormat("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode ");
                lcQry.AppendFormat("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode ");
                lcQry.AppendFormat("and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode ");
                lcQry.AppendFormat("and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");

                lcQry.AppendFormat(" and  TBLCDSLCUSTSUBSTATUS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                lcQry.AppendFormat(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");

                lcQry.AppendFormat("and TBLCDSLCLDETAILS.nfirmnumber = {0} ", vnFirmnumber);

                lcQry.AppendFormat(" and  TBLCDSLCLMAST.nfirmnumber = tbltempled.nfirmnumber(+) ");
                lcQry.AppendFormat(" and  TBLCDSLCLMAST.cclientboid = tbltempled.cAccountcode(+) ");


                if (vFormName == "havingTransactionHolding")
                {
                    // Requires a BO-date row for the client inside the transaction period.
                    // lcQrytranDateCondition is appended inside the same EXISTS and is empty for
                    // this form.
                    lcQry.AppendFormat(" and  exists (select 'X' from TBLCDSLBODATESNEW,TBLCDSLCLDETAILS where TBLCDSLBODATESNEW.nfirmnumber= " + vnFirmnumber.ToString());
                    lcQry.AppendFormat(" and TBLCDSLBODATESNEW.dholdingdate >= TO_DATE('{0}', 'dd/MM/yyyy')   ", vFromTranDate.ToString("dd/MM/yyyy"));
                    lcQry.AppendFormat(" and TBLCDSLBODATESNEW.dholdingdate <= TO_DATE('{0}', 'dd/MM/yyyy')   ", vToTranDate.ToString("dd/MM/yyyy"));
                    lcQry.AppendFormat(" and TBLCDSLBODATESNEW.cclientboid=TBLCDSLCLMAST.cclientboid  ");
                    lcQry.AppendFormat(" and TBLCDSLBODATESNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber  ");
                    lcQry.AppendFormat(" and TBLCDSLBODATESNEW.cclientboid=TBLCDSLCLDETAILS.cclientboid  ");
                    lcQry.AppendFormat(" and TBLCDSLBODATESNEW.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber " + lcQrytranDateCondition + " ) ");


                    if (!IsIncludeEasiest)
                    {
                        // When Easiest clients are not included, clients with the Easiest facility
                        // or with the transaction statement omitted are excluded. The same text is
                        // kept in lcQueryFullEasiestCondition so the transaction builder applies
                        // the identical rule.
                        lcQueryFullEasiestCondition = " And  (TBLCDSLCLBACKOFFDETAILS.CEASIESTFACILITY ='N' and TBLCDSLCLBACKOFFDETAILS.COMITTRANSACTIONSTATEMENT='N' )  ";
                        lcQry.AppendFormat(" And  (TBLCDSLCLBACKOFFDETAILS.CEASIESTFACILITY ='N' and TBLCDSLCLBACKOFFDETAILS.COMITTRANSACTIONSTATEMENT='N' )  ");
                    }

                }

                if (vFormName == "havingSpcPeriodTranHolding")
                {

                    // Requires a holding-date row on vHoldDate. Unless Easiest is included, the
                    // Easiest / omit-holding-statement exclusion is also saved in
                    // lcQueryHoldEasiestCondition for the holding builder.
                    lcQry.AppendFormat("  and exists (select 'X' from TBLCDSLCLHOLDINGDATESNEW where TBLCDSLCLHOLDINGDATESNEW.cclientboid=TBLCDSLCLMAST.cclientboid and ");
                    lcQry.AppendFormat(" TBLCDSLCLHOLDINGDATESNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCLHOLDINGDATESNEW.dholdingdate = to_date('{0}','dd/mm/yyyy') ) ", vHoldDate.ToString("dd/MM/yyyy"));


                    if (!IsIncludeEasiest)
                    {
                        lcQueryHoldEasiestCondition = " And  (TBLCDSLCLBACKOFFDETAILS.CEASIESTFACILITY ='N' and TBLCDSLCLBACKOFFDETAILS.comitboholdingstatement='N' )  ";
                        lcQry.AppendFormat(" And  (TBLCDSLCLBACKOFFDETAILS.CEASIESTFACILITY ='N' and TBLCDSLCLBACKOFFDETAILS.comitboholdingstatement='N' )  ");
                    }
                }

                if (vFormName == "PanWiseTranHolding")
                {
                    // For the PAN form with a non-blank PAN, IsPanHold true requires a holding on
                    // vHoldDate. IsPanHold false requires a BO date inside the transaction period.
                    // Each subquery re-checks the trimmed PAN through its own TBLCDSLCLDETAILS
                    // alias.
                    if ((IsPanHold == true) && (!String.IsNullOrWhiteSpace(vPanId)))
                    {
                        lcQry.AppendFormat("  and exists (select 'X' from TBLCDSLCLHOLDINGDATESNEW,TBLCDSLCLDETAILS where TBLCDSLCLHOLDINGDATESNEW.cclientboid=TBLCDSLCLMAST.cclientboid ");
                        lcQry.AppendFormat(" and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCLHOLDINGDATESNEW.dholdingdate = to_date('{0}','dd/mm/yyyy')   ", vHoldDate.ToString("dd/MM/yyyy"));
                        lcQry.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                        lcQry.AppendFormat(" and trim(TBLCDSLCLDETAILS.citpannumber) = '{0}' ) ", EscapeSqlText(vPanId));
                    }
                    if ((IsPanHold == false) && (!String.IsNullOrWhiteSpace(vPanId)))
                    {
                        lcQry.AppendFormat(" and exists (select 'X' from TBLCDSLBODATESNEW,TBLCDSLCLDETAILS where TBLCDSLBODATESNEW.cclientboid=TBLCDSLCLMAST.cclientboid  ");
                        lcQry.AppendFormat(" and TBLCDSLBODATESNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber  ");
                        lcQry.AppendFormat(" and TBLCDSLBODATESNEW.dholdingdate >= TO_DATE('{0}', 'dd/MM/yyyy')   ", vFromTranDate.ToString("dd/MM/yyyy"));
                        lcQry.AppendFormat(" and TBLCDSLBODATESNEW.dholdingdate <= TO_DATE('{0}', 'dd/MM/yyyy')   ", vToTranDate.ToString("dd/MM/yyyy"));
                        lcQry.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                        lcQry.AppendFormat(" and trim(TBLCDSLCLDETAILS.citpannumber) = '{0}' ) ", EscapeSqlText(vPanId));
                    }
                }

                // The shared filters follow the form-specific clauses. lcQryHlDateCondition is
                // non-empty only for the closed-account form without vIsNoHoldTran.
                if (!string.IsNullOrWhiteSpace(lcCondition))
                {
                    lcQry.AppendFormat("{0}", lcCondition);
                }

                if (!string.IsNullOrWhiteSpace(lcQryHlDateCondition))
                {
                    lcQry.AppendFormat("{0}", lcQryHlDateCondition);
                }

                // Every ordering ends with cclientboid as the final tie-breaker. Values 0 and
                // anything outside 0..7 both sort by boid alone. For example, 3 sorts by branch
                // name, then client name, then boid.
                switch (vnSortOrder)
                {
                    case 0:
                        lcQry.AppendFormat(" Order By TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 1:
                        lcQry.AppendFormat(" Order By TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 2:
                        lcQry.AppendFormat(" Order By tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 3:
                        lcQry.AppendFormat(" Order By tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 4:
                        lcQry.AppendFormat(" Order By TBLCDSLCLMAST.cclientpincode,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 5:
                        lcQry.AppendFormat(" Order By TBLCDSLCLMAST.cclientpincode,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 6:
                        lcQry.AppendFormat(" Order By TBLCDSLCLMAST.cclientpincode,tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 7:
                        lcQry.AppendFormat(" Order By TBLCDSLCLMAST.cclientpincode,tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    default:
                        lcQry.AppendFormat(" Order By TBLCDSLCLMAST.cclientboid ");
                        break;
                }

                // The transaction builders are always created, even when the destination skips
                // ClientTranstquery. Their ToString calls later then yield empty text instead of
                // throwing, and TblTran gets an empty query string.
                lcQryDebit = new StringBuilder();
                lcQryCredit = new StringBuilder();
                lcQryTransfer = new StringBuilder();
                lcQryFreezunfreez = new StringBuilder();
                lcQryTran = new StringBuilder();
                bool lbHdwfaTranTable = false;
                // lcQueryHdwfaCondition is a copy of lcCondition, so the two condition arguments
                // carry the same filter text plus the Easiest exclusion.
                lcQueryHdwfaCondition = lcCondition;
                // Transaction SQL is built only for Preview, PDF, Digital and Print. For the PAN
                // form with IsPanHold set and a PAN given, -1 is passed where other calls pass
                // vnFirmnumber. Every other argument is identical between the two calls.
                if ((vcDestination == "Preview") || (vcDestination == "PDF") || (vcDestination == "Digital") || (vcDestination == "Print"))
                {
                    if (((IsPanHold == true) && (!String.IsNullOrWhiteSpace(vPanId))) && (vFormName == "PanWiseTranHolding"))
                    {
                        ClientTranstquery(lcQryDebit, lcQryCredit, lcQryTransfer, lcQryFreezunfreez, lcQryTran, lcQueryHdwfaCondition + lcQueryFullEasiestCondition, lcCondition + lcQueryFullEasiestCondition, lcQueryNearestHoldDate,
                                    -1, vLedgerDate.ToString("dd/MM/yyyy"), vFromTranDate.ToString("dd/MM/yyyy"), vToTranDate.ToString("dd/MM/yyyy"), lbHdwfaTranTable, lcQrytranDateCondition, lcQryHldDateCondition,
                                        vIspermenentaddr, vIsNoHoldTran, lcQryClCloseAcCondition, vcFinancialyear,false,0.00," "," ",vcDestination, "TranNew");
                    }
                    else
                    {
                        ClientTranstquery(lcQryDebit, lcQryCredit, lcQryTransfer, lcQryFreezunfreez, lcQryTran, lcQueryHdwfaCondition + lcQueryFullEasiestCondition, lcCondition + lcQueryFullEasiestCondition, lcQueryNearestHoldDate,
                                     vnFirmnumber, vLedgerDate.ToString("dd/MM/yyyy"), vFromTranDate.ToString("dd/MM/yyyy"), vToTranDate.ToString("dd/MM/yyyy"), lbHdwfaTranTable, lcQrytranDateCondition, lcQryHldDateCondition,
                                         vIspermenentaddr, vIsNoHoldTran, lcQryClCloseAcCondition, vcFinancialyear, false, 0.00, " ", " ", vcDestination, "TranNew");

                    }
                }

                lcQryHld = new StringBuilder();
                lcQryHldFreez = new StringBuilder();
                bool lbHdwfaTable = false;
                // vIsNoHolding has already been set false for this form; the holding builder
                // receives that value.
                if (vFormName == "havingSpcPeriodTranHolding")
                {
                    vIsNoHolding = false;
                }

                // Reads the firm's cgetfacevalue and cGetlastclrate settings for the holding
                // builder. dt.Rows[0] throws if the firm has no TBLCDSLPARAMETER row, and the
                // catch block rethrows that exception.
                string lcValueQry = string.Format("select TBLCDSLPARAMETER.cgetfacevalue,TBLCDSLPARAMETER.cGetlastclrate from TBLCDSLPARAMETER where nfirmnumber= {0} ", vnFirmnumber);
                DataTable dt = new DataTable();
                dt = ExecuteDataTable(lcValueQry.ToString());
                string lcGetFaceValue = dt.Rows[0]["cgetfacevalue"].ToString();
                string lcGetLastCRate = dt.Rows[0]["cGetlastclrate"].ToString();

                // For the PAN form with IsPanHold false and a PAN given, the holding builder
                // receives -1 in place of vnFirmnumber. The holding query always uses lcCondition
                // plus the holding-statement Easiest exclusion and orders by cclientboid.
                if ((IsPanHold == false) && (!String.IsNullOrWhiteSpace(vPanId)) && (vFormName == "PanWiseTranHolding"))
                {
                    Clientholdingquery(lcQryHld, lcQryHldFreez,vIsShowVal, lcQueryNearestHoldDate,
                                     -1,  vMarketdate.Date.ToString("dd/MM/yyyy"), vHoldDate.Date.ToString("dd/MM/yyyy"), vnExchId, vcDestination, lbHdwfaTable, vIsNoHolding, vIspermenentaddr,
                                      lcCondition + lcQueryHoldEasiestCondition, " Order By cclientboid ", "HoldingNew", vcFinancialyear, vHoldDate.Date.ToString("dd/MM/yyyy"), 
                                      false," "," ",false,0.00," "," ", lcGetFaceValue, lcGetLastCRate);
                }
                else
                {
                    Clientholdingquery(lcQryHld, lcQryHldFreez, vIsShowVal, lcQueryNearestHoldDate,
                                      vnFirmnumber, vMarketdate.Date.ToString("dd/MM/yyyy"), vHoldDate.Date.ToString("dd/MM/yyyy"), vnExchId, vcDestination, lbHdwfaTable, vIsNoHolding, vIspermenentaddr,
                                       lcCondition + lcQueryHoldEasiestCondition, " Order By cclientboid ", "HoldingNew", vcFinancialyear, vHoldDate.Date.ToString("dd/MM/yyyy"),
                                       false, " ", " ", false, 0.00, " ", " ", lcGetFaceValue, lcGetLastCRate);
                }

                if (vFormName == "AccountClosedTranHolding")
                {
                    // The closed-account letter queries get their own filter built from the same
                    // inputs. It does not include the generic client-status filter, the PAN filter
                    // or the branch-login subquery. Branch login is passed instead to
                    // GetClosongACDataForLetter as "Y"/"N" together with vUsername.
                    string lcConditionClAc = string.Empty;
                    if (!String.IsNullOrWhiteSpace(vcBranchcode))
                    {
                        lcConditionClAc += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeSqlText(vcBranchcode));
                    }
                    if (!String.IsNullOrWhiteSpace(vcGroupcode))
                    {
                        lcConditionClAc += string.Format(" And TBLCDSLCLMAST.cgroupcode = '{0}' ", EscapeSqlText(vcGroupcode));
                    }
                    if (!String.IsNullOrWhiteSpace(vcFamilyFrom) & !String.IsNullOrWhiteSpace(vcFamilyTo))
                    {
                        lcConditionClAc += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeSqlText(vcFamilyFrom));
                        lcConditionClAc += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeSqlText(vcFamilyTo));
                    }
                    if (!String.IsNullOrWhiteSpace(vcClientNameFrom) & !String.IsNullOrWhiteSpace(vcClientNameTo) & vIsAlpha)
                    {
                        lcConditionClAc += string.Format(" And (TBLCDSLCLMAST.cClientname >= '{0}' ", EscapeSqlText(vcClientNameFrom));
                        lcConditionClAc += string.Format(" And TBLCDSLCLMAST.cClientname <= '{0}' )", EscapeSqlText(vcClientNameTo));
                    }
                    if (!String.IsNullOrWhiteSpace(vcClientCodeFrom) & !String.IsNullOrWhiteSpace(vcClientCodeTo) & vIsCode)
                    {
                        lcConditionClAc += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlText(vcClientCodeFrom));
                        lcConditionClAc += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlText(vcClientCodeTo));
                    }
                    if (!String.IsNullOrWhiteSpace(vClientUds) & vIsNone)
                    {
                        lcConditionClAc += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildSqlTextList(vClientUds));
                    }
                    if (vIspermenentaddr)
                    {
                        lcConditionClAc += " and  (nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>' ' and nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,' '))";
                    }
                    if ((vIsExcludeDigital) && (!vIsDigital))
                    {
                        lcConditionClAc += " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'N' ";
                    }
                    if ((vIsDigital) && (!(vIsExcludeDigital)))
                    {
                        lcConditionClAc += " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'Y' ";
                    }
                    // Same closing-date and closure/opening-date conditions as for lcCondition
                    // above, including the parenthesis layout that keeps the opening-date OR
                    // inside the outer group.
                    if (vclientstatus == "C")
                    {
                        lcConditionClAc += string.Format(" and (TBLCDSLCLDETAILS.daccountclosingdate >=  to_date('{0}','dd/mm/yyyy') and TBLCDSLCLDETAILS.daccountclosingdate <= to_date('{1}', 'dd/mm/yyyy'))  and TBLCDSLCLMAST.cclientstatus = 'C' ",
                                                         vAcCloseFromDate.ToString("dd/MM/yyyy"), vAcCloseToDate.ToString("dd/MM/yyyy") 
                                                         );
                    }
                    if (vclientstatus == "X")
                    {
                        lcConditionClAc += string.Format(" and TBLCDSLCLMAST.cclientstatus='X' ");
                        lcConditionClAc += string.Format(" and (exists (select 'x' from tblcdslclboclosure where TBLCDSLCLMAST.nfirmnumber=tblcdslclboclosure.nfirmnumber ");
                        lcConditionClAc += string.Format(" and TBLCDSLCLMAST.cclientboid=tblcdslclboclosure.cclientboid ");
                        lcConditionClAc += string.Format(" and (tblcdslclboclosure.drequestedclosuredate >=  to_date('{0}','dd/mm/yyyy') and tblcdslclboclosure.drequestedclosuredate <= to_date('{1}', 'dd/mm/yyyy'))   ",
                                        vAcCloseFromDate.ToString("dd/MM/yyyy"), vAcCloseToDate.ToString("dd/MM/yyyy") );
                        lcConditionClAc += string.Format(" ) ");
                        lcConditionClAc += string.Format(" or (( TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", vAcCloseFromDate.ToString("dd/MM/yyyy"));
                        lcConditionClAc += string.Format(" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy')))) ", vAcCloseToDate.ToString("dd/MM/yyyy"));
                    }

                    // These three builders exist only for the closed-account form, which is why
                    // they are read only inside the vFormName checks below.
                    lcQryClCloseAc = new StringBuilder();
                    lcQryClCloseAuthoSign = new StringBuilder();
                    lcQrySign = new StringBuilder();
                    GetClosongACDataForLetter(lcQryClCloseAc, lcQryClCloseAuthoSign, lcQrySign, vnFirmnumber, lcConditionClAc, vIsbranchlogin ? "Y" : "N", vUsername, vcFinancialyear);

                }

                // Note texts for the firm: ncode 1 feeds the holding note table and ncode 2 the
                // transaction note table.
                lcQueryNote = "select tblcdslnotes.nfirmnumber  as nfirmnumber,tblcdslnotes.ncode,tblcdslnotes.cnotes1,tblcdslnotes.cnotes2,tblcdslnotes.cnotes3,tblcdslnotes.cnotes4,tblcdslnotes.cnotes5,tblcdslnotes.cnotes6 from tblcdslnotes where ncode=1 and nfirmnumber=" + vnFirmnumber;
                lcQueryNoteTran = "select tblcdslnotes.nfirmnumber  as nfirmnumber,tblcdslnotes.ncode,tblcdslnotes.cnotes1,tblcdslnotes.cnotes2,tblcdslnotes.cnotes3,tblcdslnotes.cnotes4,tblcdslnotes.cnotes5,tblcdslnotes.cnotes6 from tblcdslnotes where ncode=2 and nfirmnumber=" + vnFirmnumber;

                StringBuilder lcQryClientList = new StringBuilder();
                // With vIsClientList, TblClientList reuses the main query builder itself, so it
                // returns the same rows as TblMain. Otherwise it returns a single placeholder row
                // from dual with blank values.
                if (vIsClientList)
                {
                    lcQryClientList = lcQry;
                }
                else
                {
                    lcQryClientList.AppendFormat("select 0 as nfirmnumber, ' ' as cclientboid,' ' as cbranchname,' ' as cfamilyname, ");
                    lcQryClientList.AppendFormat("' ' as cfamilycode, ' ' as cclientname, ' ' as cbranchcode,");
                    lcQryClientList.AppendFormat("' ' as cemailaddress, ' ' as cclientaddress1,");
                    lcQryClientList.AppendFormat("' ' as cclientaddress2, ' ' as cclientaddress3,");
                    lcQryClientList.AppendFormat("' ' as cldclientcode,' ' as cclientcitypin,' ' as cclientstatecountry,");
                    lcQryClientList.AppendFormat("' ' as cclientphonefaxno, ' ' as cclientshname, ' ' as cclientthname,");
                    lcQryClientList.AppendFormat("' ' as ccustomerstatus, ' ' as ccustomersubstatus, ' '  AS cdpstatusdescription,'N' as cclientpoa,' ' as cguardianname ,' ' as ccustomercategory  from dual ");
                }

                // Each entry pairs a SQL text with the table name it is given in the batch. The
                // main, transaction, holding, two note and client-list entries are always added,
                // in that order, and the closed-account form adds three more.
                List<lcQueryList> lcQueryLst = new List<lcQueryList>();

                lcQueryList lcQueryListMain = new lcQueryList();
                lcQueryList lcQueryListTran = new lcQueryList();
                lcQueryList lcQueryListHold = new lcQueryList();
                lcQueryList lcQueryListNote = new lcQueryList();
                lcQueryList lcQueryListNoteTran = new lcQueryList();
                lcQueryList lcQueryListclsoac = new lcQueryList();
                lcQueryList lcQueryListclClosAuthoSign = new lcQueryList();
                lcQueryList lcQueryTranEasiest = new lcQueryList();
                lcQueryList lcQueryListMSign = new lcQueryList();

                lcQueryListMain.lcQuery = lcQry.ToString();
                lcQueryListMain.lcTableName = "TblMain";

                // The transaction and holding results are each a concatenation of the builder
                // texts in a fixed order.
                lcQueryListTran.lcQuery = lcQryDebit.ToString() + lcQryCredit.ToString() + lcQryTransfer.ToString() + lcQryFreezunfreez.ToString() + lcQryTran.ToString();
                lcQueryListTran.lcTableName = "TblTran";

                lcQueryListHold.lcQuery = lcQryHld.ToString() + lcQryHldFreez.ToString();
                lcQueryListHold.lcTableName = "TblHold";

                lcQueryListNote.lcQuery = lcQueryNote;
                lcQueryListNote.lcTableName = "TBLCDSLREPORTNoteHold";

                lcQueryListNoteTran.lcQuery = lcQueryNoteTran;
                lcQueryListNoteTran.lcTableName = "TBLCDSLREPORTNoteTran";


                lcQueryListMSign.lcQuery = lcQryClientList.ToString();
                lcQueryListMSign.lcTableName = "TblClientList";

                if (vFormName == "AccountClosedTranHolding")
                {

                    lcQueryListclsoac.lcQuery = lcQryClCloseAc.ToString();
                    lcQueryListclsoac.lcTableName = "TblClCloseAc";

                    lcQueryListclClosAuthoSign.lcQuery = lcQryClCloseAuthoSign.ToString();
                    lcQueryListclClosAuthoSign.lcTableName = "TblClCloseAuthoSign";

                    lcQueryTranEasiest.lcQuery = lcQrySign.ToString();
                    lcQueryTranEasiest.lcTableName = "TBLCDSLREPORTSign";
                }

                lcQueryLst.Add(lcQueryListMain);
                lcQueryLst.Add(lcQueryListTran);
                lcQueryLst.Add(lcQueryListHold);
                lcQueryLst.Add(lcQueryListNote);
                lcQueryLst.Add(lcQueryListNoteTran);
                lcQueryLst.Add(lcQueryListMSign);
                if (vFormName == "AccountClosedTranHolding")
                {
                    lcQueryLst.Add(lcQueryListclsoac);
                    lcQueryLst.Add(lcQueryListclClosAuthoSign);
                    lcQueryLst.Add(lcQueryTranEasiest);
                }

                // With lbReturnError, the generated SQL is copied into lcErrorMessage before
                // execution, labelled by query number.
                if (lbReturnError == true)
                {
                    lcErrorMessage = "OK" + Environment.NewLine + "Query 1 : " + lcQry.ToString() + Environment.NewLine + "Query 2 : " + lcQryDebit.ToString() + lcQryCredit.ToString() + lcQryTransfer.ToString() + lcQryFreezunfreez.ToString() + lcQryTran.ToString() + Environment.NewLine + "Query 3 : " + lcQryHld.ToString() + lcQryHldFreez.ToString() + Environment.NewLine + "Query 5 : " + lcQryClientList.ToString();
                }

                // Runs every entry in lcQueryLst. An exception here goes to the catch block.
                ExecuteQueryUsingThread(lcQueryLst);

                // On success the message is "OK". With lbReturnError it also carries the main,
                // transaction and holding SQL, but not the client-list query.
                lcErrorMessage = "OK";
                if (lbReturnError == true)
                {
                    lcErrorMessage = "OK" + Environment.NewLine + "Query : " + lcQry.ToString() + Environment.NewLine + lcQryDebit.ToString() + lcQryCredit.ToString() + lcQryTransfer.ToString() + lcQryFreezunfreez.ToString() + lcQryTran.ToString() + Environment.NewLine + lcQryHld.ToString() + lcQryHldFreez.ToString();
                }
                return loDataSet;
            }
            catch (Exception ex)
            {
                // The ref message is set from the stack trace before the rethrow, so the caller
                // has it even though the exception propagates. "throw;" keeps the original stack.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : ";
                }
                throw;
            }
        }

        /// <summary>
        /// Normalises a user-typed client list into a SQL IN list. The input may be wrapped in one
        /// pair of parentheses, and items may be quoted with '' for an embedded quote. Input "
        /// ('12','34', ) " becomes ('12','34'): the outer parentheses are stripped, each item is
        /// trimmed and unquoted, empty items are skipped, and each kept item is re-escaped and
        /// requoted. An input with no items returns (NULL).
        /// </summary>
        private static string BuildSqlTextList(string vcList)
        {
            string lcList = vcList.Trim();
            if (lcList.StartsWith("(") && lcList.EndsWith(")"))
            {
                lcList = lcList.Substring(1, lcList.Length - 2);
            }
            List<string> loItems = new List<string>();
            foreach (string lcPart in lcList.Split(','))
            {
                string lcItem = lcPart.Trim();
                // The length check keeps a lone "'" from being unquoted, since Substring(1, -1)
                // would throw. A doubled quote inside a quoted item is collapsed before escaping,
                // so it is not escaped twice.
                if (lcItem.Length >= 2 && lcItem.StartsWith("'") && lcItem.EndsWith("'"))
                {
                    lcItem = lcItem.Substring(1, lcItem.Length - 2).Replace("''", "'");
                }
                if (lcItem.Length > 0)
                {
                    loItems.Add("'" + EscapeSqlText(lcItem) + "'");
                }
            }
            // An empty list would give "()", which is not a valid IN list, so "(NULL)" is returned
            // instead; it matches no row.
            return loItems.Count == 0 ? "(NULL)" : "(" + string.Join(",", loItems) + ")";
        }

    }
}
