/*
 * Builds Oracle queries for depository client reports and runs them through ExecuteDataTable.
 * GetDataForDPC2 returns holdings matched to corporate-action setup dates with client contact
 * details, and GetBoDPC2Single is a client lookup with back-office flags and a POA flag.
 * GetDataForDPF and GetDataForDPG1 are date-range listings over the DPF7 and high-value tables.
 * Text inputs go into SQL literals through EscapeSqlText, and two helpers rebuild caller-supplied
 * comma lists into IN lists. On success lcErrorMessage starts with "OK"; on failure it holds the
 * stack trace, plus the query when lbReturnError is set, and GetBoDPC2Single then rethrows while
 * the others return null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Security.Cryptography;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {


        /// <summary>
        /// Returns one row per holding whose holding date equals an ISIN's setup date within the
        /// range, with ISIN and corporate-action details, a derived value and the client's name,
        /// branch, status and contact fields. Filters on the client master are gathered in lcwhere
        /// first and appended to whichever of the two query forms is chosen.
        /// </summary>
        public DataTable GetDataForDPC2(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vFinancialyear,
            string vBRANCHCODE, string vGROUPCODE, string vFROMFAMILYCODE, string vTOFAMILYCODE, string vFROMCLIENTNAME, string vTOCLIENTNAME,
             bool vALPHA,
            string vFROMCLIENTID, string vTOCLIENTID, bool vCODE, string vUDSClients, bool vNONE, string vBoStatus, int vSORTORDER, string vREPORTOUTPUTTYPE,
            string vBranchLogin, string vLoginName, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // lcwhere is built outside the try, so an exception thrown while escaping or while
            // parsing vUDSClients reaches the caller instead of producing a null result.
            string lcwhere = string.Empty;
            if (!string.IsNullOrWhiteSpace(vBRANCHCODE))
            {
                // Each text filter is passed through EscapeSqlText before it is placed between
                // quotes.
                lcwhere += string.Format(@" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeSqlText(vBRANCHCODE));
            }
            if (!string.IsNullOrWhiteSpace(vGROUPCODE))
            {
                lcwhere += string.Format(@" And TBLCDSLCLMAST.cgroupcode = '{0}' ", EscapeSqlText(vGROUPCODE));
            }
            // A range applies only when both ends are given, and one end alone adds nothing.
            // Comparisons are on text, so '10' lies between '1' and '2'.
            if (!string.IsNullOrWhiteSpace(vFROMFAMILYCODE) && !string.IsNullOrWhiteSpace(vTOFAMILYCODE))
            {
                lcwhere += string.Format(@" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeSqlText(vFROMFAMILYCODE));
                lcwhere += string.Format(@" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeSqlText(vTOFAMILYCODE));
            }
            // The name range also needs vALPHA and the BO id range needs vCODE, so a range whose
            // flag is off is ignored.
            if (!string.IsNullOrWhiteSpace(vFROMCLIENTNAME) && !string.IsNullOrWhiteSpace(vTOCLIENTNAME) && vALPHA)
            {
                lcwhere += string.Format(@" And (TBLCDSLCLMAST.cClientname >= '{0}' ", EscapeSqlText(vFROMCLIENTNAME));
                lcwhere += string.Format(@" And TBLCDSLCLMAST.cClientname <= '{0}' )", EscapeSqlText(vTOCLIENTNAME));
            }
            if (!string.IsNullOrWhiteSpace(vFROMCLIENTID) && !string.IsNullOrWhiteSpace(vTOCLIENTID) && vCODE)
            {
                lcwhere += string.Format(@" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlText(vFROMCLIENTID));
                lcwhere += string.Format(@" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlText(vTOCLIENTID));
            }
            // vUDSClients is a comma list of BO ids, with or without parentheses and quotes, which
            // ToSqlTextList rebuilds as a quoted IN list.
            if (!string.IsNullOrWhiteSpace(vUDSClients))
            {
                lcwhere += string.Format(@" And  TBLCDSLCLMAST.Cclientboid in {0} ", ToSqlTextList(vUDSClients));
            }
            StringBuilder lcquery = null;
            try
            {
                lcquery = new StringBuilder();                
                // With a client list and Screen output, the query leaves out the customer status
                // filter. Every other case, including a client list with another output type, uses
                // the second form, which applies vBoStatus when it is given.
                if (!string.IsNullOrWhiteSpace(vUDSClients) && vREPORTOUTPUTTYPE == "Screen")
                {
                    lcquery.AppendFormat(" select TBLCDSLBOHOLDINGNEW.cclientboid, TBLCDSLCLDETAILS.ncustomerstatuscode,TBLCDSLCUSTSTATUS.ccustomerstatus , TBLCDSLBOHOLDINGNEW.cisincode, ");
                    lcquery.AppendFormat(" TBLCDSLISINCA.cisinshortname, ");
                    lcquery.AppendFormat(" TBLCDSLISINCA.dsetupdate,     ");
                    lcquery.AppendFormat(" TBLCDSLISINCA.ccatypedesc,    ");
                    lcquery.AppendFormat(" TBLCDSLISINCA.cisinsectype,   ");
                    lcquery.AppendFormat(" TBLCDSLISINCA.cisinissuername,");
                    lcquery.AppendFormat(" TBLCDSLISINCA.crtaname,       ");
                    lcquery.AppendFormat(" TBLCDSLISINCA.ndivintamt,     ");
                    // The value per row is holding quantity times ndivintamt, so 150 shares at 2.5
                    // give 375.
                    lcquery.AppendFormat(" (TBLCDSLBOHOLDINGNEW.nholdingqty * TBLCDSLISINCA.ndivintamt) as ndivvalue,");
                    lcquery.AppendFormat(" TBLCDSLISINCA.cremarks, ");
                    lcquery.AppendFormat(" nvl(TBLCDSLCLMAST.cclientname, ' ') as cclientname, TBLCDSLCLMAST.cbranchcode as cbranchcode,  ");
                    lcquery.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                    // cclientcityPin joins city and pin code, so PUNE and 411001 give "Pune, Pin :
                    // 411001". Oracle treats '' as null and decode matches null with null, so an
                    // empty city drops the "City, " part and leaves "Pin : 411001".
                    lcquery.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,''))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                    lcquery.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                    lcquery.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,TBLCDSLCLBACKOFFDETAILS.cemailaddresscc,TBLCDSLCLBACKOFFDETAILS.cemailaddressbcc,TBLCDSLCLDETAILS.citpannumber,  ");
                    lcquery.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry ");
                    lcquery.AppendFormat("  from TBLCDSLBOHOLDINGNEW, TBLCDSLISINCA,tblcdslcldetails,tblcdslclbackoffdetails ,tblcdslclmast,tblcdslcuststatus ");
                    lcquery.AppendFormat(" where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmnumber);
                    // Holdings are taken only on the exact setup date of the ISIN's corporate
                    // action, so a holding row dated any other day is not joined.
                    lcquery.AppendFormat(" and TBLCDSLBOHOLDINGNEW.dholdingdate = TBLCDSLISINCA.dsetupdate  ");
                    lcquery.AppendFormat("  and TBLCDSLISINCA.dsetupdate >=  to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                    lcquery.AppendFormat("  and TBLCDSLISINCA.dsetupdate <=  to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    lcquery.AppendFormat("  and TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISINCA.cisincode ");
                    lcquery.AppendFormat("  and TBLCDSLBOHOLDINGNEW.cclientboid = tblcdslclmast.cclientboid ");
                    lcquery.AppendFormat("  and TBLCDSLBOHOLDINGNEW.nfirmnumber = tblcdslclmast.nfirmnumber ");
                    lcquery.AppendFormat("  and tblcdslclmast.cclientboid = tblcdslcldetails.cclientboid ");
                    lcquery.AppendFormat("  and tblcdslclmast.nfirmnumber = tblcdslcldetails.nfirmnumber ");
                    lcquery.AppendFormat("  and tblcdslclmast.cclientboid = tblcdslclbackoffdetails.cclientboid ");
                    lcquery.AppendFormat("  and tblcdslclmast.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber ");
                    // The (+) outer-joins the status table, so a client whose status code has no
                    // entry is kept with a null ccustomerstatus.
                    lcquery.AppendLine(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                    if (!string.IsNullOrWhiteSpace(lcwhere))
                    {
                        lcquery.AppendFormat("{0}", lcwhere);
                    }
                }
                else
                {
                    lcquery.AppendFormat(" select TBLCDSLBOHOLDINGNEW.cclientboid, TBLCDSLCLDETAILS.ncustomerstatuscode,TBLCDSLCUSTSTATUS.ccustomerstatus ,TBLCDSLBOHOLDINGNEW.cisincode, ");
                    lcquery.AppendFormat(" TBLCDSLISINCA.cisinshortname, ");
                    lcquery.AppendFormat(" TBLCDSLISINCA.dsetupdate,     ");
                    lcquery.AppendFormat(" TBLCDSLISINCA.ccatypedesc,    ");
                    lcquery.AppendFormat(" TBLCDSLISINCA.cisinsectype,   ");
                    lcquery.AppendFormat(" TBLCDSLISINCA.cisinissuername,");
                    lcquery.AppendFormat(" TBLCDSLISINCA.crtaname,       ");
                    lcquery.AppendFormat(" TBLCDSLISINCA.ndivintamt,     ");
                    lcquery.AppendFormat(" (TBLCDSLBOHOLDINGNEW.nholdingqty * TBLCDSLISINCA.ndivintamt) as ndivvalue,");
                    lcquery.AppendFormat(" TBLCDSLISINCA.cremarks, ");
                    lcquery.AppendFormat(" nvl(TBLCDSLCLMAST.cclientname, ' ') as cclientname, TBLCDSLCLMAST.cbranchcode as cbranchcode,  ");
                    lcquery.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                    lcquery.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,''))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                    lcquery.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                    lcquery.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,TBLCDSLCLBACKOFFDETAILS.cemailaddresscc,TBLCDSLCLBACKOFFDETAILS.cemailaddressbcc,TBLCDSLCLDETAILS.citpannumber,  ");
                    lcquery.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry ");
                    lcquery.AppendFormat("  from TBLCDSLBOHOLDINGNEW, TBLCDSLISINCA,TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCUSTSTATUS ,tblcdslclbackoffdetails");
                    lcquery.AppendFormat(" where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmnumber);
                    lcquery.AppendFormat("  and TBLCDSLISINCA.dsetupdate >=  to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                    lcquery.AppendFormat("  and TBLCDSLISINCA.dsetupdate <=  to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    lcquery.AppendFormat("  and TBLCDSLBOHOLDINGNEW.dholdingdate = TBLCDSLISINCA.dsetupdate  ");
                    if (!string.IsNullOrWhiteSpace(vBoStatus))
                    {
                        // vBoStatus is a comma list of numeric codes that ToSqlNumberList
                        // rebuilds. A non-numeric item throws inside the try, so the method then
                        // returns null.
                        lcquery.AppendFormat("  and TBLCDSLCLDETAILS.ncustomerstatuscode in ({0})  ", ToSqlNumberList(vBoStatus));
                    }
                    lcquery.AppendFormat("  and TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISINCA.cisincode ");
                    lcquery.AppendFormat("  and TBLCDSLBOHOLDINGNEW.cclientboid = TBLCDSLCLMAST.cclientboid     ");
                    lcquery.AppendFormat("   and TBLCDSLBOHOLDINGNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber   ");
                    lcquery.AppendFormat("   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid      ");
                    lcquery.AppendFormat("   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber      ");
                    lcquery.AppendFormat("  and tblcdslclmast.cclientboid = tblcdslclbackoffdetails.cclientboid ");
                    lcquery.AppendFormat("  and tblcdslclmast.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber ");
                    lcquery.AppendLine(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                    if (!string.IsNullOrWhiteSpace(lcwhere))
                    {
                        lcquery.AppendFormat("{0}", lcwhere);
                    }
                }
                // Orders 1 to 7 put name, branch and pin code before the BO id, and any value
                // outside 0 to 7 falls back to BO id alone, as 0 does. The BO id is always the
                // last key, so rows with equal leading keys still come out in a fixed order.
                switch (vSORTORDER)
                {
                    case 0:
                        lcquery.AppendFormat(" Order By TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 1:
                        lcquery.AppendFormat(" Order By TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 2:
                        lcquery.AppendFormat(" Order By TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 3:
                        lcquery.AppendFormat(" Order By TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 4:
                        lcquery.AppendFormat(" Order By TBLCDSLCLMAST.cclientpincode,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 5:
                        lcquery.AppendFormat(" Order By TBLCDSLCLMAST.cclientpincode,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 6:
                        lcquery.AppendFormat(" Order By TBLCDSLCLMAST.cclientpincode,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 7:
                        lcquery.AppendFormat(" Order By TBLCDSLCLMAST.cclientpincode,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    default:
                        lcquery.AppendFormat(" Order By TBLCDSLCLMAST.cclientboid ");
                        break;
                }
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcquery.ToString());
            }
            catch (Exception exs)
            {
                lcErrorMessage = "Error : " + exs.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcquery.ToString();
                }
                // A failure here returns null rather than rethrowing as GetBoDPC2Single does, so
                // callers must check for null and read lcErrorMessage.
                return null;
            }
        }


        /// <summary>
        /// Looks up the clients of a firm, or of all firms when vFirmnumber is zero or less, with
        /// address, status, back-office flags and a POA flag. It can be restricted to the
        /// operator's branches and to a BO id or name filter taken from vBoid. DISTINCT drops any
        /// repeated rows the joins produce.
        /// </summary>
        public DataTable GetBoDPC2Single(int vFirmnumber, string vFinancialyear, string vBoid, string vBranchLogin, string vLoginName, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcquery = null;
            try
            {
                lcquery = new StringBuilder();
                lcquery.AppendLine(" select distinct TBLCDSLCLMAST.nFirmnumber,");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cClientBoId,  ");
                lcquery.AppendLine(" TBLCDSLCLMAST.cClientName,  ");
                lcquery.AppendLine(" TBLCDSLCLMAST.cBranchCode,  ");
                lcquery.AppendLine(" TBLCDSLCLMAST.cFamilyCode,  ");
                lcquery.AppendLine(" TBLCDSLCLMAST.cgroupcode, ");
                // A client with no row in tbltemp gets 'N' through nvl.
                lcquery.AppendLine(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA , ");
                // cHolding and the blank telephone, indicator and email columns are fixed values,
                // not read from any table.
                lcquery.AppendLine(" 'N'  as cHolding, ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cClientAddress1,  ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cClientAddress2, ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cClientAddress3, ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cClientCity,  ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cClientState,  ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cClientCountry,  ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cClientPincode,  ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno,  ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cClientFaxno,  ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cITPanNumber, ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cEmailAddress,  ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cPClientAddress1,  ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cPClientAddress2, ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cPClientAddress3,  ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cPClientcity, ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cPClientstate,  ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cPClientCountry, ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cPClientPincode,  ");
                lcquery.AppendLine(" ' ' as cPTelindicator, ");
                lcquery.AppendLine(" ' ' as cpclienttelephoneno, ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cPClientFaxno, ");
                lcquery.AppendLine(" ' ' as cPEmailAddress, ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.nCustomerCategorycode, ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.nCustomerStatuscode, ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.nBoSubStatus, ");
                lcquery.AppendLine(" TBLCDSLCLDETAILS.cCustomereducationcode, ");
                lcquery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cEasiFacility, ");
                lcquery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cEasiestFacility, ");
                lcquery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cOmittransactionstatement, ");
                lcquery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cOmitBoHoldingStatement, ");
                lcquery.AppendLine(" nvl(TBLCDSLCLBACKOFFDETAILS.cOmitBill,'N') as cOmitBill , ");
                lcquery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cOmitTranstmtWhileBillPrn, ");
                lcquery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cFreezaccount, ");
                lcquery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cDigitalStatus ");
                lcquery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,  ");
                // tbltemp gives one row per client. decode turns each joined POA row into 'Y' and
                // an absent one into 'N', and max picks 'Y' over 'N', so one qualifying POA holder
                // is enough.
                lcquery.AppendLine(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,max(decode(TBLCDSLBOPOAHOLDER.cclientboid,null,'N','Y')) as cClientPOA ");
                lcquery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLBOPOAHOLDER,TBLCDSLCOMPANY");
                lcquery.AppendLine(" where TBLCDSLCLMAST.cclientboid=TBLCDSLBOPOAHOLDER.cclientboid(+)");
                lcquery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOPOAHOLDER.nfirmnumber(+)");
                if (vFirmnumber > 0)
                {
                    lcquery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                }
                // The (+) on these conditions keeps them inside the outer join, so a client whose
                // POA rows are only for other holders or another status still gets a row, with
                // 'N'.
                lcquery.AppendLine(" and TBLCDSLBOPOAHOLDER.nholder(+)=1 and TBLCDSLBOPOAHOLDER.Cpoastatus(+)='N' ");
                // The inner join to TBLCDSLCOMPANY keeps only clients whose firm is present there.
                lcquery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");
                lcquery.AppendLine(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid) tbltemp ");
                lcquery.AppendLine(" where TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                lcquery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                lcquery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                lcquery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                lcquery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber= tbltemp.nfirmnumber(+) ");
                lcquery.AppendLine(" and TBLCDSLCLMAST.cclientboid=tbltemp.cclientboid(+) ");
                // Rows whose BO id equals cdpinternalreferenceno are left out.
                lcquery.AppendLine(" and TBLCDSLCLMAST.cclientboid != TBLCDSLCLMAST.cdpinternalreferenceno ");
                // The firm is filtered both in tbltemp and in the outer query, and a value of zero
                // or less leaves both filters out.
                if (vFirmnumber > 0)
                {
                    lcquery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                }
                // Only the exact text "Y" turns on the branch restriction. The MOBILE# marker in
                // vBoid adds a third source: branches whose cldusers text contains the login name
                // anywhere, found with instr.
                if (vBranchLogin == "Y")
                {
                    if (vBoid != null && vBoid.Contains("MOBILE#"))
                    {
                        lcquery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vLoginName));
                        lcquery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'   ", vFirmnumber, EscapeSqlText(vLoginName));
                        lcquery.AppendFormat(" union  select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and instr(tblCdslInetuser.cldusers,'{2}')>0  ) ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vLoginName));
                    }
                    else
                    {
                        lcquery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vLoginName));
                        lcquery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlText(vLoginName));
                    }
                }
                if (!string.IsNullOrWhiteSpace(vBoid))
                {
                    if (vBoid.Contains("MOBILE#"))
                    {
                        // The marker is removed wherever it occurs, and what is left is a client
                        // name prefix: "MOBILE#RAM" gives cclientname like 'RAM%', and "MOBILE#"
                        // alone adds no filter.
                        vBoid = vBoid.Replace("MOBILE#", "");
                        if (!string.IsNullOrWhiteSpace(vBoid))
                        {
                            lcquery.AppendFormat(" and TBLCDSLCLMAST.cclientname like '{0}%' ", EscapeSqlText(vBoid));
                        }                    
                    }
                    else
                    {
                        // Without the marker, vBoid matches any part of the BO id, so "1234" finds
                        // every id that contains 1234.
                        lcquery.AppendFormat(" and TBLCDSLCLMAST.cclientboid like '%{0}%' ", EscapeSqlText(vBoid));
                    }
                }
                lcquery.AppendLine(" order by TBLCDSLCLMAST.cClientName,tblcdslcldetails.cclientboid");
                // On success the message is "OK" followed by the full query text, not just "OK".
                lcErrorMessage = "OK"+lcquery.ToString();
                return ExecuteDataTable(lcquery.ToString());
            }
            catch (Exception exs)
            {
                lcErrorMessage = "Error : " + exs.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcquery.ToString();
                }
                // The error is rethrown after lcErrorMessage is set.
                throw;
            }
        }

        /// <summary>
        /// Lists the DPF7 rows of the firm in the date range with client name and ISIN short name,
        /// ordered by date and then BO id.
        /// </summary>
        public DataTable GetDataForDPF(long vFirmnumber, DateTime vFromdate, DateTime vTodate, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcquery = null;
            try
            {
                lcquery = new StringBuilder();

                lcquery.AppendFormat(" select TBLCDSLDPF7.dtransactiondate, TBLCDSLDPF7.cclientboid, TBLCDSLCLMAST.cclientname, ");
                lcquery.AppendFormat(" TBLCDSLDPF7.cisincode, TBLCDSLISIN.cisinshortname, TBLCDSLDPF7.NQUANTITY, TBLCDSLDPF7.CDESCRIPTION ");
                lcquery.AppendFormat("  From TBLCDSLDPF7, TBLCDSLCLMAST, TBLCDSLISIN ");
                lcquery.AppendFormat("  where TBLCDSLDPF7.nfirmnumber = {0} ", vFirmnumber);
                lcquery.AppendFormat("  and TBLCDSLDPF7.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcquery.AppendFormat(" and TBLCDSLDPF7.cclientboid = TBLCDSLCLMAST.cclientboid ");
                // The ISIN join is outer, so a row whose ISIN is absent from TBLCDSLISIN is kept
                // with a null short name. The client join is inner and drops rows for clients not
                // in the master.
                lcquery.AppendFormat("  and TBLCDSLDPF7.cisincode = TBLCDSLISIN.cisincode(+) ");
                lcquery.AppendFormat("  and TBLCDSLDPF7.dtransactiondate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                lcquery.AppendFormat("  and TBLCDSLDPF7.dtransactiondate <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                lcquery.AppendFormat("  order by TBLCDSLDPF7.dtransactiondate, TBLCDSLDPF7.cclientboid ");


                lcErrorMessage = "OK";
                return ExecuteDataTable(lcquery.ToString());
            }
            catch (Exception exs)
            {
                lcErrorMessage = "Error : " + exs.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcquery.ToString();
                }
                // On failure the method returns null, with lcErrorMessage already set.
                return null;
            }
        }

        /// <summary>
        /// Same shape as GetDataForDPF, but over TBLCDSLHIGHVALUE, adding NSUBNUMBER, CSERIALNO,
        /// CCOUNTERDPID, CCOUNTERBOID, NSEQUENCENO, CINSTRUCTIONREFERENCENO and NVALUE.
        /// </summary>
        public DataTable GetDataForDPG1(long vFirmnumber, DateTime vFromdate, DateTime vTodate, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcquery = null;
            try
            {
                lcquery = new StringBuilder();

                lcquery.AppendFormat(" select TBLCDSLHIGHVALUE.dtransactiondate,TBLCDSLHIGHVALUE.NSUBNUMBER,TBLCDSLHIGHVALUE.CSERIALNO, TBLCDSLHIGHVALUE.cclientboid, TBLCDSLCLMAST.cclientname, ");
                lcquery.AppendFormat(" TBLCDSLHIGHVALUE.cisincode, TBLCDSLISIN.cisinshortname, TBLCDSLHIGHVALUE.CCOUNTERDPID,TBLCDSLHIGHVALUE.CCOUNTERBOID,  TBLCDSLHIGHVALUE.NSEQUENCENO,TBLCDSLHIGHVALUE.CINSTRUCTIONREFERENCENO,TBLCDSLHIGHVALUE.NVALUE");
                lcquery.AppendFormat("  From TBLCDSLHIGHVALUE, TBLCDSLCLMAST, TBLCDSLISIN ");
                lcquery.AppendFormat("  where TBLCDSLHIGHVALUE.nfirmnumber = {0} ", vFirmnumber);
                lcquery.AppendFormat("  and TBLCDSLHIGHVALUE.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcquery.AppendFormat(" and TBLCDSLHIGHVALUE.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcquery.AppendFormat("  and TBLCDSLHIGHVALUE.cisincode = TBLCDSLISIN.cisincode(+) ");
                lcquery.AppendFormat("  and TBLCDSLHIGHVALUE.dtransactiondate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                lcquery.AppendFormat("  and TBLCDSLHIGHVALUE.dtransactiondate <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                lcquery.AppendFormat("  order by TBLCDSLHIGHVALUE.dtransactiondate, TBLCDSLHIGHVALUE.cclientboid ");


                lcErrorMessage = "OK";
                return ExecuteDataTable(lcquery.ToString());
            }
            catch (Exception exs)
            {
                lcErrorMessage = "Error : " + exs.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcquery.ToString();
                }
                return null;
            }
        }

        /// <summary>
        /// Accepts a list such as "('A','O''B', C)". One outer pair of parentheses is stripped and
        /// the text is split on commas. An item wrapped in quotes loses them and has '' turned back
        /// into ', then each item is passed to EscapeSqlText and requoted. A quoted value holding a
        /// comma is split into two items, an empty item becomes '', and a lone quote stays as text
        /// because it is shorter than two characters.
        /// </summary>
        private static string ToSqlTextList(string list)
        {
            string inner = list.Trim();
            if (inner.StartsWith("(") && inner.EndsWith(")"))
            {
                inner = inner.Substring(1, inner.Length - 2);
            }
            List<string> items = new List<string>();
            foreach (string part in inner.Split(','))
            {
                string item = part.Trim();
                if (item.Length >= 2 && item[0] == '\'' && item[item.Length - 1] == '\'')
                {
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                }
                items.Add("'" + EscapeSqlText(item) + "'");
            }
            return "(" + string.Join(",", items) + ")";
        }

        /// <summary>
        /// Splits on commas, strips spaces and quotes around each item and parses it in the
        /// invariant culture, allowing only a leading sign and a decimal point, so "'1', 2 ,-3.50"
        /// gives "1,2,-3.50". An empty item, a thousands separator or an exponent throws
        /// FormatException. The result has no parentheses, so the caller supplies them.
        /// </summary>
        private static string ToSqlNumberList(string list)
        {
            List<string> items = new List<string>();
            foreach (string part in list.Split(','))
            {
                string item = part.Trim().Trim('\'').Trim();
                items.Add(decimal.Parse(item, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
            }
            return string.Join(",", items);
        }

    }
}
