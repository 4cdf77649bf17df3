/*
 * Builds Oracle SQL for rejected physical-to-demat requests and returns the results, reporting the
 * outcome through the ref lcErrorMessage argument. GetRTADematRejectionDataset checks the RTA id
 * bounds. It then gathers the optional filters into one " And ..." fragment and picks an ORDER BY.
 * It chooses one of two SELECTs depending on where the address should come from. Finally it queues
 * that query together with a signatory query through ExecuteQueryUsingThread and returns the
 * shared loDataSet. BuildRtaIdList turns a typed RTA id list into a numeric IN list, or null when
 * the list cannot be parsed. The two follow-list methods each run a single DISTINCT query through
 * base.ExecuteDataTable. One lists RTAs and the other lists demat request numbers. Every error
 * path sets lcErrorMessage and returns null.
 */
#region "USING"
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Text;
using System.Linq;
using System.Globalization;
using Ionic.Zip;
#endregion
#region "NAME SPACE"
namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {
        #region "GLOBAL/PUBLIC VARIABLES"

        /// <summary>
        /// Queues two queries: the rejected requests under the table name TblMain, and the firm's
        /// signatory row for report code 25 under TblAuthSign. lcErrorMessage ends as "OK", as a
        /// validation message when the RTA id range or list is refused, or as the exception's stack
        /// trace; each failure returns null. The optional filters build up in lcWhere as fragments
        /// that start with " And", so they can only be appended after the fixed WHERE conditions.
        /// </summary>
        public DataSet GetRTADematRejectionDataset(int lnFirmNumber, bool lbCode, long? lnRtaIdFrom, long? lnRtaIdTo, bool lbRtaAlpha, string lcRtaNameFrom, string lcRtaNameTo, string lcDrnFrom, string lcDrnTo, bool lbRtaNone, string lcUdsRtas, string lcSortOption, string lcRtaAddress, bool lbRtaList, string lcPrintPhyshareTranno, DateTime ldDateFrom, DateTime ldDateTo, string vReportoutput, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder loSql = null;
            string lcWhere = string.Empty;
            string lcOrder = string.Empty;
            StringBuilder loSqlMarq = new StringBuilder();
            try
            {
                loSql = new StringBuilder();
                if (lbCode)
                {
                    // A nullable comparison is false when either bound is null, so this check
                    // fires only for two real values with To below From, for example From 50 and
                    // To 20. A missing bound falls through to the blank test below.
                    if (lnRtaIdTo < lnRtaIdFrom && lnRtaIdTo != null && lnRtaIdFrom != null)
                    {
                        lcErrorMessage = "From RTA Id Can not be less than To RTA Id";
                        return null;
                    }
                    // Zero counts as blank just like null. The message names the From side
                    // whenever From is blank: From 0 with To 0 reports "From RTA Id Blank/Zero",
                    // while From 5 with To 0 reports "To RTA Id Blank/Zero".
                    if (lnRtaIdFrom == null || lnRtaIdFrom == 0 || lnRtaIdTo == null || lnRtaIdTo == 0)
                    {
                        lcErrorMessage = ((lnRtaIdFrom == null || lnRtaIdFrom == 0) ? "From " : "To ") + "RTA Id Blank/Zero";
                        return null;
                    }
                    // Both bounds are inclusive, so From 100 and To 120 keep RTA ids 100 through
                    // 120. The values are longs formatted straight into the SQL.
                    lcWhere += string.Format(" And (TBLCDSLRTAMAST.nrtaid >= {0} ", lnRtaIdFrom);
                    lcWhere += string.Format(" And TBLCDSLRTAMAST.nrtaid <= {0} )", lnRtaIdTo);
                }
                // The name range applies only when lbRtaAlpha is set and both names are non-blank.
                // Single quotes are doubled, so a name like O'Brien is sent as 'O''Brien'. The
                // names are compared against crtafirstname in the database's string order.
                if ((!string.IsNullOrWhiteSpace(lcRtaNameFrom) && !string.IsNullOrWhiteSpace(lcRtaNameTo)) && lbRtaAlpha)
                {
                    lcWhere += string.Format(" And (TBLCDSLRTAMAST.crtafirstname >= '{0}' ", lcRtaNameFrom.Replace("'", "''"));
                    lcWhere += string.Format(" And TBLCDSLRTAMAST.crtafirstname <= '{0}' )", lcRtaNameTo.Replace("'", "''"));
                }
                // The request-number bounds are sent as quoted text and converted in SQL with
                // to_number(trim(...)), so the range compares the numbers by value. It applies
                // only when both bounds are given.
                if (!string.IsNullOrWhiteSpace(lcDrnFrom) && !string.IsNullOrWhiteSpace(lcDrnTo))
                {
                    lcWhere += string.Format(" And (TBLCDSLPHYSICALTODEMAT.NDEMATREQUESTNUMBER >= to_number(trim('{0}')) ", lcDrnFrom.Replace("'", "''"));
                    lcWhere += string.Format(" And TBLCDSLPHYSICALTODEMAT.NDEMATREQUESTNUMBER <= to_number(trim('{0}')) )", lcDrnTo.Replace("'", "''"));
                }
                // A typed RTA list is used only with lbRtaNone. BuildRtaIdList rewrites it into
                // bare integers. If any entry is not an integer, the method stops with "Invalid
                // RTA Id list" and no query is run.
                if (!string.IsNullOrWhiteSpace(lcUdsRtas) && lbRtaNone)
                {
                    string lcRtaIdList = BuildRtaIdList(lcUdsRtas);
                    if (lcRtaIdList == null)
                    {
                        lcErrorMessage = "Invalid RTA Id list";
                        return null;
                    }
                    lcWhere += string.Format(" And  TBLCDSLRTAMAST.nrtaid  in {0} ", lcRtaIdList);
                }
                // For digital output, only RTAs with an email longer than one character are kept.
                // nvl turns a null email into a single space, which then fails the length test.
                if (vReportoutput == "Digital")
                {
                    lcWhere += string.Format(" and TBLCDSLRTADET.crtaemail is not null and length(nvl(TBLCDSLRTADET.crtaemail,' '))>1 ");
                }
                // Only the exact, case-sensitive value "Alpha" sorts by RTA name first; any other
                // value, null included, sorts by RTA id first. Both orders then break ties by
                // client name, BO id, first address line and request number.
                if (lcSortOption == "Alpha")
                {
                    lcOrder = string.Format(" order by TBLCDSLRTAMAST.crtafirstname, TBLCDSLRTAMAST.nrtaid,TBLCDSLCLMAST.cClientname,TBLCDSLCLMAST.cClientboid, crtaaddress1,TBLCDSLPHYSICALTODEMAT.NDEMATREQUESTNUMBER ");
                }
                else
                {
                    lcOrder = string.Format(" order by TBLCDSLRTAMAST.nrtaid,TBLCDSLRTAMAST.crtafirstname,TBLCDSLCLMAST.cClientname,TBLCDSLCLMAST.cClientboid,  crtaaddress1,TBLCDSLPHYSICALTODEMAT.NDEMATREQUESTNUMBER ");
                }
                // With lcRtaAddress equal to "N", the letter uses the RTA's own address from
                // TBLCDSLRTADET. Any other value uses the tbltemp source in the else branch, where
                // the ISIN's address can take the RTA's place.
                if (lcRtaAddress == "N")
                {
                    loSql.AppendLine(" select TBLCDSLPHYSICALTODEMAT.ndematrequestnumber, TBLCDSLPHYSICALTODEMAT.nrtaid, ");
                    loSql.AppendLine("  TBLCDSLPHYSICALTODEMAT.ndematrejectedqty, TBLCDSLPHYSICALTODEMAT.cisincode, ");
                    loSql.AppendLine(" TBLCDSLPHYSICALTODEMAT.cdrfnumber, ");
                    loSql.AppendLine(" TBLCDSLPHYSICALTODEMAT.dclosedate, TBLCDSLCLMAST.cclientboid,  ");
                    loSql.AppendLine(" TBLCDSLCLMAST.cclientname,  initcap(TBLCDSLRTADET.crtaaddress1) as crtaaddress1, ");
                    loSql.AppendLine(" initcap(TBLCDSLRTADET.crtaaddress2) as crtaaddress2, initcap(TBLCDSLRTADET.crtaaddress3) as crtaaddress3, initcap(TBLCDSLRTADET.crtacity) as crtacity, initcap(TBLCDSLRTADET.crtastate) as crtastate, initcap(TBLCDSLRTADET.crtacountry) as crtacountry, ");
                    loSql.AppendLine(" TBLCDSLRTADET.crtaphone1, TBLCDSLRTADET.crtaphone2, TBLCDSLRTADET.crtazip, TBLCDSLISIN.cisinshortname, TBLCDSLCUSTSTATUS.ccustomerstatus, ");
                    loSql.AppendLine(" TBLCDSLCLMAST.nfirmnumber, TBLCDSLRTAMAST.crtafirstname,TBLCDSLRTADET.crtaemail ");
                    loSql.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLPHYSICALTODEMAT, TBLCDSLCUSTSTATUS, TBLCDSLRTADET, TBLCDSLRTAMAST, TBLCDSLPHYTODEMATREJCODE ");
                    // (+) marks Oracle outer joins. A missing rejection code, customer status or
                    // RTA detail row leaves those columns null instead of dropping the request.
                    // The client master and client details joins are inner joins.
                    loSql.AppendLine(" where TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    loSql.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nrejectioncode = TBLCDSLPHYTODEMATREJCODE.nrejectioncode(+) ");
                    loSql.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                    loSql.AppendLine(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nrtaid = TBLCDSLRTADET.nrtaid(+) ");
                    // A request is kept only if it has a positive rejection code, a non-null
                    // pending status and a close date inside the inclusive ldDateFrom to ldDateTo
                    // range. The RTA master row is reached through the request's ISIN and must
                    // have status 'A'.
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nrejectioncode > 0 ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                    loSql.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    loSql.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                    loSql.AppendFormat("and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cdematpendingstatus is not null ");
                    // The dates are written as text with the dd/MM/yyyy pattern and read back by
                    // to_date using the matching day/month/year mask.
                    loSql.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.dclosedate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    loSql.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.dclosedate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                    // The filter fragment goes after the fixed conditions so that its leading
                    // "And" joins onto them. The ORDER BY is appended last because it must end the
                    // statement.
                    if (!string.IsNullOrWhiteSpace(lcWhere))
                    {
                        loSql.AppendLine(lcWhere);
                    }
                    loSql.AppendLine(lcOrder);
                }
                else
                {
                    // This SELECT returns more request detail: requested, accepted and rejected
                    // quantities, ageing, statuses, remarks and rejection reason. It reads every
                    // address and contact column from tbltemp instead of TBLCDSLRTADET.
                    loSql.AppendLine(" select TBLCDSLPHYSICALTODEMAT.ndematrequestnumber, TBLCDSLPHYSICALTODEMAT.nrtaid, TBLCDSLPHYSICALTODEMAT.ndematreqqty, ");
                    loSql.AppendLine(" TBLCDSLPHYSICALTODEMAT.ndematacceptedqty, TBLCDSLPHYSICALTODEMAT.ndematrejectedqty, TBLCDSLPHYSICALTODEMAT.cisincode, ");
                    loSql.AppendLine(" TBLCDSLPHYSICALTODEMAT.nageingperiod, TBLCDSLPHYSICALTODEMAT.cdrfnumber, TBLCDSLPHYSICALTODEMAT.cdematpendingstatus, ");
                    loSql.AppendLine(" TBLCDSLPHYSICALTODEMAT.cdrnstatus, TBLCDSLPHYSICALTODEMAT.nrejectioncode, TBLCDSLPHYSICALTODEMAT.dlastupdate, ");
                    loSql.AppendLine(" TBLCDSLPHYSICALTODEMAT.ddrnsetupdate, TBLCDSLPHYSICALTODEMAT.nnoofcertificates, TBLCDSLPHYSICALTODEMAT.csecuritydescription, ");
                    loSql.AppendLine(" TBLCDSLPHYSICALTODEMAT.dclosedate, TBLCDSLPHYSICALTODEMAT.cremarks, TBLCDSLCLMAST.cclientboid, TBLCDSLCLMAST.cdpinternalreferenceno, TBLCDSLCLMAST.cclientname, ");
                    loSql.AppendLine(" TBLCDSLCLMAST.cclientstatus, TBLCDSLPHYTODEMATREJCODE.crejectionreason, initcap(tbltemp.crtaaddress1) as crtaaddress1, initcap(tbltemp.crtaaddress2) as crtaaddress2, ");
                    loSql.AppendLine(" initcap(tbltemp.crtaaddress3) as crtaaddress3, initcap(tbltemp.crtacity) as crtacity, initcap(tbltemp.crtastate) as crtastate, initcap(tbltemp.crtacountry) as crtacountry, tbltemp.crtaphone1, tbltemp.crtaphone2, ");
                    loSql.AppendLine(" tbltemp.crtazip, TBLCDSLISIN.cisinshortname, TBLCDSLCUSTSTATUS.ccustomerstatus, TBLCDSLCLMAST.nfirmnumber, ");
                    loSql.AppendLine(" TBLCDSLRTAMAST.crtafirstname,tbltemp.crtaemail ");
                    loSql.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLPHYSICALTODEMAT, TBLCDSLCUSTSTATUS, TBLCDSLRTADET, TBLCDSLRTAMAST, TBLCDSLPHYTODEMATREJCODE, ");
                    // tbltemp gives one address row per ISIN. When the ISIN has a first address
                    // line, all ten address, phone, zip and email columns come from the ISIN;
                    // otherwise all of them come from the RTA detail. The switch depends only on
                    // cisinaddress1, so an ISIN with that line but no zip supplies a null zip.
                    loSql.AppendLine("  (select decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress1, cisinaddress1) as crtaaddress1, ");
                    loSql.AppendLine("          decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress2, cisinaddress2) as crtaaddress2, ");
                    loSql.AppendLine("          decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress3, cisinaddress3) as crtaaddress3, ");
                    loSql.AppendLine("          decode(TBLCDSLISIN.cisinaddress1, null, crtacity, cisincity) as crtacity, ");
                    loSql.AppendLine("          decode(TBLCDSLISIN.cisinaddress1, null, crtastate, cisinstate) as crtastate, ");
                    loSql.AppendLine("          decode(TBLCDSLISIN.cisinaddress1, null, crtacountry, cisincountry) as crtacountry, ");
                    loSql.AppendLine("          decode(TBLCDSLISIN.cisinaddress1, null, crtaphone1, cisinphone1) as crtaphone1, ");
                    loSql.AppendLine("          decode(TBLCDSLISIN.cisinaddress1, null, crtaphone2, cisinphone2) as crtaphone2, ");
                    loSql.AppendLine("          decode(TBLCDSLISIN.cisinaddress1, null, crtazip, cisinzip) as crtazip, ");
                    loSql.AppendLine("          decode(TBLCDSLISIN.cisinaddress1, null, TBLCDSLRTADET.crtaemail, TBLCDSLISIN.cisinemail) as crtaemail, ");
                    loSql.AppendLine("         TBLCDSLISIN.cisincode, TBLCDSLISIN.nrtaid ");
                    loSql.AppendLine("   from TBLCDSLISIN, TBLCDSLRTADET ");
                    loSql.AppendLine("   where TBLCDSLISIN.nrtaid = TBLCDSLRTADET.nrtaid) tbltemp ");
                    loSql.AppendLine(" where TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    loSql.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nrejectioncode = TBLCDSLPHYTODEMATREJCODE.nrejectioncode(+) ");
                    loSql.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                    loSql.AppendLine(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                    // tbltemp is matched on both RTA id and ISIN code, so each request picks up
                    // the address row for its own ISIN.
                    loSql.AppendLine(" and TBLCDSLRTADET.nrtaid = tbltemp.nrtaid ");
                    loSql.AppendLine(" and TBLCDSLISIN.cisincode = tbltemp.cisincode ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nrtaid = TBLCDSLRTADET.nrtaid(+) ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nrejectioncode > 0 ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                    loSql.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    loSql.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                    loSql.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cdematpendingstatus is not null ");
                    loSql.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.dclosedate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    loSql.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.dclosedate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                    if (!string.IsNullOrWhiteSpace(lcWhere))
                    {
                        loSql.AppendLine(lcWhere);
                    }
                    loSql.AppendLine(lcOrder);
                }
                // The second query reads the firm's authorised signatory and its print-signature
                // flag from the report settings for report code 25. None of the letter filters
                // apply to it.
                loSqlMarq.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ", lnFirmNumber);
                loSqlMarq.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ", lnFirmNumber);
                loSqlMarq.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                loSqlMarq.AppendFormat(" and TBLCDSLREPORT.nreportcode=25 ", lnFirmNumber);

                // Each lcQueryList pairs SQL text with a table name: TblMain for the letter rows
                // and TblAuthSign for the signatory row.
                List<lcQueryList> lstquery = new List<lcQueryList>();
                lcQueryList tuple = new lcQueryList();
                lcQueryList tuple1 = new lcQueryList();
                tuple.lcQuery = loSql.ToString();
                tuple.lcTableName = "TblMain";
                tuple1.lcQuery = loSqlMarq.ToString();
                tuple1.lcTableName = "TblAuthSign";
                lstquery.Add(tuple);
                lstquery.Add(tuple1);
                // After this call the method returns the loDataSet member rather than a local
                // result, so what the caller receives depends on what ExecuteQueryUsingThread
                // leaves in it.
                ExecuteQueryUsingThread(lstquery);

                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loSql.ToString() + Environment.NewLine + loSqlMarq.ToString();
                }
                return loDataSet;
            }
            catch (Exception ex)
            {
                // The caller gets the stack trace, not the exception message, and the null return
                // is what marks the failure.
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }
        #endregion
        /// <summary>
        /// Parses a typed RTA id list into "(a,b,...)" of integers. It returns null if any entry
        /// fails to parse or if no entry is left. Surrounding parentheses, empty entries and quotes
        /// around entries are dropped: "('12', 7,)" becomes "(12,7)", while "(12,abc)" and "()"
        /// both give null.
        /// </summary>
        private static string BuildRtaIdList(string lcRtaIds)
        {
            string[] laParts = lcRtaIds.Trim().TrimStart('(').TrimEnd(')').Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<long> loIds = new List<long>();
            foreach (string lcPart in laParts)
            {
                long lnId;
                // NumberStyles.Integer allows surrounding spaces and a leading sign, so "-3"
                // parses to -3. Values are written back with the invariant culture.
                if (!long.TryParse(lcPart.Trim().Trim('\'').Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out lnId))
                {
                    return null;
                }
                loIds.Add(lnId);
            }
            if (loIds.Count == 0)
            {
                return null;
            }
            return "(" + string.Join(",", loIds.Select(x => x.ToString(CultureInfo.InvariantCulture))) + ")";
        }
        /// <summary>
        /// Lists each distinct RTA, under the aliases NRTACODE and CRTANAME, that has rejected
        /// demat requests for the firm closed within the inclusive date range. The RTA is reached
        /// through the request's ISIN. Returns base.ExecuteDataTable's result with lcErrorMessage
        /// set to "OK", or null with the stack trace if an exception occurs.
        /// </summary>
        public DataTable GetRTADematRejectionFollowListSingleData(long lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, ref string lcErrorMessage)
        {
            string lcWhere = string.Empty;
            try
            {
                lcWhere = "  select distinct TBLCDSLPHYSICALTODEMAT.nfirmnumber, ";
                lcWhere += " TBLCDSLRTAMAST.nrtaid as NRTACODE,TBLCDSLRTAMAST.crtafirstname as CRTANAME  ";
                lcWhere += " from TBLCDSLRTAMAST, TBLCDSLPHYSICALTODEMAT, TBLCDSLISIN ,tblcdslcompany ";
                lcWhere += " where TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode ";
                lcWhere += "  and TBLCDSLPHYSICALTODEMAT.nfirmnumber = tblcdslcompany.nfirmnumber ";
                lcWhere += " and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ";
                lcWhere += "  and TBLCDSLPHYSICALTODEMAT.nrejectioncode > 0 ";
                // The CASE yields 1 when ndpid is 33300 and the received quantity (null read as 0)
                // is below the total received, or when ndpid is any other value. Otherwise it
                // yields null and the row is dropped. Under 33300, 3 received out of 5 stays and 5
                // out of 5 is excluded; a null ndpid matches neither branch.
                lcWhere += "  and 1 = (case  when tblcdslcompany.ndpid = 33300  ";
                lcWhere += "  and nvl(TBLCDSLPHYSICALTODEMAT.nrecdqty,0)< nvl(TBLCDSLPHYSICALTODEMAT.ntotalrecdqty, 0) then  ";
                lcWhere += "  1    ";
                lcWhere += "  when tblcdslcompany.ndpid != 33300  then   ";
                lcWhere += "  1  ";
                lcWhere += "  end) ";
                lcWhere += "  and TBLCDSLPHYSICALTODEMAT.cdematpendingstatus is not null ";
                lcWhere += string.Format(" and TBLCDSLPHYSICALTODEMAT.dclosedate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcWhere += string.Format(" and TBLCDSLPHYSICALTODEMAT.dclosedate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                lcWhere += string.Format(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                lcWhere += string.Format(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);

                lcErrorMessage = "OK";
                return base.ExecuteDataTable(lcWhere.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Returns one distinct row per demat request number, with firm, RTA id and RTA name. Here
        /// the RTA is joined directly on the request's nrtaid and must have status 'A'. A non-null,
        /// non-zero lnSrNo narrows the result to that single request number.
        /// </summary>
        public DataTable GetRTADematRejectionFollowListSingleDrnData(int lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, long? lnSrNo, ref string lcErrorMessage)
        {
            string lcWhere = string.Empty;
            string lcOrder = string.Empty;
            try
            {
                lcWhere = "select distinct TBLCDSLPHYSICALTODEMAT.nfirmnumber as nfirmnumber, ";
                lcWhere += "  TBLCDSLPHYSICALTODEMAT.ndematrequestnumber as NDEMATREQUESTNUMBER,TBLCDSLRTAMAST.nrtaid as NRTACODE, ";
                lcWhere += "  TBLCDSLRTAMAST.crtafirstname as CRTANAME ";
                lcWhere += "  from TBLCDSLRTAMAST, TBLCDSLPHYSICALTODEMAT,tblcdslcompany  ";
                lcWhere += "  where TBLCDSLPHYSICALTODEMAT.nrtaid = TBLCDSLRTAMAST.nrtaid ";
                lcWhere += "  and TBLCDSLRTAMAST.crtastatus = 'A' ";
                lcWhere += "  and TBLCDSLPHYSICALTODEMAT.nfirmnumber = tblcdslcompany.nfirmnumber ";
                lcWhere += "  and TBLCDSLPHYSICALTODEMAT.nrejectioncode > 0 ";
                // This is the same ndpid and received-quantity gate as in the RTA follow list: it
                // keeps rows under 33300 only while received is below the total.
                lcWhere += "  and 1 = (case  when tblcdslcompany.ndpid = 33300  ";
                lcWhere += "  and nvl(TBLCDSLPHYSICALTODEMAT.nrecdqty,0)< nvl(TBLCDSLPHYSICALTODEMAT.ntotalrecdqty, 0) then  ";
                lcWhere += "  1    ";
                lcWhere += "  when tblcdslcompany.ndpid != 33300  then   ";
                lcWhere += "  1  ";
                lcWhere += "  end) ";
                lcWhere += "  and TBLCDSLPHYSICALTODEMAT.cdematpendingstatus is not null ";
                lcWhere += string.Format(" and TBLCDSLPHYSICALTODEMAT.dclosedate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcWhere += string.Format(" and TBLCDSLPHYSICALTODEMAT.dclosedate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                lcWhere += string.Format(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                if (lnSrNo != null && lnSrNo != 0)
                {
                    lcWhere += string.Format(" and  TBLCDSLPHYSICALTODEMAT.ndematrequestnumber = {0} ", lnSrNo);
                }
                if (!string.IsNullOrWhiteSpace(lcOrder))
                {
                    lcWhere += lcOrder;
                }
                lcErrorMessage = "OK";
                return base.ExecuteDataTable(lcWhere.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }
    }
}
#endregion
