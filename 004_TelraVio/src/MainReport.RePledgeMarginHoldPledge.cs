/*
 * Builds one Oracle SQL statement as text and passes it to ExecuteDataTable, returning one row per
 * pledgor BO id and ISIN that compares repledged quantities with a holding figure for one firm and
 * pledge-setup date range. Two named subqueries come first: tblhold totals holding-type 14
 * quantities at the latest eligible holding date, and tblexternalrepl totals repledges tied to
 * external margin pledges. The main select reads a derived table of single repledge rows, each
 * carrying its unpledge and confiscation totals and a display name, and joins it to both. Firm,
 * date and branch-access filters are spliced straight into the text. The ref message parameter
 * records the outcome, or the stack trace when the query fails.
 */
using System;
using System.Data;
using System.Text;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// MODIFIED FOR EXTERNAL REPLEDGE ADJUSTMENT
        /// </summary>
        public DataTable GetDataForRePledgeMarginHoldPledge( long vFirmnumber, DateTime vFromdate, DateTime vTodate, 
            string isBranchLogin, string vFINANCIALYEAR, string vLoginName, ref string lcErrorMessage, bool lbReturnError = false)
        {

            // Declared outside the try so the catch block can still append the SQL built so far to
            // the error message.
            StringBuilder lcQry = new StringBuilder ();
            try
            {
                //changes to show external repledge adjustment

                lcQry.AppendLine ( "                --- new repl hold                                                  " );
                // The WITH clause defines tblhold and tblexternalrepl, each read once in the final
                // FROM; the comma after tblhold's closing parenthesis separates the two
                // definitions.
                lcQry.AppendLine ( "with tblhold as                                                                    " );
                lcQry.AppendLine ( " (select TBLCDSLBOHOLDINGNEW.nfirmnumber,                                              " );
                lcQry.AppendLine ( "         TBLCDSLBOHOLDINGNEW.cclientboid,                                              " );
                lcQry.AppendLine ( "         TBLCDSLBOHOLDINGNEW.cisincode,                                                " );
                // Only rows with nholdingtype 14 add their quantity; other types add 0 and nvl
                // turns a null sum term into 0, so a client and ISIN holding only other types
                // still gets a row, with nrepledgeqty 0.
                lcQry.AppendLine ( "         sum(nvl(case                                                              " );
                lcQry.AppendLine ( "                   when nholdingtype = 14 then                                     " );
                lcQry.AppendLine ( "                    TBLCDSLBOHOLDINGNEW.nholdingqty                                    " );
                lcQry.AppendLine ( "                   else                                                            " );
                lcQry.AppendLine ( "                    0                                                              " );
                lcQry.AppendLine ( "                 end,                                                              " );
                lcQry.AppendLine ( "                 0)) as nrepledgeqty                                               " );
                lcQry.AppendLine ( "    from TBLCDSLBOHOLDINGNEW                                                            " );
                // AppendFormat adds no line break, so the next AppendLine text continues on the
                // same SQL line and the trailing space keeps the tokens apart; a "--" SQL comment
                // placed in an AppendFormat string would also comment out what follows it up to
                // the next AppendLine. vFirmnumber is a long, so it is written as plain digits.
                lcQry.AppendFormat ( "   where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmnumber );
                lcQry.AppendLine ( "     and TBLCDSLBOHOLDINGNEW.dholdingdate =                                            " );
                // The holding date is the latest date in TBLCDSLDATESNEW for the firm that is on
                // or before vTodate and has ntransactionexist = 0; if no date qualifies, the
                // subquery yields null, the equality matches nothing, tblhold is empty and,
                // because tblhold is inner-joined at the end, the whole result is empty.
                lcQry.AppendLine ( "         (select max(dholdingdate)                                                 " );
                lcQry.AppendLine ( "            from TBLCDSLDATESNEW                                                       " );
                // The date is written as day/month/year text to match the 'dd/mm/yyyy' mask, so
                // any time of day in vTodate is dropped and the comparison is against the start of
                // that day.
                lcQry.AppendFormat ( "           where TBLCDSLDATESNEW.nfirmnumber = {0}  and tblcdsldatesnew.dholdingdate <= to_date('{1}', 'dd/mm/yyyy') ", vFirmnumber, vTodate.ToString ( "dd/MM/yyyy" ) );
                lcQry.AppendLine ( "             and TBLCDSLDATESNEW.ntransactionexist = 0)                                " );


                // Grouping by firm, client BO id and ISIN leaves at most one tblhold row per key,
                // so max(tblhold.nrepledgeqty) in the final select returns that single value
                // unchanged.
                lcQry.AppendLine ( "   group by TBLCDSLBOHOLDINGNEW.nfirmnumber,                                           " );
                lcQry.AppendLine ( "            TBLCDSLBOHOLDINGNEW.cclientboid,                                           " );
                lcQry.AppendLine ( "            TBLCDSLBOHOLDINGNEW.cisincode) ,                                           " );
                lcQry.AppendLine ( "                                                                                       " );
                // tblexternalrepl totals repledge quantities whose pledgor is the pledgee of an
                // external margin pledge from tblcdslextmarginpl set up within the date range.
                lcQry.AppendLine ( "   tblexternalrepl as                                                                  " );
                lcQry.AppendLine ( "  (select sum(tblcdslmarginrepl.nquantity) as nextreplqty,tblcdslextmarginpl.nfirmnumber,  " );
                // The pledgee BO id is exposed as cpledgorboid so the final outer join can match
                // it against tblpldata.cpledgorboid, the pledgor of the repledge.
                lcQry.AppendLine ( "          tblcdslextmarginpl.cpledgeeboid as cpledgorboid,                             " );
                lcQry.AppendLine ( "          tblcdslextmarginpl.cisincode                                                 " );
                lcQry.AppendLine ( "     from tblcdslextmarginpl, tblcdslmarginrepl                                        " );
                // Only repledge rows with ccdslpledgecode 'A' or 'D' count here, the same two
                // codes the main derived table keeps.
                lcQry.AppendLine ( "     where tblcdslmarginrepl.ccdslpledgecode in ('A', 'D')                              " );
                lcQry.AppendFormat ( "   and tblcdslextmarginpl.nfirmnumber = {0} ", vFirmnumber );
                // Both bounds are inclusive and time of day is dropped; if vFromdate falls after
                // vTodate, this subquery has no rows and every pair gets 0 external quantity
                // through nvl.
                lcQry.AppendFormat ( "   and tblcdslextmarginpl.dpledgesetupdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString ( "dd/MM/yyyy" ) );
                lcQry.AppendFormat ( "   and tblcdslextmarginpl.dpledgesetupdate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString ( "dd/MM/yyyy" ) );
                // A repledge links to an external pledge on firm, ISIN, the repledge's
                // Nmpsequenceno equal to the pledge's npledgesequenceno, and the repledge's
                // pledgor equal to the pledge's pledgee.
                lcQry.AppendLine ( "     AND tblcdslmarginrepl.nfirmnumber = tblcdslextmarginpl.Nfirmnumber    " );
                lcQry.AppendLine ( "     AND tblcdslmarginrepl.Nmpsequenceno =                                   " );
                lcQry.AppendLine ( "          tblcdslextmarginpl.npledgesequenceno                                    " );
                lcQry.AppendLine ( "     AND tblcdslmarginrepl.Cpledgorboid = tblcdslextmarginpl.Cpledgeeboid       " );
                lcQry.AppendLine ( "     AND tblcdslmarginrepl.Cisincode = tblcdslextmarginpl.Cisincode             " );
                // One row per firm, pledgee BO id and ISIN, so max(nvl(nextreplqty, 0)) in the
                // final select gives that one total, or 0 when no external row matches.
                lcQry.AppendLine ( "     group by tblcdslextmarginpl.nfirmnumber,tblcdslextmarginpl.cpledgeeboid, tblcdslextmarginpl.cisincode)     " );
                lcQry.AppendLine ( "                                                                                    " );
                // The final select groups tblpldata rows by ISIN, pledgor BO id, ISIN short name
                // and pledger name; a pledgor whose rows resolve to different names appears once
                // per name.
                lcQry.AppendLine ( "select tblpldata.cisincode,  tblpldata.cisinshortname,                              " );
                lcQry.AppendLine ( "       tblpldata.cpledgorboid, tblpldata.cpledgername,                              " );


                // ntotreplqty sums the quantity of every repledge row for the pledgor and ISIN.
                lcQry.AppendLine ( "       sum(tblpldata.nrepledgeqty) as ntotreplqty,                                  " );

                lcQry.AppendLine ( "       sum(tblpldata.ntotmrunpledge) as nunrepl,                                    " );
                lcQry.AppendLine ( "       sum(tblpldata.ntotmrconfiscate) as nconfrepl,                                " );

                // navailablereplqty is the repledged total less what was unpledged and confiscated
                // from 'MR': with 100 repledged, 20 unpledged and 10 confiscated, it is 100 - (20
                // + 10) = 70.
                lcQry.AppendLine ( "       sum(tblpldata.nrepledgeqty) -                                                " );
                lcQry.AppendLine ( "       (sum(tblpldata.ntotmrunpledge) + sum(tblpldata.ntotmrconfiscate)) as navailablereplqty, " );
                lcQry.AppendLine ( "       max(tblhold.nrepledgeqty) as nreplholdqty,                                    " );
                lcQry.AppendLine ( "       max(nvl(tblexternalrepl.nextreplqty, 0)) as nextreplqty,                      " );
                // ndiffqty adds the external repledge total to the available quantity and
                // subtracts the holding figure: with available 70, external 5 and holding 70 it is
                // 70 + 5 - 70 = 5, and 0 means the two sides agree.
                lcQry.AppendLine ( "       ((sum(tblpldata.nrepledgeqty) -                                               " );
                lcQry.AppendLine ( "       (sum(tblpldata.ntotmrunpledge) + sum(tblpldata.ntotmrconfiscate)) +           " );
                lcQry.AppendLine ( "       max(nvl(tblexternalrepl.nextreplqty, 0))) - max(tblhold.nrepledgeqty)) as ndiffqty " );
                lcQry.AppendLine ( "                                                                                   " );

                // tblpldata holds one row per repledge after the joins; distinct removes rows that
                // match in every selected column.
                lcQry.AppendLine ( "  from (select distinct tblcdslmarginrepl.nserialno,                               " );
                lcQry.AppendLine ( "                        tblcdslmarginrepl.nmpsequenceno,                           " );
                lcQry.AppendLine ( "                        tblcdslmarginrepl.npledgesequenceno,                       " );
                lcQry.AppendLine ( "                        tblcdslmarginrepl.dpledgesetupdate,                        " );
                lcQry.AppendLine ( "                        tblcdslmarginrepl.cpledgecode,                             " );
                lcQry.AppendLine ( "                        tblcdslmarginrepl.cpledgorboid,                            " );
                lcQry.AppendLine ( "                                                                                   " );
                // The pledger name falls back in order: the client name from TBLCDSLCLMAST, then
                // the pledgee master name for the pledgor BO id, then the DP name from x; all
                // three sources are outer-joined, so the name can still be null.
                lcQry.AppendLine ( "                        case                                                       " );
                lcQry.AppendLine ( "                          when pledger.cclientname is null then                    " );
                lcQry.AppendLine ( "                           case                                                    " );
                lcQry.AppendLine ( "                             when TBLCDSLPLEDGEEMAST.cpledgeename is null then         " );
                lcQry.AppendLine ( "                              x.cdpname                                            " );
                lcQry.AppendLine ( "                             else                                                  " );
                lcQry.AppendLine ( "                              TBLCDSLPLEDGEEMAST.cpledgeename                          " );
                lcQry.AppendLine ( "                           end                                                     " );
                lcQry.AppendLine ( "                          else                                                     " );
                lcQry.AppendLine ( "                           pledger.cclientname                                     " );
                lcQry.AppendLine ( "                        end cpledgername,                                          " );
                lcQry.AppendLine ( "                        tblcdslmarginrepl.cpledgeeboid,                            " );
                lcQry.AppendLine ( "                        tblcdslmarginrepl.dpledgeexecdate,                         " );
                lcQry.AppendLine ( "                        tblcdslmarginrepl.dpledgeexpdate,                          " );
                lcQry.AppendLine ( "                        tblcdslmarginrepl.cisincode,  TBLCDSLISIN.cisinshortname,    " );
                // Each row's repledged quantity, summed per pledgor and ISIN in the outer select.
                lcQry.AppendLine ( "                        tblcdslmarginrepl.nquantity as nrepledgeqty,               " );
                lcQry.AppendLine ( "                        --                                                         " );
                // nvl gives 0 when the outer-joined unpledge or confiscation subquery has no row
                // for this pledge sequence number; without it, the subtraction in the outer select
                // would turn null, because Oracle arithmetic with null yields null.
                lcQry.AppendLine ( "                        nvl(tblcdslmarginunrepl.nunMRpledgequantity, 0) as ntotmrunpledge, --mrpl un        " );
                lcQry.AppendLine ( "                        nvl(tblcdslmarginconfrepl.nMRconfiscatequantity, 0) as ntotmrconfiscate, --mr conf   " );
                lcQry.AppendLine ( "                                                                                   " );
                // Maps ccdslpledgecode to a label, and codes not listed give null; the WHERE below
                // keeps only 'A' and 'D', so rows here carry 'Accepted' or 'Closed'.
                lcQry.AppendLine ( "                        case tblcdslmarginrepl.ccdslpledgecode                     " );
                lcQry.AppendLine ( "                          when 'A' then                                            " );
                lcQry.AppendLine ( "                           'Accepted'                                              " );
                lcQry.AppendLine ( "                          when 'C' then                                            " );
                lcQry.AppendLine ( "                           'Deleted by Pledgor'                                    " );
                lcQry.AppendLine ( "                          when 'D' then                                            " );
                lcQry.AppendLine ( "                           'Closed'                                                " );
                lcQry.AppendLine ( "                          when 'E' then                                            " );
                lcQry.AppendLine ( "                           'Reversal by Pledgee'                                   " );
                lcQry.AppendLine ( "                          when 'F' then                                            " );
                lcQry.AppendLine ( "                           'Reversal by Pledgor'                                   " );
                lcQry.AppendLine ( "                          when 'G' then                                            " );
                lcQry.AppendLine ( "                           'Margin Pledge OTP validated'                           " );
                lcQry.AppendLine ( "                          when 'H' then                                            " );
                lcQry.AppendLine ( "                           'Pending'                                               " );
                lcQry.AppendLine ( "                          when 'I' then                                            " );
                lcQry.AppendLine ( "                           'Rejected In EOD Due To Insuffcient Bal'                " );
                lcQry.AppendLine ( "                          when 'J' then                                            " );
                lcQry.AppendLine ( "                           'Pending for OTP'                                       " );
                lcQry.AppendLine ( "                          when 'K' then                                            " );
                lcQry.AppendLine ( "                           'Margin Pledge Cancelled in EOD'                        " );
                lcQry.AppendLine ( "                          when 'L' then                                            " );
                lcQry.AppendLine ( "                           'All'                                                   " );
                lcQry.AppendLine ( "                          when 'N' then                                            " );
                lcQry.AppendLine ( "                           'Cancelled due to Auto CA'                              " );
                lcQry.AppendLine ( "                          when 'O' then                                            " );
                lcQry.AppendLine ( "                           'Overdue'                                               " );
                lcQry.AppendLine ( "                          when 'P' then                                            " );
                lcQry.AppendLine ( "                           'Closed due to Auto CA'                                 " );
                lcQry.AppendLine ( "                          when 'R' then                                            " );
                lcQry.AppendLine ( "                           'Rejected'                                              " );
                lcQry.AppendLine ( "                          when 'S' then                                            " );
                lcQry.AppendLine ( "                           'Setup'                                                 " );
                lcQry.AppendLine ( "                          when 'T' then                                            " );
                lcQry.AppendLine ( "                           'Transferred due to Auto CA'                            " );
                lcQry.AppendLine ( "                        end as ccdslpledgestatus,                                  " );
                lcQry.AppendLine ( "                        tblcdslmarginrepl.nfirmnumber,                             " );
                lcQry.AppendLine ( "                        tblcdslmarginrepl.cagreementno,                            " );
                lcQry.AppendLine ( "                        tblcdslmarginrepl.csecuritytype,                           " );
                lcQry.AppendLine ( "                                                                                   " );
                lcQry.AppendLine ( "                        tblcdslmarginrepl.ddateofreceipt                           " );
                // Old-style comma joins: in the WHERE below, a (+) marks the optional side of an
                // outer join, while TBLCDSLISIN and tblcdslmarginpl are inner-joined, so a
                // repledge with no matching ISIN row or margin pledge is dropped.
                lcQry.AppendLine ( "          from tblcdslmarginrepl,                                                  " );
                lcQry.AppendLine ( "                TBLCDSLISIN,                                                                   " );
                lcQry.AppendLine ( "               TBLCDSLPLTYPEBACKOFF,                                                      " );
                lcQry.AppendLine ( "               TBLCDSLPLSUBTYPEBACKOFF,                                                   " );
                lcQry.AppendLine ( "               TBLCDSLCLMAST pledger,                                                  " );
                lcQry.AppendLine ( "                                                                                   " );
                lcQry.AppendLine ( "               TBLCDSLPLEDGEEMAST,                                                     " );
                // x pairs each repledge serial number of the firm with the DP name whose ndpid
                // equals the number formed by the six characters that start at position 3 of the
                // pledgor BO id; for characters 012345 there, to_number gives 12345. Non-numeric
                // characters there make to_number raise an Oracle error, and control passes to the
                // catch block.
                lcQry.AppendLine ( "               (select distinct to_number(substr(tblcdslmarginrepl.cpledgorboid,   " );
                lcQry.AppendLine ( "                                                 3,                                " );
                lcQry.AppendLine ( "                                                 6)) as ndpid,                     " );
                lcQry.AppendLine ( "                                TBLCDSLDPMAST.cdpname as cdpname,                      " );
                lcQry.AppendLine ( "                                tblcdslmarginrepl.nserialno                        " );
                lcQry.AppendLine ( "                  from TBLCDSLDPMAST, tblcdslmarginrepl                                " );
                lcQry.AppendLine ( "                 where to_number(substr(tblcdslmarginrepl.cpledgorboid, 3, 6)) =   " );
                lcQry.AppendLine ( "                       TBLCDSLDPMAST.ndpid                                             " );
                // The firm filter is appended after the join condition inside x's WHERE, before
                // the parenthesis that closes x.
                lcQry.AppendFormat ( "                   and tblcdslmarginrepl.nfirmnumber = {0} ", vFirmnumber );
                lcQry.AppendLine ( "                                                        ) x,                       " );
                lcQry.AppendLine ( "                                                                                   " );
                lcQry.AppendLine ( "               --mrunpl                                                            " );
                // tblcdslmarginunrepl totals unpledges from 'MR' with nacceptedqty above 0 and
                // code 'A' or 'D', matched to repledges on firm, pledgor and npledgesequenceno,
                // with one row per firm and repledge sequence number.
                lcQry.AppendLine ( "               (select nvl(sum(tblcdslmarginunpl.nquantity), 0) as nunMRpledgequantity, " );
                lcQry.AppendLine ( "                       tblcdslmarginunpl.nfirmnumber,                                           " );
                lcQry.AppendLine ( "                       tblcdslmarginrepl.npledgesequenceno                                      " );
                lcQry.AppendLine ( "                  from tblcdslmarginunpl, tblcdslmarginrepl                                     " );
                lcQry.AppendLine ( "                 where tblcdslmarginunpl.nfirmnumber =                                          " );
                lcQry.AppendLine ( "                       tblcdslmarginrepl.nfirmnumber                                            " );
                lcQry.AppendLine ( "                   and tblcdslmarginunpl.cpledgorboid =                                         " );
                lcQry.AppendLine ( "                       tblcdslmarginrepl.cpledgorboid                                           " );
                lcQry.AppendLine ( "                   and tblcdslmarginunpl.npledgesequenceno =                                    " );
                lcQry.AppendLine ( "                       tblcdslmarginrepl.npledgesequenceno                                      " );
                lcQry.AppendLine ( "                                                                                                " );
                lcQry.AppendFormat ( "                   and tblcdslmarginunpl.nfirmnumber = {0} ", vFirmnumber );
                lcQry.AppendLine ( "                   and tblcdslmarginunpl.cunpledgedfrom = 'MR'                                  " );
                lcQry.AppendLine ( "                   and tblcdslmarginunpl.nacceptedqty > 0                                       " );
                lcQry.AppendLine ( "                   and tblcdslmarginunpl.ccdslpledgecode in ('A', 'D')                          " );
                lcQry.AppendLine ( "                 group by tblcdslmarginunpl.nfirmnumber,                                        " );
                lcQry.AppendLine ( "                          tblcdslmarginrepl.npledgesequenceno) tblcdslmarginunrepl,             " );
                lcQry.AppendLine ( "                                                                                                " );
                lcQry.AppendLine ( "               --  mr conf                                                                      " );
                // tblcdslmarginconfrepl applies the same rules to confiscations from 'MR', giving
                // one confiscated total per firm and repledge sequence number.
                lcQry.AppendLine ( "               (select nvl(sum(tblcdslmarginconf.nquantity), 0) as nMRconfiscatequantity,       " );
                lcQry.AppendLine ( "                       tblcdslmarginconf.nfirmnumber,                                           " );
                lcQry.AppendLine ( "                       tblcdslmarginrepl.npledgesequenceno                                      " );
                lcQry.AppendLine ( "                  from tblcdslmarginconf, tblcdslmarginrepl                                     " );
                lcQry.AppendLine ( "                 where tblcdslmarginconf.nfirmnumber =                                          " );
                lcQry.AppendLine ( "                       tblcdslmarginrepl.nfirmnumber                                            " );
                lcQry.AppendLine ( "                   and tblcdslmarginconf.cpledgorboid =                                         " );
                lcQry.AppendLine ( "                       tblcdslmarginrepl.cpledgorboid                                           " );
                lcQry.AppendLine ( "                   and tblcdslmarginconf.npledgesequenceno =                                    " );
                lcQry.AppendLine ( "                       tblcdslmarginrepl.npledgesequenceno                                      " );
                lcQry.AppendLine ( "                                                                                                " );
                lcQry.AppendFormat ( "                   and tblcdslmarginconf.nfirmnumber = {0} ", vFirmnumber );
                lcQry.AppendLine ( "                   and tblcdslmarginconf.cconfiscatefrom = 'MR'                                 " );
                lcQry.AppendLine ( "                   and tblcdslmarginconf.nacceptedqty > 0                                       " );
                lcQry.AppendLine ( "                   and tblcdslmarginconf.ccdslpledgecode in ('A', 'D')                          " );
                lcQry.AppendLine ( "                 group by tblcdslmarginconf.nfirmnumber,                                        " );
                lcQry.AppendLine ( "                          tblcdslmarginrepl.npledgesequenceno) tblcdslmarginconfrepl ,           " );
                lcQry.AppendLine ( "               tblcdslmarginpl                                                                   " );
                // The pledger outer join on BO id and firm keeps repledges whose pledgor is not
                // found in TBLCDSLCLMAST; their name then comes from the fallbacks above.
                lcQry.AppendLine ( "         where tblcdslmarginrepl.cpledgorboid = pledger.cclientboid(+)                          " );
                lcQry.AppendLine ( "           and tblcdslmarginrepl.nfirmnumber = pledger.nfirmnumber(+)                           " );
                lcQry.AppendLine ( "           and tblcdslmarginrepl.cisincode=TBLCDSLISIN.cisincode                                  " );
                lcQry.AppendLine ( "           and tblcdslmarginrepl.cpledgecode = TBLCDSLPLTYPEBACKOFF.cpledgecode(+)                     " );
                lcQry.AppendLine ( "           and tblcdslmarginrepl.cpledgecode =                                                  " );
                lcQry.AppendLine ( "               TBLCDSLPLSUBTYPEBACKOFF.cpledgecode(+)                                                  " );
                lcQry.AppendLine ( "           and tblcdslmarginrepl.cpledgesubcode =                                               " );
                lcQry.AppendLine ( "               TBLCDSLPLSUBTYPEBACKOFF.cpledgesubcode(+)                                               " );
                lcQry.AppendLine ( "           and tblcdslmarginrepl.cpledgorboid =                                                 " );
                lcQry.AppendLine ( "               TBLCDSLPLEDGEEMAST.cpledgeeboid(+)                                                   " );
                // Main filter: only this firm's repledges with code 'A' or 'D' enter tblpldata.
                lcQry.AppendFormat ( "           and tblcdslmarginrepl.nfirmnumber = {0} ", vFirmnumber );
                lcQry.AppendLine ( "           and tblcdslmarginrepl.ccdslpledgecode in ('A', 'D')                                  " );
                // x is matched on both serial number and DP id and is outer-joined, so a missing
                // DP master row only leaves cdpname null.
                lcQry.AppendLine ( "           and tblcdslmarginrepl.nserialno = x.nserialno(+)                                     " );
                lcQry.AppendLine ( "           and to_number(substr(tblcdslmarginrepl.cpledgorboid, 3, 6)) =                        " );
                lcQry.AppendLine ( "               x.ndpid(+)                                                                       " );

                lcQry.AppendLine ( "                                                                                                " );
                lcQry.AppendLine ( "              --                                                                                " );

                // The confiscation totals join on firm and npledgesequenceno only, the two columns
                // that tblcdslmarginconfrepl is grouped by.
                lcQry.AppendLine ( "           and tblcdslmarginrepl.nfirmnumber =                                                  " );
                lcQry.AppendLine ( "               tblcdslmarginconfrepl.nfirmnumber(+)                                             " );
                lcQry.AppendLine ( "           and tblcdslmarginrepl.npledgesequenceno =                                            " );
                lcQry.AppendLine ( "               tblcdslmarginconfrepl.npledgesequenceno(+)                                       " );

                lcQry.AppendLine ( "                                                                                                " );

                // The unpledge totals join the same way, on firm and npledgesequenceno.
                lcQry.AppendLine ( "           and tblcdslmarginrepl.nfirmnumber =                                                  " );
                lcQry.AppendLine ( "               tblcdslmarginunrepl.nfirmnumber(+)                                               " );
                lcQry.AppendLine ( "           and tblcdslmarginrepl.npledgesequenceno =                                            " );
                lcQry.AppendLine ( "               tblcdslmarginunrepl.npledgesequenceno(+)                                         " );

                lcQry.AppendLine ( "                                                                                                " );
                lcQry.AppendLine ( "        -- and tblcdslmarginrepl.cisincode = 'IN9155A01020'                                     " );

                // Each repledge must match its margin pledge in tblcdslmarginpl by firm, ISIN,
                // Nmpsequenceno = npledgesequenceno and repledge pledgor = pledge pledgee;
                // repledges with no match are dropped.
                lcQry.AppendLine ( "  AND  tblcdslmarginrepl.nfirmnumber=tblcdslmarginpl.Nfirmnumber  " );
                lcQry.AppendLine ( " AND  tblcdslmarginrepl.Nmpsequenceno=tblcdslmarginpl.npledgesequenceno   " );
                lcQry.AppendLine ( "  AND  tblcdslmarginrepl.Cpledgorboid=tblcdslmarginpl.Cpledgeeboid   " );
                lcQry.AppendLine ( "  AND tblcdslmarginrepl.Cisincode=tblcdslmarginpl.Cisincode   " );

                // The date range is applied to the margin pledge's setup date, not to any date on
                // the repledge, and both ends are inclusive.
                lcQry.AppendFormat ( "   and tblcdslmarginpl.dpledgesetupdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString ( "dd/MM/yyyy" ) );
                lcQry.AppendFormat ( "   and tblcdslmarginpl.dpledgesetupdate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString ( "dd/MM/yyyy" ) );
                // Only the exact text "Y" turns the branch filter on; any other value, including
                // null or "y", keeps every pledgor of the firm.
                if ( isBranchLogin == "Y" )
                {
                    // Doubling each single quote keeps the value inside the SQL string literal it
                    // is spliced into; a null argument is treated as empty text.
                    string lcSafeFinancialYear = ( vFINANCIALYEAR ?? string.Empty ).Replace ( "'", "''" );
                    string lcSafeLoginName = ( vLoginName ?? string.Empty ).Replace ( "'", "''" );
                    // Keeps a pledge only if its pledgor, taken from tblcdslmarginpl, is a client
                    // of the firm whose branch code is among the login's branches for the
                    // financial year in tblCdslInetuser.
                    lcQry.AppendLine ( "                 and exists (select 'x' from TBLCDSLCLMAST where tblcdslmarginpl.cpledgorboid=TBLCDSLCLMAST.cclientboid " );
                    lcQry.AppendLine ( "                   and tblcdslmarginpl.nfirmnumber=TBLCDSLCLMAST.nfirmnumber " );
                    lcQry.AppendFormat ( "  and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", lcSafeFinancialYear, vFirmnumber, lcSafeLoginName );
                    // The union adds the login's sub-branches that have Callowdplogin 'Y'; the two
                    // closing parentheses end the IN list and then the EXISTS.
                    lcQry.AppendFormat ( "   union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  )) ", vFirmnumber, lcSafeLoginName );
                }

                // Closes tblpldata after the optional branch filter, so the filter always lands
                // inside the derived table.
                lcQry.AppendLine ( "        ) tblpldata,                                                                            " );
                lcQry.AppendLine ( "       tblhold ,tblexternalrepl                                                                 " );
                // tblhold is inner-joined: pledgor and ISIN pairs with no tblhold row are left out
                // of the result, while the (+) joins to tblexternalrepl keep pairs that have no
                // external repledge.
                lcQry.AppendLine ( " where tblpldata.cisincode = tblhold.cisincode                                                  " );
                lcQry.AppendLine ( "   and tblpldata.cpledgorboid = tblhold.cclientboid                                             " );
                lcQry.AppendLine ( "   and tblpldata.nfirmnumber = tblhold.nfirmnumber                                              " );
                lcQry.AppendLine ( "   and tblpldata.cisincode = tblexternalrepl.cisincode(+)                                       " );
                lcQry.AppendLine ( "   and tblpldata.cpledgorboid = tblexternalrepl.cpledgorboid(+)                                 " );
                lcQry.AppendLine ( "   and tblpldata.nfirmnumber = tblexternalrepl.nfirmnumber(+)                                   " );

                // firm is not grouped on, but every row already belongs to vFirmnumber through the
                // filters above.
                lcQry.AppendLine ( " group by tblpldata.cisincode, tblpldata.cpledgorboid,tblpldata.cisinshortname,tblpldata.cpledgername   " );


                // Set before the query runs; if ExecuteDataTable throws, the catch block
                // overwrites it.
                lcErrorMessage = "OK";

                // With lbReturnError the message becomes "OK " followed by the full SQL text, so a
                // caller can see the statement that ran.
                if ( lbReturnError == true )
                {
                    lcErrorMessage = "OK " + lcQry.ToString ();
                }

                // Returns whatever ExecuteDataTable gives back for the assembled text.
                return ExecuteDataTable ( lcQry.ToString () );
            }
            catch ( Exception ex )
            {
                // The ref message receives the stack trace, not the exception message, prefixed
                // with "Error : ".
                lcErrorMessage = "Error : " + ex.StackTrace.ToString ();
                if ( lbReturnError == true )
                {
                    // With lbReturnError, the SQL built up to the failure is added after a line
                    // break.
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQry.ToString ();
                }
                // A bare throw rethrows the same exception with its stack intact; the caller's
                // lcErrorMessage is already set because ref assignments take effect before the
                // exception leaves.
                throw;
            }
        }


    }
}
