/*
 * Builds Oracle SQL text for the client financial statement and runs it with a second query
 * produced by ClientFinancialStquery. Optional filters first become three fragments: lcWhere1 for
 * client, family, group and account ranges, lcWhere2 for digital status and branch-login limits,
 * and lcWhere3 for the ledger branch. These fragments are spliced into several places: a clmain
 * block of client contact details, and a ledger block of accounts with ledger activity. They are
 * also passed on to ClientFinancialStquery, which fills lcsbSqlQuery1. For six output types both
 * queries go to ExecuteQueryUsingThread as the tables TblAdress and TBLCDSLLEDGER.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        public DataSet GetClientFinancialStReport(int vFirmnumber, DateTime vDFROMDATE, DateTime vDTODATE, string vFinancialyear, bool vIsIncludeGeneralAc, string vBRANCHCODE,
                                                    string vGROUPCODE, string vFROMFAMILYCODE, string vTOFAMILYCODE, string vFROMCLIENTNAME, string vTOCLIENTNAME,
                                                    bool vALPHA, string vFROMCLIENTID, string vTOCLIENTID, bool vCODE, string vUDSClients, bool vNONE,
                                                    bool vExcludeDigital, bool vIncludeDigital, int vSORTORDER, string vREPORTOUTPUTTYPE, string vBranchLogin, string vLoginName, ref string lcErrorMessage, bool lbReturnError = false)
        {
            DataSet tblGetClientFinancialStReport = null;
            string lcWhere1 = string.Empty;
            string lcWhere2 = string.Empty;
            string lcWhere3 = string.Empty;
            StringBuilder lcsbSqlQuery = null;
            StringBuilder lcsbSqlQuery1 = null;
            try
            {
                tblGetClientFinancialStReport = new DataSet();
                lcsbSqlQuery = new StringBuilder();
                lcsbSqlQuery1 = new StringBuilder();

                // lcWhere3 names TBLCDSLLEDGER, so it is appended only in the ledger block, whose
                // FROM lists that table, and never in clmain.
                if (!string.IsNullOrWhiteSpace(vBRANCHCODE))
                {
                    lcWhere3 += string.Format(" and TBLCDSLLEDGER.Cbranchcode = '{0}' ", EscapeSqlLiteral(vBRANCHCODE));
                }

                if (!string.IsNullOrWhiteSpace(vGROUPCODE))
                {
                    lcWhere1 += string.Format(" And TBLCDSLCLMAST.cgroupcode = '{0}' ", EscapeSqlLiteral(vGROUPCODE));
                }

                // Both ends of a range must be non-blank; with only one end given, no family
                // filter is added at all. The bounds are inclusive and compared as text.
                if (!string.IsNullOrWhiteSpace(vFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vTOFAMILYCODE))
                {
                    lcWhere1 += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeSqlLiteral(vFROMFAMILYCODE));
                    lcWhere1 += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeSqlLiteral(vTOFAMILYCODE));
                }

                // The name range is applied only when vALPHA is set. Both sides are trimmed
                // account names, compared as strings, so the order is alphabetical, not numeric.
                if (!string.IsNullOrWhiteSpace(vFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vTOCLIENTNAME) & vALPHA)
                {
                    lcWhere1 += string.Format(" And (trim(TBLCDSLGENERALACCT.caccountname) >= '{0}' ", EscapeSqlLiteral(vFROMCLIENTNAME));
                    lcWhere1 += string.Format(" And trim(TBLCDSLGENERALACCT.caccountname) <= '{0}' )", EscapeSqlLiteral(vTOCLIENTNAME));
                }

                // The account-code range is applied only when vCODE is set; vALPHA and vCODE are
                // independent, so both ranges can apply together.
                if (!string.IsNullOrWhiteSpace(vFROMCLIENTID) & !string.IsNullOrWhiteSpace(vTOCLIENTID) & vCODE)
                {
                    lcWhere1 += string.Format(" And (TBLCDSLGENERALACCT.caccountcode >= '{0}' ", EscapeSqlLiteral(vFROMCLIENTID));
                    lcWhere1 += string.Format(" And TBLCDSLGENERALACCT.caccountcode <= '{0}' )", EscapeSqlLiteral(vTOCLIENTID));
                }

                // The text in vUDSClients is turned into an IN list by BuildSqlTextList, not
                // quoted here.
                if (!string.IsNullOrWhiteSpace(vUDSClients))
                {
                    lcWhere1 += string.Format(" And  TBLCDSLGENERALACCT.caccountcode in {0} ", BuildSqlTextList(vUDSClients));
                }

                // If both digital flags are set, both conditions are appended, and no row can have
                // cDigitalStatus equal to both N and Y.
                if (vExcludeDigital)
                {
                    lcWhere2 += " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'N' ";
                }

                if (vIncludeDigital)
                {
                    lcWhere2 += " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'Y' ";
                }

                // Only the exact text Y turns on branch-login filtering. The IN subquery is opened
                // here and closed by the union appended next, so the two appends must stay
                // together and in this order. Together they give the branches from tblCdslInetuser
                // for the year, firm and operator, plus the sub-branches in TBLCDSLIESUBBRANCH
                // that allow DP login for that operator.
                if (vBranchLogin == "Y")
                {
                    lcWhere2 += string.Format(" and TBLCDSLGENERALACCT.cBranchCode in " +
                                              " (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'  " +
                                              "  ", EscapeSqlLiteral(vFinancialyear), vFirmnumber, EscapeSqlLiteral(vLoginName));

                    lcWhere2 += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0} " +
                                              " and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlLiteral(vLoginName));
                }

                // The statement is a WITH query: clmain holds client details, ledger holds the
                // accounts to report, and the final select joins them.
                lcsbSqlQuery.AppendFormat(" with clmain as ");
                lcsbSqlQuery.AppendFormat(" ( select TBLCDSLGENERALACCT.nfirmnumber,TBLCDSLGENERALACCT.caccountcode as cClientBoId, ");
                lcsbSqlQuery.AppendFormat("  initcap(TBLCDSLCLMAST.cclientname) as cclientname, initcap(tblcdslbrmast.cbranchname) AS cbranchname, ");
                lcsbSqlQuery.AppendFormat("  TBLCDSLCLMAST.cfamilycode AS CFAMILYCODE, TBLCDSLFAMILY.cfamilyname AS CFAMILYname,  ");
                lcsbSqlQuery.AppendFormat("  TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE,  ");
                lcsbSqlQuery.AppendFormat("  (nvl(TBLCDSLCLDETAILS.cclientaddress1,'')) AS cclientaddress1,   ");
                lcsbSqlQuery.AppendFormat("  (nvl(TBLCDSLCLDETAILS.cclientaddress2,'')) AS cclientaddress2,    ");
                lcsbSqlQuery.AppendFormat("  (nvl(TBLCDSLCLDETAILS.cclientaddress3,'')) AS cclientaddress3, nvl(TBLCDSLCLDETAILS.CITPANNUMBER,' ') as cClientItPan,  ");
                // A blank city gives just the Pin part; otherwise the city and a comma come first.
                // For example, city C1 and pin 100 give C1, Pin : 100.
                lcsbSqlQuery.AppendFormat("  decode(trim(nvl(TBLCDSLCLDETAILS.cclientcity,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,' ')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')) AS cclientcityPin,  ");
                lcsbSqlQuery.AppendFormat("  decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,' ')))  AS cclientstatecountry,  ");

                // The combined field orders state, country, city and then pin, and the phone text
                // adds a Fax part only when a fax number exists.
                lcsbSqlQuery.AppendFormat("  decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,' ')))||', '||decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,' ')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' '))  AS cclientstatecountrypin,   " +
                    " decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || " +
                    " decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,''))) as CCLIENTPHONEFAXNO ,   " +
                    " TBLCDSLCLMAST.CLDCLIENTCODE as CLDCLIENTCODE, trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,' '))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,' '))||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,' ')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,' ')))  as cClientShName,  ");
                lcsbSqlQuery.AppendFormat("  trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,' '))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,' '))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,' '))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,' '))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,' '))) as cClientThName, ");

                lcsbSqlQuery.AppendFormat("  TBLCDSLCUSTSTATUS.ccustomerstatus as ccustomerstatus, ");
                lcsbSqlQuery.AppendFormat("  TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cCustomerSubStatus,  ");
                lcsbSqlQuery.AppendFormat("  TBLCDSLDPSTATUS.cdpstatusdescription , ' ' as cguardianname , ");
                lcsbSqlQuery.AppendFormat("  TBLCDSLCUSTCATEGORY.ccustomercategory as ccustomercategory, ");
                // Commas in the e-mail lists become semicolons through translate, and a null list
                // becomes a single space.
                lcsbSqlQuery.AppendFormat("  nvl(translate(TBLCDSLCLDETAILS.CEMAILADDRESS,',',';'),' ') as CEMAILADDRESS, ");
                lcsbSqlQuery.AppendFormat("  nVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC,',',';'),' ') as CEMAILADDRESSCC, ");
                lcsbSqlQuery.AppendFormat("  NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC,',',';'),' ') as CEMAILADDRESSBCC  ");
                lcsbSqlQuery.AppendFormat("  from  TBLCDSLCLMAST,TBLCDSLCLBACKOFFDETAILS,TBLCDSLCLDETAILS,tblcdslbrmast,TBLCDSLFAMILY,TBLCDSLGENERALACCT,TBLCDSLCUSTSTHOLDER,TBLCDSLCUSTSTATUS,  ");
                lcsbSqlQuery.AppendFormat("TBLCDSLCUSTSUBSTATUS, TBLCDSLDPSTATUS, TBLCDSLCUSTPRODUCT,TBLCDSLCUSTCATEGORY ");
                // The (+) marks the optional side of an Oracle outer join. Joins without it, such
                // as those to the branch, family and status tables, are inner joins.
                lcsbSqlQuery.AppendFormat("  where   TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+) and  TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLMAST.cclientboid(+)  and  TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                lcsbSqlQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber  and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber  ");
                lcsbSqlQuery.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                lcsbSqlQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber(+)  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid(+)  ");
                lcsbSqlQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber(+)  ");
                lcsbSqlQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid(+)  ");
                lcsbSqlQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+)  ");
                lcsbSqlQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+)  ");
                lcsbSqlQuery.AppendFormat("  and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode  ");
                lcsbSqlQuery.AppendFormat("  and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode  ");
                lcsbSqlQuery.AppendFormat("  and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode  ");
                lcsbSqlQuery.AppendFormat("  and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno  ");
                lcsbSqlQuery.AppendFormat("  and TBLCDSLCUSTSUBSTATUS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                lcsbSqlQuery.AppendFormat("  and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus  ");
                lcsbSqlQuery.AppendFormat("  and TBLCDSLCLDETAILS.ncustomercategorycode = TBLCDSLCUSTCATEGORY.ncustomercategorycode(+)  ");
                // The firm number is a C# int, so it is written into the text unquoted; the string
                // filters are added after it.
                lcsbSqlQuery.AppendFormat("  and TBLCDSLGENERALACCT.nfirmnumber={0} ", vFirmnumber);
                if (!string.IsNullOrWhiteSpace(lcWhere1))
                {
                    lcsbSqlQuery.AppendFormat("{0}", lcWhere1);
                }
                if (!string.IsNullOrWhiteSpace(lcWhere2))
                {
                    lcsbSqlQuery.AppendFormat("{0}", lcWhere2);
                }
                lcsbSqlQuery.AppendFormat("  ) ,  ");
                lcsbSqlQuery.AppendFormat("  ledger  as  ");
                // The ledger block has two parts joined by UNION ALL. The first takes accounts
                // with ledger entries between the from and to dates, both inclusive, in the given
                // financial year.
                lcsbSqlQuery.AppendFormat("  ( Select distinct TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.caccountcode as cClientBoId ");
                lcsbSqlQuery.AppendFormat("  From TBLCDSLLEDGER,TBLCDSLGENERALACCT,TBLCDSLCLBACKOFFDETAILS,TBLCDSLCLMAST,tblcdslparameter  ");
                lcsbSqlQuery.AppendFormat("  Where dledgerdate>=to_date('{0}','dd/mm/yyyy') ", vDFROMDATE.ToString("dd/MM/yyyy"));
                lcsbSqlQuery.AppendFormat("  and  dledgerdate<= to_date('{0}','dd/mm/yyyy') ", vDTODATE.ToString("dd/MM/yyyy"));
                lcsbSqlQuery.AppendFormat("  and  TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode ");
                lcsbSqlQuery.AppendFormat("  and  TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber and  ");
                // A DP account (cdpaccount Y) qualifies only when its trimmed code is 16
                // characters long and it passes lcWhere2. When general accounts are included,
                // accounts marked N, R or D also qualify, and lcWhere2 does not apply to them
                // because it sits inside the Y branch.
                if (vIsIncludeGeneralAc)
                {
                    lcsbSqlQuery.AppendFormat("   ((TBLCDSLGENERALACCT.cdpaccount = 'Y' and length(trim(TBLCDSLGENERALACCT.caccountcode)) = 16 {0} ) or TBLCDSLGENERALACCT.cdpaccount in ('N', 'R','D')) and ", lcWhere2);
                }
                else
                {
                    lcsbSqlQuery.AppendFormat("    ((TBLCDSLGENERALACCT.cdpaccount = 'Y' and length(trim(TBLCDSLGENERALACCT.caccountcode)) = 16 {0} ) ) and ", lcWhere2);
                }
                lcsbSqlQuery.AppendFormat("  TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLBACKOFFDETAILS.cclientboid(+) ");
                lcsbSqlQuery.AppendFormat("  and  TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber(+) ");
                lcsbSqlQuery.AppendFormat("  and  TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLMAST.cclientboid(+) ");
                lcsbSqlQuery.AppendFormat("  and  TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+) ");
                lcsbSqlQuery.AppendFormat("  and  TBLCDSLGENERALACCT.nfirmnumber=  {0} ", vFirmnumber);
                lcsbSqlQuery.AppendFormat("  and  TBLCDSLLEDGER.cfinancialyear =  '{0}'  ", EscapeSqlLiteral(vFinancialyear));
                lcsbSqlQuery.AppendFormat("   and TBLCDSLGENERALACCT.nfirmnumber=tblcdslparameter.nfirmnumber  ");
                if (!string.IsNullOrWhiteSpace(lcWhere1))
                {
                    lcsbSqlQuery.AppendFormat("{0}", lcWhere1);
                }
                if (!string.IsNullOrWhiteSpace(lcWhere3))
                {
                    lcsbSqlQuery.AppendFormat("{0}", lcWhere3);
                }
                // The second part takes accounts with entries dated before the from date whose
                // entry code is not 1, plus entries with entry code 1 in the financial year. It
                // repeats the same account-type, firm, year and filter conditions as the first
                // part.
                lcsbSqlQuery.AppendFormat("  union all select  distinct TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.caccountcode as cClientBoId ");
                lcsbSqlQuery.AppendFormat("  FROM TBLCDSLLEDGER,TBLCDSLGENERALACCT,TBLCDSLCLBACKOFFDETAILS,TBLCDSLCLMAST,tblcdslparameter   ");
                lcsbSqlQuery.AppendFormat("  WHERE  ((TBLCDSLLEDGER.DLEDGERDATE<to_date('{0}','dd/mm/yyyy')  and nentrycode<>1 ) or ( nentrycode=1 and TBLCDSLLEDGER.cfinancialyear='{1}' )) ", vDFROMDATE.ToString("dd/MM/yyyy"), EscapeSqlLiteral(vFinancialyear));
                lcsbSqlQuery.AppendFormat("  and  TBLCDSLGENERALACCT.nfirmnumber={0}  and  ", vFirmnumber);
                if (vIsIncludeGeneralAc)
                {
                    lcsbSqlQuery.AppendFormat(" ((TBLCDSLGENERALACCT.cdpaccount = 'Y' and length(trim(TBLCDSLGENERALACCT.caccountcode)) = 16 {0} ) or TBLCDSLGENERALACCT.cdpaccount in ('N', 'R','D')) and ", lcWhere2);
                }
                else
                {
                    lcsbSqlQuery.AppendFormat(" ((TBLCDSLGENERALACCT.cdpaccount = 'Y' and length(trim(TBLCDSLGENERALACCT.caccountcode)) = 16 {0} ) ) and ", lcWhere2);
                }
                lcsbSqlQuery.AppendFormat("  TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLBACKOFFDETAILS.cclientboid(+) ");
                lcsbSqlQuery.AppendFormat("  and  TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber(+) ");
                lcsbSqlQuery.AppendFormat("  and  TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode ");
                lcsbSqlQuery.AppendFormat("  and  TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber ");
                lcsbSqlQuery.AppendFormat("  and  TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLMAST.cclientboid(+) ");
                lcsbSqlQuery.AppendFormat("  and  TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+)  ");
                lcsbSqlQuery.AppendFormat("  and  TBLCDSLLEDGER.cfinancialyear = '{0}'  ", EscapeSqlLiteral(vFinancialyear));
                lcsbSqlQuery.AppendFormat("   and TBLCDSLGENERALACCT.nfirmnumber=tblcdslparameter.nfirmnumber  ");
                if (!string.IsNullOrWhiteSpace(lcWhere1))
                {
                    lcsbSqlQuery.AppendFormat("{0}", lcWhere1);
                }
                if (!string.IsNullOrWhiteSpace(lcWhere3))
                {
                    lcsbSqlQuery.AppendFormat("{0}", lcWhere3);
                }
                // The GROUP BY belongs only to the second select. The ORDER BY sorts the whole
                // union, which can list an account from both parts; the DISTINCT in the final
                // select removes those repeats.
                lcsbSqlQuery.AppendFormat("  group by TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.caccountcode ");
                lcsbSqlQuery.AppendFormat("  Order by cClientBoId  )  ");
                // The ledger side drives the result. An account with no clmain row still appears,
                // and its nvl-wrapped columns come out as a single space. Client and branch name
                // are not wrapped, so they stay null.
                lcsbSqlQuery.AppendFormat("  select distinct ledger.nfirmnumber, ledger.cclientboid, clmain.cclientname, clmain.cbranchname, ");
                lcsbSqlQuery.AppendFormat("  nvl(clmain.cfamilycode, ' ') as cfamilycode, nvl(clmain.cfamilyname, ' ') as cfamilyname, ");
                lcsbSqlQuery.AppendFormat("  nvl(clmain.cbranchcode, ' ') as cbranchcode, nvl(clmain.cclientaddress1, ' ') as cclientaddress1, ");
                lcsbSqlQuery.AppendFormat("  nvl(clmain.cclientaddress2, ' ') as cclientaddress2, ");
                lcsbSqlQuery.AppendFormat("  nvl(clmain.cclientaddress3, ' ') as cclientaddress3, ");
                lcsbSqlQuery.AppendFormat("  nvl(clmain.cclientcitypin, ' ') as cclientcitypin, ");
                lcsbSqlQuery.AppendFormat("  nvl(clmain.cclientstatecountry, ' ') as cclientstatecountry,nvl(clmain.cClientItPan,' ') as cITPanNumber, ");
                lcsbSqlQuery.AppendFormat("  nvl(clmain.cclientstatecountrypin, ' ') as cclientstatecountrypin, ");
                lcsbSqlQuery.AppendFormat("  nvl(clmain.cclientphonefaxno, ' ') as cclientphonefaxno, ");
                lcsbSqlQuery.AppendFormat("  nvl(clmain.cldclientcode, ' ') as cldclientcode, nvl(clmain.cclientshname, ' ') as cclientshname, ");
                lcsbSqlQuery.AppendFormat("  nvl(clmain.cclientthname, ' ') as cclientthname, ");
                lcsbSqlQuery.AppendFormat("  nvl(clmain.ccustomerstatus, ' ') as ccustomerstatus, ");
                lcsbSqlQuery.AppendFormat("  nvl(clmain.ccustomersubstatus, ' ') as ccustomersubstatus, ");
                lcsbSqlQuery.AppendFormat("  nvl(clmain.cdpstatusdescription, ' ') as cdpstatusdescription, ");
                lcsbSqlQuery.AppendFormat("  nvl(clmain.cguardianname, ' ') as cguardianname, ");
                lcsbSqlQuery.AppendFormat("  nvl(clmain.ccustomercategory, ' ') as ccustomercategory, ");
                lcsbSqlQuery.AppendFormat("  nvl(clmain.cemailaddress, ' ') as cemailaddress, ");
                lcsbSqlQuery.AppendFormat("  nvl(clmain.cemailaddresscc, ' ') as cemailaddresscc, ");
                lcsbSqlQuery.AppendFormat("  nvl(clmain.cemailaddressbcc, ' ') as cemailaddressbcc, ");
                lcsbSqlQuery.AppendFormat("  ' ' as cClientPOA ");
                lcsbSqlQuery.AppendFormat("  from clmain, ledger ");
                lcsbSqlQuery.AppendFormat("  where ledger.nfirmnumber = clmain.nfirmnumber(+) ");
                lcsbSqlQuery.AppendFormat("  and ledger.cclientboid = clmain.cclientboid(+) ");

                // Sort order 0 sorts by client name and then client id. Order 1 and any other
                // value sort by client id alone.
                switch (vSORTORDER)
                {
                    case 0:
                        lcsbSqlQuery.AppendFormat(" Order By cclientname,cclientboid ");
                        break;
                    case 1:
                        lcsbSqlQuery.AppendFormat(" Order By cclientboid");
                        break;
                    default:
                        lcsbSqlQuery.AppendFormat(" Order By cclientboid ");
                        break;
                }

                // ClientFinancialStquery fills lcsbSqlQuery1 from the same three fragments, passed
                // in the order lcWhere2, lcWhere1, lcWhere3. It also gets the dates as dd/MM/yyyy
                // text, the year, firm, sort order, the general-account flag, 0, the key
                // FinancialSTNew, the login name and the output type.
                if (vREPORTOUTPUTTYPE == "Preview" || vREPORTOUTPUTTYPE == "Digital" || vREPORTOUTPUTTYPE == "PDF" || vREPORTOUTPUTTYPE == "Email")
                {
                    ClientFinancialStquery(lcsbSqlQuery1, lcWhere2, lcWhere1, lcWhere3, vDFROMDATE.ToString("dd/MM/yyyy"), vDTODATE.ToString("dd/MM/yyyy"),
                                           vFinancialyear, vFirmnumber, vSORTORDER, vIsIncludeGeneralAc, 0, "FinancialSTNew", vLoginName, vREPORTOUTPUTTYPE);
                }
                else
                {
                    ClientFinancialStquery(lcsbSqlQuery1, lcWhere2, lcWhere1, lcWhere3, vDFROMDATE.ToString("dd/MM/yyyy"), vDTODATE.ToString("dd/MM/yyyy"),
                                           vFinancialyear, vFirmnumber, vSORTORDER, vIsIncludeGeneralAc, 0, "FinancialSTNew", vLoginName, vREPORTOUTPUTTYPE);
                }

                // Only these six output types run any query. Any other type skips to the final
                // return and yields the empty local DataSet.
                if (vREPORTOUTPUTTYPE == "Preview" || vREPORTOUTPUTTYPE == "Print" || vREPORTOUTPUTTYPE == "Screen" || vREPORTOUTPUTTYPE == "Digital" || vREPORTOUTPUTTYPE == "PDF" || vREPORTOUTPUTTYPE == "Email")
                {
                    List<lcQueryList> loExecQuery = new List<lcQueryList>();
                    lcQueryList loEQry = default(lcQueryList);
                    lcQueryList loEQry1 = default(lcQueryList);

                    // Print and Screen run the address query built above. Preview, Digital, PDF
                    // and Email run a one-row select from dual in its place, so the TblAdress
                    // entry still carries a query.
                    if (vREPORTOUTPUTTYPE == "Print" || vREPORTOUTPUTTYPE == "Screen")
                    {
                        loEQry.lcQuery = lcsbSqlQuery.ToString();
                    }
                    else
                    {
                        loEQry.lcQuery = "select '1' from dual";
                    }
                    loEQry.lcTableName = "TblAdress";

                    loEQry1.lcQuery = lcsbSqlQuery1.ToString();
                    loEQry1.lcTableName = "TBLCDSLLEDGER";

                    // The address query is added first and the ledger query second.
                    loExecQuery.Add(loEQry);
                    loExecQuery.Add(loEQry1);

                    ExecuteQueryUsingThread(loExecQuery);

                    lcErrorMessage = "OK";

                    if (lbReturnError)
                    {
                        // With lbReturnError set, only the ledger query text from
                        // ClientFinancialStquery is appended after OK; the address query is not.
                        lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + lcsbSqlQuery1.ToString() + System.Environment.NewLine;
                    }

                    // This branch returns loDataSet, the member declared outside this method, not
                    // the local tblGetClientFinancialStReport created at the start.
                    return loDataSet;
                }
            }
            catch (Exception ex)
            {
                // The ref message holds the stack trace even though the exception is rethrown.
                // With lbReturnError the message ends in Query : with no query text after it.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();

                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : ";
                }

                throw;
            }

            // Reached only when the output type is none of the six listed above.
            return tblGetClientFinancialStReport;
        }

    }
}
