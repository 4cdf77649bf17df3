/*
 * Builds the Oracle SQL for a client transaction statement report and hands it, as named queries,
 * to ExecuteQueryUsingThread, then returns the class-level loDataSet. The filter arguments are
 * first turned into one string of " And ..." conditions (strWhereCondLedger). That string is
 * shared by two consumers: the client header/address query built here, and the transaction queries
 * that ClientTranstquery writes into the StringBuilders passed to it. The output type decides
 * which queries run and under which table names, such as TblAdress, TblAllTran and TblClientList.
 * BuildSqlInList turns a loose comma list of client ids into a quoted SQL IN list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TelraVio;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Assembles every query string and, for output types Preview, PDF, Digital, Email, Print
        /// or Screen, runs them through ExecuteQueryUsingThread. It does not fill loDataSet itself;
        /// it returns whatever that member holds afterwards. On success lcErrorMessage becomes "OK"
        /// followed by a fixed query text. Any other output type builds the SQL but runs nothing,
        /// so loDataSet is returned untouched.
        /// </summary>
        public DataSet GetClientTranStReport(int vFirmnumber, DateTime vDFROMDATE, DateTime vDTODATE, string vFinancialyear, string vBRANCHCODE, string vGROUPCODE, string vFROMFAMILYCODE, string vTOFAMILYCODE, string vFROMCLIENTNAME, string vTOCLIENTNAME, bool vALPHA, string vFROMCLIENTID, string vTOCLIENTID, bool vCODE, string vUDSClients, bool vNONE, bool vExcludeDigital, bool vIncludeDigital, bool vExcludeEasy, bool vIncludeEasy, string vFromIsin, string vToIsin, bool vIsPermanentAddress, bool vAllHolding, bool vIsClientList, bool vIsDigitalBounceMail, DateTime? vdDigitalBounceMailFromDate, DateTime? vdDigitalBounceMailToDate, int vSORTORDER, string vREPORTOUTPUTTYPE,string vBranchLogin,string vLoginName, string vFormName,ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Collects optional filters. Every fragment starts with " And ", so the whole string
            // can be appended after a WHERE clause that already has conditions. An empty string
            // means no extra filtering.
            string strWhereCondLedger = string.Empty;
            StringBuilder sbClientTranstQueryDS1 = null;
            StringBuilder sbClientTranstQueryDS4 = null;
            StringBuilder sbClientTranstQueryDS5 = null;
            StringBuilder sbClientTranstQueryStr21 = null;
            StringBuilder sbClientTranstQueryStr22 = null;
            StringBuilder sbClientTranstQueryStr23 = null;
            string lcClientTranstQueryStr24 = string.Empty;
            StringBuilder sbClientTranstQueryStr16 = null;
            string lcClientTranstQueryStr25 = string.Empty;
            string lcBetweenTableName = string.Empty;
            try
            {
                // Each filter is added only when its argument is not blank, so null, empty and
                // whitespace-only values all mean "no filter".
                if (!string.IsNullOrWhiteSpace(vBRANCHCODE))
                {
                    strWhereCondLedger += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeSqlLiteral(vBRANCHCODE));
                }
                if (!string.IsNullOrWhiteSpace(vGROUPCODE))
                {
                    strWhereCondLedger += string.Format(" And TBLCDSLCLMAST.cgroupcode = '{0}' ", EscapeSqlLiteral(vGROUPCODE));
                }
                // A range filter needs both ends. If only one of vFROMFAMILYCODE or vTOFAMILYCODE
                // is given, no family filter is applied at all. The bounds are inclusive string
                // comparisons, so 'F001' to 'F010' keeps 'F005' but also any code such as 'F00A'
                // that sorts between them.
                if (!string.IsNullOrWhiteSpace(vFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vTOFAMILYCODE))
                {
                    strWhereCondLedger += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeSqlLiteral(vFROMFAMILYCODE));
                    strWhereCondLedger += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeSqlLiteral(vTOFAMILYCODE));
                }
                // The client-name range applies only when vALPHA is set as well as both names;
                // without vALPHA the names are ignored.
                if (!string.IsNullOrWhiteSpace(vFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vTOCLIENTNAME) & vALPHA)
                {
                    strWhereCondLedger += string.Format(" And (TBLCDSLCLMAST.cClientname >= '{0}' ", EscapeSqlLiteral(vFROMCLIENTNAME));
                    strWhereCondLedger += string.Format(" And TBLCDSLCLMAST.cClientname <= '{0}' )", EscapeSqlLiteral(vTOCLIENTNAME));
                }
                // The BO id range applies only when vCODE is set as well as both ids.
                if (!string.IsNullOrWhiteSpace(vFROMCLIENTID) & !string.IsNullOrWhiteSpace(vTOCLIENTID) & vCODE)
                {
                    strWhereCondLedger += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlLiteral(vFROMCLIENTID));
                    strWhereCondLedger += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlLiteral(vTOCLIENTID));
                }
                // vUDSClients may arrive as "('A','B')" or "A,B"; BuildSqlInList normalises either
                // form into a quoted IN list.
                if (!string.IsNullOrWhiteSpace(vUDSClients))
                {
                    strWhereCondLedger += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildSqlInList(vUDSClients));
                }
                // The "Digital" output always restricts to clients with cDigitalStatus 'Y'. In
                // that case vExcludeDigital and vIncludeDigital are not consulted.
                if (vREPORTOUTPUTTYPE == "Digital")
                {
                    strWhereCondLedger += " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'Y' ";
                }
                else
                {
                    // Outside Digital output, the two flags are checked independently, and each
                    // one that is set adds its own condition.
                    if (vExcludeDigital)
                    {
                        strWhereCondLedger += " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'N' ";
                    }

                    if (vIncludeDigital)
                    {
                        strWhereCondLedger += " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'Y' ";
                    }
                }
                // For branch logins, clients are limited to the branches assigned to vLoginName in
                // tblCdslInetuser for this year and firm, plus sub-branches where Callowdplogin is
                // 'Y'. The subquery opened by the first fragment is closed by the union fragment,
                // so the two appends must stay together and in this order.
                if (vBranchLogin == "Y")
                {
                    strWhereCondLedger += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear),vFirmnumber, EscapeSqlLiteral(vLoginName));
                    strWhereCondLedger += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, EscapeSqlLiteral(vLoginName)); 
                }
                // This single space is spliced into the FROM list of the header query and passed
                // on to ClientTranstquery. Every path through this method leaves it as " ".
                lcClientTranstQueryStr25 = " ";
                // Keeps only clients that have a 'CL-TrnStmt' digital report row whose email send
                // date (time truncated) falls inclusively between the two dates, in the same
                // financial year and with nstatus other than 2. Only the from date is checked for
                // a value; a null to date formats as an empty string inside to_date.
                if (vIsDigitalBounceMail && vdDigitalBounceMailFromDate.HasValue)
                {

                    strWhereCondLedger += string.Format(" AND exists ( select 'X' from TBLCDSLDIGITALREPORTS where  " +
                        "(trunc(TBLCDSLDIGITALREPORTS.DEMAILSENDDATE)>=to_date('{0}','dd/mm/yyyy') and trunc(TBLCDSLDIGITALREPORTS.DEMAILSENDDATE)<=to_date('{1}','dd/mm/yyyy')) " +
                        "and TBLCDSLDIGITALREPORTS.cfinancialyear='{2}' and TBLCDSLDIGITALREPORTS.nstatus<>2 and " +
                        " TBLCDSLDIGITALREPORTS.CFILETYPE='CL-TrnStmt' and TBLCDSLCLMAST.cclientboid=TBLCDSLDIGITALREPORTS.CCLIENTCODE " +
                        " and TBLCDSLCLMAST.nfirmnumber=TBLCDSLDIGITALREPORTS.nfirmnumber  " +
                        ") ", string.Format("{0:dd/MM/yyyy}", vdDigitalBounceMailFromDate), string.Format("{0:dd/MM/yyyy}", vdDigitalBounceMailToDate), EscapeSqlLiteral(vFinancialyear));
                    lcClientTranstQueryStr25 = " ";
                }
                // Exclude-easy needs both CEASIESTFACILITY and COMITTRANSACTIONSTATEMENT to be
                // 'N'. Include-easy needs either one to be 'Y'.
                if (vExcludeEasy)
                {
                    strWhereCondLedger += " And  (TBLCDSLCLBACKOFFDETAILS.CEASIESTFACILITY ='N' and TBLCDSLCLBACKOFFDETAILS.COMITTRANSACTIONSTATEMENT='N' )  ";
                }
                if (vIncludeEasy)
                {
                    strWhereCondLedger += " And  (TBLCDSLCLBACKOFFDETAILS.CEASIESTFACILITY = 'Y' or TBLCDSLCLBACKOFFDETAILS.COMITTRANSACTIONSTATEMENT = 'Y') ";
                }

                // The same trimmed ISIN bounds produce two fragments, one for the transaction
                // history table and one for the holding table. This lets each subquery filter its
                // own table. Both stay empty unless both bounds are given.
                string lcIsinConditionTran = string.Empty;
                string lcIsinConditionDealHolding = string.Empty;
                if (!string.IsNullOrWhiteSpace(vFromIsin) & !string.IsNullOrWhiteSpace(vToIsin))
                {
                    lcIsinConditionTran = string.Format(" and TBLCDSLTRNHISTORYNEW.cisincode>='{0}'  and TBLCDSLTRNHISTORYNEW.cisincode<= '{1}'  ", EscapeSqlLiteral(vFromIsin.Trim()), EscapeSqlLiteral(vToIsin.Trim()));
                    lcIsinConditionDealHolding = string.Format(" and  TBLCDSLBOHOLDINGNEW.cisincode>='{0}'  and TBLCDSLBOHOLDINGNEW.cisincode<= '{1}'  ", EscapeSqlLiteral(vFromIsin.Trim()), EscapeSqlLiteral(vToIsin.Trim()));
                }

                // DS1 is the client header query: one row per client with branch, family, name,
                // address block, holder names, status texts and a POA flag.
                sbClientTranstQueryDS1 = new StringBuilder();
                sbClientTranstQueryDS1.AppendFormat("select TBLCDSLCLMAST.NFIRMNUMBER AS NFIRMNUMBER,TBLCDSLCLMAST.cclientboid as cclientboid, tblcdslbrmast.cbranchname AS cbranchname,initcap(TBLCDSLFAMILY.cfamilyname) as cfamilyname,  ");
                sbClientTranstQueryDS1.AppendFormat("TBLCDSLCLMAST.cfamilycode AS CFAMILYCODE,TBLCDSLFAMILY.cfamilyname AS cfamilyname, TBLCDSLCLMAST.cclientname AS CCLIENTNAME,TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE, ");
                sbClientTranstQueryDS1.AppendFormat("nvl(TBLCDSLCLDETAILS.cemailaddress,' ') AS cemailaddress,TBLCDSLCUSTCATEGORY.ccustomercategory, ");
                if (vIsPermanentAddress)
                {
                    sbClientTranstQueryDS1.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',nvl(TBLCDSLCLDETAILS.cclientaddress1,' '),nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ') ) AS cclientaddress1, ");
                    sbClientTranstQueryDS1.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',nvl(TBLCDSLCLDETAILS.cclientaddress2,' '),nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS2,' ') ) AS cclientaddress2, ");
                    sbClientTranstQueryDS1.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',nvl(TBLCDSLCLDETAILS.cclientaddress3,' '),nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS3,' ') ) AS cclientaddress3, ");
                    // City and pin are joined as "City, Pin : 400001". When the city is blank, the
                    // decode yields '' and the value becomes just "Pin : 400001".
                    sbClientTranstQueryDS1.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(nvl(TBLCDSLCLDETAILS.cclientcity,' '))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,''),'','',trim(nvl(TBLCDSLCLDETAILS.CPclientcity,' '))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.CPclientpincode,' '))) AS cclientcityPin, ");
                    sbClientTranstQueryDS1.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim(nvl(TBLCDSLCLDETAILS.cclientstate,' '))||', ')||trim(nvl(TBLCDSLCLDETAILS.cclientcountry,' ')) , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',trim(nvl(TBLCDSLCLDETAILS.CPclientstate,' '))||', ')||trim(nvl(TBLCDSLCLDETAILS.CPclientcountry,' '))) AS cclientstatecountry, ");
                    sbClientTranstQueryDS1.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(trim(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO),''),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(nvl(trim(TBLCDSLCLDETAILS.CCLIENTFAXNO),''),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,' '))) ,   decode(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,''),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,' ')))) as CCLIENTPHONEFAXNO , ");

                }
                else
                {
                    // Correspondence address only. The city/pin, state/country and phone/fax
                    // formatting matches the permanent branch's fallback side.
                    sbClientTranstQueryDS1.AppendFormat("nvl(TBLCDSLCLDETAILS.cclientaddress1,'') AS cclientaddress1, ");
                    sbClientTranstQueryDS1.AppendFormat("nvl(TBLCDSLCLDETAILS.cclientaddress2,'') AS cclientaddress2, ");
                    sbClientTranstQueryDS1.AppendFormat("nvl(TBLCDSLCLDETAILS.cclientaddress3,'') AS cclientaddress3, ");
                    sbClientTranstQueryDS1.AppendFormat("decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(nvl(TBLCDSLCLDETAILS.cclientcity,' '))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')) AS cclientcityPin, ");
                    sbClientTranstQueryDS1.AppendFormat("decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim(nvl(TBLCDSLCLDETAILS.cclientstate,' '))||', ')||trim(nvl(TBLCDSLCLDETAILS.cclientcountry,' '))  AS cclientstatecountry, ");
                    sbClientTranstQueryDS1.AppendFormat("decode(nvl(trim(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO),''),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(nvl(trim(TBLCDSLCLDETAILS.CCLIENTFAXNO),''),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,' '))) as CCLIENTPHONEFAXNO , ");
                }
                sbClientTranstQueryDS1.AppendFormat("TBLCDSLCLMAST.CLDCLIENTCODE as CLDCLIENTCODE, ");
                // Holder name parts are joined with single spaces. The outer trim removes leading
                // and trailing spaces left by a blank suffix or title or a blank last name.
                sbClientTranstQueryDS1.AppendFormat("trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,''))||' ' ||trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,");
                sbClientTranstQueryDS1.AppendFormat("trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,'')) ||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName, ");
                sbClientTranstQueryDS1.AppendFormat("TBLCDSLCUSTSTATUS.ccustomerstatus as ccustomerstatus, ");
                sbClientTranstQueryDS1.AppendFormat("TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cCustomerSubStatus, ");
                sbClientTranstQueryDS1.AppendFormat("TBLCDSLDPSTATUS.cdpstatusdescription , ");
                // CC and BCC address lists have commas turned into semicolons, and become ' ' when
                // null. cClientPOA defaults to 'N' for clients missing from tbltemp.
                sbClientTranstQueryDS1.AppendFormat(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA ,' ' as cguardianname , ' ' as ccustomercategory ,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC,',',';'),' ') as CEMAILADDRESSCC,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC,',',';'),' ') as CEMAILADDRESSBCC  ");
                // Old-style comma joins with (+) outer joins. The {0} slot takes
                // lcClientTranstQueryStr25 between TBLCDSLCLBACKOFFDETAILS and TBLCDSLCLDETAILS.
                sbClientTranstQueryDS1.AppendFormat("from TBLCDSLCLMAST, tblcdslbrmast,TBLCDSLFAMILY, TBLCDSLCLBACKOFFDETAILS,{0}  TBLCDSLCLDETAILS, TBLCDSLCLIENTPOA, TBLCDSLCUSTSTHOLDER, TBLCDSLCUSTSTATUS,", lcClientTranstQueryStr25);
                sbClientTranstQueryDS1.AppendFormat("TBLCDSLCUSTSUBSTATUS, TBLCDSLDPSTATUS, TBLCDSLCUSTPRODUCT,TBLCDSLCUSTCATEGORY, ");
                // The inline view tbltemp gives one row per client. cClientPOA is 'Y' when an
                // outer-joined POA holder row exists with nholder 1 and Cpoastatus 'N'. The (+) on
                // those filters keeps clients without such a row, and the max of decode(null) then
                // yields 'N'.
                sbClientTranstQueryDS1.AppendFormat(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,max(decode(TBLCDSLBOPOAHOLDER.cclientboid,null,'N','Y')) as cClientPOA ");
                sbClientTranstQueryDS1.AppendFormat(" from TBLCDSLCLMAST,TBLCDSLBOPOAHOLDER,TBLCDSLCOMPANY");
                sbClientTranstQueryDS1.AppendFormat(" where TBLCDSLCLMAST.cclientboid=TBLCDSLBOPOAHOLDER.cclientboid(+)");
                sbClientTranstQueryDS1.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOPOAHOLDER.nfirmnumber(+)");
                // Inside tbltemp, the firm is restricted only for a positive vFirmnumber. The
                // outer query always compares TBLCDSLCLDETAILS.nfirmnumber with vFirmnumber.
                if (vFirmnumber > 0)
                {
                    sbClientTranstQueryDS1.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                }
                sbClientTranstQueryDS1.AppendFormat(" and TBLCDSLBOPOAHOLDER.nholder(+)=1 and TBLCDSLBOPOAHOLDER.Cpoastatus(+)='N' ");
                sbClientTranstQueryDS1.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");
                sbClientTranstQueryDS1.AppendFormat(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid) tbltemp ");
                // Rows whose internal reference number equals their BO id are left out of the
                // report.
                sbClientTranstQueryDS1.AppendFormat("where TBLCDSLCLMAST.cdpinternalreferenceno != TBLCDSLCLMAST.cclientboid ");
                sbClientTranstQueryDS1.AppendFormat("and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode    ");
                sbClientTranstQueryDS1.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber    ");
                sbClientTranstQueryDS1.AppendFormat("and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode    ");
                sbClientTranstQueryDS1.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber    ");
                sbClientTranstQueryDS1.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                sbClientTranstQueryDS1.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber (+) ");
                sbClientTranstQueryDS1.AppendFormat("and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid (+) ");
                sbClientTranstQueryDS1.AppendFormat("and TBLCDSLCLDETAILS.ncustomercategorycode = TBLCDSLCUSTCATEGORY.ncustomercategorycode (+) ");
                sbClientTranstQueryDS1.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber (+) ");
                sbClientTranstQueryDS1.AppendFormat("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid (+) ");
                sbClientTranstQueryDS1.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber (+) ");
                sbClientTranstQueryDS1.AppendFormat("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid (+) ");
                sbClientTranstQueryDS1.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLIENTPOA.nfirmnumber (+) ");
                sbClientTranstQueryDS1.AppendFormat("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLIENTPOA.cclientboid (+) ");
                // These joins carry no (+), so a client whose status, sub-status, product or DP
                // status has no matching row drops out of the header query.
                sbClientTranstQueryDS1.AppendFormat("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode ");
                sbClientTranstQueryDS1.AppendFormat("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode ");
                sbClientTranstQueryDS1.AppendFormat("and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode ");
                sbClientTranstQueryDS1.AppendFormat("and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                sbClientTranstQueryDS1.AppendFormat(" and  TBLCDSLCUSTSUBSTATUS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                sbClientTranstQueryDS1.AppendFormat(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");
                sbClientTranstQueryDS1.AppendFormat("and TBLCDSLCLDETAILS.nfirmnumber = {0} ", vFirmnumber);
                sbClientTranstQueryDS1.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber= tbltemp.nfirmnumber(+) ");
                sbClientTranstQueryDS1.AppendFormat(" and TBLCDSLCLMAST.cclientboid=tbltemp.cclientboid(+) ");
                // Opens "( exists ...": the client needs at least one included transaction in the
                // inclusive date range. Its type must be positive, -99 or -1, and the ISIN range,
                // when given, is appended inside this subquery. The parenthesis is closed further
                // down, after the optional holding alternative.
                sbClientTranstQueryDS1.AppendFormat(" and  ( exists (select 'X' from TBLCDSLTRNHISTORYNEW,TBLCDSLCLDETAILS where TBLCDSLTRNHISTORYNEW.nfirmnumber= " + vFirmnumber.ToString());
                sbClientTranstQueryDS1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}', 'dd/MM/yyyy')   ", vDFROMDATE.ToString("dd/MM/yyyy"));
                sbClientTranstQueryDS1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}', 'dd/MM/yyyy')   ", vDTODATE.ToString("dd/MM/yyyy"));
                sbClientTranstQueryDS1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                sbClientTranstQueryDS1.AppendFormat(" and ((TBLCDSLTRNHISTORYNEW.ntransactiontype>0 or TBLCDSLTRNHISTORYNEW.ntransactiontype=-99 or TBLCDSLTRNHISTORYNEW.ntransactiontype=-1))  ");
                sbClientTranstQueryDS1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid  ");
                sbClientTranstQueryDS1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber  ");
                sbClientTranstQueryDS1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLDETAILS.cclientboid  ");
                sbClientTranstQueryDS1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber " + lcIsinConditionTran + " ) ");
                // With vAllHolding, clients that had no transactions still qualify if they held a
                // positive quantity on the latest holding date before the from date. Example:
                // holding dates 15/03 and 31/03 with from date 01/04 pick 31/03. If no earlier
                // date exists, nvl falls back to the from date itself.
                if (vAllHolding)
                {
                    sbClientTranstQueryDS1.AppendFormat(" or exists (select TBLCDSLBOHOLDINGNEW.* from TBLCDSLBOHOLDINGNEW where TBLCDSLBOHOLDINGNEW.nholdingqty > 0 ");
                    sbClientTranstQueryDS1.AppendFormat(" and TBLCDSLBOHOLDINGNEW.dholdingdate = (select nvl(max(dholdingdate), to_date('{0}', 'dd/mm/yyyy')) ", vDFROMDATE.ToString("dd/MM/yyyy"));
                    sbClientTranstQueryDS1.AppendFormat(" from TBLCDSLCLHOLDINGDATESNEW ");
                    sbClientTranstQueryDS1.AppendFormat("  where dholdingdate < to_date('{0}' , 'dd/mm/yyyy') "
                            , vDFROMDATE.ToString("dd/MM/yyyy"));
                    sbClientTranstQueryDS1.AppendFormat("  and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber = {0})  ", vFirmnumber);
                    sbClientTranstQueryDS1.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    sbClientTranstQueryDS1.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    sbClientTranstQueryDS1.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                    sbClientTranstQueryDS1.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                    sbClientTranstQueryDS1.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber = {0})  ", vFirmnumber);
                }
                // Closes the parenthesis opened with the transaction exists, so that "or exists"
                // stays grouped and cannot bypass the conditions that follow.
                sbClientTranstQueryDS1.AppendFormat(" ) ");
                if (vIsPermanentAddress)
                {
                    sbClientTranstQueryDS1.AppendFormat(" and  (nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>' ' and nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,' '))");
                }
                if (vREPORTOUTPUTTYPE == "Digital")
                {
                    // Digital output also needs a non-blank email address on the client details
                    // row.
                    sbClientTranstQueryDS1.AppendFormat(" and (TBLCDSLCLDETAILS.CEMAILADDRESS is not null and length(trim(TBLCDSLCLDETAILS.CEMAILADDRESS)) > 0) ");
                }


                // The shared filters go after all fixed joins. They refer to TBLCDSLCLMAST and
                // TBLCDSLCLBACKOFFDETAILS, which are both in this query's FROM list.
                if (!string.IsNullOrWhiteSpace(strWhereCondLedger))
                {
                    sbClientTranstQueryDS1.AppendFormat("{0}", strWhereCondLedger);
                }
                // vSORTORDER picks the ORDER BY. Every choice ends with cclientboid for a stable
                // order. Unknown values such as 9 sort like 0, by BO id only.
                switch (vSORTORDER)
                {
                    case 0:
                        sbClientTranstQueryDS1.AppendFormat(" Order By TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 1:
                        sbClientTranstQueryDS1.AppendFormat(" Order By TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 2:
                        sbClientTranstQueryDS1.AppendFormat(" Order By tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 3:
                        sbClientTranstQueryDS1.AppendFormat(" Order By tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 4:
                        sbClientTranstQueryDS1.AppendFormat(" Order By TBLCDSLCLMAST.cclientpincode,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 5:
                        sbClientTranstQueryDS1.AppendFormat(" Order By TBLCDSLCLMAST.cclientpincode,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 6:
                        sbClientTranstQueryDS1.AppendFormat(" Order By TBLCDSLCLMAST.cclientpincode,tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 7:
                        sbClientTranstQueryDS1.AppendFormat(" Order By TBLCDSLCLMAST.cclientpincode,tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    default:
                        sbClientTranstQueryDS1.AppendFormat(" Order By TBLCDSLCLMAST.cclientboid ");
                        break;
                }
                // These builders are created empty and passed to ClientTranstquery, which works on
                // the same objects. Their contents later become the TblAllTran query.
                sbClientTranstQueryStr21 = new StringBuilder();
                sbClientTranstQueryStr22 = new StringBuilder();
                sbClientTranstQueryStr23 = new StringBuilder();
                sbClientTranstQueryStr16 = new StringBuilder();
                sbClientTranstQueryDS4 = new StringBuilder();
                // The transaction queries get the same filter string twice: as lcBetweenTableName
                // and as strWhereCondLedger.
                lcBetweenTableName = strWhereCondLedger;
                if (vREPORTOUTPUTTYPE == "Preview" || vREPORTOUTPUTTYPE == "PDF" || vREPORTOUTPUTTYPE == "Digital" || vREPORTOUTPUTTYPE == "Print" || vREPORTOUTPUTTYPE == "Email")
                {
                    // Dates go in as dd/MM/yyyy strings, to date before from date.
                    // vIsPermanentAddress fills two argument slots. A form name of exactly " " is
                    // replaced by "TranNew".
                    ClientTranstquery(sbClientTranstQueryStr21, sbClientTranstQueryStr22, sbClientTranstQueryStr23, sbClientTranstQueryStr16, sbClientTranstQueryDS4,
                        vIsPermanentAddress, lcBetweenTableName, strWhereCondLedger, lcClientTranstQueryStr25, vFirmnumber
                        , vDTODATE.ToString("dd/MM/yyyy"), vDFROMDATE.ToString("dd/MM/yyyy"), vAllHolding, lcIsinConditionTran, lcIsinConditionDealHolding, vIsPermanentAddress, vFinancialyear,false,0, " ", " ", vREPORTOUTPUTTYPE.ToString(), (vFormName==" "?"TranNew":vFormName), vLoginName);
                }
                else
                {
                    ClientTranstquery(sbClientTranstQueryStr21, sbClientTranstQueryStr22, sbClientTranstQueryStr23, sbClientTranstQueryStr16, sbClientTranstQueryDS4,
                        vIsPermanentAddress, lcBetweenTableName, strWhereCondLedger, lcClientTranstQueryStr25, vFirmnumber
                        , vDTODATE.ToString("dd/MM/yyyy"), vDFROMDATE.ToString("dd/MM/yyyy"), vAllHolding, lcIsinConditionTran, lcIsinConditionDealHolding, vIsPermanentAddress, vFinancialyear,false,0, " ", " ", vREPORTOUTPUTTYPE.ToString(), (vFormName == " " ? "TranNew" : vFormName), vLoginName);
                }
                // DS5 holds only a constant query text, which is used to build the success
                // message.
                sbClientTranstQueryDS5 = new StringBuilder();
                sbClientTranstQueryDS5.AppendFormat("select '1' as s from dual ");


                // Report notes are the tblcdslnotes rows with ncode 2 for this firm.
                lcClientTranstQueryStr24 = "select tblcdslnotes.nfirmnumber  as nfirmnumber,tblcdslnotes.ncode,tblcdslnotes.cnotes1,tblcdslnotes.cnotes2,tblcdslnotes.cnotes3,tblcdslnotes.cnotes4,tblcdslnotes.cnotes5,tblcdslnotes.cnotes6 from tblcdslnotes where ncode=2 and nfirmnumber=" +vFirmnumber.ToString();
                // Str16 is replaced by a new builder here, so anything ClientTranstquery appended
                // to the earlier Str16 builder is not used afterwards.
                sbClientTranstQueryStr16 = new StringBuilder();

                // For a client list, Str16 refers to the very same builder as DS1. Otherwise it is
                // a one-row placeholder from dual whose column names match DS1's aliases, so
                // TblClientList keeps the same shape either way.
                if (vIsClientList)
                {
                    sbClientTranstQueryStr16 = sbClientTranstQueryDS1;
                }
                else
                {
                    sbClientTranstQueryStr16.AppendFormat("select 0 as nfirmnumber, ' ' as cclientboid,' ' as cbranchname,' ' as cfamilyname, ");
                    sbClientTranstQueryStr16.AppendFormat("' ' as cfamilycode, ' ' as cclientname, ' ' as cbranchcode,");
                    sbClientTranstQueryStr16.AppendFormat("' ' as cemailaddress, ' ' as cclientaddress1,");
                    sbClientTranstQueryStr16.AppendFormat("' ' as cclientaddress2, ' ' as cclientaddress3,");
                    sbClientTranstQueryStr16.AppendFormat("' ' as cldclientcode,' ' as cclientcitypin,' ' as cclientstatecountry,");
                    sbClientTranstQueryStr16.AppendFormat("' ' as cclientphonefaxno, ' ' as cclientshname, ' ' as cclientthname,");
                    sbClientTranstQueryStr16.AppendFormat("' ' as ccustomerstatus, ' ' as ccustomersubstatus, ' '  AS cdpstatusdescription,'N' as cclientpoa,' ' as cguardianname ,' ' as ccustomercategory  from dual ");
                }

                // For these outputs, both TblAdress and TblClientList get the placeholder row.
                // This replaces the client-list choice made just above, and DS1 itself is not run.
                if (vREPORTOUTPUTTYPE == "Preview" || vREPORTOUTPUTTYPE == "PDF" || vREPORTOUTPUTTYPE == "Digital" || vREPORTOUTPUTTYPE == "Email")
                {

                    sbClientTranstQueryStr16 = new StringBuilder();
                    sbClientTranstQueryStr16.AppendFormat("select 0 as nfirmnumber, ' ' as cclientboid,' ' as cbranchname,' ' as cfamilyname, ");
                    sbClientTranstQueryStr16.AppendFormat("' ' as cfamilycode, ' ' as cclientname, ' ' as cbranchcode,");
                    sbClientTranstQueryStr16.AppendFormat("' ' as cemailaddress, ' ' as cclientaddress1,");
                    sbClientTranstQueryStr16.AppendFormat("' ' as cclientaddress2, ' ' as cclientaddress3,");
                    sbClientTranstQueryStr16.AppendFormat("' ' as cldclientcode,' ' as cclientcitypin,' ' as cclientstatecountry,");
                    sbClientTranstQueryStr16.AppendFormat("' ' as cclientphonefaxno, ' ' as cclientshname, ' ' as cclientthname,");
                    sbClientTranstQueryStr16.AppendFormat("' ' as ccustomerstatus, ' ' as ccustomersubstatus, ' '  AS cdpstatusdescription,'N' as cclientpoa,' ' as cguardianname ,' ' as ccustomercategory  from dual ");

                    // Five query/table-name pairs are handed over together. The table names are
                    // what the report expects to find in the resulting data.
                    List<lcQueryList> rtnList = new List<lcQueryList>();
                    lcQueryList lc1 = new lcQueryList();
                    lcQueryList lc2 = new lcQueryList();
                    lcQueryList lc3 = new lcQueryList();
                    lcQueryList lc4 = new lcQueryList();
                    lcQueryList lc5 = new lcQueryList();
                    lc1.lcQuery = sbClientTranstQueryStr16.ToString();
                    lc1.lcTableName = "TblAdress";
                    // The four transaction pieces are concatenated in the order 21, 22, 23, DS4
                    // and form one statement, so their order must not change.
                    lc2.lcQuery = sbClientTranstQueryStr21.ToString() + sbClientTranstQueryStr22.ToString() + sbClientTranstQueryStr23.ToString() + sbClientTranstQueryDS4.ToString();
                    lc2.lcTableName = "TblAllTran";
                    // TBLCDSLLEDGER is filled with a single constant row.
                    lc3.lcQuery = "select 1 as cno from dual";
                    lc3.lcTableName = "TBLCDSLLEDGER";
                    lc4.lcQuery = lcClientTranstQueryStr24.ToString();
                    lc4.lcTableName = "TBLCDSLREPORTNote";
                    lc5.lcQuery = sbClientTranstQueryStr16.ToString();
                    lc5.lcTableName = "TblClientList";
                    rtnList.Add(lc1);
                    rtnList.Add(lc2);
                    rtnList.Add(lc3);
                    rtnList.Add(lc4);
                    rtnList.Add(lc5);
                    ExecuteQueryUsingThread(rtnList);
                }
                // Print and Screen run DS1 as TblAdress. TblClientList follows vIsClientList, so
                // it is either DS1 again or the placeholder row.
                if (vREPORTOUTPUTTYPE == "Print" || vREPORTOUTPUTTYPE == "Screen")
                {
                    List<lcQueryList> rtnList = new List<lcQueryList>();
                    lcQueryList lc1 = new lcQueryList();
                    lcQueryList lc2 = new lcQueryList();
                    lcQueryList lc3 = new lcQueryList();
                    lcQueryList lc4 = new lcQueryList();
                    lcQueryList lc5 = new lcQueryList();
                    lc1.lcQuery = sbClientTranstQueryDS1.ToString();
                    lc1.lcTableName = "TblAdress";
                    lc2.lcQuery = sbClientTranstQueryStr21.ToString() + sbClientTranstQueryStr22.ToString() + sbClientTranstQueryStr23.ToString() + sbClientTranstQueryDS4.ToString();
                    lc2.lcTableName = "TblAllTran";
                    lc3.lcQuery = "select 1 as cno from dual";
                    lc3.lcTableName = "TBLCDSLLEDGER";
                    lc4.lcQuery = lcClientTranstQueryStr24.ToString();
                    lc4.lcTableName = "TBLCDSLREPORTNote";
                    lc5.lcQuery = sbClientTranstQueryStr16.ToString();
                    lc5.lcTableName = "TblClientList";
                    rtnList.Add(lc1);
                    rtnList.Add(lc2);
                    rtnList.Add(lc3);
                    rtnList.Add(lc4);
                    rtnList.Add(lc5);
                    ExecuteQueryUsingThread(rtnList);

                }
                // Callers can test the message for the "OK" prefix; the constant query text
                // follows it.
                lcErrorMessage = ("OK" + sbClientTranstQueryDS5.ToString());
            }
            catch (Exception ex)
            {
                // Because lcErrorMessage is a ref parameter, the caller's variable already holds
                // this text when the rethrow reaches it. With lbReturnError, a "Query : " label is
                // added on a new line.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage += System.Environment.NewLine + "Query : ";
                }
                // Rethrows with the original stack, so callers still get the exception after the
                // message has been set.
                throw;
            }
            // Returns the class-level loDataSet as it stands after the query run, or unchanged for
            // output types that run nothing.
            return loDataSet;
        }

        /// <summary>
        /// Normalises a client id list. It trims, strips one enclosing pair of parentheses, splits
        /// on commas, trims each item and drops empty ones. An item wrapped in single quotes is
        /// unquoted, with doubled quotes undone. Each item is then passed through EscapeSqlLiteral
        /// and re-quoted. Example: "('A1', B2,,'O''X')" gives the items A1, B2 and O'X. A list that
        /// is empty after stripping gives "()". A null value would throw at Trim; the caller only
        /// passes non-blank text.
        /// </summary>
        private static string BuildSqlInList(string value)
        {
            string list = value.Trim();
            // Only one outer pair is removed, and only when the trimmed text both starts with "("
            // and ends with ")".
            if (list.StartsWith("(") && list.EndsWith(")"))
            {
                list = list.Substring(1, list.Length - 2);
            }
            // The Length >= 2 check keeps a lone "'" from being treated as a quoted item, since
            // its start and end would be the same character.
            IEnumerable<string> items = list.Split(',')
                .Select(s => s.Trim())
                .Where(s => s.Length > 0)
                .Select(s => s.Length >= 2 && s.StartsWith("'") && s.EndsWith("'") ? s.Substring(1, s.Length - 2).Replace("''", "'") : s);
            return "(" + string.Join(",", items.Select(s => "'" + EscapeSqlLiteral(s) + "'")) + ")";
        }
    }
}
