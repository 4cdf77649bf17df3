/*
 * Builds and runs one Oracle query that lists CDSL transaction-history rows for one firm and date
 * range whose transaction numbers do not appear as instruction references in the on-market,
 * off-market or interdepository tables. GetDirectCDSLData appends up to nine SELECT branches to a
 * single StringBuilder and joins them with UNION ALL. nModeOption picks the groups: 0 takes all of
 * them and 1 to 5 take one. cTranoption ("S", "P" or "B") picks the side. Each branch pairs a
 * fees-code filter with a MINUS against the matching instruction table, adds client and ISIN
 * names, and tags its rows with cflag and csubflag. The finished text goes to ExecuteDataTable,
 * and the ref message reports "OK" or the stack trace, optionally followed by the query text.
 */
using System;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        #region MISReport1 CDSLDirectData
        /// <summary>
        /// Returns the rows of every branch selected by nModeOption and cTranoption in a single
        /// DataTable. Branches run in a fixed order: the S side for modes 1 to 5, then the P side
        /// for modes 1, 2, 3 and 5. The P side has no mode-4 branch, so "P" with mode 4 appends
        /// nothing. If cTranoption is not S, P or B, or nModeOption is outside 0 to 5, no branch is
        /// appended and ExecuteDataTable receives empty text. lcErrorMessage is always written,
        /// whether the call succeeds or throws. lbReturnError adds the generated SQL to that
        /// message.
        /// </summary>
        public DataTable GetDirectCDSLData(long lnFirmnumber, DateTime ldFromdate, DateTime ldTodate, int nModeOption, string cTranoption, int nSortorder, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Declared outside the try block so the catch block can still append the partly or
            // fully built query text to the error message.
            StringBuilder strSQL = null;
            var strOrdersort = string.Empty;
            var strQuantitysum = string.Empty;
            try
            {
                // Every branch appends to this one builder, so their order in the method is the
                // order of the UNION ALL parts in the final SQL.
                strSQL = new StringBuilder();
                // Mode 0 lets every group's gate pass, while a value from 1 to 5 passes only the
                // matching group. Here mode 0 or 1 opens the first group.
                if (nModeOption == 0 || nModeOption == 1)
                {
                    // S and B both take the S-side branches. Any other value, including "P", skips
                    // all five of them.
                    if (cTranoption == "S" || cTranoption == "B")
                    {
                        // This branch never gets a leading "Union all" because, whenever it is
                        // built, nothing has been appended yet. Each branch here selects the same
                        // sixteen columns in the same order, which UNION ALL needs when the
                        // branches are combined.
                        strSQL.AppendLine(" Select TBLCDSLTRNHISTORYNEW.NFIRMNUMBER, ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO,   ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE,     ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NFEESCODE,            ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CISINCODE,            ");
                        strSQL.AppendLine(" TBLCDSLISIN.CISINSHORTNAME,                ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCLIENTBOID,          ");
                        strSQL.AppendLine(" TBLCDSLCLMAST.CCLIENTNAME,                 ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERDP,           ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERBENID,        ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NQUANTITY,            ");
                        // A null applicable rate is returned as 0, so consumers of the DataTable
                        // get a number rather than DBNull for this column.
                        strSQL.AppendLine(" NVL(TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE, 0) As NCDSLRATEAPPLICABLE,  ");
                        // cflag is the literal '1' in all five S-side branches and '2' in all four
                        // P-side branches, so with "B" the two sides can still be told apart in
                        // the result.
                        strSQL.AppendLine(" '1' as  cflag,               ");
                        // The leading digit of csubflag equals the nModeOption value that selects
                        // this branch (1 here), so a text sort on csubflag groups rows as 1 On
                        // Market, 2 Off Market, 3 Interdepository, 4 Early Pay-In, 5 NSCCL.
                        strSQL.AppendLine(" '1On Market' as csubflag,   ");
                        // A negative serial number gives 'Closure'; otherwise the slip number is
                        // joined to the serial. A null serial counts as 0. Example: cslipno 'AB'
                        // with nserialno 15 gives 'AB15', with null gives 'AB0', and with -3 gives
                        // 'Closure'.
                        strSQL.AppendLine(" decode(sign(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0)),-1,'Closure',TBLCDSLTRNHISTORYNEW.cslipno||to_char(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0))) as cserialno,  ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CSETTLENO as CSETTLENO     ");
                        // Old-style comma join: the join conditions for the client master, ISIN
                        // table and tbldirect sit in the outer WHERE, so dropping any of them
                        // would turn that pairing into a cross product.
                        strSQL.AppendLine(" From TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST,  TBLCDSLISIN,  ");
                        // Inline view tbldirect holds the transaction numbers of matching history
                        // rows minus the instruction references recorded for the same firm and
                        // dates, so only transactions with no instruction record survive.
                        strSQL.AppendLine(" ((select TBLCDSLTRNHISTORYNEW.ncdsltransactionno as cINSTRUCTIONREFERENCENO  ");
                        strSQL.AppendLine(" from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW   ");
                        // lnFirmnumber is a long written straight into the text as its decimal
                        // digits, so this filter compares against a numeric literal and no bind
                        // variable.
                        strSQL.AppendFormat(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", lnFirmnumber);
                        // Dates go into the text as day/month/year strings, which to_date parses
                        // with the matching 'dd/mm/yyyy' mask. Both bounds are inclusive
                        // comparisons against those parsed dates.
                        strSQL.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >=  to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate <=  to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        // This branch takes fees code 9 only. Transaction type -10 is left out
                        // here and again in the outer WHERE, as it is in every branch.
                        strSQL.AppendLine("   and (nfeescode = 9) and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                        // The instruction reference is converted with to_number so MINUS compares
                        // numbers with ncdsltransactionno. MINUS also returns distinct values, so
                        // a transaction number matches tbldirect at most once.
                        strSQL.AppendLine("   minus((select to_number(CINSTRUCTIONREFERENCENO) as cINSTRUCTIONREFERENCENO  ");
                        strSQL.AppendLine("    from TBLCDSLONMARKET  ");
                        strSQL.AppendFormat("  where TBLCDSLONMARKET.nfirmnumber = {0} ", lnFirmnumber);
                        strSQL.AppendFormat("  and TBLCDSLONMARKET.dexecutiondate >=  to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat("  and TBLCDSLONMARKET.dexecutiondate <=  to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        strSQL.AppendLine("    and TBLCDSLONMARKET.CINSTRUCTIONREFERENCENO is not null  ");
                        // Only on-market rows with nfiletype 3 are subtracted here. The four
                        // closing parentheses end the inner MINUS query, the subquery and the
                        // inline view before the alias tbldirect, and any edit to these nested
                        // parentheses has to keep them balanced.
                        strSQL.AppendLine("    and nfiletype = 3)))) tbldirect   ");
                        // The opening parenthesis here closes at the end of this branch's last
                        // filter line, so each branch's whole WHERE clause stays grouped.
                        strSQL.AppendLine(" where (TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER   ");
                        strSQL.AppendLine(" And TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID     ");
                        strSQL.AppendLine(" And TBLCDSLTRNHISTORYNEW.CISINCODE = TBLCDSLISIN.CISINCODE           ");
                        // The same date range and firm number are applied again to the outer
                        // history rows, because tbldirect only carries transaction numbers and not
                        // the dates or firm of the rows that produced them.
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE >= to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE <= to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", lnFirmnumber);
                        // This join limits the outer rows to the transaction numbers that survived
                        // the MINUS in tbldirect.
                        strSQL.AppendLine(" And TBLCDSLTRNHISTORYNEW.ncdsltransactionno = tbldirect.cINSTRUCTIONREFERENCENO   ");
                        // The fees-code filter is repeated because tbldirect holds only numbers.
                        // Without it, other history rows that share a surviving transaction number
                        // under a different fees code would also be listed.
                        strSQL.AppendLine(" And (nfeescode = 9) and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 )  ");
                    }
                }
                // The S-side off-market group runs for mode 0 or 2.
                if (nModeOption == 0 || nModeOption == 2)
                {
                    if (cTranoption == "S" || cTranoption == "B")
                    {
                        // With a specific mode this is the only S-side branch, so it starts the
                        // query. With mode 0 the on-market branch has already been appended and
                        // this one must follow "Union all".
                        if (nModeOption == 0)
                        {
                            strSQL.AppendLine(" Union all ");
                        }
                        strSQL.AppendLine(" Select TBLCDSLTRNHISTORYNEW.NFIRMNUMBER,   ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO,   ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE,     ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NFEESCODE,            ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CISINCODE,            ");
                        strSQL.AppendLine(" TBLCDSLISIN.CISINSHORTNAME,                ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCLIENTBOID,          ");
                        strSQL.AppendLine(" TBLCDSLCLMAST.CCLIENTNAME,                 ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERDP,           ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERBENID,        ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NQUANTITY,            ");
                        strSQL.AppendLine(" NVL(TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE, 0) As NCDSLRATEAPPLICABLE,  ");
                        strSQL.AppendLine(" '1' as cflag,   ");
                        // csubflag '2Off Market' goes with mode 2. cflag stays '1' because this is
                        // still the S side.
                        strSQL.AppendLine(" '2Off Market' as csubflag,  ");
                        strSQL.AppendLine(" decode(sign(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0)),-1,'Closure',TBLCDSLTRNHISTORYNEW.cslipno||to_char(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0))) as cserialno,  ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CSETTLENO as CSETTLENO     ");
                        strSQL.AppendLine("   From TBLCDSLTRNHISTORYNEW,TBLCDSLCLMAST, TBLCDSLISIN, ");
                        strSQL.AppendLine("        ((select TBLCDSLTRNHISTORYNEW.ncdsltransactionno as cINSTRUCTIONREFERENCENO  ");
                        strSQL.AppendLine("            from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW  ");
                        strSQL.AppendFormat(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", lnFirmnumber);
                        strSQL.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >=  to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate <=   to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        // Rows qualify through fees code 11 or 13, or through fees code 0 with
                        // transaction type 17 or 18 on the debit side (cdrcr 'D'). The matching
                        // P-side branch uses codes 10 and 12 and cdrcr 'C'.
                        strSQL.AppendLine(" and ((NFEESCODE = 11 Or NFEESCODE = 13) or  (NFEESCODE = 0 and ntransactiontype in (17, 18) and  ");
                        strSQL.AppendLine("   cdrcr = 'D')) and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10  ");
                        // Off-market references are subtracted with no file-type filter, unlike
                        // the on-market subtractions in modes 1 and 4.
                        strSQL.AppendLine(" minus((select to_number(CINSTRUCTIONREFERENCENO) as cINSTRUCTIONREFERENCENO  ");
                        strSQL.AppendLine("  from TBLCDSLOFFMARKET  ");
                        strSQL.AppendFormat(" where TBLCDSLOFFMARKET.nfirmnumber = {0} ", lnFirmnumber);
                        strSQL.AppendFormat(" and TBLCDSLOFFMARKET.dexecutiondate >= to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" and TBLCDSLOFFMARKET.dexecutiondate <=  to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        strSQL.AppendLine(" and TBLCDSLOFFMARKET.CINSTRUCTIONREFERENCENO is not null)))) tbldirect  ");
                        strSQL.AppendLine(" where (TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER         ");
                        strSQL.AppendLine(" and TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID            ");
                        strSQL.AppendLine(" and TBLCDSLTRNHISTORYNEW.CISINCODE = TBLCDSLISIN.CISINCODE                  ");
                        strSQL.AppendFormat("  and TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE >=  to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat("  and TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE <=  to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat("  and TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", lnFirmnumber);
                        // Joins back to the surviving numbers. The next line repeats the fees and
                        // debit condition so other rows sharing a number do not come through.
                        strSQL.AppendLine(" and TBLCDSLTRNHISTORYNEW.ncdsltransactionno = tbldirect.cINSTRUCTIONREFERENCENO   ");
                        strSQL.AppendLine(" and ((NFEESCODE = 11 Or NFEESCODE = 13) or (NFEESCODE = 0 and ntransactiontype in (17, 18) and cdrcr = 'D')) and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 )  ");
                    }
                }
                // The S-side interdepository group runs for mode 0 or 3 and follows the same
                // prefix rule as the off-market branch.
                if (nModeOption == 0 || nModeOption == 3)
                {
                    if (cTranoption == "S" || cTranoption == "B")
                    {
                        if (nModeOption == 0)
                        {
                            strSQL.AppendLine(" Union all ");
                        }
                        strSQL.AppendLine(" Select TBLCDSLTRNHISTORYNEW.NFIRMNUMBER,  ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO,  ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE,    ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NFEESCODE,           ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CISINCODE,           ");
                        strSQL.AppendLine(" TBLCDSLISIN.CISINSHORTNAME,               ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCLIENTBOID,         ");
                        strSQL.AppendLine(" TBLCDSLCLMAST.CCLIENTNAME,                ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERDP,          ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERBENID,       ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NQUANTITY,           ");
                        strSQL.AppendLine(" NVL(TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE, 0) As NCDSLRATEAPPLICABLE,  ");
                        strSQL.AppendLine(" '1' as cflag,  ");
                        // The '3' prefix matches mode 3.
                        strSQL.AppendLine(" '3Interdepository' as csubflag,  ");
                        strSQL.AppendLine(" decode(sign(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0)), -1, 'Closure',TBLCDSLTRNHISTORYNEW.cslipno||to_char(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0))) as cserialno,  ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CSETTLENO as CSETTLENO     ");
                        strSQL.AppendLine(" From TBLCDSLTRNHISTORYNEW,TBLCDSLCLMAST, TBLCDSLISIN,  ");
                        strSQL.AppendLine("((select TBLCDSLTRNHISTORYNEW.ncdsltransactionno as cINSTRUCTIONREFERENCENO  ");
                        strSQL.AppendLine("    from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW  ");
                        strSQL.AppendFormat(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", lnFirmnumber);
                        strSQL.AppendFormat("   and TBLCDSLTRNHISTORYNEW.dtransactiondate >=   to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat("   and TBLCDSLTRNHISTORYNEW.dtransactiondate <=  to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        // Only fees code 17 qualifies on this side. The P-side interdepository
                        // branch uses 16.
                        strSQL.AppendLine(" and (NFEESCODE = 17) and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                        strSQL.AppendLine("  minus((select to_number(CINSTRUCTIONREFERENCENO) as cINSTRUCTIONREFERENCENO  ");
                        // References come from the interdepository table, limited by its own
                        // execution date and firm, with null references left out.
                        strSQL.AppendLine(" from TBLCDSLINTERDEPOSITORY  ");
                        strSQL.AppendFormat(" where TBLCDSLINTERDEPOSITORY.nfirmnumber = {0} ", lnFirmnumber);
                        strSQL.AppendFormat(" and TBLCDSLINTERDEPOSITORY.dexecutiondate >=   to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" and TBLCDSLINTERDEPOSITORY.dexecutiondate <=   to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        strSQL.AppendLine(" and TBLCDSLINTERDEPOSITORY.CINSTRUCTIONREFERENCENO is not null)))) tbldirect  ");
                        strSQL.AppendLine(" where (TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER   ");
                        strSQL.AppendLine(" And TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID      ");
                        strSQL.AppendLine(" And TBLCDSLTRNHISTORYNEW.CISINCODE = TBLCDSLISIN.CISINCODE            ");
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE >=  to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE <=   to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", lnFirmnumber);
                        strSQL.AppendLine(" And TBLCDSLTRNHISTORYNEW.ncdsltransactionno = tbldirect.cINSTRUCTIONREFERENCENO   ");
                        strSQL.AppendLine(" And (NFEESCODE = 17) and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 )  ");
                    }
                }
                // The early pay-in group exists only on the S side. With cTranoption "B" and mode
                // 4, this is the only branch in the query.
                if (nModeOption == 0 || nModeOption == 4)
                {
                    if (cTranoption == "S" || cTranoption == "B")
                    {
                        if (nModeOption == 0)
                        {
                            strSQL.AppendLine(" Union all ");
                        }
                        strSQL.AppendLine(" Select TBLCDSLTRNHISTORYNEW.NFIRMNUMBER, ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO, ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE,   ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NFEESCODE,          ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CISINCODE,          ");
                        strSQL.AppendLine(" TBLCDSLISIN.CISINSHORTNAME,              ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCLIENTBOID,        ");
                        strSQL.AppendLine(" TBLCDSLCLMAST.CCLIENTNAME,               ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERDP,         ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERBENID,      ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NQUANTITY,          ");
                        strSQL.AppendLine(" NVL(TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE, 0) As NCDSLRATEAPPLICABLE, ");
                        strSQL.AppendLine(" '1' as cflag, ");
                        // The '4' prefix matches mode 4, the only mode with no P-side counterpart.
                        strSQL.AppendLine(" '4Early Pay-In' as csubflag, ");
                        strSQL.AppendLine(" decode(sign(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0)), -1,'Closure', TBLCDSLTRNHISTORYNEW.cslipno||to_char(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0))) as  cserialno, ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CSETTLENO as CSETTLENO ");
                        strSQL.AppendLine("  From TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST, TBLCDSLISIN, ");
                        strSQL.AppendLine(" ((select TBLCDSLTRNHISTORYNEW.ncdsltransactionno as cINSTRUCTIONREFERENCENO ");
                        strSQL.AppendLine(" from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW ");
                        strSQL.AppendFormat("  where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", lnFirmnumber);
                        strSQL.AppendFormat("  and TBLCDSLTRNHISTORYNEW.dtransactiondate >= to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat("  and TBLCDSLTRNHISTORYNEW.dtransactiondate <= to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        // Transaction code 2277 is needed in both alternatives: either fees code
                        // 23, or fees code 0 with transaction type 4 and cincludetransaction 'Y'.
                        strSQL.AppendLine("    and ((NFEESCODE = 23 and  TBLCDSLTRNHISTORYNEW.Ntransactioncode = 2277) or   (NFEESCODE = 0 and ");
                        strSQL.AppendLine("  TBLCDSLTRNHISTORYNEW.Ntransactioncode = 2277 and ntransactiontype = 4 and cincludetransaction = 'Y')) ");
                        strSQL.AppendLine("    and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                        strSQL.AppendLine("   minus((select to_number(CINSTRUCTIONREFERENCENO) as cINSTRUCTIONREFERENCENO  ");
                        strSQL.AppendLine("   from TBLCDSLONMARKET ");
                        strSQL.AppendFormat(" where TBLCDSLONMARKET.nfirmnumber = {0} ", lnFirmnumber);
                        strSQL.AppendFormat(" and TBLCDSLONMARKET.dexecutiondate >= to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" and TBLCDSLONMARKET.dexecutiondate <= to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        strSQL.AppendLine("   and TBLCDSLONMARKET.CINSTRUCTIONREFERENCENO is not null ");
                        // This branch subtracts on-market references with nfiletype 10, where the
                        // mode-1 branches use nfiletype 3. So the same on-market table supplies
                        // different reference sets to the two groups.
                        strSQL.AppendLine("   and TBLCDSLONMARKET.nfiletype = 10)))) tbldirect ");
                        strSQL.AppendLine(" where (TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER  ");
                        strSQL.AppendLine(" And TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID  ");
                        strSQL.AppendLine(" And TBLCDSLTRNHISTORYNEW.CISINCODE = TBLCDSLISIN.CISINCODE   ");
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE >=  to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE <= to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", lnFirmnumber);
                        strSQL.AppendLine(" And TBLCDSLTRNHISTORYNEW.ncdsltransactionno = tbldirect.cINSTRUCTIONREFERENCENO  ");
                        // The full early pay-in condition is repeated on the outer rows for the
                        // same reason as in the other branches: tbldirect holds only transaction
                        // numbers.
                        strSQL.AppendLine("    and ((NFEESCODE = 23 and  TBLCDSLTRNHISTORYNEW.Ntransactioncode = 2277) or   (NFEESCODE = 0 and ");
                        strSQL.AppendLine("  TBLCDSLTRNHISTORYNEW.Ntransactioncode = 2277 and ntransactiontype = 4 and cincludetransaction = 'Y')) ");
                        strSQL.AppendLine("    and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ) ");
                    }
                }
                // The S-side NSCCL group runs for mode 0 or 5.
                if (nModeOption == 0 || nModeOption == 5)
                {
                    if (cTranoption == "S" || cTranoption == "B")
                    {
                        if (nModeOption == 0)
                        {
                            strSQL.AppendLine(" Union all ");
                        }
                        strSQL.AppendLine(" Select TBLCDSLTRNHISTORYNEW.NFIRMNUMBER,      ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO, ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE,  ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NFEESCODE,         ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CISINCODE,         ");
                        strSQL.AppendLine(" TBLCDSLISIN.CISINSHORTNAME,             ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCLIENTBOID,       ");
                        strSQL.AppendLine(" TBLCDSLCLMAST.CCLIENTNAME,              ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERDP,        ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERBENID,     ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NQUANTITY,         ");
                        strSQL.AppendLine(" NVL(TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE, 0) As NCDSLRATEAPPLICABLE, ");
                        strSQL.AppendLine(" '1' as cflag, ");
                        strSQL.AppendLine(" '5NSCCL' as csubflag, ");
                        strSQL.AppendLine(" decode(sign(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0)),-1,'Closure',TBLCDSLTRNHISTORYNEW.cslipno||to_char(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0))) as cserialno, ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CSETTLENO as CSETTLENO ");
                        strSQL.AppendLine(" From TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST, TBLCDSLISIN, ");
                        strSQL.AppendLine(" ((select TBLCDSLTRNHISTORYNEW.ncdsltransactionno as cINSTRUCTIONREFERENCENO ");
                        strSQL.AppendLine(" from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW ");
                        strSQL.AppendFormat(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", lnFirmnumber);
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.dtransactiondate >= to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate <=  to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        // Fees code 19 selects the candidate rows. The P-side NSCCL branch uses
                        // 18.
                        strSQL.AppendLine("  and (NFEESCODE = 19) and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                        // Unlike every other branch, this MINUS takes away the union of the
                        // on-market, off-market and interdepository references, so a number found
                        // in any of the three tables is dropped.
                        strSQL.AppendLine("  minus((select to_number(CINSTRUCTIONREFERENCENO) as cINSTRUCTIONREFERENCENO ");
                        strSQL.AppendLine(" from TBLCDSLONMARKET ");
                        strSQL.AppendFormat(" where TBLCDSLONMARKET.nfirmnumber = {0} ", lnFirmnumber);
                        strSQL.AppendFormat("   and TBLCDSLONMARKET.dexecutiondate >=  to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat("   and TBLCDSLONMARKET.dexecutiondate <=  to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        // The on-market part has no nfiletype filter, so on-market references of
                        // every file type are subtracted here.
                        strSQL.AppendLine("   and TBLCDSLONMARKET.CINSTRUCTIONREFERENCENO is not null) ");
                        // UNION (not UNION ALL) removes duplicate references across the three
                        // tables before the MINUS. MINUS returns distinct rows anyway, so the
                        // result would be the same either way.
                        strSQL.AppendLine(" union (select to_number(CINSTRUCTIONREFERENCENO) as cINSTRUCTIONREFERENCENO ");
                        strSQL.AppendLine("  from TBLCDSLOFFMARKET ");
                        strSQL.AppendFormat(" where TBLCDSLOFFMARKET.nfirmnumber =  {0} ", lnFirmnumber);
                        strSQL.AppendFormat("   and TBLCDSLOFFMARKET.dexecutiondate >= to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat("   and TBLCDSLOFFMARKET.dexecutiondate <= to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        strSQL.AppendLine(" and TBLCDSLOFFMARKET.CINSTRUCTIONREFERENCENO is not null) ");
                        strSQL.AppendLine(" union (select to_number(CINSTRUCTIONREFERENCENO) as cINSTRUCTIONREFERENCENO ");
                        strSQL.AppendLine(" from TBLCDSLINTERDEPOSITORY ");
                        strSQL.AppendFormat(" where TBLCDSLINTERDEPOSITORY.nfirmnumber = {0} ", lnFirmnumber);
                        strSQL.AppendFormat("   and TBLCDSLINTERDEPOSITORY.dexecutiondate >= to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat("   and TBLCDSLINTERDEPOSITORY.dexecutiondate <= to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        // The four closing parentheses end the last union member, the MINUS group,
                        // the subquery and the inline view, in that order.
                        strSQL.AppendLine("   and TBLCDSLINTERDEPOSITORY.CINSTRUCTIONREFERENCENO is not null)))) tbldirect ");
                        strSQL.AppendLine(" where (TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER  ");
                        strSQL.AppendLine(" And TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID  ");
                        strSQL.AppendLine(" And TBLCDSLTRNHISTORYNEW.CISINCODE = TBLCDSLISIN.CISINCODE ");
                        strSQL.AppendFormat("  And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE >= to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat("  And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE <= to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat("  And TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", lnFirmnumber);
                        strSQL.AppendLine(" And TBLCDSLTRNHISTORYNEW.ncdsltransactionno =  tbldirect.cINSTRUCTIONREFERENCENO  ");
                        strSQL.AppendLine(" And (NFEESCODE = 19) and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ) ");
                    }
                }
                // The P-side branches start here. The on-market P branch runs for mode 0 or 1 when
                // cTranoption is P or B.
                if (nModeOption == 0 || nModeOption == 1)
                {
                    if (cTranoption == "P" || cTranoption == "B")
                    {
                        // With "B" at least one S-side branch has already been appended for the
                        // same mode, so a separator is needed. With "P" this branch comes first.
                        // Example: "P" with mode 0 gives no separator here, then separators before
                        // the P branches for modes 2, 3 and 5.
                        if (cTranoption == "B")
                        {
                            strSQL.AppendLine(" Union all ");
                        }
                        strSQL.AppendLine(" Select TBLCDSLTRNHISTORYNEW.NFIRMNUMBER, ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO, ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE, ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NFEESCODE,      ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CISINCODE,      ");
                        strSQL.AppendLine(" TBLCDSLISIN.CISINSHORTNAME,          ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCLIENTBOID,    ");
                        strSQL.AppendLine(" TBLCDSLCLMAST.CCLIENTNAME,           ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERDP,     ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERBENID,  ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NQUANTITY,      ");
                        strSQL.AppendLine(" NVL(TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE, 0) As NCDSLRATEAPPLICABLE, ");
                        // cflag '2' marks the P side. csubflag reuses the S side's group labels,
                        // so the two flags together identify the branch.
                        strSQL.AppendLine(" '2' as cflag, ");
                        strSQL.AppendLine(" '1On Market' as csubflag, ");
                        strSQL.AppendLine(" decode(sign(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0)),-1,'Closure',TBLCDSLTRNHISTORYNEW.cslipno||to_char(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0))) as cserialno, ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CSETTLENO as CSETTLENO ");
                        strSQL.AppendLine(" From TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST,TBLCDSLISIN,   ");
                        strSQL.AppendLine(" ((select TBLCDSLTRNHISTORYNEW.ncdsltransactionno as cINSTRUCTIONREFERENCENO ");
                        strSQL.AppendLine(" from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW ");
                        strSQL.AppendFormat(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", lnFirmnumber);
                        strSQL.AppendFormat("  and TBLCDSLTRNHISTORYNEW.dtransactiondate >=  to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat("  and TBLCDSLTRNHISTORYNEW.dtransactiondate <=  to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        // Fees code 6 selects the candidates. The same nfiletype-3 on-market
                        // references are subtracted as in the S-side on-market branch.
                        strSQL.AppendLine("  and (nfeescode = 6) and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                        strSQL.AppendLine("  minus((select to_number(CINSTRUCTIONREFERENCENO) as cINSTRUCTIONREFERENCENO ");
                        strSQL.AppendLine(" from TBLCDSLONMARKET ");
                        strSQL.AppendFormat(" where TBLCDSLONMARKET.nfirmnumber = {0} ", lnFirmnumber);
                        strSQL.AppendFormat(" and TBLCDSLONMARKET.dexecutiondate >=  to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" and TBLCDSLONMARKET.dexecutiondate <=  to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        strSQL.AppendLine(" and TBLCDSLONMARKET.CINSTRUCTIONREFERENCENO is not null ");
                        strSQL.AppendLine(" and nfiletype = 3)))) tbldirect ");
                        strSQL.AppendLine(" where (TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER    ");
                        strSQL.AppendLine(" And TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID ");
                        strSQL.AppendLine(" And TBLCDSLTRNHISTORYNEW.CISINCODE = TBLCDSLISIN.CISINCODE       ");
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE >=  to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE <=  to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", lnFirmnumber);
                        strSQL.AppendLine(" And TBLCDSLTRNHISTORYNEW.ncdsltransactionno = tbldirect.cINSTRUCTIONREFERENCENO ");
                        strSQL.AppendLine(" And (nfeescode = 6) and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ) ");
                    }
                }
                // The P-side off-market group runs for mode 0 or 2.
                if (nModeOption == 0 || nModeOption == 2)
                {
                    if (cTranoption == "P" || cTranoption == "B")
                    {
                        // A separator is needed with "B", since an S branch came first, or with
                        // mode 0, since the P on-market branch came first. Example: "P" with mode
                        // 2 makes this the first branch, and both tests are false.
                        if (cTranoption == "B" || nModeOption == 0)
                        {
                            strSQL.AppendLine(" Union all ");
                        }
                        strSQL.AppendLine(" Select TBLCDSLTRNHISTORYNEW.NFIRMNUMBER,  ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO, ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE, ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NFEESCODE,       ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CISINCODE,       ");
                        strSQL.AppendLine(" TBLCDSLISIN.CISINSHORTNAME,           ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCLIENTBOID,     ");
                        strSQL.AppendLine(" TBLCDSLCLMAST.CCLIENTNAME,            ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERDP,      ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERBENID,   ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NQUANTITY,       ");
                        strSQL.AppendLine(" NVL(TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE, 0) As NCDSLRATEAPPLICABLE, ");
                        strSQL.AppendLine(" '2' as cflag, ");
                        strSQL.AppendLine(" '2Off Market' as csubflag, ");
                        strSQL.AppendLine(" decode(sign(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0)),-1,'Closure',TBLCDSLTRNHISTORYNEW.cslipno||to_char(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0))) as cserialno, ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CSETTLENO as CSETTLENO ");
                        strSQL.AppendLine(" From TBLCDSLTRNHISTORYNEW, TBLCDSLCLMAST, TBLCDSLISIN, ");
                        strSQL.AppendLine(" ((select TBLCDSLTRNHISTORYNEW.ncdsltransactionno as cINSTRUCTIONREFERENCENO ");
                        strSQL.AppendLine("  from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW ");
                        strSQL.AppendFormat(" where TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", lnFirmnumber);
                        strSQL.AppendFormat("   and TBLCDSLTRNHISTORYNEW.dtransactiondate >= to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat("   and TBLCDSLTRNHISTORYNEW.dtransactiondate <= to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        // This is the credit-side match: fees code 10 or 12, or fees code 0 with
                        // transaction type 17 or 18 and cdrcr 'C'.
                        strSQL.AppendLine("   and ((NFEESCODE = 10 Or NFEESCODE = 12) or  (NFEESCODE = 0 and ntransactiontype in (17, 18) and  cdrcr = 'C')) and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                        strSQL.AppendLine(" minus((select to_number(CINSTRUCTIONREFERENCENO) as cINSTRUCTIONREFERENCENO ");
                        strSQL.AppendLine("  from TBLCDSLOFFMARKET ");
                        strSQL.AppendFormat(" where TBLCDSLOFFMARKET.nfirmnumber = {0} ", lnFirmnumber);
                        strSQL.AppendFormat("   and TBLCDSLOFFMARKET.dexecutiondate >=   to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat("   and TBLCDSLOFFMARKET.dexecutiondate <=   to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        strSQL.AppendLine("   and TBLCDSLOFFMARKET.CINSTRUCTIONREFERENCENO is not null)))) tbldirect ");
                        strSQL.AppendLine(" where (TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER  ");
                        strSQL.AppendLine(" And TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID   ");
                        strSQL.AppendLine(" And TBLCDSLTRNHISTORYNEW.CISINCODE = TBLCDSLISIN.CISINCODE   ");
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE >= to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE <= to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.nfirmnumber = {0} ", lnFirmnumber);
                        strSQL.AppendLine(" And  TBLCDSLTRNHISTORYNEW.ncdsltransactionno =  tbldirect.cINSTRUCTIONREFERENCENO  ");
                        // The same credit-side condition is applied to the outer rows, so only
                        // rows of this kind are listed for each surviving number.
                        strSQL.AppendLine(" And ((NFEESCODE = 10 Or NFEESCODE = 12) or (NFEESCODE = 0 and ntransactiontype in (17, 18) and cdrcr = 'C')) and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ) ");
                    }
                }
                // The P-side interdepository group runs for mode 0 or 3, with the same separator
                // rule as the P off-market branch.
                if (nModeOption == 0 || nModeOption == 3)
                {
                    if (cTranoption == "P" || cTranoption == "B")
                    {
                        if (cTranoption == "B" || nModeOption == 0)
                        {
                            strSQL.AppendLine(" Union all ");
                        }
                        // These lines use AppendFormat with no line breaks, so the SQL text runs
                        // on one line and each fragment relies on its leading space to keep tokens
                        // apart. Because AppendFormat parses its text as a format string, any
                        // literal brace added to these fragments would be read as a format item.
                        strSQL.AppendFormat(" Select TBLCDSLTRNHISTORYNEW.NFIRMNUMBER, ");
                        strSQL.AppendFormat(" TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO,");
                        strSQL.AppendFormat(" TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE,  ");
                        strSQL.AppendFormat(" TBLCDSLTRNHISTORYNEW.NFEESCODE,         ");
                        strSQL.AppendFormat(" TBLCDSLTRNHISTORYNEW.CISINCODE,         ");
                        strSQL.AppendFormat(" TBLCDSLISIN.CISINSHORTNAME,             ");
                        strSQL.AppendFormat(" TBLCDSLTRNHISTORYNEW.CCLIENTBOID,       ");
                        strSQL.AppendFormat(" TBLCDSLCLMAST.CCLIENTNAME,              ");
                        strSQL.AppendFormat(" TBLCDSLTRNHISTORYNEW.CCOUNTERDP,        ");
                        strSQL.AppendFormat(" TBLCDSLTRNHISTORYNEW.CCOUNTERBENID,     ");
                        strSQL.AppendFormat(" TBLCDSLTRNHISTORYNEW.NQUANTITY,         ");
                        strSQL.AppendFormat(" NVL(TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE, 0) As NCDSLRATEAPPLICABLE, ");
                        strSQL.AppendFormat(" '2' as cflag, ");
                        // The '3' prefix matches mode 3.
                        strSQL.AppendFormat(" '3Interdepository' as csubflag, ");
                        strSQL.AppendFormat(" decode(sign(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0)), -1,'Closure',TBLCDSLTRNHISTORYNEW.cslipno||to_char(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0))) as cserialno, ");
                        strSQL.AppendFormat(" TBLCDSLTRNHISTORYNEW.CSETTLENO as CSETTLENO  ");
                        strSQL.AppendFormat("  From TBLCDSLTRNHISTORYNEW,TBLCDSLCLMAST,TBLCDSLISIN, ");
                        strSQL.AppendFormat(" ((select TBLCDSLTRNHISTORYNEW.ncdsltransactionno as cINSTRUCTIONREFERENCENO ");
                        strSQL.AppendFormat(" from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW ");
                        strSQL.AppendFormat(" where TBLCDSLTRNHISTORYNEW.nfirmnumber =  {0} ", lnFirmnumber);
                        strSQL.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >=   to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate <=  to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        // Fees code 16 qualifies, and the interdepository references for the same
                        // firm and dates are subtracted.
                        strSQL.AppendFormat(" and (NFEESCODE = 16) and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                        strSQL.AppendFormat(" minus((select to_number(CINSTRUCTIONREFERENCENO) as cINSTRUCTIONREFERENCENO ");
                        strSQL.AppendFormat("  from TBLCDSLINTERDEPOSITORY ");
                        strSQL.AppendFormat(" where TBLCDSLINTERDEPOSITORY.nfirmnumber =  {0} ", lnFirmnumber);
                        strSQL.AppendFormat("   and TBLCDSLINTERDEPOSITORY.dexecutiondate >=   to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat("   and TBLCDSLINTERDEPOSITORY.dexecutiondate <=  to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat("   and TBLCDSLINTERDEPOSITORY.CINSTRUCTIONREFERENCENO is not null)))) tbldirect ");
                        strSQL.AppendFormat(" where (TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER   ");
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID ");
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.CISINCODE = TBLCDSLISIN.CISINCODE       ");
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE >=   to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE <= to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.nfirmnumber =  {0} ", lnFirmnumber);
                        // Joins to tbldirect, and the next fragment repeats fees code 16 so that
                        // rows with other fees codes sharing a surviving number are not listed.
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.ncdsltransactionno = tbldirect.cINSTRUCTIONREFERENCENO ");
                        strSQL.AppendFormat(" And (NFEESCODE = 16) and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ) ");
                    }
                }
                // The P-side NSCCL group runs for mode 0 or 5. There is no P-side branch for mode
                // 4, so "P" with mode 0 yields four branches and "B" with mode 0 yields nine.
                if (nModeOption == 0 || nModeOption == 5)
                {
                    if (cTranoption == "P" || cTranoption == "B")
                    {
                        if (cTranoption == "B" || nModeOption == 0)
                        {
                            strSQL.AppendLine(" Union all ");
                        }
                        strSQL.AppendLine(" Select TBLCDSLTRNHISTORYNEW.NFIRMNUMBER,  ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO, ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE,   ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NFEESCODE,          ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CISINCODE,          ");
                        strSQL.AppendLine(" TBLCDSLISIN.CISINSHORTNAME,              ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCLIENTBOID,        ");
                        strSQL.AppendLine(" TBLCDSLCLMAST.CCLIENTNAME,               ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERDP,         ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CCOUNTERBENID,      ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.NQUANTITY,          ");
                        strSQL.AppendLine(" NVL(TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE, 0) As NCDSLRATEAPPLICABLE,  ");
                        strSQL.AppendLine(" '2' as cflag,  ");
                        strSQL.AppendLine(" '5NSCCL' as csubflag,  ");
                        strSQL.AppendLine(" decode(sign(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0)),-1,'Closure',TBLCDSLTRNHISTORYNEW.cslipno||to_char(nvl(TBLCDSLTRNHISTORYNEW.nserialno, 0))) as cserialno,  ");
                        strSQL.AppendLine(" TBLCDSLTRNHISTORYNEW.CSETTLENO as CSETTLENO  ");
                        strSQL.AppendLine(" From TBLCDSLTRNHISTORYNEW,   ");
                        strSQL.AppendLine(" TBLCDSLCLMAST,             ");
                        strSQL.AppendLine(" TBLCDSLISIN,               ");
                        strSQL.AppendLine(" ((select TBLCDSLTRNHISTORYNEW.ncdsltransactionno as cINSTRUCTIONREFERENCENO  ");
                        strSQL.AppendLine("  from TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW  ");
                        strSQL.AppendFormat(" where TBLCDSLTRNHISTORYNEW.nfirmnumber =  {0} ", lnFirmnumber);
                        strSQL.AppendFormat("   and TBLCDSLTRNHISTORYNEW.dtransactiondate >=  to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat("   and TBLCDSLTRNHISTORYNEW.dtransactiondate <= to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        // Fees code 18 qualifies. This branch subtracts only off-market
                        // references, whereas the S-side NSCCL branch subtracts all three
                        // instruction tables.
                        strSQL.AppendLine("   and (NFEESCODE = 18) and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 ");
                        strSQL.AppendLine(" minus((select to_number(CINSTRUCTIONREFERENCENO) as cINSTRUCTIONREFERENCENO  ");
                        strSQL.AppendLine("   from TBLCDSLOFFMARKET  ");
                        strSQL.AppendFormat("  where TBLCDSLOFFMARKET.nfirmnumber =  {0} ", lnFirmnumber);
                        strSQL.AppendFormat("    and TBLCDSLOFFMARKET.dexecutiondate >=  to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat("    and TBLCDSLOFFMARKET.dexecutiondate <= to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        // Null references are left out before the closing parentheses end the
                        // MINUS, the subquery and the inline view tbldirect.
                        strSQL.AppendLine("    and TBLCDSLOFFMARKET.CINSTRUCTIONREFERENCENO is not null)))) tbldirect  ");
                        strSQL.AppendLine(" where (TBLCDSLTRNHISTORYNEW.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER   ");
                        strSQL.AppendLine(" And TBLCDSLTRNHISTORYNEW.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID  ");
                        strSQL.AppendLine(" And TBLCDSLTRNHISTORYNEW.CISINCODE = TBLCDSLISIN.CISINCODE        ");
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE >=  to_date('{0}','dd/mm/yyyy') ", ldFromdate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.DTRANSACTIONDATE <= to_date('{0}','dd/mm/yyyy') ", ldTodate.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" And TBLCDSLTRNHISTORYNEW.nfirmnumber =  {0} ", lnFirmnumber);
                        strSQL.AppendLine(" And TBLCDSLTRNHISTORYNEW.ncdsltransactionno =  tbldirect.cINSTRUCTIONREFERENCENO  ");
                        // The fees-code filter is repeated on the outer rows, and the final
                        // parenthesis closes the WHERE group opened at the branch's "where (".
                        strSQL.AppendLine(" And (NFEESCODE = 18) and TBLCDSLTRNHISTORYNEW.ntransactiontype<>-10 )  ");
                    }
                }
                // The message is set to "OK" before the query runs. If ExecuteDataTable throws,
                // the catch block overwrites it, so callers only see "OK" alongside a returned
                // table.
                lcErrorMessage = "OK";
                // When lbReturnError is true, the generated SQL is added after "OK" and a newline
                // so a caller can inspect exactly what ran.
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + Environment.NewLine + "Query : " + strSQL.ToString();
                }
                // The finished text is passed as one statement to ExecuteDataTable, whose
                // DataTable is returned unchanged.
                return ExecuteDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                // On failure, the message holds the stack trace of the caught exception, prefixed
                // with "Error : ", and not its Message text.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    // The query built so far is added only when lbReturnError is set. This lets a
                    // caller see the statement that failed.
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + strSQL.ToString();
                }
                // A bare throw rethrows the same exception with its stack intact. Because
                // lcErrorMessage is a ref parameter, the caller already holds the error text when
                // the exception reaches it.
                throw;
            }
        }
        #endregion MISReport1 CDSLDirectData
    }
}
