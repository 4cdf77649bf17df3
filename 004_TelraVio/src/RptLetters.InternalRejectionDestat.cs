/*
 * Builds Oracle SQL for internal rejection letters from two rejection tables, TBLCDSLDESTATREJECT
 * and TBLCDSLRESTATREJECT, and runs it through the inherited ExecuteDataTable and
 * ExecuteQueryUsingThread helpers. For each table, two small lookups return the clients and the
 * DRF numbers that have un-revoked rejections in a date window. The destat letter method gathers
 * the full letter rows and the firm's signatory settings into one DataSet. Every method limits
 * rows to one firm, can narrow them to the branches a branch login may see, and reports through
 * the ref lcErrorMessage. User text enters the SQL as literals with single quotes doubled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {
        /// <summary>
        /// Returns one row per distinct client with an un-revoked destat rejection for the firm in
        /// the date window. Each row carries the client's branch, family and group codes and status
        /// description. On any exception the result is null and lcErrorMessage holds the stack
        /// trace.
        /// </summary>
        public DataTable GetClientListForInternalRejectionDestatLetter(long lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, bool vIsBranchlogin, string vFinancialyear, string vUsername,
                                                                                                                    ref string lcErrorMessage)
        {
            StringBuilder lcQuery = null;

            try
            {
                lcQuery = new StringBuilder();
                lcQuery.AppendLine(" select distinct TBLCDSLDESTATREJECT.nfirmnumber as nfirmnumber, ");
                lcQuery.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName, ");
                lcQuery.AppendLine(" TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription ");
                lcQuery.AppendLine(" from TBLCDSLCLMAST, TBLCDSLDESTATREJECT,TBLCDSLDPSTATUS  ");
                lcQuery.AppendLine(" where   ");
                // The client join uses both firm number and BO id, so a BO id that exists under
                // another firm does not match.
                lcQuery.AppendLine(" TBLCDSLDESTATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcQuery.AppendLine(" and TBLCDSLDESTATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                // The firm number goes in as a bare number. AppendFormat adds no newline, so each
                // fragment starts with a space to keep SQL tokens apart.
                lcQuery.AppendFormat(" and TBLCDSLDESTATREJECT.nfirmnumber = {0} ", lnFirmNumber);
                // Oracle (+) makes the status table optional: a client whose cclientstatus has no
                // row in TBLCDSLDPSTATUS still appears, with a null description.
                lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                // Both bounds are sent as dd/MM/yyyy text, so any time part of ldDateFrom and
                // ldDateTo is dropped. Only the upper bound truncates drejectdate, which makes
                // ldDateTo cover its whole day: a rejection stamped 15:30 on that day is truncated
                // to midnight and equals the bound.
                lcQuery.AppendFormat(" and ( TBLCDSLDESTATREJECT.drejectdate  >= to_date('{0}', 'dd/mm/yyyy')   ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat(" and  trunc(TBLCDSLDESTATREJECT.drejectdate)  <=  to_date('{0}', 'dd/mm/yyyy'))  ", ldDateTo.ToString("dd/MM/yyyy"));
                // Rows with a revoke date are left out, so only rejections still in force are
                // listed.
                lcQuery.AppendLine(" and TBLCDSLDESTATREJECT.drevokeddate is null ");
                // A branch login sees only branches tied to the operator. These are the branches
                // listed for the operator in tblCdslInetuser for the given financial year, plus
                // rows in TBLCDSLIESUBBRANCH with Callowdplogin = 'Y'. Placeholder {2} is used
                // twice, and a null year or user becomes an empty literal.
                if (vIsBranchlogin)
                {
                    lcQuery.AppendFormat(@" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'  
                                                    union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={3}  and TBLCDSLIESUBBRANCH.cOperator='{2}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ",
                                                                        (vFinancialyear ?? "").Replace("'", "''"), lnFirmNumber, (vUsername ?? "").Replace("'", "''"), lnFirmNumber);
                }

                // If ExecuteDataTable throws, the catch replaces this "OK" with the stack trace.
                lcErrorMessage = "OK";

                return this.ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                // The null return is the caller's signal that building or running the query
                // failed, and the message carries the stack trace text.
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Lists distinct DRF numbers with client BO id and name for un-revoked destat rejections
        /// in the window, optionally for one DRF number. Its firm, date, revoke and branch filters
        /// match GetClientListForInternalRejectionDestatLetter, without the status join.
        /// </summary>
        public DataTable GetDRFDetailsForInternalRejectionDestatLetter(int lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, string lcDrfNo, bool vIsBranchlogin,  string vFinancialyear, string vUsername,
                                                                                                                    ref string lcErrorMessage)
        {
            StringBuilder lcQuery = null;

            try
            {
                lcQuery = new StringBuilder();

                lcQuery.AppendLine(" select distinct TBLCDSLDESTATREJECT.nfirmnumber as nfirmnumber, ");
                lcQuery.AppendLine(" TBLCDSLDESTATREJECT.cdrfnumber,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname ");
                lcQuery.AppendLine(" from TBLCDSLCLMAST, TBLCDSLDESTATREJECT ");
                lcQuery.AppendLine(" where TBLCDSLDESTATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcQuery.AppendLine(" and TBLCDSLDESTATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcQuery.AppendFormat(" and TBLCDSLDESTATREJECT.nfirmnumber = {0} ", lnFirmNumber);
                lcQuery.AppendLine(" and (TBLCDSLDESTATREJECT.drevokeddate is null) ");
                lcQuery.AppendFormat(" and (TBLCDSLDESTATREJECT.drejectdate >=  to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat(" and  trunc(TBLCDSLDESTATREJECT.drejectdate) <=  to_date('{0}', 'dd/mm/yyyy')) ", ldDateTo.ToString("dd/MM/yyyy"));

                // Only null skips the DRF filter; an empty string still adds a comparison against
                // an empty literal.
                if (lcDrfNo != null)
                {
                    lcQuery.AppendFormat(" and TBLCDSLDESTATREJECT.cdrfnumber = '{0}' ", lcDrfNo.Replace("'", "''"));
                }
                if (vIsBranchlogin)
                {
                    lcQuery.AppendFormat(@" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'  
                                                    union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={3}  and TBLCDSLIESUBBRANCH.cOperator='{2}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ",
                                                                        (vFinancialyear ?? "").Replace("'", "''"), lnFirmNumber, (vUsername ?? "").Replace("'", "''"), lnFirmNumber);
                }
                lcErrorMessage = "OK";

                // Same contract as the client list: a DataTable on success, null plus stack trace
                // on failure.
                return this.ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Collects the data for destat rejection letters: client address and holder names, the
        /// rejected DRF lines with their reason, and the firm's authorised signatory. Optional
        /// filters are built in lcWhereClientName and appended after the fixed joins. The two
        /// queries are then run together, filling tables named TblMain and TblAuthSign.
        /// </summary>
        public DataSet GetDataForInternalRejectionDestatLetterData(Int32 lnFirmNumber, int lnSortOn,bool lbCodeWise, string lcClientBoIdFrom, string lcClientBoIdTo, bool lbAlpha,
                                                    string lcClientNameFrom, string lcClientNameTo, bool lbNone, string lcUdsClients, string lcDrfNoFrom, string lcDrfNoTo, DateTime ldDateFrom, DateTime ldDateTo,
                                                    int lnFileType,bool vIsBranchlogin,string vFinancialyear,  string vUsername,string vReportoutput,ref string lcErrorMessage, bool lbReturnError = false)
        {
            string lcWhereClientName = string.Empty;
            string orderby = string.Empty;

            StringBuilder lcCclientQury = null;
            StringBuilder lcSignatory = null;

            try
            {
                lcCclientQury = new StringBuilder();
                lcSignatory= new StringBuilder();

                // Each range filter applies only when its flag is true and both of its bounds are
                // non-blank; one blank bound drops the whole range. The flags are tested
                // separately, so the name, code and list filters can combine. Names are compared
                // as trimmed text, so the range is alphabetical.
                if (!string.IsNullOrWhiteSpace(lcClientNameFrom) & !string.IsNullOrWhiteSpace(lcClientNameTo) & lbAlpha == true)
                {
                    lcWhereClientName += String.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", lcClientNameFrom.Replace("'", "''"));
                    lcWhereClientName += String.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", lcClientNameTo.Replace("'", "''"));
                }

                if (!string.IsNullOrWhiteSpace(lcClientBoIdFrom) & !string.IsNullOrWhiteSpace(lcClientBoIdTo) & lbCodeWise == true)
                {
                    lcWhereClientName += String.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", lcClientBoIdFrom.Replace("'", "''"));
                    lcWhereClientName += String.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", lcClientBoIdTo.Replace("'", "''"));
                }
                 // With lbNone, lcUdsClients is a comma list of BO ids, quoted or not, with or
                 // without parentheses; FormatClientBoIdInList rewrites it as a quoted IN list.
                 if (!string.IsNullOrWhiteSpace(lcUdsClients) & lbNone == true)
                {
                    lcWhereClientName += String.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", FormatClientBoIdInList(lcUdsClients));
                }

                // Same branch restriction as the lookups, added to the optional filter text.
                if (vIsBranchlogin)
                {
                    lcWhereClientName += string.Format(@" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'  
                                                    union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={3}  and TBLCDSLIESUBBRANCH.cOperator='{2}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ",
                                                                        (vFinancialyear ?? "").Replace("'", "''"), lnFirmNumber, (vUsername ?? "").Replace("'", "''"), lnFirmNumber);
                }

                // lnSortOn 1 orders by BO id; any other value, including 0, orders by name then BO
                // id.
                if (lnSortOn == 1)
                {
                    orderby = " order by cclientboid";
                }
                else
                {
                    orderby = " order by cclientname,cclientboid";
                }

                // DRF numbers are compared as trimmed text, not as numbers: with bounds "100" and
                // "200", "1500" is included because it sorts between them character by character.
                if (!string.IsNullOrWhiteSpace(lcDrfNoFrom) && !string.IsNullOrWhiteSpace(lcDrfNoTo))
                {
                    lcWhereClientName += String.Format(" And (Rtrim(ltrim(TBLCDSLDESTATREJECT.cdrfnumber))  >= '{0}' ", lcDrfNoFrom.Replace("'", "''"));
                    lcWhereClientName += String.Format(" And Rtrim(ltrim(TBLCDSLDESTATREJECT.cdrfnumber)) <= '{0}' )", lcDrfNoTo.Replace("'", "''"));
                }

                // Exact, case-sensitive match on "Digital"; any other value, including null, adds
                // no digital-status filter.
                if (vReportoutput == "Digital")
                {
                    lcWhereClientName += String.Format(" And tblcdslclbackoffdetails.cDigitalStatus = 'Y' ");
                }

                // Main letter query: one row per un-revoked destat rejection in the window, with
                // client, address, ISIN short name, quantity, reject date and reason.
                lcCclientQury.AppendLine("select TBLCDSLCLMAST.nfirmnumber,TBLCDSLDESTATREJECT.cclientboid,nvl(TBLCDSLCLMAST.cclientname, ' ') as cclientname, TBLCDSLCLMAST.cbranchcode as cbranchcode, ");
                lcCclientQury.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                // cclientcityPin puts the trimmed city and a comma first only when a city exists.
                // City "north" with pin 123456 gives "North, Pin : 123456"; with no city it gives
                // "Pin : 123456".
                lcCclientQury.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                lcCclientQury.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                lcCclientQury.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  ");
                lcCclientQury.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,");
                lcCclientQury.AppendLine("  TBLCDSLISIN.cisinshortname, TBLCDSLDESTATREJECT.cdrfnumber, TBLCDSLDESTATREJECT.nquantity,trunc(TBLCDSLDESTATREJECT.drejectdate) as drejectdate, ");
                lcCclientQury.AppendLine(" TBLCDSLDESTATREJECT.nrejectioncode, TBLCDSLDESTATREJECT.cremarks, TBLCDSLREJECTIONMAST.crejectiondesc, tblcdslbrmast.cbranchname, ");
                // Second- and third-holder names join suffix, title, first, middle and last name
                // with single spaces. trim removes only outer spaces, so an empty middle part
                // leaves a double space inside the name.
                lcCclientQury.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                lcCclientQury.AppendLine(@"      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                lcCclientQury.AppendLine(@"       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                lcCclientQury.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                lcCclientQury.AppendLine(@"      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                lcCclientQury.AppendLine(@"       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName,tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc,tblcdslcldetails.citpannumber  ");
                // Plain joins require rows in TBLCDSLCLDETAILS, tblcdslclbackoffdetails and
                // tblcdslbrmast, so clients without them drop out. Holder, rejection-reason and
                // ISIN rows are optional through (+) outer joins.
                lcCclientQury.AppendLine(" from TBLCDSLDESTATREJECT, TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLREJECTIONMAST, TBLCDSLISIN, tblcdslbrmast,TBLCDSLCUSTSTHOLDER,tblcdslclbackoffdetails ");
                lcCclientQury.AppendFormat(" where TBLCDSLDESTATREJECT.nfirmnumber = {0} ",lnFirmNumber);
                lcCclientQury.AppendLine(" and TBLCDSLDESTATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcCclientQury.AppendLine(" and TBLCDSLDESTATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcCclientQury.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                lcCclientQury.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                lcCclientQury.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber ");
                lcCclientQury.AppendLine(" and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid ");
                lcCclientQury.AppendLine("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                lcCclientQury.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                lcCclientQury.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                lcCclientQury.AppendLine(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                lcCclientQury.AppendLine(" and TBLCDSLDESTATREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode(+) ");
                lcCclientQury.AppendLine(" and TBLCDSLDESTATREJECT.cisincode = TBLCDSLISIN.cisincode(+) ");
                // Here both bounds truncate drejectdate, so the window covers whole days at both
                // ends.
                lcCclientQury.AppendFormat(" and (trunc(TBLCDSLDESTATREJECT.drejectdate) >= to_date('{0}', 'dd/mm/yyyy')   ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcCclientQury.AppendFormat(" and trunc(TBLCDSLDESTATREJECT.drejectdate) <=  to_date('{0}', 'dd/mm/yyyy'))  ", ldDateTo.ToString("dd/MM/yyyy"));
                lcCclientQury.AppendLine("  and TBLCDSLDESTATREJECT.drevokeddate is null ");

                // The filter text must be appended before ORDER BY, which is why orderby is added
                // only after this step.
                if (!string.IsNullOrWhiteSpace(lcWhereClientName))
                {
                    lcCclientQury.AppendLine(lcWhereClientName);
                }

                lcCclientQury.AppendLine(orderby);

                // Second query: the firm's authorised signatory and the print-signature setting
                // from TBLCDSLREPORT for report code 18. It uses neither the dates nor the client
                // filters.
                lcSignatory.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                lcSignatory.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                lcSignatory.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber " , lnFirmNumber);
                lcSignatory.AppendFormat(" and TBLCDSLREPORT.nreportcode=18 ");

                // Each lcQueryList pairs SQL text with the name of the table it fills, so callers
                // read the results as TblMain and TblAuthSign.
                List<lcQueryList> loQueryList = new List<lcQueryList>();
                loQueryList.Add(new lcQueryList { lcQuery = lcCclientQury.ToString(), lcTableName = "TblMain" });
                loQueryList.Add(new lcQueryList { lcQuery = lcSignatory.ToString(), lcTableName = "TblAuthSign" });

                this.ExecuteQueryUsingThread(loQueryList);

                lcErrorMessage = "OK";

                // With lbReturnError the message becomes "OK" followed by both query texts on new
                // lines, so it no longer equals "OK" exactly.
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcCclientQury.ToString() + Environment.NewLine + lcSignatory.ToString();
                }

                // Returns the class member loDataSet after both queries have been passed to
                // ExecuteQueryUsingThread.
                return loDataSet;
            }
            catch (Exception ex)
            {
                // Same failure contract as the lookups: stack trace in the message and a null
                // result.
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Rewrites a list of BO ids as a SQL IN list, each value single-quoted with inner quotes
        /// doubled. Input "('A','B''C', D)" loses its outer parentheses and splits into 'A', 'B''C'
        /// and D. Each item is unquoted, unescaped and requoted, giving ('A','B''C','D'). Splitting
        /// happens at every comma, and a null list throws on Trim, so callers pass non-blank text.
        /// </summary>
        private static string FormatClientBoIdInList(string lcList)
        {
            string lcItems = lcList.Trim();
            if (lcItems.StartsWith("(") && lcItems.EndsWith(")"))
            {
                lcItems = lcItems.Substring(1, lcItems.Length - 2);
            }

            List<string> loValues = new List<string>();
            foreach (string lcItem in lcItems.Split(','))
            {
                string lcValue = lcItem.Trim();
                // Only a value at least two characters long that starts and ends with a quote is
                // unquoted, so a lone "'" is kept and escaped to ''''. Unquoting first keeps
                // already-quoted items from having their quotes doubled twice.
                if (lcValue.Length >= 2 && lcValue.StartsWith("'") && lcValue.EndsWith("'"))
                {
                    lcValue = lcValue.Substring(1, lcValue.Length - 2).Replace("''", "'");
                }
                loValues.Add("'" + lcValue.Replace("'", "''") + "'");
            }

            return "(" + string.Join(",", loValues) + ")";
        }

        //Rejection Letter Restat
        public DataTable GetClientListForInternalRejectionRestatLetter(long lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, bool vIsBranchlogin, string vFinancialyear, string vUsername,
                                                                                                                    ref string lcErrorMessage)
        {
            // Restat counterpart of GetClientListForInternalRejectionDestatLetter: same columns,
            // filters and error contract, read from TBLCDSLRESTATREJECT.
            StringBuilder lcQuery = null;

            try
            {
                lcQuery = new StringBuilder();
                lcQuery.AppendLine(" select distinct TBLCDSLRESTATREJECT.nfirmnumber as nfirmnumber, ");
                lcQuery.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName, ");
                lcQuery.AppendLine(" TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription ");
                lcQuery.AppendLine(" from TBLCDSLCLMAST, TBLCDSLRESTATREJECT,TBLCDSLDPSTATUS  ");
                lcQuery.AppendLine(" where   ");
                lcQuery.AppendLine(" TBLCDSLRESTATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcQuery.AppendLine(" and TBLCDSLRESTATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcQuery.AppendFormat(" and TBLCDSLRESTATREJECT.nfirmnumber = {0} ", lnFirmNumber);
                lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                lcQuery.AppendFormat(" and ( TBLCDSLRESTATREJECT.drejectdate  >= to_date('{0}', 'dd/mm/yyyy')   ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat(" and  trunc(TBLCDSLRESTATREJECT.drejectdate)  <=  to_date('{0}', 'dd/mm/yyyy'))  ", ldDateTo.ToString("dd/MM/yyyy"));
                lcQuery.AppendLine(" and TBLCDSLRESTATREJECT.drevokeddate is null ");
                if (vIsBranchlogin)
                {
                    lcQuery.AppendFormat(@" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'  
                                                    union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={3}  and TBLCDSLIESUBBRANCH.cOperator='{2}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ",
                                                                        (vFinancialyear ?? "").Replace("'", "''"), lnFirmNumber, (vUsername ?? "").Replace("'", "''"), lnFirmNumber);
                }

                lcErrorMessage = "OK";

                return this.ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Restat counterpart of the DRF lookup. The number comes from CMFRRFNUMBER and is aliased
        /// cdrfnumber, so callers read one column name for both letter types.
        /// </summary>
        public DataTable GetDRFDetailsForInternalRejectionRestatLetter(int lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, string lcDrfNo, bool vIsBranchlogin,  string vFinancialyear, string vUsername,
                                                                                                                    ref string lcErrorMessage)
        {
            StringBuilder lcQuery = null;

            try
            {
                lcQuery = new StringBuilder();

                lcQuery.AppendLine(" select distinct TBLCDSLRESTATREJECT.nfirmnumber as nfirmnumber, ");
                lcQuery.AppendLine(" TBLCDSLRESTATREJECT.CMFRRFNUMBER as cdrfnumber,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname ");
                lcQuery.AppendLine(" from TBLCDSLCLMAST, TBLCDSLRESTATREJECT ");
                lcQuery.AppendLine(" where TBLCDSLRESTATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcQuery.AppendLine(" and TBLCDSLRESTATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcQuery.AppendFormat(" and TBLCDSLRESTATREJECT.nfirmnumber = {0} ", lnFirmNumber);
                lcQuery.AppendLine(" and (TBLCDSLRESTATREJECT.drevokeddate is null) ");
                lcQuery.AppendFormat(" and (TBLCDSLRESTATREJECT.drejectdate >=  to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat(" and  trunc(TBLCDSLRESTATREJECT.drejectdate) <=  to_date('{0}', 'dd/mm/yyyy')) ", ldDateTo.ToString("dd/MM/yyyy"));

                // As in the destat lookup, only null skips the number filter; here the match is on
                // CMFRRFNUMBER.
                if (lcDrfNo != null)
                {
                    lcQuery.AppendFormat(" and TBLCDSLRESTATREJECT.CMFRRFNUMBER = '{0}' ", lcDrfNo.Replace("'", "''"));
                }
                if (vIsBranchlogin)
                {
                    lcQuery.AppendFormat(@" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'  
                                                    union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={3}  and TBLCDSLIESUBBRANCH.cOperator='{2}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ",
                                                                        (vFinancialyear ?? "").Replace("'", "''"), lnFirmNumber, (vUsername ?? "").Replace("'", "''"), lnFirmNumber);
                }
                lcErrorMessage = "OK";

                return this.ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

    }
}
