/*
 * Builds Oracle SQL for the RTA restatement letter, the failed-instruction letter and that
 * letter's client pick list, using two local helpers to put caller text into SQL. SqlText doubles
 * single quotes for values placed inside quoted literals. SqlInList turns a comma list into an IN
 * list of bare integers and quoted strings. GetDataRTARestateRejectLetter and
 * GetClientListForFailInst each run one query through ExecuteDataTable.
 * GetReportDataForFailInstLetterData sends a main query and a signatory query to
 * ExecuteQueryUsingThread and returns the shared loDataSet field. All three report "OK" or the
 * exception's stack trace through lcErrorMessage, and return null on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Dynamic;
using System.Data;
using Oracle.ManagedDataAccess.Client;

using Ionic.Zip;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using System.Data.OleDb;

namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {

        /// <summary>
        /// Doubles each single quote so the value can sit between quotes in SQL, e.g. O'Neil
        /// becomes O''Neil. Null comes back as null, which string.Format renders as empty text,
        /// giving ''.
        /// </summary>
        private static string SqlText(string lcValue)
        {
            return lcValue == null ? null : lcValue.Replace("'", "''");
        }

        /// <summary>
        /// Builds an IN list from text such as "('A1', 42, x'y)". Outer parentheses are dropped and
        /// each item is trimmed. An item already in quotes is unquoted, its doubled quotes are
        /// collapsed and it is then re-escaped, so 'O''Neil' stays 'O''Neil' instead of being
        /// doubled twice. The example returns "('A1',42,'x''y')". Callers check for blank input
        /// first, because a null list would throw on Trim.
        /// </summary>
        private static string SqlInList(string lcList)
        {
            string lcItems = lcList.Trim();
            if (lcItems.StartsWith("(") && lcItems.EndsWith(")"))
            {
                lcItems = lcItems.Substring(1, lcItems.Length - 2);
            }
            List<string> loItems = new List<string>();
            foreach (string lcItem in lcItems.Split(','))
            {
                string lcValue = lcItem.Trim();
                long lnValue;
                // The Length >= 2 test stops a lone "'" from counting as a quoted item, which
                // would make the Substring length negative; such an item falls to the last branch
                // and is escaped as text.
                if (lcValue.Length >= 2 && lcValue.StartsWith("'") && lcValue.EndsWith("'"))
                {
                    loItems.Add("'" + SqlText(lcValue.Substring(1, lcValue.Length - 2).Replace("''", "'")) + "'");
                }
                else if (long.TryParse(lcValue, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out lnValue))
                {
                    loItems.Add(lnValue.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                else
                {
                    // Text that is neither quoted nor an integer, such as x'y, is escaped and then
                    // wrapped in quotes.
                    loItems.Add("'" + SqlText(lcValue) + "'");
                }
            }
            return "(" + string.Join(",", loItems) + ")";
        }

        #region "RTA Restatement / Rejection Letter"
        /// <summary>
        /// Returns restatement rows for the firm entered within the date range, with the address
        /// and RTA name the letter needs, or null with the stack trace in lcErrorMessage. Optional
        /// filters are gathered in lcWhere and appended after the fixed WHERE clause, before ORDER
        /// BY.
        /// </summary>
        public DataTable GetDataRTARestateRejectLetter(int lnFirmNumber, Boolean lbCode, long? lnRtaIdFrom, long? lnRtaIdTo, Boolean lbAlpha, string lcRtaNameFrom, string lcRtaNameTo, string lcDrnFrom, string lcDrnTo, Boolean lbNode, string lcUdsRtas, int lnSortOrder, string lcRtaAddress, string lcPrintPhyshareTranno, bool lbRtaList, DateTime ldDateFrom, DateTime ldDateTo, ref string lcErrorMessage, Boolean lbReturnError = false)
        {
            string lcWhere = string.Empty;
            string lcOrderBy = string.Empty;
            StringBuilder lcsb = new StringBuilder();

            try
            {
                // The id range needs lbCode and both bounds. & on two bools evaluates both sides,
                // which has no side effects here. No order check is made, so From 50, To 10 simply
                // matches nothing.
                if ((lnRtaIdFrom.HasValue && lnRtaIdTo.HasValue) & lbCode)
                {
                    lcWhere += string.Format(" And (TBLCDSLRTAMAST.nrtaid >= {0} ", lnRtaIdFrom);
                    lcWhere += string.Format(" And TBLCDSLRTAMAST.nrtaid <= {0} )", lnRtaIdTo);
                }

                // The name range needs lbAlpha and both names; SqlText escapes quotes in each
                // bound.
                if ((!string.IsNullOrWhiteSpace(lcRtaNameFrom) && !string.IsNullOrWhiteSpace(lcRtaNameTo)) & lbAlpha)
                {
                    lcWhere += string.Format(" And (TBLCDSLRTAMAST.crtafirstname >= '{0}' ", SqlText(lcRtaNameFrom));
                    lcWhere += string.Format(" And TBLCDSLRTAMAST.crtafirstname <= '{0}' )", SqlText(lcRtaNameTo));
                }

                // The DRN bounds filter the restatement RRN number whenever both are non-blank,
                // with no switch flag. Convert.ToInt64 throws on non-numeric text, and the catch
                // then returns null.
                if (!string.IsNullOrWhiteSpace(lcDrnFrom) && !string.IsNullOrWhiteSpace(lcDrnTo))
                {
                    lcWhere += string.Format(" And (TBLCDSLRESTAT.NRRNNUMBER   >= {0} ", Convert.ToInt64(lcDrnFrom));
                    lcWhere += string.Format(" And TBLCDSLRESTAT.NRRNNUMBER  <= {0} )", Convert.ToInt64(lcDrnTo));
                }
                // An explicit RTA list needs lbNode; SqlInList writes numeric ids bare and
                // anything else quoted.
                if (!string.IsNullOrWhiteSpace(lcUdsRtas) & lbNode)
                {
                    lcWhere += string.Format(" And  TBLCDSLRTAMAST.nrtaid  in {0} ", SqlInList(lcUdsRtas.ToString()));
                }
                // Here 1 means name first, and any other value, including 0, means id first.
                // Client name, BO id and crtaaddress1 break ties in both orders.
                if (lnSortOrder == 1)
                {
                    lcOrderBy = string.Format(" order by TBLCDSLRTAMAST.crtafirstname, TBLCDSLISIN.nrtaid, TBLCDSLCLMAST.cclientname, TBLCDSLCLMAST.cclientboid, crtaaddress1  ");
                }
                else
                {
                    lcOrderBy = string.Format(" order by TBLCDSLISIN.nrtaid, TBLCDSLRTAMAST.crtafirstname, TBLCDSLCLMAST.cclientname, TBLCDSLCLMAST.cclientboid, crtaaddress1  ");
                }

                // Exactly "N" selects the RTA detail address; any other value, including null,
                // selects the ISIN-preferred address from tbltemp.
                if (lcRtaAddress == "N")
                {
                    // Constant columns give every row ndematrejectedqty 0, dclosedate as today's
                    // date at midnight and cdrnstatus as a space. CMFRRFNUMBER and NRRNNUMBER are
                    // renamed cdrfnumber and ndrnnumber, so the result carries those column names.
                    lcsb.AppendLine("select TBLCDSLCLMAST.nfirmnumber, TBLCDSLRESTAT.CMFRRFNUMBER AS cdrfnumber, TBLCDSLRESTAT.cisincode, 0 AS ndematrejectedqty, ");
                    lcsb.AppendLine("       TRUNC(SYSDATE) AS dclosedate, ' ' AS cdrnstatus, TBLCDSLRESTAT.cclientboid, ");
                    lcsb.AppendLine("       TBLCDSLCLMAST.cclientname,  ");
                    lcsb.AppendLine("       TBLCDSLISIN.nrtaid, TBLCDSLRESTAT.NRRNNUMBER  AS ndrnnumber, ");
                    lcsb.AppendLine("       initcap(TBLCDSLRTADET.crtaaddress1) as crtaaddress1, initcap(TBLCDSLRTADET.crtaaddress2) as crtaaddress2, initcap(TBLCDSLRTADET.crtaaddress3) as crtaaddress3, initcap(TBLCDSLRTADET.crtacity) as crtacity, initcap(TBLCDSLRTADET.crtastate) as crtastate, ");
                    lcsb.AppendLine("       initcap(TBLCDSLRTADET.crtacountry) as crtacountry , TBLCDSLRTADET.crtaphone1, TBLCDSLRTADET.crtaphone2, TBLCDSLRTADET.crtazip,  ");
                    lcsb.AppendLine("       TBLCDSLISIN.cisinshortname,  TBLCDSLRTAMAST.crtafirstname ");
                    lcsb.AppendLine("  from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLRESTAT,   TBLCDSLRTADET, TBLCDSLRTAMAST  ");
                    lcsb.AppendLine(" where TBLCDSLRESTAT.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                    lcsb.AppendLine("   and TBLCDSLRESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                    lcsb.AppendLine("   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid  ");
                    lcsb.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber  ");
                    lcsb.AppendLine("   and TBLCDSLRESTAT.cisincode = TBLCDSLISIN.cisincode(+)  ");
                    lcsb.AppendLine("   and TBLCDSLRESTAT.cisincode = TBLCDSLISIN.cisincode(+)  ");
                    lcsb.AppendLine("   and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid  ");
                    // Only RTAs with status 'A' are included. Firm and entry date always filter,
                    // with dates sent as dd/MM/yyyy to match the to_date mask.
                    lcsb.AppendLine("   and TBLCDSLRTAMAST.crtastatus = 'A'  ");
                    lcsb.AppendFormat(" and TBLCDSLRESTAT.nfirmnumber =  {0} ", lnFirmNumber);
                    lcsb.AppendFormat(" and TBLCDSLRESTAT.dentrydate >=  to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    lcsb.AppendFormat(" and TBLCDSLRESTAT.dentrydate <=  to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));

                }
                else
                {
                    lcsb.AppendLine(" select TBLCDSLCLMAST.nfirmnumber, TBLCDSLRESTAT.CMFRRFNUMBER AS cdrfnumber, TBLCDSLRESTAT.cisincode, 0 AS ndematrejectedqty,  ");
                    lcsb.AppendLine(" TRUNC(SYSDATE) AS dclosedate, ' ' AS cdrnstatus, TBLCDSLRESTAT.cclientboid,  ");
                    lcsb.AppendLine(" TBLCDSLCLMAST.cclientname,   ");
                    lcsb.AppendLine(" TBLCDSLISIN.nrtaid, TBLCDSLRESTAT.NRRNNUMBER AS ndrnnumber,  ");
                    lcsb.AppendLine("  initcap(tbltemp.crtaaddress1) as crtaaddress1,  initcap(tbltemp.crtaaddress2) as crtaaddress2,  initcap(tbltemp.crtaaddress3) as crtaaddress3,  initcap(tbltemp.crtacity) as crtacity,  initcap(tbltemp.crtastate) as crtastate,  ");
                    lcsb.AppendLine("  initcap(tbltemp.crtacountry) as crtacountry, tbltemp.crtaphone1, tbltemp.crtaphone2, tbltemp.crtazip, TBLCDSLISIN.cisinshortname,  ");
                    lcsb.AppendLine("     TBLCDSLRTAMAST.crtafirstname  ");
                    lcsb.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLRESTAT,   TBLCDSLRTADET, TBLCDSLRTAMAST,   ");
                    lcsb.AppendLine(" (select decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress1, cisinaddress1) as crtaaddress1,  ");
                    lcsb.AppendLine("           decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress2, cisinaddress2) as crtaaddress2,  ");
                    lcsb.AppendLine("           decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress3, cisinaddress3) as crtaaddress3,  ");
                    lcsb.AppendLine("           decode(TBLCDSLISIN.cisinaddress1, null, crtacity, cisincity) as crtacity,  ");
                    lcsb.AppendLine("           decode(TBLCDSLISIN.cisinaddress1, null, crtastate, cisinstate) as crtastate,  ");
                    lcsb.AppendLine("           decode(TBLCDSLISIN.cisinaddress1, null, crtacountry, cisincountry) as crtacountry,  ");
                    lcsb.AppendLine("           decode(TBLCDSLISIN.cisinaddress1, null, crtaphone1, cisinphone1) as crtaphone1,  ");
                    lcsb.AppendLine("           decode(TBLCDSLISIN.cisinaddress1, null, crtaphone2, cisinphone2) as crtaphone2,  ");
                    lcsb.AppendLine("           decode(TBLCDSLISIN.cisinaddress1, null, crtazip, cisinzip) as crtazip, TBLCDSLISIN.cisincode, TBLCDSLISIN.nrtaid  ");
                    lcsb.AppendLine("      from TBLCDSLISIN, TBLCDSLRTADET  ");
                    lcsb.AppendLine("      where TBLCDSLISIN.nrtaid = TBLCDSLRTADET.nrtaid) tbltemp  ");
                    lcsb.AppendLine(" where TBLCDSLRESTAT.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                    lcsb.AppendLine(" and TBLCDSLRESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                    lcsb.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid  ");
                    lcsb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber  ");
                    lcsb.AppendLine(" and TBLCDSLRESTAT.cisincode = TBLCDSLISIN.cisincode(+)  ");
                    // Joining tbltemp on both RTA id and ISIN code ties each restatement row to
                    // the address row for its own ISIN.
                    lcsb.AppendLine(" and TBLCDSLRTADET.nrtaid = tbltemp.nrtaid  ");
                    lcsb.AppendLine(" and TBLCDSLISIN.cisincode = tbltemp.cisincode  ");
                    lcsb.AppendLine(" and TBLCDSLRESTAT.cisincode = TBLCDSLISIN.cisincode(+)  ");
                    lcsb.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid  ");
                    lcsb.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A'  ");
                    lcsb.AppendFormat(" and TBLCDSLRESTAT.nfirmnumber = {0} ", lnFirmNumber);
                    lcsb.AppendFormat(" and TBLCDSLRESTAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    lcsb.AppendFormat(" and TBLCDSLRESTAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                }

                // lcWhere follows the fixed conditions and comes before ORDER BY, which must end
                // the statement.
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    lcsb.AppendLine(lcWhere);
                }

                lcsb.AppendLine(lcOrderBy);

                lcErrorMessage = "OK";
                // The message becomes "OK " followed by the SQL before the query runs; if
                // execution then throws, the catch replaces it with the stack trace.
                if (lbReturnError)
                {
                    lcErrorMessage = "OK " + lcsb.ToString();
                }
                return ExecuteDataTable(lcsb.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }
        #endregion "RTA Restatement / Rejection Letter"
        
        
#region "Failed Instruction Receipt No SMS on Mobile/Email & Not Viewed Physical Instructions on AnyWhere Inst "


        /// <summary>
        /// Gathers error-flagged transactions of the firm's clients within the date range, with
        /// client address, branch and error description, plus the firm's signatory row. Returns the
        /// shared loDataSet after ExecuteQueryUsingThread, or null with the stack trace text.
        /// Client filters are optional and built in lcWhere; the date range and error-flag join
        /// always apply.
        /// </summary>
        public DataSet GetReportDataForFailInstLetterData(int lnFirmNumber, string vBRANCHCODE, string vGROUPCODE, string vFROMFAMILYCODE, string vTOFAMILYCODE, string lcUdsClients, Boolean lbCodeWise, string lcClientBoIdFrom, string lcClientBoIdTo, Boolean lbAlpha, string lcClientNameFrom, string lcClientNameTo, Boolean lbNone, DateTime ldDateFrom, DateTime ldDateTo, int vSortorder, Boolean vIsbranchlog, string vFiancialyear, string vUser, ref string lcErrorMessage, Boolean lbReturnError = false)
        {

            string lcWhere = string.Empty;
            StringBuilder lcsb1 = null;
            StringBuilder lcsb = null;
            string lcOrderBy = null;
            try
            {
                lcsb1 = new StringBuilder();
                lcsb = new StringBuilder();
                // Sort 0 orders by client name, then BO id; any other value orders by BO id only.
                if (vSortorder == 0)
                {
                    lcOrderBy = " order by TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ";
                }
                else
                {
                    lcOrderBy = " order by TBLCDSLCLMAST.cclientboid ";
                }

                // Name bounds are compared with the trimmed client name, so leading or trailing
                // spaces in stored names do not affect matching.
                if (!string.IsNullOrWhiteSpace(lcClientNameFrom) & !string.IsNullOrWhiteSpace(lcClientNameTo) & lbAlpha)
                {
                    lcWhere += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", SqlText(lcClientNameFrom));
                    lcWhere += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", SqlText(lcClientNameTo));
                }
                // BO ids are compared as quoted strings, character by character. "13" sorts after
                // "1200" and before "1300", so the range "1200" to "1300" includes "13".
                if (!string.IsNullOrWhiteSpace(lcClientBoIdFrom) & !string.IsNullOrWhiteSpace(lcClientBoIdTo) & lbCodeWise)
                {
                    lcWhere += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", SqlText(lcClientBoIdFrom));
                    lcWhere += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", SqlText(lcClientBoIdTo));
                }
                // With lbNone and a client list, rows are limited to those BO ids through
                // SqlInList.
                if (!string.IsNullOrWhiteSpace(lcUdsClients) & lbNone)
                {
                    lcWhere += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", SqlInList(lcUdsClients));
                }
                // Branch and group codes are exact matches, each applied on its own whenever it is
                // non-blank.
                if (!string.IsNullOrWhiteSpace(vBRANCHCODE))
                {
                    lcWhere += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", SqlText(vBRANCHCODE));
                }
                if (!string.IsNullOrWhiteSpace(vGROUPCODE))
                {
                    lcWhere += string.Format(" And TBLCDSLCLMAST.cgroupcode = '{0}' ", SqlText(vGROUPCODE));
                }
                // The family code range needs both ends and has no switch flag.
                if (!string.IsNullOrWhiteSpace(vFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vTOFAMILYCODE))
                {
                    lcWhere += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", SqlText(vFROMFAMILYCODE));
                    lcWhere += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", SqlText(vTOFAMILYCODE));
                }
                // A branch-login user sees only clients whose branch is one of theirs. That means
                // a branch listed for the given financial year in tblCdslInetuser, or a sub-branch
                // in TBLCDSLIESUBBRANCH with Callowdplogin 'Y'. The parenthesis opened here closes
                // at the end of the union fragment, so the two lines must stay together and in
                // this order.
                if (vIsbranchlog == true)
                {
                    lcWhere += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", SqlText(vFiancialyear), lnFirmNumber, SqlText(vUser));
                    lcWhere += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, SqlText(vUser));
                }
                lcsb.AppendLine("select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,  TBLCDSLCLMAST.cclientname, ");
                lcsb.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                // cclientcityPin: a null city gives "Pin : " followed by the pincode. Otherwise
                // the initcapped city, a comma and a space come first, e.g. city "north" and pin
                // 400001 give "North, Pin : 400001". In Oracle '' is null, so decode on
                // nvl(city,'') matches the null case.
                lcsb.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,''))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                lcsb.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                lcsb.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,tblcdslcldetails.citpannumber,TBLCDSLCLMAST.cbranchcode,tblcdslbrmast.cbranchname,  ");
                lcsb.AppendLine(" tblcdsltrnhistorynew.dtransactiondate,tblcdsltrnhistorynew.cisincode,tblcdslisin.cisinshortname,tblcdsltrnhistorynew.nquantity,tblcdsltrnhistorynew.ntransactionstatuscode,tblcdslerrorcdas.CERRORDESCRIPTION ");
                lcsb.AppendLine("from TBLCDSLCOMPANY, TBLCDSLCLDETAILS, TBLCDSLCLMAST,tblcdslbrmast,tblcdsltrnhistorynew ,tblcdslerrorcdas,tblcdslisin ");
                // AppendFormat adds no newline and the next fragment starts with "and", so the
                // trailing space in this format text keeps the firm number apart from it.
                lcsb.AppendFormat("where TBLCDSLCOMPANY.nfirmnumber = {0} ", lnFirmNumber);
                lcsb.AppendLine("and TBLCDSLCLDETAILS.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                lcsb.AppendLine("and TBLCDSLCLDETAILS.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcsb.AppendLine("and TBLCDSLCLDETAILS.cclientboid = TBLCDSLCLMAST.cclientboid ");


                lcsb.AppendLine("and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                lcsb.AppendLine("and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");

                lcsb.AppendLine("and tblcdsltrnhistorynew.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcsb.AppendLine("and tblcdsltrnhistorynew.cclientboid = TBLCDSLCLMAST.cclientboid ");
                // Transaction dates are inclusive of both days, using the same dd/MM/yyyy to_date
                // conversion; the pair is wrapped in its own parentheses.
                lcsb.AppendFormat("and ( tblcdsltrnhistorynew.dtransactiondate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcsb.AppendFormat("and tblcdsltrnhistorynew.dtransactiondate <= to_date('{0}', 'dd/mm/yyyy') ) ", ldDateTo.ToString("dd/MM/yyyy"));

                // The numeric status code is converted to text and trimmed on both sides so it can
                // equal the text error code; only codes flagged 'Y' in tblcdslerrorcdas count.
                lcsb.AppendLine("and trim(to_char(tblcdsltrnhistorynew.ntransactionstatuscode)) =trim(tblcdslerrorcdas.cerrorcode) ");
                lcsb.AppendLine("and  tblcdslerrorcdas.cerrorflag='Y' ");
                lcsb.AppendLine("and  tblcdsltrnhistorynew.cisincode=tblcdslisin.cisincode ");




                // Optional filters follow the fixed joins and come before ORDER BY.
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    lcsb.AppendLine(lcWhere);
                }



                lcsb.AppendLine(lcOrderBy);

                lcErrorMessage = "OK";

                // Signatory query for the same firm, joined to TBLCDSLREPORT on report code 0; the
                // extra 0 argument has no placeholder and AppendFormat ignores it.
                lcsb1.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ", 0);
                lcsb1.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ", 0);

                lcsb1.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                lcsb1.AppendFormat(" and TBLCDSLREPORT.nreportcode=0 ");


                // The main rows go out as TblMain and the signatory row as TblAuthSign, in one
                // ExecuteQueryUsingThread call.
                List<lcQueryList> lnQuery = new List<lcQueryList>();
                lcQueryList lcQueryList1 = new lcQueryList();
                lcQueryList lcQueryList2 = new lcQueryList();


                lcQueryList1.lcQuery = lcsb.ToString();
                lcQueryList1.lcTableName = "TblMain";

                lcQueryList2.lcQuery = lcsb1.ToString();
                lcQueryList2.lcTableName = "TblAuthSign";




                lnQuery.Add(lcQueryList1);
                lnQuery.Add(lcQueryList2);


                ExecuteQueryUsingThread(lnQuery);

                lcErrorMessage = "OK";
                // With lbReturnError the message keeps its "OK" start and adds both SQL texts on
                // the following lines.
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcsb.ToString() + Environment.NewLine + lcsb1.ToString();
                }
                return loDataSet;
            }
            catch (Exception ex)
            {
                // Any exception from building or running the queries replaces the message with the
                // stack trace text and returns null.
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }


        /// <summary>
        /// Lists distinct active clients of the firm with at least one error-flagged transaction in
        /// the date range, with DP status description and account dates, ordered by BO id. Returns
        /// null with the stack trace text if building or running the query throws.
        /// </summary>
        public DataTable GetClientListForFailInst(int lnFirmNumber, DateTime ldFromDate, DateTime ldToDate, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            StringBuilder lcsb = null;

            try
            {
                lcsb = new StringBuilder();

                lcsb.AppendLine(" select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                lcsb.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate,TBLCDSLCLMAST.cclientstatus   ");
                lcsb.AppendLine(" from TBLCDSLCLMAST,   TBLCDSLDPSTATUS,TBLCDSLCLDETAILS ");
                lcsb.AppendLine(" where TBLCDSLCLMAST.cclientstatus='A' ");
                // Outer joins keep a client even when it has no status description or detail row.
                lcsb.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                lcsb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber(+) ");
                lcsb.AppendLine(" and TBLCDSLCLMAST.cClientBoId = TBLCDSLCLDETAILS.cClientBoId(+) ");
                lcsb.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", lnFirmNumber);
                // The EXISTS subquery is correlated on firm and BO id and uses the same error-code
                // match as the letter query. Its parenthesis closes on the error-flag line, so the
                // branch filter below sits outside it.
                lcsb.AppendFormat(" and exists (select 'x' from tblcdsltrnhistorynew,tblcdslerrorcdas where tblcdsltrnhistorynew.nfirmnumber={0} ", lnFirmNumber);
                lcsb.AppendFormat(" and tblcdsltrnhistorynew.dtransactiondate >= to_date('{0}', 'dd/mm/yyyy') ", ldFromDate.ToString("dd/MM/yyyy"));
                lcsb.AppendFormat(" and tblcdsltrnhistorynew.dtransactiondate <= to_date('{0}', 'dd/mm/yyyy')  ", ldToDate.ToString("dd/MM/yyyy"));

                lcsb.AppendLine("and tblcdsltrnhistorynew.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcsb.AppendLine("and tblcdsltrnhistorynew.cclientboid = TBLCDSLCLMAST.cclientboid ");

                lcsb.AppendLine("and trim(to_char(tblcdsltrnhistorynew.ntransactionstatuscode)) =trim(tblcdslerrorcdas.cerrorcode) ");
                lcsb.AppendLine("and  tblcdslerrorcdas.cerrorflag='Y' ) ");




                // Applies the same branch-login restriction as the letter query, this time to the
                // outer client list.
                if (vIsBranchlogin == true)
                {
                    lcsb.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", SqlText(vFinancialyear), lnFirmNumber, SqlText(vUsername));
                    lcsb.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, SqlText(vUsername));
                }

                lcsb.AppendLine(" order by TBLCDSLCLMAST.cclientboid");

                lcErrorMessage = "OK";
                return ExecuteDataTable(lcsb.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

#endregion
    }
}
