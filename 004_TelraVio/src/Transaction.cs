/*
 * Builds Oracle SQL text for bank reconciliation, bill amendment, additional-charge, lookup and
 * courier screens, runs it through the inherited ExecuteDataTable, and returns either one
 * DataTable or a DataSet of named tables. Methods that return a DataSet package each query with a
 * table name and pass the list to ExecuteQueryUsingThread. That method replaces the shared
 * loDataSet, runs every query on its own thread and adds each result under a lock before the
 * caller gets the set back. Methods that return a DataTable run a single query directly and leave
 * loDataSet alone. Every public method writes "OK" or an "Error : " stack trace into its ref
 * message and rethrows failures. Caller-supplied strings that land inside SQL quotes pass through
 * EscapeSqlLiteral, while firm numbers, formatted dates and parsed integers go into the text as
 * they are.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;

namespace TelraVio
{
    /// <summary>
    /// Transaction
    /// </summary>
    public class Transaction : ValidateConnection
    {
        #region Variables                                                                    

        /// <summary>
        /// Shared builder for the bank statement query of GetDataForAutoBankReco and the voucher
        /// list of GetDataForManualBankReco. Because it is a field, each of those methods must
        /// clear it before appending, and its text stays here after the call returns.
        /// </summary>
        private StringBuilder lcMainQuery = new StringBuilder();
        /// <summary>
        /// Holds the cash-bank voucher query that GetDataForAutoBankReco builds to sit beside the
        /// bank statement rows; it is cleared at the start of each call.
        /// </summary>
        private StringBuilder lcRecoDetquery = new StringBuilder();
        /// <summary>
        /// GetListForBankReco fills this and the next two builders with the three lookup queries
        /// behind its bank-account, reconciliation-option and month lists.
        /// </summary>
        private StringBuilder lcMonthQuery = new StringBuilder();
        private StringBuilder lcBankAcQuery = new StringBuilder();
        private StringBuilder lcReconcilOption = new StringBuilder();
        /// <summary>
        /// The three manual-reconciliation builders hold the opening balance, closing balance and
        /// running balance queries that GetDataForManualBankReco sends alongside its voucher list.
        /// </summary>
        private StringBuilder lcManualRecoOpBal = new StringBuilder();
        private StringBuilder lcManualRecoClBal = new StringBuilder();
        private StringBuilder lcManualRecoRunBal = new StringBuilder();
        /// <summary>
        /// Result container for every DataSet-returning method. ExecuteQueryUsingThread assigns a
        /// new DataSet on each run, so a set returned earlier stays with its caller unchanged.
        /// Worker threads lock on this object while adding tables, so calls on one instance need to
        /// run one after another; a second call would swap the object while the first is still
        /// filling it.
        /// </summary>
        private DataSet loDataSet = new DataSet();

        #endregion

        #region "Constructor"

        /// <summary>
        /// constructor
        /// </summary>
        public Transaction()
        {
        }

        #endregion

        #region "FetchMethod"

        /// <summary>
        /// DataSet GetListForBankReco(int vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false).
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="lcErrorMessage"></param>
        /// <param name="lbReturnError"></param>
        /// <returns>DataSet.</returns>
        public DataSet GetListForBankReco(int vFirmNumber, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // The error path is the same in each public method: the ref message receives "Error :
            // " and the stack trace, and the exception is still rethrown, so the message is set as
            // well as thrown.
            try
            {
                // These builders are fields, so without clearing them the text from an earlier
                // call would be prefixed to the new query and the SQL would break.
                lcBankAcQuery.Clear();
                lcReconcilOption.Clear();
                lcMonthQuery.Clear();
                // Lists the firm's accounts in group BANKACCTS. The display column joins the code,
                // " - " and at most the first 50 characters of the name; Oracle substr counts from
                // 1, so substr(name,1,50) takes characters 1 to 50.
                lcBankAcQuery.AppendFormat("select caccountcode,caccountcode||' - '||substr(caccountname,1,50) as caccountname From TBLCDSLGENERALACCT where cgroupcode='BANKACCTS' and nfirmnumber={0} ", vFirmNumber);
                // Reads category 32 of the general category table and returns the description
                // twice, the second copy under the column name RecoStatus.
                lcReconcilOption.AppendFormat("select ccatdesc,ccatdesc as RecoStatus  from TBLCDSLGENCAT where ncatcd=32");
                // Reads category 18 of the same table, with the description repeated as curmonth;
                // the trailing newline from AppendLine is only whitespace to the database.
                lcMonthQuery.AppendLine("select ccatdesc,ccatdesc as curmonth from TBLCDSLGENCAT where ncatcd=18 ");
                // Each query is paired with the name its table will carry. Tables reach the
                // DataSet in the order their threads finish, not list order, so callers have to
                // find them by these names.
                List<lcQueryList> lcList = new List<lcQueryList>();
                lcQueryList lcQryList1=new lcQueryList();
                lcQueryList lcQryList2 = new lcQueryList();
                lcQueryList lcQryList3 = new lcQueryList();
                lcQryList1.lcQuery = lcBankAcQuery.ToString();
                lcQryList1.lcTableName = "TBLCDSLBANK";
                lcQryList2.lcQuery = lcReconcilOption.ToString();
                lcQryList2.lcTableName = "TblRecoOption";
                lcQryList3.lcQuery = lcMonthQuery.ToString();
                lcQryList3.lcTableName = "TblMonth";
                lcList.Add(lcQryList1);
                lcList.Add(lcQryList2);
                lcList.Add(lcQryList3);
                // Blocks until all three queries have finished and loDataSet has been replaced
                // with a new set holding TBLCDSLBANK, TblRecoOption and TblMonth.
                ExecuteQueryUsingThread(lcList);
                // This is reached only when no worker thread failed, because
                // ExecuteQueryUsingThread rethrows the first recorded failure before returning.
                lcErrorMessage = "OK";
                return loDataSet;
            }
            catch (Exception ex)
            {
                // The stack trace rather than the exception message goes into the ref string; the
                // exception itself still reaches the caller through the throw below.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                // In this method only the "Query : " label is appended, with no query text after
                // it.
                if (lbReturnError)
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : ";
                // A bare throw keeps the original stack trace intact for the caller.
                throw;
            }

        }


        /// <summary>
        /// DataSet GetDataForAutoBankReco(int vFirmNumber, DateTime vStrartDate, DateTime vEndDate, string vBankAc, string vFinancialyear, string vOption, ref string lcErrorMessage, bool lbReturnError = false).
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vStrartDate"></param>
        /// <param name="vEndDate"></param>
        /// <param name="vBankAc"></param>
        /// <param name="vFinancialyear"></param>
        /// <param name="vOption"></param>
        /// <param name="lcErrorMessage"></param>
        /// <param name="lbReturnError"></param>
        /// <returns>DataSet.</returns>
        public DataSet GetDataForAutoBankReco(int vFirmNumber, DateTime vStrartDate, DateTime vEndDate, string vBankAc, string vFinancialyear, string vOption,
            ref string lcErrorMessage, bool lbReturnError = false)
        {
            try
            {
                // Builds a yyyyMMdd string from the start date. The dd/MM/yyyy text is cut into
                // the year (index 6, length 4), the month (index 3, length 2) and the day (index
                // 0, length 2), then reassembled. Numbers in that layout sort in date order, which
                // the nbankreco range checks rely on.
                string lcstartDate = vStrartDate.ToString("dd/MM/yyyy").Substring(6, 4) + vStrartDate.ToString("dd/MM/yyyy").Substring(3, 2) + vStrartDate.ToString("dd/MM/yyyy").Substring(0, 2);
                // The end date is turned into the same yyyyMMdd form, which gives the upper bound
                // of the reconciliation-date range.
                string lcendDate = vEndDate.ToString("dd/MM/yyyy").Substring(6, 4) + vEndDate.ToString("dd/MM/yyyy").Substring(3, 2) + vEndDate.ToString("dd/MM/yyyy").Substring(0, 2);
                // Both builders are fields, so they are emptied here before this call's two
                // queries are built.
                lcMainQuery.Clear();
                lcRecoDetquery.Clear();

                // Statement rows come from TBLCDSLBANKSTMT. translate swaps every comma in the
                // particulars for a space and leaves other characters as they are.
                lcMainQuery.AppendFormat(@" select nentrynumber, dtrandate,dvaluedate,cchequeno,translate(cparticulars, ',', ' ') as cparticulars, ");
                lcMainQuery.AppendFormat(@"ncreditamount, ndebitamount,caccountnumber, cvouchernumber,nbankreco, ");
                // The blank columns ccompareamt, cfinancialyear, cupd, ncol and ccheck are fixed
                // placeholder values in the result; nothing in this query fills them.
                lcMainQuery.AppendFormat(@"' ' as ccompareamt, ");
                // ncompamt folds the two amount columns into one signed value: a row with debit 0
                // and credit 500 gives -500, and a row with debit 200 gives 200 whatever its
                // credit. A row with both amounts zero gives -0, which is 0.
                lcMainQuery.AppendFormat(@"' ' as cfinancialyear,' ' as cupd, decode(ndebitamount, 0, -1 * ncreditamount, ndebitamount) as ncompamt, ");
                lcMainQuery.AppendFormat(@" 0 as ncol,' ' as ccheck ");
                lcMainQuery.AppendFormat(@" from TBLCDSLBANKSTMT ");
                lcMainQuery.AppendFormat(@" where nfirmnumber = {0} ", vFirmNumber);
                // The bank code is compared as a quoted literal, so embedded quotes in vBankAc are
                // doubled first.
                lcMainQuery.AppendFormat(@" and cbankcode = '{0}' ", EscapeSqlLiteral(vBankAc));
                // Option strings are compared exactly and case-sensitively. "UnReconciled" keeps
                // only statement rows whose nbankreco is 0, meaning no reconciliation date has
                // been stored.
                if (vOption == "UnReconciled")
                {
                    lcMainQuery.AppendFormat(@" and nbankreco = 0 ");
                }
                // "Reconciled" keeps rows whose nbankreco, a yyyyMMdd number, falls inclusively
                // between the start and end dates. The quoted strings are compared with the
                // numeric column through Oracle's implicit conversion; for a start of 20230401 the
                // bound admits 20230401 itself.
                if (vOption == "Reconciled")
                    lcMainQuery.AppendFormat(@"  and (nbankreco >= '{0}' and nbankreco <= '{1}' )  ", lcstartDate, lcendDate);
                // "All" combines both: unreconciled rows plus rows reconciled inside the range.
                // Any other option adds no reconciliation condition, so every statement row for
                // the firm and bank code is returned.
                if (vOption == "All")
                {
                    lcMainQuery.AppendFormat(@" and (nbankreco = 0 or (nbankreco >= '{0}' and nbankreco <= '{1}')) ", lcstartDate, lcendDate);
                }

                // The second query joins voucher headers (TBLCDSLCASHBANKRP), their detail lines
                // (TBLCDSLCASHBANKDET) and the account master with comma joins, so every join
                // condition has to appear in the WHERE text that follows.
                lcRecoDetquery.AppendFormat("select TBLCDSLCASHBANKRP.nentrynumber,TBLCDSLCASHBANKRP.cvouchernumber,TBLCDSLCASHBANKRP.dcashbankdate, ");
                lcRecoDetquery.AppendFormat("TBLCDSLGENERALACCT.caccountcode,translate(TBLCDSLGENERALACCT.caccountname, ',', ' ') as caccountname, ");
                // For headers marked 'Dr' the cheque number comes from the detail line's receipt
                // cheque column; for all other headers it comes from the header's own cheque
                // number.
                lcRecoDetquery.AppendFormat(@" decode(TBLCDSLCASHBANKRP.CDEBITCREDIT,'Dr', TBLCDSLCASHBANKDET.creceiptchequeno,TBLCDSLCASHBANKRP.cchequenumber) as cchequenumber, ");
                lcRecoDetquery.AppendFormat(" translate(TBLCDSLCASHBANKDET.centrydescription, ',', ' ') as centrydescription,TBLCDSLCASHBANKDET.ncreditamount,TBLCDSLCASHBANKDET.ndebitamount, ");
                lcRecoDetquery.AppendFormat(" TBLCDSLCASHBANKRP.cbranchcode, TBLCDSLCASHBANKRP.nbankreco, ");
                lcRecoDetquery.AppendFormat("' ' as ccompare, ");
                // ncompamt uses the same sign rule as the statement query: a 'Dr' header with a
                // detail credit of 500 yields -500, and any other header with a detail debit of
                // 200 yields 200. ncol is a blank text here, although the statement query sets it
                // to 0.
                lcRecoDetquery.AppendFormat(" TBLCDSLCASHBANKRP.cfinancialyear,' ' as cupd, decode(TBLCDSLCASHBANKRP.CDEBITCREDIT,'Dr',-1 * TBLCDSLCASHBANKDET.ncreditamount,TBLCDSLCASHBANKDET.ndebitamount) as ncompamt, ' ' as ncol ,' ' as ccheck ");
                lcRecoDetquery.AppendFormat(" From TBLCDSLCASHBANKRP, TBLCDSLCASHBANKDET, TBLCDSLGENERALACCT ");
                // Header and detail rows are matched on firm, voucher number and financial year
                // together; dropping any of the three would pair lines from different vouchers.
                lcRecoDetquery.AppendFormat(" Where TBLCDSLCASHBANKRP.nfirmnumber = {0} ", vFirmNumber);
                lcRecoDetquery.AppendFormat(@" and TBLCDSLCASHBANKRP.nfirmnumber = TBLCDSLCASHBANKDET.nfirmnumber ");
                lcRecoDetquery.AppendFormat(@" and TBLCDSLCASHBANKRP.cvouchernumber = TBLCDSLCASHBANKDET.cvouchernumber ");
                lcRecoDetquery.AppendFormat(@" and TBLCDSLCASHBANKRP.cfinancialyear = TBLCDSLCASHBANKDET.cfinancialyear ");

                // For "UnReconciled" the query takes the current year's unreconciled vouchers on
                // the bank account, plus unreconciled vouchers of any other financial year dated
                // before the start date. The bank account and financial year are added only inside
                // these option branches.
                if (vOption == "UnReconciled")
                {
                    lcRecoDetquery.AppendFormat(@"  and ((TBLCDSLCASHBANKRP.cfinancialyear = '{0}' and TBLCDSLCASHBANKRP.caccountcode = '{1}' and TBLCDSLCASHBANKRP.nbankreco = 0) or ", EscapeSqlLiteral(vFinancialyear), EscapeSqlLiteral(vBankAc));
                    lcRecoDetquery.AppendFormat(@"  (TBLCDSLCASHBANKRP.cfinancialyear != '{0}' and  TBLCDSLCASHBANKRP.caccountcode = '{1}' ", EscapeSqlLiteral(vFinancialyear), EscapeSqlLiteral(vBankAc));
                    // Voucher dates are compared through to_date with a dd/mm/yyyy mask, so the
                    // start date is formatted in that order to match it.
                    lcRecoDetquery.AppendFormat(@"  and ((TBLCDSLCASHBANKRP.nbankreco = 0 and  TBLCDSLCASHBANKRP.dcashbankdate <   to_date('{0}', 'dd/mm/yyyy')) )))  ", vStrartDate.ToString("dd/MM/yyyy"));
                    // Only placeholder {2} is referenced. It excludes the detail lines posted to
                    // the bank account itself, leaving the contra-account lines of each voucher.
                    lcRecoDetquery.AppendFormat(@"  and TBLCDSLCASHBANKDET.caccountcode <> '{2}' ", lcstartDate, lcendDate, EscapeSqlLiteral(vBankAc));
                }
                // For "Reconciled" the current year's part takes any voucher with a stored
                // reconciliation date (nbankreco > 0) without a range. Other years need an
                // nbankreco between the start and end dates.
                if (vOption == "Reconciled")
                {
                    lcRecoDetquery.AppendFormat(@"  and ((TBLCDSLCASHBANKRP.cfinancialyear = '{0}' and   TBLCDSLCASHBANKRP.caccountcode = '{1}' and TBLCDSLCASHBANKRP.nbankreco > 0) or ", EscapeSqlLiteral(vFinancialyear), EscapeSqlLiteral(vBankAc));
                    lcRecoDetquery.AppendFormat(@"  (TBLCDSLCASHBANKRP.cfinancialyear != '{0}' and  TBLCDSLCASHBANKRP.caccountcode = '{1}' ", EscapeSqlLiteral(vFinancialyear), EscapeSqlLiteral(vBankAc));
                    // Opens the parenthesis group that the next line closes around the other-year
                    // range test.
                    lcRecoDetquery.AppendFormat(@"  and ( ", vStrartDate.ToString("dd/MM/yyyy"));
                    lcRecoDetquery.AppendFormat(@"  (TBLCDSLCASHBANKRP.nbankreco >= '{0}' and TBLCDSLCASHBANKRP.nbankreco <= '{1}'))))   and TBLCDSLCASHBANKDET.caccountcode <> '{2}' ", lcstartDate, lcendDate, EscapeSqlLiteral(vBankAc));
                }
                // For "All" the current year's vouchers on the bank account are taken with no
                // reconciliation test. Other years need either no reconciliation and a date before
                // the start, or a reconciliation date inside the range.
                if (vOption == "All")
                {
                    lcRecoDetquery.AppendFormat(@"  and ((TBLCDSLCASHBANKRP.cfinancialyear = '{0}' and   TBLCDSLCASHBANKRP.caccountcode = '{1}' ) or ", EscapeSqlLiteral(vFinancialyear), EscapeSqlLiteral(vBankAc));
                    lcRecoDetquery.AppendFormat(@"  (TBLCDSLCASHBANKRP.cfinancialyear != '{0}' and  TBLCDSLCASHBANKRP.caccountcode = '{1}' ", EscapeSqlLiteral(vFinancialyear), EscapeSqlLiteral(vBankAc));
                    lcRecoDetquery.AppendFormat(@"  and ((TBLCDSLCASHBANKRP.nbankreco = 0 and  TBLCDSLCASHBANKRP.dcashbankdate <   to_date('{0}', 'dd/mm/yyyy')) or ", vStrartDate.ToString("dd/MM/yyyy"));
                    lcRecoDetquery.AppendFormat(@"  (TBLCDSLCASHBANKRP.nbankreco >= '{0}' and TBLCDSLCASHBANKRP.nbankreco <= '{1}'))))   and TBLCDSLCASHBANKDET.caccountcode <> '{2}' ", lcstartDate, lcendDate, EscapeSqlLiteral(vBankAc));
                }
                // The account-master join sits after the option block, so it applies whichever
                // option was chosen and supplies the account name for each detail line.
                lcRecoDetquery.AppendFormat(@" and TBLCDSLGENERALACCT.caccountcode = TBLCDSLCASHBANKDET.caccountcode ");
                lcRecoDetquery.AppendFormat(@" and TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCASHBANKDET.nfirmnumber ");
                // The two tables come back as TBLCDSLBANKSTMTQuery and tblCashbankQuery; callers
                // must look them up by name because their order in the DataSet depends on which
                // thread finishes first.
                List<lcQueryList> lcList = new List<lcQueryList>();
                lcQueryList lcQryList1 = new lcQueryList();
                lcQueryList lcQryList2 = new lcQueryList();
                lcQryList1.lcQuery = lcMainQuery.ToString();
                lcQryList1.lcTableName = "TBLCDSLBANKSTMTQuery";
                lcQryList2.lcQuery = lcRecoDetquery.ToString();
                lcQryList2.lcTableName = "tblCashbankQuery";
                lcList.Add(lcQryList1);
                lcList.Add(lcQryList2);
                // Both queries run at the same time and loDataSet is replaced before either result
                // is added.
                ExecuteQueryUsingThread(lcList);
                lcErrorMessage = "OK";
                // With lbReturnError set, a successful call also hands back both SQL texts,
                // separated by newlines, in the ref message.
                if (lbReturnError)
                    lcErrorMessage = "OK " + lcMainQuery.ToString() + Environment.NewLine + lcRecoDetquery.ToString() + Environment.NewLine;

                return loDataSet;
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : ";
                throw;
            }
        }

        /// <summary>
        /// DataSet GetDataForManualBankReco(int vFirmNumber, string vMonthSelected, string vClearenceDate, string vBankAc, string vFinancialyear, ref string lcErrorMessage, bool lbReturnError = false).
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vMonthSelected"></param>
        /// <param name="vClearenceDate"></param>
        /// <param name="vBankAc"></param>
        /// <param name="vFinancialyear"></param>
        /// <param name="lcErrorMessage"></param>
        /// <param name="lbReturnError"></param>
        /// <returns>DataSet.</returns>
        public DataSet GetDataForManualBankReco(int vFirmNumber, string vMonthSelected, string vClearenceDate, string vBankAc, string vFinancialyear,
           ref string lcErrorMessage, bool lbReturnError = false)
        {
            try
            {
                // Holds the first day of the selected month, which sets the balance cut-off for
                // most firms and the age test for vouchers from other financial years.
                DateTime lcMonthOpDate;
                // The financial year string carries its first year in characters 0 to 3 and its
                // second year in characters 5 to 8. January, February and March take the second
                // year and every other month the first; with "2023-2024", January gives 2024 and
                // June gives 2023.
                if (vMonthSelected == "January" || vMonthSelected == "February" || vMonthSelected == "March")
                {
                    // The string "01-<month name>-<year>" is parsed by Convert.ToDateTime under
                    // the current culture, so a month name that culture cannot read, or a
                    // financial year shorter than nine characters, throws and lands in the catch
                    // block.
                    lcMonthOpDate = Convert.ToDateTime("01" + "-" + vMonthSelected + "-" + vFinancialyear.Substring(5, 4));
                }
                else
                {
                    lcMonthOpDate = Convert.ToDateTime("01" + "-" + vMonthSelected + "-" + vFinancialyear.Substring(0, 4));
                }
                // vClearenceDate is expected as dd/mm/yyyy text and is rearranged into a yyyyMMdd
                // number by the same slicing used in the auto reconciliation. Non-digit characters
                // in those positions make Convert.ToInt64 throw.
                long vsenddate = Convert.ToInt64(vClearenceDate.Substring(6, 4) + vClearenceDate.Substring(3, 2) + vClearenceDate.Substring(0, 2));
                // All four builders are fields and must be emptied here, or this call's SQL would
                // be appended to the previous call's.
                lcManualRecoOpBal.Clear();
                lcManualRecoClBal.Clear();
                lcManualRecoRunBal.Clear();
                lcMainQuery.Clear();

                // The opening balance sums debit minus credit from the ledger for the bank
                // account. The company table is joined only to read its ndpid for the cut-off
                // choice below.
                lcManualRecoOpBal.AppendLine("SELECT SUM(nledgerdebitamt - nledgercreditamt) as nOpenBal   FROM TBLCDSLLEDGER,tblcdslcompany ");
                lcManualRecoOpBal.AppendFormat(" WHERE TBLCDSLLEDGER.nfirmnumber = {0} ", vFirmNumber);
                lcManualRecoOpBal.AppendFormat(" AND caccountcode = '{0}' ", EscapeSqlLiteral(vBankAc));
                lcManualRecoOpBal.AppendFormat(" AND tblcdslledger.nfirmnumber=tblcdslcompany.nfirmnumber ");
                // Entries with entry code 1 are always counted within the financial year. All
                // other entries count only when the CASE below yields 1.
                lcManualRecoOpBal.AppendFormat(" AND (((NENTRYCODE <> 1 ");
                // The CASE has no ELSE branch. When neither WHEN matches it yields NULL, and 1 =
                // NULL is not true, so that ledger row drops out of the sum.
                lcManualRecoOpBal.AppendFormat("  and 1 = (case   " );
                // For a company whose ndpid is 16000 the cut-off is the clearance date itself, so
                // the opening balance covers every entry before that day.
                lcManualRecoOpBal.AppendFormat("         when tblcdslcompany.ndpid=16000 and  dledgerdate < to_date('{0}', 'dd/mm/yyyy') " , EscapeSqlLiteral(vClearenceDate));
                lcManualRecoOpBal.AppendFormat("     then 1 ");
                // For any other company the cut-off is the first day of the selected month
                // computed above.
                lcManualRecoOpBal.AppendFormat("         when tblcdslcompany.ndpid<>16000 and  dledgerdate < to_date('{0}', 'dd/mm/yyyy') ", lcMonthOpDate.ToString("dd/MM/yyyy"));
                lcManualRecoOpBal.AppendFormat("   then  1    " );
                lcManualRecoOpBal.AppendFormat("   end)   ");
                lcManualRecoOpBal.AppendFormat("  ) OR NENTRYCODE = 1) ");
                // The closing parenthesis ends the group opened before NENTRYCODE, so the
                // financial year condition applies to both the entry-code-1 rows and the dated
                // rows.
                lcManualRecoOpBal.AppendFormat(" and  cfinancialyear = '{0}') ", EscapeSqlLiteral(vFinancialyear));

                // The closing balance is the ledger's debit minus credit for the account up to and
                // including the clearance date. With no matching rows, SUM returns a single row
                // holding NULL rather than 0, and the same holds for the other two balance
                // queries.
                lcManualRecoClBal.AppendFormat("SELECT SUM(nledgerdebitamt-nledgercreditamt)  as nCloseBal FROM TBLCDSLLEDGER WHERE nfirmnumber={0} ", vFirmNumber);
                lcManualRecoClBal.AppendFormat(" AND caccountcode='{0}' ", EscapeSqlLiteral(vBankAc));
                lcManualRecoClBal.AppendFormat(" AND (dledgerdate <= to_date('{0}','dd/mm/yyyy')  ", EscapeSqlLiteral(vClearenceDate));
                lcManualRecoClBal.AppendFormat(" and cfinancialyear='{0}' ) ", EscapeSqlLiteral(vFinancialyear));

                // The running balance adds voucher amounts marked CR and subtracts those marked
                // DR; upper makes the marker case-insensitive. CR vouchers of 1000 and DR vouchers
                // of 300 give 700, and a marker that is neither adds 0 to both sums.
                lcManualRecoRunBal.AppendFormat(" Select sum(DECODE(upper(CDEBITCREDIT), 'CR', NVOUCHERAMOUNT, 0)) -  SUM(DECODE(upper(CDEBITCREDIT), 'DR', NVOUCHERAMOUNT, 0)) as nRunBal ");
                lcManualRecoRunBal.AppendFormat(" from TBLCDSLCASHBANKRP ");
                lcManualRecoRunBal.AppendFormat(" where nFirmnumber = {0} ", vFirmNumber);
                lcManualRecoRunBal.AppendFormat(" and cAccountcode = '{0}' ", EscapeSqlLiteral(vBankAc));
                // Keeps vouchers that are unreconciled or whose reconciliation date comes strictly
                // after the clearance date. For a clearance yyyyMMdd value of 20240131, a voucher
                // reconciled on 20240131 is left out and one reconciled on 20240201 is kept.
                lcManualRecoRunBal.AppendFormat(" and (nbankreco = 0 or nbankreco > to_number('{0}')) ", vsenddate);
                // Only vouchers dated on or before the clearance date count, and this query does
                // not limit the financial year.
                lcManualRecoRunBal.AppendFormat(" and dCASHBANKDATE <= to_date('{0}', 'dd/mm/yyyy') ", EscapeSqlLiteral(vClearenceDate));

                // The voucher list is a UNION ALL of two SELECTs with identical column lists. The
                // first covers the selected financial year and the second covers other years; both
                // must keep the same column count and order.
                lcMainQuery.AppendFormat(@" Select TBLCDSLCASHBANKRP.DCASHBANKDATE,    ");
                lcMainQuery.AppendFormat(@"       TBLCDSLCASHBANKDET.CVOUCHERNUMBER,  ");
                lcMainQuery.AppendFormat(@"       TBLCDSLCASHBANKDET.CACCOUNTCODE,    ");
                lcMainQuery.AppendFormat(@"       dpcdsl.valichar(TBLCDSLGENERALACCT.CACCOUNTNAME) as CACCOUNTNAME, ");
                // Voucher numbers starting with "RE" take the detail line's receipt cheque number,
                // and all others take the header's cheque number.
                lcMainQuery.AppendFormat(@"       Decode(Substr(TBLCDSLCASHBANKDET.CVOUCHERNUMBER, 1, 2),   ");
                lcMainQuery.AppendFormat(@"              'RE',                                          ");
                lcMainQuery.AppendFormat(@"              TBLCDSLCASHBANKDET.CRECEIPTCHEQUENO,                ");
                lcMainQuery.AppendFormat(@"              TBLCDSLCASHBANKRP.CCHEQUENUMBER) as cchqno,         ");
                lcMainQuery.AppendFormat(@"       dpcdsl.valichar(TBLCDSLCASHBANKDET.CENTRYDESCRIPTION) as centrydescription, ");
                lcMainQuery.AppendFormat(@"       TBLCDSLCASHBANKDET.NCREDITAMOUNT,                          ");
                lcMainQuery.AppendFormat(@"       TBLCDSLCASHBANKDET.NDEBITAMOUNT,                           ");
                // nbankreco holds a yyyyMMdd number, or 0 or NULL when unreconciled. The decode
                // turns 0 or NULL into an empty string and any other value into dd/mm/yyyy by
                // taking 1-based substrings 7-8, 5-6 and 1-4 of its text.
                lcMainQuery.AppendFormat(@"       decode(nvl(TBLCDSLCASHBANKRP.NBANKRECO, 0),                ");
                lcMainQuery.AppendFormat(@"              0,                                              ");
                lcMainQuery.AppendFormat(@"              '',                                             ");
                lcMainQuery.AppendFormat(@"              substr(to_char(TBLCDSLCASHBANKRP.NBANKRECO), 7, 2) || '/' ||      ");
                lcMainQuery.AppendFormat(@"              substr(to_char(TBLCDSLCASHBANKRP.NBANKRECO), 5, 2) || '/' ||      ");
                lcMainQuery.AppendFormat(@"              substr(to_char(TBLCDSLCASHBANKRP.NBANKRECO), 1, 4)) as cbankrecodate, ");
                // ccol10 is an empty placeholder column that neither branch fills.
                lcMainQuery.AppendFormat(@"       '' as ccol10,                                                         ");
                lcMainQuery.AppendFormat(@"       TBLCDSLCASHBANKDET.NORDERENTRYNUMBER,                                    ");
                lcMainQuery.AppendFormat(@"       TBLCDSLCASHBANKDET.cfinancialyear,                                       ");
                // colddate repeats the cbankrecodate expression, so each row carries the same
                // formatted reconciliation date in two columns.
                lcMainQuery.AppendFormat(@"       decode(nvl(TBLCDSLCASHBANKRP.NBANKRECO, 0),                              ");
                lcMainQuery.AppendFormat(@"              0,                                                            ");
                lcMainQuery.AppendFormat(@"              '',                                                           ");
                lcMainQuery.AppendFormat(@"              substr(to_char(TBLCDSLCASHBANKRP.NBANKRECO), 7, 2) || '/' ||      ");
                lcMainQuery.AppendFormat(@"              substr(to_char(TBLCDSLCASHBANKRP.NBANKRECO), 5, 2) || '/' ||      ");
                lcMainQuery.AppendFormat(@"              substr(to_char(TBLCDSLCASHBANKRP.NBANKRECO), 1, 4)) as colddate,   ");
                lcMainQuery.AppendFormat(@"       TBLCDSLCASHBANKRP.nentrynumber                                           ");
                // Comma joins again: the detail line is tied to its account master row and to its
                // voucher header by firm, voucher number and financial year in the conditions
                // below.
                lcMainQuery.AppendFormat(@"  From TBLCDSLCASHBANKDET, TBLCDSLCASHBANKRP, TBLCDSLGENERALACCT                        ");
                lcMainQuery.AppendFormat(@" Where TBLCDSLCASHBANKDET.NFIRMNUMBER = {0}       ", vFirmNumber);
                lcMainQuery.AppendFormat(@"   And TBLCDSLCASHBANKDET.NFIRMNUMBER = TBLCDSLGENERALACCT.NFIRMNUMBER              ");
                lcMainQuery.AppendFormat(@"   And TBLCDSLCASHBANKDET.CACCOUNTCODE = TBLCDSLGENERALACCT.CACCOUNTCODE            ");
                lcMainQuery.AppendFormat(@"   And TBLCDSLCASHBANKDET.NFIRMNUMBER = TBLCDSLCASHBANKRP.NFIRMNUMBER               ");
                lcMainQuery.AppendFormat(@"   And TBLCDSLCASHBANKDET.CVOUCHERNUMBER = TBLCDSLCASHBANKRP.CVOUCHERNUMBER         ");
                lcMainQuery.AppendFormat(@"   and TBLCDSLCASHBANKDET.cfinancialyear = TBLCDSLCASHBANKRP.cfinancialyear         ");
                lcMainQuery.AppendFormat(@"   and TBLCDSLCASHBANKDET.cfinancialyear = '{0}'    ", EscapeSqlLiteral(vFinancialyear));
                lcMainQuery.AppendFormat(@"   and TBLCDSLCASHBANKRP.caccountcode = '{0}'       ", EscapeSqlLiteral(vBankAc));
                // The bank account's own line is left out of each voucher, so the list shows the
                // contra accounts with their amounts.
                lcMainQuery.AppendFormat(@"   and TBLCDSLCASHBANKDET.caccountcode <> '{0}'     ", EscapeSqlLiteral(vBankAc));
                // The subquery limits the list to this year's bank vouchers dated on or before the
                // clearance date that are unreconciled or reconciled on or after it.
                lcMainQuery.AppendFormat(@"   and TBLCDSLCASHBANKDET.CVOUCHERNUMBER In                                     ");
                lcMainQuery.AppendFormat(@"       (Select CVOUCHERNUMBER                                               ");
                lcMainQuery.AppendFormat(@"          From TBLCDSLCASHBANKRP                                                ");
                lcMainQuery.AppendFormat(@"         Where NFIRMNUMBER = {0}                ", vFirmNumber);
                lcMainQuery.AppendFormat(@"           And CACCOUNTCODE = '{0}'             ", EscapeSqlLiteral(vBankAc));
                lcMainQuery.AppendFormat(@"           And cfinancialyear = '{0}'           ", EscapeSqlLiteral(vFinancialyear));
                lcMainQuery.AppendFormat(@"           And dcashbankdate <= to_date('{0}', 'dd/mm/yyyy') ", EscapeSqlLiteral(vClearenceDate));
                // This uses >= on the clearance yyyyMMdd value, so a voucher reconciled exactly on
                // the clearance date is listed here although the running balance query above
                // excludes it.
                lcMainQuery.AppendFormat(@"           and ((nbankreco = 0 or (nbankreco >= '{0}'))))              ", vsenddate);
                // The second branch brings in vouchers from every financial year other than the
                // selected one, with the same columns computed the same way.
                lcMainQuery.AppendFormat(@"Union all                                                                   ");
                lcMainQuery.AppendFormat(@"select TBLCDSLCASHBANKRP.dcashbankdate,                                         ");
                lcMainQuery.AppendFormat(@"       TBLCDSLCASHBANKDET.cvouchernumber,                                       ");
                lcMainQuery.AppendFormat(@"       TBLCDSLCASHBANKDET.caccountcode,                                         ");
                lcMainQuery.AppendFormat(@"       dpcdsl.valichar(TBLCDSLGENERALACCT.caccountname) as CACCOUNTNAME,                        ");
                lcMainQuery.AppendFormat(@"       decode(substr(TBLCDSLCASHBANKDET.cvouchernumber, 1, 2),                  ");
                lcMainQuery.AppendFormat(@"              'RE',                                                         ");
                lcMainQuery.AppendFormat(@"              TBLCDSLCASHBANKDET.creceiptchequeno,                              ");
                lcMainQuery.AppendFormat(@"              TBLCDSLCASHBANKRP.cchequenumber) as cchqno,                       ");
                lcMainQuery.AppendFormat(@"       dpcdsl.valichar(TBLCDSLCASHBANKDET.centrydescription) as centrydescription, ");
                lcMainQuery.AppendFormat(@"       TBLCDSLCASHBANKDET.ncreditamount,                                        ");
                lcMainQuery.AppendFormat(@"       TBLCDSLCASHBANKDET.ndebitamount,                                         ");
                lcMainQuery.AppendFormat(@"       decode(nvl(TBLCDSLCASHBANKRP.nbankreco, 0),                              ");
                lcMainQuery.AppendFormat(@"              0,                                                            ");
                lcMainQuery.AppendFormat(@"              '',                                                           ");
                lcMainQuery.AppendFormat(@"              substr(to_char(TBLCDSLCASHBANKRP.nbankreco), 7, 2) || '/' ||      ");
                lcMainQuery.AppendFormat(@"              substr(to_char(TBLCDSLCASHBANKRP.nbankreco), 5, 2) || '/' ||      ");
                lcMainQuery.AppendFormat(@"              substr(to_char(TBLCDSLCASHBANKRP.nbankreco), 1, 4)) as cbankrecodate, ");
                lcMainQuery.AppendFormat(@"       '' as ccol10,                                                         ");
                lcMainQuery.AppendFormat(@"       TBLCDSLCASHBANKDET.norderentrynumber,                                    ");
                lcMainQuery.AppendFormat(@"       TBLCDSLCASHBANKDET.cfinancialyear,                                       ");
                lcMainQuery.AppendFormat(@"       decode(nvl(TBLCDSLCASHBANKRP.nbankreco, 0),                              ");
                lcMainQuery.AppendFormat(@"              0,                                                            ");
                lcMainQuery.AppendFormat(@"              '',                                                           ");
                lcMainQuery.AppendFormat(@"              substr(to_char(TBLCDSLCASHBANKRP.nbankreco), 7, 2) || '/' ||      ");
                lcMainQuery.AppendFormat(@"              substr(to_char(TBLCDSLCASHBANKRP.nbankreco), 5, 2) || '/' ||      ");
                lcMainQuery.AppendFormat(@"              substr(to_char(TBLCDSLCASHBANKRP.nbankreco), 1, 4)) as colddate,   ");
                lcMainQuery.AppendFormat(@"       TBLCDSLCASHBANKRP.nentrynumber                                           ");
                lcMainQuery.AppendFormat(@"  From TBLCDSLCASHBANKDET, TBLCDSLCASHBANKRP, TBLCDSLGENERALACCT                        ");
                lcMainQuery.AppendFormat(@" Where TBLCDSLCASHBANKDET.nfirmnumber = {0}         ", vFirmNumber);
                lcMainQuery.AppendFormat(@"   and TBLCDSLCASHBANKDET.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber              ");
                lcMainQuery.AppendFormat(@"   and TBLCDSLCASHBANKDET.caccountcode = TBLCDSLGENERALACCT.caccountcode            ");
                lcMainQuery.AppendFormat(@"   and TBLCDSLCASHBANKDET.nfirmnumber = TBLCDSLCASHBANKRP.nfirmnumber               ");
                lcMainQuery.AppendFormat(@"   and dcashbankdate <= to_date('{0}', 'dd/mm/yyyy')     ", EscapeSqlLiteral(vClearenceDate));
                lcMainQuery.AppendFormat(@"   and TBLCDSLCASHBANKDET.cvouchernumber = TBLCDSLCASHBANKRP.cvouchernumber         ");
                lcMainQuery.AppendFormat(@"   and TBLCDSLCASHBANKDET.cfinancialyear = TBLCDSLCASHBANKRP.cfinancialyear         ");
                // Both the detail line and its header are required to belong to a year other than
                // the selected one.
                lcMainQuery.AppendFormat(@"   and TBLCDSLCASHBANKDET.cfinancialyear <> '{0}'     ", EscapeSqlLiteral(vFinancialyear));
                lcMainQuery.AppendFormat(@"   and TBLCDSLCASHBANKRP.caccountcode = '{0}'         ", EscapeSqlLiteral(vBankAc));
                lcMainQuery.AppendFormat(@"   and TBLCDSLCASHBANKDET.caccountcode <> '{0}'       ", EscapeSqlLiteral(vBankAc));
                // The voucher number must belong to an earlier-year bank voucher that was
                // unreconciled and dated before the month's first day, or that was reconciled on
                // or after the clearance date.
                lcMainQuery.AppendFormat(@"   and (TBLCDSLCASHBANKDET.cvouchernumber in                                    ");
                lcMainQuery.AppendFormat(@"       (select cvouchernumber                                               ");
                lcMainQuery.AppendFormat(@"           From TBLCDSLCASHBANKRP                                               ");
                lcMainQuery.AppendFormat(@"          Where nfirmnumber = {0}           ", vFirmNumber);
                lcMainQuery.AppendFormat(@"            and caccountcode = '{0}'        ", EscapeSqlLiteral(vBankAc));
                lcMainQuery.AppendFormat(@"            and TBLCDSLCASHBANKRP.cfinancialyear <> '{0}'   ", EscapeSqlLiteral(vFinancialyear));
                lcMainQuery.AppendFormat(@"            and ((TBLCDSLCASHBANKRP.nbankreco = 0 and                           ");
                lcMainQuery.AppendFormat(@"                TBLCDSLCASHBANKRP.dcashbankdate <                               ");
                lcMainQuery.AppendFormat(@"                to_Date('{0}', 'dd/mm/yyyy')) or                     ", lcMonthOpDate.ToString("dd/MM/yyyy"));
                lcMainQuery.AppendFormat(@"                (TBLCDSLCASHBANKRP.nbankreco >= '{0}'))))                ", vsenddate);
                // The detail line's financial year is tested against the same conditions as a
                // separate IN list, independent of the voucher-number list above.
                lcMainQuery.AppendFormat(@"   and (TBLCDSLCASHBANKDET.cfinancialyear in                                    ");
                lcMainQuery.AppendFormat(@"       (select cfinancialyear                                               ");
                lcMainQuery.AppendFormat(@"           From TBLCDSLCASHBANKRP                                               ");
                lcMainQuery.AppendFormat(@"          Where nfirmnumber = {0}         ", vFirmNumber);
                lcMainQuery.AppendFormat(@"            and caccountcode = '{0}'      ", EscapeSqlLiteral(vBankAc));
                lcMainQuery.AppendFormat(@"            and TBLCDSLCASHBANKRP.cfinancialyear <> '{0}'       ", EscapeSqlLiteral(vFinancialyear));
                lcMainQuery.AppendFormat(@"            and ((TBLCDSLCASHBANKRP.nbankreco = 0 and                           ");
                lcMainQuery.AppendFormat(@"                TBLCDSLCASHBANKRP.dcashbankdate <                               ");
                lcMainQuery.AppendFormat(@"                to_Date('{0}', 'dd/mm/yyyy')) or            ", lcMonthOpDate.ToString("dd/MM/yyyy"));
                lcMainQuery.AppendFormat(@"                (TBLCDSLCASHBANKRP.nbankreco >= '{0}'))))       ", vsenddate);
                // Sorting by output positions 1 and 2 orders the combined rows by voucher date and
                // then by voucher number, across both branches.
                lcMainQuery.AppendFormat(@" order by 1, 2                                              ");

                // The four results come back as TblOpBal, TblClBal, TblRunBal and TblMain. Each
                // balance table holds one row with one column, which may be NULL.
                List<lcQueryList> lcList = new List<lcQueryList>();
                lcQueryList lcQryList1 = new lcQueryList();
                lcQueryList lcQryList2 = new lcQueryList();
                lcQueryList lcQryList3 = new lcQueryList();
                lcQueryList lcQryList4 = new lcQueryList();
                lcQryList1.lcQuery = lcManualRecoOpBal.ToString();
                lcQryList1.lcTableName = "TblOpBal";
                lcQryList2.lcQuery = lcManualRecoClBal.ToString();
                lcQryList2.lcTableName = "TblClBal";
                lcQryList3.lcQuery = lcManualRecoRunBal.ToString();
                lcQryList3.lcTableName = "TblRunBal";
                lcQryList4.lcQuery = lcMainQuery.ToString();
                lcQryList4.lcTableName = "TblMain";
                lcList.Add(lcQryList1);
                lcList.Add(lcQryList2);
                lcList.Add(lcQryList3);
                lcList.Add(lcQryList4);
                // All four queries run in parallel, and the method returns only after every one
                // has finished or one has failed.
                ExecuteQueryUsingThread(lcList);
                lcErrorMessage = "OK";
                return loDataSet;

            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : ";
                throw;
            }
        }

        #endregion

        /// <summary>
        /// DataTable GetDataForBulkAdditionalCHg(long vnFirmnumber, DateTime vFromDate, string vUact, string vcBranchcode, string vcFamilyFrom, string vcFamilyTo, string vcClientCodeFrom, string vcClientCodeTo, int vnfeescode, ref string lcErrorMessage, bool lbReturnError = false).
        /// </summary>
        /// <param name="vnFirmnumber"></param>
        /// <param name="vFromDate"></param>
        /// <param name="vUact"></param>
        /// <param name="vcBranchcode"></param>
        /// <param name="vcFamilyFrom"></param>
        /// <param name="vcFamilyTo"></param>
        /// <param name="vcClientCodeFrom"></param>
        /// <param name="vcClientCodeTo"></param>
        /// <param name="vnfeescode"></param>
        /// <param name="lcErrorMessage"></param>
        /// <param name="lbReturnError"></param>
        /// <returns>DataTable.</returns>
        public DataTable GetDataForBulkAdditionalCHg(long vnFirmnumber, DateTime vFromDate, string vUact, string vcBranchcode,
            string vcFamilyFrom, string vcFamilyTo, string vcClientCodeFrom, string vcClientCodeTo, int vnfeescode,
             ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Collects the optional client filters once so they can be appended to both halves of
            // the UNION below; it stays empty when no filter is given.
            string lcWhere = string.Empty;

            StringBuilder lcquery = new StringBuilder();
            try
            {

                // A non-blank branch code filters on an exact match of the client master's branch
                // code.
                if (!string.IsNullOrWhiteSpace(vcBranchcode))
                {
                    lcWhere = lcWhere + string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeSqlLiteral(vcBranchcode));
                }
                // A range is added only when both ends are non-blank; a lone From or To value is
                // ignored. The non-short-circuit & evaluates both tests, which is harmless because
                // IsNullOrWhiteSpace accepts null.
                if (!string.IsNullOrWhiteSpace(vcFamilyFrom) & !string.IsNullOrWhiteSpace(vcFamilyTo))
                {
                    lcWhere = lcWhere + string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeSqlLiteral(vcFamilyFrom));
                    lcWhere = lcWhere + string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeSqlLiteral(vcFamilyTo));
                }
                // The client range compares the client codes as text, so for example "1201" sorts
                // after "12" and before "13".
                if (!string.IsNullOrWhiteSpace(vcClientCodeFrom) & !string.IsNullOrWhiteSpace(vcClientCodeTo))
                {
                    lcWhere = lcWhere + string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlLiteral(vcClientCodeFrom));
                    lcWhere = lcWhere + string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlLiteral(vcClientCodeTo));
                }

                // Existing Clients

                lcquery.AppendFormat(@" Select TBLCDSLTRNHISTORYNEW.dTransactiondate as dTransactiondate, ");
                // The first SELECT returns existing charge rows: transaction type -10 with the
                // requested fee code, a manual rate above 0 and a transaction date equal to
                // vFromDate.
                lcquery.AppendFormat(@"  TBLCDSLTRNHISTORYNEW.cClientboid as cClientboid, ");
                lcquery.AppendFormat(@"  TBLCDSLCLMAST.cclientname as Clientname, ");
                lcquery.AppendFormat(@"  TBLCDSLCLMAST.cbranchcode as cbranchcode,TBLCDSLCLMAST.cfamilycode as cfamilycode,TBLCDSLCLMAST.cgroupcode as cgroupcode, ");
                lcquery.AppendFormat(@"  TBLCDSLDPCLFEES.cfeesdescription as cfeesdescription,         ");
                lcquery.AppendFormat(@"  TBLCDSLTRNHISTORYNEW.cCdsldescription as cCdsldescription,    ");
                lcquery.AppendFormat(@"  TBLCDSLTRNHISTORYNEW.nManualrate as nManualrate,              ");
                lcquery.AppendFormat(@"  TBLCDSLTRNHISTORYNEW.ncdslcharges as ncdslcharges,            ");
                lcquery.AppendFormat(@"  TBLCDSLTRNHISTORYNEW.Ctransactionbilled as Ctransactionbilled, ");
                lcquery.AppendFormat(@"  TBLCDSLTRNHISTORYNEW.nFeescode as nFeescode                   ");
                lcquery.AppendFormat(@"  From TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW,                        ");
                lcquery.AppendFormat(@"  TBLCDSLCLMAST,                                                ");
                lcquery.AppendFormat(@"  TBLCDSLDPCLFEES      TBLCDSLDPCLFEES                              ");
                lcquery.AppendFormat(@"   Where TBLCDSLTRNHISTORYNEW.nFirmnumber = {0}              ", vnFirmnumber);
                lcquery.AppendFormat(@"  And TBLCDSLTRNHISTORYNEW.nTransactiontype = -10                    ");
                // The (+) marks an Oracle outer join, so a history row with no matching fee
                // definition still appears, with a null fee description.
                lcquery.AppendFormat(@"  And TBLCDSLTRNHISTORYNEW.nfeescode = TBLCDSLDPCLFEES.nfeescode(+)      ");
                lcquery.AppendFormat(@"  and TBLCDSLCLMAST.cclientboid = TBLCDSLTRNHISTORYNEW.cclientboid       ");
                lcquery.AppendFormat(@"  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLTRNHISTORYNEW.nfirmnumber       ");
                lcquery.AppendFormat(@"  and TBLCDSLTRNHISTORYNEW.nfeescode = {0}                          ", vnfeescode);
                lcquery.AppendFormat(@"  and TBLCDSLTRNHISTORYNEW.nManualrate > 0                           ");
                // The date is compared for equality through to_date with a dd/mm/yyyy mask, so
                // only rows stored at midnight of that day match.
                lcquery.AppendFormat(@"  and TBLCDSLTRNHISTORYNEW.dtransactiondate = to_date('{0}','dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                // Clients whose code equals their internal reference number, or whose trimmed code
                // is not exactly 16 characters long, are excluded in both halves.
                lcquery.AppendFormat(@"  and TBLCDSLCLMAST.cclientboid <> TBLCDSLCLMAST.CDPINTERNALREFERENCENO  and length(trim(TBLCDSLCLMAST.cclientboid))=16   ");
                // The shared filters are appended after the fixed conditions; every one of them
                // begins with " And", so it extends the WHERE clause.
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    lcquery.AppendFormat("{0}", lcWhere);
                }
                // New Clients

                if (vUact == "I")
                {
                    lcquery.AppendFormat(@"  union all ");
                    // Placeholder rows carry vFromDate as their date, the text "No data for this
                    // date", zero rate and charges, and a blank billed flag, with the same columns
                    // in the same order as the first SELECT.
                    lcquery.AppendFormat(@" Select to_date('{0}','dd/mm/yyyy') as dTransactiondate, TBLCDSLCLMAST.cClientboid as cClientboid, TBLCDSLCLMAST.cclientname as Clientname, ", vFromDate.ToString("dd/MM/yyyy"));
                    lcquery.AppendFormat(@"  TBLCDSLCLMAST.cbranchcode as cbranchcode,TBLCDSLCLMAST.cfamilycode as cfamilycode,TBLCDSLCLMAST.cgroupcode as cgroupcode, ");
                    lcquery.AppendFormat(@"  TBLCDSLDPCLFEES.cfeesdescription as cfeesdescription, 'No data for this date' as cCdsldescription, 0 as nManualrate, 0 as ncdslcharges, ' ' as Ctransactionbilled, TBLCDSLDPCLFEES.nfeescode as nFeescode ");
                    // The client master and fee table are cross-joined, then the fee table is
                    // restricted to the one fee code, giving one candidate row per qualifying
                    // client of the firm.
                    lcquery.AppendFormat(@"   From TBLCDSLCLMAST ,TBLCDSLDPCLFEES                                                          ");
                    lcquery.AppendFormat(@"  Where TBLCDSLCLMAST.nFirmnumber = {0}                                ", vnFirmnumber);
                    lcquery.AppendFormat(@"  and TBLCDSLCLMAST.cclientboid <> TBLCDSLCLMAST.CDPINTERNALREFERENCENO   and length(trim(TBLCDSLCLMAST.cclientboid))=16           ");
                    lcquery.AppendFormat(@"  and TBLCDSLDPCLFEES.nfeescode ={0}   ", vnfeescode);
                    // NOT EXISTS drops any client that already has a type -10 row with this fee
                    // code, a positive manual rate and this exact date; those clients are covered
                    // by the first SELECT.
                    lcquery.AppendFormat(@"    And not exists                                                          ");
                    lcquery.AppendFormat(@"  (select 'X'                                                               ");
                    lcquery.AppendFormat(@"           from TBLCDSLTRNHISTORYNEW                                            ");
                    lcquery.AppendFormat(@"          where TBLCDSLTRNHISTORYNEW.nTransactiontype = -10                     ");
                    lcquery.AppendFormat(@"            and TBLCDSLTRNHISTORYNEW.nfeescode = {0}                           ", vnfeescode);
                    lcquery.AppendFormat(@"            and TBLCDSLCLMAST.cclientboid = TBLCDSLTRNHISTORYNEW.cclientboid        ");
                    lcquery.AppendFormat(@"            and TBLCDSLCLMAST.nfirmnumber = TBLCDSLTRNHISTORYNEW.nfirmnumber        ");
                    lcquery.AppendFormat(@"            and TBLCDSLTRNHISTORYNEW.dtransactiondate =                         ");
                    lcquery.AppendFormat(@"                to_date('{0}','dd/mm/yyyy')   ", vFromDate.ToString("dd/MM/yyyy"));
                    lcquery.AppendFormat(@"            and TBLCDSLTRNHISTORYNEW.nManualrate > 0                            ");
                    lcquery.AppendFormat(@"            and TBLCDSLCLMAST.cclientboid <> TBLCDSLCLMAST.CDPINTERNALREFERENCENO  and length(trim(TBLCDSLCLMAST.cclientboid))=16 ) ");
                    // The same filter text is appended again, so both halves select from the same
                    // set of clients.
                    if (!string.IsNullOrWhiteSpace(lcWhere))
                    {
                        lcquery.AppendFormat("{0}", lcWhere);
                    }

                }
                // The ref message is set before the query runs; if execution throws, the catch
                // block overwrites it with the error text.
                lcErrorMessage = "OK";
                if (lbReturnError)
                    lcErrorMessage = "OK " + lcquery.ToString();

                // The single query is executed directly and its DataTable returned; loDataSet is
                // not touched.
                return ExecuteDataTable(lcquery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcquery.ToString();
                throw;
            }
        }

        /// <summary>
        /// DataSet GetDataForBillAmendment(long vnFirmnumber, DateTime vFromDate, DateTime vToDate, string vcBranchcodeFrom, string vcBranchcodeTo, string vcFamilyFrom, string vcFamilyTo, string vcClientCodeFrom, string vcClientCodeTo, string vcIsinFrom, string vcIsinTo, string vcBillFrom, string vcBillTo, int? vnfeescodeFrom, int? vnfeescodeTo, ref string lcErrorMessage, bool lbReturnError = false).
        /// </summary>
        /// <param name="vnFirmnumber"></param>
        /// <param name="vFromDate"></param>
        /// <param name="vToDate"></param>
        /// <param name="vcBranchcodeFrom"></param>
        /// <param name="vcBranchcodeTo"></param>
        /// <param name="vcFamilyFrom"></param>
        /// <param name="vcFamilyTo"></param>
        /// <param name="vcClientCodeFrom"></param>
        /// <param name="vcClientCodeTo"></param>
        /// <param name="vcIsinFrom"></param>
        /// <param name="vcIsinTo"></param>
        /// <param name="vcBillFrom"></param>
        /// <param name="vcBillTo"></param>
        /// <param name="vnfeescodeFrom"></param>
        /// <param name="vnfeescodeTo"></param>
        /// <param name="lcErrorMessage"></param>
        /// <param name="lbReturnError"></param>
        /// <returns>DataSet.</returns>
        public DataSet GetDataForBillAmendment(long vnFirmnumber, DateTime vFromDate, DateTime vToDate, string vcBranchcodeFrom, string vcBranchcodeTo,
            string vcFamilyFrom, string vcFamilyTo, string vcClientCodeFrom, string vcClientCodeTo, string vcIsinFrom, string vcIsinTo, string vcBillFrom, string vcBillTo,
            int? vnfeescodeFrom, int? vnfeescodeTo, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Filters are gathered once and appended to both UNION branches. The bill-check query
            // later does not use them.
            string lcWhere = string.Empty;
            StringBuilder lcquery = new StringBuilder();
            StringBuilder lcquery1 = new StringBuilder();
            try
            {
                // Branch and family ranges compare trimmed codes, so trailing spaces stored in
                // fixed-width columns do not affect where a value falls in the range.
                if (!string.IsNullOrWhiteSpace(vcBranchcodeFrom) & !string.IsNullOrWhiteSpace(vcBranchcodeTo))
                {
                    lcWhere = lcWhere + string.Format(" And (trim(TBLCDSLCLMAST.cbranchcode) >= '{0}' ", EscapeSqlLiteral(vcBranchcodeFrom));
                    lcWhere = lcWhere + string.Format(" And trim(TBLCDSLCLMAST.cbranchcode) <= '{0}' )", EscapeSqlLiteral(vcBranchcodeTo));
                }
                if (!string.IsNullOrWhiteSpace(vcFamilyFrom) & !string.IsNullOrWhiteSpace(vcFamilyTo))
                {
                    lcWhere = lcWhere + string.Format(" And (trim(TBLCDSLCLMAST.cfamilycode) >= '{0}' ", EscapeSqlLiteral(vcFamilyFrom));
                    lcWhere = lcWhere + string.Format(" And trim(TBLCDSLCLMAST.cfamilycode) <= '{0}' )", EscapeSqlLiteral(vcFamilyTo));
                }
                if (!string.IsNullOrWhiteSpace(vcClientCodeFrom) & !string.IsNullOrWhiteSpace(vcClientCodeTo))
                {
                    lcWhere = lcWhere + string.Format(" And (TBLCDSLCLMAST.cclientboid >= '{0}' ", EscapeSqlLiteral(vcClientCodeFrom));
                    lcWhere = lcWhere + string.Format(" And TBLCDSLCLMAST.cclientboid <= '{0}' )", EscapeSqlLiteral(vcClientCodeTo));
                }
                if (!string.IsNullOrWhiteSpace(vcBillFrom) & !string.IsNullOrWhiteSpace(vcBillTo))
                {
                    // Bill numbers are parsed with Convert.ToInt64 and written without quotes; a
                    // non-numeric entry throws FormatException before any SQL runs.
                    lcWhere = lcWhere + string.Format(" And (TBLCDSLTRNHISTORYNEW.nbillnumber >= {0} ", Convert.ToInt64(vcBillFrom));
                    lcWhere = lcWhere + string.Format(" And TBLCDSLTRNHISTORYNEW.nbillnumber <= {0} )", Convert.ToInt64(vcBillTo));
                }
                if (!string.IsNullOrWhiteSpace(vcIsinFrom) & !string.IsNullOrWhiteSpace(vcIsinTo))
                {
                    lcWhere = lcWhere + string.Format(" And (TBLCDSLTRNHISTORYNEW.cisincode >= '{0}' ", EscapeSqlLiteral(vcIsinFrom));
                    lcWhere = lcWhere + string.Format(" And TBLCDSLTRNHISTORYNEW.cisincode <= '{0}' )", EscapeSqlLiteral(vcIsinTo));
                }
                // Fee-code bounds are nullable ints, and the range is applied only when both have
                // a value; the formatted value is the plain number.
                if ((vnfeescodeFrom.HasValue) & (vnfeescodeTo.HasValue))
                {
                    lcWhere = lcWhere + string.Format(" And (TBLCDSLTRNHISTORYNEW.nfeescode >= {0} ", vnfeescodeFrom);
                    lcWhere = lcWhere + string.Format(" And TBLCDSLTRNHISTORYNEW.nfeescode <= {0} )", vnfeescodeTo);
                }
                // The first branch lists billed, included transactions whose fee code is outside
                // the fixed set of eleven codes, with the ISIN short name as description.
                lcquery.AppendFormat(@"         select TBLCDSLTRNHISTORYNEW.NBILLNUMBER,TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE,            ");
                lcquery.AppendFormat(@"        TBLCDSLTRNHISTORYNEW.CCLIENTBOID,TBLCDSLCLMAST.cclientname, TBLCDSLTRNHISTORYNEW.CISINCODE,    ");
                lcquery.AppendFormat(@"        TBLCDSLISIN.cisinshortname as cisinshortname,                                          ");
                // Here and in the three rate and charge columns below, a zero or null value
                // becomes an empty string, and any other value is shown as it is.
                lcquery.AppendFormat(@"        decode(nvl(TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE, 0), 0,'',nvl(TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE, 0)) as NCDSLRATEAPPLICABLE,  ");
                lcquery.AppendFormat(@"        TBLCDSLTRNHISTORYNEW.CDRCR,                                                                      ");
                lcquery.AppendFormat(@"        TBLCDSLTRNHISTORYNEW.CCDSLDESCRIPTION,                                                           ");
                lcquery.AppendFormat(@"        TBLCDSLTRNHISTORYNEW.NQUANTITY,                                                                  ");
                lcquery.AppendFormat(@"        decode(nvl(TBLCDSLTRNHISTORYNEW.NRATEAPPLIED, 0),0,'',nvl(TBLCDSLTRNHISTORYNEW.NRATEAPPLIED, 0))  as NRATEAPPLIED, ");
                lcquery.AppendFormat(@"        decode(nvl(TBLCDSLTRNHISTORYNEW.NCDSLCHARGES, 0),0,'',nvl(TBLCDSLTRNHISTORYNEW.NCDSLCHARGES, 0)) as NCDSLCHARGES,  ");
                lcquery.AppendFormat(@"        decode(nvl(TBLCDSLTRNHISTORYNEW.nmanualrate, 0),0,'',nvl(TBLCDSLTRNHISTORYNEW.nmanualrate, 0)) as nmanualrate,     ");
                lcquery.AppendFormat(@"        TBLCDSLTRNHISTORYNEW.nfeescode,                                                                  ");
                lcquery.AppendFormat(@"        TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO,                                                         ");
                lcquery.AppendFormat(@"        TBLCDSLTRNHISTORYNEW.NCDSLTRADENO,                                                               ");
                lcquery.AppendFormat(@"        TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE,                                                           ");
                // cflag is always 'A' in both branches, and the invoice number comes from the bill
                // summary row the transaction was billed on.
                lcquery.AppendFormat(@"        'A' as cflag  ,   TBLCDSLBILLSUMMARY.cldinvoiceno,                                                                            ");
                lcquery.AppendFormat(@"     TBLCDSLBILLSUMMARY.Cclientstate as Cclientbillstate,                      ");
                lcquery.AppendFormat(@"     TBLCDSLBILLSUMMARY.Cclientservicestate as Cclientbillservicestate,      ");

                // When the firm parameter cchkbranchservicestate is 'N' or null, cclientstate is
                // the client's state. Otherwise it is the client's service state, falling back to
                // the client's state when that is empty.
                lcquery.AppendFormat(@"     case                                                                    ");
                lcquery.AppendFormat(@"       when nvl(tblcdslparameter.cchkbranchservicestate, 'N') = 'N' then     ");
                lcquery.AppendFormat(@"        trim(tblcdslcldetails.cclientstate)                                  ");
                lcquery.AppendFormat(@"       else                                                                  ");
                lcquery.AppendFormat(@"        coalesce(trim(tblcdslcldetails.cclientservicestate),                 ");
                lcquery.AppendFormat(@"                 trim(tblcdslcldetails.cclientstate))                        ");
                lcquery.AppendFormat(@"     end as cclientstate,                                                    ");

                // With the parameter at 'N' or null, the service state is the client's service
                // state, falling back to the branch's state. Otherwise it is always the branch's
                // state.
                lcquery.AppendFormat(@"     case                                                                    ");
                lcquery.AppendFormat(@"       when nvl(tblcdslparameter.cchkbranchservicestate, 'N') = 'N' then     ");
                lcquery.AppendFormat(@"        coalesce(trim(tblcdslcldetails.cclientservicestate),                 ");
                lcquery.AppendFormat(@"                 trim(tblcdslbrmast.cbranchstate))                           ");
                lcquery.AppendFormat(@"       else                                                                  ");
                lcquery.AppendFormat(@"        trim(tblcdslbrmast.cbranchstate)                                     ");
                lcquery.AppendFormat(@"     end as cclientservicestate                                              ");

                // The eight tables are comma-joined; only TBLCDSLISIN is outer-joined, so
                // transactions without an ISIN record still appear with an empty short name.
                lcquery.AppendFormat(@"   from TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST, TBLCDSLDPCLFEES, TBLCDSLISIN, TBLCDSLBILLSUMMARY ,  tblcdslbrmast, tblcdslparameter, tblcdslcldetails                           ");
                lcquery.AppendFormat(@"  where TBLCDSLTRNHISTORYNEW.nfeescode = TBLCDSLDPCLFEES.nfeescode                                           ");
                // These are the eleven fee codes that the second branch takes instead, so each
                // transaction falls into at most one branch.
                lcquery.AppendFormat(@"    and (TBLCDSLTRNHISTORYNEW.nfeescode <> 1 and TBLCDSLTRNHISTORYNEW.nfeescode <> 2 and                     ");
                lcquery.AppendFormat(@"        TBLCDSLTRNHISTORYNEW.nfeescode <> 31 and TBLCDSLTRNHISTORYNEW.nfeescode <> 32 and                    ");
                lcquery.AppendFormat(@"         TBLCDSLTRNHISTORYNEW.nfeescode <> 40 and TBLCDSLTRNHISTORYNEW.nfeescode <> 41 and                   ");
                lcquery.AppendFormat(@"         TBLCDSLTRNHISTORYNEW.nfeescode <> 58 and TBLCDSLTRNHISTORYNEW.nfeescode <> 61 and                   ");
                lcquery.AppendFormat(@"         TBLCDSLTRNHISTORYNEW.nfeescode <> 44 and TBLCDSLTRNHISTORYNEW.nfeescode <> 45 and                   ");
                lcquery.AppendFormat(@"         TBLCDSLTRNHISTORYNEW.nfeescode <> 46)                                                           ");
                lcquery.AppendFormat(@"    and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid                                         ");
                lcquery.AppendFormat(@"    and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                                         ");
                // Only transactions flagged as billed are offered here, and the bill summary join
                // below ties each one to its bill.
                lcquery.AppendFormat(@"    and TBLCDSLTRNHISTORYNEW.ctransactionbilled = 'Y'                                                    ");
                lcquery.AppendFormat(@"    and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode(+)                                            ");
                lcquery.AppendFormat(@"    and TBLCDSLTRNHISTORYNEW.cincludetransaction = 'Y'                                                   ");
                lcquery.AppendFormat(@"    and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLBILLSUMMARY.cclientboid                                    ");
                lcquery.AppendFormat(@"    and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLBILLSUMMARY.nfirmnumber                                    ");
                // The bill summary stores the bill number as text, so it is converted with
                // to_number to match; a non-numeric value there would make the query fail.
                lcquery.AppendFormat(@"    and TBLCDSLTRNHISTORYNEW.nbillnumber = to_number(TBLCDSLBILLSUMMARY.cbillnumber)                         ");
                // Bill summaries flagged 'Y' in CBSDAACCOUNT are excluded; a null flag counts as
                // 'N' and is kept.
                lcquery.AppendFormat(@"    and nvl(TBLCDSLBILLSUMMARY.CBSDAACCOUNT, 'N') != 'Y'                                                 ");

                lcquery.AppendFormat(@"      and TBLCDSLCLMAST.cclientboid = tblcdslcldetails.cclientboid   ");
                lcquery.AppendFormat(@" and TBLCDSLCLMAST.nfirmnumber = tblcdslcldetails.nfirmnumber  ");
                lcquery.AppendFormat(@" and TBLCDSLCLMAST.Cbranchcode = tblcdslbrmast.Cbranchcode     ");
                lcquery.AppendFormat(@" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber     ");
                lcquery.AppendFormat(@" and TBLCDSLCLMAST.nfirmnumber = tblcdslparameter.nfirmnumber  ");

                // The firm filter and the inclusive date range are appended last in each branch,
                // followed by the optional filters.
                lcquery.AppendFormat(@"    and TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0} ", vnFirmnumber);
                lcquery.AppendFormat(@"    AND TBLCDSLTRNHISTORYNEW.dtransactiondate >= to_date('{0}', 'dd/mm/yyyy')      ", vFromDate.ToString("dd/MM/yyyy"));
                lcquery.AppendFormat(@"    and TBLCDSLTRNHISTORYNEW.dtransactiondate <= to_date('{0}', 'dd/mm/yyyy')      ", vToDate.ToString("dd/MM/yyyy"));
                // Every optional filter starts with " And", so the text can simply be appended
                // after the fixed conditions.
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    lcquery.AppendFormat("{0}", lcWhere);
                }
                // The second branch takes only the eleven fee codes and uses the fee table's
                // cnewfeesdescription in the cisinshortname column, keeping the column layout
                // identical to the first branch.
                lcquery.AppendFormat(" union all                                                                                           ");
                lcquery.AppendFormat(" select TBLCDSLTRNHISTORYNEW.NBILLNUMBER,                                                                ");
                lcquery.AppendFormat("        TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE,                                                           ");
                lcquery.AppendFormat("        TBLCDSLTRNHISTORYNEW.CCLIENTBOID,                                                                ");
                lcquery.AppendFormat("        TBLCDSLCLMAST.cclientname,                                                                       ");
                lcquery.AppendFormat("        TBLCDSLTRNHISTORYNEW.CISINCODE,                                                                  ");
                lcquery.AppendFormat("        TBLCDSLDPCLFEES.cnewfeesdescription as cisinshortname,                                           ");
                lcquery.AppendFormat("        decode(nvl(TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE, 0),0,'',nvl(TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE, 0)) as NCDSLRATEAPPLICABLE, ");
                lcquery.AppendFormat("        TBLCDSLTRNHISTORYNEW.CDRCR,                                                                       ");
                lcquery.AppendFormat("        TBLCDSLTRNHISTORYNEW.CCDSLDESCRIPTION,                                                            ");
                lcquery.AppendFormat("        TBLCDSLTRNHISTORYNEW.NQUANTITY,                                                                   ");
                lcquery.AppendFormat("        decode(nvl(TBLCDSLTRNHISTORYNEW.NRATEAPPLIED, 0), 0,'', nvl(TBLCDSLTRNHISTORYNEW.NRATEAPPLIED, 0)) as NRATEAPPLIED, ");
                lcquery.AppendFormat("        decode(nvl(TBLCDSLTRNHISTORYNEW.NCDSLCHARGES, 0), 0,'', nvl(TBLCDSLTRNHISTORYNEW.NCDSLCHARGES, 0)) as NCDSLCHARGES, ");
                lcquery.AppendFormat("        decode(nvl(TBLCDSLTRNHISTORYNEW.nmanualrate, 0),  0,'', nvl(TBLCDSLTRNHISTORYNEW.nmanualrate, 0)) as nmanualrate,   ");
                lcquery.AppendFormat("        TBLCDSLTRNHISTORYNEW.nfeescode,                                                                   ");
                lcquery.AppendFormat("        TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO,                                                          ");
                lcquery.AppendFormat("        TBLCDSLTRNHISTORYNEW.NCDSLTRADENO,                                                                ");
                lcquery.AppendFormat("        TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE,                                                            ");
                lcquery.AppendFormat("        'A' as cflag   ,  TBLCDSLBILLSUMMARY.cldinvoiceno,                                                                               ");
                lcquery.AppendFormat("     TBLCDSLBILLSUMMARY.Cclientstate as Cclientbillstate,                      ");
                lcquery.AppendFormat("     TBLCDSLBILLSUMMARY.Cclientservicestate as Cclientbillservicestate,      ");

                lcquery.AppendFormat("     case                                                                    ");
                lcquery.AppendFormat("       when nvl(tblcdslparameter.cchkbranchservicestate, 'N') = 'N' then     ");
                lcquery.AppendFormat("        trim(tblcdslcldetails.cclientstate)                                  ");
                lcquery.AppendFormat("       else                                                                  ");
                lcquery.AppendFormat("        coalesce(trim(tblcdslcldetails.cclientservicestate),                 ");
                lcquery.AppendFormat("                 trim(tblcdslcldetails.cclientstate))                        ");
                lcquery.AppendFormat("     end as cclientstate,                                                    ");

                lcquery.AppendFormat("     case                                                                    ");
                lcquery.AppendFormat("       when nvl(tblcdslparameter.cchkbranchservicestate, 'N') = 'N' then     ");
                lcquery.AppendFormat("        coalesce(trim(tblcdslcldetails.cclientservicestate),                 ");
                lcquery.AppendFormat("                 trim(tblcdslbrmast.cbranchstate))                           ");
                lcquery.AppendFormat("       else                                                                  ");
                lcquery.AppendFormat("        trim(tblcdslbrmast.cbranchstate)                                     ");
                lcquery.AppendFormat("     end as cclientservicestate                                              ");

                lcquery.AppendFormat("   from TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST, TBLCDSLDPCLFEES, TBLCDSLISIN, TBLCDSLBILLSUMMARY ,  tblcdslbrmast, tblcdslparameter, tblcdslcldetails                              ");
                lcquery.AppendFormat("  where TBLCDSLTRNHISTORYNEW.nfeescode = TBLCDSLDPCLFEES.nfeescode                                            ");
                // This list must match the exclusion list of the first branch exactly, or rows
                // would be duplicated or lost between the two branches.
                lcquery.AppendFormat("    and (TBLCDSLTRNHISTORYNEW.nfeescode = 1 or TBLCDSLTRNHISTORYNEW.nfeescode = 2 or                          ");
                lcquery.AppendFormat("        TBLCDSLTRNHISTORYNEW.nfeescode = 31 or TBLCDSLTRNHISTORYNEW.nfeescode = 32 or                         ");
                lcquery.AppendFormat("        TBLCDSLTRNHISTORYNEW.nfeescode = 40 or TBLCDSLTRNHISTORYNEW.nfeescode = 41 or                         ");
                lcquery.AppendFormat("         TBLCDSLTRNHISTORYNEW.nfeescode = 58 or TBLCDSLTRNHISTORYNEW.nfeescode = 61 or                        ");
                lcquery.AppendFormat("         TBLCDSLTRNHISTORYNEW.nfeescode = 44 or TBLCDSLTRNHISTORYNEW.nfeescode = 45 or                        ");
                lcquery.AppendFormat("         TBLCDSLTRNHISTORYNEW.nfeescode = 46)                                                             ");
                // Rows with this exact description are left out of the second branch.
                lcquery.AppendFormat("    and TBLCDSLTRNHISTORYNEW.ccdsldescription <> 'CDSL AMC FOR CORPORATE CLIENT'                          ");
                lcquery.AppendFormat("    and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLMAST.cclientboid                                          ");
                lcquery.AppendFormat("    and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                                          ");
                // Unlike the first branch, this branch has no cincludetransaction test; it relies
                // on the billed flag alone.
                lcquery.AppendFormat("    and TBLCDSLTRNHISTORYNEW.ctransactionbilled = 'Y'                                                     ");
                lcquery.AppendFormat("    and TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode(+)                                             ");
                lcquery.AppendFormat("    and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLBILLSUMMARY.cclientboid                                     ");
                lcquery.AppendFormat("    and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLBILLSUMMARY.nfirmnumber                                     ");
                lcquery.AppendFormat("    and TBLCDSLTRNHISTORYNEW.nbillnumber = to_number(TBLCDSLBILLSUMMARY.cbillnumber)                          ");

                lcquery.AppendFormat("    and nvl(TBLCDSLBILLSUMMARY.CBSDAACCOUNT, 'N') != 'Y'                                                  ");
                lcquery.AppendFormat("      and TBLCDSLCLMAST.cclientboid = tblcdslcldetails.cclientboid   ");
                lcquery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = tblcdslcldetails.nfirmnumber  ");
                lcquery.AppendFormat(" and TBLCDSLCLMAST.Cbranchcode = tblcdslbrmast.Cbranchcode     ");
                lcquery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber     ");
                lcquery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = tblcdslparameter.nfirmnumber  ");

                // The firm and date conditions are repeated because each UNION branch has its own
                // WHERE clause.
                lcquery.AppendFormat("    and TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = {0} ", vnFirmnumber);
                lcquery.AppendFormat("    AND TBLCDSLTRNHISTORYNEW.dtransactiondate >= to_date('{0}', 'dd/mm/yyyy')      ", vFromDate.ToString("dd/MM/yyyy"));
                lcquery.AppendFormat("    and TBLCDSLTRNHISTORYNEW.dtransactiondate <= to_date('{0}', 'dd/mm/yyyy')      ", vToDate.ToString("dd/MM/yyyy"));
                // The same filter text is added to the second branch, so both halves honour the
                // same ranges.
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    lcquery.AppendFormat("{0}", lcWhere);
                }
                // If PBS Bills is already Extracted then should not get for edit
                lcquery1.AppendFormat(" select TBLCDSLBILLSUMMARY.cstatusflag, TBLCDSLBILLSUMMARY.cclientboid,                 ");
                // This query lists bill summaries not flagged 'Y' for billed, included
                // transactions in the date range. The join gives one row per matching transaction,
                // so a bill with several transactions appears several times.
                lcquery1.AppendFormat("  TBLCDSLBILLSUMMARY.cbillnumber, TBLCDSLBILLSUMMARY.dbilldate  , TBLCDSLBILLSUMMARY.cldinvoiceno   ");
                lcquery1.AppendFormat("  from TBLCDSLBILLSUMMARY, TBLCDSLTRNHISTORYNEW                                          ");
                lcquery1.AppendFormat("  Where TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLTRNHISTORYNEW.nfirmnumber                ");
                lcquery1.AppendFormat("  and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLTRNHISTORYNEW.cclientboid                  ");
                lcquery1.AppendFormat("  and to_number(TBLCDSLBILLSUMMARY.cbillnumber) = TBLCDSLTRNHISTORYNEW.nbillnumber       ");
                lcquery1.AppendFormat("  and TBLCDSLBILLSUMMARY.nfirmnumber =  {0} ", vnFirmnumber);
                lcquery1.AppendFormat("  and TBLCDSLTRNHISTORYNEW.nfirmnumber =  {0} ", vnFirmnumber);
                // Only summaries whose status flag is not 'Y' are listed; a null status flag does
                // not satisfy <> in SQL and is left out as well.
                lcquery1.AppendFormat("  and TBLCDSLBILLSUMMARY.cstatusflag <> 'Y'                                          ");
                lcquery1.AppendFormat("  and TBLCDSLTRNHISTORYNEW.dtransactiondate >= to_date('{0}', 'dd/mm/yyyy')      ", vFromDate.ToString("dd/MM/yyyy"));
                lcquery1.AppendFormat("  and TBLCDSLTRNHISTORYNEW.dtransactiondate <= to_date('{0}', 'dd/mm/yyyy')      ", vToDate.ToString("dd/MM/yyyy"));
                lcquery1.AppendFormat("  and TBLCDSLTRNHISTORYNEW.ctransactionbilled = 'Y'                                  ");
                lcquery1.AppendFormat("  and TBLCDSLTRNHISTORYNEW.cincludetransaction = 'Y'                                 ");
                // The results come back as TblMain and TblBillCheck and are run in parallel;
                // callers look them up by name.
                List<lcQueryList> lcList = new List<lcQueryList>();
                lcQueryList lcQryList1 = new lcQueryList();
                lcQueryList lcQryList2 = new lcQueryList();
                lcQryList1.lcQuery = lcquery.ToString();
                lcQryList1.lcTableName = "TblMain";
                lcQryList2.lcQuery = lcquery1.ToString();
                lcQryList2.lcTableName = "TblBillCheck";
                lcList.Add(lcQryList1);
                lcList.Add(lcQryList2);
                ExecuteQueryUsingThread(lcList);
                lcErrorMessage = "OK";
                // With lbReturnError set, the message also carries the main query text, but not
                // the bill-check query.
                if (lbReturnError)
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcquery.ToString();
                return loDataSet;

            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcquery.ToString();
                throw;
            }
        }

        /// <summary>
        /// DataTable GetListData(long vnFirmnumber, DateTime vFromDate, DateTime vToDate, string vOption, string vccode, ref string lcErrorMessage, bool lbReturnError = false).
        /// </summary>
        /// <param name="vnFirmnumber"></param>
        /// <param name="vFromDate"></param>
        /// <param name="vToDate"></param>
        /// <param name="vOption"></param>
        /// <param name="vccode"></param>
        /// <param name="lcErrorMessage"></param>
        /// <param name="lbReturnError"></param>
        /// <returns>DataTable.</returns>
        public DataTable GetListData(long vnFirmnumber, DateTime vFromDate, DateTime vToDate, string vOption, string vccode,
            ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcquery = new StringBuilder();
            try
            {
                // Each option picks a distinct list for a lookup, limited to billed, included
                // transactions of the firm in the date range. The code filter is a prefix match,
                // so "AB" becomes LIKE 'AB%'.
                switch (vOption)
                {
                    case "Branch":
                        lcquery.AppendFormat("SELECT distinct TBLCDSLTRNHISTORYNEW.NFIRMNUMBER , tblcdslbrmast.Cbranchname,tblcdslbrmast.cbranchcode  ");
                        lcquery.AppendFormat(" FROM TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST,tblcdslbrmast WHERE TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID ");
                        lcquery.AppendFormat(" AND TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER ");
                        lcquery.AppendFormat(" AND TBLCDSLCLMAST.NFIRMNUMBER = tblcdslbrmast.NFIRMNUMBER ");
                        lcquery.AppendFormat(" AND TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                        lcquery.AppendFormat(" and ( TBLCDSLTRNHISTORYNEW.dtransactiondate>= to_date('{0}','dd/mm/yyyy') ",
                           vFromDate.ToString("dd/MM/yyyy"));
                        lcquery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<= to_date('{0}','dd/mm/yyyy') ) ", vToDate.ToString("dd/MM/yyyy"));
                        lcquery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cincludetransaction = 'Y' ");
                        lcquery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.ctransactionbilled = 'Y' ");
                        // Escaping doubles quotes only; % or _ typed in vccode still act as LIKE
                        // wildcards, and an empty code matches every branch.
                        lcquery.AppendFormat(" and  TBLCDSLTRNHISTORYNEW.nfirmnumber={0} and TBLCDSLCLMAST.cbranchcode  like '{1}%' ", vnFirmnumber, EscapeSqlLiteral(vccode));
                        break;

                    case "Family":
                        lcquery.AppendFormat("SELECT distinct TBLCDSLTRNHISTORYNEW.NFIRMNUMBER , TBLCDSLFAMILY.cfamilyname,TBLCDSLFAMILY.cfamilycode  ");
                        lcquery.AppendFormat(" FROM TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST,TBLCDSLFAMILY WHERE TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID ");
                        lcquery.AppendFormat(" AND TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER ");
                        lcquery.AppendFormat(" AND TBLCDSLCLMAST.NFIRMNUMBER = TBLCDSLFAMILY.NFIRMNUMBER ");
                        lcquery.AppendFormat(" AND TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode ");
                        // Families are matched on branch as well as family code, so the same
                        // family code under two branches gives two rows.
                        lcquery.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                        lcquery.AppendFormat(" and ( TBLCDSLTRNHISTORYNEW.dtransactiondate>= to_date('{0}','dd/mm/yyyy') ",
                           vFromDate.ToString("dd/MM/yyyy"));
                        lcquery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<= to_date('{0}','dd/mm/yyyy') ) ", vToDate.ToString("dd/MM/yyyy"));
                        lcquery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cincludetransaction = 'Y' ");
                        lcquery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.ctransactionbilled = 'Y' ");
                        lcquery.AppendFormat(" and  TBLCDSLTRNHISTORYNEW.nfirmnumber={0} and TBLCDSLCLMAST.cfamilycode  like '{1}%' ", vnFirmnumber, EscapeSqlLiteral(vccode));
                        break;

                    case "Client":
                        // Including the bill number gives one row per client and bill, not one per
                        // client.
                        lcquery.AppendFormat("SELECT distinct TBLCDSLTRNHISTORYNEW.NFIRMNUMBER , TBLCDSLCLMAST.CCLIENTNAME,TBLCDSLTRNHISTORYNEW.CCLIENTboid, TBLCDSLTRNHISTORYNEW.NBILLNUMBER  ");
                        lcquery.AppendFormat(" FROM TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST WHERE TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID ");
                        lcquery.AppendFormat(" AND TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER ");
                        lcquery.AppendFormat(" and ( TBLCDSLTRNHISTORYNEW.dtransactiondate>= to_date('{0}','dd/mm/yyyy') ",
                           vFromDate.ToString("dd/MM/yyyy"));
                        lcquery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<= to_date('{0}','dd/mm/yyyy') ) ", vToDate.ToString("dd/MM/yyyy"));
                        lcquery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cincludetransaction = 'Y' ");
                        lcquery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.ctransactionbilled = 'Y' ");
                        lcquery.AppendFormat(" and  TBLCDSLTRNHISTORYNEW.nfirmnumber={0} and TBLCDSLTRNHISTORYNEW.cclientboid like '{1}%' ", vnFirmnumber, EscapeSqlLiteral(vccode));
                        break;

                    case "Bill":
                        lcquery.AppendFormat("SELECT distinct TBLCDSLTRNHISTORYNEW.NFIRMNUMBER , TBLCDSLTRNHISTORYNEW.nBILLNUMBER,TBLCDSLCLMAST.CCLIENTNAME,TBLCDSLTRNHISTORYNEW.CCLIENTboid  ");
                        lcquery.AppendFormat(" FROM TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST WHERE TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID ");
                        lcquery.AppendFormat(" AND TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER ");
                        lcquery.AppendFormat(" and ( TBLCDSLTRNHISTORYNEW.dtransactiondate>= to_date('{0}','dd/mm/yyyy') ",
                           vFromDate.ToString("dd/MM/yyyy"));
                        lcquery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<= to_date('{0}','dd/mm/yyyy') ) ", vToDate.ToString("dd/MM/yyyy"));
                        lcquery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cincludetransaction = 'Y' ");
                        lcquery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.ctransactionbilled = 'Y' ");
                        lcquery.AppendFormat(" and  TBLCDSLTRNHISTORYNEW.nfirmnumber={0} ", vnFirmnumber);
                        // A blank code or "0" means no bill filter. Otherwise the code is parsed
                        // as a number and used as a text prefix of the bill number, so "12"
                        // matches bills 12, 120 and 1234.
                        if (!string.IsNullOrWhiteSpace(vccode) && vccode != "0")
                        {
                            // Parsing with Convert.ToInt64 throws for non-numeric input and drops
                            // leading zeros, so "012" filters as "12".
                            lcquery.AppendFormat(" and to_char(TBLCDSLTRNHISTORYNEW.nBILLNUMBER) like '{0}%' ", Convert.ToInt64(vccode));
                        }
                        break;

                    case "Isin":
                        lcquery.AppendFormat("SELECT distinct TBLCDSLTRNHISTORYNEW.NFIRMNUMBER , TBLCDSLTRNHISTORYNEW.cisincode,TBLCDSLISIN.cisinshortname   ");
                        lcquery.AppendFormat(" FROM TBLCDSLTRNHISTORYNEW, TBLCDSLISIN WHERE TBLCDSLTRNHISTORYNEW.cisincode = TBLCDSLISIN.cisincode ");
                        lcquery.AppendFormat(" and ( TBLCDSLTRNHISTORYNEW.dtransactiondate>= to_date('{0}','dd/mm/yyyy') ",
                           vFromDate.ToString("dd/MM/yyyy"));
                        lcquery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<= to_date('{0}','dd/mm/yyyy') ) ", vToDate.ToString("dd/MM/yyyy"));
                        lcquery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cincludetransaction = 'Y' ");
                        lcquery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.ctransactionbilled = 'Y' ");
                        lcquery.AppendFormat(" and  TBLCDSLTRNHISTORYNEW.nfirmnumber={0} and TBLCDSLTRNHISTORYNEW.cisincode like '{1}%' ", vnFirmnumber, EscapeSqlLiteral(vccode));
                        break;

                    // Fee codes are listed with the fee table's cnewfeesdescription.
                    case "Feescode":
                        lcquery.AppendFormat("SELECT distinct TBLCDSLTRNHISTORYNEW.NFIRMNUMBER , TBLCDSLTRNHISTORYNEW.nfeescode,TBLCDSLDPCLFEES.cnewfeesdescription   ");
                        lcquery.AppendFormat(" FROM TBLCDSLTRNHISTORYNEW, TBLCDSLDPCLFEES WHERE TBLCDSLTRNHISTORYNEW.nfeescode = TBLCDSLDPCLFEES.nfeescode ");
                        lcquery.AppendFormat(" and ( TBLCDSLTRNHISTORYNEW.dtransactiondate>= to_date('{0}','dd/mm/yyyy') ",
                        vFromDate.ToString("dd/MM/yyyy"));
                        lcquery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<= to_date('{0}','dd/mm/yyyy') ) ", vToDate.ToString("dd/MM/yyyy"));
                        lcquery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cincludetransaction = 'Y' ");
                        lcquery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.ctransactionbilled = 'Y' ");
                        lcquery.AppendFormat(" and  TBLCDSLTRNHISTORYNEW.nfirmnumber={0} ", vnFirmnumber);
                        // Here "0" is not treated as "no filter": it is parsed and matches fee
                        // codes whose text starts with 0.
                        if (!string.IsNullOrWhiteSpace(vccode))
                        {
                            lcquery.AppendFormat(" and to_char(TBLCDSLTRNHISTORYNEW.nfeescode) like '{0}%' ", Convert.ToInt64(vccode));
                        }
                        break;
                }
                // An option outside the six cases leaves the builder empty, and that empty text is
                // still passed to ExecuteDataTable.
                lcErrorMessage = "OK";
                if (lbReturnError)
                    lcErrorMessage = "OK " + lcquery.ToString();
                
                // The query runs synchronously on the calling thread and does not use loDataSet.
                return ExecuteDataTable(lcquery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcquery.ToString();
                throw;
            }
        }


        /// <summary>
        /// GetListForDoucumentIdPodStatus(long vFirmnumber, ref string lcErrorMessage, bool lbReturnError = false)
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="lcErrorMessage"></param>
        /// <param name="lbReturnError"></param>
        /// <returns>DataSet.</returns>
        public DataSet GetListForDoucumentIdPodStatus(long vFirmnumber,
            ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcDocuQuery = new StringBuilder();
            StringBuilder lcPodQuery = new StringBuilder();
            try
            {
                // Both lookups read whole tables, with no firm condition, each sorted for display.
                lcDocuQuery.AppendFormat("select CDOCUMENTDESC,NDOCUMENTCODE from TBLCDSLDOCUMENT Order by cdocumentdesc");
                lcPodQuery.AppendFormat("select nPodStatus,cPodStatusdesc from TBLCDSLPODSTATUS Order by nPodStatus");
                lcErrorMessage = "OK";
                List<lcQueryList> lcList = new List<lcQueryList>();
                lcQueryList lcQryList1 = new lcQueryList();
                lcQueryList lcQryList2 = new lcQueryList();

                lcQryList1.lcQuery = lcDocuQuery.ToString();
                lcQryList1.lcTableName = "TblDocId";
                lcQryList2.lcQuery = lcPodQuery.ToString();
                lcQryList2.lcTableName = "TblPodStatus";
                lcList.Add(lcQryList1);
                lcList.Add(lcQryList2);
                // The two lists come back as TblDocId and TblPodStatus in a new loDataSet.
                ExecuteQueryUsingThread(lcList);
                lcErrorMessage = "OK";
                return loDataSet;
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcPodQuery.ToString();
                throw;
            }
        }

        #region DoucumentIdPodStatus
        /// <summary>
        /// Returns courier names and codes sorted by name, either all couriers or only the one
        /// whose code equals vCode exactly.
        /// </summary>
        public DataTable GetListForCourier(long vFirmnumber, string vCode,
            ref string lcErrorMessage, bool lbReturnError = false)
        {
            try
            {
                StringBuilder lcMainQuery = new StringBuilder();
                lcMainQuery.AppendFormat(@"select ccouriername,ccouriercode from TBLCDSLCOURIER ");
                if (!string.IsNullOrWhiteSpace(vCode))
                {
                    // A non-blank code adds an exact-match filter; leading or trailing spaces in
                    // vCode are kept inside the literal.
                    lcMainQuery.AppendFormat(@" where ccouriercode = '{0}' ", EscapeSqlLiteral(vCode));
                }
                lcMainQuery.AppendFormat(@" Order by ccouriername ");
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcMainQuery.ToString());
            }

            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcMainQuery.ToString();
                throw;
            }
        }

        /// <summary>
        /// Returns name and client code for the firm's clients with status 'A', sorted by client
        /// code, or the one client whose code equals vCode.
        /// </summary>
        public DataTable GetListForClient(long vFirmnumber, string vCode,
            ref string lcErrorMessage, bool lbReturnError = false)
        {
            try
            {
                StringBuilder lcMainQuery = new StringBuilder();
                lcMainQuery.AppendFormat("select cclientname,cclientboid from TBLCDSLCLMAST where TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                // Clients with any status other than 'A' are never listed, even when their code is
                // asked for directly.
                lcMainQuery.AppendFormat(" and  cclientstatus = 'A' ");
                if (!string.IsNullOrWhiteSpace(vCode))
                {
                    lcMainQuery.AppendFormat(" and  cclientboid = '{0}' ", EscapeSqlLiteral(vCode));
                }
                lcMainQuery.AppendFormat(" order by cclientboid ");
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcMainQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcMainQuery.ToString();
                throw;
            }
        }

        /// <summary>
        /// Returns every courier document row with its document and POD status descriptions; the
        /// client, branch and family tables are joined optionally.
        /// </summary>
        public DataTable GetDataForCourierDetails(long vFirmnumber, string vSearchBy, string vFiltercode,
            ref string lcErrorMessage, bool lbReturnError = false)
        {
            try
            {
                StringBuilder lcMainQuery = new StringBuilder();
                lcMainQuery.AppendFormat(@"select TBLCDSLCOURIERDOC.NFIRMNUMBER,TBLCDSLCOURIERDOC.NLOTNO,TBLCDSLCOURIERDOC.NSUBTRANSACTION, ");
                lcMainQuery.AppendFormat(@" TBLCDSLCOURIERDOC.DENTRYDATE,TBLCDSLCOURIERDOC.CCOURIERCODE,TBLCDSLCOURIERDOC.CTYPE,TBLCDSLCOURIERDOC.CTYPEID, ");
                lcMainQuery.AppendFormat(@" TBLCDSLCOURIERDOC.NDOCUMENTCODE,TBLCDSLDOCUMENT.cdocumentdesc,TBLCDSLCOURIERDOC.CSEARCHKEY,TBLCDSLCOURIERDOC.CREMARK, ");
                lcMainQuery.AppendFormat(@" TBLCDSLCOURIERDOC.CPODCODE,TBLCDSLCOURIERDOC.DPODDATE,TBLCDSLCOURIERDOC.NPODSTATUS,TBLCDSLPODSTATUS.Cpodstatusdesc, ");
                lcMainQuery.AppendFormat(@" TBLCDSLCOURIERDOC.CPODSTATUSREMARK,TBLCDSLCOURIERDOC.DPODSTATUSDATE,TBLCDSLCOURIERDOC.COPERATOR,TBLCDSLCOURIERDOC.DMODIFYDATE ");
                lcMainQuery.AppendFormat(@"  from TBLCDSLCOURIERDOC,TBLCDSLCLMAST,tblcdslbrmast,TBLCDSLFAMILY,TBLCDSLPODSTATUS,TBLCDSLDOCUMENT  ");
                lcMainQuery.AppendFormat(@"  where TBLCDSLCOURIERDOC.nfirmnumber=TBLCDSLCLMAST.nfirmnumber(+) ");
                // rpad pads Ctypeid with spaces to 16 characters to match fixed-width client
                // codes, and the (+) keeps documents whose type id is not a client.
                lcMainQuery.AppendFormat(@"  and rpad(TBLCDSLCOURIERDOC.Ctypeid,16,' ')=TBLCDSLCLMAST.cclientboid(+) ");
                lcMainQuery.AppendFormat(@"  and TBLCDSLCOURIERDOC.nfirmnumber=tblcdslbrmast.nfirmnumber(+) ");
                // Branch and family codes are matched after padding to 10 characters; a type id
                // may match a client, a branch or a family, and each join is optional.
                lcMainQuery.AppendFormat(@"  and rpad(TBLCDSLCOURIERDOC.Ctypeid,10,' ')=tblcdslbrmast.cbranchcode(+) ");
                lcMainQuery.AppendFormat(@"  and TBLCDSLCOURIERDOC.nfirmnumber=TBLCDSLFAMILY.nfirmnumber(+) ");
                lcMainQuery.AppendFormat(@"  and rpad(TBLCDSLCOURIERDOC.Ctypeid,10,' ')=TBLCDSLFAMILY.cfamilycode(+) ");
                // The POD status and document joins have no (+), so a document whose status or
                // document code lacks a master row is not returned.
                lcMainQuery.AppendFormat(@"  and TBLCDSLCOURIERDOC.NPODSTATUS=TBLCDSLPODSTATUS.NPODSTATUS ");
                lcMainQuery.AppendFormat(@"  and TBLCDSLCOURIERDOC.NDOCUMENTCODE=TBLCDSLDOCUMENT.NDOCUMENTCODE ");
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcMainQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcMainQuery.ToString();
                throw;
            }
        }
        #endregion

        #region Private Method
        /// <summary>
        /// EN:ExecuteQueryUsingThread
        /// </summary>
        /// <param name="lcList"></param>
        private void ExecuteQueryUsingThread(List<lcQueryList> lcList)
        {
            // A new DataSet is assigned before any thread starts, so each run begins with no
            // tables; the reference the caller received earlier is left as it was.
            loDataSet = new DataSet();
            // Records a failure from any worker thread. If several fail, only the exception that
            // was assigned last is rethrown.
            Exception loThreadError = null;
            List<Thread> loThreads = new List<Thread>();
            foreach (var item in lcList)
            {
                // Each thread closure captures its own query and table name locals, so every
                // thread runs the pair taken from its own list item.
                string lcNewQuery = item.lcQuery;
                string lcTableName = item.lcTableName;
                Thread loThread = new Thread(() =>
                {
                    // The exception is caught inside the thread because an exception left
                    // unhandled on a plain Thread ends the process, whereas here it is kept for
                    // the caller's thread.
                    try { ExecuteQuery(lcNewQuery, false, lcTableName); }
                    catch (Exception ex) { loThreadError = ex; }
                });
                // All threads are started before any is joined, so the queries run at the same
                // time.
                loThread.Start();
                loThreads.Add(loThread);
            }
            // Joining every thread means the method returns only after all queries have ended,
            // successful or not.
            foreach (Thread loWorker in loThreads)
                loWorker.Join();
            // ExceptionDispatchInfo rethrows the stored exception on the caller's thread with its
            // original stack trace, so the public method's catch block sees the real failure.
            if (loThreadError != null)
                ExceptionDispatchInfo.Capture(loThreadError).Throw();

        }
        /// <summary>
        /// EN:ExecuteQuery
        /// </summary>
        /// <param name="lcQuery"></param>
        /// <param name="lbReturnError"></param>
        /// <param name="lcTableName"></param>
        private void ExecuteQuery(string lcQuery, bool lbReturnError, string lcTableName = null)
        {
            string lcErrorMessage = "";
            try
            {
                // ExecuteDataTable comes from the ValidateConnection base; each worker thread
                // calls it independently with its own query.
                DataTable loTable = ExecuteDataTable(lcQuery.ToString());
                // The table is named before it is added, because callers find results by name and
                // the order of addition follows thread completion.
                loTable.TableName = lcTableName;
                // DataSet table collections are not safe for concurrent writes, so adds are
                // serialized on the DataSet itself. Adding two tables with the same name throws,
                // so the names in one list must differ.
                lock (loDataSet)
                {
                    loDataSet.Tables.Add(loTable);
                }
            }
            catch (Exception ex)
            {
                // The message built here stays local; the rethrow is what reaches the thread
                // lambda, which stores the exception.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                throw;
            }

        }

        /// <summary>
        /// Doubles single quotes so that a value can be placed inside an SQL string literal.
        /// </summary>
        /// <param name="lcValue"></param>
        /// <returns>string.</returns>
        private static string EscapeSqlLiteral(string lcValue)
        {
            // Null stays null, and string.Format renders it as empty text, so a null value
            // produces ''. Only quotes change: "it's" becomes "it''s", while LIKE wildcards such
            // as % and _ pass through as they are.
            return lcValue == null ? null : lcValue.Replace("'", "''");
        }
        #endregion
        #region Local Structure

        /// <summary>
        /// Pairs one SQL text with the name its result table will carry; a list of these is the
        /// input to ExecuteQueryUsingThread.
        /// </summary>
        private struct lcQueryList
        {
            /// <summary>
            /// The complete SQL statement that one worker thread runs.
            /// </summary>
            public string lcQuery;
            /// <summary>
            /// The name given to the resulting DataTable; it must be unique within one list because
            /// the tables share one DataSet.
            /// </summary>
            public string lcTableName;
        }
        #endregion
    }
}
