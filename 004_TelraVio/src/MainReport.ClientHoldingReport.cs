/*
 * Builds Oracle SQL text for a client holding report from the filter arguments and runs it through
 * the stored procedure dpcdsl.pk_executequeryutils.sp_getclientholdingquery, which returns five
 * cursors loaded into one DataSet. A shared WHERE fragment is built first from the optional
 * filters. It is appended to the client address query and also handed to Clientholdingquery, which
 * receives two empty StringBuilders and the sort clause. The output type decides whether the
 * procedure receives the real address query or a one-row blank placeholder. Only the "HoldingNew"
 * holding name builds and runs anything; any other value returns an empty DataSet.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Data;

namespace TelraVio
{
    public partial class MainReport:ValidateConnection
    {
        /// <summary>
        /// Returns a DataSet whose tables are named TblAdress, TblClientHolding, TBLCDSLLEDGER,
        /// TBLCDSLREPORTNote and TblClientList, but only when vcHoldnm is "HoldingNew" and
        /// vREPORTOUTPUTTYPE is one of Preview, PDF, Digital, Email, Screen or Print. For any other
        /// combination, the DataSet comes back with no tables. On success, lcErrorMessage is set to
        /// "OK" followed by the holding SQL. On failure, it carries the stack trace and the
        /// exception is rethrown.
        /// </summary>
        public DataSet GetClientHoldingReport(int vFirmnumber, DateTime vFROMDATE,DateTime vMARKETDATE,string vBRANCHCODE ,string vGROUPCODE,string vFROMFAMILYCODE,string vTOFAMILYCODE,string vFROMCLIENTNAME,string vTOCLIENTNAME,bool vALPHA,string vFROMCLIENTID,string vTOCLIENTID ,bool vCODE,string vUDSClients, bool vNONE,bool vSHOWVALUATION,bool vShowPledgeHolding, bool vExcludeDigital, bool vIncludeDigital, bool vIsDigitalBounceMail, DateTime? vDigitalBounceMailFromDate, DateTime? vDigitalBounceMailToDate, string vFinancialYear, bool vExcludeEasy, bool vIncludeEasy, bool vExcludePoa, bool vIncludePoa, bool vIsBranchLogin, string vUserName, string vcHoldnm, bool vIsPermanentAddress, bool vIsNoholding, int vSORTORDER, int vEXCHANGEID, string vREPORTOUTPUTTYPE, bool vIsClientList, string vcgetlastclrate, string vcgetfacevalue, bool vIsnewrate, ref string lcErrorMessage,bool lbReturnError=false)
        {
            DataSet dsClientHolding = null;
            DbCommand cmd = null;
            // Collects every optional filter as a chain of " And ..." clauses, so it can be
            // appended after an existing WHERE. It is reused in two places: the client query and
            // the text passed to Clientholdingquery.
            string strwhere = string.Empty;
            // Holds the ORDER BY for the holding query using bare column aliases such as
            // cclientboid, because that query selects from aliased columns rather than from the
            // base tables.
            string strorderby = null;
            StringBuilder strCCQuery = null;
            StringBuilder strholdingQuery = null;
            StringBuilder strholdingQuery2 = null;
            StringBuilder strReportAddQuery = null;
            StringBuilder strBlankAddrQuery = null;
            string stidQuery = string.Empty;
            StringBuilder sreportaddQuery = null;
            string[] cTableName = null;
            string lspankaj = string.Empty;

            try
            {
                DateTime lsStartTime;
                lsStartTime = System.DateTime.Now;
                dsClientHolding = new DataSet();

                // Each text filter is skipped when null, empty or whitespace, so a blank argument
                // means "no restriction" rather than "match blank".
                if(!string.IsNullOrWhiteSpace(vBRANCHCODE))
                {
                    strwhere += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ",EscapeSqlLiteral(vBRANCHCODE));
                }
                if (!string.IsNullOrWhiteSpace(vGROUPCODE))
                {
                    strwhere += string.Format(" And TBLCDSLCLMAST.CGROUPCODE = '{0}' ", EscapeSqlLiteral(vGROUPCODE));
                }
                // Family, name and client-id ranges apply only when both ends are given, and both
                // ends are inclusive string comparisons. For example, "F001" to "F050" keeps codes
                // where "F001" <= code <= "F050" in database collation order. Leaving either end
                // blank drops the range entirely.
                if(!string.IsNullOrWhiteSpace(vFROMFAMILYCODE) && !string.IsNullOrWhiteSpace(vTOFAMILYCODE))
                {
                    strwhere += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ",EscapeSqlLiteral(vFROMFAMILYCODE));
                    strwhere += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )",EscapeSqlLiteral(vTOFAMILYCODE));
                }
                // The name range also needs vALPHA, and it compares trimmed names, so leading or
                // trailing spaces in stored names do not push a client out of range.
                if(!string.IsNullOrWhiteSpace(vFROMCLIENTNAME )&& !string.IsNullOrWhiteSpace(vTOCLIENTNAME) &&  vALPHA)
                {
                    strwhere += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", EscapeSqlLiteral(vFROMCLIENTNAME));
                    strwhere += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", EscapeSqlLiteral(vTOCLIENTNAME));
                }
                // The client-id range applies only when vCODE is true, so the same from/to
                // arguments can be supplied and ignored depending on the selection mode.
                if(!string.IsNullOrWhiteSpace(vFROMCLIENTID )&& !string.IsNullOrWhiteSpace(vTOCLIENTID) && vCODE)
                {
                    strwhere += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlLiteral(vFROMCLIENTID));
                    strwhere += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlLiteral(vTOCLIENTID));
                }
                // BuildSqlTextList turns vUDSClients into the parenthesised list that follows
                // "in", restricting the report to those client ids.
                if(!string.IsNullOrWhiteSpace(vUDSClients) )
                {
                    strwhere += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildSqlTextList(vUDSClients));
                }
                // A "Digital" output type forces cDigitalStatus = 'Y' and ignores both digital
                // flags. For other types the two flags are independent, so setting both adds 'N'
                // and 'Y' conditions together and no client can match.
                if (vREPORTOUTPUTTYPE == "Digital")
                {
                    strwhere += " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'Y' ";
                }
                else
                {
                    if (vExcludeDigital)
                    {
                        strwhere += " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'N' ";
                    }

                    if (vIncludeDigital)
                    {
                        strwhere += " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'Y' ";
                    }
                }
                // lspankaj is a single space on every path and is later placed into the FROM list
                // and passed to Clientholdingquery, so it adds nothing to the SQL text.
                lspankaj = " ";
                // The bounce-mail filter needs the flag and both dates. It keeps clients that have
                // a CL-Holding entry in TBLCDSLDIGITALREPORTS for the financial year, with nstatus
                // other than 2 and an email send date (time truncated) inside the inclusive range.
                // The dates are formatted dd/MM/yyyy to match the 'dd/mm/yyyy' mask in to_date.
                if (vIsDigitalBounceMail && vDigitalBounceMailFromDate.HasValue && vDigitalBounceMailToDate.HasValue)
                {
                    strwhere += string.Format(" AND  exists (select 'x' from TBLCDSLDIGITALREPORTS where  (trunc(TBLCDSLDIGITALREPORTS.DEMAILSENDDATE)>=to_date('{0}','dd/mm/yyyy')  and trunc(TBLCDSLDIGITALREPORTS.DEMAILSENDDATE)<=to_date('{1}','dd/mm/yyyy')) and TBLCDSLDIGITALREPORTS.cfinancialyear='{2}' and TBLCDSLDIGITALREPORTS.nstatus<>2 and  TBLCDSLDIGITALREPORTS.CFILETYPE='CL-Holding' and TBLCDSLCLMAST.cclientboid=TBLCDSLDIGITALREPORTS.CCLIENTCODE  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLDIGITALREPORTS.nfirmnumber  ) ", string.Format("{0:dd/MM/yyyy}", vDigitalBounceMailFromDate), string.Format("{0:dd/MM/yyyy}", vDigitalBounceMailToDate), EscapeSqlLiteral(vFinancialYear));
                    lspankaj = " ";
                }
                // Excluding "easy" clients needs both cEasiFacility and cOmitBoHoldingStatement to
                // be 'N'. Including needs either one to be 'Y', so the two conditions are exact
                // complements only when both columns hold Y or N.
                if (vExcludeEasy)
                {
                    strwhere += " And  (TBLCDSLCLBACKOFFDETAILS.cEasiFacility='N' and TBLCDSLCLBACKOFFDETAILS.cOmitBoHoldingStatement='N' ) ";
                }

                if (vIncludeEasy)
                {
                    strwhere += " And  (TBLCDSLCLBACKOFFDETAILS.cEasiFacility = 'Y' or TBLCDSLCLBACKOFFDETAILS.cOmitBoHoldingStatement = 'Y') ";
                }
                // tbltemp is outer-joined, so cClientPOA can be null. The exclude filter wraps it
                // in nvl to treat a missing row as 'N', while the include filter needs an explicit
                // 'Y'.
                if (vExcludePoa)
                {
                    strwhere += " and nvl(tbltemp.cClientPOA,'N') = 'N' ";
                }
                if (vIncludePoa)
                {
                    strwhere += " and tbltemp.cClientPOA = 'Y' ";
                }
                // For branch logins, the client's branch must appear in the union of the
                // operator's branches in tblCdslInetuser for this firm and financial year, and the
                // sub-branches in TBLCDSLIESUBBRANCH where Callowdplogin is 'Y'. The opening
                // parenthesis here is closed by the next line.
                if (vIsBranchLogin)
                {
                    strwhere += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialYear), vFirmnumber, EscapeSqlLiteral(vUserName));
                    strwhere += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, EscapeSqlLiteral(vUserName));

                }
                // Always added: clients listed in TBLCDSLCLMASTHide for this user and firm are
                // removed from every output.
                strwhere += string.Format(" and not exists (select 'x' from TBLCDSLCLMASTHide where TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLMASTHide.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLMASTHide.cclientboid and  TBLCDSLCLMASTHide.Cuser = '{0}' ) ", EscapeSqlLiteral(vUserName));

                strCCQuery = new StringBuilder();
                strReportAddQuery = new StringBuilder();
                sreportaddQuery = new StringBuilder();

                // Every query build and database call happens inside this branch. Any other
                // vcHoldnm leaves the DataSet empty and lcErrorMessage untouched.
                if (vcHoldnm == "HoldingNew")
                {
                    //////New holding query for holding
                    strCCQuery.AppendLine("select ");
                    strCCQuery.AppendLine("TBLCDSLCLMAST.NFIRMNUMBER AS NFIRMNUMBER,TBLCDSLCLMAST.cclientboid as cclientboid, initcap(tblcdslbrmast.cbranchname) AS cbranchname, ");
                    strCCQuery.AppendLine("TBLCDSLCLMAST.cfamilycode AS CFAMILYCODE,initcap(TBLCDSLFAMILY.cfamilyname) AS CFAMILYNAME, initcap(TBLCDSLCLMAST.cclientname) AS CCLIENTNAME,TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE, ");

                    if (vIsPermanentAddress)
                    {
                        strCCQuery.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',(nvl(TBLCDSLCLDETAILS.cclientaddress1,'')),(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,'')) ) AS cclientaddress1, ");
                        strCCQuery.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',(nvl(TBLCDSLCLDETAILS.cclientaddress2,'')),(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS2,'')) ) AS cclientaddress2, ");
                        strCCQuery.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',(nvl(TBLCDSLCLDETAILS.cclientaddress3,'')),(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS3,'')) ) AS cclientaddress3, ");
                        strCCQuery.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,'')), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,''),'','', trim((nvl(TBLCDSLCLDETAILS.CPclientcity,''))) ||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.CPclientpincode,''))) AS cclientcityPin, ");
                        strCCQuery.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,''))) , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',trim((nvl(TBLCDSLCLDETAILS.CPclientstate,'')))||', ')||trim((nvl(TBLCDSLCLDETAILS.CPclientcountry,' ')))) AS cclientstatecountry, ");
                        // cclientstatecountrypin joins the state/country text and the city/pin
                        // text with ", ". For example, state S, country C, city T and pin P give
                        // "S, C, T, Pin : P".
                        strCCQuery.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,''))) , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',trim((nvl(TBLCDSLCLDETAILS.CPclientstate,'')))||', ')||trim((nvl(TBLCDSLCLDETAILS.CPclientcountry,' '))))||', '||decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,' '),' ',' ', trim((nvl(TBLCDSLCLDETAILS.CPclientcity,' '))) ||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.CPclientpincode,' '))) AS cclientstatecountrypin, ");
                        // Telephone is only shown for the correspondence branch. When a permanent
                        // address exists, the column carries only the permanent fax text, or
                        // nothing.
                        strCCQuery.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,' '))) ,   decode(trim(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,' ')))) as CCLIENTPHONEFAXNO , ");
                    }
                    else
                    {
                        // Without the permanent-address option, only correspondence fields are
                        // used, with nvl to '' so null lines stay null rather than becoming
                        // spaces.
                        strCCQuery.AppendLine("(nvl(TBLCDSLCLDETAILS.cclientaddress1,'')) AS cclientaddress1, ");
                        strCCQuery.AppendLine("(nvl(TBLCDSLCLDETAILS.cclientaddress2,'')) AS cclientaddress2, ");
                        strCCQuery.AppendLine("(nvl(TBLCDSLCLDETAILS.cclientaddress3,'')) AS cclientaddress3, ");
                        strCCQuery.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.cclientcity,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,' ')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')) AS cclientcityPin, ");
                        strCCQuery.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,' ')))  AS cclientstatecountry, ");
                        strCCQuery.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,' ')))||', '||decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,' ')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' '))  AS cclientstatecountrypin, ");
                        strCCQuery.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,''))) as CCLIENTPHONEFAXNO , ");
                    }
                    strCCQuery.AppendLine("TBLCDSLCLMAST.CLDCLIENTCODE as CLDCLIENTCODE, ");
                    // The second and third holder names are built from suffix, title, first,
                    // middle and last name joined by single spaces and trimmed, so missing parts
                    // do not leave leading or trailing spaces, though inner gaps can remain.
                    strCCQuery.AppendLine("trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,' '))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,' '))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,''))||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,' ')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,' ')))  as cClientShName,");
                    strCCQuery.AppendLine("trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,' '))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,' '))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,' '))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,' '))) as cClientThName, ");
                    strCCQuery.AppendLine("TBLCDSLCUSTSTATUS.ccustomerstatus as ccustomerstatus, ");
                    strCCQuery.AppendLine("TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cCustomerSubStatus, ");
                    strCCQuery.AppendLine("TBLCDSLDPSTATUS.cdpstatusdescription , ");
                    // cguardianname is always a single space here, and the blank placeholder rows
                    // use the same column name, so both shapes expose it.
                    strCCQuery.AppendLine(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA ,' ' as cguardianname , TBLCDSLCUSTCATEGORY.ccustomercategory  as ccustomercategory,  ");
                    // Email lists have commas translated to semicolons, and a null address becomes
                    // a single space.
                    strCCQuery.AppendLine(" nvl(translate(TBLCDSLCLDETAILS.CEMAILADDRESS,',',';'),' ') as CEMAILADDRESS,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC,',',';'),' ') as CEMAILADDRESSCC,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC,',',';'),' ') as CEMAILADDRESSBCC   ");
                    // AppendFormat adds no line break, so the FROM list continues on the next
                    // appended line. The trailing comma there is required.
                    strCCQuery.AppendFormat("from TBLCDSLCLMAST, tblcdslbrmast, TBLCDSLCLBACKOFFDETAILS, TBLCDSLCLDETAILS,{0}  TBLCDSLCLIENTPOA, TBLCDSLCUSTSTHOLDER,TBLCDSLFAMILY, TBLCDSLCUSTSTATUS,", lspankaj);
                    strCCQuery.AppendLine("TBLCDSLCUSTSUBSTATUS, TBLCDSLDPSTATUS, TBLCDSLCUSTPRODUCT,TBLCDSLCUSTCATEGORY,   ");
                    // tbltemp gives one row per firm and client. max(decode(...)) is 'Y' when an
                    // outer-joined TBLCDSLBOPOAHOLDER row exists for holder 1 with Cpoastatus 'N',
                    // and 'N' otherwise.
                    strCCQuery.AppendLine(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,max(decode(TBLCDSLBOPOAHOLDER.cclientboid,null,'N','Y')) as cClientPOA ");
                    strCCQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLBOPOAHOLDER,TBLCDSLCOMPANY");
                    strCCQuery.AppendLine(" where TBLCDSLCLMAST.cclientboid=TBLCDSLBOPOAHOLDER.cclientboid(+)");
                    strCCQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOPOAHOLDER.nfirmnumber(+)");
                    // With vFirmnumber 0 or negative, the tbltemp subquery covers all firms. The
                    // outer query still filters TBLCDSLCLDETAILS.nfirmnumber = vFirmnumber, so
                    // with 0 only firm 0 rows can appear.
                    if (vFirmnumber > 0)
                    {
                        strCCQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                    }

                    strCCQuery.AppendLine(" and TBLCDSLBOPOAHOLDER.nholder(+)=1 and TBLCDSLBOPOAHOLDER.Cpoastatus(+)='N' ");
                    strCCQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");
                    strCCQuery.AppendLine(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid) tbltemp  ");

                    // Drops clients whose internal reference number equals their client id.
                    strCCQuery.AppendLine("where TBLCDSLCLMAST.cdpinternalreferenceno != TBLCDSLCLMAST.cclientboid ");
                    strCCQuery.AppendLine("and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode    ");
                    strCCQuery.AppendLine("and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber   ");
                    strCCQuery.AppendLine("and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode    ");
                    strCCQuery.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber    ");
                    strCCQuery.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                    strCCQuery.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber (+) ");
                    strCCQuery.AppendLine("and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid (+) ");
                    strCCQuery.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber (+) ");
                    strCCQuery.AppendLine("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid (+) ");
                    strCCQuery.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber (+) ");
                    strCCQuery.AppendLine("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid (+) ");
                    strCCQuery.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLIENTPOA.nfirmnumber (+) ");
                    strCCQuery.AppendLine("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLIENTPOA.cclientboid (+) ");
                    // These status, sub-status, product and DP-status joins are inner joins. A
                    // client missing a matching status, product or DP status row disappears from
                    // the report, unlike the (+) outer joins above.
                    strCCQuery.AppendLine("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode ");
                    strCCQuery.AppendLine("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode ");
                    strCCQuery.AppendLine("and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode ");
                    strCCQuery.AppendLine("and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                    strCCQuery.AppendLine("and TBLCDSLCUSTSUBSTATUS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                    strCCQuery.AppendLine("and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");
                    strCCQuery.AppendLine("and TBLCDSLCLDETAILS.ncustomercategorycode = TBLCDSLCUSTCATEGORY.ncustomercategorycode(+) ");
                    // No line break is written here. The next line begins with a space so the
                    // following "and" stays separated.
                    strCCQuery.AppendFormat("and TBLCDSLCLDETAILS.nfirmnumber = {0} ", vFirmnumber);
                    strCCQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber= tbltemp.nfirmnumber(+) ");
                    strCCQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=tbltemp.cclientboid(+) ");
                    // Unless vIsNoholding is set, a client must have a TBLCDSLCLHOLDINGDATESNEW
                    // row for exactly vFROMDATE's date, and the account must be open or have
                    // closed on or after that date.
                    if (!vIsNoholding)
                    {
                        // The string concatenation puts the firm number at the end of the line,
                        // and AppendLine then supplies the separator before the next "and".
                        strCCQuery.AppendLine("and  exists(select 'X' from TBLCDSLCLHOLDINGDATESNEW,TBLCDSLCLDETAILS where TBLCDSLCLHOLDINGDATESNEW.nfirmnumber= " + vFirmnumber);
                        strCCQuery.AppendFormat("and TBLCDSLCLHOLDINGDATESNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy')   ", vFROMDATE.Date.ToString("dd/MM/yyyy"));
                        strCCQuery.AppendLine("and TBLCDSLCLHOLDINGDATESNEW.cclientboid=TBLCDSLCLMAST.cclientboid  ");
                        strCCQuery.AppendLine("and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber  ");
                        strCCQuery.AppendLine("and TBLCDSLCLHOLDINGDATESNEW.cclientboid=TBLCDSLCLDETAILS.cclientboid  ");
                        strCCQuery.AppendLine("and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber  ");
                        strCCQuery.AppendFormat("and (TBLCDSLCLDETAILS.daccountclosingdate is null or TBLCDSLCLDETAILS.daccountclosingdate>=TO_DATE('{0}', 'dd/MM/yyyy')) ) ", vFROMDATE.Date.ToString("dd/MM/yyyy"));
                    }
                    if (vIsPermanentAddress)
                    {
                        strCCQuery.AppendLine(" and  (nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>' ' and nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,' '))");
                    }

                    // strwhere is appended last so its leading " And" follows the fixed conditions
                    // above.
                    if(!string.IsNullOrWhiteSpace(strwhere))
                    {
                        strCCQuery.AppendLine(strwhere);
                    }
                    // Each sort choice writes two clauses. The qualified one goes into the client
                    // query and the alias-only one goes into strorderby for the holding query.
                    // Both always end with client id so the order is deterministic. For example, 3
                    // sorts by branch name, client name, then client id.
                    switch (vSORTORDER)
                    {
                        case 0:
                            strCCQuery.AppendFormat(" Order By TBLCDSLCLMAST.cclientboid ");
                            strorderby = " Order By  cclientboid ";
                            break;
                        case 1:
                            strCCQuery.AppendFormat(" Order By TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                            strorderby = " Order By  cclientname, cclientboid ";
                            break;
                        case 2:
                            strCCQuery.AppendFormat(" Order By tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cclientboid ");
                            strorderby = " Order By  cbranchname, cclientboid ";
                            break;
                        case 3:
                            strCCQuery.AppendFormat(" Order By tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                            strorderby = " Order By  cbranchname, cclientname, cclientboid ";
                            break;
                        case 4:
                            strCCQuery.AppendFormat(" Order By TBLCDSLCLDETAILS.cclientpincode,TBLCDSLCLMAST.cclientboid ");
                            strorderby = " Order By  cclientpincode, cclientboid ";
                            break;
                        case 5:
                            strCCQuery.AppendFormat(" Order By TBLCDSLCLDETAILS.cclientpincode,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                            strorderby = " Order By  cclientpincode, cclientname, cclientboid ";
                            break;
                        case 6:
                            strCCQuery.AppendFormat(" Order By TBLCDSLCLDETAILS.cclientpincode,tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cclientboid ");
                            strorderby = " Order By  cclientpincode, cbranchname, cclientboid ";
                            break;
                        case 7:
                            strCCQuery.AppendFormat(" Order By TBLCDSLCLDETAILS.cclientpincode,tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                            strorderby = " Order By  cclientpincode, cbranchname, cclientname, cclientboid ";
                            break;
                        // Any value outside 0 to 7, such as 9 or -1, falls back to client-id
                        // order.
                        default:
                            strCCQuery.AppendFormat(" Order By TBLCDSLCLMAST.cclientboid ");
                            strorderby = " Order By  cclientboid ";
                            break;
                    }

                    // Both builders start empty and are passed to Clientholdingquery, which
                    // receives them along with the filters, the sort clause and the dd/MM/yyyy
                    // market and from dates. Their text is what the procedure receives as
                    // icholdingsql1 and icholdingsql2.
                    strholdingQuery = new StringBuilder();
                    strholdingQuery2 = new StringBuilder();
                    Clientholdingquery(strholdingQuery, strholdingQuery2, vSHOWVALUATION, lspankaj, vFirmnumber, vMARKETDATE.Date.ToString("dd/MM/yyyy"), vFROMDATE.Date.ToString("dd/MM/yyyy"), vEXCHANGEID, vREPORTOUTPUTTYPE, vShowPledgeHolding, vIsNoholding, vIsPermanentAddress, strwhere, strorderby, "HoldingNew", vFinancialYear, vFROMDATE.Date.ToString("dd/MM/yyyy"), false, " ", " ", false, 0d, " ", " ", vcgetfacevalue, vcgetlastclrate, vIsnewrate);

                    // The ledger query is one dummy row from dual: the firm number, a blank
                    // account code, a zero balance and POA 'N'.
                    strReportAddQuery.AppendFormat("Select {0} as nfirmnumber,' ' as cAccountcode, 0 AS nBal ,'N' as cClientPOA ", vFirmnumber);
                    strReportAddQuery.AppendFormat(" From dual ");

                    // The notes query selects ncode 1 rows from tblcdslnotes for this firm. The
                    // firm number is concatenated straight into the text.
                    stidQuery = "select * from tblcdslnotes where ncode=1 and nfirmnumber=" + vFirmnumber;

                    // For a client list, sreportaddQuery is pointed at the same StringBuilder as
                    // strCCQuery, so it carries the full client query. Otherwise it gets a one-row
                    // blank placeholder.
                    if (vIsClientList)
                    {
                        sreportaddQuery = strCCQuery;
                    }
                    else
                    {
                        // The placeholder row uses nfirmnumber -1 and blank columns named like the
                        // address query's output, so consumers see the same column names whether
                        // the real query or the placeholder runs.
                        sreportaddQuery.AppendLine("select -1 as nfirmnumber, ' ' as cclientboid,' ' as cbranchname,' ' as cfamilyname,");
                        sreportaddQuery.AppendLine("' ' as cfamilycode, ' ' as cclientname, ' ' as cbranchcode,");
                        sreportaddQuery.AppendLine("' ' as cemailaddress, ' ' as cclientaddress1,");
                        sreportaddQuery.AppendLine("' ' as cclientaddress2, ' ' as cclientaddress3,");
                        sreportaddQuery.AppendLine("' ' as cldclientcode,' ' as cclientcitypin,' ' as cclientstatecountry,");
                        sreportaddQuery.AppendLine("' ' as cclientphonefaxno, ' ' as cclientshname, ' ' as cclientthname,");
                        sreportaddQuery.AppendLine("' ' as ccustomerstatus, ' ' as ccustomersubstatus, ' '  AS cdpstatusdescription,'N' as cclientpoa,' ' as cguardianname ,' ' as ccustomercategory  from dual ");
                    }

                    // The command is created before the output-type switch. For types not listed
                    // below, it is never given parameters or executed.
                    cmd = OraConnection.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientholdingquery");

                    switch(vREPORTOUTPUTTYPE)
                    {
                        // These file and mail outputs send the blank placeholder as the client
                        // address query instead of strCCQuery.
                        case "Preview":
                        case "PDF":
                        case "Digital":
                        case "Email":
                            strBlankAddrQuery = new StringBuilder();
                            strBlankAddrQuery.AppendLine("select -1 as nfirmnumber, ' ' as cclientboid,' ' as cbranchname,' ' as cfamilyname,");
                            strBlankAddrQuery.AppendLine("' ' as cfamilycode, ' ' as cclientname, ' ' as cbranchcode,");
                            strBlankAddrQuery.AppendLine("' ' as cemailaddress, ' ' as cclientaddress1,");
                            strBlankAddrQuery.AppendLine("' ' as cclientaddress2, ' ' as cclientaddress3,");
                            strBlankAddrQuery.AppendLine("' ' as cldclientcode,' ' as cclientcitypin,' ' as cclientstatecountry,");
                            strBlankAddrQuery.AppendLine("' ' as cclientphonefaxno, ' ' as cclientshname, ' ' as cclientthname,");
                            strBlankAddrQuery.AppendLine("' ' as ccustomerstatus, ' ' as ccustomersubstatus, ' '  AS cdpstatusdescription,'N' as cclientpoa,' ' as cguardianname ,' ' as ccustomercategory  from dual ");

                            // Some parameters are passed as StringBuilder objects and others as
                            // ToString() results.
                            OraConnection.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmnumber);
                            OraConnection.AddInParameter(cmd, "icclientaddr", DbType.String, strBlankAddrQuery);
                            OraConnection.AddInParameter(cmd, "icholdingsql1", DbType.String, strholdingQuery.ToString());
                            OraConnection.AddInParameter(cmd, "icholdingsql2", DbType.String, strholdingQuery2);
                            OraConnection.AddInParameter(cmd, "icclientledger", DbType.String, strReportAddQuery);
                            OraConnection.AddInParameter(cmd, "icreportnote", DbType.String, stidQuery);
                            OraConnection.AddInParameter(cmd, "icclientaddr", DbType.String, strBlankAddrQuery);
                            // Five cursors are added in the same order as the five names in
                            // cTableName.
                            DALDatabase.AddCursor(cmd, "cur_out_first_table");
                            DALDatabase.AddCursor(cmd, "cur_out_second_table");
                            DALDatabase.AddCursor(cmd, "cur_out_third_table");
                            DALDatabase.AddCursor(cmd, "cur_out_fourth_table");
                            DALDatabase.AddCursor(cmd, "cur_out_fifth_table");
                            cTableName = new string[] { "TblAdress", "TblClientHolding", "TBLCDSLLEDGER", "TBLCDSLREPORTNote","TblClientList" };
                            OraConnection.LoadDataSet(cmd, dsClientHolding, cTableName);
                            break;
                        // Screen and Print pass the real client query as icclientaddr, so the
                        // address table is filled with actual client rows.
                        case "Screen":
                        case "Print":
                            OraConnection.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmnumber);
                            OraConnection.AddInParameter(cmd, "icclientaddr", DbType.String, strCCQuery);
                            OraConnection.AddInParameter(cmd, "icholdingsql1", DbType.String, strholdingQuery.ToString());
                            OraConnection.AddInParameter(cmd, "icholdingsql2", DbType.String, strholdingQuery2);
                            OraConnection.AddInParameter(cmd, "icclientledger", DbType.String, strReportAddQuery);
                            OraConnection.AddInParameter(cmd, "icreportnote", DbType.String, stidQuery);
                            OraConnection.AddInParameter(cmd, "icclientaddr", DbType.String, sreportaddQuery);

                            DALDatabase.AddCursor(cmd, "cur_out_first_table");
                            DALDatabase.AddCursor(cmd, "cur_out_second_table");
                            DALDatabase.AddCursor(cmd, "cur_out_third_table");
                            DALDatabase.AddCursor(cmd, "cur_out_fourth_table");
                            DALDatabase.AddCursor(cmd, "cur_out_fifth_table");
                            cTableName = new string[] { "TblAdress", "TblClientHolding", "TBLCDSLLEDGER", "TBLCDSLREPORTNote", "TblClientList" };
                            OraConnection.LoadDataSet(cmd, dsClientHolding, cTableName);
                            break;
                    }
                    // The success message is "OK" immediately followed by both holding SQL
                    // strings, with no separator.
                    lcErrorMessage = "OK" + strholdingQuery.ToString() + strholdingQuery2.ToString();
                }
            }
            catch(Exception e)
            {
                
                // The message holds only the stack trace, not the exception text.
                lcErrorMessage = "Error : " + e.StackTrace.ToString();
                // When lbReturnError is true, the holding SQL is appended after a line break so
                // the failing query text reaches the caller.
                if (lbReturnError)
                {
                    lcErrorMessage +=  Environment.NewLine+"Query : " + strholdingQuery.ToString() + strholdingQuery2.ToString();
                }
                // Rethrowing keeps the original exception, and lcErrorMessage is still set for the
                // caller; the return below is not reached.
                throw;
            }


            // On the paths that load data, the DataSet holds the five named tables. Otherwise it
            // is the empty DataSet created at the start.
            return dsClientHolding;
        }

    }
}
