/*
 * Builds Oracle SQL text for RTA remat letters and two related pick lists, filling in filters from
 * caller options and running the text through the inherited ExecuteQueryUsingThread or
 * ExecuteDataTable helpers. GetDataForRTARematSetupLetterdata first collects optional filters,
 * then picks one of two main selects (RTA address, or ISIN-preferred address). It adds the filters
 * and an ORDER BY, builds a second signatory query, sends both together and returns the shared
 * loDataSet field. FormatRtaIdList turns a user-supplied id list into a numeric IN list for that
 * method. The two rejection-letter methods each run one query over remat rows that have a rejected
 * quantity and were closed in a date range. Every public method reports through lcErrorMessage:
 * "OK" on success, or a validation message or stack trace text with a null result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {
        /// <summary>
        /// Returns the letter data as a DataSet, or null when validation or building fails, so
        /// callers must read lcErrorMessage to tell the cases apart. Optional filters are collected
        /// in lcQuerycon and appended only after the fixed WHERE clause, which is why each fragment
        /// starts with "And". lbCode, lbAlpha and lbNode switch on the id range, name range and
        /// explicit id list. The RRN range and the Digital email filter apply whenever their inputs
        /// are present, and the firm and date range always apply.
        /// </summary>
        public DataSet GetDataForRTARematSetupLetterdata(int lnFirmNumber, bool lbCode, long? lnRtaIdFrom, long? lnRtaIdTo, bool lbAlpha, string lcRtaNameFrom,
                                                string lcRtaNameTo, string lcRrnFrom, string lcRrnTo, bool lbNode, string lcUdsRtas, int lnSortOrder, string lcRtaAddress, bool lbRtaList, DateTime ldDateFrom, DateTime ldDateTo, string vReportoutput, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Accumulates optional filter fragments; when no filter applies it stays empty and is
            // not appended at all.
            string lcQuerycon = string.Empty;
            string lcOrderBy = string.Empty;
            StringBuilder loSqlStmt = null;
            // Holds the signatory query, built independently of every filter option.
            StringBuilder loSqlStmt1 = new StringBuilder();
            // Pairs each SQL text with a table name so both queries go to ExecuteQueryUsingThread
            // in one call.
            List<lcQueryList> loQryList;
            lcQueryList loTblCurr;
            lcQueryList loTblCurrAuth;

            try
            {
                loSqlStmt = new StringBuilder();
                if (lbCode)
                {
                    // A reversed id range is rejected before any SQL is built. The lifted
                    // comparison on long? is false when either side is null, so a missing bound
                    // never trips it: From 50, To 10 stops here; From 50, To null passes.
                    if (lnRtaIdFrom > lnRtaIdTo && lnRtaIdFrom != null && lnRtaIdTo != null)
                    {
                        lcErrorMessage = "From RTA Id Can not be less than To RTA Id";
                        return null;
                    }

                    // A To id of exactly 0 also ends the call with this message; a null To skips
                    // both this check and the range filter below.
                    if (lnRtaIdTo == 0)
                    {
                        lcErrorMessage = "From RTA Id Can not be less than To RTA Id";
                        return null;
                    }
                    else if (lnRtaIdFrom != null && lnRtaIdTo != null)
                    {
                        // The range is added only when both bounds are present. The interpolated
                        // long? values print as plain digits, e.g. " And (TBLCDSLRTAMAST.nrtaid >=
                        // 10  And TBLCDSLRTAMAST.nrtaid <= 50 )".
                        lcQuerycon += String.Format($" And (TBLCDSLRTAMAST.nrtaid >= {lnRtaIdFrom} ");
                        lcQuerycon += String.Format($" And TBLCDSLRTAMAST.nrtaid <= {lnRtaIdTo} )");
                    }
                }

                // The name range needs lbAlpha and two non-blank ends. Doubling each single quote
                // keeps a name such as O'Brien inside its SQL literal. Matching follows the
                // database's string ordering of crtafirstname.
                if (!string.IsNullOrWhiteSpace(lcRtaNameFrom) && !string.IsNullOrWhiteSpace(lcRtaNameTo) && lbAlpha)
                {
                    lcQuerycon += String.Format(" And (TBLCDSLRTAMAST.crtafirstname >= '{0}' ", lcRtaNameFrom.Replace("'", "''"));
                    lcQuerycon += String.Format(" And TBLCDSLRTAMAST.crtafirstname <= '{0}' )", lcRtaNameTo.Replace("'", "''"));
                }

                // Both RRN bounds must parse as unsigned 64-bit numbers above zero. "0" on either
                // side drops the filter without error. Text such as "abc" or "-5" makes
                // Convert.ToUInt64 throw, and the catch then returns null with the stack trace as
                // the message.
                if (!string.IsNullOrWhiteSpace(lcRrnFrom) && !string.IsNullOrWhiteSpace(lcRrnTo) && Convert.ToUInt64(lcRrnFrom) > 0 && Convert.ToUInt64(lcRrnTo) > 0)
                {
                    lcQuerycon += String.Format($" And ( TBLCDSLREMAT.nrrnnumber >= {Convert.ToUInt64(lcRrnFrom)} ");
                    lcQuerycon += String.Format($" And TBLCDSLREMAT.nrrnnumber <= {Convert.ToUInt64(lcRrnTo)} )");
                }

                // With lbNode and a non-blank list, rows are limited to explicit RTA ids;
                // FormatRtaIdList rebuilds the list so only integers reach the IN clause.
                if (!string.IsNullOrWhiteSpace(lcUdsRtas) && lbNode)
                {
                    lcQuerycon += String.Format(" And  TBLCDSLRTAMAST.nrtaid  in {0} ", FormatRtaIdList(lcUdsRtas.ToString()));
                }
                // Only the exact, case-sensitive value "Digital" adds the email filter. nvl maps a
                // null email to one space of length 1, so the length test keeps only addresses of
                // two or more characters.
                if (vReportoutput == "Digital")
                {

                    lcQuerycon += String.Format($" and TBLCDSLRTADET.crtaemail is not null and length(nvl(TBLCDSLRTADET.crtaemail,' '))>1 ");
                }

                // Sort order 0 groups by RTA name first; any other value groups by RTA id first.
                // Both then order by client name, RRN and ISIN, so the rows for one RTA stay
                // together.
                if (lnSortOrder == 0)
                {
                    lcOrderBy = String.Format($"order by TBLCDSLRTAMAST.crtafirstname, TBLCDSLISIN.nrtaid, cclientname, TBLCDSLREMAT.nrrnnumber, TBLCDSLREMAT.cisincode       ");
                }
                else
                {
                    lcOrderBy = String.Format($"order by TBLCDSLISIN.nrtaid, TBLCDSLRTAMAST.crtafirstname, cclientname, TBLCDSLREMAT.nrrnnumber, TBLCDSLREMAT.cisincode        ");
                }

                // When lcRtaAddress is exactly "N" the letter uses the RTA's own address. Any
                // other value, including null, uses the ISIN-preferred address query in the else
                // branch.
                if (lcRtaAddress == "N" || (lcRtaAddress == "N" && lbRtaList) == true)
                {
                    // This branch uses AppendLine, so each fragment ends in a newline; distinct
                    // removes repeat rows that the joins produce.
                    loSqlStmt.AppendLine(" select distinct TBLCDSLREMAT.nfirmnumber, TBLCDSLREMAT.nrrnnumber, TBLCDSLISIN.nrtaid, TBLCDSLREMAT.nquantity, TBLCDSLREMAT.cisincode,  ");
                    loSqlStmt.AppendLine(" TBLCDSLREMAT.cclientboid, TBLCDSLREMAT.crrfnumber,  ");

                    loSqlStmt.AppendLine(" TBLCDSLREMAT.dlockinreleasedate, TBLCDSLCLMAST.cclientname,        ");
                    loSqlStmt.AppendLine(" TBLCDSLISIN.cisinshortname, tblcdslisinsectype.csecuritytypedescription as isindesc,                                               ");
                    loSqlStmt.AppendLine(" TBLCDSLRTAMAST.crtafirstname, TBLCDSLREMAT.clockinstatus as clockinstatus,     ");
                    // Address parts pass through initcap for the letter. The (+) outer join on
                    // TBLCDSLRTADET keeps an RTA that has no detail row, with its address columns
                    // null.
                    loSqlStmt.AppendLine(" initcap(TBLCDSLRTADET.crtaaddress1) as crtaaddress1,initcap(TBLCDSLRTADET.crtaaddress2) as crtaaddress2, initcap(TBLCDSLRTADET.crtaaddress3) as crtaaddress3, initcap(TBLCDSLRTADET.crtacity) as crtacity,                         ");
                    loSqlStmt.AppendLine(" initcap(TBLCDSLRTADET.crtastate) as crtastate, initcap(TBLCDSLRTADET.crtacountry) as crtacountry, TBLCDSLRTADET.crtaphone1, TBLCDSLRTADET.crtaphone2, TBLCDSLRTADET.crtazip,          ");
                    // Holder name parts are joined with single spaces. In Oracle nvl(x, '') stays
                    // null and || treats null as empty, while trim removes only the outer spaces.
                    // Example: suffix null, title "Mr", first "A", middle null, last "B" gives "
                    // Mr A  B", which trims to "Mr A  B" with the inner double space kept.
                    loSqlStmt.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                    loSqlStmt.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                    loSqlStmt.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                    loSqlStmt.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                    loSqlStmt.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                    loSqlStmt.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName,TBLCDSLRTADET.Crtaemail  ");

                    loSqlStmt.AppendLine("  from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLREMAT, TBLCDSLRTAMAST, TBLCDSLRTADET, TBLCDSLCUSTSTATUS, TBLCDSLCUSTSTHOLDER,tblcdslisinsectype             ");
                    loSqlStmt.AppendLine("  where TBLCDSLREMAT.cclientboid = TBLCDSLCLMAST.cclientboid                                                                 ");
                    loSqlStmt.AppendLine("  and TBLCDSLREMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                                                                   ");
                    loSqlStmt.AppendLine("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid                                                               ");
                    loSqlStmt.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber                                                               ");
                    // The (+) markers make the status and holder rows optional, so a client with
                    // no holder row still appears with the name columns empty.
                    loSqlStmt.AppendLine("  and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+)                                        ");
                    loSqlStmt.AppendLine("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+)                                                         ");
                    loSqlStmt.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+)                                                         ");
                    loSqlStmt.AppendLine("  and TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode                                                                         ");
                    // The security type join is optional, so isindesc is null when an ISIN's type
                    // has no description row.
                    loSqlStmt.AppendLine("  and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)              ");
                    loSqlStmt.AppendLine("  and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid                                                                             ");
                    loSqlStmt.AppendLine("  and TBLCDSLRTAMAST.nrtaid = TBLCDSLRTADET.nrtaid(+)                                                                        ");
                    // Only RTAs with status 'A' are included.
                    loSqlStmt.AppendLine("  and TBLCDSLRTAMAST.crtastatus = 'A'                                                                                    ");
                    // Remat rows must have cstatusflag 'E' and a crrnstatus of 'S', null or blank;
                    // nvl turns null into a space so both count as blank.
                    loSqlStmt.AppendLine("  and ((TBLCDSLREMAT.crrnstatus = 'S' or nvl(TBLCDSLREMAT.crrnstatus, ' ') = ' ') and TBLCDSLREMAT.cstatusflag = 'E')            ");
                    loSqlStmt.AppendLine("  and TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode                                                                         ");
                    loSqlStmt.AppendLine("  and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid                                                                             ");
                    loSqlStmt.AppendLine("  and TBLCDSLRTAMAST.crtastatus = 'A'                                                                                    ");
                    // Firm and entry-date bounds are always applied. Dates are written as
                    // dd/MM/yyyy to match the to_date mask. to_date yields midnight, so the upper
                    // bound covers the To day only for entry dates stored without a time part.
                    loSqlStmt.AppendFormat("  and TBLCDSLREMAT.nfirmnumber = {0} ", lnFirmNumber);
                    loSqlStmt.AppendFormat("  and TBLCDSLREMAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    loSqlStmt.AppendFormat("  and TBLCDSLREMAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                }
                else
                {
                    // AppendFormat with no arguments acts as a plain append here. No newline is
                    // added, so the fragments run together, kept apart only by their padding
                    // spaces; a literal brace in this text would make it throw.
                    loSqlStmt.AppendFormat("  select distinct TBLCDSLREMAT.nfirmnumber, TBLCDSLREMAT.nrrnnumber, TBLCDSLISIN.nrtaid, TBLCDSLREMAT.nquantity, TBLCDSLREMAT.cisincode,  ");
                    loSqlStmt.AppendFormat("  TBLCDSLREMAT.cclientboid, TBLCDSLREMAT.crrfnumber,                                ");
                    loSqlStmt.AppendFormat("  TBLCDSLREMAT.dlockinreleasedate,TBLCDSLCLMAST.cclientname,        ");
                    loSqlStmt.AppendFormat("  TBLCDSLISIN.cisinshortname, tblcdslisinsectype.csecuritytypedescription as isindesc,                                               ");
                    loSqlStmt.AppendFormat("  TBLCDSLRTAMAST.crtafirstname, TBLCDSLREMAT.clockinstatus as clockinstatus, ");
                    // Address columns come from the inline view tbltemp rather than directly from
                    // TBLCDSLRTADET.
                    loSqlStmt.AppendFormat("  initcap(tbltemp.crtaaddress1) as crtaaddress1, initcap(tbltemp.crtaaddress2) as crtaaddress2, initcap(tbltemp.crtaaddress3) as crtaaddress3, initcap(tbltemp.crtacity) as crtacity, initcap(tbltemp.crtastate) as crtastate , ");
                    loSqlStmt.AppendFormat("  initcap(tbltemp.crtacountry) as crtacountry, tbltemp.crtaphone1, tbltemp.crtaphone2, tbltemp.crtazip,                                       ");
                    loSqlStmt.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                    loSqlStmt.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                    loSqlStmt.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                    loSqlStmt.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                    loSqlStmt.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                    loSqlStmt.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName,TBLCDSLRTADET.Crtaemail  ");
                    loSqlStmt.AppendFormat("  from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLREMAT, TBLCDSLRTAMAST, TBLCDSLRTADET, TBLCDSLCUSTSTATUS, TBLCDSLCUSTSTHOLDER,tblcdslisinsectype,             ");
                    loSqlStmt.AppendFormat("  (select decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress1, cisinaddress1) as crtaaddress1,                           ");
                    loSqlStmt.AppendFormat("  decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress2, cisinaddress2) as crtaaddress2,                                   ");
                    loSqlStmt.AppendFormat("  decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress3, cisinaddress3) as crtaaddress3,                                   ");
                    loSqlStmt.AppendFormat("  decode(TBLCDSLISIN.cisinaddress1, null, crtacity, cisincity) as crtacity,                                               ");
                    loSqlStmt.AppendFormat("  decode(TBLCDSLISIN.cisinaddress1, null, crtastate, cisinstate) as crtastate,                                            ");
                    loSqlStmt.AppendFormat("  decode(TBLCDSLISIN.cisinaddress1, null, crtacountry, cisincountry) as crtacountry,                                      ");
                    loSqlStmt.AppendFormat("  decode(TBLCDSLISIN.cisinaddress1, null, crtaphone1, cisinphone1) as crtaphone1,                                         ");
                    loSqlStmt.AppendFormat("  decode(TBLCDSLISIN.cisinaddress1, null, crtaphone2, cisinphone2) as crtaphone2,                                         ");
                    loSqlStmt.AppendFormat("  decode(TBLCDSLISIN.cisinaddress1, null, crtazip, cisinzip) as crtazip, TBLCDSLISIN.cisincode, TBLCDSLISIN.nrtaid ,TBLCDSLRTADET.Crtaemail               ");
                    loSqlStmt.AppendFormat("  from TBLCDSLISIN, TBLCDSLRTADET                                                                                             ");
                    loSqlStmt.AppendFormat("  where TBLCDSLISIN.nrtaid = TBLCDSLRTADET.nrtaid) tbltemp                                                                    ");
                    loSqlStmt.AppendFormat("  where TBLCDSLREMAT.cclientboid = TBLCDSLCLMAST.cclientboid                                                                  ");
                    loSqlStmt.AppendFormat("  and TBLCDSLREMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                                                                    ");
                    loSqlStmt.AppendFormat("  and TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode(+)                                                                       ");
                    loSqlStmt.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid                                                                ");
                    loSqlStmt.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber                                                                ");
                    loSqlStmt.AppendFormat("  and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+)                                         ");
                    loSqlStmt.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+)                                                          ");
                    loSqlStmt.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+)                                                          ");
                    // tbltemp is joined back on both ISIN code and RTA id, so each remat row takes
                    // the address row for its own ISIN.
                    loSqlStmt.AppendFormat("  and TBLCDSLISIN.cisincode = tbltemp.cisincode                                                                           ");
                    loSqlStmt.AppendFormat("  and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)                  ");
                    loSqlStmt.AppendFormat("  and TBLCDSLRTADET.nrtaid = tbltemp.nrtaid                                                                               ");
                    loSqlStmt.AppendFormat("  and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid                                                                              ");
                    loSqlStmt.AppendFormat("  and TBLCDSLRTAMAST.nrtaid = TBLCDSLRTADET.nrtaid(+)                                                                         ");
                    loSqlStmt.AppendFormat("  and TBLCDSLRTAMAST.crtastatus = 'A'                                                                                     ");
                    loSqlStmt.AppendFormat(" and ((TBLCDSLREMAT.crrnstatus = 'S' or nvl(TBLCDSLREMAT.crrnstatus, ' ') = ' ') and TBLCDSLREMAT.cstatusflag = 'E')              ");
                    loSqlStmt.AppendFormat(" and TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode                                                                           ");
                    loSqlStmt.AppendFormat(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid                                                                               ");
                    loSqlStmt.AppendFormat(" and TBLCDSLRTAMAST.crtastatus = 'A'                                                                                      ");
                    // Same firm and entry-date rules as in the RTA-address branch.
                    loSqlStmt.AppendFormat(" and TBLCDSLREMAT.nfirmnumber = {0} ", lnFirmNumber);
                    loSqlStmt.AppendFormat(" and TBLCDSLREMAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    loSqlStmt.AppendFormat(" and TBLCDSLREMAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy')  ", ldDateTo.ToString("dd/MM/yyyy"));
                }

                if (!string.IsNullOrWhiteSpace(lcQuerycon))
                {
                    loSqlStmt.AppendLine(lcQuerycon);
                }

                loSqlStmt.AppendLine(lcOrderBy);

                // Fetches the firm's authorised signatory and print-signature setting, joined to
                // TBLCDSLREPORT on report code 28.
                loSqlStmt1.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                loSqlStmt1.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                loSqlStmt1.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                loSqlStmt1.AppendFormat(" and TBLCDSLREPORT.nreportcode=28 ");

                loQryList = new List<lcQueryList>();
                loTblCurr = new lcQueryList();
                loTblCurrAuth = new lcQueryList();

                // The letter rows are tagged TblMain and the signatory row TblAuthSign.
                loTblCurr.lcQuery = loSqlStmt.ToString();
                loTblCurr.lcTableName = "TblMain";
                loTblCurrAuth.lcQuery = loSqlStmt1.ToString();
                loTblCurrAuth.lcTableName = "TblAuthSign";


                loQryList.Add(loTblCurr);
                loQryList.Add(loTblCurrAuth);

                // The returned value is whatever the shared loDataSet field holds after this call;
                // this method does not fill it directly.
                ExecuteQueryUsingThread(loQryList);
                lcErrorMessage = "OK";
                // With lbReturnError the message still starts with "OK" and then adds both SQL
                // texts on new lines, so a caller testing for exactly "OK" will not match.
                if (lbReturnError) { lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loSqlStmt.ToString() + Environment.NewLine + loSqlStmt1.ToString(); }
                return this.loDataSet;
            }
            catch (Exception lo_Err)
            {
                // Any exception, including the parse failures from the RRN bounds or
                // FormatRtaIdList, ends here. The message becomes the stack trace text rather than
                // the exception message, and the result is null.
                lcErrorMessage = lo_Err.StackTrace.ToString();
                return null;
            }
        }
        /// <summary>
        /// Rewrites a comma list of RTA ids as "(id,id,...)" using invariant-culture integers,
        /// after dropping the outer parentheses and any quotes around each item. Example: "('12', 7
        /// )" loses its parentheses to become "'12', 7 ", splits into "'12'" and " 7 ", and returns
        /// "(12,7)". An empty item, as in "1,,2", or any non-integer makes long.Parse throw, and a
        /// null input throws on Trim.
        /// </summary>
        private static string FormatRtaIdList(string lcIds)
        {
            string lcList = lcIds.Trim();
            if (lcList.StartsWith("(") && lcList.EndsWith(")"))
            {
                lcList = lcList.Substring(1, lcList.Length - 2);
            }
            IEnumerable<string> loIds = lcList.Split(',')
                .Select(x => long.Parse(x.Trim().Trim('\'').Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
            return "(" + string.Join(",", loIds) + ")";
        }
        /// <summary>
        /// Lists distinct active RTAs that have firm remat rows with a rejected quantity above zero
        /// and a close date in the range, ordered by name. Columns are aliased nfirmnumber,
        /// CRTANAME and NRTACODE. Returns null with the stack trace in lcErrorMessage if building
        /// or running the query throws.
        /// </summary>
        public DataTable GetRTAListForRTARematRejectionLetter(long lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate, ref string lcErrorMessage)
        {
            StringBuilder loSqlStmt = null;
            try
            {
                loSqlStmt = new StringBuilder();

                loSqlStmt.AppendLine("   select distinct TBLCDSLREMAT.nfirmnumber as nfirmnumber, TBLCDSLRTAMAST.crtafirstname as CRTANAME,   ");
                loSqlStmt.AppendLine("   TBLCDSLRTAMAST.nrtaid as NRTACODE                                        ");
                loSqlStmt.AppendLine("   from TBLCDSLRTAMAST, TBLCDSLREMAT, TBLCDSLISIN                                                 ");
                loSqlStmt.AppendLine("   where TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode                                        ");
                loSqlStmt.AppendLine("   and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid                                            ");
                loSqlStmt.AppendLine("   and TBLCDSLRTAMAST.crtastatus = 'A'                                                   ");
                // AppendFormat adds no newline, so the next fragment continues on the same line;
                // the leading spaces keep the tokens apart.
                loSqlStmt.AppendFormat(" and TBLCDSLREMAT.nfirmnumber ={0} ", lnFirmNumber);
                loSqlStmt.AppendLine("   and TBLCDSLREMAT.ndematrejectedqty > 0                                                ");
                // This filters on close date, where the letter data query uses entry date; both
                // bounds are dd/MM/yyyy strings read by to_date.
                loSqlStmt.AppendFormat(" and TBLCDSLREMAT.dclosedate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSqlStmt.AppendFormat(" and TBLCDSLREMAT.dclosedate <= to_date('{0}', 'dd/mm/yyyy')  ", ldToDate.ToString("dd/MM/yyyy"));
                loSqlStmt.AppendLine(" order by TBLCDSLRTAMAST.crtafirstname ");
                // "OK" is set before the query runs; if ExecuteDataTable throws, the catch
                // overwrites it.
                lcErrorMessage = "OK";
                return ExecuteDataTable(loSqlStmt.ToString());
            }

            catch (Exception lo_Err)
            {
                lcErrorMessage = lo_Err.StackTrace.ToString();
                return null;
            }
        }
        /// <summary>
        /// Returns distinct RRN numbers with their RTA for the firm's rejected remat rows closed in
        /// the range, under the same conditions as the RTA list above; lnSrNo can narrow the result
        /// to one RRN.
        /// </summary>
        public DataTable GetRRNForRTARematRejectionLetter(int lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, long? lnSrNo, ref string lcErrorMessage)
        {
            string lcSqlStmt = string.Empty;
            try
            {
                // Built by string concatenation; each fragment ends in a space so the pieces stay
                // separate.
                lcSqlStmt = "   select distinct TBLCDSLREMAT.nfirmnumber as nfirmnumber, TBLCDSLREMAT.nrrnnumber as nrrnnumber, ";
                lcSqlStmt += "  TBLCDSLRTAMAST.NRTAID,TBLCDSLRTAMAST.crtafirstname as crtafirstname ";
                lcSqlStmt += "  from TBLCDSLRTAMAST, TBLCDSLREMAT, TBLCDSLISIN ";
                lcSqlStmt += "  where TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ";
                lcSqlStmt += "  and TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode ";
                lcSqlStmt += "  and TBLCDSLRTAMAST.crtastatus = 'A' ";
                lcSqlStmt += String.Format("  and TBLCDSLREMAT.nfirmnumber = {0} ", lnFirmNumber);
                lcSqlStmt += "  and TBLCDSLREMAT.ndematrejectedqty > 0          ";
                lcSqlStmt += String.Format(" and TBLCDSLREMAT.dclosedate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSqlStmt += String.Format(" and TBLCDSLREMAT.dclosedate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));

                // A null or zero lnSrNo adds no RRN filter. For example, 0 returns every RRN in
                // the range, while 1234 returns only that one.
                if (lnSrNo != null && lnSrNo != 0)
                {
                    lcSqlStmt += String.Format("and  TBLCDSLREMAT.nrrnnumber = {0} ", lnSrNo);
                }
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcSqlStmt.ToString());

            }

            catch (Exception lo_Err)
            {
                lcErrorMessage = lo_Err.StackTrace.ToString();
                return null;
            }
        }

    }
}
