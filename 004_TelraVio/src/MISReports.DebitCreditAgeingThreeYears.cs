/*
 * Builds and runs two Oracle queries for the MIS reports: one ages each account's net debit
 * balance into six age bands ending at a given date, and the other lists one category of request
 * types. Each method builds its SQL in a StringBuilder and runs it through ExecuteDataTable. Each
 * also reports status through the ref error string, which is "OK" on success and holds the stack
 * trace when a call fails. When lbReturnError is set, the query text is added to that string so a
 * caller can see what was run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace TelraVio
{
    /// <summary>
    /// MIS Reports classes
    /// </summary>
    /// <remarks>Date-October-20-2025</remarks>
    public partial class MISReports : ValidateConnection
    {
        
        /// <summary>
        /// Get all Debit/Credit Balance Aging data by date for 3 year
        /// </summary>
        /// <param name="vFirmnumber">Number of Firm</param>
        /// <param name="vFromdate">Last Date on which Aging to be calculated</param>
        /// <param name="vDebitCreditOption">Choose option of Debit/Credit Balance</param>
        /// <param name="lcErrorMessage">Output parameter for the error message description giving out the error text</param>
        /// <param name="lbReturnError">Optional Argument for the return error from this function in the datatable itself.</param>
        public DataTable GetDataForDebitCreditAgingFOR3year(long vFirmnumber, DateTime vFromdate, string vDebitCreditOption, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Built piece by piece: AppendLine lines end with a newline, while AppendFormat pieces
            // rely on their trailing spaces to keep SQL tokens apart.
            StringBuilder lcSqlStatement = new StringBuilder();
            string lcSqlString = string.Empty;
            string lcErrString = string.Empty;

            try
            {
                // tblMinFayear gives one row holding the smallest financial year among this firm's
                // ledger rows dated within 36 months before vFromdate; if no rows match, Min
                // yields null.
                lcSqlStatement.AppendLine("   With tblMinFayear as ");
                lcSqlStatement.AppendLine(" (Select Min(ledger.cfinancialyear) as cMinFayear ");
                lcSqlStatement.AppendLine("    From tblcdslledger Ledger  ");
                // vFromdate is formatted as day/month/year and read back by to_date with the same
                // mask, so both sides must agree on that pattern.
                lcSqlStatement.AppendFormat("   Where Ledger.nfirmnumber = {0}  and dledgerdate >= add_months(to_date('{1}', 'dd/MM/yyyy'), -36)), ", vFirmnumber, vFromdate.ToString("dd/MM/yyyy"));
               // tblLedger collapses the ledger to one row per account and date, and the
               // MATERIALIZE hint asks Oracle to compute this set once.
               lcSqlStatement.AppendLine(" tblLedger as (Select /*+ MATERIALIZE */ ");
                lcSqlStatement.AppendLine("    ledger.nfirmnumber as nfirmnumber,                                              ");
                lcSqlStatement.AppendLine("    Ledger.caccountcode as caccountcode,                                           ");
                lcSqlStatement.AppendLine("    Ledger.dledgerdate  as dledgerdate,                                            ");
                // Assigns an age bucket from the ledger date against vFromdate: for example, with
                // vFromdate 30/06 of a year, a row from 15/05 is within three months (1), from
                // 15/02 falls in 2, and from ten months back falls in 3. Rows at or before 36
                // months fall to 6.
                lcSqlStatement.AppendLine("    Case                                                                           ");
                lcSqlStatement.AppendLine("      When Ledger.dledgerdate >                                                    ");
                lcSqlStatement.AppendFormat("           Add_months(to_date('{0}', 'dd/MM/yyyy'), -3) Then  ", vFromdate.ToString("dd/MM/yyyy"));
                lcSqlStatement.AppendLine("       1                                                                           ");
                lcSqlStatement.AppendLine("      When Ledger.dledgerdate <=                                                   ");
                lcSqlStatement.AppendFormat("           Add_months(to_date('{0}', 'dd/MM/yyyy'), -3) and    ", vFromdate.ToString("dd/MM/yyyy"));
                lcSqlStatement.AppendLine("           Ledger.dledgerdate >                                                    ");
                lcSqlStatement.AppendFormat("           add_months(to_date('{0}', 'dd/MM/yyyy'), -6) Then   ", vFromdate.ToString("dd/MM/yyyy"));
                lcSqlStatement.AppendLine("       2                                                                           ");
                lcSqlStatement.AppendLine("      When Ledger.dledgerdate <=                                                   ");
                lcSqlStatement.AppendFormat("           add_months(to_date('{0}', 'dd/MM/yyyy'), -6) and   ", vFromdate.ToString("dd/MM/yyyy"));
                lcSqlStatement.AppendLine("           Ledger.dledgerdate >                                                    ");
                lcSqlStatement.AppendFormat("           add_months(to_date('{0}', 'dd/MM/yyyy'), -12) Then  ", vFromdate.ToString("dd/MM/yyyy"));
                lcSqlStatement.AppendLine("       3                                                                           ");
                lcSqlStatement.AppendLine("      When Ledger.dledgerdate <=                                                   ");
                lcSqlStatement.AppendFormat("           add_months(to_date('{0}', 'dd/MM/yyyy'), -12) and   ", vFromdate.ToString("dd/MM/yyyy"));
                lcSqlStatement.AppendLine("           Ledger.dledgerdate >                                                    ");
                lcSqlStatement.AppendFormat("           add_months(to_date('{0}', 'dd/MM/yyyy'), -24) Then ", vFromdate.ToString("dd/MM/yyyy"));
                lcSqlStatement.AppendLine("       4                                                                           ");
                lcSqlStatement.AppendLine("      When Ledger.dledgerdate <=                                                   ");
                lcSqlStatement.AppendFormat("           add_months(to_date('{0}', 'dd/MM/yyyy'), -24) and   ", vFromdate.ToString("dd/MM/yyyy"));
                lcSqlStatement.AppendLine("           Ledger.dledgerdate >                                                    ");
                lcSqlStatement.AppendFormat("           add_months(to_date('{0}', 'dd/MM/yyyy'), -36) Then   ", vFromdate.ToString("dd/MM/yyyy"));
                lcSqlStatement.AppendLine("       5                                                                           ");
                lcSqlStatement.AppendLine("      Else                                                                         ");
                lcSqlStatement.AppendLine("       6                                                                           ");
                lcSqlStatement.AppendLine("    End nBucket,                                                                   ");
                // nAmount counts only debits for that date; credits enter only through nSumBal.
                lcSqlStatement.AppendLine("    Sum(Ledger.Nledgerdebitamt) as nAMount,                                        ");
                // Running debit total per account from the newest date backwards; with the default
                // window it includes the current row, so nRunDrBal minus nAmount is the debit
                // posted on strictly newer dates.
                lcSqlStatement.AppendLine("    Sum(Sum(Ledger.Nledgerdebitamt)) Over(Partition By Ledger.caccountcode Order By Ledger.dledgerdate Desc) as nRunDrBal,  ");
                // Net balance (debits minus credits) of the whole account, repeated on every date
                // row of that account.
                lcSqlStatement.AppendLine("    Sum(Sum(Ledger.Nledgerdebitamt - Ledger.Nledgercreditamt)) Over(Partition By Ledger.caccountcode) as nSumBal             ");
                lcSqlStatement.AppendLine("     From tblcdslledger Ledger                                                       ");
                // Joining on 1 = 1 attaches the single tblMinFayear row to every ledger row so its
                // year can be compared below.
                lcSqlStatement.AppendLine("    Inner Join tblMinFayear                                                          ");
                lcSqlStatement.AppendLine("       on 1 = 1                                                                      ");
                lcSqlStatement.AppendFormat("    Where Ledger.nfirmnumber = {0}   ", vFirmnumber);
                // Rows older than 36 months are still kept here and land in bucket 6.
                lcSqlStatement.AppendFormat("      and Ledger.dledgerdate <= to_date('{0}', 'dd/MM/yyyy')   ", vFromdate.ToString("dd/MM/yyyy"));
                // Opening-balance vouchers (number starting OPNG) count only from the earliest
                // financial year in the window, so only one year's opening entries enter the
                // balance. If cMinFayear is null, no OPNG row passes. A null voucher number also
                // fails both Substr comparisons.
                lcSqlStatement.AppendLine("      and ((Ledger.cFinancialyear = tblMinFayear.cMinFayear and                      ");
                lcSqlStatement.AppendLine("          Substr(Ledger.cledgervouchernumber, 1, 4) = 'OPNG') or                     ");
                lcSqlStatement.AppendLine("          Substr(Ledger.cledgervouchernumber, 1, 4) != 'OPNG')                       ");
                // Grouping also by nfirmnumber changes nothing, since the firm is fixed, but keeps
                // that column available for the join below.
                lcSqlStatement.AppendLine("    Group by Ledger.caccountcode, Ledger.dledgerdate,Ledger.nfirmnumber ),                               ");
                // tblFinLedger keeps only the debits needed to explain the net balance, newest
                // first, and sums them per bucket.
                lcSqlStatement.AppendLine(" tblFinLedger as                                                                     ");
                lcSqlStatement.AppendLine(" (Select tblLedger.caccountcode as caccountcode,                                     ");
                lcSqlStatement.AppendLine("          Max(tblcdslgeneralacct.caccountname) as cClientname,                       ");
                lcSqlStatement.AppendLine("          tblLedger.nBucket as nBucket,                                              ");
                lcSqlStatement.AppendLine("          Sum(tblLedger.nAmount) as nAmount,                                         ");
                // Running debit total over buckets in ascending order, that is, from the newest
                // band to the oldest.
                lcSqlStatement.AppendLine("          Sum(sum(tblLedger.namount)) Over(Partition By tblLedger.caccountcode order by tblLedger.nBucket) as nRunBal, ");
                lcSqlStatement.AppendLine("          Max(tblLedger.nSumBal) as nSumBal                                           ");
                lcSqlStatement.AppendLine("     From tblLedger tblLedger                                                         ");
                lcSqlStatement.AppendLine("    Inner Join tblcdslgeneralacct tblcdslgeneralacct                                  ");
                lcSqlStatement.AppendFormat("       On tblcdslgeneralacct.nfirmnumber = {0}     ", vFirmnumber);
                lcSqlStatement.AppendLine("      and tblcdslgeneralacct.caccountcode = tblLedger.caccountcode                    ");
                lcSqlStatement.AppendLine("      and tblcdslgeneralacct.nfirmnumber = tblLedger.nfirmnumber                      ");
               // A date row survives only while the debits newer than it have not yet covered the
               // net balance; older debits are treated as already settled.
               lcSqlStatement.AppendLine("    Where tblLedger.nRunDrBal - tblLedger.nAmount <= tblLedger.nSumBal                ");
                // Dates with no debit and accounts whose net balance is zero are dropped.
                lcSqlStatement.AppendLine("      and tblLedger.namount > 0                                                       ");
                lcSqlStatement.AppendLine("      and tblLedger.nSumbal != 0                                                      ");
                
                lcSqlStatement.AppendLine("    Group By tblLedger.caccountcode, tblLedger.nBucket)                               ");
               

              
                // The outer query trims each bucket so the buckets add up to the net balance, then
                // spreads them into columns.
                lcSqlStatement.AppendLine(" Select *                                                                             ");
                lcSqlStatement.AppendLine("   from (Select tblfinledger.caccountcode as caccountcode,                            ");
                lcSqlStatement.AppendLine("                tblfinledger.cClientname as cClientname,                              ");
                lcSqlStatement.AppendLine("                tblfinledger.nSumBal as nLedgerAmount,                                ");
                lcSqlStatement.AppendLine("                tblfinledger.nBucket as nBucket,                                      ");
                // The remaining balance is nSumBal minus the newer buckets' debit, capped at this
                // bucket's debit. Example: a balance of 1000 with bucket debits 400, 500 and 700
                // gives running totals 400, 900 and 1600. The final amounts are then least(1000,
                // 400) = 400, least(600, 500) = 500 and least(100, 700) = 100, which total 1000.
                lcSqlStatement.AppendLine("                least(tblfinledger.nsumbal + tblfinledger.nAmount -                   ");
                lcSqlStatement.AppendLine("                      tblfinledger.nRunBal,                                           ");
                lcSqlStatement.AppendLine("                      tblfinledger.nAmount) as nFinalAmount                           ");
                lcSqlStatement.AppendLine("           From tblFinLedger                                                          ");
                // Same cut as in tblFinLedger, now at bucket level: a bucket whose newer buckets
                // already cover the balance is dropped.
                lcSqlStatement.AppendLine("          Where tblfinledger.nRunBal - tblfinledger.nAmount <=                        ");
                lcSqlStatement.AppendLine("                tblfinledger.nSumBal)                                                 ");
                // Pivots buckets 1 to 6 into one column each, per account with its name and net
                // balance; a band with no amount comes out null. Max only picks the single value
                // per account and bucket.
                lcSqlStatement.AppendLine(" Pivot (Max(nfinalAmount) for nbucket in(1 as  LessThen3Months ,                   ");
                lcSqlStatement.AppendLine("                                    2 as  Between3and6Months ,                    ");
                lcSqlStatement.AppendLine("                                    3 as  Between6monthsand1Year ,               ");
                lcSqlStatement.AppendLine("                                    4 as Between1and2Year ,                         ");
                lcSqlStatement.AppendLine("                                    5 as Between2and3Years ,                        ");
                lcSqlStatement.AppendLine("                                    6 as MoreThen3Years ))                           ");
                


                // Set before the query runs, so the caller sees "OK" once the text is built; a
                // failure in ExecuteDataTable overwrites it in the catch block.
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + Environment.NewLine + "Query : " + lcSqlStatement.ToString();
                }

                return
                    ExecuteDataTable(lcSqlStatement.ToString());
            }
            catch (Exception Ex)
            {
                // The message holds the stack trace rather than Ex.Message, and the ref parameter
                // keeps it visible to the caller after the rethrow.
                lcErrorMessage = "Error : " + Ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcSqlStatement.ToString();

                }
                // A bare throw rethrows the same exception with its original stack trace, so
                // callers must still handle the failure themselves.
                throw;
            }
        }


         


        /// <summary>
        /// Process to get the Demat Request Type List for Mis Report Demat Request Type 
        /// </summary>
        ///   <param name="vFirmnumber">Number of Firm</param> 
        /// <param name="lcErrorMessage">Error Message if any while processing the Function</param>
        /// <param name="lbReturnError">Flag switch whether to return all errors or show the same to the User</param>
        /// <remarks>Dated  on 13 May 2019 </remarks>
        public DataTable GetListForDematRequesttype(long vFirmnumber, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcSqlStatement = new StringBuilder();
            string lcSqlString = string.Empty;
            string lcErrString = string.Empty;

            try
            {
                // Returns the description and code of TBLCDSLGENCAT rows with category code 25,
                // ordered by description; vFirmnumber does not enter this query.
                lcSqlStatement.AppendLine("select CCATDESC,NCATCD from TBLCDSLGENCAT where NCATCD  = 25 order by CCATDESC ");
                 lcErrorMessage = "OK";
                return ExecuteDataTable(lcSqlStatement.ToString());
            }
            catch (Exception Ex)
            {
                // Here lbReturnError only affects the failure path; the success message never
                // includes the query text.
                lcErrorMessage = "Error : " + Ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcSqlStatement.ToString();

                }
                throw;
            }
        }
    }
}
