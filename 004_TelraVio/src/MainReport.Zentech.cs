/*
 * Builds Oracle SQL text for two client reports and runs it through ExecuteDataTable, returning
 * the rows as a DataTable. Both report methods filter on firm number and an inclusive
 * account-opening date range. When vIsBranch is true, they also limit rows to the branch codes
 * tied to the operator. Text values go through QuoteSafe before they are placed in the SQL;
 * numbers and dates are formatted straight into the text. Each method reports its outcome through
 * the ref lcErrorMessage and then either returns the table or rethrows.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {

        /// <summary>
        /// Turns null into an empty string and doubles each single quote so the value fits inside a
        /// '...' SQL literal. For example, O'Neil becomes O''Neil, which the database reads back as
        /// O'Neil.
        /// </summary>
        private static string QuoteSafe(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Lists clients of one firm whose accounts opened between vFromdate and vTodate, one row
        /// per client joined to its flag and detail rows, sorted by client name. lcErrorMessage is
        /// "OK" after a successful run, or holds error text if the query fails. When lbReturnError
        /// is true, that error text also includes the SQL. The method rethrows after filling it, so
        /// callers must still catch.
        /// </summary>
        public System.Data.DataTable GetDatazentechI(long vFirmnumber, DateTime vFromdate, DateTime vTodate, bool vIsBranch, string vFinancialyear, string vUsername,
            ref string lcErrorMessage, Boolean lbReturnError = false)
        {

            // Declared outside the try so the catch block can append the partly or fully built SQL
            // to the error message.
            System.Text.StringBuilder laQuery = new System.Text.StringBuilder();

            try
            {


                // These AppendFormat calls have no arguments and no braces, so they append their
                // text unchanged. The tables are joined through WHERE conditions below, not JOIN
                // clauses.
                laQuery.AppendFormat("select  tblcdslclmast.nfirmnumber,");
                laQuery.AppendFormat("tblcdslclmast.cclientboid,tblcdslclmast.cclientname ,tblcdslclflagdetails.crestrictdisissue,tblcdslcldetails.daccountopeningdate, ");
                laQuery.AppendFormat(" TBLCDSLCLMAST.cbranchcode, TBLCDSLCLMAST.cfamilycode ");
                laQuery.AppendFormat(" from  TBLCDSLCLMAST , TBLCDSLCLFLAGDETAILS,tblcdslcldetails ");
                laQuery.AppendFormat(" Where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                // The date is written as day/month/year text and parsed back by to_date with a
                // matching mask. For example, 5 March 2024 is sent as '05/03/2024'. to_date with
                // this mask gives midnight, so the upper bound on the next line is midnight of
                // vTodate.
                laQuery.AppendFormat(" and tblcdslcldetails.daccountopeningdate  >= to_date('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy"));
                laQuery.AppendFormat(" and tblcdslcldetails.daccountopeningdate  <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                // Each detail and flag row is matched to the client on both firm number and client
                // id. A client lacking either row is dropped from the result.
                laQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = tblcdslcldetails.nfirmnumber ");
                laQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = tblcdslcldetails.cclientboid ");
                laQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLFLAGDETAILS.nfirmnumber ");
                laQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLFLAGDETAILS.cclientboid ");

                // Limits clients to branches the operator may see. These are the branches listed
                // for the operator in tblCdslInetuser for the given financial year and firm, plus
                // sub-branches where Callowdplogin is 'Y'.
                if (vIsBranch)
                {
                    // This opens the IN subquery's parenthesis. The next append closes it after
                    // the union, so the two appends must stay together and in this order.
                    laQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}' ",
                            QuoteSafe(vFinancialyear), vFirmnumber, QuoteSafe(vUsername));
                    laQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ",vFirmnumber,QuoteSafe(vUsername));
                }
                // Sorts by the third selected column, cclientname.
                laQuery.AppendFormat(" Order by 3 ");

                // Set before the query runs. If ExecuteDataTable throws, the catch block
                // overwrites it with the error text.
                lcErrorMessage = "OK";
                return this.ExecuteDataTable(laQuery.ToString());
            }
            catch (Exception ex)
            {
                // The stack trace is stored rather than the exception message.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + laQuery.ToString();
                }
                // Rethrows the original exception after lcErrorMessage is filled. Callers get both
                // the message and the exception.
                throw;
            }
        }


        /// <summary>
        /// Lists clients of one firm opened in the date range with holder names, address, PAN,
        /// bank, group and contact details, plus any cheque-book rows, sorted by client id. It uses
        /// a UNION of two SELECTs. The first returns one row per matching tblcdslclientchq row. The
        /// second returns clients with no such row, using placeholder book values. Error reporting
        /// and rethrow work as in GetDatazentechI.
        /// </summary>
        public System.Data.DataTable GetDatazentechII(long vFirmnumber, DateTime vFromdate, DateTime vTodate, bool vIsBranch, string vFinancialyear, string vUsername,
            ref string lcErrorMessage, Boolean lbReturnError = false)
        {

            System.Text.StringBuilder laQuery = new System.Text.StringBuilder();

            try
            {

                laQuery.AppendFormat("  select tblcdslclmast.nfirmnumber,                       ");
                laQuery.AppendFormat("  tblcdslclmast.cclientboid,                              ");
                laQuery.AppendFormat("  tblcdslclmast.cclientname,                              ");
                // Builds a holder's full name by trimming each part and joining them with single
                // spaces. In Oracle a null part concatenates as empty, so a missing middle name
                // leaves two spaces, for example "RAVI  KUMAR". The same pattern builds cthname
                // from the cth columns.
                laQuery.AppendFormat("  trim(tblcdslcuststholder.cshfirstname) || ' ' ||        ");
                laQuery.AppendFormat("  trim(tblcdslcuststholder.cshmiddlename) || ' ' ||       ");
                laQuery.AppendFormat("  trim(tblcdslcuststholder.cshlastname) as cshname,       ");
                laQuery.AppendFormat("  trim(tblcdslcuststholder.cthfirstname) || ' ' ||        ");
                laQuery.AppendFormat("  trim(tblcdslcuststholder.cthmiddlename) || ' ' ||       ");
                laQuery.AppendFormat("  trim(tblcdslcuststholder.cthlastname) as cthname,       ");
                laQuery.AppendFormat("  tblcdslclflagdetails.crestrictdisissue,                 ");
                laQuery.AppendFormat("  tblcdslcldetails.daccountopeningdate,                   ");
                laQuery.AppendFormat("  TBLCDSLCLMAST.Cclientstatus,                            ");         
                laQuery.AppendFormat("  tblcdslcldetails.cclientaddress1,                       ");
                laQuery.AppendFormat("  tblcdslcldetails.cclientaddress2,                       ");
                laQuery.AppendFormat("  tblcdslcldetails.cclientaddress3,                       ");
                laQuery.AppendFormat("  tblcdslcldetails.cclientcity,                           ");
                laQuery.AppendFormat("  tblcdslcldetails.cclientstate,                          ");
                laQuery.AppendFormat("  tblcdslcldetails.cclientpincode,                        ");
                laQuery.AppendFormat("  tblcdslclientchq.cdisbooktype,                          ");
                laQuery.AppendFormat("  tblcdslclientchq.nbooknumber,                           ");
                laQuery.AppendFormat("  tblcdslclientchq.dissuedon,                             ");
                laQuery.AppendFormat("  tblcdslclientchq.nstartchequeno,                        ");
                // Derives the last cheque number from the start number and the count. For example,
                // start 1001 with 10 cheques gives 1001 + 10 - 1 = 1010.
                laQuery.AppendFormat("  tblcdslclientchq.nstartchequeno + tblcdslclientchq.ntotalcheques - 1 as nendchequeno, ");
                laQuery.AppendFormat("  tblcdslclientchq.ntotalcheques,                         ");
                laQuery.AppendFormat("  tblcdslcldetails.citpannumber,                          ");
                laQuery.AppendFormat("  tblcdslclmast.Cldclientcode ,                           ");
                laQuery.AppendFormat("  tblcdslbank.cdpbankname,                                ");
                laQuery.AppendFormat("  tblcdslcldetails.cdividendbankacno,                     ");
                laQuery.AppendFormat("  tblcdslcldetails.cdividendbankcode,                     ");
                laQuery.AppendFormat("  tblcdslcldetails.cdividendbankbranch,                   ");
                laQuery.AppendFormat("  tblcdslgrmast.cgroupname,                               ");
                laQuery.AppendFormat("  tblcdslcldetails.cclienttelephoneno,                    ");
                laQuery.AppendFormat("  tblcdslcldetails.cemailaddress                          ");
                // Inner joins on the cheque, group, flag and holder tables mean this first SELECT
                // returns only clients that have rows in all of them. A client with several
                // cheque-book rows appears once per row.
                laQuery.AppendFormat("  from TBLCDSLCLMAST,                                     ");
                laQuery.AppendFormat("      TBLCDSLCLFLAGDETAILS,                               ");
                laQuery.AppendFormat("      tblcdslcldetails,                                   ");
                laQuery.AppendFormat("      tblcdslcuststholder,                                ");
                laQuery.AppendFormat("      tblcdslbank,                                        ");
                laQuery.AppendFormat("      tblcdslclientchq,                                   ");
                laQuery.AppendFormat("      tblcdslgrmast                                       ");
                laQuery.AppendFormat(" Where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                laQuery.AppendFormat("  and tblcdslcldetails.daccountopeningdate  >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                laQuery.AppendFormat("  and tblcdslcldetails.daccountopeningdate  <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                laQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tblcdslcldetails.nfirmnumber                ");
                laQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = tblcdslcldetails.cclientboid                ");
                laQuery.AppendFormat("  and TBLCDSLCLMAST.Nfirmnumber = tblcdslgrmast.Nfirmnumber                   ");
                laQuery.AppendFormat("  and TBLCDSLCLMAST.Cgroupcode = tblcdslgrmast.cgroupcode                     ");
                laQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tblcdslclientchq.nfirmnumber                ");
                laQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = tblcdslclientchq.cclientboid                ");
                laQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLFLAGDETAILS.nfirmnumber            ");
                laQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLFLAGDETAILS.cclientboid            ");
                laQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = tblcdslcuststholder.nfirmnumber             ");
                laQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = tblcdslcuststholder.cclientboid             ");
                // The (+) marks the bank side as optional in Oracle's outer-join syntax. A client
                // whose dividend bank code and branch match no tblcdslbank row is still returned,
                // with a null cdpbankname.
                laQuery.AppendFormat("  and tblcdslcldetails.cdividendbankcode = tblcdslbank.cdpbankmicrcode(+)     ");
                laQuery.AppendFormat("  and tblcdslcldetails.cdividendbankbranch = tblcdslbank.cdpbranch(+)        ");

                // The branch filter belongs to the first SELECT's WHERE clause. The second SELECT
                // repeats the same filter below, so both halves of the UNION are restricted.
                if (vIsBranch)
                {
                    laQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}' ",
                            QuoteSafe(vFinancialyear), vFirmnumber, QuoteSafe(vUsername));
                    laQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, QuoteSafe(vUsername));
                }
                // UNION matches columns by position, so this second SELECT must list the same
                // columns in the same order as the first. UNION also removes rows that are
                // identical across both halves.
                laQuery.AppendFormat("   union  select tblcdslclmast.nfirmnumber,                                    ");
                laQuery.AppendFormat("   tblcdslclmast.cclientboid,                                                  ");
                laQuery.AppendFormat("   tblcdslclmast.cclientname,                                                  ");
                laQuery.AppendFormat("   trim(tblcdslcuststholder.cshfirstname) || ' ' ||                            ");
                laQuery.AppendFormat("   trim(tblcdslcuststholder.cshmiddlename) || ' ' ||                           ");
                laQuery.AppendFormat("   trim(tblcdslcuststholder.cshlastname) as cshname,                           ");
                laQuery.AppendFormat("   trim(tblcdslcuststholder.cthfirstname) || ' ' ||                            ");
                laQuery.AppendFormat("   trim(tblcdslcuststholder.cthmiddlename) || ' ' ||                           ");
                laQuery.AppendFormat("   trim(tblcdslcuststholder.cthlastname) as cthname,                           ");
                laQuery.AppendFormat("   tblcdslclflagdetails.crestrictdisissue,                                     ");
                laQuery.AppendFormat("   tblcdslcldetails.daccountopeningdate,                                       ");
                laQuery.AppendFormat("   TBLCDSLCLMAST.Cclientstatus,                                                ");
                laQuery.AppendFormat("   tblcdslcldetails.cclientaddress1,                                           ");
                laQuery.AppendFormat("   tblcdslcldetails.cclientaddress2,                                           ");
                laQuery.AppendFormat("   tblcdslcldetails.cclientaddress3,                                           ");
                laQuery.AppendFormat("   tblcdslcldetails.cclientcity,                                               ");
                laQuery.AppendFormat("   tblcdslcldetails.cclientstate,                                              ");
                laQuery.AppendFormat("   tblcdslcldetails.cclientpincode,                                            ");
                // Placeholders fill the cheque-book columns for clients without cheque rows, each
                // at the position of the column it stands in for: a blank book type, zeros for
                // numbers and null for the issue date.
                laQuery.AppendFormat("   ' ' as cdisbooktype,                                                        ");
                laQuery.AppendFormat("   0 as nbooknumber,                                                           ");
                laQuery.AppendFormat("   null as dissuedon,                                                          ");
                laQuery.AppendFormat("   0 as nstartchequeno,                                                        ");
                laQuery.AppendFormat("   0 as nendchequeno,                                                          ");
                laQuery.AppendFormat("   0 as ntotalcheques,                                                        ");
                laQuery.AppendFormat("   tblcdslcldetails.citpannumber,                                              ");
                laQuery.AppendFormat("   tblcdslclmast.Cldclientcode ,                                               ");
                laQuery.AppendFormat("   tblcdslbank.cdpbankname,                                                    ");
                laQuery.AppendFormat("   tblcdslcldetails.cdividendbankacno,                                         ");
                laQuery.AppendFormat("   tblcdslcldetails.cdividendbankcode,                                         ");
                laQuery.AppendFormat("   tblcdslcldetails.cdividendbankbranch,                                       ");
                laQuery.AppendFormat("   tblcdslgrmast.cgroupname,                                                   ");
                laQuery.AppendFormat("   tblcdslcldetails.cclienttelephoneno,                                        ");
                laQuery.AppendFormat("   tblcdslcldetails.cemailaddress                                              ");
                laQuery.AppendFormat("   from TBLCDSLCLMAST,                                                         ");
                laQuery.AppendFormat("       TBLCDSLCLFLAGDETAILS,                                                   ");
                laQuery.AppendFormat("       tblcdslcldetails,                                                       ");
                laQuery.AppendFormat("       tblcdslcuststholder,                                                    ");
                laQuery.AppendFormat("       tblcdslbank,                                                            ");
                // tblcdslclientchq is left out of this FROM list. Cheque rows are only tested for
                // absence in the NOT EXISTS below.
                laQuery.AppendFormat("       tblcdslgrmast                                                           ");
                laQuery.AppendFormat("  Where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                
                laQuery.AppendFormat("   and tblcdslcldetails.daccountopeningdate  >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                laQuery.AppendFormat("   and tblcdslcldetails.daccountopeningdate  <=  to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                laQuery.AppendFormat("   and TBLCDSLCLMAST.nfirmnumber = tblcdslcldetails.nfirmnumber                ");
                laQuery.AppendFormat("   and TBLCDSLCLMAST.cclientboid = tblcdslcldetails.cclientboid                ");
                laQuery.AppendFormat("   and TBLCDSLCLMAST.Nfirmnumber = tblcdslgrmast.Nfirmnumber                   ");
                laQuery.AppendFormat("   and TBLCDSLCLMAST.Cgroupcode = tblcdslgrmast.cgroupcode                     ");
                // This correlated subquery keeps only clients that have no tblcdslclientchq row
                // for their firm number and client id. The extra firm and date conditions inside
                // it repeat, for the same outer detail row, the limits already applied outside.
                laQuery.AppendFormat("   and not exists (select 'x' from tblcdslclientchq where                      ");
                laQuery.AppendFormat("   tblcdslcldetails.nfirmnumber = tblcdslclientchq.nfirmnumber                 ");
                laQuery.AppendFormat("   and tblcdslcldetails.cclientboid = tblcdslclientchq.cclientboid             ");
                laQuery.AppendFormat("   and tblcdslcldetails.nfirmnumber = {0} ", vFirmnumber);
                laQuery.AppendFormat("   and tblcdslcldetails.daccountopeningdate  >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                laQuery.AppendFormat("   and tblcdslcldetails.daccountopeningdate  <=  to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                laQuery.AppendFormat("   ) ");
                laQuery.AppendFormat("   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLFLAGDETAILS.nfirmnumber           ");
                laQuery.AppendFormat("   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLFLAGDETAILS.cclientboid           ");
                laQuery.AppendFormat("   and TBLCDSLCLMAST.nfirmnumber = tblcdslcuststholder.nfirmnumber            ");
                laQuery.AppendFormat("   and TBLCDSLCLMAST.cclientboid = tblcdslcuststholder.cclientboid            ");
                // Same optional bank match as in the first SELECT, so clients without a matching
                // bank row are still listed here.
                laQuery.AppendFormat("   and tblcdslcldetails.cdividendbankcode = tblcdslbank.cdpbankmicrcode(+)    ");
                laQuery.AppendFormat("   and tblcdslcldetails.cdividendbankbranch = tblcdslbank.cdpbranch(+)        ");              
              

                // Applies the same operator branch restriction to the second SELECT. The subquery
                // parenthesis opens in the first append and closes in the second.
                if (vIsBranch)
                {
                    laQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}' ",
                            QuoteSafe(vFinancialyear), vFirmnumber, QuoteSafe(vUsername));
                    laQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, QuoteSafe(vUsername));
                }
                // In a UNION, ORDER BY applies to the combined result and sorts by the second
                // column, cclientboid. A client's cheque-book rows therefore end up next to each
                // other.
                laQuery.AppendFormat(" Order by 2 ");

                // As in GetDatazentechI, "OK" is set before execution and is replaced by the catch
                // block if the query throws.
                lcErrorMessage = "OK";
                return this.ExecuteDataTable(laQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    // Appends the full SQL only when lbReturnError is true. Because this query is
                    // built from both union branches, the text can be long.
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + laQuery.ToString();
                }
                // Rethrows after lcErrorMessage is filled, so callers must handle the exception as
                // well as read the message.
                throw;
            }
        }
        


    }
}
