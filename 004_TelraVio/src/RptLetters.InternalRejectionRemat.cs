/*
 * Builds Oracle SQL text for restat and remat rejection letters and runs it through the inherited
 * query helpers. The two letter-data methods first collect optional AND clauses from caller
 * switches: name range, BO id range, explicit client list, DRF range, digital output and branch
 * login. They add those clauses after fixed joins and a date range, then add the sort. They queue
 * the main query as TblMain and a signatory query as TblAuthSign for ExecuteQueryUsingThread, then
 * return loDataSet. The client-list and DRF-list methods return one DataTable from
 * ExecuteDataTable. Every public method reports "OK" or the exception stack trace through the ref
 * lcErrorMessage and returns null on failure.
 */
using System;
using System.Collections.Generic;
using System.Data;


namespace TelraVio
{
	public partial class RptLetters : ValidateConnection
	{
        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null comes back as null, which string.Format then renders as empty
        /// text.
        /// </summary>
        private static string QuoteSafe(string lcValue)
        {
            return lcValue == null ? null : lcValue.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated client list, quoted or not and with or without brackets, into a
        /// bracketed list of quoted literals. Example: "( 1201 ,'B''C')" gives ('1201','B''C').
        /// </summary>
        private static string QuotedInList(string lcList)
        {
            string lcInner = lcList.Trim();
            // Brackets are stripped only when both ends are present; "(A,B" keeps its "(" and it
            // ends up inside the first item.
            if (lcInner.StartsWith("(") && lcInner.EndsWith(")"))
            {
                lcInner = lcInner.Substring(1, lcInner.Length - 2);
            }
            List<string> loItems = new List<string>();
            // An input of "()" leaves one empty item and so yields ('').
            foreach (string lcPart in lcInner.Split(','))
            {
                string lcItem = lcPart.Trim();
                // Items that arrive already quoted are unwrapped and their doubled quotes undone
                // first, so re-quoting below does not double them a second time: 'B''C' becomes
                // B'C and then 'B''C' again. The length check keeps a lone ' from counting as both
                // opening and closing quote.
                if (lcItem.Length >= 2 && lcItem.StartsWith("'") && lcItem.EndsWith("'"))
                {
                    lcItem = lcItem.Substring(1, lcItem.Length - 2).Replace("''", "'");
                }
                // Unquoted items such as 1201 are quoted too, so the IN list always compares text.
                loItems.Add("'" + QuoteSafe(lcItem) + "'");
            }
            return "(" + string.Join(",", loItems) + ")";
        }

        /// <summary>
        /// Collects restat rejection rows, with client address, holder names and rejection text,
        /// plus the signatory settings for report code 17. lnSortOn 1 sorts by BO id, and each
        /// range filter applies only when its switch is set and both ends are non-blank. Results
        /// are labelled TblMain and TblAuthSign.
        /// </summary>
        public DataSet GetDataForInternalRejectionRestatLetterData(int lnFirmNumber, int lnSortOn, bool lbCodeWise, string lcClientBoIdFrom, string lcClientBoIdTo, 
            bool lbAlpha, string lcClientNameFrom, string lcClientNameTo, bool lbNone, string lcUdsClients, string lcDrfNoFrom, string lcDrfNoTo, 
            DateTime ldDateFrom, DateTime ldDateTo, int lnFileType, bool vIsBranchlogin, string vFinancialyear, string vUsername, string vReportoutput, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // lcDisStatusComd gathers the optional AND clauses and stays empty when no filter
            // applies. lcSortWise is always set below.
            string lcDisStatusComd = string.Empty, lcSortWise = string.Empty;
            System.Text.StringBuilder loSb = null;
            System.Text.StringBuilder loSb1 = null;
            
            try
            {
                loSb = new System.Text.StringBuilder();
                loSb1 = new System.Text.StringBuilder();
                

                // The non-short-circuit & evaluates all three tests. A missing end skips the name
                // filter entirely. The range is inclusive and textual on the trimmed name: 'A' to
                // 'C' takes 'BETA' and 'C' but not 'CAT', since 'CAT' sorts after 'C'.
                if (!string.IsNullOrWhiteSpace(lcClientNameFrom) & !string.IsNullOrWhiteSpace(lcClientNameTo) & lbAlpha == true)
                {
                    lcDisStatusComd += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", QuoteSafe(lcClientNameFrom));
                    lcDisStatusComd += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", QuoteSafe(lcClientNameTo));
                }

                // The inclusive text range on BO id applies only with lbCodeWise and both ends
                // given.
                if (!string.IsNullOrWhiteSpace(lcClientBoIdFrom) & !string.IsNullOrWhiteSpace(lcClientBoIdTo) & lbCodeWise == true)
                {
                    lcDisStatusComd += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", QuoteSafe(lcClientBoIdFrom));
                    lcDisStatusComd += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", QuoteSafe(lcClientBoIdTo));
                }
                // The explicit client list applies only when lbNone is set. It is normalised by
                // QuotedInList before it is inserted.
                if (!string.IsNullOrWhiteSpace(lcUdsClients) & lbNone == true)
                {
                    lcDisStatusComd += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", QuotedInList(lcUdsClients));
                }
                // Only 1 selects BO id order; any other value sorts by name and then BO id. The
                // unqualified names resolve to the selected columns.
                if (lnSortOn == 1)
                {
                    lcSortWise = " order by cclientboid";
                }
                else
                {
                    lcSortWise = " order by cclientname,cclientboid";
                }
                // The DRF range needs no switch, only both ends. Both sides trim the stored
                // number, so padded values still compare by content.
                if (!string.IsNullOrWhiteSpace(lcDrfNoFrom) && !string.IsNullOrWhiteSpace(lcDrfNoTo))
                {
                    lcDisStatusComd += string.Format(" And (Rtrim(ltrim(TBLCDSLRESTATREJECT.CMFRRFNUMBER))  >= '{0}' ", QuoteSafe(lcDrfNoFrom));
                    lcDisStatusComd += string.Format(" And Rtrim(ltrim(TBLCDSLRESTATREJECT.CMFRRFNUMBER)) <= '{0}' )", QuoteSafe(lcDrfNoTo));
                }

                // The match on "Digital" is exact and case-sensitive. Any other output value
                // leaves the back-office digital status unfiltered.
                if (vReportoutput == "Digital")
                {
                    lcDisStatusComd += string.Format(" And tblcdslclbackoffdetails.cDigitalStatus = 'Y' ");
                }

                // Branch users see only branch codes from their tblCdslInetuser rows for the given
                // financial year, unioned with their sub-branches that have Callowdplogin = 'Y'.
                // The bracket opened in this fragment is closed at the end of the next one, so the
                // two must stay together.
                if (vIsBranchlogin)
                {
                    lcDisStatusComd += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", QuoteSafe(vFinancialyear), lnFirmNumber, QuoteSafe(vUsername));
                    lcDisStatusComd +=string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, QuoteSafe(vUsername));
                }

                loSb.AppendLine("select TBLCDSLCLMAST.nfirmnumber,TBLCDSLRESTATREJECT.cclientboid,nvl(TBLCDSLCLMAST.cclientname, ' ') as cclientname, TBLCDSLCLMAST.cbranchcode as cbranchcode, ");
                loSb.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                // cclientcityPin joins the init-capped, trimmed city with the pin, e.g. city pune
                // and pin 411001 give "Pune, Pin : 411001".
                loSb.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                loSb.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                loSb.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  ");
                loSb.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,");
                loSb.AppendLine("  TBLCDSLISIN.cisinshortname, TBLCDSLRESTATREJECT.CMFRRFNUMBER as cdrfnumber, TBLCDSLRESTATREJECT.nquantity,trunc(TBLCDSLRESTATREJECT.drejectdate) as drejectdate, ");
                loSb.AppendLine(" TBLCDSLRESTATREJECT.nrejectioncode, TBLCDSLRESTATREJECT.cremarks, TBLCDSLREJECTIONMAST.crejectiondesc, tblcdslbrmast.cbranchname, ");
                // Holder names join suffix, title, first, middle and last name with single spaces,
                // and only the ends are trimmed. A holder with just first name A and last name B
                // comes out as "A  B", with two inner spaces.
                loSb.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                loSb.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                loSb.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                loSb.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                loSb.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                loSb.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName,tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc,tblcdslcldetails.citpannumber   ");
                // Client master, details, back-office details and branch master are inner joins,
                // so a rejection lacking any of them drops out. Holder, rejection master and ISIN
                // use (+) outer joins, so their columns may be null on a kept row.
                loSb.AppendLine(" from TBLCDSLRESTATREJECT, TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLREJECTIONMAST, TBLCDSLISIN, tblcdslbrmast,TBLCDSLCUSTSTHOLDER,tblcdslclbackoffdetails ");
                // AppendFormat adds no line break; the leading and trailing spaces on each
                // fragment are what keep tokens apart.
                loSb.AppendFormat(" where TBLCDSLRESTATREJECT.nfirmnumber = {0} ", lnFirmNumber);
                loSb.AppendLine(" and TBLCDSLRESTATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                loSb.AppendLine(" and TBLCDSLRESTATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                loSb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid ");
                loSb.AppendLine("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                loSb.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                loSb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                loSb.AppendLine(" and TBLCDSLRESTATREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode(+) ");
                loSb.AppendLine(" and TBLCDSLRESTATREJECT.cisincode = TBLCDSLISIN.cisincode(+) ");
                // Both bounds use trunc(drejectdate), making whole days inclusive: 01/04 to 30/04
                // keeps a row stamped 30/04 at 17:00. The dates are rendered as dd/MM/yyyy to
                // match the to_date mask.
                loSb.AppendFormat(" and (trunc(TBLCDSLRESTATREJECT.drejectdate) >= to_date('{0}', 'dd/mm/yyyy')   ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSb.AppendFormat(" and trunc(TBLCDSLRESTATREJECT.drejectdate) <=  to_date('{0}', 'dd/mm/yyyy'))  ", ldDateTo.ToString("dd/MM/yyyy"));
                loSb.AppendLine("  and TBLCDSLRESTATREJECT.drevokeddate is null ");

                // The optional clauses go after the fixed conditions and before the ORDER BY,
                // which has to be last.
                if (!string.IsNullOrWhiteSpace(lcDisStatusComd))
                {
                    loSb.AppendLine(lcDisStatusComd);
                }
                loSb.AppendLine(lcSortWise);


                // Report code 17 picks this letter's print-signature setting and authorised
                // signatory for the firm.
                loSb1.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                loSb1.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                loSb1.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                loSb1.AppendFormat(" and TBLCDSLREPORT.nreportcode=17 ");



                // Each query is paired with the name its result is stored under. The main rows are
                // TblMain and the signatory row is TblAuthSign.
                System.Collections.Generic.List<lcQueryList> llingQueryList = new System.Collections.Generic.List<lcQueryList>();
                lcQueryList lcTempQuerylist;
                lcTempQuerylist = new lcQueryList();

                lcQueryList lcTempQuerylist1;
                lcTempQuerylist1 = new lcQueryList();

                lcTempQuerylist.lcQuery = loSb.ToString();
                lcTempQuerylist.lcTableName = "TblMain";

                lcTempQuerylist1.lcQuery = loSb1.ToString();
                lcTempQuerylist1.lcTableName = "TblAuthSign";

                llingQueryList.Add(lcTempQuerylist);
                llingQueryList.Add(lcTempQuerylist1);

                // loDataSet is not assigned in this method. What it holds on return depends on
                // ExecuteQueryUsingThread and inherited state.
                ExecuteQueryUsingThread(llingQueryList);

                lcErrorMessage = "OK";

                // When debugging, both SQL texts are appended after "OK", so the message is no
                // longer exactly "OK".
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loSb.ToString() + Environment.NewLine + loSb1.ToString();
                }

                return loDataSet;
            }

            catch (Exception ex)
            {
                // Only the stack trace is kept, not the exception message. The null return is the
                // failure signal.
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }

        }

        /// <summary>
        /// Lists each distinct client with at least one unrevoked remat rejection in the date
        /// range, with branch, family, group and status description. Rows come back in no set
        /// order.
        /// </summary>
        public DataTable GetClientListForInternalRejectionRematLetter(long lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo,bool vIsBranchlogin, string vFinancialyear, string vUsername,ref string lcErrorMessage)
        {
            System.Text.StringBuilder loSb = null;

            try
            {
                loSb = new System.Text.StringBuilder();

                loSb.AppendLine(" select distinct TBLCDSLREMATREJECT.nfirmnumber as nfirmnumber, ");
                loSb.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName, ");
                loSb.AppendLine(" TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription ");
                loSb.AppendLine(" from TBLCDSLCLMAST, TBLCDSLREMATREJECT,TBLCDSLDPSTATUS  ");
                loSb.AppendLine(" where   ");
                loSb.AppendLine(" TBLCDSLREMATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLREMATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                loSb.AppendFormat(" and TBLCDSLREMATREJECT.nfirmnumber = {0} ", lnFirmNumber);
                // The outer join keeps clients whose status code has no row in TBLCDSLDPSTATUS;
                // their description is then null.
                loSb.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                // The lower bound needs no trunc, because to_date gives midnight and so takes the
                // whole from-day. The upper bound truncates, so all of the to-day is included.
                loSb.AppendFormat(" and ( TBLCDSLREMATREJECT.drejectdate  >= to_date('{0}', 'dd/mm/yyyy')   ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSb.AppendFormat(" and  trunc(TBLCDSLREMATREJECT.drejectdate)  <=  to_date('{0}', 'dd/mm/yyyy'))  ", ldDateTo.ToString("dd/MM/yyyy"));
                loSb.AppendLine(" and TBLCDSLREMATREJECT.drevokeddate is null ");

                // Uses the same branch restriction as the letter-data methods; the bracket spans
                // both fragments.
                if (vIsBranchlogin)
                {
                    loSb.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", QuoteSafe(vFinancialyear), lnFirmNumber, QuoteSafe(vUsername));
                    loSb.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, QuoteSafe(vUsername));
                }

                // "OK" is set before the query runs. If ExecuteDataTable throws, the catch
                // replaces it with the stack trace.
                lcErrorMessage = "OK";
                return base.ExecuteDataTable(loSb.ToString());
            }

            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }

        }

        /// <summary>
        /// Lists the distinct remat request numbers, returned as cdrfnumber, with their client for
        /// unrevoked rejections in the date range. It can be narrowed to one number.
        /// </summary>
        public DataTable GetDRFDetailsForInternalRejectionRematLetter(int lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, string lcDrfNo,bool vIsBranchlogin, string vFinancialyear, string vUsername,ref string lcErrorMessage)
        {
            System.Text.StringBuilder loSb = null;

            try
            {
                loSb = new System.Text.StringBuilder();

                loSb.AppendLine(" select distinct TBLCDSLREMATREJECT.nfirmnumber as nfirmnumber, ");
                loSb.AppendLine(" TBLCDSLREMATREJECT.CRRFNUMBER as cdrfnumber,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname ");
                loSb.AppendLine(" from TBLCDSLCLMAST, TBLCDSLREMATREJECT ");
                loSb.AppendLine(" where TBLCDSLREMATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                loSb.AppendLine(" and TBLCDSLREMATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loSb.AppendFormat(" and TBLCDSLREMATREJECT.nfirmnumber = {0} ", lnFirmNumber);
                loSb.AppendLine(" and (TBLCDSLREMATREJECT.drevokeddate is null) ");
                loSb.AppendFormat(" and (TBLCDSLREMATREJECT.drejectdate >=  to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSb.AppendFormat(" and  trunc(TBLCDSLREMATREJECT.drejectdate) <=  to_date('{0}', 'dd/mm/yyyy')) ", ldDateTo.ToString("dd/MM/yyyy"));

                // Only null skips this filter; an empty or blank lcDrfNo still adds an equality
                // test.
                if (lcDrfNo != null)
                {
                    loSb.AppendFormat(" and TBLCDSLREMATREJECT.CRRFNUMBER = '{0}' ", QuoteSafe(lcDrfNo));
                }

                if (vIsBranchlogin)
                {
                    loSb.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", QuoteSafe(vFinancialyear), lnFirmNumber, QuoteSafe(vUsername));
                    loSb.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, QuoteSafe(vUsername));
                }

                lcErrorMessage = "OK";
                return base.ExecuteDataTable(loSb.ToString());
            }

            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }

        }

        /// <summary>
        /// Works like the restat method above, but reads TBLCDSLREMATREJECT, ranges over CRRFNUMBER
        /// and takes signatory settings for report code 16. The filter switches, sort rule and
        /// result table names are the same, so a change to one method's SQL usually has to be made
        /// in both.
        /// </summary>
        public DataSet GetDataForInternalRejectionRematLetterData(int lnFirmNumber, int lnSortOn, bool lbCodeWise, string lcClientBoIdFrom, string lcClientBoIdTo,
            bool lbAlpha, string lcClientNameFrom, string lcClientNameTo, bool lbNone, string lcUdsClients, string lcDrfNoFrom, string lcDrfNoTo, 
            DateTime ldDateFrom, DateTime ldDateTo, int lnFileType, bool vIsBranchlogin, string vFinancialyear, string vUsername, string vReportoutput, ref string lcErrorMessage, bool lbReturnError = false)
        {
            string lcDisStatusComd = string.Empty, lcSortWise = string.Empty;
            System.Text.StringBuilder loSb = null;
            System.Text.StringBuilder loSb1 = null;
            
            try
            {
                loSb = new System.Text.StringBuilder();
                loSb1 = new System.Text.StringBuilder();
                

                if (!string.IsNullOrWhiteSpace(lcClientNameFrom) & !string.IsNullOrWhiteSpace(lcClientNameTo) & lbAlpha == true)
                {
                    lcDisStatusComd += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", QuoteSafe(lcClientNameFrom));
                    lcDisStatusComd += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", QuoteSafe(lcClientNameTo));
                }

                if (!string.IsNullOrWhiteSpace(lcClientBoIdFrom) & !string.IsNullOrWhiteSpace(lcClientBoIdTo) & lbCodeWise == true)
                {
                    lcDisStatusComd += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", QuoteSafe(lcClientBoIdFrom));
                    lcDisStatusComd += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", QuoteSafe(lcClientBoIdTo));
                }
                if (!string.IsNullOrWhiteSpace(lcUdsClients) & lbNone == true)
                {
                    lcDisStatusComd += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", QuotedInList(lcUdsClients));
                }
                if (lnSortOn == 1)
                {
                    lcSortWise = " order by cclientboid";
                }
                else
                {
                    lcSortWise = " order by cclientname,cclientboid";
                }
                // The DRF range here is on CRRFNUMBER, trimmed on both sides, and needs only both
                // ends to be non-blank.
                if (!string.IsNullOrWhiteSpace(lcDrfNoFrom) && !string.IsNullOrWhiteSpace(lcDrfNoTo))
                {
                    lcDisStatusComd += string.Format(" And (Rtrim(ltrim(TBLCDSLREMATREJECT.CRRFNUMBER))  >= '{0}' ", QuoteSafe(lcDrfNoFrom));
                    lcDisStatusComd += string.Format(" And Rtrim(ltrim(TBLCDSLREMATREJECT.CRRFNUMBER)) <= '{0}' )", QuoteSafe(lcDrfNoTo));
                }

                if (vReportoutput == "Digital")
                {
                    lcDisStatusComd += string.Format(" And tblcdslclbackoffdetails.cDigitalStatus = 'Y' ");
                }

                if (vIsBranchlogin)
                {
                    lcDisStatusComd += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", QuoteSafe(vFinancialyear), lnFirmNumber, QuoteSafe(vUsername));
                    lcDisStatusComd +=string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, QuoteSafe(vUsername));
                }


                loSb.AppendLine("select TBLCDSLCLMAST.nfirmnumber,TBLCDSLREMATREJECT.cclientboid,nvl(TBLCDSLCLMAST.cclientname, ' ') as cclientname, TBLCDSLCLMAST.cbranchcode as cbranchcode, ");
                loSb.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                loSb.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                loSb.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                loSb.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  ");
                loSb.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,");
                loSb.AppendLine("  TBLCDSLISIN.cisinshortname, TBLCDSLREMATREJECT.CRRFNUMBER as cdrfnumber, TBLCDSLREMATREJECT.nquantity,trunc(TBLCDSLREMATREJECT.drejectdate) as drejectdate, ");
                loSb.AppendLine(" TBLCDSLREMATREJECT.nrejectioncode, TBLCDSLREMATREJECT.cremarks, TBLCDSLREJECTIONMAST.crejectiondesc, tblcdslbrmast.cbranchname, ");
                loSb.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                loSb.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                loSb.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                loSb.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                loSb.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                loSb.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName,tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc,tblcdslcldetails.citpannumber  ");
                loSb.AppendLine(" from TBLCDSLREMATREJECT, TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLREJECTIONMAST, TBLCDSLISIN, tblcdslbrmast,TBLCDSLCUSTSTHOLDER,tblcdslclbackoffdetails ");
                loSb.AppendFormat(" where TBLCDSLREMATREJECT.nfirmnumber = {0} ", lnFirmNumber);
                loSb.AppendLine(" and TBLCDSLREMATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                loSb.AppendLine(" and TBLCDSLREMATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                loSb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid ");
                loSb.AppendLine("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                loSb.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                loSb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                loSb.AppendLine(" and TBLCDSLREMATREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode(+) ");
                loSb.AppendLine(" and TBLCDSLREMATREJECT.cisincode = TBLCDSLISIN.cisincode(+) ");
                loSb.AppendFormat(" and (trunc(TBLCDSLREMATREJECT.drejectdate) >= to_date('{0}', 'dd/mm/yyyy')   ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSb.AppendFormat(" and trunc(TBLCDSLREMATREJECT.drejectdate) <=  to_date('{0}', 'dd/mm/yyyy'))  ", ldDateTo.ToString("dd/MM/yyyy"));
                loSb.AppendLine("  and TBLCDSLREMATREJECT.drevokeddate is null ");

                if (!string.IsNullOrWhiteSpace(lcDisStatusComd))
                {
                    loSb.AppendLine(lcDisStatusComd);
                }
                // The ORDER BY is appended last, after any optional clauses.
                loSb.AppendLine(lcSortWise);

                
                loSb1.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                loSb1.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                loSb1.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                // Report code 16 selects the remat letter's signature setting.
                loSb1.AppendFormat(" and TBLCDSLREPORT.nreportcode=16 ");



                System.Collections.Generic.List<lcQueryList> llingQueryList = new System.Collections.Generic.List<lcQueryList>();
                lcQueryList lcTempQuerylist;
                lcTempQuerylist = new lcQueryList();

                lcQueryList lcTempQuerylist1;
                lcTempQuerylist1 = new lcQueryList();

                lcTempQuerylist.lcQuery = loSb.ToString();
                lcTempQuerylist.lcTableName = "TblMain";

                lcTempQuerylist1.lcQuery = loSb1.ToString();
                lcTempQuerylist1.lcTableName = "TblAuthSign";

                llingQueryList.Add(lcTempQuerylist);
                llingQueryList.Add(lcTempQuerylist1);

                ExecuteQueryUsingThread(llingQueryList);

                lcErrorMessage = "OK";

                if(lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loSb.ToString() + Environment.NewLine + loSb1.ToString();
                }

                return loDataSet;
            }

            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }

        }
        /// <summary>
        /// Lists distinct clients having TBLCDSLRESTAT entries with status flag 'E', a rejection
        /// code of at least 0 and an entry date in the range, ordered by client name. Unlike the
        /// other list methods, it applies no branch restriction.
        /// </summary>
        public DataTable GetBoSingleClientRestatRejection( long lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate, ref string lcErrorMessage)
        {
            System.Text.StringBuilder loSb = null;

            try
            {
                loSb = new System.Text.StringBuilder();

                loSb.AppendLine(" select distinct TBLCDSLRESTAT.nfirmnumber as nfirmnumber, ");
                loSb.AppendLine(" TBLCDSLCLMAST.cclientname as cClientName, TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription ");
                // TBLCDSLISIN is an inner join here, so entries whose ISIN has no master row are
                // left out.
                loSb.AppendLine(" from TBLCDSLCLMAST, TBLCDSLRESTAT,  TBLCDSLISIN, TBLCDSLDPSTATUS ");
                loSb.AppendLine(" where TBLCDSLRESTAT.cisincode = TBLCDSLISIN.cisincode ");
                loSb.AppendLine(" and TBLCDSLRESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLRESTAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                loSb.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                loSb.AppendFormat(" and TBLCDSLRESTAT.nfirmnumber =  {0} ", lnFirmNumber);
                loSb.AppendLine(" and TBLCDSLRESTAT.cstatusflag = 'E' ");
                // A null nrejectioncode fails this comparison, so such rows are left out along
                // with negative codes.
                loSb.AppendLine(" and TBLCDSLRESTAT.nrejectioncode >= 0 ");
                loSb.AppendFormat(" and TBLCDSLRESTAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSb.AppendFormat(" and TBLCDSLRESTAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                loSb.AppendLine(" order by TBLCDSLCLMAST.cclientname ");

                lcErrorMessage = "OK";
                return base.ExecuteDataTable(loSb.ToString());
            }

            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }

        }

    }
}
