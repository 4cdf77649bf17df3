/*
 * Builds Oracle SQL text for cash/bank voucher reports and voucher lists, runs it through
 * ExecuteDataTable and returns the resulting DataTable. GetDataForCB returns voucher header and
 * detail lines joined either to client master data or to general ledger accounts.
 * GetListForCBJVVoucher returns voucher numbers and dates for either journal vouchers or cash/bank
 * vouchers. Both methods pass every caller-supplied string that is placed inside quotes through
 * EscapeSqlLiteral first. When the caller uses branch login, both methods limit rows to the
 * branches linked to the operator. Both also report "OK" or an error text through the ref
 * parameter lcErrorMessage, and can add the full query text to it on request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Returns cash/bank voucher lines for one firm, financial year, receipt/payment option and
        /// inclusive date range. vReportOption "Client" joins detail accounts to client master and
        /// address data; any other value joins them to general ledger accounts and account groups.
        /// Optional code, name, list and voucher filters are gathered in HeaderFields and added to
        /// the WHERE clause of whichever query is built.
        /// </summary>
        public DataTable GetDataForCB(long vFirmnumber, string vOption, string vFinancialyear
            , DateTime vFromDate, DateTime vToDate, bool vIsAlpha, string vClientFromName
            , string vClientToName, bool vIsCode, string vClientFromCode, string vClientToCode
            , bool vIsNone, string vClientUds, string vVoucherFrom, string vVoucherTo
            , string vReportOption
           , bool vIsBranchlogin, string vUsername,
           ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Declared outside the try so the catch block can still add the partly built query to
            // the error message.
            StringBuilder loStrBuilder = new StringBuilder();
            // Collects the optional filters. Each piece starts with "and", so it can only be
            // appended after at least one WHERE condition.
            String HeaderFields = string.Empty;

            try
            {
                // Escaping happens before any value is formatted into the query. A null stays
                // null, and string.Format writes it as empty, so a null year becomes ''.
                vOption = EscapeSqlLiteral(vOption);
                vFinancialyear = EscapeSqlLiteral(vFinancialyear);
                vClientFromName = EscapeSqlLiteral(vClientFromName);
                vClientToName = EscapeSqlLiteral(vClientToName);
                vClientFromCode = EscapeSqlLiteral(vClientFromCode);
                vClientToCode = EscapeSqlLiteral(vClientToCode);
                vVoucherFrom = EscapeSqlLiteral(vVoucherFrom);
                vVoucherTo = EscapeSqlLiteral(vVoucherTo);
                vUsername = EscapeSqlLiteral(vUsername);

                // Uses the code range only when vIsCode is set and both ends are non-blank. A
                // single bound adds no filter. The non-short-circuit & evaluates both null checks,
                // which is harmless here.
                if ((!string.IsNullOrWhiteSpace(vClientFromCode) & !string.IsNullOrWhiteSpace(vClientToCode)) & vIsCode)
                {

                    // The comparison is on strings and inclusive at both ends. For example, "A100"
                    // to "A200" matches "A100", "A150" and "A1999", because strings are compared
                    // character by character.
                    HeaderFields += string.Format(" and ( TBLCDSLCASHBANKDET.caccountcode >= '{0}' and  TBLCDSLCASHBANKDET.caccountcode <= '{1}' ) ", vClientFromCode, vClientToCode);
                }

                // vIsAlpha, vIsCode and vIsNone are checked separately, so more than one range can
                // apply at once. All of them are ANDed together.
                if ((!string.IsNullOrWhiteSpace(vClientFromName) & !string.IsNullOrWhiteSpace(vClientToName)) & vIsAlpha)
                {
                    // {2} chooses the name column: the client name in "Client" mode, otherwise the
                    // name from the TBLCDSLGENERALACCT alias joined to the detail account.
                    HeaderFields += string.Format(" and (  {2}  >= '{0}' and  {2}  <= '{1}' ) ", vClientFromName, vClientToName,
                        vReportOption == "Client" ? "TBLCDSLCLMAST.cclientname" : "TBLCDSLGENERALACCT.caccountname");

                }
                // Limits detail account codes to an explicit list taken from vClientUds, used only
                // when vIsNone is set.
                if (!string.IsNullOrWhiteSpace(vClientUds) & vIsNone)
                {

                    // The text returned by BuildSqlInList comes right after IN, so it has to form
                    // a valid SQL list expression.
                    HeaderFields += string.Format(" And TBLCDSLCASHBANKDET.caccountcode in {0} ", BuildSqlInList(vClientUds));
                }

                // No flag controls the voucher range. It applies whenever both ends are non-blank,
                // and it is inclusive and compared as strings.
                if (!string.IsNullOrWhiteSpace(vVoucherFrom) & !string.IsNullOrWhiteSpace(vVoucherTo))
                {
                    HeaderFields += string.Format(" And ( TBLCDSLCASHBANKRP.cvouchernumber>= '{0}' and TBLCDSLCASHBANKRP.cvouchernumber<= '{1}' ) ", vVoucherFrom, vVoucherTo);

                }

                // Client mode. Each detail account code is matched to a client by cclientboid, and
                // address fields come from TBLCDSLCLDETAILS.
                if (vReportOption == "Client")
                {
                    // Builds the same column list as the general ledger query up to
                    // CENTRYDESCRIPTION. The header account is aliased cCBCode so it does not
                    // clash with the detail CACCOUNTCODE.
                    loStrBuilder.AppendFormat(" Select TBLCDSLCASHBANKRP.NFIRMNUMBER,TBLCDSLCASHBANKRP.CFINANCIALYEAR, ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKRP.DCASHBANKDATE,TBLCDSLCASHBANKRP.CVOUCHERNUMBER,           ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKRP.CACCOUNTCODE as cCBCode,TBLCDSLCASHBANKRP.CBRANCHCODE,    ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKRP.CCHEQUENUMBER,TBLCDSLCASHBANKRP.NVOUCHERAMOUNT,           ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKRP.CDEBITCREDIT,TBLCDSLCASHBANKRP.CRECEIPTPAYMENT,           ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKRP.CCONTRAENTRY,TBLCDSLCASHBANKRP.NBANKRECO,                 ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKRP.CCHEQUEPRINTED,TBLCDSLCASHBANKDET.CACCOUNTCODE,            ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKDET.NDEBITAMOUNT,TBLCDSLCASHBANKDET.NCREDITAMOUNT,            ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKDET.CDEBITCREDIT,TBLCDSLCASHBANKDET.NORDERENTRYNUMBER,        ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKDET.CRECEIPTCHEQUENO,TBLCDSLCASHBANKDET.CPREVIOUSYEAR,        ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKDET.CBANKCODE,TBLCDSLCASHBANKDET.CBANKACCOUNTNUMBER,          ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKDET.CENTRYDESCRIPTION,          ");
                    // The client name is returned under the column name cclientname, the same name
                    // the general ledger query uses for the account name.
                    loStrBuilder.AppendFormat(" TBLCDSLCLMAST.cclientname cclientname,");
                    loStrBuilder.AppendFormat(" tblcdslbrmast.CBRANCHNAME,                         ");
                    loStrBuilder.AppendFormat(" TBLCDSLCLDETAILS.CCLIENTADDRESS1,                  ");
                    loStrBuilder.AppendFormat(" TBLCDSLCLDETAILS.CCLIENTADDRESS2,                  ");
                    loStrBuilder.AppendFormat(" TBLCDSLCLDETAILS.CCLIENTADDRESS3,                  ");
                    loStrBuilder.AppendFormat(" TBLCDSLCLDETAILS.CCLIENTCITY,                      ");
                    loStrBuilder.AppendFormat(" TBLCDSLCLDETAILS.CCLIENTSTATE,                     ");
                    loStrBuilder.AppendFormat(" TBLCDSLCLDETAILS.CCLIENTCOUNTRY,                   ");
                    loStrBuilder.AppendFormat(" TBLCDSLCLDETAILS.CCLIENTPINCODE                    ");
                    // The tables are listed with commas and joined only by the WHERE conditions
                    // below, so every join condition has to stay in place.
                    loStrBuilder.AppendFormat("  From TBLCDSLCASHBANKRP,                                               ");
                    loStrBuilder.AppendFormat("       TBLCDSLCASHBANKDET,                                              ");
                    loStrBuilder.AppendFormat("       TBLCDSLCLMAST  TBLCDSLCLMAST,                              ");
                    loStrBuilder.AppendFormat("       tblcdslbrmast,                                                   ");
                    loStrBuilder.AppendFormat("       TBLCDSLCLDETAILS                                              ");
                    // Header and detail rows are matched on voucher number, firm and financial
                    // year together.
                    loStrBuilder.AppendFormat(" Where TBLCDSLCASHBANKRP.CVOUCHERNUMBER = TBLCDSLCASHBANKDET.CVOUCHERNUMBER ");
                    loStrBuilder.AppendFormat("   And TBLCDSLCASHBANKRP.NFIRMNUMBER = TBLCDSLCASHBANKDET.NFIRMNUMBER       ");
                    loStrBuilder.AppendFormat("   And TBLCDSLCASHBANKRP.cfinancialyear = TBLCDSLCASHBANKDET.cfinancialyear ");
                    // Detail lines whose account code has no client master row for the same firm
                    // are dropped, because this is an inner join.
                    loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKDET.CACCOUNTCODE = TBLCDSLCLMAST.cclientboid    ");
                    loStrBuilder.AppendFormat("   And TBLCDSLCASHBANKDET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber      ");
                    // Keeps only rows whose CPREVIOUSYEAR is 'N', on both the header and the
                    // detail.
                    loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKRP.CPREVIOUSYEAR = 'N'                            ");
                    loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKDET.CPREVIOUSYEAR = 'N'                           ");
                    // Each header's branch code must exist in tblcdslbrmast for the same firm,
                    // which supplies CBRANCHNAME.
                    loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKRP.CBRANCHCODE = tblcdslbrmast.CBRANCHCODE            ");
                    loStrBuilder.AppendFormat("   And TBLCDSLCASHBANKRP.nfirmnumber = tblcdslbrmast.nfirmnumber            ");
                    // Address data needs a TBLCDSLCLDETAILS row with the same firm and
                    // cclientboid. Clients without one are dropped.
                    loStrBuilder.AppendFormat("   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber            ");
                    loStrBuilder.AppendFormat("   And TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid            ");
                    // In this method the whole escaped vOption is compared with creceiptpayment,
                    // not only its first character.
                    loStrBuilder.AppendFormat("   And creceiptpayment = '{0}'   ", vOption);
                    // The firm number is a long and is written without quotes, so it needs no
                    // escaping.
                    loStrBuilder.AppendFormat("   And TBLCDSLCASHBANKRP.nfirmnumber =  {0}  ", vFirmnumber);
                    // Only the calendar day of vFromDate is used. "dd/MM/yyyy" gives two-digit day
                    // and month and a four-digit year, the layout the Oracle mask 'dd/mm/yyyy'
                    // reads.
                    loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKRP.dcashbankdate >= to_date('{0}','dd/mm/yyyy')  ", vFromDate.ToString("dd/MM/yyyy"));
                    // The upper bound is inclusive and is compared against the to-date at the
                    // start of that day.
                    loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKRP.dcashbankdate < =to_date('{0}','dd/mm/yyyy')  ", vToDate.ToString("dd/MM/yyyy"));
                    loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKRP.cfinancialyear = '{0}' ", vFinancialyear);


                    // for branchcode
                    if (vIsBranchlogin)
                    {
                        // In branch login, header rows must have a branch code in the operator's
                        // branch set. This is added directly as an IN subquery in Client mode.
                        loStrBuilder.AppendFormat("       and TBLCDSLCASHBANKRP.Cbranchcode  in                                 ");
                        loStrBuilder.AppendFormat("          (select cbranchcode                                             ");
                        loStrBuilder.AppendFormat("             from tblCdslInetuser                                         ");
                        loStrBuilder.AppendFormat("            where tblCdslInetuser.cfinancialyear = '{0}' ", vFinancialyear);
                        loStrBuilder.AppendFormat("              and tblCdslInetuser.nfirmnumber = {0}  ", vFirmnumber);
                        // Operator-linked branches from tblCdslInetuser are filtered by financial
                        // year, firm and operator.
                        loStrBuilder.AppendFormat("              and tblCdslInetuser.cOperator = '{0}' ", vUsername);
                        // UNION merges the two branch sources and removes duplicate branch codes.
                        loStrBuilder.AppendFormat("           union                                ");
                        loStrBuilder.AppendFormat("           select cbranchcode                   ");
                        loStrBuilder.AppendFormat("             from TBLCDSLIESUBBRANCH                ");
                        loStrBuilder.AppendFormat("            where TBLCDSLIESUBBRANCH.nfirmnumber = {0}  ", vFirmnumber);
                        loStrBuilder.AppendFormat("              and TBLCDSLIESUBBRANCH.cOperator = '{0}' ", vUsername);
                        // Subsub-branch rows count only when Callowdplogin is 'Y'. The closing
                        // parenthesis ends the IN subquery.
                        loStrBuilder.AppendFormat("              and TBLCDSLIESUBBRANCH.Callowdplogin = 'Y')  ");
                    }

                    // HeaderFields goes after every fixed condition and before ORDER BY, so its
                    // leading "and" joins the existing WHERE clause.
                    if (!string.IsNullOrWhiteSpace(HeaderFields))
                    {
                        loStrBuilder.AppendFormat("{0}", HeaderFields);
                    }
                    // Sorting by voucher number, then NORDERENTRYNUMBER, keeps each voucher's
                    // detail lines together and in entry order.
                    loStrBuilder.AppendFormat(" Order by TBLCDSLCASHBANKRP.cvouchernumber, TBLCDSLCASHBANKDET.NORDERENTRYNUMBER  ");
                }

                //generalledger
                else
                {
                    // for branchlogin data
                    if (vIsBranchlogin)
                    {
                        // General ledger mode with branch login: a WITH clause must come before
                        // the main SELECT. tempcashrp selects the firm, year and voucher keys of
                        // headers from permitted branches.
                        loStrBuilder.AppendFormat("  with tempcashrp as ( select TBLCDSLCASHBANKRP.nfirmnumber,TBLCDSLCASHBANKRP.cfinancialyear,TBLCDSLCASHBANKRP.cvouchernumber ");
                        loStrBuilder.AppendFormat("   from TBLCDSLCASHBANKRP where  ");

                        loStrBuilder.AppendFormat("        TBLCDSLCASHBANKRP.Cbranchcode  in                                 ");
                        loStrBuilder.AppendFormat("          (select cbranchcode                                             ");
                        loStrBuilder.AppendFormat("             from tblCdslInetuser                                         ");
                        loStrBuilder.AppendFormat("            where tblCdslInetuser.cfinancialyear = '{0}' ", vFinancialyear);
                        loStrBuilder.AppendFormat("              and tblCdslInetuser.nfirmnumber = {0}  ", vFirmnumber);
                        loStrBuilder.AppendFormat("              and tblCdslInetuser.cOperator = '{0}' ", vUsername);
                        loStrBuilder.AppendFormat("           union                                ");
                        loStrBuilder.AppendFormat("           select cbranchcode                   ");
                        loStrBuilder.AppendFormat("             from TBLCDSLIESUBBRANCH                ");
                        loStrBuilder.AppendFormat("            where TBLCDSLIESUBBRANCH.nfirmnumber = {0}  ", vFirmnumber);
                        loStrBuilder.AppendFormat("              and TBLCDSLIESUBBRANCH.cOperator = '{0}' ", vUsername);
                        loStrBuilder.AppendFormat("              and TBLCDSLIESUBBRANCH.Callowdplogin = 'Y')  ");
                        // The CTE repeats the receipt/payment, firm, date and year filters, so it
                        // returns only headers that the main query would also select.
                        loStrBuilder.AppendFormat("   And     creceiptpayment = '{0}'   ", vOption);

                        loStrBuilder.AppendFormat("    And TBLCDSLCASHBANKRP.nfirmnumber ={0}  ", vFirmnumber);
                        loStrBuilder.AppendFormat("    and TBLCDSLCASHBANKRP.dcashbankdate >= to_date('{0}','dd/mm/yyyy')  ", vFromDate.ToString("dd/MM/yyyy"));
                        loStrBuilder.AppendFormat("    and TBLCDSLCASHBANKRP.dcashbankdate < = to_date('{0}','dd/mm/yyyy')  ", vToDate.ToString("dd/MM/yyyy"));
                        // The ")" closes the WITH clause's parenthesis. The main SELECT follows
                        // directly.
                        loStrBuilder.AppendFormat("    and TBLCDSLCASHBANKRP.cfinancialyear = '{0}' ) ", vFinancialyear);
                    }
                    //main
                    loStrBuilder.AppendFormat(" Select TBLCDSLCASHBANKRP.NFIRMNUMBER,TBLCDSLCASHBANKRP.CFINANCIALYEAR, ");
                    // Uses the same header and detail columns as the Client query, so both modes
                    // return matching leading columns.
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKRP.DCASHBANKDATE,TBLCDSLCASHBANKRP.CVOUCHERNUMBER,           ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKRP.CACCOUNTCODE as cCBCode,TBLCDSLCASHBANKRP.CBRANCHCODE,    ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKRP.CCHEQUENUMBER,TBLCDSLCASHBANKRP.NVOUCHERAMOUNT,           ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKRP.CDEBITCREDIT,TBLCDSLCASHBANKRP.CRECEIPTPAYMENT,           ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKRP.CCONTRAENTRY,TBLCDSLCASHBANKRP.NBANKRECO,                 ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKRP.CCHEQUEPRINTED,TBLCDSLCASHBANKDET.CACCOUNTCODE,            ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKDET.NDEBITAMOUNT,TBLCDSLCASHBANKDET.NCREDITAMOUNT,            ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKDET.CDEBITCREDIT,TBLCDSLCASHBANKDET.NORDERENTRYNUMBER,        ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKDET.CRECEIPTCHEQUENO,TBLCDSLCASHBANKDET.CPREVIOUSYEAR,        ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKDET.CBANKCODE,TBLCDSLCASHBANKDET.CBANKACCOUNTNUMBER,          ");
                    loStrBuilder.AppendFormat(" TBLCDSLCASHBANKDET.CENTRYDESCRIPTION,          ");
                    // The detail account's general ledger name is returned as cclientname. The
                    // header account's name comes from the second alias as Caccountname.
                    loStrBuilder.AppendFormat(" TBLCDSLGENERALACCT.CACCOUNTNAME cclientname, tblcdslbrmast.CBRANCHNAME,    ");
                    loStrBuilder.AppendFormat(" TBLCDSLGENERALACCTa.Caccountname , TBLCDSLACCOUNTGROUP.CACCOUNTGROUPTYPE   ");
                    loStrBuilder.AppendFormat("  From TBLCDSLCASHBANKRP,                                               ");
                    loStrBuilder.AppendFormat("       TBLCDSLCASHBANKDET,                                              ");
                    // TBLCDSLGENERALACCT is listed twice. The unaliased name joins to the detail
                    // account, and TBLCDSLGENERALACCTa joins to the header's cash/bank account.
                    loStrBuilder.AppendFormat("       TBLCDSLGENERALACCT  TBLCDSLGENERALACCT,                              ");
                    loStrBuilder.AppendFormat("       TBLCDSLGENERALACCT  TBLCDSLGENERALACCTa,                             ");
                    loStrBuilder.AppendFormat("       tblcdslbrmast,                                                   ");
                    loStrBuilder.AppendFormat("       TBLCDSLACCOUNTGROUP                                              ");

                    //for branchlogin data
                    if (vIsBranchlogin)
                    {
                        // The CTE is added to the FROM list, after the other tables and before
                        // WHERE, only when it was defined above.
                        loStrBuilder.AppendFormat("      , tempcashrp                                              ");
                    }

                    loStrBuilder.AppendFormat(" Where TBLCDSLCASHBANKRP.CVOUCHERNUMBER = TBLCDSLCASHBANKDET.CVOUCHERNUMBER ");
                    loStrBuilder.AppendFormat("   And TBLCDSLCASHBANKRP.NFIRMNUMBER = TBLCDSLCASHBANKDET.NFIRMNUMBER       ");
                    loStrBuilder.AppendFormat("   And TBLCDSLCASHBANKRP.cfinancialyear = TBLCDSLCASHBANKDET.cfinancialyear ");
                    // The header's CACCOUNTCODE must have a general ledger row in the same firm,
                    // or the voucher is dropped.
                    loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKRP.CACCOUNTCODE = TBLCDSLGENERALACCTa.CACCOUNTCODE    ");
                    loStrBuilder.AppendFormat("   And TBLCDSLCASHBANKRP.nfirmnumber = TBLCDSLGENERALACCTa.nfirmnumber      ");
                    loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKRP.CPREVIOUSYEAR = 'N'                            ");
                    loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKDET.CPREVIOUSYEAR = 'N'                           ");
                    loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKRP.CBRANCHCODE = tblcdslbrmast.CBRANCHCODE            ");
                    loStrBuilder.AppendFormat("   And TBLCDSLCASHBANKRP.nfirmnumber = tblcdslbrmast.nfirmnumber            ");
                    // Each detail account must also exist in the general ledger for the same firm.
                    loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKDET.CACCOUNTCODE = TBLCDSLGENERALACCT.Caccountcode    ");
                    loStrBuilder.AppendFormat("   And TBLCDSLCASHBANKDET.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber      ");
                    // The (+) marks TBLCDSLGENERALACCT as the optional side of an Oracle outer
                    // join with TBLCDSLACCOUNTGROUP, which supplies CACCOUNTGROUPTYPE.
                    loStrBuilder.AppendFormat("   and TBLCDSLGENERALACCT.CGROUPCODE(+) = TBLCDSLACCOUNTGROUP.CACCOUNTGROUPCODE  ");
                    loStrBuilder.AppendFormat("   And creceiptpayment = '{0}'   ", vOption);
                    // Limits the detail account's general ledger rows to the requested firm,
                    // besides the firm match to the detail.
                    loStrBuilder.AppendFormat("   and TBLCDSLGENERALACCT.NFIRMNUMBER = {0}  ", vFirmnumber);
                    loStrBuilder.AppendFormat("   And TBLCDSLCASHBANKRP.nfirmnumber =  {0}  ", vFirmnumber);
                    loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKRP.dcashbankdate >= to_date('{0}','dd/mm/yyyy')  ", vFromDate.ToString("dd/MM/yyyy"));
                    loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKRP.dcashbankdate < =to_date('{0}','dd/mm/yyyy')  ", vToDate.ToString("dd/MM/yyyy"));
                    loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKRP.cfinancialyear = '{0}' ", vFinancialyear);

                    // for branchlogin data
                    if (vIsBranchlogin)
                    {
                        // Joining on firm, voucher number and year with tempcashrp keeps only
                        // vouchers whose headers belong to permitted branches.
                        loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKRP.nfirmnumber=tempcashrp.nfirmnumber  ");
                        loStrBuilder.AppendFormat("    and TBLCDSLCASHBANKRP.cvouchernumber =tempcashrp.cvouchernumber ");
                        loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKRP.cfinancialyear=tempcashrp.cfinancialyear  ");
                    }
                    if (!string.IsNullOrWhiteSpace(HeaderFields))
                    {
                        loStrBuilder.AppendFormat("{0}", HeaderFields);
                    }
                    // Same ordering as Client mode: voucher number, then detail entry order.
                    loStrBuilder.AppendFormat(" Order by TBLCDSLCASHBANKRP.cvouchernumber, TBLCDSLCASHBANKDET.NORDERENTRYNUMBER  ");
                }
                // Set only after the query text is complete, just before it runs.
                lcErrorMessage = ("OK");

                if (lbReturnError == true)
                {
                    // When lbReturnError is true, the full SQL text is added after "OK" on a new
                    // line, labelled "Query :".
                    lcErrorMessage = ("OK" + System.Environment.NewLine
                       + "Query : " + loStrBuilder.ToString());
                }
                // The finished query text is passed to ExecuteDataTable, and its DataTable is
                // returned unchanged.
                return ExecuteDataTable(loStrBuilder.ToString());
            }
            catch (Exception ex)
            {


                // lcErrorMessage is a ref parameter, so the caller sees this text even though the
                // exception is rethrown below. It holds the stack trace, not the exception
                // message.
                lcErrorMessage = ("Error : " + ex.StackTrace.ToString());
                if (lbReturnError == true)
                {
                    // Adds the query built so far, which can be incomplete if the failure happened
                    // while building it.
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine
                           + "Query : " + loStrBuilder.ToString();

                }

                // A bare throw rethrows the original exception with its stack intact, so callers
                // still have to catch it.
                throw;
            }
        }

        // for Cashbank Receipt and Payment Voucher List and Journal Voucher List
        public DataTable GetListForCBJVVoucher(long vFirmnumber, string vOption, string vCode, string vFinancialyear
            , DateTime vFromDate, DateTime vToDate, bool vIsBranchlogin
            , string vUsername,
          ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Returns one row per voucher, with number and date: journal vouchers when vOption is
            // "JV", otherwise cash/bank vouchers whose creceiptpayment equals vOption's first
            // character. An optional vCode prefix and branch login narrow the list.
            StringBuilder loStrBuilder = new StringBuilder();
            String HeaderFields = string.Empty;

            try
            {
                // vOption is not escaped here. It is only compared with "JV", and later just its
                // first character is escaped where it goes into SQL.
                vCode = EscapeSqlLiteral(vCode);
                vFinancialyear = EscapeSqlLiteral(vFinancialyear);
                vUsername = EscapeSqlLiteral(vUsername);

                // for journanl
                if (vOption == "JV")
                {
                    // selection of vouchner also in list
                    if (!string.IsNullOrWhiteSpace(vCode))
                    {
                        // Prefix match: vCode "JV0" matches any journal voucher number starting
                        // with "JV0". A "%" or "_" inside vCode also acts as a LIKE wildcard.
                        HeaderFields = string.Format(" and TBLCDSLJOURNAL.cjournalvoucher like '{0}%' ", vCode);
                    }

                    if (vIsBranchlogin)
                    {
                        // The CTE keeps its name tempcashrp here even though it reads
                        // TBLCDSLJOURNAL. It carries journal keys for branches allowed to the
                        // operator.
                        loStrBuilder.AppendFormat("  with tempcashrp as ( select TBLCDSLJOURNAL.nfirmnumber,TBLCDSLJOURNAL.cfinancialyear,TBLCDSLJOURNAL.cjournalvoucher ");
                        loStrBuilder.AppendFormat("   from TBLCDSLJOURNAL where ");

                        loStrBuilder.AppendFormat("        TBLCDSLJOURNAL.Cbranchcode  in                                 ");
                        loStrBuilder.AppendFormat("          (select cbranchcode                                             ");
                        loStrBuilder.AppendFormat("             from tblCdslInetuser                                         ");
                        loStrBuilder.AppendFormat("            where tblCdslInetuser.cfinancialyear = '{0}' ", vFinancialyear);
                        loStrBuilder.AppendFormat("              and tblCdslInetuser.nfirmnumber = {0}  ", vFirmnumber);
                        loStrBuilder.AppendFormat("              and tblCdslInetuser.cOperator = '{0}' ", vUsername);
                        loStrBuilder.AppendFormat("           union                                ");
                        loStrBuilder.AppendFormat("           select cbranchcode                   ");
                        loStrBuilder.AppendFormat("             from TBLCDSLIESUBBRANCH                ");
                        loStrBuilder.AppendFormat("            where TBLCDSLIESUBBRANCH.nfirmnumber = {0}  ", vFirmnumber);
                        loStrBuilder.AppendFormat("              and TBLCDSLIESUBBRANCH.cOperator = '{0}' ", vUsername);
                        loStrBuilder.AppendFormat("              and TBLCDSLIESUBBRANCH.Callowdplogin = 'Y')  ");

                        // Unlike the cash/bank CTEs, this one has no receipt/payment filter, only
                        // firm, date and year.
                        loStrBuilder.AppendFormat("    And TBLCDSLJOURNAL.nfirmnumber ={0}  ", vFirmnumber);

                        loStrBuilder.AppendFormat("    and TBLCDSLJOURNAL.djournaldate >= to_date('{0}','dd/mm/yyyy')  ", vFromDate.ToString("dd/MM/yyyy"));
                        loStrBuilder.AppendFormat("    and TBLCDSLJOURNAL.djournaldate < = to_date('{0}','dd/mm/yyyy')  ", vToDate.ToString("dd/MM/yyyy"));
                        loStrBuilder.AppendFormat("    and TBLCDSLJOURNAL.cfinancialyear = '{0}' ) ", vFinancialyear);
                    }
                    // AppendLine ends the line with a newline. This only changes layout, because
                    // the surrounding AppendFormat pieces start with spaces.
                    loStrBuilder.AppendLine(" select  TBLCDSLJOURNAL.cjournalvoucher as cvouchernumber, TBLCDSLJOURNAL.djournaldate as dentrydate ");
                    loStrBuilder.AppendLine("  from TBLCDSLJOURNAL  ");

                    //for branchlogin data
                    if (vIsBranchlogin)
                    {
                        // Goes into the FROM list right after TBLCDSLJOURNAL and before WHERE.
                        loStrBuilder.AppendFormat("      , tempcashrp                                              ");
                    }

                    // The first condition after WHERE has no "and". The later conditions and
                    // HeaderFields all start with "and".
                    loStrBuilder.AppendFormat(" where ");
                    loStrBuilder.AppendFormat("   TBLCDSLJOURNAL.nfirmnumber = {0} ", vFirmnumber);
                    loStrBuilder.AppendFormat("   and TBLCDSLJOURNAL.djournaldate >= to_date('{0}','dd/mm/yyyy')  ", vFromDate.ToString("dd/MM/yyyy"));
                    loStrBuilder.AppendFormat("   and TBLCDSLJOURNAL.djournaldate <= to_date('{0}','dd/mm/yyyy')  ", vToDate.ToString("dd/MM/yyyy"));
                    loStrBuilder.AppendFormat("   and TBLCDSLJOURNAL.cfinancialyear = '{0}' ", vFinancialyear);


                    // for branchlogin data
                    if (vIsBranchlogin)
                    {
                        // The CTE is matched on firm, journal voucher number and year, so only
                        // vouchers from permitted branches remain.
                        loStrBuilder.AppendFormat("   and TBLCDSLJOURNAL.nfirmnumber=tempcashrp.nfirmnumber  ");
                        loStrBuilder.AppendFormat("    and TBLCDSLJOURNAL.cjournalvoucher =tempcashrp.cjournalvoucher ");
                        loStrBuilder.AppendFormat("   and TBLCDSLJOURNAL.cfinancialyear=tempcashrp.cfinancialyear  ");
                    }
                    if (!string.IsNullOrWhiteSpace(HeaderFields))
                    {
                        loStrBuilder.AppendFormat("{0}", HeaderFields);
                    }
                    // Journal vouchers are sorted by voucher number alone. Each journal row
                    // appears as many times as the table holds it.
                    loStrBuilder.AppendLine(" order by TBLCDSLJOURNAL.cjournalvoucher ");
                }
                else
                {
                    // selection of vouchner also in list
                    if (!string.IsNullOrWhiteSpace(vCode))
                    {
                        // Same prefix rule as the journal branch, applied to the cash/bank voucher
                        // number.
                        HeaderFields = string.Format(" and TBLCDSLCASHBANKRP.cvouchernumber like '{0}%' ", vCode);
                    }

                    //for branchlogin data
                    if (vIsBranchlogin)
                    {
                        // Built the same way as the general ledger CTE in GetDataForCB, but with
                        // the receipt/payment code taken from vOption's first character.
                        loStrBuilder.AppendFormat("  with tempcashrp as ( select TBLCDSLCASHBANKRP.nfirmnumber,TBLCDSLCASHBANKRP.cfinancialyear,TBLCDSLCASHBANKRP.cvouchernumber ");
                        loStrBuilder.AppendFormat("   from TBLCDSLCASHBANKRP where  ");

                        loStrBuilder.AppendFormat("        TBLCDSLCASHBANKRP.Cbranchcode  in                                 ");
                        loStrBuilder.AppendFormat("          (select cbranchcode                                             ");
                        loStrBuilder.AppendFormat("             from tblCdslInetuser                                         ");
                        loStrBuilder.AppendFormat("            where tblCdslInetuser.cfinancialyear = '{0}' ", vFinancialyear);
                        loStrBuilder.AppendFormat("              and tblCdslInetuser.nfirmnumber = {0}  ", vFirmnumber);
                        loStrBuilder.AppendFormat("              and tblCdslInetuser.cOperator = '{0}' ", vUsername);
                        loStrBuilder.AppendFormat("           union                                ");
                        loStrBuilder.AppendFormat("           select cbranchcode                   ");
                        loStrBuilder.AppendFormat("             from TBLCDSLIESUBBRANCH                ");
                        loStrBuilder.AppendFormat("            where TBLCDSLIESUBBRANCH.nfirmnumber = {0}  ", vFirmnumber);
                        loStrBuilder.AppendFormat("              and TBLCDSLIESUBBRANCH.cOperator = '{0}' ", vUsername);
                        loStrBuilder.AppendFormat("              and TBLCDSLIESUBBRANCH.Callowdplogin = 'Y')  ");
                        // Substring(0, 1) throws when vOption is null or empty. The catch then
                        // records the error and rethrows. For example, "PV" gives 'P'.
                        loStrBuilder.AppendFormat("   And     creceiptpayment = '{0}' ", EscapeSqlLiteral(vOption.Substring(0, 1)));

                        loStrBuilder.AppendFormat("    And TBLCDSLCASHBANKRP.nfirmnumber ={0}  ", vFirmnumber);
                        loStrBuilder.AppendFormat("    and TBLCDSLCASHBANKRP.dcashbankdate >= to_date('{0}','dd/mm/yyyy')  ", vFromDate.ToString("dd/MM/yyyy"));
                        loStrBuilder.AppendFormat("    and TBLCDSLCASHBANKRP.dcashbankdate < = to_date('{0}','dd/mm/yyyy')  ", vToDate.ToString("dd/MM/yyyy"));
                        loStrBuilder.AppendFormat("    and TBLCDSLCASHBANKRP.cfinancialyear = '{0}' ) ", vFinancialyear);
                    }
                    //main
                    loStrBuilder.AppendLine(" select  TBLCDSLCASHBANKRP.cvouchernumber, TBLCDSLCASHBANKRP.dcashbankdate as dentrydate ");
                    loStrBuilder.AppendLine("  from TBLCDSLCASHBANKRP  ");


                    //for branchlogin data
                    if (vIsBranchlogin)
                    {
                        loStrBuilder.AppendFormat("      , tempcashrp                                              ");
                    }
                    loStrBuilder.AppendFormat(" where ");
                    loStrBuilder.AppendFormat("   TBLCDSLCASHBANKRP.nfirmnumber = {0} ", vFirmnumber);
                    // The same first-character code as in the CTE, so both parts filter on the
                    // same receipt/payment value.
                    loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKRP.creceiptpayment = '{0}' ", EscapeSqlLiteral(vOption.Substring(0, 1)));
                    loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKRP.dcashbankdate >= to_date('{0}','dd/mm/yyyy')  ", vFromDate.ToString("dd/MM/yyyy"));
                    loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKRP.dcashbankdate <= to_date('{0}','dd/mm/yyyy')  ", vToDate.ToString("dd/MM/yyyy"));
                    loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKRP.cfinancialyear = '{0}' ", vFinancialyear);


                    // for branchlogin data
                    if (vIsBranchlogin)
                    {
                        loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKRP.nfirmnumber=tempcashrp.nfirmnumber  ");
                        loStrBuilder.AppendFormat("    and TBLCDSLCASHBANKRP.cvouchernumber =tempcashrp.cvouchernumber ");
                        loStrBuilder.AppendFormat("   and TBLCDSLCASHBANKRP.cfinancialyear=tempcashrp.cfinancialyear  ");
                    }
                    if (!string.IsNullOrWhiteSpace(HeaderFields))
                    {
                        loStrBuilder.AppendFormat("{0}", HeaderFields);
                    }
                    // Ordered by voucher number. Header rows are not grouped, so repeated header
                    // rows would be listed more than once.
                    loStrBuilder.AppendLine(" order by TBLCDSLCASHBANKRP.cvouchernumber ");
                }
                lcErrorMessage = ("OK");

                if (lbReturnError == true)
                {
                    // The query is added after "OK " on the same line, with no newline and no
                    // "Query :" label, unlike GetDataForCB.
                    lcErrorMessage = ("OK " + loStrBuilder.ToString()
                        );
                }
                // Runs the finished SQL through ExecuteDataTable and returns its table.
                return ExecuteDataTable(loStrBuilder.ToString());
            }
            catch (Exception ex)
            {

                // The error text is stored in the ref parameter before the rethrow, so the caller
                // can read it in its own handler.
                lcErrorMessage = ("Error : " + ex.StackTrace.ToString());
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine
                           + "Query : " + loStrBuilder.ToString();

                }

                // Rethrows the original exception, so this method never returns a table after a
                // failure.
                throw;
            }
        }

        // doubles single quotes so a value stays inside its SQL string literal
        private static string EscapeSqlLiteral(string value)
        {
            // Doubling each single quote keeps the value inside a quoted SQL literal: "AB'C"
            // becomes "AB''C". Null is returned as null, and later formatting writes it as empty
            // text.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
