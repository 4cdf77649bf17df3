/*
 * Builds Oracle SQL text for several depository reports and runs it through execution helpers
 * inherited from ValidateConnection. Text filter values are passed through EscapeLiteral before
 * being spliced into quoted literals, and dates are written as dd/MM/yyyy so they match the
 * TO_DATE masks in the SQL. Every public method follows the same sequence: build the SQL, set
 * lcErrorMessage to an "OK" text, then execute. If anything throws, it writes the stack trace into
 * lcErrorMessage, appends the query text when lbReturnError is true, and rethrows. The methods
 * share no state with each other apart from inherited members such as loDataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Doubles every single quote, so a value stays inside the quoted SQL literal it is placed
        /// in. For example, O'Neil becomes O''Neil. A null input returns null, which string.Format
        /// then writes as an empty literal.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns one row per client and transaction date in the period. Each row has the summed
        /// debit and credit quantities, the net value of those movements at each day's closing
        /// rate, and the client's descriptive fields. The query is built as four Oracle WITH
        /// subqueries that are then joined. The same optional client filter text is injected into
        /// every subquery that reads TBLCDSLCLMAST, so they all cover the same set of clients.
        /// </summary>
        public DataTable GetAnnualIncomeTranValueData(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vBranchcode, string vFamilyFromcode, string vFamilyTocode, string vGroupcode, string vClientboid, Boolean vIsBranch, string vFinancialyear, string vUsername, ref string lcErrorMessage, Boolean lbReturnError = false)
        {
            StringBuilder strsql = new StringBuilder();
            // Collects the optional filters as a string of "and ..." clauses. Every clause refers
            // to TBLCDSLCLMAST, so it can only be appended where that table is in the FROM list.
            // If no filter applies, the string stays empty and is skipped.
            string lcWhere = string.Empty;

            try
            {
                if (!string.IsNullOrWhiteSpace(vClientboid))
                {
                    lcWhere += string.Format("   and TBLCDSLCLMAST.cclientboid = '{0}' ", EscapeLiteral(vClientboid));
                }
                if (!string.IsNullOrWhiteSpace(vBranchcode))
                {
                    lcWhere += string.Format("   and TBLCDSLCLMAST.cbranchcode = '{0}' ", EscapeLiteral(vBranchcode));
                }
                // The family range is applied only when both ends are given; if either end is
                // blank, family code is not filtered at all. The bounds are compared as strings
                // and both are inclusive.
                if (!string.IsNullOrWhiteSpace(vFamilyFromcode) && !string.IsNullOrWhiteSpace(vFamilyTocode))
                {
                    lcWhere += string.Format("  and (TBLCDSLCLMAST.cfamilycode >= '{0}' and TBLCDSLCLMAST.cfamilycode <= '{1}')  ", EscapeLiteral(vFamilyFromcode), EscapeLiteral(vFamilyTocode));

                }
                if (!string.IsNullOrWhiteSpace(vGroupcode))
                {
                    lcWhere += string.Format(" and TBLCDSLCLMAST.cgroupcode = '{0}' ", EscapeLiteral(vGroupcode));
                }
                // Limits clients to branches linked to this operator. These are the branches
                // listed in tblCdslInetuser for the given financial year and firm, united with
                // sub-branches in TBLCDSLIESUBBRANCH that have Callowdplogin set to 'Y'.
                if (vIsBranch)
                {
                    lcWhere += string.Format("  and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeLiteral(vFinancialyear), vFirmnumber, EscapeLiteral(vUsername));
                    // This continues the IN subquery opened on the previous line and supplies its
                    // closing parenthesis, so the two appends must always be made together.
                    lcWhere += string.Format("  union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeLiteral(vUsername));
                }

                // clparameter reads the closing-rate flags from the tblcdslparameter row with the
                // smallest firm number, not from vFirmnumber. Each flag defaults to 'Y' when it is
                // null, and the closing date is truncated to a plain day.
                strsql.AppendLine("    with clparameter as                                                                ");
                strsql.AppendLine("   (select tblcdslparameter.nfirmnumber,                                                   ");
                strsql.AppendLine("           nvl(tblcdslparameter.cgetfacevalue, 'Y') as cgetfacevalue,                      ");
                strsql.AppendLine("           nvl(tblcdslparameter.cgetlastclrate, 'Y') as cgetlastclrate,                    ");
                strsql.AppendLine("           trunc(tblcdslparameter.dlastclosingdate) as dlastclosingdate                    ");
                strsql.AppendLine("      from tblcdslparameter                                                                ");
                strsql.AppendLine("     where tblcdslparameter.nfirmnumber in                                                 ");
                strsql.AppendLine("           (select min(nfirmnumber) from tblcdslparameter)),                               ");
                // tblclosingrate calls dpcdsl.newclosingrate(...).getrate() once for each distinct
                // firm, transaction date and ISIN pair in the period. It passes the two
                // clparameter flags, so clvalue can join to a single rate per security per day.
                strsql.AppendLine("  tblclosingrate as                                                                    ");
                strsql.AppendLine("   (select distinct tblcdsltrnhistorynew.nfirmnumber,                                  ");
                strsql.AppendLine("                    tblcdsltrnhistorynew.dtransactiondate,                             ");
                strsql.AppendLine("                    tblcdsltrnhistorynew.cisincode,                                    ");
                strsql.AppendLine("                    dpcdsl.newclosingrate(tblcdsltrnhistorynew.cisincode, tblcdsltrnhistorynew.dtransactiondate, clparameter.cgetfacevalue, clparameter.cgetlastclrate)   ");
                strsql.AppendLine("                    .getrate() as nclosingrate                                        ");
                strsql.AppendLine("      from tblcdsltrnhistorynew, clparameter ,TBLCDSLCLMAST                           ");
                // AppendFormat adds no line break, so each formatted condition relies on its own
                // leading spaces to stay separate from the next clause. The date is written as
                // two-digit day, two-digit month and four-digit year to match the TO_DATE mask.
                strsql.AppendFormat("     where tblcdsltrnhistorynew.nfirmnumber =  {0} ", vFirmnumber);
                strsql.AppendFormat("     and tblcdsltrnhistorynew.dtransactiondate >= TO_DATE('{0}', 'dd/MM/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                strsql.AppendFormat("     and tblcdsltrnhistorynew.dtransactiondate <=  TO_DATE('{0}', 'dd/MM/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                // This literal ISIN, the excluded transaction types 8 to 12, and the requirement
                // that cincludetransaction is 'Y' are repeated in tblclosingrate, clvalue and
                // cltrans. If one copy changes, the others must change too, or the rates, values
                // and quantities will stop covering the same rows.
                strsql.AppendLine("       and tblcdsltrnhistorynew.cisincode != 'XXXXXXXXXXXX'                           ");
                strsql.AppendLine("       and tblcdsltrnhistorynew.nfirmnumber=tblcdslclmast.nfirmnumber and  tblcdsltrnhistorynew.cclientboid=tblcdslclmast.cclientboid   ");
                strsql.AppendLine("       and tblcdsltrnhistorynew.ntransactiontype not in (8, 9, 10, 11, 12)            ");
                strsql.AppendLine("       and tblcdsltrnhistorynew.cincludetransaction = 'Y'                             ");
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    strsql.AppendLine(lcWhere);
                }
                // Ordering inside this subquery does not affect the final output, which is sorted
                // again at the end.
                strsql.AppendLine("     order by tblcdsltrnhistorynew.dtransactiondate),                                 ");
                // clvalue nets value per client per day. decode counts a 'D' row as a positive
                // quantity times rate and any other cdrcr as a negative one. For example, debit 10
                // at rate 25 and credit 4 at rate 25 on one day give 250 - 100 = 150.
                strsql.AppendLine("  clvalue as                                                                          ");
                strsql.AppendLine("   (select tblcdsltrnhistorynew.nfirmnumber,                                          ");
                strsql.AppendLine("           tblcdsltrnhistorynew.cclientboid,                                          ");
                strsql.AppendLine("           tblcdsltrnhistorynew.dtransactiondate,                                     ");
                strsql.AppendLine("           sum(decode(tblcdsltrnhistorynew.cdrcr,                                     ");
                strsql.AppendLine("                      'D',                                                            ");
                strsql.AppendLine("                      tblcdsltrnhistorynew.nquantity *                                ");
                strsql.AppendLine("                      tblclosingrate.nclosingrate,                                    ");
                strsql.AppendLine("                      (tblcdsltrnhistorynew.nquantity *                               ");
                strsql.AppendLine("                      tblclosingrate.nclosingrate) * -1)) as nclosingamt              ");
                strsql.AppendLine("      from tblcdsltrnhistorynew, tblclosingrate ,tblcdslclmast                        ");
                strsql.AppendFormat("     where tblcdsltrnhistorynew.nfirmnumber =  {0} ", vFirmnumber);
                // The (+) markers make this an Oracle outer join to tblclosingrate. A transaction
                // with no rate row is still kept, but its product is null, and SUM ignores it when
                // it adds up the other rows.
                strsql.AppendLine("       and tblcdsltrnhistorynew.nfirmnumber = tblclosingrate.nfirmnumber(+)           ");
                strsql.AppendLine("       and tblcdsltrnhistorynew.cisincode = tblclosingrate.cisincode(+)               ");
                strsql.AppendLine("       and tblcdsltrnhistorynew.dtransactiondate =   tblclosingrate.dtransactiondate(+)                                      ");
                strsql.AppendLine("       and tblcdsltrnhistorynew.cisincode != 'XXXXXXXXXXXX'                            ");
                strsql.AppendLine("       and tblcdsltrnhistorynew.nfirmnumber=tblcdslclmast.nfirmnumber and  tblcdsltrnhistorynew.cclientboid=tblcdslclmast.cclientboid   ");
                strsql.AppendLine("       and tblcdsltrnhistorynew.ntransactiontype not in (8, 9, 10, 11, 12)             ");
                strsql.AppendLine("       and tblcdsltrnhistorynew.cincludetransaction = 'Y'                              ");
                strsql.AppendFormat("     and tblcdsltrnhistorynew.dtransactiondate >=  TO_DATE('{0}', 'dd/MM/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                strsql.AppendFormat("     and tblcdsltrnhistorynew.dtransactiondate <=  TO_DATE('{0}', 'dd/MM/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    strsql.AppendLine(lcWhere);
                }
                strsql.AppendLine("     group by tblcdsltrnhistorynew.nfirmnumber,                                        ");
                strsql.AppendLine("              tblcdsltrnhistorynew.cclientboid,                                        ");
                strsql.AppendLine("              tblcdsltrnhistorynew.dtransactiondate),                                  ");
                // cltrans totals the quantities per client, day and direction. It then uses PIVOT
                // to turn the 'D' and 'C' rows into the columns ndebitqty and ncredirqty, so each
                // client and day becomes one row.
                strsql.AppendLine("  cltrans as                                                                           ");
                strsql.AppendLine("   (select *                                                                           ");
                strsql.AppendLine("      from (select tblcdsltrnhistorynew.nfirmnumber, tblcdsltrnhistorynew.cclientboid, dtransactiondate, cdrcr, sum(nquantity) as nquantity        ");
                strsql.AppendLine("              from tblcdsltrnhistorynew ,tblcdslclmast                                 ");
                strsql.AppendFormat("             where tblcdsltrnhistorynew.nfirmnumber =  {0} ", vFirmnumber);
                strsql.AppendLine("               and tblcdsltrnhistorynew.nfirmnumber=tblcdslclmast.nfirmnumber and  tblcdsltrnhistorynew.cclientboid=tblcdslclmast.cclientboid   ");
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    strsql.AppendLine(lcWhere);
                }
                strsql.AppendFormat("             and tblcdsltrnhistorynew.dtransactiondate >=  TO_DATE('{0}', 'dd/MM/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                strsql.AppendFormat("             and tblcdsltrnhistorynew.dtransactiondate <=  TO_DATE('{0}', 'dd/MM/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                strsql.AppendLine("               and cisincode != 'XXXXXXXXXXXX'                                         ");
                strsql.AppendLine("               and cincludetransaction = 'Y'                                           ");
                strsql.AppendLine("               and tblcdsltrnhistorynew.ntransactiontype not in                        ");
                strsql.AppendLine("                   (8, 9, 10, 11, 12)                                                  ");
                // nquantity is part of the GROUP BY, so equal quantities collapse into one row
                // holding their sum. The outer PIVOT sums again, so the totals are unchanged. For
                // example, debits of 10 and 5 on one day give ndebitqty 15.
                strsql.AppendLine("             group by tblcdsltrnhistorynew.nfirmnumber,                                                     ");
                strsql.AppendLine("                      tblcdsltrnhistorynew.cclientboid,                                                     ");
                strsql.AppendLine("                      dtransactiondate,                                                ");
                strsql.AppendLine("                      cdrcr,                                                           ");
                strsql.AppendLine("                      nquantity                                                        ");
                strsql.AppendLine("             order by cclientboid, dtransactiondate)                                   ");
                // A client with only debits on a day gets a null ncredirqty, not zero, and the
                // reverse is also true.
                strsql.AppendLine("    pivot(sum(nquantity)                                                               ");
                strsql.AppendLine("       for cdrcr in('D' ndebitqty, 'C' ncredirqty))),                                  ");
                // cldetails returns the name, client code, AI description and category only for
                // clients whose cclientstatus is 'A'. Clients without matching rows in all four
                // joined lookup tables fall out of the report, because these are inner joins.
                strsql.AppendLine("  cldetails as                                                                         ");
                strsql.AppendLine("   (select tblcdslclmast.nfirmnumber,                                                  ");
                strsql.AppendLine("           tblcdslclmast.cclientboid,                                                  ");
                strsql.AppendLine("           tblcdslclmast.cldclientcode,                                                ");
                strsql.AppendLine("           tblcdslclmast.cclientname,                                                  ");
                strsql.AppendLine("           tblcdslailookup.caidescription,                                             ");
                strsql.AppendLine("           tblcdslcategory.ccategorydesc                                               ");
                strsql.AppendLine("      from tblcdslclmast,                                                              ");
                strsql.AppendLine("           tblcdslcldetails,                                                           ");
                strsql.AppendLine("           tblcdslailookup,                                                            ");
                strsql.AppendLine("           tblcdslclflagdetails,                                                       ");
                strsql.AppendLine("           tblcdslcategory                                                             ");
                strsql.AppendFormat("     where tblcdslclmast.nfirmnumber = {0} ", vFirmnumber);
                strsql.AppendLine("       and tblcdslclmast.cclientstatus = 'A'                                           ");
                strsql.AppendLine("       and tblcdslclmast.nfirmnumber = tblcdslcldetails.nfirmnumber                    ");
                strsql.AppendLine("       and tblcdslclmast.cclientboid = tblcdslcldetails.cclientboid                    ");
                strsql.AppendLine("       and tblcdslcldetails.naicode = tblcdslailookup.naicode                          ");
                strsql.AppendLine("       and tblcdslcldetails.ncustomerproductno =                                       ");
                strsql.AppendLine("           tblcdslailookup.ncustomerproductno                                           ");
                strsql.AppendLine("       and tblcdslclmast.nfirmnumber = tblcdslclflagdetails.nfirmnumber                 ");
                strsql.AppendLine("       and tblcdslclmast.cclientboid = tblcdslclflagdetails.cclientboid                 ");
                strsql.AppendLine("       and tblcdslclflagdetails.ccategory = tblcdslcategory.ccategory                  ");
                // cldetails has no date condition, so only the client filters narrow it here.
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    strsql.AppendLine(lcWhere);
                }
                strsql.AppendLine(" ) ");
                // Inner joins across all three subqueries keep a client and day only when it has
                // pivoted quantities, a value row and an active client detail row. The result is
                // sorted by client and then by date.
                strsql.AppendLine("  select cltrans.cclientboid,                                                           ");
                strsql.AppendLine("         cldetails.cldclientcode,                                                       ");
                strsql.AppendLine("         cldetails.cclientname,                                                         ");
                strsql.AppendLine("         cldetails.caidescription,                                                      ");
                strsql.AppendLine("         cldetails.ccategorydesc,                                                       ");
                strsql.AppendLine("         cltrans.dtransactiondate,                                                      ");
                strsql.AppendLine("         cltrans.ndebitqty,                                                             ");
                strsql.AppendLine("         cltrans.ncredirqty,                                                            ");
                strsql.AppendLine("         clvalue.nclosingamt                                                            ");
                strsql.AppendLine("    from cltrans, clvalue, cldetails                                                    ");
                strsql.AppendLine("   where cltrans.nfirmnumber = clvalue.nfirmnumber                                      ");
                strsql.AppendLine("     and cltrans.cclientboid = clvalue.cclientboid                                      ");
                strsql.AppendLine("     and cltrans.dtransactiondate = clvalue.dtransactiondate                            ");
                strsql.AppendLine("     and cltrans.nfirmnumber = cldetails.nfirmnumber                                    ");
                strsql.AppendLine("     and cltrans.cclientboid = cldetails.cclientboid                                    ");
                strsql.AppendLine("   order by cltrans.cclientboid, cltrans.dtransactiondate                               ");

                // This is set before the query runs, so the caller gets the full SQL text
                // alongside "OK" whether or not lbReturnError is set.
                lcErrorMessage = "OK   " + Environment.NewLine + "Query : " + strsql.ToString();
                return ExecuteDataTable(strsql.ToString());
            }
            catch (Exception Ex)
            {
                // lcErrorMessage is a ref parameter, so this assignment reaches the caller's
                // variable even though the exception is rethrown just below.
                lcErrorMessage = "Error : " + Ex.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + strsql.ToString();
                }
                // The exception is rethrown unchanged, so callers must handle it; the message is
                // extra detail only.
                throw;
            }
        }

        /// <summary>
        /// Runs three bank reconciliation queries for one bank code and date range as a single
        /// batch. The queries are registered under the table names MAINDATA, BANKMAINDATA and
        /// CBMAINDATA, and the method returns the inherited loDataSet once ExecuteQueryUsingThread
        /// has been called. vFROMCODE is used both as the bank statement's cbankcode and as the
        /// cash or bank book's caccountcode.
        /// </summary>
        public DataSet BankReconcilationRegisterData(long vFirmnumber, DateTime vFROMDATE, DateTime vTODATE, string vFROMCODE, ref string lcErrorMessage, Boolean lbReturnError = false)
        {
            StringBuilder strsql = new StringBuilder();
            StringBuilder strsql1 = new StringBuilder();
            StringBuilder strsql2 = new StringBuilder();
            try
            {

                // MAINDATA lists every statement line in the range with a running balance. It adds
                // the matching cash or bank voucher date and amount where a book entry shares the
                // firm, bank code, voucher number and entry number.
                strsql.AppendLine("     select tblcdslbankstmt.nfirmnumber,          ");
                strsql.AppendLine("     tblcdslbankstmt.cbankcode,                    ");
                strsql.AppendLine("     tblcdslbankstmt.caccountnumber,               ");
                strsql.AppendLine("     tblcdslbankstmt.dtrandate,                    ");
                strsql.AppendLine("     tblcdslbankstmt.dvaluedate,                   ");
                strsql.AppendLine("     tblcdslbankstmt.cchequeno,                    ");
                strsql.AppendLine("     tblcdslbankstmt.nentrynumber,                 ");
                strsql.AppendLine("     tblcdslbankstmt.cparticulars,                 ");
                strsql.AppendLine("     tblcdslbankstmt.cdepositbranch,               ");
                strsql.AppendLine("     tblcdslbankstmt.ndebitamount,                 ");
                strsql.AppendLine("     tblcdslbankstmt.ncreditamount,                ");
                // The running balance is the cumulative debit minus credit per bank code, in date
                // and entry number order, and a null total becomes 0. For example, lines of debit
                // 100, credit 30 and debit 50 give 100, 70 and 120. Lines that tie on every ORDER
                // BY key get the same value, because Oracle's default window here is RANGE.
                strsql.AppendLine("   nvl(SUM(tblcdslbankstmt.ndebitamount - tblcdslbankstmt.ncreditamount)   ");
                strsql.AppendLine("  Over(PARTITION BY tblcdslbankstmt.cbankcode ORDER BY   ");
                strsql.AppendLine("        tblcdslbankstmt.cbankcode,   ");
                strsql.AppendLine("      tblcdslbankstmt.dtrandate,    ");
                strsql.AppendLine("      tblcdslbankstmt.nentrynumber),0) AS nrunningbalance,  ");
                strsql.AppendLine("     tblcdslbankstmt.nbankreco,                    ");
                strsql.AppendLine("     tblcdslbankstmt.cvouchernumber,               ");
                strsql.AppendLine("     tempbank.dcashbankdate,                       ");
                strsql.AppendLine("     tempbank.nvoucheramount                       ");
                strsql.AppendLine("from tblcdslbankstmt,                              ");
                // tempbank is the set of cash or bank book rows that match statement lines for
                // this bank code and period. It repeats the outer filters so the inline view only
                // holds rows the outer query can use.
                strsql.AppendLine("     (select tblcdslcashbankrp.nfirmnumber, tblcdslcashbankrp.caccountcode,  ");
                strsql.AppendLine("      tblcdslcashbankrp.cvouchernumber,tblcdslcashbankrp.nentrynumber, tblcdslcashbankrp.dcashbankdate,  ");
                strsql.AppendLine("      tblcdslcashbankrp.cfinancialyear, tblcdslcashbankrp.nvoucheramount from  ");
                strsql.AppendLine("      tblcdslcashbankrp, tblcdslbankstmt where                                 ");
                strsql.AppendLine("      tblcdslbankstmt.nfirmnumber = tblcdslcashbankrp.nfirmnumber         ");
                strsql.AppendLine("     and tblcdslbankstmt.cbankcode = tblcdslcashbankrp.caccountcode          ");
                strsql.AppendLine(string.Format("  and   tblcdslbankstmt.cbankcode = '{0}'  ", EscapeLiteral(vFROMCODE)));
                strsql.AppendLine(string.Format("  and   tblcdslbankstmt.dtrandate >= to_date('{0}', 'dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy")));
                strsql.AppendLine(string.Format("   and  tblcdslbankstmt.dtrandate <= to_date('{0}', 'dd/mm/yyyy') ", vTODATE.ToString("dd/MM/yyyy")));
                strsql.AppendLine("    and  tblcdslbankstmt.cvouchernumber = tblcdslcashbankrp.cvouchernumber        ");
                strsql.AppendLine("    and  tblcdslbankstmt.nentrynumber = tblcdslcashbankrp.nentrynumber) tempbank    ");
                strsql.AppendLine(string.Format(" where tblcdslbankstmt.nfirmnumber = {0} ", vFirmnumber));
                strsql.AppendLine(string.Format("  and   tblcdslbankstmt.cbankcode = '{0}'  ", EscapeLiteral(vFROMCODE)));
                strsql.AppendLine(string.Format("   and tblcdslbankstmt.dtrandate >=  to_date('{0}', 'dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy")));
                strsql.AppendLine(string.Format("   and tblcdslbankstmt.dtrandate <=  to_date('{0}', 'dd/mm/yyyy') ", vTODATE.ToString("dd/MM/yyyy")));
                // These (+) joins keep statement lines that have no matching book entry. For those
                // lines, dcashbankdate and nvoucheramount come back null.
                strsql.AppendLine("  and tblcdslbankstmt.nfirmnumber = tempbank.nfirmnumber(+)             ");
                strsql.AppendLine("  and tblcdslbankstmt.cbankcode = tempbank.caccountcode(+)              ");
                strsql.AppendLine("  and tblcdslbankstmt.cvouchernumber = tempbank.cvouchernumber(+)       ");
                strsql.AppendLine("  and tblcdslbankstmt.nentrynumber = tempbank.nentrynumber(+)          ");


                // BANKMAINDATA holds statement lines in the range with nbankreco equal to 0. It
                // excludes lines whose entry number matches a positive entry number in
                // tblcdslcashbankrp for the same firm.
                strsql1.AppendLine(" select *           ");
                strsql1.AppendLine("from tblcdslbankstmt t ");
                strsql1.AppendLine("  where not exists (select 'x' from tblcdslcashbankrp g where t.nentrynumber=g.nentrynumber and  t.nfirmnumber=g.nfirmnumber ");
                strsql1.AppendLine(" and g.nentrynumber>0) ");
                strsql1.AppendLine(string.Format(" and t.nfirmnumber = {0} ", vFirmnumber));
                strsql1.AppendLine(string.Format("  and   t.cbankcode = '{0}'  ", EscapeLiteral(vFROMCODE)));
                strsql1.AppendLine(string.Format("   and t.dtrandate >=  to_date('{0}', 'dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy")));
                strsql1.AppendLine(string.Format("   and t.dtrandate <=  to_date('{0}', 'dd/mm/yyyy') ", vTODATE.ToString("dd/MM/yyyy")));
                strsql1.AppendLine(" and t.nbankreco = 0  ");


                // CBMAINDATA holds book entries for this account code in the range with a non-null
                // nbankreco. It excludes entries for which this bank code has a reconciled
                // statement line with the same firm and entry number, meaning nbankreco greater
                // than 0.
                strsql2.AppendLine(" select *           ");
                strsql2.AppendLine("from tblcdslcashbankrp  t ");
                strsql2.AppendLine("  where not exists (select 'x' from tblcdslbankstmt  g where t.nentrynumber=g.nentrynumber and  t.nfirmnumber=g.nfirmnumber ");
                strsql2.AppendLine(" and g.nbankreco>0 ");
                strsql2.AppendLine(string.Format(" and g.nfirmnumber = {0} ", vFirmnumber));
                // The closing parenthesis here ends the NOT EXISTS subquery, so the date,
                // nbankreco, firm and account conditions that follow apply to the book rows t, not
                // to the statement rows g.
                strsql2.AppendLine(string.Format(" and g.cbankcode = '{0}' ) ", EscapeLiteral(vFROMCODE)));
                strsql2.AppendLine(string.Format(" and t.DCASHBANKDATE >=  to_date('{0}', 'dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy")));
                strsql2.AppendLine(string.Format(" and t.DCASHBANKDATE <=  to_date('{0}', 'dd/mm/yyyy')   ", vTODATE.ToString("dd/MM/yyyy")));
                // Unlike BANKMAINDATA, this query filters on the date column DCASHBANKDATE from
                // the book, not on the statement's dtrandate.
                strsql2.AppendLine(" and t.nbankreco  is not null  ");
                strsql2.AppendLine(string.Format(" and t.nfirmnumber = {0} ", vFirmnumber));
                strsql2.AppendLine(string.Format(" and t.caccountcode = '{0}' ", EscapeLiteral(vFROMCODE)));

                // Each lcQueryList pairs SQL text with the table name the caller will look up in
                // the returned DataSet, so those three names form part of this method's contract.
                List<lcQueryList> loQueryList = new List<lcQueryList>();
                lcQueryList strQuerylc = new lcQueryList();
                lcQueryList strQuerylc1 = new lcQueryList();
                lcQueryList strQuerylc2 = new lcQueryList();

                strQuerylc.lcQuery = strsql.ToString();
                strQuerylc.lcTableName = "MAINDATA";
                strQuerylc1.lcQuery = strsql1.ToString();
                strQuerylc1.lcTableName = "BANKMAINDATA";
                strQuerylc2.lcQuery = strsql2.ToString();
                strQuerylc2.lcTableName = "CBMAINDATA";
                loQueryList.Add(strQuerylc);
                loQueryList.Add(strQuerylc1);
                loQueryList.Add(strQuerylc2);
                ExecuteQueryUsingThread(loQueryList);
                lcErrorMessage = "OK";
                // Only the MAINDATA query text is appended; the other two queries are never added
                // to the message.
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + strsql.ToString() + Environment.NewLine;
                }
                // The same inherited loDataSet instance is returned here that
                // ExecuteQueryUsingThread was given access to.
                return loDataSet;
            }
            catch (Exception Ex)
            {
                lcErrorMessage = "Error : " + Ex.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + strsql.ToString();
                }
                throw;
            }

        }

        /// <summary>
        /// Lists bills with a positive amount whose whole billing period lies inside the range,
        /// because the start date must be on or after vFromdate and the end date on or before
        /// vTodate. Each bill comes with its client, branch and family names, and the results are
        /// sorted by client name.
        /// </summary>
        public DataTable GetDataForBranchBillSummary(long vFirmnumber, string vBranchcode, DateTime vFromdate, DateTime vTodate, Boolean vIsBranch, string vFinancialyear, string vUsername, ref string lcErrorMessage, Boolean lbReturnError = false)
        {
            string strsql = string.Empty;
            try
            {
                // to_number converts cBillnumber to a number for nBillnumber. A non-numeric bill
                // number makes Oracle raise an error, which reaches the catch block below.
                strsql = "Select TBLCDSLCLMAST.cBranchcode,TBLCDSLBILLSUMMARY.cClientboid, TBLCDSLCLMAST.cClientname,TBLCDSLCLFLAGDETAILS.cbsdaaccount, TBLCDSLBILLSUMMARY.dBilldate, to_number(TBLCDSLBILLSUMMARY.cBillnumber) as nBillnumber, ";
                strsql = strsql + "TBLCDSLBILLSUMMARY.dStarttransactiondate,TBLCDSLBILLSUMMARY.dEndtransactiondate,TBLCDSLBILLSUMMARY.nBillAmount,tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cfamilycode,TBLCDSLFAMILY.cfamilyname ";
                strsql = strsql + "From TBLCDSLBILLSUMMARY TBLCDSLBILLSUMMARY, TBLCDSLCLMAST TBLCDSLCLMAST,TBLCDSLCLFLAGDETAILS,tblcdslbrmast ,TBLCDSLFAMILY ";
                strsql = strsql + string.Format("Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} ", vFirmnumber);
                strsql = strsql + string.Format("  And TBLCDSLBILLSUMMARY.dStarttransactiondate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                strsql = strsql + string.Format("  And TBLCDSLBILLSUMMARY.dEndtransactiondate <=  to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                // string.Format with an empty argument array returns the text unchanged, because
                // these strings have no placeholders. Adding one later would throw a
                // FormatException.
                strsql = strsql + string.Format("  And TBLCDSLBILLSUMMARY.nBillAmount > 0 ", new object[0]);
                strsql = strsql + string.Format("  And TBLCDSLBILLSUMMARY.nFirmnumber = TBLCDSLCLMAST.nFirmnumber ", new object[0]);
                strsql = strsql + string.Format("  And TBLCDSLBILLSUMMARY.cClientboid = TBLCDSLCLMAST.cClientboid ", new object[0]);
                strsql = strsql + string.Format("  And TBLCDSLBILLSUMMARY.nFirmnumber = TBLCDSLCLFLAGDETAILS.nFirmnumber ", new object[0]);
                strsql = strsql + string.Format("  And TBLCDSLBILLSUMMARY.cClientboid = TBLCDSLCLFLAGDETAILS.cClientboid ", new object[0]);
                strsql = strsql + string.Format("  And TBLCDSLCLMAST.nFirmnumber = tblcdslbrmast.nFirmnumber ", new object[0]);
                strsql = strsql + string.Format("  And TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ", new object[0]);
                strsql = strsql + string.Format("  And TBLCDSLCLMAST.nFirmnumber = TBLCDSLFAMILY.nFirmnumber ", new object[0]);
                strsql = strsql + string.Format("  And TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode ", new object[0]);
                // The family lookup matches on branch as well as firm and family code. A client
                // whose family row is recorded under a different branch is therefore left out.
                strsql = strsql + string.Format("  And TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ", new object[0]);
                if (!string.IsNullOrWhiteSpace(vBranchcode))
                {
                    strsql = strsql + string.Format("  And TBLCDSLCLMAST.cBranchcode = '{0}' ", EscapeLiteral(vBranchcode));
                }
                // This is the same operator branch restriction as in the annual report: an IN
                // subquery closed by the second append, so both lines must stay together.
                if (vIsBranch)
                {
                    strsql = strsql + string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}' ", EscapeLiteral(vFinancialyear), vFirmnumber, EscapeLiteral(vUsername));
                    strsql = strsql + string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, EscapeLiteral(vUsername));
                }
                // Order by 3 sorts on the third selected column, cClientname. Changing the order
                // of the SELECT list changes the sort.
                strsql += string.Format("Order by 3 ", new object[0]);
                lcErrorMessage = "OK";
                // lcErrorMessage is "OK" here without the query text, even when lbReturnError is
                // true.
                return ExecuteDataTable(strsql.ToString());
            }
            catch (Exception ex)
            {
                // This produces the same message shape as the other methods: the stack trace, then
                // the query text when lbReturnError is set, and then the exception is rethrown.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    string text = lcErrorMessage;
                    lcErrorMessage = string.Concat(new string[]
                    {
                         text,
                        Environment.NewLine,
                        "Query : ",
                        strsql.ToString()
                    });
                }
                throw;
            }
        }

        /// <summary>
        /// Lists clients for the firm, sorted by name, with group, branch, family, BSDA flag and a
        /// status description. The SQL built here does not read the three date parameters.
        /// </summary>
        public DataTable GetListForClientBillSummary(long vFirmnumber, DateTime vBilldate, DateTime vFromdate, DateTime vTodate, Boolean vIsBranch, string vFinancialyear, string vUsername, ref string lcErrorMessage, Boolean lbReturnError = false)
        {
            string strsql = string.Empty;

            try
            {
                strsql = "select TBLCDSLCLMAST.Cclientboid, TBLCDSLCLMAST.cclientname, TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription ,TBLCDSLCLFLAGDETAILS.cbsdaaccount ";
                strsql += string.Format("from TBLCDSLCLMAST, TBLCDSLCLBACKOFFDETAILS, TBLCDSLDPSTATUS,TBLCDSLCLFLAGDETAILS ", new object[0]);
                strsql += string.Format("Where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                // Rows whose client BO id equals CDPINTERNALREFERENCENO are excluded. A client
                // must also have rows in both TBLCDSLCLBACKOFFDETAILS and TBLCDSLCLFLAGDETAILS to
                // appear.
                strsql += string.Format("and TBLCDSLCLMAST.cclientboid <> TBLCDSLCLMAST.CDPINTERNALREFERENCENO ", new object[0]);
                strsql += string.Format("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid ", new object[0]);
                strsql += string.Format(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ", new object[0]);
                strsql += string.Format("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLFLAGDETAILS.cclientboid ", new object[0]);
                strsql += string.Format(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLFLAGDETAILS.nfirmnumber ", new object[0]);
                // The status lookup is an outer join, so a client whose status code has no
                // description still appears with a null cdpstatusdescription. initcap in the
                // SELECT capitalises the first letter of each word.
                strsql += " and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ";

                // This is the same operator branch restriction as in the other methods; the two
                // appends must stay paired.
                if (vIsBranch)
                {
                    strsql += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}' ", EscapeLiteral(vFinancialyear), vFirmnumber, EscapeLiteral(vUsername));
                    strsql += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, EscapeLiteral(vUsername));
                }

                // The sort is by client name only, so clients with the same name come back in no
                // fixed order.
                strsql += string.Format("ORDER BY Cclientname ", new object[0]);
                lcErrorMessage = "OK";
                return ExecuteDataTable(strsql.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    string text = lcErrorMessage;
                    lcErrorMessage = string.Concat(new string[]
                    {
                         text,
                         Environment.NewLine,
                         "Query : ",
                        strsql.ToString()
                    });
                }
                throw;
            }
        }
    }
}
