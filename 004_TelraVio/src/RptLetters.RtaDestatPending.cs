/*
 * Builds and runs Oracle report queries for demat letters over physical-to-demat records. The
 * first method checks the RTA filters, gathers optional filter fragments and a sort clause, then
 * appends them to one of two main queries (RTA address, or ISIN address when present), and runs it
 * together with a signatory query as the tables TblMain and TblAuthSign. The other two methods
 * return rejected or still-pending demat requests closed in a date range, one per client and one
 * per request, limited to the operator's branches on a branch login. Every method reports through
 * lcErrorMessage: "OK" on success, otherwise a message or stack trace, and returns null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

using Oracle.ManagedDataAccess.Client;


namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {
        /// <summary>
        /// Returns null with a message when the RTA filters are invalid, before any SQL runs.
        /// Otherwise returns loDataSet after ExecuteQueryUsingThread runs the two named queries.
        /// Filters that are blank or turned off are left out, not treated as empty matches.
        /// </summary>
        public DataSet GetReportDestatRTAPendingdataset(Int64 lnFirmNumber, bool lbRtaCode, Int64? lnRtaIdFrom, Int64? lnRtaIdTo,
            bool lbRtaAlpha, string lcRtaNameFrom, string lcRtaNameTo, string lcUdsRta, bool lbNoRta, string lcDrnNoFrom, string lcDrnNoTo,
            string lcSortOption, string lcRtaIsInAddress, bool lbDateRange, bool lbSetupDate, DateTime ldSetupDateFrom, DateTime ldSetupDateTo,
            DateTime ldSetupDatePeriod, Int32 lnPendingPeriod, string vReportoutput, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Holds the signatory query. lcquery holds the main query, lcstring collects the
            // optional WHERE fragments, and lcsbDPOwnerQUery holds the ORDER BY clause.
            StringBuilder lcsbquery = new StringBuilder();
            string lcquery = string.Empty;
            string lcstring = string.Empty;
            // The ORDER BY text is built here but appended last, after every WHERE condition,
            // because SQL needs ORDER BY to come after them.
            StringBuilder lcsbDPOwnerQUery = new StringBuilder();

            try
            {
                if (lbRtaCode)
                {
                    // A null bound counts as zero, so a missing or zero bound is rejected. Both
                    // bounds are therefore non-null when they are compared next.
                    if (((lnRtaIdFrom ?? 0) == 0) || ((lnRtaIdTo ?? 0) == 0))
                    {
                        lcErrorMessage = "From RTA Id and/or To RTA Id can not be zero";
                        return null;
                    }

                    // For example, from 5 to 3 is rejected. From 3 to 3 is allowed and selects the
                    // single RTA id 3.
                    if (lnRtaIdFrom > lnRtaIdTo)
                    {
                        lcErrorMessage = "From RTA Id can not be Greater than To RTA Id";
                        return null;
                    }

                    // Each fragment starts with "And", so it only makes sense once it is appended
                    // after the fixed WHERE conditions of the main query.
                    lcstring += string.Format(" And (TBLCDSLRTAMAST.nrtaid >= {0} ", lnRtaIdFrom);
                    lcstring += string.Format(" And TBLCDSLRTAMAST.nrtaid <= {0} )", lnRtaIdTo);
                }

                if (!string.IsNullOrWhiteSpace(lcRtaNameFrom) &&
                    !string.IsNullOrWhiteSpace(lcRtaNameTo))
                {

                    // The name range applies only when both names are non-blank and the alpha flag
                    // is set. A name given without the flag is ignored.
                    if (lbRtaAlpha)
                    {
                        // Quotes are doubled so a name such as O'Neil becomes 'O''Neil' inside the
                        // SQL literal. Trimmed first names are compared as text, both ends
                        // inclusive.
                        lcstring += string.Format(" And (trim(TBLCDSLRTAMAST.crtafirstname) >= '{0}' ", lcRtaNameFrom.Replace("'", "''"));
                        lcstring += string.Format(" And trim(TBLCDSLRTAMAST.crtafirstname) <= '{0}' )", lcRtaNameTo.Replace("'", "''"));

                    }
                }

                // The user-defined RTA list is used only when the flag is also set. A blank list
                // is skipped silently, not treated as an error.
                if (!string.IsNullOrWhiteSpace(lcUdsRta) && lbNoRta)
                {
                    // A null result is taken as a list with non-numeric entries, and the request
                    // stops before any query runs. A non-null result is placed straight after IN,
                    // so it must already be a parenthesised list.
                    string lcRtaIdList = BuildRtaIdList(lcUdsRta);
                    if (lcRtaIdList == null)
                    {
                        lcErrorMessage = "RTA Id list must contain numeric RTA Ids only";
                        return null;
                    }
                    lcstring += string.Format(" And  TBLCDSLRTAMAST.nrtaid  in {0} ", lcRtaIdList);
                }

                if (!string.IsNullOrWhiteSpace(lcDrnNoFrom) &&
                   !string.IsNullOrWhiteSpace(lcDrnNoTo))
                {
                    // DRN numbers are trimmed and compared as text, so "10" sorts before "9". A
                    // range of 5 to 50 therefore matches values such as "100" and leaves out "6".
                    lcstring += string.Format(" And (Rtrim(ltrim(tblcdslphysicaltodestatdet.ndrnnumber)) >= '{0}' ", lcDrnNoFrom.Replace("'", "''"));
                    lcstring += string.Format(" And Rtrim(ltrim(tblcdslphysicaltodestatdet.ndrnnumber)) <= '{0}' )", lcDrnNoTo.Replace("'", "''"));
                }

                if (vReportoutput == "Digital")
                {
                    // Digital output keeps only RTAs with an email. NVL turns null into a single
                    // space, and the length check then also drops one-character values.
                    lcstring += string.Format(" and TBLCDSLRTADET.crtaemail is not null and length(nvl(TBLCDSLRTADET.crtaemail,' '))>1 ");
                }

                /*order by section*/
                if (lcSortOption == "Alpha")
                {
                    // "Alpha" orders by RTA first name first. Any other value, including null,
                    // uses the RTA-id-first order in the else branch. The remaining keys are the
                    // same in both.
                    lcsbDPOwnerQUery.AppendFormat("order by TBLCDSLRTAMAST.crtafirstname, tblcdslphysicaltodestatdet.nrtaid, TBLCDSLRTADET.crtaaddress1, TBLCDSLCLMAST.cclientname,  ");
                    lcsbDPOwnerQUery.AppendFormat(" TBLCDSLCLMAST.cclientboid, tblcdslphysicaltodestatdet.ndrnnumber, TBLCDSLISIN.cisinshortname, TBLCDSLISIN.cisincode  ");
                }
                else
                {
                    lcsbDPOwnerQUery.AppendFormat("order by  tblcdslphysicaltodestatdet.nrtaid,TBLCDSLRTAMAST.crtafirstname, TBLCDSLRTADET.crtaaddress1, TBLCDSLCLMAST.cclientname,  ");
                    lcsbDPOwnerQUery.AppendFormat(" TBLCDSLCLMAST.cclientboid, tblcdslphysicaltodestatdet.ndrnnumber, TBLCDSLISIN.cisinshortname, TBLCDSLISIN.cisincode  ");
                }


                // Only the exact value "N" uses the RTA's own address. Any other value, including
                // null, takes the ISIN-address query in the else branch.
                if (lcRtaIsInAddress == "N")
                {
                    // The DRN number and quantity are given the ndematrequestnumber and
                    // ndematreqqty aliases used by the demat-request columns. The client BO id is
                    // selected twice, once from each table.
                    lcquery = "  select tblcdslphysicaltodestatdet.nfirmnumber, tblcdslphysicaltodestatdet.ndrnnumber as ndematrequestnumber, tblcdslphysicaltodestatdet.nrtaid,   ";
                    lcquery += string.Format(" tblcdslphysicaltodestatdet.nquantity as ndematreqqty, tblcdslphysicaltodestatdet.cisincode, tblcdslphysicaltodestat.cclientboid,     ", lnFirmNumber);
                    lcquery += string.Format("  tblcdslphysicaltodestat.dentrydate as ddrnsetupdate,                                                                                   ");

                    lcquery += string.Format("  TBLCDSLCLMAST.cclientboid,  TBLCDSLCLMAST.cclientname,                                                                                 ");
                    lcquery += string.Format(" initcap(TBLCDSLRTADET.crtaaddress1) as crtaaddress1, initcap(TBLCDSLRTADET.crtaaddress2) as crtaaddress2, initcap(TBLCDSLRTADET.crtaaddress3) as crtaaddress3, initcap(TBLCDSLRTADET.crtacity) as crtacity, initcap(TBLCDSLRTADET.crtastate) as crtastate,   ");
                    lcquery += string.Format(" initcap(TBLCDSLRTADET.crtacountry) as crtacountry, TBLCDSLRTADET.crtazip, TBLCDSLRTADET.crtaphone1, TBLCDSLRTADET.crtaphone2, TBLCDSLISIN.cisinshortname,  ");
                    lcquery += string.Format(" TBLCDSLCLMAST.nfirmnumber, TBLCDSLRTAMAST.crtafirstname,TBLCDSLRTADET.Crtaemail,                                                                           ");

                    // nage is measured against the pending-period date when the date range is on,
                    // and against the setup-to date otherwise.
                    if (lbDateRange)
                    {
                        // Oracle date subtraction gives days. An entry made ten days before the
                        // reference date gives ROUND(10) - 1 = 9.
                        lcquery += string.Format("  ROUND((to_date('{0}', 'dd/MM/yyyy') - tblcdslphysicaltodestat.dentrydate)) - 1 as nage  ", ldSetupDatePeriod.ToString("dd/MM/yyyy"));
                    }
                    else
                    {
                        lcquery += string.Format("  ROUND((to_date('{0}', 'dd/MM/yyyy') - tblcdslphysicaltodestat.dentrydate)) - 1 as nage  ", ldSetupDateTo.ToString("dd/MM/yyyy"));
                    }

                    // The tables are joined in the WHERE clause using Oracle (+) outer-join
                    // markers, not ANSI JOIN syntax.
                    lcquery += string.Format("   from TBLCDSLCLMAST, TBLCDSLISIN, tblcdslphysicaltodestat, tblcdslphysicaltodestatdet, TBLCDSLRTADET, TBLCDSLRTAMAST                                      ");
                    lcquery += string.Format(" where tblcdslphysicaltodestat.cclientboid = TBLCDSLCLMAST.cclientboid                                                                                   ");
                    lcquery += string.Format(" and tblcdslphysicaltodestat.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                                                                                     ");
                    lcquery += string.Format(" and tblcdslphysicaltodestat.nfirmnumber = tblcdslphysicaltodestatdet.nfirmnumber                                                                           ");
                    lcquery += string.Format(" and tblcdslphysicaltodestat.cdrfnumber = tblcdslphysicaltodestatdet.cdrfnumber                                                                             ");
                    lcquery += string.Format(" and tblcdslphysicaltodestatdet.cisincode = TBLCDSLISIN.cisincode(+)                                                                                        ");
                    lcquery += string.Format(" and tblcdslphysicaltodestatdet.nrtaid = TBLCDSLRTADET.nrtaid(+)                                                                                            ");
                    lcquery += string.Format(" and tblcdslphysicaltodestatdet.cisincode = TBLCDSLISIN.cisincode(+)                                                                                        ");
                    // Each row also needs its ISIN's RTA to have an active ('A') master record, so
                    // rows with no matching ISIN or RTA master do not survive this condition.
                    lcquery += string.Format(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid                                                                                                             ");
                    lcquery += string.Format(" and TBLCDSLRTAMAST.crtastatus = 'A'                                                                                                                        ");
                    lcquery += string.Format(" and tblcdslphysicaltodestatdet.nfirmnumber = {0}  ", lnFirmNumber);
                    // Only detail rows with status 'S' are reported, for the requested firm.
                    lcquery += string.Format(" and  tblcdslphysicaltodestatdet.cdrnstatus = 'S' ");
                    if (lbDateRange)
                    {
                        // Keeps only requests strictly older than the pending period. With nage 9
                        // and a period of 7 the row is kept; with a period of 9 it is dropped.
                        lcquery += string.Format("  and (ROUND(to_date('{0}', 'dd/MM/yyyy') - tblcdslphysicaltodestat.dentrydate) - 1 > {1})  ", ldSetupDatePeriod.ToString("dd/MM/yyyy"), lnPendingPeriod);
                    }

                    if (lbSetupDate)
                    {
                        // Both bounds come from to_date with no time part, so each is midnight of
                        // its day and the range is inclusive at that instant.
                        lcquery += string.Format(" and (tblcdslphysicaltodestat.dentrydate >= to_date('{0}', 'dd/MM/yyyy') and tblcdslphysicaltodestat.dentrydate <= to_date('{1}', 'dd/MM/yyyy'))  ", ldSetupDateFrom.ToString("dd/MM/yyyy"), ldSetupDateTo.ToString("dd/MM/yyyy"));
                    }

                    lcquery += string.Format(" and tblcdslphysicaltodestatdet.cisincode = TBLCDSLISIN.cisincode(+)  ");
                    lcquery += string.Format(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid                      ");
                    lcquery += string.Format(" and TBLCDSLRTAMAST.crtastatus = 'A'                                 ");
                    lcquery += string.Format(" and tblcdslphysicaltodestatdet.cdrnstatus is not null           ");

                    // Appends the optional filters collected above, then the ORDER BY. This order
                    // must hold for the SQL to parse.
                    if (!string.IsNullOrWhiteSpace(lcstring.ToString()))
                    {
                        lcquery += lcstring;
                    }

                    if (!string.IsNullOrWhiteSpace(lcsbDPOwnerQUery.ToString()))
                    {
                        lcquery += lcsbDPOwnerQUery;
                    }
                }
                else
                {


                    // tbltemp picks one address per ISIN and RTA pair. Every column is chosen on
                    // whether cisinaddress1 is null, so a whole address comes from one source and
                    // is never mixed.
                    lcquery = string.Format(" with tbltemp as (select crtaaddress1 as rtaadd, TBLCDSLISIN.cisinaddress1 as isinadd, ");
                    // When the ISIN has a first address line, all ISIN address fields are used,
                    // even blank ones. Otherwise all RTA fields are used.
                    lcquery += string.Format("decode(TBLCDSLISIN.cisinaddress1, null, initcap(crtaaddress1), initcap(cisinaddress1)) as crtaaddress1, ");
                    lcquery += string.Format("decode(TBLCDSLISIN.cisinaddress1, null, initcap(crtaaddress2), initcap(cisinaddress2)) as crtaaddress2, ");
                    lcquery += string.Format("decode(TBLCDSLISIN.cisinaddress1, null, initcap(crtaaddress3), initcap(cisinaddress3)) as crtaaddress3, ");
                    lcquery += string.Format("decode(TBLCDSLISIN.cisinaddress1, null, initcap(crtacity), initcap(cisincity)) as crtacity, ");
                    lcquery += string.Format("decode(TBLCDSLISIN.cisinaddress1, null, initcap(crtastate), initcap(cisinstate)) as crtastate, ");
                    lcquery += string.Format("decode(TBLCDSLISIN.cisinaddress1, null, initcap(crtacountry), initcap(cisincountry)) as crtacountry, ");
                    lcquery += string.Format("decode(TBLCDSLISIN.cisinaddress1, null, crtaphone1, cisinphone1) as crtaphone1, ");
                    lcquery += string.Format("decode(TBLCDSLISIN.cisinaddress1, null, crtaphone2, cisinphone2) as crtaphone2, ");
                    lcquery += string.Format("decode(TBLCDSLISIN.cisinaddress1, null, crtazip, cisinzip) as crtazip, TBLCDSLISIN.cisincode, TBLCDSLISIN.nrtaid  ");
                    // This is an inner join, so only ISINs whose RTA has a detail row appear in
                    // tbltemp.
                    lcquery += string.Format("from TBLCDSLISIN, TBLCDSLRTADET  where TBLCDSLISIN.nrtaid = TBLCDSLRTADET.nrtaid)  ");


                    // The select list and aliases match the "N" branch, so TblMain has the same
                    // columns either way. Only the address and phone fields come from tbltemp.
                    lcquery += string.Format(" select tblcdslphysicaltodestatdet.nfirmnumber, tblcdslphysicaltodestatdet.ndrnnumber as ndematrequestnumber, tblcdslphysicaltodestatdet.nrtaid, ");
                    lcquery += string.Format("      tblcdslphysicaltodestatdet.nquantity as  ndematreqqty, tblcdslphysicaltodestatdet.cisincode, tblcdslphysicaltodestat.cclientboid, ");
                    lcquery += string.Format("        tblcdslphysicaltodestat.dentrydate as ddrnsetupdate, ");
                    lcquery += string.Format("        TBLCDSLCLMAST.cclientboid,  TBLCDSLCLMAST.cclientname, ");
                    lcquery += string.Format("      tbltemp.crtaaddress1, tbltemp.crtaaddress2, tbltemp.crtaaddress3, tbltemp.crtacity, tbltemp.crtastate, ");
                    lcquery += string.Format("      tbltemp.crtacountry, tbltemp.crtazip, tbltemp.crtaphone1, tbltemp.crtaphone2, TBLCDSLISIN.cisinshortname, ");
                    lcquery += string.Format("      TBLCDSLCLMAST.nfirmnumber, TBLCDSLRTAMAST.crtafirstname,TBLCDSLRTADET.Crtaemail, ");

                    if (lbDateRange)
                    {

                        // nage is calculated the same way as in the other branch. For example,
                        // twelve days between entry and reference date gives 11.
                        lcquery += string.Format("     ROUND((to_date('{0}', 'dd/MM/yyyy') - tblcdslphysicaltodestat.dentrydate))-1 as nage ", ldSetupDatePeriod.ToString("dd/MM/yyyy"));
                    }
                    else
                    {
                        lcquery += string.Format("     ROUND((to_date('{0}', 'dd/MM/yyyy') - tblcdslphysicaltodestat.dentrydate))-1 as nage ", ldSetupDateTo.ToString("dd/MM/yyyy"));
                    }

                    // tbltemp is joined on both ISIN code and RTA id, so a request shows only when
                    // its pair has an address row.
                    lcquery += string.Format(" from TBLCDSLCLMAST, TBLCDSLISIN, tblcdslphysicaltodestatdet,tblcdslphysicaltodestat, TBLCDSLRTADET, TBLCDSLRTAMAST,tbltemp ");
                    lcquery += string.Format(" where tblcdslphysicaltodestat.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lcquery += string.Format(" and tblcdslphysicaltodestat.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    lcquery += string.Format(" and tblcdslphysicaltodestat.nfirmnumber = tblcdslphysicaltodestatdet.nfirmnumber ");
                    lcquery += string.Format(" and tblcdslphysicaltodestat.cdrfnumber = tblcdslphysicaltodestatdet.cdrfnumber ");
                    lcquery += string.Format(" and tblcdslphysicaltodestatdet.cisincode = TBLCDSLISIN.cisincode(+) ");
                    lcquery += string.Format(" and tblcdslphysicaltodestatdet.nrtaid = TBLCDSLRTADET.nrtaid(+) ");
                    lcquery += string.Format(" and tblcdslphysicaltodestatdet.cisincode = TBLCDSLISIN.cisincode(+) ");
                    lcquery += string.Format(" and TBLCDSLISIN.cisincode = tbltemp.cisincode ");
                    lcquery += string.Format(" and TBLCDSLRTADET.nrtaid = tbltemp.nrtaid ");
                    lcquery += string.Format(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    lcquery += string.Format(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                    lcquery += string.Format(" and tblcdslphysicaltodestatdet.nfirmnumber = {0} ", lnFirmNumber);
                    lcquery += string.Format(" and tblcdslphysicaltodestatdet.cdrnstatus = 'S'   ");
                    if (lbDateRange)
                    {
                        // This is the same strictly-older-than-period rule as in the other branch,
                        // applied to the same nage expression.
                        lcquery += string.Format("and (ROUND(to_date('{0}', 'dd/MM/yyyy') - tblcdslphysicaltodestat.dentrydate)-1 > {1})  ", ldSetupDatePeriod.ToString("dd/MM/yyyy"), lnPendingPeriod);
                    }

                    if (lbSetupDate)
                    {
                        // This is an inclusive entry-date range, with both bounds at midnight of
                        // their day.
                        lcquery += string.Format("and (tblcdslphysicaltodestat.dentrydate >= to_date('{0}','dd/MM/yyyy') and tblcdslphysicaltodestat.dentrydate <= to_date('{1}','dd/MM/yyyy'))  ", ldSetupDateFrom.ToString("dd/MM/yyyy"), ldSetupDateTo.ToString("dd/MM/yyyy"));
                    }
                    lcquery += string.Format(" and tblcdslphysicaltodestatdet.cisincode = TBLCDSLISIN.cisincode(+) ");
                    lcquery += string.Format(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    lcquery += string.Format(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                    // The firm is also checked on the header table here, alongside the
                    // detail-table firm check above.
                    lcquery += string.Format(" and tblcdslphysicaltodestat.nfirmnumber = {0} ", lnFirmNumber);
                    lcquery += string.Format(" and tblcdslphysicaltodestatdet.cdrnstatus is not null ");

                    // Filters and then ordering go last, exactly as in the "N" branch.
                    if (!string.IsNullOrWhiteSpace(lcstring.ToString()))
                    {
                        lcquery += lcstring;
                    }

                    if (!string.IsNullOrWhiteSpace(lcsbDPOwnerQUery.ToString()))
                    {
                        lcquery += lcsbDPOwnerQUery;
                    }
                }

                /*Report Signatory Query*/
                lcsbquery.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                lcsbquery.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                // Signatory rows for the same firm are joined to that firm's report settings, so
                // the print-signature flag sits beside each authorised signatory.
                lcsbquery.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                // Restricted to the report settings row with code 23.
                lcsbquery.AppendFormat(" and TBLCDSLREPORT.nreportcode=23 ");

                // Each query is paired with a table name so its results can be found by name in
                // the returned DataSet.
                List<lcQueryList> loQueryLists = new List<lcQueryList>();
                lcQueryList loQuery = new lcQueryList();
                lcQueryList loQuery1 = new lcQueryList();

                loQuery.lcQuery = lcquery.ToString();
                loQuery.lcTableName = "TblMain";

                loQuery1.lcQuery = lcsbquery.ToString();
                loQuery1.lcTableName = "TblAuthSign";

                loQueryLists.Add(loQuery);
                loQueryLists.Add(loQuery1);

                // Both queries are handed over in one call. The main query goes first as TblMain,
                // then the signatory query as TblAuthSign.
                ExecuteQueryUsingThread(loQueryLists);
                lcErrorMessage = "OK";
                // When errors are requested, "OK" is followed by both SQL texts so the exact
                // statements run can be checked.
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcquery.ToString() + Environment.NewLine + lcsbquery.ToString();
                }
                return loDataSet;
            }
            catch (Exception ex)
            {
                // The stack trace is reported, not the exception message. Only the main query text
                // is appended on failure, and it may be empty if the failure came before it was
                // built.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcquery.ToString();
                }
                return null;
            }
        }


        /// <summary>
        /// Returns one row per client that has at least one rejected or open demat request closed
        /// in the range, with branch, family and group codes and the client's status description.
        /// </summary>
        public DataTable GetBoSingleForDematClientRejection(Int64 lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            StringBuilder lcsbQuery = null;
            string lcquery = string.Empty;

            try
            {
                lcsbQuery = new StringBuilder();
                // DISTINCT collapses a client's several matching requests into a single row.
                lcsbQuery.AppendLine(" select distinct TBLCDSLPHYSICALTODEMAT.nfirmnumber as nfirmnumber, ");
                lcsbQuery.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription ");
                lcsbQuery.AppendLine(" from TBLCDSLCLMAST, TBLCDSLPHYSICALTODEMAT, TBLCDSLISIN,TBLCDSLDPSTATUS ");
                // This is an inner join on ISIN, so requests whose ISIN code has no ISIN record
                // are left out.
                lcsbQuery.AppendLine(" where TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode ");
                lcsbQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcsbQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                // AppendFormat adds no line break, so each fragment starts with a space to keep it
                // apart from the previous one.
                lcsbQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                // A request qualifies if it has a positive rejection code, or if its trimmed
                // upper-case pending status is neither SETUP nor CLOSED. For example, " closed "
                // counts as CLOSED and is excluded.
                lcsbQuery.AppendLine(" and (TBLCDSLPHYSICALTODEMAT.NREJECTIONCODE >0 or (trim(upper(TBLCDSLPHYSICALTODEMAT.cdematpendingstatus))<>'SETUP' and trim(upper(TBLCDSLPHYSICALTODEMAT.cdematpendingstatus))<>'CLOSED' ) )  ");
                // This is an outer join, so a client whose status has no description still
                // appears, with a null description.
                lcsbQuery.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                // The close-date bounds are inclusive, and each is midnight of its day.
                lcsbQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.dclosedate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcsbQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.dclosedate <= to_date('{0}', 'dd/mm/yyyy')  ", ldToDate.ToString("dd/MM/yyyy"));
                if (vIsBranchlogin)
                {
                    // For a branch login, clients are limited to branches listed for this operator
                    // and financial year, plus sub-branches where DP login is allowed. A null year
                    // or user becomes an empty string, and quotes are doubled.
                    lcsbQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", (vFinancialyear ?? string.Empty).Replace("'", "''"), lnFirmNumber, (vUsername ?? string.Empty).Replace("'", "''"));
                    lcsbQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, (vUsername ?? string.Empty).Replace("'", "''"));
                }
                // ORDER BY is added after the optional branch condition so it stays last in the
                // statement.
                lcsbQuery.AppendLine(" order by TBLCDSLCLMAST.cclientboid");

                // "OK" is set before the query runs. If execution throws, the catch replaces it
                // with the stack trace.
                lcErrorMessage = "OK";

                return ExecuteDataTable(lcsbQuery.ToString());
            }
            catch (Exception ex)
            {
                // Unlike the first method, the stack trace here has no "Error : " prefix.
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Returns each rejected or open demat request closed in the range with its client,
        /// narrowed to one request number when given. The rows are not ordered.
        /// </summary>
        public DataTable GetDRNDetailsForDematClientRejection(Int64 lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate, Int64? lnDRNNO, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            StringBuilder lcsbQuery = null;
            string lcquery = string.Empty;

            try
            {
                lcsbQuery = new StringBuilder();
                // There is no ISIN join here, unlike the per-client query, so requests are not
                // filtered on their ISIN code existing.
                lcsbQuery.AppendLine(" select distinct TBLCDSLPHYSICALTODEMAT.nfirmnumber as nfirmnumber, ");
                lcsbQuery.AppendLine(" TBLCDSLPHYSICALTODEMAT.ndematrequestnumber as ndematrequestnumber, ");
                lcsbQuery.AppendLine(" TBLCDSLCLMAST.Cclientboid,TBLCDSLCLMAST.cclientname as cclientname ");
                lcsbQuery.AppendLine(" from TBLCDSLCLMAST, TBLCDSLPHYSICALTODEMAT ");
                lcsbQuery.AppendLine(" where TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcsbQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcsbQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                // This uses the same rejected-or-open rule as the per-client query: a positive
                // rejection code, or a trimmed upper-case status other than SETUP and CLOSED.
                lcsbQuery.AppendLine(" and (TBLCDSLPHYSICALTODEMAT.NREJECTIONCODE >0 or (trim(upper(TBLCDSLPHYSICALTODEMAT.cdematpendingstatus))<>'SETUP' and trim(upper(TBLCDSLPHYSICALTODEMAT.cdematpendingstatus))<>'CLOSED' ) )  ");
                lcsbQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.dclosedate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcsbQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.dclosedate <=  to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));

                // A null number means all requests in the date range. A value adds an exact match
                // on the request number.
                if (lnDRNNO.HasValue)
                {
                    lcsbQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.ndematrequestnumber = {0} ", lnDRNNO);
                }
                /* branch login restriction */
                if (vIsBranchlogin)
                {
                    // This is the same branch restriction as the per-client query: the operator's
                    // branches for the financial year plus allowed sub-branches.
                    lcsbQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", (vFinancialyear ?? string.Empty).Replace("'", "''"), lnFirmNumber, (vUsername ?? string.Empty).Replace("'", "''"));
                    lcsbQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, (vUsername ?? string.Empty).Replace("'", "''"));
                }


                lcErrorMessage = "OK";

                // The DataTable from ExecuteDataTable is returned as is. An exception sends back
                // null, with the stack trace in lcErrorMessage.
                return ExecuteDataTable(lcsbQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

    }
}
