/*
 * Builds Oracle SQL text for three letter-report queries on the request header and detail tables
 * and runs it through execution helpers of the class. Each query method reports status through its
 * ref string: "OK" on success, or the exception's stack trace with a null return on failure. The
 * first method gathers detail rows with status 'C' plus client, address, holder, branch and
 * security data. It sends that query together with a signatory lookup as one named batch. The
 * other two list RTAs or DRN numbers for detail rows with status 'S' within an entry-date range,
 * and ValidateLiteralList checks the caller-supplied client list before it is spliced into SQL.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using Oracle.ManagedDataAccess.Client;

namespace TelraVio
{
    /// <summary>
    /// This is the Data Access Layer for Letters Report screen.
    /// </summary>
    public partial class RptLetters : ValidateConnection
    {
        /// <summary>
        /// Each optional filter applies only when its flag (lbAlpha, lbCode, lbNone) is set and its
        /// values are non-blank, but the DRN range has no flag and applies whenever both bounds are
        /// given. The close-date range is always applied, and lbReturnError appends both query
        /// texts to the "OK" message.
        /// </summary>
        public DataSet GetDataClientDestatCloseData(int lnFirmNumber, bool lbCode, string lcClientBoIdFrom,
            string lcClientBoIdTo, bool lbAlpha, string lcClientNameFrom, string lcClientNameTo, bool lbNone, string lcUdsClients,
            string lcDRNNoFrom, string lcDRNNoTo, int lnSortOption, DateTime ldDateFrom, DateTime ldDateTo, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Every piece added to lcCondition starts with " And", so the whole string can follow
            // the fixed WHERE clause as-is.
            string lcCondition = string.Empty, lcOrder = string.Empty;
            StringBuilder loSB = null;
            try
            {
                #region Generate Condition Clause

                loSB = new StringBuilder();
                //if alpha option for client selected   
                if (!string.IsNullOrWhiteSpace(lcClientNameFrom) & !string.IsNullOrWhiteSpace(lcClientNameTo) & lbAlpha)
                {
                    lcCondition += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", EscapeSqlLiteral(lcClientNameFrom));
                    lcCondition += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", EscapeSqlLiteral(lcClientNameTo));
                }
                //if option for from client and to client selected
                if (!string.IsNullOrWhiteSpace(lcClientBoIdFrom) & !string.IsNullOrWhiteSpace(lcClientBoIdTo) & lbCode)
                {
                    lcCondition += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlLiteral(lcClientBoIdFrom));
                    lcCondition += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlLiteral(lcClientBoIdTo));
                }

                //if option for clients entered selected
                if (!string.IsNullOrWhiteSpace(lcUdsClients) & lbNone)
                {
                    // ValidateLiteralList returns the trimmed list text unchanged or throws
                    // ArgumentException, and the catch below turns that into a null result.
                    lcCondition += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", ValidateLiteralList(lcUdsClients));
                }
                //if option for DRN NO selected
                if ((!string.IsNullOrWhiteSpace(lcDRNNoFrom) && !string.IsNullOrWhiteSpace(lcDRNNoTo)))
                {
                    lcCondition += string.Format(" And ( TBLCDSLPHYSICALTODESTATDET.ndrnnumber  >= {0} ", long.Parse(lcDRNNoFrom, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
                    lcCondition += string.Format(" And  TBLCDSLPHYSICALTODESTATDET.ndrnnumber  <= {0} )", long.Parse(lcDRNNoTo, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
                }

                // For a branch login, results are limited to branch codes listed for the user in
                // the financial year plus sub-branches flagged 'Y'. The subquery's parenthesis
                // opens in the first string and closes in the second, so the two appends must stay
                // together.
                if (vIsBranchlogin == true)
                {
                    lcCondition += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), lnFirmNumber, EscapeSqlLiteral(vUsername));
                    lcCondition += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlLiteral(vUsername));
                }
                #endregion

                #region Generate sorting Clause

                // The RTA id always sorts first. Option 0 orders by client name before client
                // code, and any other value puts the code first.
                if (lnSortOption == 0)
                {
                    lcOrder = " order by TBLCDSLPHYSICALTODESTATDET.nrtaid, TBLCDSLCLMAST.cclientname, cclientboid, TBLCDSLPHYSICALTODESTAT.cdrfnumber, ";
                    lcOrder += " TBLCDSLPHYSICALTODESTATDET.cisincode, TBLCDSLPHYSICALTODESTATDET.ndrnnumber, TBLCDSLPHYSICALTODESTATDET.nsubtransaction ";
                }
                else
                {
                    lcOrder = " order by TBLCDSLPHYSICALTODESTATDET.nrtaid,  cclientboid,TBLCDSLCLMAST.cclientname, TBLCDSLPHYSICALTODESTAT.cdrfnumber, ";
                    lcOrder += " TBLCDSLPHYSICALTODESTATDET.cisincode, TBLCDSLPHYSICALTODESTATDET.ndrnnumber, TBLCDSLPHYSICALTODESTATDET.nsubtransaction ";
                }
                #endregion

                // DISTINCT removes repeated rows produced by the joins, and ntransaction is the
                // constant 0 in every row.
                loSB.AppendLine(" select distinct TBLCDSLPHYSICALTODESTAT.nfirmnumber, TBLCDSLPHYSICALTODESTATDET.ndrnnumber as ndrnnumber, ");
                loSB.AppendLine(" TBLCDSLPHYSICALTODESTATDET.nrtaid, TBLCDSLPHYSICALTODESTATDET.nquantity, TBLCDSLPHYSICALTODESTATDET.cfolionumber, ");
                loSB.AppendLine(" 0 as ntransaction, TBLCDSLPHYSICALTODESTATDET.nsubtransaction, TBLCDSLPHYSICALTODESTAT.dlockinexpirydate, ");
                loSB.AppendLine(" TBLCDSLPHYSICALTODESTATDET.cisincode, TBLCDSLPHYSICALTODESTAT.cclientboid, ");
                loSB.AppendLine(" TBLCDSLPHYSICALTODESTAT.cdrfnumber as cdrfnumber,   ");
                loSB.AppendLine(" TBLCDSLPHYSICALTODESTAT.dentrydate, TBLCDSLPHYSICALTODESTATDET.nnoofcertificates, ");
                loSB.AppendLine(" TBLCDSLCLMAST.cclientname, TBLCDSLISIN.cisinshortname,  TBLCDSLRTAMAST.crtafirstname, ");
                loSB.AppendLine(" TBLCDSLPHYSICALTODESTAT.clockinstatus as clockinstatus, tblcdslisinsectype.csecuritytypedescription as csecuritydescription, ");
                loSB.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                loSB.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE  ");
                // cclientcityPin prefixes the title-cased city and ", " only when a city exists.
                // For example, city "PUNE" with pin "411001" gives "Pune, Pin : 411001", and no
                // city gives "Pin : 411001".
                loSB.AppendLine(" ,decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                loSB.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                loSB.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  ");
                loSB.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,");
                // The five name parts are joined with single spaces and trimmed only at the ends,
                // so a missing middle part leaves two spaces between the neighbouring words.
                loSB.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                loSB.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                loSB.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                loSB.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                loSB.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                loSB.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName, ");
                loSB.AppendLine(" tblcdslbrmast.cbranchcode,tblcdslbrmast.cbranchname,tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc,tblcdslcldetails.citpannumber,TBLCDSLPHYSICALTODESTATDET.DCLOSEDATE ");
                // In these comma joins, (+) marks the outer-joined side. Client details,
                // back-office details and branch master have no (+), so a client lacking any of
                // those rows is dropped.
                loSB.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLCUSTSTHOLDER, TBLCDSLISIN, TBLCDSLPHYSICALTODESTAT, TBLCDSLPHYSICALTODESTATDET, TBLCDSLRTAMAST,tblcdslbrmast,tblcdslclbackoffdetails,tblcdslisinsectype  ");
                loSB.AppendLine(" where TBLCDSLPHYSICALTODESTAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                loSB.AppendLine("  and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loSB.AppendLine("  and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber(+) ");
                loSB.AppendLine("  and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber(+) ");
                loSB.AppendLine("  and TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode(+) ");
                loSB.AppendLine("  and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)   ");
                loSB.AppendLine("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                loSB.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                loSB.AppendLine("  and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid ");
                loSB.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber ");
                loSB.AppendLine("  and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                loSB.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");

                // The holder table is outer-joined, so a client without a holder row still
                // appears, with cClientShName and cClientThName coming out empty.
                loSB.AppendLine("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                loSB.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");

                loSB.AppendLine("  and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                loSB.AppendLine("  and TBLCDSLRTAMAST.crtastatus = 'A' ");
                // AppendFormat adds no newline, but each fragment begins with a space, so keywords
                // stay separated when the text is joined.
                loSB.AppendFormat("  and TBLCDSLPHYSICALTODESTATDET.nfirmnumber = {0} ", lnFirmNumber);
                // Only detail rows with status 'C' are selected here, while the two list methods
                // below select status 'S'.
                loSB.AppendLine("  and (TBLCDSLPHYSICALTODESTATDET.cdrnstatus = 'C') ");
                loSB.AppendLine("  and TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode ");
                loSB.AppendLine("  and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                loSB.AppendLine("  and TBLCDSLRTAMAST.crtastatus = 'A' ");
                loSB.AppendFormat("  and TBLCDSLPHYSICALTODESTAT.nfirmnumber =  {0} ", lnFirmNumber);
                // These equalities repeat the earlier ones without (+). Together with the detail
                // status and close-date filters, they require a matching detail row for every
                // result.
                loSB.AppendLine(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber ");
                loSB.AppendLine(" and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber ");
                // Both bounds carry only the day, so they compare as midnight. A DCLOSEDATE later
                // than midnight on ldDateTo therefore falls outside the range.
                loSB.AppendFormat(" and TBLCDSLPHYSICALTODESTATDET.DCLOSEDATE >=to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSB.AppendFormat(" and TBLCDSLPHYSICALTODESTATDET.DCLOSEDATE <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));

                // The optional filters go after all fixed conditions and before ORDER BY.
                if (!string.IsNullOrWhiteSpace(lcCondition))
                {
                    loSB.AppendLine(lcCondition);
                }

                loSB.AppendLine(lcOrder);

                // The second query reads the signatory and print-signature setting for this firm
                // under report code 5. It does not depend on any of the filters above.
                StringBuilder loSBAuth = new StringBuilder();

                loSBAuth.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                loSBAuth.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                loSBAuth.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                loSBAuth.AppendFormat(" and TBLCDSLREPORT.nreportcode=5 ");


                // Both queries go to ExecuteQueryUsingThread in one list, and each carries the
                // name that labels its result table: TblMain and TblAuthSign.
                List<lcQueryList> laQueryList = new List<lcQueryList>();
                lcQueryList QlistMain = new lcQueryList();
                lcQueryList QlistAuth = new lcQueryList();
                QlistMain.lcQuery = loSB.ToString(); QlistMain.lcTableName = "TblMain";
                QlistAuth.lcQuery = loSBAuth.ToString(); QlistAuth.lcTableName = "TblAuthSign";
                laQueryList.Add(QlistMain); laQueryList.Add(QlistAuth);
                ExecuteQueryUsingThread(laQueryList);

                lcErrorMessage = "OK";

                if (lbReturnError)
                {
                    lcErrorMessage += Environment.NewLine + "Query : " + loSB.ToString() + Environment.NewLine + loSBAuth.ToString();
                }

                // The method returns loDataSet rather than a value produced inside this method.
                return loDataSet;
            }
            catch (Exception ex)
            {
                // Any failure, whether in parsing, list validation or execution, yields the stack
                // trace instead of ex.Message, along with a null result. Callers can only
                // recognise success by the message being "OK".
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Lists each distinct active RTA, under the aliases NRTACODE and CRTANAME, that has a
        /// detail row with status 'S' whose header entry date falls within the given days. The RTA
        /// is reached through the detail row's ISIN, whereas GetDrnSingleRTADestateSetupLetter uses
        /// the detail row's own nrtaid.
        /// </summary>
        public DataTable GetRTADestatSetupListSingleData(long lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, ref string lcErrorMessage)
        {
            StringBuilder loSB = null;
            try
            {
                loSB = new StringBuilder();
                loSB.AppendLine(" select distinct TBLCDSLPHYSICALTODESTATDET.nfirmnumber as nfirmnumber,   ");
                loSB.AppendLine("TBLCDSLRTAMAST.nrtaid as NRTACODE,TBLCDSLRTAMAST.crtafirstname as CRTANAME  ");
                loSB.AppendLine(" from TBLCDSLRTAMAST, TBLCDSLPHYSICALTODESTAT, TBLCDSLPHYSICALTODESTATDET, TBLCDSLISIN ");
                loSB.AppendLine("where TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode ");
                loSB.AppendLine("  and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber ");
                loSB.AppendLine("  and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber ");
                loSB.AppendLine("  and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                loSB.AppendLine("  and TBLCDSLRTAMAST.crtastatus = 'A' ");
                loSB.AppendFormat("  and TBLCDSLPHYSICALTODESTAT.nfirmnumber= {0} ", lnFirmNumber);
                loSB.AppendLine("  and (TBLCDSLPHYSICALTODESTATDET.cdrnstatus = 'S')  ");
                loSB.AppendFormat("  and TBLCDSLPHYSICALTODESTAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSB.AppendFormat("  and TBLCDSLPHYSICALTODESTAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));

                // "OK" is set before the query runs. If ExecuteDataTable throws, the catch
                // replaces it with the stack trace.
                lcErrorMessage = "OK";
                return ExecuteDataTable(loSB.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Returns the distinct DRN numbers with their active RTA for detail rows with status 'S'
        /// within the entry-date range. An optional single DRN narrows the result.
        /// </summary>
        public DataTable GetDrnSingleRTADestateSetupLetter(int lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, long? lnDrnNo, ref string lcErrorMessage)
        {
            StringBuilder loSB = null;
            try
            {
                loSB = new StringBuilder();
                loSB.AppendLine(" select distinct TBLCDSLPHYSICALTODESTAT.nfirmnumber as nfirmnumber, ");
                loSB.AppendLine(" TBLCDSLPHYSICALTODESTATDET.ndrnnumber as ndrnnumber, ");
                loSB.AppendLine(" TBLCDSLRTAMAST.nrtaid, TBLCDSLRTAMAST.crtafirstname ");
                loSB.AppendLine(" from TBLCDSLRTAMAST, TBLCDSLPHYSICALTODESTAT, TBLCDSLPHYSICALTODESTATDET ");
                loSB.AppendLine(" where TBLCDSLPHYSICALTODESTATDET.nrtaid = TBLCDSLRTAMAST.nrtaid");
                loSB.AppendLine(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber ");
                loSB.AppendLine(" and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber ");
                loSB.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                loSB.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = {0} ", lnFirmNumber);
                loSB.AppendLine(" and (TBLCDSLPHYSICALTODESTATDET.cdrnstatus = 'S')  ");
                loSB.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSB.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.dentrydate <=  to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                // The DRN filter is added only for a positive value. Null, 0 or a negative number
                // returns every matching DRN in the range.
                if (lnDrnNo.HasValue)
                {
                    if (lnDrnNo > 0 && lnDrnNo != null)
                        loSB.AppendFormat(" and  TBLCDSLPHYSICALTODESTATDET.ndrnnumber  = {0} ", lnDrnNo);
                }
                lcErrorMessage = "OK";
                return ExecuteDataTable(loSB.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Accepts only text that, after trimming, starts with "(" and ends with ")". Outside
        /// single quotes it may hold only digits, commas and whitespace, while anything may appear
        /// inside quotes. For example, "('12','3''4')" passes, "(12;3)" fails on ';', "('12)" fails
        /// with an unclosed quote, and "()" passes because the loop never runs.
        /// </summary>
        private static string ValidateLiteralList(string lcList)
        {
            string lcText = lcList.Trim();
            if (lcText.Length < 2 || lcText[0] != '(' || lcText[lcText.Length - 1] != ')')
                throw new ArgumentException("Invalid client list.");
            bool lbInQuote = false;
            for (int i = 1; i < lcText.Length - 1; i++)
            {
                char c = lcText[i];
                if (c == '\'')
                {
                    // Inside a quoted run, a doubled quote counts as one escaped quote and is
                    // skipped. The lookahead stops before the closing parenthesis, so a quote just
                    // before ")" always toggles the quoted state.
                    if (lbInQuote && i + 1 < lcText.Length - 1 && lcText[i + 1] == '\'') { i++; continue; }
                    lbInQuote = !lbInQuote;
                }
                else if (!lbInQuote && !char.IsDigit(c) && c != ',' && !char.IsWhiteSpace(c))
                    throw new ArgumentException("Invalid client list.");
            }
            // Ending the scan still inside quotes means a quote was never closed, so the list is
            // rejected.
            if (lbInQuote)
                throw new ArgumentException("Invalid client list.");
            return lcText;
        }

    }
}
