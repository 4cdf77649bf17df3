/*
 * Builds and runs one Oracle query that lists margin re-pledge rows for a firm. Each row carries
 * its pledgor name, ISIN short name, re-pledged quantity, totals unpledged and confiscated from
 * the MR side, and a readable status label. The SQL text is built line by line in a StringBuilder.
 * The firm number, the date range and, for branch logins, the financial year and operator name are
 * written straight into that text. The finished text goes to ExecuteDataTable on this instance and
 * its table is returned, while the ref error string reports "OK" or a stack trace, optionally with
 * the query text.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using Ionic.Zip;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Returns the distinct rows for firm vFirmnumber whose linked margin pledge was set up
        /// between vFromdate and vTodate inclusive, by calendar day. isBranchLogin equal to "Y"
        /// narrows rows to the operator's branches using vFINANCIALYEAR and vLoginName; any other
        /// value, null included, ignores those two. lcErrorMessage is written on both the success
        /// and the failure path, and lbReturnError appends the SQL text to it.
        /// </summary>
        public DataTable GetDataForRePledgeMarginDetailsData(Int64 vFirmnumber, DateTime vFromdate, DateTime vTodate, string isBranchLogin,
          string vFINANCIALYEAR, string vLoginName, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Declared outside the try so the catch block can still append whatever query text had
            // been built when the failure happened.
            StringBuilder lcSQL = new StringBuilder();
            try
            {
                // distinct collapses identical rows that the joins below can repeat, for example
                // when more than one row of a type or subtype table matches the same pledge code.
                lcSQL.AppendLine("  select distinct tblcdslmarginrepl.nserialno,                               ");
                lcSQL.AppendLine("                        tblcdslmarginrepl.nmpsequenceno,                           ");
                lcSQL.AppendLine("                        tblcdslmarginrepl.npledgesequenceno,                       ");
                lcSQL.AppendLine("                        tblcdslmarginrepl.dpledgesetupdate,                        ");
                lcSQL.AppendLine("                        tblcdslmarginrepl.cpledgecode,                             ");
                lcSQL.AppendLine("                        tblcdslmarginrepl.cpledgorboid,                            ");
                lcSQL.AppendLine("                                                                                   ");
                // Picks a display name in order of preference. First comes the pledgor's
                // client-master name, then the pledgee-master name whose pledgee BO id equals this
                // row's pledgor BO id, then the DP name found through subquery x. Each source is
                // an outer join, so a missing match yields null and falls through to the next; if
                // all three are null, cpledgername is null.
                lcSQL.AppendLine("                        case                                                       ");
                lcSQL.AppendLine("                          when pledger.cclientname is null then                    ");
                lcSQL.AppendLine("                           case                                                    ");
                lcSQL.AppendLine("                             when TBLCDSLPLEDGEEMAST.cpledgeename is null then         ");
                lcSQL.AppendLine("                              x.cdpname                                            ");
                lcSQL.AppendLine("                             else                                                  ");
                lcSQL.AppendLine("                              TBLCDSLPLEDGEEMAST.cpledgeename                          ");
                lcSQL.AppendLine("                           end                                                     ");
                lcSQL.AppendLine("                          else                                                     ");
                lcSQL.AppendLine("                           pledger.cclientname                                     ");
                lcSQL.AppendLine("                        end cpledgername,                                          ");
                lcSQL.AppendLine("                        tblcdslmarginrepl.cpledgeeboid, tblcdslmarginrepl.cucc,    ");
                lcSQL.AppendLine("                        tblcdslmarginrepl.dpledgeexecdate,                         ");
                lcSQL.AppendLine("                        tblcdslmarginrepl.dpledgeexpdate,                          ");

                lcSQL.AppendLine("                        tblcdslmarginrepl.cisincode,  TBLCDSLISIN.cisinshortname,    ");
                // Quantity re-pledged on this row itself, kept apart from the two aggregated
                // totals that follow.
                lcSQL.AppendLine("                        tblcdslmarginrepl.nquantity as nrepledgeqty,               ");

                lcSQL.AppendLine("                        --                                                         ");
                // nvl turns a missing aggregate into 0, because the outer joins to the unpledge
                // and confiscation subqueries leave these columns null when a pledge sequence has
                // no MR activity. Example: a sequence with no accepted MR unpledge shows
                // ntotmrunpledge 0, not null. The SQL "--" notes end at the newline AppendLine
                // adds, so they do not swallow the next column.
                lcSQL.AppendLine("                        nvl(tblcdslmarginunrepl.nunMRpledgequantity, 0) as ntotmrunpledge, --mrpl un        ");
                lcSQL.AppendLine("                        nvl(tblcdslmarginconfrepl.nMRconfiscatequantity, 0) as ntotmrconfiscate, --mr conf   ");

                lcSQL.AppendLine("                                                                                   ");
                // Turns the one-letter code into a label, and a code not listed gives null. The
                // outer where clause keeps only codes 'A' and 'D', so rows from this query show
                // only 'Accepted' or 'Closed'. The other branches matter only if that filter is
                // widened.
                lcSQL.AppendLine("                        case tblcdslmarginrepl.ccdslpledgecode                     ");
                lcSQL.AppendLine("                          when 'A' then                                            ");
                lcSQL.AppendLine("                           'Accepted'                                              ");
                lcSQL.AppendLine("                          when 'C' then                                            ");
                lcSQL.AppendLine("                           'Deleted by Pledgor'                                    ");
                lcSQL.AppendLine("                          when 'D' then                                            ");
                lcSQL.AppendLine("                           'Closed'                                                ");
                lcSQL.AppendLine("                          when 'E' then                                            ");
                lcSQL.AppendLine("                           'Reversal by Pledgee'                                   ");
                lcSQL.AppendLine("                          when 'F' then                                            ");
                lcSQL.AppendLine("                           'Reversal by Pledgor'                                   ");
                lcSQL.AppendLine("                          when 'G' then                                            ");
                lcSQL.AppendLine("                           'Margin Pledge OTP validated'                           ");
                lcSQL.AppendLine("                          when 'H' then                                            ");
                lcSQL.AppendLine("                           'Pending'                                               ");
                lcSQL.AppendLine("                          when 'I' then                                            ");
                lcSQL.AppendLine("                           'Rejected In EOD Due To Insuffcient Bal'                ");
                lcSQL.AppendLine("                          when 'J' then                                            ");
                lcSQL.AppendLine("                           'Pending for OTP'                                       ");
                lcSQL.AppendLine("                          when 'K' then                                            ");
                lcSQL.AppendLine("                           'Margin Pledge Cancelled in EOD'                        ");
                lcSQL.AppendLine("                          when 'L' then                                            ");
                lcSQL.AppendLine("                           'All'                                                   ");
                lcSQL.AppendLine("                          when 'N' then                                            ");
                lcSQL.AppendLine("                           'Cancelled due to Auto CA'                              ");
                lcSQL.AppendLine("                          when 'O' then                                            ");
                lcSQL.AppendLine("                           'Overdue'                                               ");
                lcSQL.AppendLine("                          when 'P' then                                            ");
                lcSQL.AppendLine("                           'Closed due to Auto CA'                                 ");
                lcSQL.AppendLine("                          when 'R' then                                            ");
                lcSQL.AppendLine("                           'Rejected'                                              ");
                lcSQL.AppendLine("                          when 'S' then                                            ");
                lcSQL.AppendLine("                           'Setup'                                                 ");
                lcSQL.AppendLine("                          when 'T' then                                            ");
                lcSQL.AppendLine("                           'Transferred due to Auto CA'                            ");
                lcSQL.AppendLine("                        end as ccdslpledgestatus,                                  ");
                lcSQL.AppendLine("                        tblcdslmarginrepl.nfirmnumber,                             ");
                lcSQL.AppendLine("                        tblcdslmarginrepl.cagreementno,                            ");
                lcSQL.AppendLine("                        tblcdslmarginrepl.csecuritytype,                           ");
                lcSQL.AppendLine("                                                                                   ");
                lcSQL.AppendLine("                        tblcdslmarginrepl.ddateofreceipt                           ");
                // These are Oracle comma joins, with the join conditions in the where clause and a
                // column marked (+) there being the optional side of an outer join. TBLCDSLISIN
                // and tblcdslmarginpl carry no (+). A re-pledge row without a matching ISIN or a
                // matching original pledge row is therefore dropped.
                lcSQL.AppendLine("          from tblcdslmarginrepl,                                                  ");
                lcSQL.AppendLine("                TBLCDSLISIN,                                                       ");
                lcSQL.AppendLine("               TBLCDSLPLTYPEBACKOFF,                                               ");
                lcSQL.AppendLine("               TBLCDSLPLSUBTYPEBACKOFF,                                            ");
                lcSQL.AppendLine("               TBLCDSLCLMAST pledger,                                              ");
                lcSQL.AppendLine("                                                                                   ");
                lcSQL.AppendLine("               TBLCDSLPLEDGEEMAST,                                                 ");
                // Subquery x maps each re-pledge serial number to a DP name. It takes six
                // characters of the pledgor BO id starting at the third and converts them to a
                // number. Example: if those characters are 012345, ndpid is 12345 and is matched
                // to TBLCDSLDPMAST.ndpid. to_number raises an error for the whole query if those
                // characters are not numeric.
                lcSQL.AppendLine("               (select distinct to_number(substr(tblcdslmarginrepl.cpledgorboid,   ");
                lcSQL.AppendLine("                                                 3,                                ");
                lcSQL.AppendLine("                                                 6)) as ndpid,                     ");
                lcSQL.AppendLine("                                TBLCDSLDPMAST.cdpname as cdpname,                  ");
                lcSQL.AppendLine("                                tblcdslmarginrepl.nserialno                        ");
                lcSQL.AppendLine("                  from TBLCDSLDPMAST, tblcdslmarginrepl                            ");
                lcSQL.AppendLine("                 where to_number(substr(tblcdslmarginrepl.cpledgorboid, 3, 6)) =   ");
                lcSQL.AppendLine("                       TBLCDSLDPMAST.ndpid                                         ");
                // AppendFormat adds no line break, so the next AppendLine text continues on this
                // same line and the trailing space keeps the fragments apart. vFirmnumber is an
                // Int64, so it is written as plain digits.
                lcSQL.AppendFormat("                   and tblcdslmarginrepl.nfirmnumber = {0} ", vFirmnumber);
                lcSQL.AppendLine("                                                        ) x,                       ");
                lcSQL.AppendLine("                                                                                   ");
                lcSQL.AppendLine("               --mrunpl                                                            ");
                // Totals MR unpledge quantities per firm and pledge sequence number. Only rows
                // with pledge code 'A' or 'D' and an accepted quantity above zero count. The join
                // to tblcdslmarginrepl on firm, pledgor BO id and pledge sequence keeps only
                // unpledges that belong to some re-pledge row.
                lcSQL.AppendLine("               (select nvl(sum(tblcdslmarginunpl.nquantity), 0) as nunMRpledgequantity, ");
                lcSQL.AppendLine("                       tblcdslmarginunpl.nfirmnumber,                                           ");
                lcSQL.AppendLine("                       tblcdslmarginrepl.npledgesequenceno                                      ");
                lcSQL.AppendLine("                  from tblcdslmarginunpl, tblcdslmarginrepl                                     ");
                lcSQL.AppendLine("                 where tblcdslmarginunpl.nfirmnumber =                                          ");
                lcSQL.AppendLine("                       tblcdslmarginrepl.nfirmnumber                                            ");
                lcSQL.AppendLine("                   and tblcdslmarginunpl.cpledgorboid =                                         ");
                lcSQL.AppendLine("                       tblcdslmarginrepl.cpledgorboid                                           ");
                lcSQL.AppendLine("                   and tblcdslmarginunpl.npledgesequenceno =                                    ");
                lcSQL.AppendLine("                       tblcdslmarginrepl.npledgesequenceno                                      ");
                lcSQL.AppendLine("                                                                                                ");
                // Restricts the sum to the requested firm; the outer join further down also
                // matches on firm, so other firms' totals could never attach anyway.
                lcSQL.AppendFormat("                   and tblcdslmarginunpl.nfirmnumber = {0} ", vFirmnumber);
                lcSQL.AppendLine("                   and tblcdslmarginunpl.cunpledgedfrom = 'MR'                                  ");
                lcSQL.AppendLine("                   and tblcdslmarginunpl.nacceptedqty > 0                                       ");
                lcSQL.AppendLine("                   and tblcdslmarginunpl.ccdslpledgecode in ('A', 'D')                          ");
                lcSQL.AppendLine("                 group by tblcdslmarginunpl.nfirmnumber,                                        ");
                lcSQL.AppendLine("                          tblcdslmarginrepl.npledgesequenceno) tblcdslmarginunrepl,             ");
                lcSQL.AppendLine("                                                                                                ");
                lcSQL.AppendLine("               --  mr conf                                                                      ");
                // Same shape as the unpledge subquery but sums confiscated quantities whose source
                // is 'MR'. It feeds ntotmrconfiscate through the outer join on firm and pledge
                // sequence.
                lcSQL.AppendLine("               (select nvl(sum(tblcdslmarginconf.nquantity), 0) as nMRconfiscatequantity,       ");
                lcSQL.AppendLine("                       tblcdslmarginconf.nfirmnumber,                                           ");
                lcSQL.AppendLine("                       tblcdslmarginrepl.npledgesequenceno                                      ");
                lcSQL.AppendLine("                  from tblcdslmarginconf, tblcdslmarginrepl                                     ");
                lcSQL.AppendLine("                 where tblcdslmarginconf.nfirmnumber =                                          ");
                lcSQL.AppendLine("                       tblcdslmarginrepl.nfirmnumber                                            ");
                lcSQL.AppendLine("                   and tblcdslmarginconf.cpledgorboid =                                         ");
                lcSQL.AppendLine("                       tblcdslmarginrepl.cpledgorboid                                           ");
                lcSQL.AppendLine("                   and tblcdslmarginconf.npledgesequenceno =                                    ");
                lcSQL.AppendLine("                       tblcdslmarginrepl.npledgesequenceno                                      ");
                lcSQL.AppendLine("                                                                                                ");
                lcSQL.AppendFormat("                   and tblcdslmarginconf.nfirmnumber = {0} ", vFirmnumber);
                lcSQL.AppendLine("                   and tblcdslmarginconf.cconfiscatefrom = 'MR'                                 ");
                lcSQL.AppendLine("                   and tblcdslmarginconf.nacceptedqty > 0                                       ");
                lcSQL.AppendLine("                   and tblcdslmarginconf.ccdslpledgecode in ('A', 'D')                          ");
                lcSQL.AppendLine("                 group by tblcdslmarginconf.nfirmnumber,                                        ");
                lcSQL.AppendLine("                          tblcdslmarginrepl.npledgesequenceno) tblcdslmarginconfrepl ,           ");
                lcSQL.AppendLine("               tblcdslmarginpl                                                                   ");
                // Client master is an optional join on pledgor BO id and firm, so a pledgor
                // missing from it still appears, named through the later fallbacks.
                lcSQL.AppendLine("         where tblcdslmarginrepl.cpledgorboid = pledger.cclientboid(+)                          ");
                lcSQL.AppendLine("           and tblcdslmarginrepl.nfirmnumber = pledger.nfirmnumber(+)                           ");
                lcSQL.AppendLine("           and tblcdslmarginrepl.cisincode=TBLCDSLISIN.cisincode                                  ");
                lcSQL.AppendLine("           and tblcdslmarginrepl.cpledgecode = TBLCDSLPLTYPEBACKOFF.cpledgecode(+)                     ");
                lcSQL.AppendLine("           and tblcdslmarginrepl.cpledgecode =                                                  ");
                lcSQL.AppendLine("               TBLCDSLPLSUBTYPEBACKOFF.cpledgecode(+)                                                  ");
                lcSQL.AppendLine("           and tblcdslmarginrepl.cpledgesubcode =                                               ");
                lcSQL.AppendLine("               TBLCDSLPLSUBTYPEBACKOFF.cpledgesubcode(+)                                               ");
                lcSQL.AppendLine("           and tblcdslmarginrepl.cpledgorboid =                                                 ");
                lcSQL.AppendLine("               TBLCDSLPLEDGEEMAST.cpledgeeboid(+)                                                   ");
                // Only the requested firm's re-pledge rows in status 'A' or 'D' are reported.
                lcSQL.AppendFormat("           and tblcdslmarginrepl.nfirmnumber = {0} ", vFirmnumber);
                lcSQL.AppendLine("           and tblcdslmarginrepl.ccdslpledgecode in ('A', 'D')                                  ");
                // x is matched on both serial number and the derived DP id, so its DP name lines
                // up with the same re-pledge row it was computed from.
                lcSQL.AppendLine("           and tblcdslmarginrepl.nserialno = x.nserialno(+)                                     ");
                lcSQL.AppendLine("           and to_number(substr(tblcdslmarginrepl.cpledgorboid, 3, 6)) =                        ");
                lcSQL.AppendLine("               x.ndpid(+)                                                                       ");
                lcSQL.AppendLine("                                                                                                ");
                lcSQL.AppendLine("              --                                                                                ");
                // Both aggregate subqueries join only on firm and pledge sequence number, and
                // their (+) markers keep re-pledge rows that have no unpledge or confiscation
                // total.
                lcSQL.AppendLine("           and tblcdslmarginrepl.nfirmnumber =                                                  ");
                lcSQL.AppendLine("               tblcdslmarginconfrepl.nfirmnumber(+)                                             ");
                lcSQL.AppendLine("           and tblcdslmarginrepl.npledgesequenceno =                                            ");
                lcSQL.AppendLine("               tblcdslmarginconfrepl.npledgesequenceno(+)                                       ");
                lcSQL.AppendLine("                                                                                                ");
                lcSQL.AppendLine("           and tblcdslmarginrepl.nfirmnumber =                                                  ");
                lcSQL.AppendLine("               tblcdslmarginunrepl.nfirmnumber(+)                                               ");
                lcSQL.AppendLine("           and tblcdslmarginrepl.npledgesequenceno =                                            ");
                lcSQL.AppendLine("               tblcdslmarginunrepl.npledgesequenceno(+)                                         ");
                lcSQL.AppendLine("                                                                                                ");
                lcSQL.AppendLine("        -- and tblcdslmarginrepl.cisincode = 'IN9155A01020'                                     ");
                // Inner join to the original margin pledge. The re-pledge's nmpsequenceno must
                // equal the pledge sequence there, its pledgor BO id must equal the pledge's
                // pledgee BO id, and the ISIN must agree. The date range below applies to this
                // pledge's setup date, not to the re-pledge's own date.
                lcSQL.AppendLine("  AND  tblcdslmarginrepl.nfirmnumber=tblcdslmarginpl.Nfirmnumber  ");
                lcSQL.AppendLine(" AND  tblcdslmarginrepl.Nmpsequenceno=tblcdslmarginpl.npledgesequenceno   ");
                lcSQL.AppendLine("  AND  tblcdslmarginrepl.Cpledgorboid=tblcdslmarginpl.Cpledgeeboid   ");
                lcSQL.AppendLine("  AND tblcdslmarginrepl.Cisincode=tblcdslmarginpl.Cisincode   ");

                // Dates are formatted as two-digit day, two-digit month and four-digit year to
                // match the to_date mask. The time of day is dropped, so both bounds fall at the
                // start of their day. Example: the fifth day of the third month becomes 05/03
                // followed by the year. MM means month in .NET and mm means month in the Oracle
                // mask.
                lcSQL.AppendFormat("   and tblcdslmarginpl.dpledgesetupdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                lcSQL.AppendFormat("   and tblcdslmarginpl.dpledgesetupdate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));

                // The string comparison is ordinal and case-sensitive, so only the exact value Y
                // enables the branch filter. y, null or anything else leaves all of the firm's
                // rows in.
                if (isBranchLogin == "Y")
                {
                    // Null becomes an empty string, and each single quote is doubled so the value
                    // stays inside the quoted SQL literal it is written into below.
                    string lcFinancialYear = (vFINANCIALYEAR ?? string.Empty).Replace("'", "''");
                    string lcLoginName = (vLoginName ?? string.Empty).Replace("'", "''");
                    // Keeps a pledge only if its pledgor is in the firm's client master with a
                    // branch code the operator may see. Those are the branches listed for that
                    // operator and financial year in tblCdslInetuser, plus the operator's
                    // sub-branches flagged Callowdplogin 'Y'. union drops duplicate branch codes,
                    // which does not change the in test.
                    lcSQL.AppendLine("                 and exists (select 'x' from TBLCDSLCLMAST where tblcdslmarginpl.cpledgorboid=TBLCDSLCLMAST.cclientboid ");
                    lcSQL.AppendLine("                   and tblcdslmarginpl.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                    lcSQL.AppendFormat("  and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", lcFinancialYear, vFirmnumber, lcLoginName);
                    // The two closing parentheses end the in list and then the exists subquery.
                    lcSQL.AppendFormat("   union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  )) ", vFirmnumber, lcLoginName);
                }
                lcSQL.AppendLine("                                                                                                ");

                // Sorting by pledgor, name, the two sequence numbers and ISIN groups each
                // pledgor's rows together and orders them by pledge.
                lcSQL.AppendLine(" order by    tblcdslmarginrepl.cpledgorboid, cpledgername,    tblcdslmarginrepl.nmpsequenceno, tblcdslmarginrepl.npledgesequenceno, tblcdslmarginrepl.cisincode                  ");

                // Set before execution so the caller sees "OK" on success; the catch block
                // overwrites it if the query fails.
                lcErrorMessage = "OK";

                if (lbReturnError)
                {
                    // With lbReturnError the exact text sent to the database is appended, so the
                    // caller can inspect the SQL even when it succeeded.
                    lcErrorMessage = "OK " + lcSQL.ToString();
                }

                // The table from ExecuteDataTable is returned unchanged; any exception it raises
                // goes to the catch below.
                return this.ExecuteDataTable(lcSQL.ToString());
            }
            catch (Exception ex)
            {
                // Records the stack trace rather than the exception message. lcErrorMessage is
                // passed by ref, so the caller still receives this text even though the exception
                // propagates.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();

                if (lbReturnError)
                {
                    // Adds the query text built so far, which is incomplete if the failure came
                    // while building it.
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcSQL.ToString();
                }

                // A bare throw rethrows the same exception with its original stack trace, so
                // callers must still catch it. lcErrorMessage only adds detail alongside the
                // exception and does not replace it.
                throw;
            }

        }

    }
}
