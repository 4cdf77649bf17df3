/*
 * Builds Oracle SQL text for reports over one firm's client, trade, bill and holding tables, runs
 * it through the inherited ExecuteDataTable and hands back the resulting DataTable. Each public
 * method assembles its query in a StringBuilder. It inlines the firm number, dd/MM/yyyy date text
 * for to_date and numeric thresholds, and passes string filter values through EscapeSqlLiteral
 * first. Before running the query each method sets the ref message to "OK", adding the query text
 * when lbReturnError is true. On failure GetFIUAlertData records the stack trace and rethrows,
 * while the other report methods record stack trace plus query and return null. A private pair of
 * helpers runs a list of named queries on parallel threads and collects their tables into the
 * shared loDataSet field under a lock.
 */
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;

namespace TelraVio
{
    /// <summary>
    /// Every report method sends its finished SQL through ExecuteDataTable from ValidateConnection.
    /// The report methods keep no state between calls. The only instance field is loDataSet, which
    /// only the threaded helpers touch; no method here clears it, so it keeps every table added to
    /// it for the life of the instance.
    /// </summary>
    public class InspectionRptConnection : ValidateConnection
    {
        #region FIUDATA_CONN
        /// <summary>
        /// Chooses one query by comparing lcTranoption against fixed strings. Each branch is a
        /// separate if, and because the literals differ, at most one branch appends to lcQuery.
        /// lnperiod has two meanings: for FIU_2374 it is a day limit, and for FIU_2373 and FIU_2324
        /// it is a percentage. Every value is inlined into the text, so the finished query is
        /// literal SQL with no bind parameters. A string that matches no branch leaves lcQuery
        /// empty, and that empty text is still passed to ExecuteDataTable.
        /// </summary>
        public DataTable GetFIUAlertData(long lnFirmnumber, DateTime ldFromdate,  DateTime ldTodate,  string lcTranoption,decimal lnperiod,  ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = null;
            string lcClmastQuery = string.Empty;
            string lcCldetailsQuery = string.Empty;
            try
            {
                lcQuery = new StringBuilder();
                // Reads only the firm's NACCOUNTCLOSEDINDAYS and NSUBSTANTIALPERCENT columns from
                // tblcdslparameter. The dates and lnperiod play no part in this branch.
                if (lcTranoption == "Alertparametrs")
                {
                    lcQuery.AppendFormat(" select NACCOUNTCLOSEDINDAYS,NSUBSTANTIALPERCENT from tblcdslparameter  where nfirmnumber = {0} ", lnFirmnumber);
                }
                // Lists accounts that meet all of these conditions: the opening and closing dates
                // both lie inside the report range, a closing date is set, at least one
                // transaction with ntransactiontype above zero falls between opening and closing,
                // and the computed ndays is at most lnperiod. Output is sorted by client name,
                // then cclientboid.
                if (lcTranoption == "FIU_2374")
                {

                lcQuery.AppendLine("  select tblcdslcldetails.cclientboid, tblcdslclmast.cclientname, tblcdslcldetails.daccountopeningdate,  ");
                lcQuery.AppendLine("        tblcdslcldetails.daccountclosingdate,                                                            ");
                // ndays is the closing date minus the opening date shifted back by the truncated
                // months_between. Because months_between gets the opening date first, it is
                // negative when closing is later, so add_months moves backwards. Opened on the
                // 10th and closed on the 20th of the same month: about -0.32 truncates to 0 and
                // ndays is 10. Opened on the 10th and closed on the 25th two months later: about
                // -2.48 truncates to -2, add_months lands two months before opening, and ndays is
                // 135 for a January opening and March closing in a non-leap year.
                lcQuery.AppendLine("        trunc(trunc(tblcdslcldetails.daccountclosingdate) -                                              ");
                lcQuery.AppendLine("               add_months(tblcdslcldetails.daccountopeningdate,                                          ");
                lcQuery.AppendLine("                          trunc(months_between(trunc(tblcdslcldetails.daccountopeningdate),              ");
                lcQuery.AppendLine("                                                tblcdslcldetails.daccountclosingdate)))) as ndays,        ");
                lcQuery.AppendLine("        tblcdslclmast.cbranchcode, tblcdslclmast.cfamilycode, tblcdslclmast.cldclientcode                ");
                lcQuery.AppendLine("   from tblcdslcldetails, tblcdslclmast                                                                  ");
                lcQuery.AppendLine("  where                                                                ");
                lcQuery.AppendFormat("  TBLCDSLCLMAST.nfirmnumber = {0} ", lnFirmnumber);
                lcQuery.AppendLine("    and tblcdslcldetails.cclientboid = tblcdslclmast.cclientboid                                         ");
                lcQuery.AppendLine("    and tblcdslcldetails.nfirmnumber = tblcdslclmast.nfirmnumber                                         ");
                // The exists test keeps an account only if tblcdsltrnhistorynew holds a row for
                // the same firm and cclientboid that meets two conditions. The row must be dated
                // between that account's opening and closing dates inclusive, and its
                // ntransactiontype must be greater than zero. The outer references tie the
                // subquery to each candidate account row.
                lcQuery.AppendLine("    and  exists (select 'x' from tblcdsltrnhistorynew where tblcdslclmast.nfirmnumber=tblcdsltrnhistorynew.nfirmnumber  ");
                lcQuery.AppendLine("    and  tblcdslclmast.cclientboid=tblcdsltrnhistorynew.cclientboid                                      ");
                lcQuery.AppendLine("    and tblcdsltrnhistorynew.dtransactiondate between tblcdslcldetails.daccountopeningdate and tblcdslcldetails.daccountclosingdate ");
                lcQuery.AppendLine("    and tblcdsltrnhistorynew.ntransactiontype>0)                                                        ");
                // Requiring a closing date drops accounts that are still open before the ndays
                // arithmetic, which would be null for them.
                lcQuery.AppendLine("    and tblcdslcldetails.daccountclosingdate is not null                                                 ");
                // The ndays expression from the select list is repeated here because Oracle cannot
                // refer to a select alias inside WHERE. With lnperiod 30, the 10-day example above
                // passes and the 135-day one does not. A change to one copy must be made to the
                // other, or the displayed ndays and the filter disagree.
                lcQuery.AppendLine("    and trunc(trunc(tblcdslcldetails.daccountclosingdate) -                                              ");
                lcQuery.AppendLine("              add_months(tblcdslcldetails.daccountopeningdate,                                           ");
                lcQuery.AppendLine("                         trunc(months_between(trunc(tblcdslcldetails.daccountopeningdate),               ");
                lcQuery.AppendFormat("                                               tblcdslcldetails.daccountclosingdate)))) <= {0}  ", lnperiod);

                // Both the opening and the closing date must fall within the inclusive range. An
                // account opened before ldFromdate, or closed after ldTodate, is left out even if
                // its life overlaps the range. to_date of day-only text gives midnight, so a
                // stored value carrying a time later on the ldTodate day falls outside the upper
                // bound.
                lcQuery.AppendFormat("  And tblcdslcldetails.daccountopeningdate >= to_date('{0}','dd/mm/yyyy')  ", ldFromdate.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat("  And tblcdslcldetails.daccountopeningdate <= to_date('{0}','dd/mm/yyyy')  ", ldTodate.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat("  And tblcdslcldetails.daccountclosingdate >= to_date('{0}','dd/mm/yyyy')  ", ldFromdate.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat("  And tblcdslcldetails.daccountclosingdate <= to_date('{0}','dd/mm/yyyy')  ", ldTodate.ToString("dd/MM/yyyy"));
                lcQuery.AppendLine("  order by cclientname, cclientboid                                                                      ");


            }
                // Flags individual trades with ntransactiontype 2 or 3 and cincludetransaction 'Y'
                // in the range. A trade is flagged when its value at the closing rate and the
                // consideration recorded in tblcdsltrnhistoryothers differ by more than the
                // lnperiod percentage, in either direction. Three WITH blocks feed the final
                // select: parameter flags, per-ISIN-per-day rates and per-client-per-day names.
                if (lcTranoption == "FIU_2373")
            {
                lcQuery.AppendLine(" with clparameter as                                                                                                                                                        ");
                // clparameter supplies the two rate flags, each defaulting to 'Y' through nvl. It
                // takes them from the tblcdslparameter row with the lowest nfirmnumber in the
                // whole table, not from lnFirmnumber's row.
                lcQuery.AppendLine(" (select tblcdslparameter.nfirmnumber, nvl(tblcdslparameter.cgetfacevalue, 'Y') as cgetfacevalue,                                                                                    ");
                lcQuery.AppendLine("         nvl(tblcdslparameter.cgetlastclrate, 'Y') as cgetlastclrate,                                                                                                            ");
                lcQuery.AppendLine("         trunc(tblcdslparameter.dlastclosingdate) as dlastclosingdate, tblcdslparameter.nhighvalue                                                                                   ");
                lcQuery.AppendLine("    from tblcdslparameter                                                                                                                                                        ");
                lcQuery.AppendLine("   where tblcdslparameter.nfirmnumber in (select min(nfirmnumber)                                                                                                                ");
                lcQuery.AppendLine("                                        from tblcdslparameter)),                                                                                                                 ");

                lcQuery.AppendLine(" tblclosingrate as                                                                                                                                                            ");
                // tblclosingrate has one row per ISIN and trade date that the firm traded with
                // types 2 or 3 in the range. Each row carries the rate from
                // dpcdsl.newclosingrate(...).getrate() for that ISIN, date and the clparameter
                // flags. clparameter sits in FROM with no join condition, so each trade pairs with
                // every clparameter row. distinct then removes the repeats produced by many trades
                // in one ISIN on one day.
                lcQuery.AppendLine(" (select distinct tblcdsltrnhistorynew.nfirmnumber, tblcdsltrnhistorynew.cisincode,                                                                                          ");
                lcQuery.AppendLine("                  tblcdslisin.cisinshortname, tblcdsltrnhistorynew.dtransactiondate,                                                                                         ");
                lcQuery.AppendLine("                  dpcdsl.newclosingrate(tblcdsltrnhistorynew.cisincode, tblcdsltrnhistorynew.dtransactiondate, clparameter.cgetfacevalue, clparameter.cgetlastclrate)        ");
                lcQuery.AppendLine("                  .getrate() as nclosingrate                                                                                                                                 ");
                lcQuery.AppendLine("    from tblcdsltrnhistorynew, clparameter, tblcdslisin                                                                                                                      ");

                lcQuery.AppendFormat("   where tblcdsltrnhistorynew.nfirmnumber = {0} ", lnFirmnumber);
                lcQuery.AppendFormat("     and tblcdsltrnhistorynew.dtransactiondate >= to_date('{0}','dd/mm/yyyy')  ", ldFromdate.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat("     and tblcdsltrnhistorynew.dtransactiondate <= to_date('{0}','dd/mm/yyyy')  ", ldTodate.ToString("dd/MM/yyyy"));
                lcQuery.AppendLine("     and tblcdsltrnhistorynew.cincludetransaction = 'Y'                                                                                                                      ");
                lcQuery.AppendLine("     and tblcdsltrnhistorynew.ntransactiontype in (2, 3)                                                                                                                     ");
                lcQuery.AppendLine("     and tblcdsltrnhistorynew.cisincode = tblcdslisin.cisincode                                                                                                              ");
                lcQuery.AppendLine("   order by tblcdsltrnhistorynew.cisincode),                                                                                                                                 ");

                lcQuery.AppendLine(" cldetails as                                                                                                                                                                 ");
                // cldetails gives one row per client and trade date with the client name, built
                // from the same included type 2 and 3 trades. Through the date join, the final
                // select uses it both for the name and to require that the client had such a trade
                // that day.
                lcQuery.AppendLine(" (select distinct tblcdsltrnhistorynew.nfirmnumber, tblcdsltrnhistorynew.cclientboid,                                                                                        ");
                lcQuery.AppendLine("                  tblcdslclmast.cclientname, tblcdsltrnhistorynew.dtransactiondate                                                                                           ");
                lcQuery.AppendLine("    from tblcdsltrnhistorynew, tblcdslclmast                                                                                                                                 ");
                lcQuery.AppendFormat("   where tblcdsltrnhistorynew.nfirmnumber =  {0} ", lnFirmnumber);
                lcQuery.AppendFormat("     and tblcdsltrnhistorynew.dtransactiondate >= to_date('{0}','dd/mm/yyyy')  ", ldFromdate.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat("     and tblcdsltrnhistorynew.dtransactiondate <= to_date('{0}','dd/mm/yyyy')  ", ldTodate.ToString("dd/MM/yyyy"));
                lcQuery.AppendLine("     and tblcdsltrnhistorynew.nfirmnumber = tblcdslclmast.nfirmnumber                                                                                                        ");
                lcQuery.AppendLine("     and tblcdsltrnhistorynew.cclientboid = tblcdslclmast.cclientboid                                                                                                        ");
                lcQuery.AppendLine("     and tblcdsltrnhistorynew.cincludetransaction = 'Y'                                                                                                                      ");
                lcQuery.AppendLine("     and tblcdsltrnhistorynew.ntransactiontype in (2, 3)                                                                                                                     ");
                lcQuery.AppendLine("   order by tblcdsltrnhistorynew.cclientboid)                                                                                                                                ");

                // Emits one row per trade: its quantity, ntranvalue as quantity times the day's
                // closing rate, and the consideration and payment details from
                // tblcdsltrnhistoryothers. This select has no ntransactiontype filter of its own.
                // Trades qualify only through the joins to cldetails and tblclosingrate, which
                // were built from type 2 and 3 trades.
                lcQuery.AppendLine(" select tblcdsltrnhistorynew.cclientboid, cldetails.cclientname, tblcdsltrnhistorynew.cisincode,                                                                             ");
                lcQuery.AppendLine("       tblclosingrate.cisinshortname, tblcdsltrnhistorynew.nquantity,                                                                                                        ");
                lcQuery.AppendLine("       tblcdsltrnhistorynew.nquantity * tblclosingrate.nclosingrate as ntranvalue,                                                                                           ");
                lcQuery.AppendLine("       cldetails.dtransactiondate, tblcdsltrnhistoryothers.nconsiderationamt, tblcdsltrnhistoryothers.dinstpaymentdate,                                                      ");
                lcQuery.AppendLine("       tblcdsltrnhistoryothers.ninstpaymentmode, tblcdsltrnhistoryothers.cinstpaymentbankac,                                                                                 ");
                lcQuery.AppendLine("       tblcdsltrnhistoryothers.cinstpaymentbankbranch, tblcdsltrnhistoryothers.cinstpaymentchequenumber,                                                                     ");
                lcQuery.AppendLine("       tblcdslinstpaymentmode.cinstpaymentdesc                                                                                                                               ");
                lcQuery.AppendLine("  from tblcdsltrnhistorynew, cldetails, tblclosingrate, tblcdsltrnhistoryothers, tblcdslinstpaymentmode, clparameter                                                         ");
                lcQuery.AppendFormat(" where tblcdsltrnhistorynew.nfirmnumber =  {0} ", lnFirmnumber);
                lcQuery.AppendFormat("   and tblcdsltrnhistorynew.dtransactiondate >= to_date('{0}','dd/mm/yyyy')  ", ldFromdate.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat("   and tblcdsltrnhistorynew.dtransactiondate <= to_date('{0}','dd/mm/yyyy')  ", ldTodate.ToString("dd/MM/yyyy"));
                lcQuery.AppendLine("   and tblcdsltrnhistorynew.cincludetransaction = 'Y'                                                                              ");
                lcQuery.AppendLine("   and tblcdsltrnhistorynew.cisincode = tblclosingrate.cisincode                                                                   ");
                lcQuery.AppendLine("   and tblcdsltrnhistorynew.dtransactiondate = tblclosingrate.dtransactiondate                                                     ");
                lcQuery.AppendLine("   and tblcdsltrnhistorynew.nfirmnumber = cldetails.nfirmnumber                                                                    ");
                lcQuery.AppendLine("   and tblcdsltrnhistorynew.cclientboid = cldetails.cclientboid                                                                    ");
                lcQuery.AppendLine("   and tblcdsltrnhistorynew.dtransactiondate = cldetails.dtransactiondate                                                          ");
                // The (+) markers outer-join tblcdsltrnhistoryothers on firm, client, ISIN, date,
                // transaction number and trade number. tblcdslinstpaymentmode and clparameter are
                // outer-joined the same way. A trade with no tblcdsltrnhistoryothers row still
                // reaches the filter below, with null payment columns.
                lcQuery.AppendLine("   and tblcdsltrnhistorynew.nfirmnumber = tblcdsltrnhistoryothers.nfirmnumber (+)                                                  ");
                lcQuery.AppendLine("   and tblcdsltrnhistorynew.cclientboid = tblcdsltrnhistoryothers.cclientboid (+)                                                  ");
                lcQuery.AppendLine("   and tblcdsltrnhistorynew.cisincode = tblcdsltrnhistoryothers.cisincode (+)                                                      ");
                lcQuery.AppendLine("   and tblcdsltrnhistorynew.dtransactiondate = tblcdsltrnhistoryothers.dtransactiondate (+)                                        ");
                lcQuery.AppendLine("   and tblcdsltrnhistorynew.ncdsltransactionno = tblcdsltrnhistoryothers.ncdsltransactionno (+)                                    ");
                lcQuery.AppendLine("   and tblcdsltrnhistorynew.ncdsltradeno = tblcdsltrnhistoryothers.ncdsltradeno (+)                                                ");
                lcQuery.AppendLine("   and tblcdsltrnhistoryothers.ninstpaymentmode = tblcdslinstpaymentmode.ninstpaymentmode (+)                                      ");
                lcQuery.AppendLine("   and tblcdsltrnhistorynew.nfirmnumber = clparameter.nfirmnumber (+)                                                              ");
                // The two comparisons flag a trade when either amount is below lnperiod percent of
                // the other. The division runs in Oracle on NUMBER, so 200/100 is 2. With lnperiod
                // 200, value 100000 and consideration 250000: 500000 < 100000 is false but 200000
                // < 250000 is true, so the trade is flagged. Consideration 150000 gives 300000 <
                // 100000 and 200000 < 150000, both false. A null consideration makes both tests
                // unknown, so trades without a tblcdsltrnhistoryothers row drop out here.
                lcQuery.AppendFormat("   and (tblcdsltrnhistoryothers.nconsiderationamt * ({0}/100) < tblcdsltrnhistorynew.nquantity * tblclosingrate.nclosingrate ", lnperiod);
                lcQuery.AppendFormat("   or tblcdsltrnhistorynew.nquantity * tblclosingrate.nclosingrate * ({0}/100) < tblcdsltrnhistoryothers.nconsiderationamt) ", lnperiod);


            }
               
                 // Totals the quantity of included type 2 and 3 trades per client, trade date and
                 // ISIN, counting only ISINs whose cisinunlisted is '2', and keeps totals above
                 // 100000. It works on quantities alone, so it needs no closing rate or parameter
                 // block, and lnperiod plays no part.
                 if (lcTranoption == "FIU_2368")
                    {

                    lcQuery.AppendLine(" with cldetails as                                                        ");
                    lcQuery.AppendLine("  (select tblcdslclmast.nfirmnumber,                                                          ");
                    lcQuery.AppendLine("          tblcdslclmast.cclientboid,                                                          ");
                    lcQuery.AppendLine("          tblcdslclmast.cclientname                                                           ");
                    lcQuery.AppendLine("     from tblcdslclmast                                                                       ");
                    // AppendFormat adds no line break, so the padding spaces after the closing
                    // parenthesis and comma keep this text apart from the next block's name.
                    lcQuery.AppendFormat("    where tblcdslclmast.nfirmnumber = {0}),                                                     ", lnFirmnumber);
                    lcQuery.AppendLine(" cltransactions as                                                                            ");
                    lcQuery.AppendLine("  (select tblcdsltrnhistorynew.nfirmnumber,                                                   ");
                    lcQuery.AppendLine("          tblcdsltrnhistorynew.cclientboid,                                                   ");
                    lcQuery.AppendLine("          tblcdsltrnhistorynew.dtransactiondate,                                              ");
                    lcQuery.AppendLine("          tblcdsltrnhistorynew.cisincode,                                                     ");
                    lcQuery.AppendLine("          sum(tblcdsltrnhistorynew.nquantity) as ntotalquantity                               ");
                    lcQuery.AppendLine("     from tblcdsltrnhistorynew, tblcdslisin, cldetails                                        ");
                    lcQuery.AppendFormat("    where tblcdsltrnhistorynew.nfirmnumber = {0} ", lnFirmnumber);
                    lcQuery.AppendFormat("      and tblcdsltrnhistorynew.dtransactiondate >=  to_date('{0}','dd/mm/yyyy')  ", ldFromdate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat("      and tblcdsltrnhistorynew.dtransactiondate <=  to_date('{0}','dd/mm/yyyy')  ", ldTodate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.nfirmnumber = cldetails.nfirmnumber                            ");
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.cclientboid = cldetails.cclientboid                            ");
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.cisincode = tblcdslisin.cisincode                              ");
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.cincludetransaction = 'Y'                                      ");
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.ntransactiontype in (2, 3)                                     ");
                    // The join to tblcdslisin is inner, so a trade whose ISIN has no tblcdslisin
                    // row drops out along with ISINs whose cisinunlisted is anything other than
                    // '2'.
                    lcQuery.AppendLine("      and tblcdslisin.cisinunlisted = '2'                                                     ");
                    lcQuery.AppendLine("    group by tblcdsltrnhistorynew.nfirmnumber,                                                ");
                    lcQuery.AppendLine("             tblcdsltrnhistorynew.cclientboid,                                                ");
                    lcQuery.AppendLine("             tblcdsltrnhistorynew.dtransactiondate,                                           ");
                    lcQuery.AppendLine("             tblcdsltrnhistorynew.cisincode                                                   ");
                    lcQuery.AppendLine("    order by tblcdsltrnhistorynew.nfirmnumber,                                                ");
                    lcQuery.AppendLine("             tblcdsltrnhistorynew.cclientboid,                                                ");
                    lcQuery.AppendLine("             tblcdsltrnhistorynew.dtransactiondate,                                           ");
                    lcQuery.AppendLine("             tblcdsltrnhistorynew.cisincode)                                                  ");

                    lcQuery.AppendLine(" select cltransactions.nfirmnumber,                                                           ");
                    lcQuery.AppendLine("        cltransactions.cclientboid,                                                           ");
                    lcQuery.AppendLine("        cldetails.cclientname,                                                                ");
                    lcQuery.AppendLine("        cltransactions.dtransactiondate,                                                      ");
                    lcQuery.AppendLine("        cltransactions.cisincode,                                                             ");
                    lcQuery.AppendLine("        cltransactions.ntotalquantity                                                         ");
                    lcQuery.AppendLine("   from cltransactions, cldetails                                                             ");
                    lcQuery.AppendLine("  where cltransactions.nfirmnumber = cldetails.nfirmnumber                                    ");
                    lcQuery.AppendLine("    and cltransactions.cclientboid = cldetails.cclientboid                                    ");
                   // The threshold is strict and applies to the day's summed quantity. Trades of
                   // 60000 and 50000 in one ISIN on one day total 110000 and are flagged. 60000 on
                   // each of two days is not flagged, and neither is a total of exactly 100000.
                   lcQuery.AppendLine("    and cltransactions.ntotalquantity > 100000                                                ");


            }
                // Flags days on which a client's total traded value exceeds five times the
                // nincomefrom bound derived from the client's naicode and ncustomerproductno. Four
                // WITH blocks feed the final select: parameter flags, per-ISIN-per-day closing
                // rates, each client's bounds, and each client's daily value.
                if (lcTranoption == "FIU_2367")
                {
                    lcQuery.AppendLine("  with clparameter as                                                                      ");
                    lcQuery.AppendLine("   (select tblcdslparameter.nfirmnumber,                                                        ");
                    lcQuery.AppendLine("           nvl(tblcdslparameter.cgetfacevalue, 'Y') as cgetfacevalue,                           ");
                    lcQuery.AppendLine("           nvl(tblcdslparameter.cgetlastclrate, 'Y') as cgetlastclrate,                         ");
                    lcQuery.AppendLine("           trunc(tblcdslparameter.dlastclosingdate) as dlastclosingdate,                        ");
                    lcQuery.AppendLine("           tblcdslparameter.nhighvalue                                                          ");
                    lcQuery.AppendLine("      from tblcdslparameter                                                                     ");
                    lcQuery.AppendLine("     where tblcdslparameter.nfirmnumber in                                                      ");
                    lcQuery.AppendLine("           (select min(nfirmnumber) from tblcdslparameter)),                                    ");

                    lcQuery.AppendLine("  tblclosingrate as                                                                         ");
                    lcQuery.AppendLine("   (select distinct tblcdsltrnhistorynew.nfirmnumber,                                       ");
                    lcQuery.AppendLine("                    tblcdsltrnhistorynew.cisincode,                                         ");
                    lcQuery.AppendLine("                    tblcdslisin.cisinshortname,                                             ");
                    lcQuery.AppendLine("                    tblcdsltrnhistorynew.dtransactiondate,                                  ");
                    lcQuery.AppendLine("                    dpcdsl.newclosingrate(tblcdsltrnhistorynew.cisincode, tblcdsltrnhistorynew.dtransactiondate, clparameter.cgetfacevalue, clparameter.cgetlastclrate) ");
                    lcQuery.AppendLine("                    .getrate() as nclosingrate                                              ");
                    lcQuery.AppendLine("      from tblcdsltrnhistorynew, clparameter, tblcdslisin                                   ");
                    lcQuery.AppendFormat("     where tblcdsltrnhistorynew.nfirmnumber = {0} ", lnFirmnumber);
                    lcQuery.AppendFormat("       and tblcdsltrnhistorynew.dtransactiondate >= to_date('{0}','dd/mm/yyyy')  ", ldFromdate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat("       and tblcdsltrnhistorynew.dtransactiondate <=  to_date('{0}','dd/mm/yyyy')  ", ldTodate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendLine("       and tblcdsltrnhistorynew.cincludetransaction = 'Y'                                   ");
                    lcQuery.AppendLine("       and tblcdsltrnhistorynew.ntransactiontype in (2, 3)                                  ");
                    lcQuery.AppendLine("       and tblcdsltrnhistorynew.cisincode = tblcdslisin.cisincode                           ");
                    lcQuery.AppendLine("     order by tblcdsltrnhistorynew.cisincode),                                              ");

                    // clincomerange gives each of the firm's tblcdslcldetails rows the bounds for
                    // its naicode and ncustomerproductno pair. The join is outer, so every client
                    // keeps a row even without bounds.
                    lcQuery.AppendLine("  clincomerange as                                                                          ");
                    lcQuery.AppendLine("   (select tblcdslcldetails.nfirmnumber,                                                    ");
                    lcQuery.AppendLine("           tblcdslcldetails.cclientboid,                                                    ");
                    lcQuery.AppendLine("           clincomecode.naicode,                                                            ");
                    lcQuery.AppendLine("           clincomecode.ncustomerproductno,                                                 ");
                    lcQuery.AppendLine("           clincomecode.nincomefrom,                                                        ");
                    lcQuery.AppendLine("           clincomecode.nincometo                                                           ");
                    lcQuery.AppendLine("      from tblcdslcldetails,                                                                ");
                    // Two CASE expressions on naicode turn each lookup row into bounds. Code 1
                    // gives 0 to 100000, 6 gives 100001 to 500000, 7 gives 500001 to 1000000 and 8
                    // gives 1000001 to 2500000. Code 9 gives 2500001 to 999999999, 10 gives
                    // 2500001 to 10000000 and 11 gives 10000001 to 990000000. Any other code that
                    // passes the NOT IN filter gets null bounds, because neither CASE has an ELSE.
                    lcQuery.AppendLine("           (select distinct tblcdslailookup.naicode,                                        ");
                    lcQuery.AppendLine("                            tblcdslailookup.ncustomerproductno,                             ");
                    lcQuery.AppendLine("                            case naicode                                                    ");
                    lcQuery.AppendLine("                              when 1 then                                                   ");
                    lcQuery.AppendLine("                               0                                                            ");
                    lcQuery.AppendLine("                              when 6 then                                                   ");
                    lcQuery.AppendLine("                               100001                                                       ");
                    lcQuery.AppendLine("                              when 7 then                                                   ");
                    lcQuery.AppendLine("                               500001                                                       ");
                    lcQuery.AppendLine("                              when 8 then                                                   ");
                    lcQuery.AppendLine("                               1000001                                                      ");
                    lcQuery.AppendLine("                              when 9 then                                                   ");
                    lcQuery.AppendLine("                               2500001                                                      ");
                    lcQuery.AppendLine("                              when 10 then                                                  ");
                    lcQuery.AppendLine("                               2500001                                                      ");
                    lcQuery.AppendLine("                              when 11 then                                                  ");
                    lcQuery.AppendLine("                               10000001                                                     ");
                    lcQuery.AppendLine("                            end nincomefrom,                                                ");
                    lcQuery.AppendLine("                            case naicode                                                    ");
                    lcQuery.AppendLine("                              when 1 then                                                   ");
                    lcQuery.AppendLine("                               100000                                                       ");
                    lcQuery.AppendLine("                              when 6 then                                                   ");
                    lcQuery.AppendLine("                               500000                                                       ");
                    lcQuery.AppendLine("                              when 7 then                                                   ");
                    lcQuery.AppendLine("                               1000000                                                      ");
                    lcQuery.AppendLine("                              when 8 then                                                   ");
                    lcQuery.AppendLine("                               2500000                                                      ");
                    lcQuery.AppendLine("                              when 9 then                                                   ");
                    lcQuery.AppendLine("                               999999999                                                    ");
                    lcQuery.AppendLine("                              when 10 then                                                  ");
                    lcQuery.AppendLine("                               10000000                                                     ");
                    lcQuery.AppendLine("                              when 11 then                                                  ");
                    lcQuery.AppendLine("                               990000000                                                    ");
                    lcQuery.AppendLine("                            end nincometo                                                   ");
                    lcQuery.AppendLine("              from tblcdslailookup                                                          ");
                    // Codes 0, 2, 3, 4 and 5 never reach the bounds table. Clients with those
                    // codes still get a clincomerange row, but with null bounds. The final test
                    // against nincomefrom is then unknown, which drops them.
                    lcQuery.AppendLine("             where tblcdslailookup.naicode not in (0, 2, 3, 4, 5)                           ");
                    lcQuery.AppendLine("             order by ncustomerproductno, naicode) clincomecode                             ");
                    lcQuery.AppendFormat("     where tblcdslcldetails.nfirmnumber = {0} ", lnFirmnumber);
                    lcQuery.AppendLine("       and tblcdslcldetails.naicode = clincomecode.naicode(+)                               ");
                    lcQuery.AppendLine("       and tblcdslcldetails.ncustomerproductno =                                            ");
                    lcQuery.AppendLine("           clincomecode.ncustomerproductno(+)                                               ");
                    lcQuery.AppendLine("    ),                                                                                      ");

                    lcQuery.AppendLine("  cldetails as                                                                              ");
                    lcQuery.AppendLine("   (select tblcdsltrnhistorynew.nfirmnumber,                                                ");
                    lcQuery.AppendLine("           tblcdsltrnhistorynew.cclientboid,                                                ");
                    lcQuery.AppendLine("           tblcdslclmast.cclientname,                                                       ");
                    lcQuery.AppendLine("           tblcdsltrnhistorynew.dtransactiondate,                                           ");
                    // ninstvalue is the day's sum of quantity times closing rate over all the
                    // client's included type 2 and 3 trades, grouped per client and date. The
                    // transaction-code restriction in the final select does not apply here, so it
                    // decides which days appear, not how they are valued.
                    lcQuery.AppendLine("           sum(tblcdsltrnhistorynew.nquantity * tblclosingrate.nclosingrate) as ninstvalue  ");
                    lcQuery.AppendLine("      from tblcdsltrnhistorynew, tblcdslclmast, tblclosingrate                              ");
                    lcQuery.AppendFormat("     where tblcdsltrnhistorynew.nfirmnumber = {0} ", lnFirmnumber);
                    lcQuery.AppendFormat("       and tblcdsltrnhistorynew.dtransactiondate >=  to_date('{0}','dd/mm/yyyy')  ", ldFromdate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat("       and tblcdsltrnhistorynew.dtransactiondate <=    to_date('{0}','dd/mm/yyyy')  ", ldTodate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendLine("       and tblcdsltrnhistorynew.nfirmnumber = tblcdslclmast.nfirmnumber                     ");
                    lcQuery.AppendLine("       and tblcdsltrnhistorynew.cclientboid = tblcdslclmast.cclientboid                     ");
                    lcQuery.AppendLine("       and tblcdsltrnhistorynew.cisincode = tblclosingrate.cisincode                        ");
                    lcQuery.AppendLine("       and tblcdsltrnhistorynew.dtransactiondate =                                          ");
                    lcQuery.AppendLine("           tblclosingrate.dtransactiondate                                                  ");
                    lcQuery.AppendLine("       and tblcdsltrnhistorynew.cincludetransaction = 'Y'                                   ");
                    lcQuery.AppendLine("       and tblcdsltrnhistorynew.ntransactiontype in (2, 3)                                  ");
                    lcQuery.AppendLine("     group by tblcdsltrnhistorynew.nfirmnumber,                                             ");
                    lcQuery.AppendLine("              tblcdsltrnhistorynew.cclientboid,                                             ");
                    lcQuery.AppendLine("              tblcdslclmast.cclientname,                                                    ");
                    lcQuery.AppendLine("              tblcdsltrnhistorynew.dtransactiondate                                         ");
                    lcQuery.AppendLine("     order by tblcdsltrnhistorynew.nfirmnumber,                                             ");
                    lcQuery.AppendLine("              tblcdsltrnhistorynew.cclientboid,                                             ");
                    lcQuery.AppendLine("              tblcdsltrnhistorynew.dtransactiondate)                                        ");

                    // distinct folds the per-trade output of the join into one row per client and
                    // day, because every selected column comes from the per-day or per-client
                    // blocks.
                    lcQuery.AppendLine("  select distinct tblcdsltrnhistorynew.cclientboid,                                         ");
                    lcQuery.AppendLine("                  cldetails.cclientname,                                                    ");
                    lcQuery.AppendLine("                  cldetails.dtransactiondate,                                               ");
                    lcQuery.AppendLine("                  cldetails.ninstvalue,                                                     ");
                    lcQuery.AppendLine("                  clincomerange.naicode,                                                    ");
                    lcQuery.AppendLine("                  clincomerange.naicode,                                                    ");
                    lcQuery.AppendLine("                  clincomerange.ncustomerproductno,                                         ");
                    lcQuery.AppendLine("                  clincomerange.nincomefrom,                                                ");
                    lcQuery.AppendLine("                  clincomerange.nincometo                                                   ");
                    lcQuery.AppendLine("    from tblcdsltrnhistorynew, cldetails, clparameter, clincomerange                        ");
                    lcQuery.AppendFormat("   where tblcdsltrnhistorynew.nfirmnumber = {0} ", lnFirmnumber);
                    lcQuery.AppendFormat("     and tblcdsltrnhistorynew.dtransactiondate >=   to_date('{0}','dd/mm/yyyy')  ", ldFromdate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat("     and tblcdsltrnhistorynew.dtransactiondate <=   to_date('{0}','dd/mm/yyyy')  ", ldTodate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendLine("     and tblcdsltrnhistorynew.cincludetransaction = 'Y'                                     ");
                    lcQuery.AppendLine("     and tblcdsltrnhistorynew.nfirmnumber = cldetails.nfirmnumber                           ");
                    lcQuery.AppendLine("     and tblcdsltrnhistorynew.cclientboid = cldetails.cclientboid                           ");
                    lcQuery.AppendLine("     and tblcdsltrnhistorynew.dtransactiondate = cldetails.dtransactiondate                 ");
                    lcQuery.AppendLine("     and tblcdsltrnhistorynew.nfirmnumber = clparameter.nfirmnumber(+)                      ");
                    lcQuery.AppendLine("     and tblcdsltrnhistorynew.nfirmnumber = clincomerange.nfirmnumber                       ");
                    lcQuery.AppendLine("     and tblcdsltrnhistorynew.cclientboid = clincomerange.cclientboid                       ");
                    lcQuery.AppendLine("     and tblcdsltrnhistorynew.ntransactiontype in (2, 3)                                    ");
                // This SQL line is an Oracle comment running to its line break, so it adds no
                // condition. It must stay an AppendLine: without the newline, the comment would
                // swallow the next clause.
                lcQuery.AppendLine("        --   and tblcdsltrnhistorynew.cclientboid='1234567800000001'                        ");
                    // A day is reported only if at least one of the client's type 2 or 3 trades
                    // that day carries transaction code 2277 or 2246.
                    lcQuery.AppendLine("     and tblcdsltrnhistorynew.ntransactioncode in (2277, 2246)                              ");
                    // Example: naicode 6 gives nincomefrom 100001, so the threshold is 500005. A
                    // day valued 600000 is flagged and one valued exactly 500005 is not. naicode 1
                    // has nincomefrom 0, so any day with a positive value is flagged.
                    lcQuery.AppendLine("     and cldetails.ninstvalue > clincomerange.nincomefrom * 5                               ");
                    lcQuery.AppendLine("   order by tblcdsltrnhistorynew.cclientboid, cldetails.dtransactiondate                    ");
                }
               // Flags days on which a client's total value of included type 2 and 3 trades with
               // nreasonfortrade 1, 2 or 16 exceeds a fixed 2500000, and reports one row per
               // client and day. It repeats the parameter and rate blocks of the other branches
               // with the reason filter added. No bounds table and no lnperiod are used.
               if (lcTranoption == "FIU_2371")
                {
                    lcQuery.AppendLine("                 with clparameter as                                                       ");
                    lcQuery.AppendLine("  (select tblcdslparameter.nfirmnumber,                                                        ");
                    lcQuery.AppendLine("          nvl(tblcdslparameter.cgetfacevalue, 'Y') as cgetfacevalue,                           ");
                    lcQuery.AppendLine("          nvl(tblcdslparameter.cgetlastclrate, 'Y') as cgetlastclrate,                         ");
                    lcQuery.AppendLine("          trunc(tblcdslparameter.dlastclosingdate) as dlastclosingdate,                        ");
                    lcQuery.AppendLine("          tblcdslparameter.nhighvalue                                                          ");
                    lcQuery.AppendLine("     from tblcdslparameter                                                                     ");
                    lcQuery.AppendLine("    where tblcdslparameter.nfirmnumber in                                                      ");
                    lcQuery.AppendLine("          (select min(nfirmnumber) from tblcdslparameter)),                                    ");
                    lcQuery.AppendLine(" tblclosingrate as                                                                         ");
                    lcQuery.AppendLine("  (select distinct tblcdsltrnhistorynew.nfirmnumber,                                       ");
                    lcQuery.AppendLine("                   tblcdsltrnhistorynew.cisincode,                                         ");
                    lcQuery.AppendLine("                   tblcdslisin.cisinshortname,                                             ");
                    lcQuery.AppendLine("                   tblcdsltrnhistorynew.dtransactiondate,                                  ");
                    lcQuery.AppendLine("                   dpcdsl.newclosingrate(tblcdsltrnhistorynew.cisincode, tblcdsltrnhistorynew.dtransactiondate, clparameter.cgetfacevalue, clparameter.cgetlastclrate) ");
                    lcQuery.AppendLine("                   .getrate() as nclosingrate                                              ");
                    lcQuery.AppendLine("     from tblcdsltrnhistorynew, clparameter, tblcdslisin                                   ");
                    lcQuery.AppendFormat("    where tblcdsltrnhistorynew.nfirmnumber = {0} ", lnFirmnumber);
                    lcQuery.AppendFormat("      and tblcdsltrnhistorynew.dtransactiondate >=    to_date('{0}','dd/mm/yyyy')  ", ldFromdate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat("      and tblcdsltrnhistorynew.dtransactiondate <=   to_date('{0}','dd/mm/yyyy')  ", ldTodate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.cincludetransaction = 'Y'                                   ");
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.ntransactiontype in (2, 3)                                  ");
                    // The reason filter appears in the rate block, the daily-sum block and the
                    // final select. Trades with any other reason therefore get no rate, add
                    // nothing to the daily sum and cannot qualify a day. Removing the filter from
                    // only one level makes those three sets disagree.
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.nreasonfortrade in (1, 2, 16)                               ");
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.cisincode = tblcdslisin.cisincode                           ");
                    lcQuery.AppendLine("    order by tblcdsltrnhistorynew.cisincode),                                              ");

                    lcQuery.AppendLine(" cldetails as                                                                              ");
                    lcQuery.AppendLine("  (select tblcdsltrnhistorynew.nfirmnumber,                                                ");
                    lcQuery.AppendLine("          tblcdsltrnhistorynew.cclientboid,                                                ");
                    lcQuery.AppendLine("          tblcdslclmast.cclientname,                                                       ");
                    lcQuery.AppendLine("          tblcdsltrnhistorynew.dtransactiondate,                                           ");
                    lcQuery.AppendLine("          SUM(tblcdsltrnhistorynew.nquantity * tblclosingrate.nclosingrate) as ninstvalue  ");
                    lcQuery.AppendLine("     from tblcdsltrnhistorynew, tblcdslclmast, tblclosingrate                              ");
                    lcQuery.AppendFormat("    where tblcdsltrnhistorynew.nfirmnumber = {0} ", lnFirmnumber);
                    lcQuery.AppendFormat("      and tblcdsltrnhistorynew.dtransactiondate >= to_date('{0}','dd/mm/yyyy')  ", ldFromdate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat("      and tblcdsltrnhistorynew.dtransactiondate <=  to_date('{0}','dd/mm/yyyy')  ", ldTodate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.nfirmnumber = tblcdslclmast.nfirmnumber                     ");
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.cclientboid = tblcdslclmast.cclientboid                     ");
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.cisincode = tblclosingrate.cisincode                        ");
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.dtransactiondate =                                          ");
                    lcQuery.AppendLine("          tblclosingrate.dtransactiondate                                                  ");
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.cincludetransaction = 'Y'                                   ");
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.ntransactiontype in (2, 3)                                  ");
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.nreasonfortrade in (1, 2, 16)                               ");
                    lcQuery.AppendLine("    group by tblcdsltrnhistorynew.nfirmnumber,                                             ");
                    lcQuery.AppendLine("             tblcdsltrnhistorynew.cclientboid,                                             ");
                    lcQuery.AppendLine("             tblcdslclmast.cclientname,                                                    ");
                    lcQuery.AppendLine("             tblcdsltrnhistorynew.dtransactiondate                                         ");
                    lcQuery.AppendLine("    order by tblcdsltrnhistorynew.nfirmnumber,                                             ");
                    lcQuery.AppendLine("             tblcdsltrnhistorynew.cclientboid,                                             ");
                    lcQuery.AppendLine("             tblcdsltrnhistorynew.dtransactiondate)                                        ");
                    lcQuery.AppendLine(" select distinct tblcdsltrnhistorynew.cclientboid,                                         ");
                    lcQuery.AppendLine("                 cldetails.cclientname,                                                    ");
                    lcQuery.AppendLine("                 cldetails.dtransactiondate,                                               ");
                    lcQuery.AppendLine("                 cldetails.ninstvalue                                                      ");
                    lcQuery.AppendLine("   from tblcdsltrnhistorynew, cldetails, clparameter                                       ");
                    lcQuery.AppendFormat("  where tblcdsltrnhistorynew.nfirmnumber = {0} ", lnFirmnumber);
                    lcQuery.AppendFormat("    and tblcdsltrnhistorynew.dtransactiondate >=  to_date('{0}','dd/mm/yyyy')  ", ldFromdate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat("    and tblcdsltrnhistorynew.dtransactiondate <=   to_date('{0}','dd/mm/yyyy')  ", ldTodate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.cincludetransaction = 'Y'                                     ");
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.nfirmnumber = cldetails.nfirmnumber                           ");
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.cclientboid = cldetails.cclientboid                           ");
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.dtransactiondate = cldetails.dtransactiondate                 ");
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.nfirmnumber = clparameter.nfirmnumber(+)                      ");
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.ntransactiontype in (2, 3)                                    ");
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.nreasonfortrade in (1, 2, 16)                                 ");
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.ntransactioncode in (2277, 2246)                              ");
                    // Example: trades worth 1500000 and 1200000 by one client on one day sum to
                    // 2700000 and are flagged, provided at least one carries code 2277 or 2246. A
                    // day totalling exactly 2500000 is not flagged.
                    lcQuery.AppendLine("    and cldetails.ninstvalue > 2500000                                                     ");
                    lcQuery.AppendLine("  order by tblcdsltrnhistorynew.cclientboid, cldetails.dtransactiondate                    ");

                }

                // Same trade-level shape as FIU_2373, but limited to transaction codes 2277 and
                // 2246 and with an extra nbase column. A trade is returned when either its
                // closing-rate value or its consideration, scaled by lnperiod percent, is below
                // the other.
                if (lcTranoption == "FIU_2324")
                {

                    lcQuery.AppendLine("   with clparameter as                                                                           ");
                    lcQuery.AppendLine("  (select tblcdslparameter.nfirmnumber,                                                                              ");
                    lcQuery.AppendLine("          nvl(tblcdslparameter.cgetfacevalue, 'Y') as cgetfacevalue,                                                 ");
                    lcQuery.AppendLine("          nvl(tblcdslparameter.cgetlastclrate, 'Y') as cgetlastclrate,                                               ");
                    lcQuery.AppendLine("          trunc(tblcdslparameter.dlastclosingdate) as dlastclosingdate,                                              ");
                    lcQuery.AppendLine("          tblcdslparameter.nhighvalue                                                                                ");
                    lcQuery.AppendLine("     from tblcdslparameter                                                                                           ");
                    lcQuery.AppendLine("    where tblcdslparameter.nfirmnumber in                                                                            ");
                    lcQuery.AppendLine("          (select min(nfirmnumber) from tblcdslparameter)),                                                          ");
                    lcQuery.AppendLine(" tblclosingrate as                                                                                               ");
                    lcQuery.AppendLine("  (select distinct tblcdsltrnhistorynew.nfirmnumber,                                                             ");
                    lcQuery.AppendLine("                   tblcdsltrnhistorynew.cisincode,                                                               ");
                    lcQuery.AppendLine("                   tblcdslisin.cisinshortname,                                                                   ");
                    lcQuery.AppendLine("                   tblcdsltrnhistorynew.dtransactiondate,                                                        ");
                    lcQuery.AppendLine("                   dpcdsl.newclosingrate(tblcdsltrnhistorynew.cisincode, tblcdsltrnhistorynew.dtransactiondate, clparameter.cgetfacevalue, clparameter.cgetlastclrate) ");
                    lcQuery.AppendLine("                   .getrate() as nclosingrate                                                                    ");
                    lcQuery.AppendLine("     from tblcdsltrnhistorynew, clparameter, tblcdslisin                                                         ");
                    lcQuery.AppendFormat("    where tblcdsltrnhistorynew.nfirmnumber = {0} ", lnFirmnumber);
                    lcQuery.AppendFormat("      and tblcdsltrnhistorynew.dtransactiondate >= to_date('{0}','dd/mm/yyyy')  ", ldFromdate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat("      and tblcdsltrnhistorynew.dtransactiondate <=  to_date('{0}','dd/mm/yyyy')  ", ldTodate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.cincludetransaction = 'Y'                                                         ");
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.ntransactiontype in (2, 3)                                                        ");
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.cisincode = tblcdslisin.cisincode                                                 ");
                    lcQuery.AppendLine("    order by tblcdsltrnhistorynew.cisincode),                                                                    ");

                    lcQuery.AppendLine(" cldetails as                                                                                                    ");
                    lcQuery.AppendLine("  (select distinct tblcdsltrnhistorynew.nfirmnumber,                                                             ");
                    lcQuery.AppendLine("                   tblcdsltrnhistorynew.cclientboid,                                                             ");
                    lcQuery.AppendLine("                   tblcdslclmast.cclientname,                                                                    ");
                    lcQuery.AppendLine("                   tblcdsltrnhistorynew.dtransactiondate                                                         ");
                    lcQuery.AppendLine("     from tblcdsltrnhistorynew, tblcdslclmast                                                                    ");
                    lcQuery.AppendFormat("    where tblcdsltrnhistorynew.nfirmnumber = {0} ", lnFirmnumber);
                    lcQuery.AppendFormat("      and tblcdsltrnhistorynew.dtransactiondate >= to_date('{0}','dd/mm/yyyy')  ", ldFromdate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat("      and tblcdsltrnhistorynew.dtransactiondate <=   to_date('{0}','dd/mm/yyyy')  ", ldTodate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.nfirmnumber = tblcdslclmast.nfirmnumber                                           ");
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.cclientboid = tblcdslclmast.cclientboid                                           ");
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.cincludetransaction = 'Y'                                                         ");
                    lcQuery.AppendLine("      and tblcdsltrnhistorynew.ntransactiontype in (2, 3)                                                        ");
                    lcQuery.AppendLine("    order by tblcdsltrnhistorynew.cclientboid)                                                                   ");

                    lcQuery.AppendLine(" select tblcdsltrnhistorynew.cclientboid,                                                                        ");
                    lcQuery.AppendLine("        cldetails.cclientname,                                                                                   ");
                    lcQuery.AppendLine("        tblcdsltrnhistorynew.cisincode,                                                                          ");
                    lcQuery.AppendLine("        tblclosingrate.cisinshortname,                                                                           ");
                    lcQuery.AppendLine("        tblcdsltrnhistorynew.nquantity,                                                                          ");
                    lcQuery.AppendLine("        tblcdsltrnhistorynew.nquantity * tblclosingrate.nclosingrate as ntranvalue,                              ");
                    lcQuery.AppendLine("        cldetails.dtransactiondate,                                                                              ");
                    lcQuery.AppendLine("        tblcdsltrnhistoryothers.nconsiderationamt,                                                               ");
                    lcQuery.AppendLine("        tblcdsltrnhistoryothers.dinstpaymentdate,                                                                ");
                    lcQuery.AppendLine("        tblcdsltrnhistoryothers.ninstpaymentmode,                                                                ");
                    lcQuery.AppendLine("        tblcdsltrnhistoryothers.cinstpaymentbankac,                                                              ");
                    lcQuery.AppendLine("        tblcdsltrnhistoryothers.cinstpaymentbankbranch,                                                          ");
                    lcQuery.AppendLine("        tblcdsltrnhistoryothers.cinstpaymentchequenumber,                                                        ");
                    lcQuery.AppendLine("        tblcdslinstpaymentmode.cinstpaymentdesc,                                                                 ");
                    // nbase equals the left side of the first comparison below: the trade value
                    // times lnperiod/100. With lnperiod 150 and a value of 80000 it is 120000,
                    // shown beside the consideration it was compared with.
                    lcQuery.AppendLine("        (tblcdsltrnhistorynew.nquantity *                                                                        ");
                    lcQuery.AppendFormat("        (tblclosingrate.nclosingrate * ({0} / 100))) as nbase   ", lnperiod);
                    lcQuery.AppendLine("   from tblcdsltrnhistorynew,                                                                                    ");
                    lcQuery.AppendLine("        cldetails,                                                                                               ");
                    lcQuery.AppendLine("        tblclosingrate,                                                                                          ");
                    lcQuery.AppendLine("        tblcdsltrnhistoryothers,                                                                                 ");
                    lcQuery.AppendLine("        tblcdslinstpaymentmode,                                                                                  ");
                    lcQuery.AppendLine("        clparameter                                                                                              ");
                    lcQuery.AppendFormat("  where tblcdsltrnhistorynew.nfirmnumber = {0} ", lnFirmnumber);
                    lcQuery.AppendFormat("    and tblcdsltrnhistorynew.dtransactiondate >=  to_date('{0}','dd/mm/yyyy')  ", ldFromdate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat("    and tblcdsltrnhistorynew.dtransactiondate <=  to_date('{0}','dd/mm/yyyy')  ", ldTodate.ToString("dd/MM/yyyy"));
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.cincludetransaction = 'Y'                                                           ");
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.cisincode = tblclosingrate.cisincode                                                ");
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.dtransactiondate =                                                                  ");
                    lcQuery.AppendLine("        tblclosingrate.dtransactiondate                                                                          ");
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.nfirmnumber = cldetails.nfirmnumber                                                 ");
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.cclientboid = cldetails.cclientboid                                                 ");
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.dtransactiondate = cldetails.dtransactiondate                                       ");
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.nfirmnumber =                                                                       ");
                    lcQuery.AppendLine("        tblcdsltrnhistoryothers.nfirmnumber(+)                                                                   ");
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.cclientboid =                                                                       ");
                    lcQuery.AppendLine("        tblcdsltrnhistoryothers.cclientboid(+)                                                                   ");
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.cisincode =                                                                         ");
                    lcQuery.AppendLine("        tblcdsltrnhistoryothers.cisincode(+)                                                                     ");
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.dtransactiondate =                                                                  ");
                    lcQuery.AppendLine("        tblcdsltrnhistoryothers.dtransactiondate(+)                                                              ");
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.ncdsltransactionno =                                                                ");
                    lcQuery.AppendLine("        tblcdsltrnhistoryothers.ncdsltransactionno(+)                                                            ");
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.ncdsltradeno =                                                                      ");
                    lcQuery.AppendLine("        tblcdsltrnhistoryothers.ncdsltradeno(+)                                                                  ");
                    lcQuery.AppendLine("    and tblcdsltrnhistoryothers.ninstpaymentmode =                                                               ");
                    lcQuery.AppendLine("        tblcdslinstpaymentmode.ninstpaymentmode(+)                                                               ");
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.nfirmnumber = clparameter.nfirmnumber(+)                                            ");
                    lcQuery.AppendLine("    and tblcdsltrnhistorynew.ntransactioncode in (2277, 2246)                                                    ");
                    // At lnperiod 100, equal amounts pass neither test and any difference flags
                    // the trade. Below 100, equal positive amounts are flagged too, because p
                    // times x is less than x. Example at 80: value 100000 and consideration 70000
                    // give 80000 < 70000, false, and 56000 < 100000, true, so the trade is listed.
                    // A missing tblcdsltrnhistoryothers row leaves the consideration null, and the
                    // trade drops out.
                    lcQuery.AppendLine("    and ((tblcdsltrnhistorynew.nquantity *                                                                       ");
                    lcQuery.AppendFormat("        (tblclosingrate.nclosingrate * ({0}/ 100)) < ",lnperiod );
                    lcQuery.AppendLine("        tblcdsltrnhistoryothers.nconsiderationamt) or                                                            ");
                    lcQuery.AppendFormat("        tblcdsltrnhistoryothers.nconsiderationamt * ({0} / 100) <                                                ", lnperiod);
                    lcQuery.AppendLine("        (tblcdsltrnhistorynew.nquantity *                                                                        ");
                    lcQuery.AppendLine("        tblclosingrate.nclosingrate))  ");

                }

                // The message is set to "OK" before the query runs; if ExecuteDataTable throws,
                // the catch overwrites it. With lbReturnError, the exact SQL sent follows on a new
                // line, which lets a caller inspect it.
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + System.Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {

                // On failure the message holds the stack trace, plus the query when lbReturnError
                // is set. The bare throw then rethrows with the original stack kept, so the caller
                // gets both the exception and the filled ref message.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// Lists TBLCDSLTRNHISTORYFIU rows in the inclusive date range, with client, branch,
        /// family, ISIN, naicode, occupation, category, age and address columns. Optional filters
        /// narrow the rows by branch, group and family-code range, and for a branch login by the
        /// branches the user may see. The query has no ORDER BY.
        /// </summary>
        public DataTable GetDataForFiudata(long lnFirmNumber, DateTime vFROMDATE, DateTime vTODATE, string vBRANCHCODE, string vGROUPCODE, string vFROMFAMILYCODE, string vTOFAMILYCODE, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = null;
            string lcBranchCodeClMast = string.Empty;
            string lcQryClMast = string.Empty;
            string lcQryTrnWhere = string.Empty;
            // lcQuery is created before the try, so the catch can always append its text to the
            // message.
            lcQuery = new StringBuilder();
            try
            {
                // Each optional filter is skipped when its value is null, empty or only spaces.
                // Every appended clause starts with And, so lcQryTrnWhere can follow the last
                // fixed condition directly. EscapeSqlLiteral doubles any quotes in the values so
                // they stay inside the string literal.
                if (!string.IsNullOrWhiteSpace(vBRANCHCODE))
                {
                    lcQryTrnWhere += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeSqlLiteral(vBRANCHCODE));
                }

                if (!string.IsNullOrWhiteSpace(vGROUPCODE))
                {
                    lcQryTrnWhere += string.Format(" And TBLCDSLCLMAST.CGROUPCODE = '{0}' ", EscapeSqlLiteral(vGROUPCODE));
                }

                // The family range applies only when both bounds are given; with only one, no
                // family filter is added. The single & evaluates both tests but gives the same
                // result as &&. Bounds compare as strings, so 'B' to 'D' takes 'B', 'C1' and 'D'
                // but not 'D1'.
                if (!string.IsNullOrWhiteSpace(vFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vTOFAMILYCODE))
                {
                    lcQryTrnWhere += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeSqlLiteral(vFROMFAMILYCODE));
                    lcQryTrnWhere += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeSqlLiteral(vTOFAMILYCODE));
                }
                // A branch login limits clients to the branch codes listed for this user, firm and
                // financial year in tblCdslInetuser. These are united with the user's
                // TBLCDSLIESUBBRANCH rows that have Callowdplogin 'Y'. The first string opens the
                // IN list's parenthesis and the second closes it, so the two appends must stay
                // together and in this order.
                if (vIsBranchlogin)
                {
                    lcQryTrnWhere += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), lnFirmNumber, EscapeSqlLiteral(vUsername));
                    lcQryTrnWhere += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlLiteral(vUsername));
                }



                // The select draws columns from ten tables joined in WHERE. Columns written
                // without a table prefix, such as dtransactiondate and cfilename, must exist in
                // only one of those tables, or Oracle rejects the query as ambiguous.
                lcQuery.AppendFormat("  select   TBLCDSLTRNHISTORYFIU.nfirmnumber, dtransactiondate, cfilename, TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname, "); 
                lcQuery.AppendFormat(" TBLCDSLCLMAST.cbranchcode,tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cfamilycode,TBLCDSLFAMILY.cfamilyname,TBLCDSLCLMAST.cgroupcode,   ");
                lcQuery.AppendFormat(" TBLCDSLISIN.cisincode,TBLCDSLISIN.cisinshortname, "); 
                lcQuery.AppendFormat("  nquantity,cdrcr, nrate, ntranvalue, ccdsldesc, cdisrefno, ctrantype, ");
                lcQuery.AppendFormat(" TBLCDSLCLMAST.cldclientcode,TBLCDSLCLDETAILS.citpannumber,TBLCDSLCLDETAILS.NAICODE,TBLCDSLAILOOKUP.CAIDESCRIPTION, ");
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.ncustomeroccupation,TBLCDSLCUSTOCCUPATION.ccustomeroccupationtype,TBLCDSLCLFLAGDETAILS.ccategory,TBLCDSLCATEGORY.ccategorydesc, ");
                // nAgeNow is whole years from birth to sysdate. For someone whose 35th birthday is
                // tomorrow, months_between is just under 420, trunc gives 419, and 419/12 floors
                // to 34. A null date of birth gives a null age.
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.ddateofbirth,floor(trunc(months_between(sysdate, TBLCDSLCLDETAILS.ddateofbirth)) / 12) as nAgeNow,TBLCDSLCLDETAILS.cclientaddress1, ");
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress2,TBLCDSLCLDETAILS.cclientaddress3,TBLCDSLCLDETAILS.cclientcity,TBLCDSLCLDETAILS.cclientstate,TBLCDSLCLDETAILS.cclientcountry,TBLCDSLCLDETAILS.cclientpincode ");
                lcQuery.AppendFormat(" from TBLCDSLTRNHISTORYFIU,TBLCDSLCLMAST,TBLCDSLISIN,tblcdslbrmast, TBLCDSLFAMILY, TBLCDSLAILOOKUP,TBLCDSLCUSTOCCUPATION, ");
                lcQuery.AppendFormat(" TBLCDSLCATEGORY,TBLCDSLCLFLAGDETAILS,TBLCDSLCLDETAILS ");
                lcQuery.AppendFormat("  where TBLCDSLTRNHISTORYFIU.nfirmnumber={0} ", lnFirmNumber);
              


                lcQuery.AppendFormat("  and TBLCDSLTRNHISTORYFIU.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                lcQuery.AppendFormat("  and TBLCDSLTRNHISTORYFIU.cclientboid=TBLCDSLCLMAST.cclientboid ");
                lcQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber=tblcdslbrmast.nfirmnumber  ");
                lcQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode=tblcdslbrmast.cbranchcode  ");
                // TBLCDSLFAMILY is matched on firm, family code and branch code, so a client whose
                // family is recorded under another branch drops out. tblcdslbrmast, TBLCDSLISIN
                // and TBLCDSLCLFLAGDETAILS are also inner joins. The AI lookup, occupation,
                // category and client details joins are outer, so those rows stay with null
                // columns.
                lcQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLFAMILY.nfirmnumber  ");
                lcQuery.AppendFormat("  and TBLCDSLCLMAST.cfamilycode=TBLCDSLFAMILY.cfamilycode  ");
                lcQuery.AppendFormat("  and TBLCDSLCLMAST.cbranchcode=TBLCDSLFAMILY.cbranchcode  ");
                lcQuery.AppendFormat("  and TBLCDSLTRNHISTORYFIU.cisincode=TBLCDSLISIN.cisincode       ");
                lcQuery.AppendFormat("  and TBLCDSLCLDETAILS.NAICODE = TBLCDSLAILOOKUP.NAICODE(+) ");
                lcQuery.AppendFormat("  and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLAILOOKUP.ncustomerproductno(+) ");
                lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.ncustomeroccupation = TBLCDSLCUSTOCCUPATION.ncustomeroccupation(+) ");
                lcQuery.AppendFormat(" and TBLCDSLCLFLAGDETAILS.ccategory = TBLCDSLCATEGORY.ccategory(+) ");
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber(+) ");
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid(+)  ");
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLFLAGDETAILS.nfirmnumber ");
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLFLAGDETAILS.cclientboid ");

                // The date bounds come last among the fixed conditions, so the optional filters,
                // each starting with And, can follow them. AppendLine puts those filters on a new
                // line.
                lcQuery.AppendFormat("  and TBLCDSLTRNHISTORYFIU.dtransactiondate >= to_date('{0}', 'dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat("  and TBLCDSLTRNHISTORYFIU.dtransactiondate <= to_date('{0}', 'dd/mm/yyyy')", vTODATE.ToString("dd/MM/yyyy"));

                if (!string.IsNullOrWhiteSpace(lcQryTrnWhere))
                {
                    lcQuery.AppendLine(lcQryTrnWhere);
                }

                // With lbReturnError, the query text follows "OK" with no separator between them.
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + lcQuery.ToString();
                }
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {

                // Failures do not propagate. The message receives the stack trace and the query
                // text whatever lbReturnError says, and null is returned, so callers must check
                // for null rather than catch.
                lcErrorMessage = ex.StackTrace.ToString() + " " + lcQuery.ToString();
                return null;
            }
        }

        /// <summary>
        /// Lists TBLCDSLBILLSUMMARY bills dated in the range whose namcchg exceeds vTranamt, with
        /// client name, citpannumber, status and sub-status. It splits each bill's charge into the
        /// part matched by fee transactions (naddamc) and the rest. The inner query builds the
        /// rows, and the outer select, aliased a, does the subtraction.
        /// </summary>
        public DataTable GeneratedAMCReport(long lnFirmNumber, DateTime vFROMDATE, DateTime vTODATE, double vTranamt, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = null;
            string lcBranchCodeClMast = string.Empty;
            string lcQryClMast = string.Empty;
            string lcQryTrnWhere = string.Empty;
            lcQuery = new StringBuilder();
            try
            {
                // The outer select reports namcchg minus naddamc as namcchg and keeps naddamc
                // beside it. A bill of 500 with a matched fee row of 200 shows 300 and 200. A bill
                // with no match shows 500 and 0, because naddamc defaults to 0 through nvl.
                lcQuery.AppendFormat(" select a.nfirmnumber, a.cclientboid, a.cclientname, a.dbilldate, a.cbillnumber, a.namcchg-a.naddamc as namcchg,a.naddamc,a.citpannumber, a.ccuststatus, a.ccustsubstastus from( ");
                lcQuery.AppendFormat(" select TBLCDSLBILLSUMMARY.nfirmnumber,TBLCDSLBILLSUMMARY.cclientboid,TBLCDSLCLMAST.cclientname,  ");
                lcQuery.AppendFormat(" TBLCDSLBILLSUMMARY.dbilldate,TBLCDSLBILLSUMMARY.cbillnumber,TBLCDSLBILLSUMMARY.namcchg,nvl(temp.namcchg,0) as naddamc,  ");
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.citpannumber, TBLCDSLCUSTSTATUS.ccustomerstatus as ccuststatus,TBLCDSLCUSTSUBSTATUS.ccustomerstatus as ccustsubstastus  ");
                lcQuery.AppendFormat(" from TBLCDSLCUSTPRODUCT,TBLCDSLCUSTSTATUS,TBLCDSLCUSTSUBSTATUS,TBLCDSLBILLSUMMARY,TBLCDSLCLMAST,TBLCDSLCLDETAILS   ");
                // temp picks the firm's transaction-history rows with ntransactiontype -10 and
                // nfeescode 2, each with a charge and its bill number. The outer join below
                // attaches them to bills by firm, client and bill number. Each matching temp row
                // yields its own output row, so a bill with two such rows appears twice.
                lcQuery.AppendFormat(" , (select TBLCDSLTRNHISTORYNEW.nfirmnumber,TBLCDSLTRNHISTORYNEW.cclientboid, ");
                // The charge is nmanualrate when that is positive. When nmanualrate is null, zero
                // or negative, the charge falls back to nrateapplied.
                lcQuery.AppendFormat(" (case when nvl(TBLCDSLTRNHISTORYNEW.nmanualrate,0) >0 then TBLCDSLTRNHISTORYNEW.nmanualrate else  TBLCDSLTRNHISTORYNEW.nrateapplied end ) as namcchg,  ");
                lcQuery.AppendFormat(" TBLCDSLTRNHISTORYNEW.nbillnumber from TBLCDSLTRNHISTORYNEW where  ");
                lcQuery.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfirmnumber = {0}  ", lnFirmNumber);
                // The exists keeps only fee rows whose bill lies in the date range with a positive
                // namcchg, matched on firm, client and bill number. cbillnumber is converted with
                // to_number to compare with the numeric nbillnumber.
                lcQuery.AppendFormat(" and exists ( select 'x' from  TBLCDSLBILLSUMMARY where  ");
                lcQuery.AppendFormat(" TBLCDSLBILLSUMMARY.dbilldate>=to_date('{0}','dd/mm/yyyy')  ", vFROMDATE.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat(" and TBLCDSLBILLSUMMARY.dbilldate<=to_date('{0}','dd/mm/yyyy') ", vTODATE.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat(" and TBLCDSLBILLSUMMARY.namcchg > 0  ");
                lcQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLBILLSUMMARY.nfirmnumber                      ");
                lcQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid =TBLCDSLBILLSUMMARY.cclientboid                     ");
                lcQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nbillnumber=to_number(TBLCDSLBILLSUMMARY.cbillnumber)           ");
                lcQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.ntransactiontype=-10 and TBLCDSLTRNHISTORYNEW.nfeescode=2 )    ");
                // Repeats the type and fee-code test in temp's own WHERE, after the exists has
                // closed, then closes the temp derived table.
                lcQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.ntransactiontype=-10 and TBLCDSLTRNHISTORYNEW.nfeescode=2 ) temp    ");
                lcQuery.AppendFormat(" where TBLCDSLBILLSUMMARY.nfirmnumber={0}  ", lnFirmNumber);
                lcQuery.AppendFormat(" and TBLCDSLBILLSUMMARY.nFirmnumber = TBLCDSLCLMAST.nFirmnumber   ");
                lcQuery.AppendFormat(" And TBLCDSLBILLSUMMARY.cClientboid = TBLCDSLCLMAST.cClientboid   ");
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.nFirmnumber = TBLCDSLCLDETAILS.nFirmnumber      ");
                lcQuery.AppendFormat(" And TBLCDSLCLMAST.cClientboid = TBLCDSLCLDETAILS.cClientboid      ");
                // Status, sub-status and product are outer joins, so a client with no match keeps
                // its bill with null descriptions. Sub-status matches on status code, sub-status
                // code and product number together.
                lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+)      ");
                lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode(+)   ");
                lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode(+)       ");
                lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerproductno=TBLCDSLCUSTSUBSTATUS.ncustomerproductno(+)       ");
                lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno(+)       ");
                lcQuery.AppendFormat(" and TBLCDSLBILLSUMMARY.dbilldate>=to_date('{0}','dd/mm/yyyy')  ", vFROMDATE.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat(" and TBLCDSLBILLSUMMARY.dbilldate<=to_date('{0}','dd/mm/yyyy') ", vTODATE.ToString("dd/MM/yyyy"));
                // vTranamt is a strict lower bound on the bill's full charge before the
                // subtraction. With vTranamt 0, every bill with a positive charge qualifies; a
                // bill exactly equal to vTranamt never does.
                lcQuery.AppendFormat(" and TBLCDSLBILLSUMMARY.namcchg>{0}            ", vTranamt);
                // The branch restriction is appended straight into the inner query rather than
                // through a filter string. It must come before the final append, which closes the
                // inner query with )a.
                if (vIsBranchlogin)
                {
                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), lnFirmNumber, EscapeSqlLiteral(vUsername));
                    lcQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlLiteral(vUsername));
                }
                // These outer joins attach temp to each bill. to_number on the bill-summary side
                // makes the key numeric so it can match temp.nbillnumber.
                lcQuery.AppendFormat(" and TBLCDSLBILLSUMMARY.nfirmnumber=temp.nfirmnumber(+) ");
                lcQuery.AppendFormat(" and TBLCDSLBILLSUMMARY.cclientboid =temp.cclientboid(+)             ");
                lcQuery.AppendFormat(" and to_number(TBLCDSLBILLSUMMARY.cbillnumber)=temp.nbillnumber(+) )a ");

                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + lcQuery.ToString();
                }
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {

                lcErrorMessage = ex.StackTrace.ToString() + " " + lcQuery.ToString();
                return null;
            }
        }

        /// <summary>
        /// Reports credit and debit quantities per client and trade date, their value at the day's
        /// closing rate, and client profile columns. When vTranamt is positive, only rows whose
        /// value exceeds it are kept. A WITH block aggregates trades per client, date and ISIN, and
        /// the final select regroups them per client, date and rate.
        /// </summary>
        public DataTable GetDataForIncomeTransaction(long lnFirmNumber, DateTime vFROMDATE, DateTime vTODATE, string vBRANCHCODE, string vGROUPCODE, string vFROMFAMILYCODE, string vTOFAMILYCODE, int vSORTORDER, double vTranamt, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = null;
            string lcBranchCodeClMast = string.Empty;
            string lcQryClMast = string.Empty;
            string lcQryTrnWhere = string.Empty;
            lcQuery = new StringBuilder();
            try
            {
                #region New Code
                // These filters match those of GetDataForFiudata, but they go into tbltran's
                // WHERE. Trades of clients outside the filters are therefore dropped before any
                // aggregation.
                if (!string.IsNullOrWhiteSpace(vBRANCHCODE))
                {
                    lcQryTrnWhere += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeSqlLiteral(vBRANCHCODE));
                }

                if (!string.IsNullOrWhiteSpace(vGROUPCODE))
                {
                    lcQryTrnWhere += string.Format(" And TBLCDSLCLMAST.CGROUPCODE = '{0}' ", EscapeSqlLiteral(vGROUPCODE));
                }

                if (!string.IsNullOrWhiteSpace(vFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vTOFAMILYCODE))
                {
                    lcQryTrnWhere += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeSqlLiteral(vFROMFAMILYCODE));
                    lcQryTrnWhere += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeSqlLiteral(vTOFAMILYCODE));
                }
                if (vIsBranchlogin)
                {
                    lcQryTrnWhere += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), lnFirmNumber, EscapeSqlLiteral(vUsername));
                    lcQryTrnWhere += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlLiteral(vUsername));
                }
                // tbltran sums, per firm, client, date and ISIN, the quantities of rows marked
                // cdrcr 'C' into ncreditqty and 'D' into ndebitqty, each CASE counting 0 for the
                // other side. It also attaches that ISIN's rate for the date.
                lcQuery.AppendFormat(" with tbltran as (select TBLCDSLTRNHISTORYNEW.nfirmnumber,TBLCDSLTRNHISTORYNEW.cclientboid,TBLCDSLTRNHISTORYNEW.dtransactiondate,TBLCDSLTRNHISTORYNEW.cisincode,  ");
                lcQuery.AppendFormat(" sum(case when TBLCDSLTRNHISTORYNEW.cdrcr='C' then TBLCDSLTRNHISTORYNEW.nquantity else 0 end) as ncreditqty,  ");
                lcQuery.AppendFormat(" sum(case when TBLCDSLTRNHISTORYNEW.cdrcr='D' then TBLCDSLTRNHISTORYNEW.nquantity else 0 end) as ndebitqty,   ");
                // Here the date reaches dpcdsl.closingrate as dd/mm/yyyy text from to_char. Both
                // flags are fixed at 'Y' rather than read from tblcdslparameter.
                lcQuery.AppendFormat(" dpcdsl.closingrate(TBLCDSLTRNHISTORYNEW.cisincode,to_char(TBLCDSLTRNHISTORYNEW.dtransactiondate,'dd/mm/yyyy'),'Y','Y').getrate() as nrate   ");
                lcQuery.AppendFormat(" from TBLCDSLTRNHISTORYNEW,TBLCDSLCLMAST where TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber  ");
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0}                                                             ", lnFirmNumber);
                lcQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid                                    ");
                lcQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >= to_date('{0}','dd/mm/yyyy')               ", vFROMDATE.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate <= to_date('{0}','dd/mm/yyyy')               ", vTODATE.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y'                                              ");
                // An included row counts when ntransactiontype is zero or more, or when it is -1
                // with ncdsltransactionno zero or more. Every other negative type is left out.
                lcQuery.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.ntransactiontype>=0 or (TBLCDSLTRNHISTORYNEW.ntransactiontype=-1 and ncdsltransactionno>=0))                   ");
                // The client filter has to land before the GROUP BY appended next, because it
                // belongs to tbltran's WHERE clause.
                if (!string.IsNullOrWhiteSpace(lcQryTrnWhere))
                {
                    lcQuery.AppendLine(lcQryTrnWhere);
                }
                lcQuery.AppendFormat(" group by TBLCDSLTRNHISTORYNEW.nfirmnumber,TBLCDSLTRNHISTORYNEW.cclientboid,TBLCDSLTRNHISTORYNEW.dtransactiondate,TBLCDSLTRNHISTORYNEW.cisincode  ");
                lcQuery.AppendFormat(" )                                                                                                                                ");

                // The final select joins tbltran back to client master, flag details and client
                // details, outer-joins category, AI lookup and occupation, and groups per client
                // and trade date.
                lcQuery.AppendFormat(" select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.Cbranchcode,TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.cfamilycode,tbltran.dtransactiondate,TBLCDSLAILOOKUP.CAIDESCRIPTION,TBLCDSLCATEGORY.ccategorydesc,     ");
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress1,TBLCDSLCLDETAILS.cclientaddress2,TBLCDSLCLDETAILS.cclientaddress3,TBLCDSLCLDETAILS.cclientcity,  ");
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cclientstate,TBLCDSLCLDETAILS.cclientcountry,TBLCDSLCLDETAILS.cclientpincode,TBLCDSLCLDETAILS.cclienttelephoneno, ");
                lcQuery.AppendFormat(" TBLCDSLCUSTOCCUPATION.ccustomeroccupationtype, ");
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.ddateofbirth,floor(trunc(months_between(sysdate,TBLCDSLCLDETAILS.ddateofbirth))/12) as nAgeNow, ");
                lcQuery.AppendFormat(" sum(tbltran.ncreditqty) as ncreditqty,                                                                                           ");
                // nval is nvl(rate,0) times credits plus debits, a gross figure that adds both
                // sides. Example: on one day a client receives 100 units of one ISIN and delivers
                // 40 of another, both rated 50. That gives one row with ncreditqty 100, ndebitqty
                // 40 and nval 7000. A null rate gives nval 0.
                lcQuery.AppendFormat(" sum(tbltran.ndebitqty) as ndebitqty,nvl(tbltran.nrate,0)*(sum(tbltran.ncreditqty)+sum(tbltran.ndebitqty)) as nval                ");
                lcQuery.AppendFormat(" from TBLCDSLCLFLAGDETAILS,TBLCDSLCATEGORY,TBLCDSLCLMAST,tbltran,TBLCDSLAILOOKUP,TBLCDSLCLDETAILS ,TBLCDSLCUSTOCCUPATION          ");
                lcQuery.AppendFormat(" where TBLCDSLCLFLAGDETAILS.ccategory=TBLCDSLCATEGORY.ccategory(+)     ");
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLFLAGDETAILS.nfirmnumber        ");
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLFLAGDETAILS.cclientboid        ");
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber            ");
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid            ");
                lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.NAICODE= TBLCDSLAILOOKUP.NAICODE(+)    ");
                lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLAILOOKUP.ncustomerproductno(+) ");
                lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.NCUSTOMEROCCUPATION=TBLCDSLCUSTOCCUPATION.NCUSTOMEROCCUPATION(+) ");
                lcQuery.AppendFormat(" and tbltran.nfirmnumber=TBLCDSLCLMAST.nfirmnumber                 ");
                lcQuery.AppendFormat(" and tbltran.cclientboid=TBLCDSLCLMAST.cclientboid                 ");


                lcQuery.AppendFormat(" group by                                                      ");
                // tbltran.nrate is a GROUP BY key, so a client's trades on one date split into one
                // row per distinct rate. With rates 50 and 20, the example above gives two rows,
                // each valuing only the quantities traded at its rate.
                lcQuery.AppendFormat(" TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.Cbranchcode,TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.cfamilycode,tbltran.dtransactiondate,TBLCDSLCATEGORY.ccategorydesc,tbltran.nrate,TBLCDSLAILOOKUP.CAIDESCRIPTION, ");
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cclientaddress1,TBLCDSLCLDETAILS.cclientaddress2,TBLCDSLCLDETAILS.cclientaddress3,TBLCDSLCLDETAILS.cclientcity, ");
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cclientstate,TBLCDSLCLDETAILS.cclientcountry,TBLCDSLCLDETAILS.cclientpincode,TBLCDSLCLDETAILS.cclienttelephoneno, ");
                lcQuery.AppendFormat(" TBLCDSLCUSTOCCUPATION.ccustomeroccupationtype, ");
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.ddateofbirth ");
                // The HAVING repeats the nval expression because a select alias cannot be used
                // there. When vTranamt is zero or negative, no value filter is added at all.
                if (vTranamt > 0)
                {
                    lcQuery.AppendFormat(" having nvl(tbltran.nrate,0)*(sum(tbltran.ncreditqty)+sum(tbltran.ndebitqty)) > {0} ", vTranamt);
                }
                lcQuery.AppendFormat(" order by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,tbltran.dtransactiondate ");
                #endregion

                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + lcQuery.ToString();
                }
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString() + " " + lcQuery.ToString();
                return null;
            }
        }

        /// <summary>
        /// Reports client holding values in one of two ways. When vBsdaselect is false, it reads
        /// the stored value for one date. When vBsdaselect is true, it recomputes values from
        /// holdings over a date range, for accounts flagged Cbsdaaccount 'Y'. Both modes share the
        /// branch, group, family and branch-login filters built first.
        /// </summary>
        public DataTable GetDataForBSDAHolding(long lnFirmNumber, DateTime vFROMDATE, DateTime vTODATE,double vValueGreater,bool vBsdaselect,string vBRANCHCODE, string vGROUPCODE, string vFROMFAMILYCODE, string vTOFAMILYCODE, int vSORTORDER, double vTranamt, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = null;      
            string lcBranchCodeClMast = string.Empty;
            string lcQryClMast = string.Empty;
            string lcQryTrnWhere = string.Empty;
            lcQuery = new StringBuilder();
            try
            {
                #region New Code
                // The filters follow GetDataForFiudata's rules and are reused in whichever mode
                // runs. In both modes TBLCDSLCLMAST is joined before they are appended.
                if (!string.IsNullOrWhiteSpace(vBRANCHCODE))
                {
                    lcQryTrnWhere += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeSqlLiteral(vBRANCHCODE));
                }

                if (!string.IsNullOrWhiteSpace(vGROUPCODE))
                {
                    lcQryTrnWhere += string.Format(" And TBLCDSLCLMAST.CGROUPCODE = '{0}' ", EscapeSqlLiteral(vGROUPCODE));
                }

                if (!string.IsNullOrWhiteSpace(vFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vTOFAMILYCODE))
                {
                    lcQryTrnWhere += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeSqlLiteral(vFROMFAMILYCODE));
                    lcQryTrnWhere += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeSqlLiteral(vTOFAMILYCODE));
                }
                if (vIsBranchlogin)
                {
                    lcQryTrnWhere += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), lnFirmNumber, EscapeSqlLiteral(vUsername));
                    lcQryTrnWhere += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlLiteral(vUsername));
                }
                #endregion
                // In this mode only vFROMDATE is read among the dates, and vValueGreater plays no
                // part.
                if (!vBsdaselect)
                {
                    #region New Code

                    lcQuery.AppendFormat("   select TBLCDSLCLHOLDINGVALUE.nfirmnumber, TBLCDSLCLHOLDINGVALUE.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.cldclientcode, TBLCDSLCLHOLDINGVALUE.dholdingdate, ");
                    // ntotal adds the two stored values with nvl on each, so a missing value
                    // counts as 0. Values 800 and null give NVAL 800, NDEBTHOLDING null and ntotal
                    // 800.
                    lcQuery.AppendFormat("         nvl(TBLCDSLCLHOLDINGVALUE.NHOLDINGVALUE,0) as NVAL,TBLCDSLCLHOLDINGVALUE.NHOLDINGVALUENDEBT as NDEBTHOLDING,nvl(TBLCDSLCLHOLDINGVALUE.NHOLDINGVALUE ,0)+ nvl(TBLCDSLCLHOLDINGVALUE.NHOLDINGVALUENDEBT,0) as ntotal      ");
                    lcQuery.AppendFormat("     from TBLCDSLCLHOLDINGVALUE ,TBLCDSLPARAMETER,TBLCDSLCLMAST    ");
                    lcQuery.AppendFormat("    where TBLCDSLCLHOLDINGVALUE.nfirmnumber = {0} ", lnFirmNumber);
                    // The join to TBLCDSLPARAMETER selects no columns, but it requires the firm to
                    // have a parameter row, and each extra row for the firm would repeat every
                    // client row.
                    lcQuery.AppendFormat("      and TBLCDSLCLHOLDINGVALUE.nfirmnumber = TBLCDSLPARAMETER.nfirmnumber   ");
                    lcQuery.AppendFormat("      and TBLCDSLCLHOLDINGVALUE.nfirmnumber = TBLCDSLCLMAST.nfirmnumber   ");
                    lcQuery.AppendFormat("      and TBLCDSLCLHOLDINGVALUE.cclientboid = TBLCDSLCLMAST.cclientboid   ");
                    // The holding date must equal vFROMDATE at midnight exactly. Only holdings
                    // stored for that day with no time part are returned.
                    lcQuery.AppendFormat("      and TBLCDSLCLHOLDINGVALUE.dholdingdate = to_date('{0}','dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy"));

                    if (!string.IsNullOrWhiteSpace(lcQryTrnWhere))
                    {
                        lcQuery.AppendLine(lcQryTrnWhere);
                    }
                    // vSORTORDER 0 sorts by client name, then cclientboid; any other value sorts
                    // by cclientboid, then name. The ORDER BY follows the filters, so the filter
                    // string must be appended first.
                    if (vSORTORDER == 0)
                        lcQuery.AppendFormat(" order by TBLCDSLCLMAST.cclientname ,TBLCDSLCLHOLDINGVALUE.cclientboid  ");
                    else
                        lcQuery.AppendFormat(" order by TBLCDSLCLHOLDINGVALUE.cclientboid,TBLCDSLCLMAST.cclientname  ");
                    #endregion
                }
                else
                {
                    #region Report based on boholding table
                    // getlastrate reads the two rate flags from this firm's own parameter row,
                    // without the nvl defaults that the FIU_ branches apply.
                    lcQuery.AppendFormat("  with getlastrate as ");
                    lcQuery.AppendFormat("  (select TBLCDSLPARAMETER.cgetfacevalue, TBLCDSLPARAMETER.cgetlastclrate, TBLCDSLPARAMETER.nfirmnumber ");
                    lcQuery.AppendFormat("     from TBLCDSLPARAMETER ");
                    lcQuery.AppendFormat("     where TBLCDSLPARAMETER.nfirmnumber ={0} ), ", lnFirmNumber);
                    lcQuery.AppendFormat(" holdingdates as ");
                    // holdingdates lists each client and date in the inclusive range that has a
                    // TBLCDSLCLHOLDINGDATESNEW row and a flag-details row with Cbsdaaccount 'Y'.
                    // Only those client-date pairs get a recomputed value.
                    lcQuery.AppendFormat(" (select distinct TBLCDSLCLHOLDINGDATESNEW.nfirmnumber, TBLCDSLCLHOLDINGDATESNEW.dholdingdate, ");
                    lcQuery.AppendFormat("  TBLCDSLCLHOLDINGDATESNEW.cclientboid ");
                    lcQuery.AppendFormat("     from TBLCDSLCLHOLDINGDATESNEW, TBLCDSLCLFLAGDETAILS ");
                    lcQuery.AppendFormat("    where TBLCDSLCLHOLDINGDATESNEW.nfirmnumber = {0} ", lnFirmNumber);
                    lcQuery.AppendFormat("      and TBLCDSLCLHOLDINGDATESNEW.dholdingdate >= to_date('{0}','dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat("      and TBLCDSLCLHOLDINGDATESNEW.dholdingdate <= to_date('{0}','dd/mm/yyyy') ", vTODATE.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat("      and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber = TBLCDSLCLFLAGDETAILS.nfirmnumber ");
                    lcQuery.AppendFormat("      and TBLCDSLCLHOLDINGDATESNEW.cclientboid = TBLCDSLCLFLAGDETAILS.cclientboid ");
                    lcQuery.AppendFormat("      AND TBLCDSLCLFLAGDETAILS.Cbsdaaccount='Y' ");
                    lcQuery.AppendFormat("    order by TBLCDSLCLHOLDINGDATESNEW.nfirmnumber, TBLCDSLCLHOLDINGDATESNEW.cclientboid, ");
                    lcQuery.AppendFormat("             TBLCDSLCLHOLDINGDATESNEW.dholdingdate) ");
                    lcQuery.AppendFormat(" select x.nfirmnumber, x.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.cldclientcode, x.dholdingdate, x.ntotalvalue as nval ");
                    lcQuery.AppendFormat("   from (select TBLCDSLBOHOLDINGNEW.nfirmnumber, TBLCDSLBOHOLDINGNEW.cclientboid, holdingdates.dholdingdate, ");
                    // ntotalvalue sums, per client and date, each ISIN's nholdingtype 1 quantity
                    // times the closing rate for that ISIN and date. A null quantity counts as 0,
                    // and a null rate leaves that ISIN out of the sum. Example: 100 units at 20
                    // plus 50 units at 10 give 2500.
                    lcQuery.AppendFormat("                 sum(nvl(TBLCDSLBOHOLDINGNEW.nholdingqty, 0) * dpcdsl.closingrate(TBLCDSLBOHOLDINGNEW.cisincode, holdingdates.dholdingdate, getlastrate.cgetfacevalue, getlastrate.cgetlastclrate) ");
                    lcQuery.AppendFormat("                      .getrate()) as ntotalvalue ");
                    lcQuery.AppendFormat("            from TBLCDSLBOHOLDINGNEW, holdingdates, getlastrate  ");
                    lcQuery.AppendFormat("           where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", lnFirmNumber);
                    lcQuery.AppendFormat("             and TBLCDSLBOHOLDINGNEW.nfirmnumber = holdingdates.nfirmnumber ");
                    lcQuery.AppendFormat("             and TBLCDSLBOHOLDINGNEW.nholdingtype = 1 ");
                    lcQuery.AppendFormat("             and TBLCDSLBOHOLDINGNEW.dholdingdate = holdingdates.dholdingdate ");
                    lcQuery.AppendFormat("             and TBLCDSLBOHOLDINGNEW.cclientboid = holdingdates.cclientboid ");
                    lcQuery.AppendFormat("             and TBLCDSLBOHOLDINGNEW.nfirmnumber = getlastrate.nfirmnumber ");
                    lcQuery.AppendFormat("           group by TBLCDSLBOHOLDINGNEW.nfirmnumber, TBLCDSLBOHOLDINGNEW.cclientboid, holdingdates.dholdingdate) x,TBLCDSLCLMAST  ");
                    // Only totals strictly above vValueGreater are kept: with 2000, the 2500
                    // example passes and exactly 2000 would not. This mode has no ORDER BY, so
                    // vSORTORDER does not apply and row order is whatever Oracle returns.
                    lcQuery.AppendFormat("  where x.ntotalvalue > {0} ", vValueGreater);
                    lcQuery.AppendFormat("             and x.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    lcQuery.AppendFormat("             and x.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    if (!string.IsNullOrWhiteSpace(lcQryTrnWhere))
                    {
                        lcQuery.AppendLine(lcQryTrnWhere);
                    }
                    #endregion
                }
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + lcQuery.ToString();
                }
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {

                lcErrorMessage = ex.StackTrace.ToString() + " " + lcQuery.ToString();
                return null;
            }
        }

        /// <summary>
        /// Doubles every single quote so the value stays one literal between quotes: ab'c becomes
        /// ab''c. null comes back as null, which string.Format writes as empty text, giving ''. It
        /// is applied only to values placed inside quotes; numbers and dates here are inlined
        /// without it.
        /// </summary>
        private static string EscapeSqlLiteral(string lcValue)
        {
            return lcValue == null ? null : lcValue.Replace("'", "''");
        }
        #endregion

       #region Convert_Query_Into_Thread
        //runs each query on its own thread and waits until every query thread has finished
        private System.Data.DataSet loDataSet = new System.Data.DataSet();
        /// <summary>
        /// Starts one thread per list entry before waiting on any of them, so all the queries run
        /// at once.
        /// </summary>
        private void ExecuteQueryUsingThread(List<lcQueryList> lcList)
        {
           
            List<System.Threading.Thread> loThreads = new List<System.Threading.Thread>();
            foreach (lcQueryList item in lcList)
            {
                // Copying the fields into locals declared inside the loop gives each lambda its
                // own query and table name, so a thread that starts late still reads its own
                // entry.
                string lcNewQuery = item.lcQuery;
                string TableName = item.lcTableName;

                // Each thread calls ExecuteQuery with lbReturnError false, so the query text is
                // never added to the error text built there.
                System.Threading.Thread InsertData = new System.Threading.Thread(() => ExecuteQuery(lcNewQuery,false, TableName));
                InsertData.Start();
                loThreads.Add(InsertData);
            }
            // Joining each thread in turn means the method returns only after the last one has
            // finished, whatever order they end in.
            foreach (System.Threading.Thread loThread in loThreads)
            {
                loThread.Join();
            }
        }
        /// <summary>
        /// Runs one query, names its table and adds it to loDataSet. lcErrorMessage is local and is
        /// built in the catch just before the exception is rethrown, so that text never reaches a
        /// caller.
        /// </summary>
        private void ExecuteQuery(string lcQuery, bool lbReturnError, string lcTableName = null)
        {
            string lcErrorMessage = "";
            try
            {
                DataTable loDataTable_Local = ExecuteDataTable(lcQuery.ToString());
                loDataTable_Local.TableName = lcTableName;
                // Writes to a DataSet from several threads need synchronising, so the lock
                // serialises the additions. A table name already present in the set makes
                // Tables.Add throw.
                lock (loDataSet)
                {
                    loDataSet.Tables.Add(loDataTable_Local);
                }
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                throw;
            }
        }
        /// <summary>
        /// Pairs a query with the name its result table takes in loDataSet.
        /// </summary>
        private struct lcQueryList
        {
            public string lcQuery;
            public string lcTableName;
        }
        #endregion
    }
}
