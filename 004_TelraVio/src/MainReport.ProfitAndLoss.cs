/*
 * Builds two Oracle SQL queries for a profit and loss report and submits them together through
 * ExecuteQueryUsingThread, then returns the class's shared loDataSet. One query totals credits
 * minus debits per account in the INCOME group. The other totals debits minus credits per account
 * in the ADMEXPENSE, DUTTAX and EXPENSES groups. Both use the same firm, financial year, date
 * range and optional branch filters. The ref error message carries "OK", optionally with the query
 * text, or a stack trace before the exception is rethrown.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        public System.Data.DataSet GetDataForProfitAndLoss(long vFirmnumber,
            string vFinancialyear,
            DateTime vFromdate,
            DateTime vTodate,
            string vBranchCode,
            ref string lcErrorMessage,
            bool lbReturnError = false)
        {
            // These are declared outside the try so the catch block can still append whatever
            // query text had been built when the failure happened.
            string TblCreditQuery = string.Empty;
            string TblDebitQuery = string.Empty;
            try
            {
                DataSet dsCredit = new DataSet();
                // Single quotes are doubled because both values are pasted inside quoted SQL
                // literals. A null becomes an empty literal.
                string lcFinancialyear = (vFinancialyear ?? string.Empty).Replace("'", "''");
                string lcBranchCode = (vBranchCode ?? string.Empty).Replace("'", "''");
                // nbalance is credits minus debits per account. For example, credits of 500 and
                // debits of 200 give 300.
                TblCreditQuery = "select TBLCDSLLEDGER.caccountcode,TBLCDSLGENERALACCT.caccountname,nvl(sum(nledgercreditamt) - sum(nledgerdebitamt), '') as nbalance ";
                TblCreditQuery += "  From TBLCDSLLEDGER, TBLCDSLGENERALACCT, TBLCDSLACCOUNTGROUP ";
                TblCreditQuery += string.Format(" where ");
                // A firm number of zero or less adds no firm filter, so every firm is included.
                // Ledger and account rows are still matched on firm number below.
                if (vFirmnumber > 0)
                {
                    TblCreditQuery += string.Format(" TBLCDSLLEDGER.nfirmnumber = {0} and ", vFirmnumber);
                }
                TblCreditQuery += string.Format(" TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber ");
                TblCreditQuery += string.Format(" and TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode ");
                TblCreditQuery += string.Format(" and TBLCDSLGENERALACCT.cgroupcode = TBLCDSLACCOUNTGROUP.caccountgroupcode ");
                TblCreditQuery += string.Format(" and TBLCDSLACCOUNTGROUP.cprofitloss_or_bsheet = 'P' ");
                TblCreditQuery += string.Format(" and TBLCDSLLEDGER.cfinancialyear = '{0}' ", lcFinancialyear);
                // Only the INCOME account group goes into this query. Expense groups are handled
                // by the second query.
                TblCreditQuery += string.Format(" and TBLCDSLACCOUNTGROUP.caccountgroupcode = 'INCOME' ");
                // Both bounds are inclusive. The dates are passed as day-only strings, so any time
                // of day on vFromdate or vTodate is dropped.
                TblCreditQuery += string.Format(" and TBLCDSLLEDGER.dledgerdate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                TblCreditQuery += string.Format(" and TBLCDSLLEDGER.dledgerdate <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                // The blank test uses the raw vBranchCode, but the filter inserts the
                // quote-escaped copy. A null or whitespace branch means all branches.
                if (!string.IsNullOrWhiteSpace(vBranchCode))
                {
                    TblCreditQuery += string.Format(" and TBLCDSLLEDGER.cbranchcode = '{0}' ", lcBranchCode);
                }
                TblCreditQuery += string.Format(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLGENERALACCT.caccountname ");
                TblCreditQuery += string.Format(" order by TBLCDSLLEDGER.caccountcode ");
                // This mirrors the credit query with the sign reversed. Debits of 200 and credits
                // of 50 give an nbalance of 150.
                TblDebitQuery = "select TBLCDSLLEDGER.caccountcode as caccountcode,TBLCDSLGENERALACCT.caccountname as caccountname,nvl(sum(nledgerdebitamt) - sum(nledgercreditamt), '') as nbalance ";
                TblDebitQuery += "From TBLCDSLLEDGER, TBLCDSLGENERALACCT, TBLCDSLACCOUNTGROUP ";
                TblDebitQuery += string.Format(" where ");
                if (vFirmnumber > 0)
                {
                    TblDebitQuery += string.Format(" TBLCDSLLEDGER.nfirmnumber = {0} and ", vFirmnumber);
                }
                TblDebitQuery += string.Format(" TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber ");
                TblDebitQuery += string.Format(" and TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode ");
                TblDebitQuery += string.Format(" and TBLCDSLGENERALACCT.cgroupcode = TBLCDSLACCOUNTGROUP.caccountgroupcode ");
                TblDebitQuery += string.Format(" and TBLCDSLACCOUNTGROUP.cprofitloss_or_bsheet = 'P' ");
                TblDebitQuery += string.Format(" and TBLCDSLLEDGER.cfinancialyear = '{0}' ", lcFinancialyear);
                // Only these three expense groups are included. Any other profit-or-loss group
                // appears in neither query.
                TblDebitQuery += string.Format(" and TBLCDSLACCOUNTGROUP.caccountgroupcode in  ('ADMEXPENSE', 'DUTTAX', 'EXPENSES') ");
                TblDebitQuery += string.Format(" and TBLCDSLLEDGER.dledgerdate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                TblDebitQuery += string.Format(" and TBLCDSLLEDGER.dledgerdate <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(vBranchCode))
                {
                    TblDebitQuery += string.Format(" and TBLCDSLLEDGER.cbranchcode = '{0}' ", lcBranchCode);
                }
                TblDebitQuery += string.Format(" group by TBLCDSLLEDGER.caccountcode, TBLCDSLGENERALACCT.caccountname ");
                TblDebitQuery += string.Format(" order by TBLCDSLLEDGER.caccountcode ");

                // Each query is paired with the table name it is submitted under. The list order
                // puts the credit query first and the debit query second.
                List<lcQueryList> lcQueryLists = new List<lcQueryList>();
                lcQueryList loTblCreditQuery = new lcQueryList();
                lcQueryList loTblDebitQuery = new lcQueryList();

                loTblCreditQuery.lcQuery = TblCreditQuery.ToString();
                loTblCreditQuery.lcTableName = "TblCredit";
                loTblDebitQuery.lcQuery = TblDebitQuery.ToString();
                loTblDebitQuery.lcTableName = "TblDebit";


                lcQueryLists.Add(loTblCreditQuery);
                lcQueryLists.Add(loTblDebitQuery);

                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + Environment.NewLine + "Query 1 : " + TblCreditQuery.ToString() + Environment.NewLine + "Query 2 : " + TblDebitQuery.ToString();
                }

                ExecuteQueryUsingThread(lcQueryLists);





                // This is reached only if ExecuteQueryUsingThread returned without throwing. It
                // replaces any earlier message.
                lcErrorMessage =
                            "OK";

                if (lbReturnError)
                {
                    lcErrorMessage =
                            "OK" + Environment.NewLine +
                            "Query : " + TblCreditQuery.ToString() + Environment.NewLine + TblDebitQuery.ToString();
                }

                // The result is the class-level loDataSet member, not a value taken from the call
                // above.
                return loDataSet;
            }
            catch (Exception ex)
            {
                // The stack trace, not the exception message, is stored. The rethrow below means
                // callers get both this message and the original exception.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + TblCreditQuery + Environment.NewLine + TblDebitQuery;
                }
                throw;
            }
        }
    }
}
