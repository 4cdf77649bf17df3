/*
 * Builds Oracle SQL text for cash/bank voucher lines, journal voucher lines, client fee
 * transactions and account lists, runs it through ExecuteDataTable and returns the resulting
 * DataTable. Each method first doubles single quotes in the string inputs it places inside quoted
 * literals. It then appends clauses in SQL order: an optional WITH block, SELECT and FROM, join
 * conditions, fixed filters, optional filters, then ORDER BY. Branch-login modes limit rows to the
 * branches mapped to the operator in tblCdslInetuser for the year, unioned with TBLCDSLIESUBBRANCH
 * rows that have Callowdplogin = 'Y'. lcErrorMessage is set to "OK" or to the stack trace, with
 * the query text added when lbReturnError is set, and failures are rethrown.
 */
using System;
using System.Data;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;
using System.Text;


    namespace TelraVio
    {
      public partial class MainReport : ValidateConnection
        {
            /// <summary>
            /// Returns the cash/bank detail lines of vouchers dated exactly vFromDate whose header
            /// account is vCode and whose receipt/payment flag equals vOption. The detail line
            /// posted to vCode itself is left out, so each row is a counter-entry of that account.
            /// Only vFromDate is used and there is no end date. An optional voucher-number range
            /// and the branch-login restriction narrow the result further.
            /// </summary>
            public DataTable GetDataForCBDeposit(Int64 vFirmnumber, string vOption, string vCode, string vFinancialyear, DateTime vFromDate, string vVoucherFrom, string vVoucherTo,bool vIsBranchlogin, 
                                                  String vUsername, ref string lcErrorMessage, bool lbReturnError = false)
            {

                // Declared before the try so the catch can add whatever query text was built to
                // lcErrorMessage.
                StringBuilder sb = new StringBuilder();
                String lcCondition = string.Empty;
                // Doubles single quotes so each value stays one SQL literal, e.g. a'b becomes
                // a''b. A null value stays null and formats as empty text.
                vOption = vOption?.Replace("'", "''");
                vCode = vCode?.Replace("'", "''");
                vFinancialyear = vFinancialyear?.Replace("'", "''");
                vVoucherFrom = vVoucherFrom?.Replace("'", "''");
                vVoucherTo = vVoucherTo?.Replace("'", "''");
                vUsername = vUsername?.Replace("'", "''");
                try
                {
                    // The range is added only when both ends are non-blank; a single bound adds
                    // nothing. Voucher numbers compare as text, so "10" sorts before "9".
                    if (!String.IsNullOrWhiteSpace(vVoucherFrom) & !String.IsNullOrWhiteSpace(vVoucherTo))
                    {
                        // The parenthesis opened here is closed on the next line; both bounds are
                        // inclusive.
                        lcCondition += String.Format(" And (TBLCDSLCASHBANKRP.CVOUCHERNUMBER >= '{0}' ", vVoucherFrom);
                        lcCondition += String.Format(" And TBLCDSLCASHBANKRP.CVOUCHERNUMBER <= '{0}' )", vVoucherTo);
                    }

                    // In branch-login mode the SQL starts with a WITH block named tempcashrp that
                    // lists the firm, year and voucher keys of vouchers from the operator's
                    // branches. It must come before the SELECT appended below, and the main query
                    // joins to it further down.
                    if (vIsBranchlogin)
                    {
                        sb.AppendFormat("  with tempcashrp as ( select TBLCDSLCASHBANKRP.nfirmnumber,TBLCDSLCASHBANKRP.cfinancialyear,TBLCDSLCASHBANKRP.cvouchernumber ");
                        sb.AppendFormat("   from TBLCDSLCASHBANKRP where  ");
                        // Allowed branches are those mapped to the operator in tblCdslInetuser for
                        // this year, plus the operator's TBLCDSLIESUBBRANCH rows with
                        // Callowdplogin = 'Y'. UNION removes branches found in both.
                        sb.AppendFormat("        TBLCDSLCASHBANKRP.Cbranchcode  in                                 ");
                        sb.AppendFormat("          (select cbranchcode                                             ");
                        sb.AppendFormat("             from tblCdslInetuser                                         ");
                        sb.AppendFormat("            where tblCdslInetuser.cfinancialyear = '{0}' ", vFinancialyear);
                        sb.AppendFormat("              and tblCdslInetuser.nfirmnumber = {0}  ", vFirmnumber);
                        sb.AppendFormat("              and tblCdslInetuser.cOperator = '{0}' ", vUsername);
                        sb.AppendFormat("           union                                ");
                        sb.AppendFormat("           select cbranchcode                   ");
                        sb.AppendFormat("             from TBLCDSLIESUBBRANCH                ");
                        sb.AppendFormat("            where TBLCDSLIESUBBRANCH.nfirmnumber = {0}  ", vFirmnumber);
                        sb.AppendFormat("              and TBLCDSLIESUBBRANCH.cOperator = '{0}' ", vUsername);
                        sb.AppendFormat("              and TBLCDSLIESUBBRANCH.Callowdplogin = 'Y')  ");

                        // The CTE repeats the main query's flag, firm, date and year filters, so
                        // it only lists vouchers that can also pass them. The parenthesis on the
                        // year line closes the CTE.
                        sb.AppendFormat("   And     creceiptpayment = '{0}'   ", vOption);
                        sb.AppendFormat("    And TBLCDSLCASHBANKRP.nfirmnumber ={0}  ", vFirmnumber);
                        sb.AppendFormat("    and TBLCDSLCASHBANKRP.dcashbankdate  = to_date('{0}','dd/mm/yyyy')  ", vFromDate.ToString("dd/MM/yyyy"));
                        sb.AppendFormat("    and TBLCDSLCASHBANKRP.cfinancialyear = '{0}' ) ", vFinancialyear);
                    }

                    // Main SELECT: per detail line, the header date, number and total, the account
                    // code and name, the cheque number, the credit amount and the description,
                    // plus a bank name looked up from the detail's bank code.
                    sb.AppendFormat(" select  TBLCDSLCASHBANKRP.DCASHBANKDATE  as DCASHBANKDATE, ");
                    sb.AppendFormat(" TBLCDSLCASHBANKRP.CVOUCHERNUMBER,");
                    sb.AppendFormat("  TBLCDSLGENERALACCT.CACCOUNTCODE as CACCOUNTCODE,");
                    sb.AppendFormat(" TBLCDSLGENERALACCT.CACCOUNTNAME,");
                    sb.AppendFormat(" tbltemp.CDPBANKNAME,");
                    sb.AppendFormat(" TBLCDSLCASHBANKDET.CRECEIPTCHEQUENO as CCHEQUENUMBER,");
                    sb.AppendFormat(" TBLCDSLCASHBANKDET.NcreditAMOUNT,");
                    sb.AppendFormat(" TBLCDSLCASHBANKRP.nvoucheramount,");
                    sb.AppendFormat(" TBLCDSLCASHBANKDET.CENTRYDESCRIPTION");
                    sb.AppendFormat(" from TBLCDSLCASHBANKDET,TBLCDSLGENERALACCT,TBLCDSLCASHBANKRP, ");
                    // Inline view with one row per MICR code, taking the smallest bank name.
                    // Joining on the code therefore cannot multiply detail rows when several bank
                    // rows share one MICR code.
                    sb.AppendFormat("     (select min(TBLCDSLBANK.cdpbankname) as cdpbankname,");
                    sb.AppendFormat("             TBLCDSLBANK.cdpbankmicrcode");
                    sb.AppendFormat("        from TBLCDSLBANK");
                    sb.AppendFormat("       group by TBLCDSLBANK.cdpbankmicrcode) tbltemp ");

                    // Adds tempcashrp to the comma-separated FROM list; its join conditions are
                    // added after the fixed filters.
                    if (vIsBranchlogin)
                    {
                        sb.AppendFormat("      , tempcashrp                                              ");
                    }

                    sb.AppendFormat(" where TBLCDSLCASHBANKDET.CACCOUNTCODE = TBLCDSLGENERALACCT.CACCOUNTCODE");
                    sb.AppendFormat("   and TBLCDSLCASHBANKDET.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber  ");
                    sb.AppendFormat("   and TBLCDSLCASHBANKDET.CVOUCHERNUMBER = TBLCDSLCASHBANKRP.Cvouchernumber   ");

                    sb.AppendFormat("   and TBLCDSLCASHBANKDET.cfinancialyear = TBLCDSLCASHBANKRP.cfinancialyear   ");
                    sb.AppendFormat("   and TBLCDSLCASHBANKDET.cfinancialyear = '{0}'   ", vFinancialyear);
                    sb.AppendFormat("   and TBLCDSLCASHBANKDET.nfirmnumber = TBLCDSLCASHBANKRP.nfirmnumber     ");
                    // Works together with the header condition CACCOUNTCODE = vCode further down.
                    // For a voucher on account B with lines to B and to C, only the C line is
                    // returned.
                    sb.AppendFormat("   and TBLCDSLCASHBANKDET.caccountcode != '{0}' ", vCode);
                    // Oracle (+) outer join: a detail line whose bank code matches no trimmed MICR
                    // code is still returned, with CDPBANKNAME null. The trimming applies to the
                    // view's code only, not to CBANKCODE.
                    sb.AppendFormat("   and TBLCDSLCASHBANKDET.CBANKCODE = ltrim(rtrim(tbltemp.CDPBANKMICRCODE(+)))");
                    sb.AppendFormat("   and TBLCDSLCASHBANKRP.CRECEIPTPAYMENT = '{0}'  ", vOption);
                    // Both the detail and the header must have CPREVIOUSYEAR = 'N'; rows with any
                    // other value are excluded.
                    sb.AppendFormat("   and TBLCDSLCASHBANKDET.CPREVIOUSYEAR = 'N'");
                    sb.AppendFormat("   and TBLCDSLCASHBANKRP.CPREVIOUSYEAR = 'N'");
                    sb.AppendFormat("   and TBLCDSLCASHBANKRP.DCASHBANKDATE = to_date('{0}','dd/mm/yyyy')  ", vFromDate.ToString("dd/MM/yyyy"));
                    sb.AppendFormat("   And TBLCDSLCASHBANKRP.CACCOUNTCODE = '{0}' ", vCode);
                    sb.AppendFormat("   AND TBLCDSLCASHBANKRP.NFIRMNUMBER ={0}     ", vFirmnumber);

                    // Matches each header to tempcashrp on firm, voucher number and year, so only
                    // vouchers of the operator's branches remain.
                    if (vIsBranchlogin)
                    {
                        sb.AppendFormat("   and TBLCDSLCASHBANKRP.nfirmnumber=tempcashrp.nfirmnumber  ");
                        sb.AppendFormat("    and TBLCDSLCASHBANKRP.cvouchernumber =tempcashrp.cvouchernumber ");
                        sb.AppendFormat("   and TBLCDSLCASHBANKRP.cfinancialyear=tempcashrp.cfinancialyear  ");

                    }
                    // The voucher range begins with And, so it extends the WHERE clause; it has to
                    // come after the fixed conditions and before ORDER BY.
                    if (!String.IsNullOrWhiteSpace(lcCondition))
                    {
                        sb.AppendFormat("{0}", lcCondition);
                    }
                    // DCASHBANKDATE and CCHEQUENUMBER here resolve to the select-list aliases.
                    sb.AppendFormat(" order by TBLCDSLCASHBANKRP.CACCOUNTCODE,DCASHBANKDATE,       ");
                    sb.AppendFormat("          TBLCDSLCASHBANKRP.CVOUCHERNUMBER,CCHEQUENUMBER      ");

                    // Set before execution; if ExecuteDataTable throws, the catch replaces it.
                    lcErrorMessage = "OK";
                    if (lbReturnError)
                    {
                        // With lbReturnError set, the full SQL text follows "OK" after a newline.
                        lcErrorMessage = "OK" + Environment.NewLine + "Query : " + sb.ToString();
                    }
                    return ExecuteDataTable(sb.ToString());
                }
                catch (Exception ex)
                {
                    // The message holds the stack trace, not ex.Message. The bare throw rethrows
                    // the original exception with its stack, so the caller still sees the failure.
                    lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                    if (lbReturnError)
                    {
                        lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + sb.ToString();
                    }
                    throw;
                }
            }
            /// <summary>
            /// Returns journal voucher lines with account and branch names for journals dated from
            /// vFromDate to vToDate inclusive in vFinancialyear, ordered voucher by voucher.
            /// vIsCode, vIsAlpha and vIsNone each enable their own account filter, and only when
            /// that filter's inputs are non-blank. When several are set they are ANDed together. A
            /// voucher-number range can be added as well.
            /// </summary>
            public DataTable GetDataForJV(Int64 vFirmnumber, string vFinancialyear, DateTime vFromDate, DateTime vToDate, bool vIsAlpha,
                                          string vClientFromName, string vClientToName, bool vIsCode, string vClientFromCode, string vClientToCode, bool vIsNone,
                                          String vClientUds, String vVoucherFrom, String vVoucherTo,bool vIsBranchlogin, 
                                          String vUsername, ref string lcErrorMessage, bool lbReturnError = false)
            {
                StringBuilder sb = new StringBuilder();
                String lcCondition = string.Empty;
                vFinancialyear = vFinancialyear?.Replace("'", "''");
                vClientFromName = vClientFromName?.Replace("'", "''");
                vClientToName = vClientToName?.Replace("'", "''");
                vClientFromCode = vClientFromCode?.Replace("'", "''");
                vClientToCode = vClientToCode?.Replace("'", "''");
                vVoucherFrom = vVoucherFrom?.Replace("'", "''");
                vVoucherTo = vVoucherTo?.Replace("'", "''");
                vUsername = vUsername?.Replace("'", "''");
                try
                {
                    // Code range: both ends must be non-blank and vIsCode true. The bounds are
                    // inclusive text comparisons on the detail account code.
                    if (!String.IsNullOrWhiteSpace(vClientFromCode) & !String.IsNullOrWhiteSpace(vClientToCode) & vIsCode)
                    {
                        lcCondition += String.Format(" and ( TBLCDSLJOURNALDET.caccountcode >= '{0}' and  TBLCDSLJOURNALDET.caccountcode <= '{1}' ) ", vClientFromCode, vClientToCode);
                    }
                    // Name range on the account name, also inclusive text. From "A" to "C" keeps
                    // "Beta" and "C" but not "Central", because "Central" compares greater than
                    // "C".
                    if (!String.IsNullOrWhiteSpace(vClientFromName) & !String.IsNullOrWhiteSpace(vClientToName) & vIsAlpha)
                    {
                        lcCondition += String.Format(" and (  TBLCDSLGENERALACCT.caccountname  >= '{0}' and  TBLCDSLGENERALACCT.caccountname  <= '{1}' ) ", vClientFromName, vClientToName);
                    }
                    // The IN list text comes from BuildSqlTextList and is placed directly after
                    // IN, so it must already be a parenthesised list.
                    if (!String.IsNullOrWhiteSpace(vClientUds) & vIsNone)
                    {
                        lcCondition += String.Format(" And TBLCDSLJOURNALDET.caccountcode in {0} ", BuildSqlTextList(vClientUds));
                    }
                    if (!String.IsNullOrWhiteSpace(vVoucherFrom) & !String.IsNullOrWhiteSpace(vVoucherTo))
                    {
                        lcCondition += String.Format(" And ( TBLCDSLJOURNAL.CJOURNALVOUCHER>= '{0}' and TBLCDSLJOURNAL.CJOURNALVOUCHER<= '{1}' ) ", vVoucherFrom, vVoucherTo);
                    }


                    // Branch-login CTE over journal headers, named tempcashrp like the cash/bank
                    // one. It is limited to the operator's branches, the firm, the date range and
                    // the year, and it must precede the SELECT.
                    if (vIsBranchlogin)
                    {
                        sb.AppendFormat("  with tempcashrp as ( select TBLCDSLJOURNAL.nfirmnumber,TBLCDSLJOURNAL.cfinancialyear,TBLCDSLJOURNAL.cjournalvoucher ");
                        sb.AppendFormat("   from TBLCDSLJOURNAL where  ");
                        sb.AppendFormat("        TBLCDSLJOURNAL.Cbranchcode  in                                 ");
                        sb.AppendFormat("          (select cbranchcode                                             ");
                        sb.AppendFormat("             from tblCdslInetuser                                         ");
                        sb.AppendFormat("            where tblCdslInetuser.cfinancialyear = '{0}' ", vFinancialyear);
                        sb.AppendFormat("              and tblCdslInetuser.nfirmnumber = {0}  ", vFirmnumber);
                        sb.AppendFormat("              and tblCdslInetuser.cOperator = '{0}' ", vUsername);
                        sb.AppendFormat("           union                                ");
                        sb.AppendFormat("           select cbranchcode                   ");
                        sb.AppendFormat("             from TBLCDSLIESUBBRANCH                ");
                        sb.AppendFormat("            where TBLCDSLIESUBBRANCH.nfirmnumber = {0}  ", vFirmnumber);
                        sb.AppendFormat("              and TBLCDSLIESUBBRANCH.cOperator = '{0}' ", vUsername);
                        sb.AppendFormat("              and TBLCDSLIESUBBRANCH.Callowdplogin = 'Y')  ");

                        sb.AppendFormat("    And TBLCDSLJOURNAL.nfirmnumber ={0}  ", vFirmnumber);
                        sb.AppendFormat("    and TBLCDSLJOURNAL.djournaldate >= to_date('{0}','dd/mm/yyyy')  ", vFromDate.ToString("dd/MM/yyyy"));
                        sb.AppendFormat("    and TBLCDSLJOURNAL.djournaldate < = to_date('{0}','dd/mm/yyyy')  ", vToDate.ToString("dd/MM/yyyy"));
                        sb.AppendFormat("    and TBLCDSLJOURNAL.cfinancialyear = '{0}' ) ", vFinancialyear);
                    }

                    // One row per journal detail line, combining header, detail, account and
                    // branch master columns.
                    sb.AppendFormat("select TBLCDSLJOURNAL.NFIRMNUMBER,TBLCDSLJOURNAL.DJOURNALDATE, ");
                    sb.AppendFormat(" TBLCDSLJOURNAL.CBRANCHCODE,TBLCDSLJOURNAL.CFINANCIALYEAR,                    ");
                    sb.AppendFormat(" TBLCDSLJOURNAL.CJOURNALVOUCHER,TBLCDSLJOURNALDET.CACCOUNTCODE,               ");
                    sb.AppendFormat(" TBLCDSLJOURNALDET.NJOURNALDEBIT,TBLCDSLJOURNALDET.NJOURNALCREDIT,            ");
                    sb.AppendFormat(" TBLCDSLJOURNALDET.CJOURNALDEBITCREDIT,TBLCDSLJOURNALDET.CJOURNALDESCRIPTION, ");
                    sb.AppendFormat(" TBLCDSLJOURNALDET.NJOURNALORDER,TBLCDSLGENERALACCT.CACCOUNTNAME,tblcdslbrmast.CBRANCHNAME ");
                    sb.AppendFormat(" From TBLCDSLJOURNALDET, TBLCDSLJOURNAL, TBLCDSLGENERALACCT, tblcdslbrmast        ");

                    if (vIsBranchlogin)
                    {
                        sb.AppendFormat("      , tempcashrp                                              ");                       
                    }

                    // Header and detail are matched on firm, voucher and year; the detail's
                    // account links to TBLCDSLGENERALACCT.
                    sb.AppendFormat(" where TBLCDSLJOURNAL.nfirmnumber = TBLCDSLJOURNALDET.nfirmnumber         ");
                    sb.AppendFormat("  and TBLCDSLJOURNAL.CJOURNALVOUCHER = TBLCDSLJOURNALDET.CJOURNALVOUCHER  ");
                    sb.AppendFormat("  and TBLCDSLJOURNAL.cfinancialyear = TBLCDSLJOURNALDET.cfinancialyear    ");
                    sb.AppendFormat("  and TBLCDSLJOURNALDET.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber      ");
                    sb.AppendFormat("  and TBLCDSLJOURNALDET.caccountcode = TBLCDSLGENERALACCT.caccountcode    ");

                    // Outer join on the account's branch: accounts whose branch has no
                    // tblcdslbrmast row still appear, with CBRANCHNAME null.
                    sb.AppendFormat("  and TBLCDSLGENERALACCT.nfirmnumber = tblcdslbrmast.nfirmnumber(+)       ");
                    sb.AppendFormat("  and TBLCDSLGENERALACCT.cbranchcode = tblcdslbrmast.cbranchcode(+)       ");

                    sb.AppendFormat("  and TBLCDSLJOURNAL.nfirmnumber = {0}                             ",vFirmnumber);
                    sb.AppendFormat("   and TBLCDSLJOURNAL.djournaldate >= to_date('{0}','dd/mm/yyyy')  ", vFromDate.ToString("dd/MM/yyyy"));
                    sb.AppendFormat("   and TBLCDSLJOURNAL.djournaldate < =to_date('{0}','dd/mm/yyyy')  ", vToDate.ToString("dd/MM/yyyy"));
                    sb.AppendFormat("   and TBLCDSLJOURNAL.cfinancialyear = '{0}' ", vFinancialyear);

                    // Keeps only headers whose firm, voucher and year appear in tempcashrp.
                    if (vIsBranchlogin)
                    {
                        sb.AppendFormat("   and TBLCDSLJOURNAL.nfirmnumber=tempcashrp.nfirmnumber  ");
                        sb.AppendFormat("    and TBLCDSLJOURNAL.cjournalvoucher =tempcashrp.cjournalvoucher ");
                        sb.AppendFormat("   and TBLCDSLJOURNAL.cfinancialyear=tempcashrp.cfinancialyear  ");

                    }

                    // The optional account and voucher filters follow the fixed ones and precede
                    // ORDER BY.
                    if (!String.IsNullOrWhiteSpace(lcCondition))
                    {
                        sb.AppendFormat("{0}", lcCondition);
                    }
                    // Within a voucher, NJOURNALORDER returns the lines in their stored order.
                    sb.AppendFormat("  order by TBLCDSLJOURNALDET.CJOURNALVOUCHER, TBLCDSLJOURNALDET.NJOURNALORDER ");

                    lcErrorMessage = "OK";
                    if (lbReturnError)
                    {
                        // Here the query text follows "OK" with no separator.
                        lcErrorMessage = "OK" + sb.ToString();
                    }
                    return ExecuteDataTable(sb.ToString());
                }
                catch (Exception ex)
                {
                    lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                    if (lbReturnError)
                    {
                        lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + sb.ToString();
                    }
                    throw;
                }
            }

            /// <summary>
            /// Returns transaction history rows billed under fee code vfeescode between vFromdate
            /// and vTodate, each with the client's fee scheme window, free-instruction figures and
            /// fee master values. A transaction must fall inside both the tblcdslcustfee window and
            /// the tblcdslclfees window. There is no try/catch here, so errors from
            /// ExecuteDataTable reach the caller directly and lcErrorMessage is only set to "OK".
            /// </summary>
            public DataTable Clientbillfeetrandet(Int64 vFirmnumber, string vBranchcode, DateTime vFromdate,
                          DateTime vTodate, string vClientcode, string vFeesscheme, int vfeescode,bool vIsBranch, String vFinancialyear, String vUsername, ref String lcErrorMessage, bool lbReturnError = false)
            {
                vBranchcode = vBranchcode?.Replace("'", "''");
                vClientcode = vClientcode?.Replace("'", "''");
                vFeesscheme = vFeesscheme?.Replace("'", "''");
                vFinancialyear = vFinancialyear?.Replace("'", "''");
                vUsername = vUsername?.Replace("'", "''");
                string lcQuery = string.Empty;
                // Five tables are joined through WHERE conditions only. Each row combines one
                // client, fee window, free-instruction row, transaction and fee master row.
                lcQuery = "select tblcdslclmast.cclientboid, tblcdslcustfee.cfeesmaincode, tblcdslcustfee.dfromdate, ";
                lcQuery += "       tblcdslcustfee.dtodate, tblcdslclientfreeinst.ninstructionover,          ";
                lcQuery += "       tblcdsltrnhistorynew.dtransactiondate, tblcdsltrnhistorynew.nrateapplied,";
                lcQuery += "       tblcdsltrnhistorynew.nbillnumber, tblcdsltrnhistorynew.cfreeinstruction, ";
                lcQuery += "       tblcdslclfees.nfreeinstructions,tblcdslclfees.nfixedamount,tblcdslclfees.namccode,tblcdslclfees.nfreeinstructions,tblcdslclfees.choldingcheck ";
                lcQuery += "  from tblcdslclmast, tblcdslclientfreeinst, tblcdslcustfee, tblcdsltrnhistorynew, tblcdslclfees ";
                lcQuery += " where tblcdslclmast.cclientboid = tblcdslcustfee.cclientboid                       ";
                lcQuery += "   and tblcdslclmast.nfirmnumber = tblcdslcustfee.nfirmnumber                       ";
                lcQuery += "   and tblcdslclmast.cclientboid = tblcdslclientfreeinst.cclientboid                ";
                lcQuery += "   and tblcdslclmast.nfirmnumber = tblcdslclientfreeinst.nfirmnumber                ";
                // vfeescode is an int, so it is formatted without quotes. The same code filters
                // the free-instruction, fee master and transaction tables.
                lcQuery += string.Format("    and tblcdslclientfreeinst.nfeescode = {0} ", vfeescode);
                // BETWEEN includes both ends, so a transaction on the window's dtodate still
                // counts.
                lcQuery += "   and tblcdsltrnhistorynew.dtransactiondate between tblcdslcustfee.dfromdate and   ";
                lcQuery += "       tblcdslcustfee.dtodate                                                       ";
                lcQuery += "   and tblcdslclmast.cclientboid = tblcdsltrnhistorynew.cclientboid                 ";
                lcQuery += "   and tblcdslclmast.nfirmnumber = tblcdsltrnhistorynew.nfirmnumber                 ";
                lcQuery += string.Format("   and tblcdsltrnhistorynew.dtransactiondate  >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                lcQuery += string.Format("   and tblcdsltrnhistorynew.dtransactiondate  <=  to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                lcQuery += "   and tblcdslcustfee.nfirmnumber = tblcdslclfees.nfirmnumber                       ";
                lcQuery += "   and tblcdslcustfee.cfeesmaincode = tblcdslclfees.cfeesmaincode                   ";
                lcQuery += "    and tblcdsltrnhistorynew.dtransactiondate between tblcdslclfees.dfromdate and   ";
                lcQuery += "       tblcdslclfees.dtodate                                                        ";
                lcQuery += string.Format("   and tblcdslclfees.nfeescode = {0} ", vfeescode);
                lcQuery += string.Format("   and tblcdsltrnhistorynew.nfeescode ={0} ", vfeescode);
                lcQuery += string.Format("   and tblcdslclmast.nfirmnumber ={0} ", vFirmnumber);
                // EXISTS only checks that the client has some matching fee row, independent of the
                // tblcdslcustfee row already joined. A client with any row matching the scheme
                // prefix keeps all of its joined fee rows.
                lcQuery += "   and exists (select 'x'                                                           ";
                lcQuery += "          from tblcdslcustfee h                                                     ";
                lcQuery += "         where tblcdslclmast.cclientboid = h.cclientboid                            ";
                lcQuery += "           and tblcdslclmast.nfirmnumber = h.nfirmnumber                            ";
                if (!string.IsNullOrWhiteSpace(vFeesscheme))
                {
                    // Prefix match: "AB" matches fee codes starting with AB. A % or _ inside
                    // vFeesscheme also acts as a LIKE wildcard.
                    lcQuery += string.Format("     and h.cfeesmaincode like '{0}%'",vFeesscheme);

                }

                // Closes the EXISTS subquery, so the scheme filter above stays inside it and the
                // filters below apply to the outer query.
                lcQuery += "        )                                                                           ";
                if (!string.IsNullOrWhiteSpace(vClientcode))
                {
                    lcQuery += string.Format("    and tblcdslclmast.cclientboid='{0}' ", vClientcode);

                }

                // An explicit branch code and the branch-login restriction can both apply; a
                // client then has to satisfy both.
                if (!string.IsNullOrWhiteSpace(vBranchcode))
                {
                    lcQuery += string.Format("  And TBLCDSLCLMAST.cBranchcode = '{0}' ", vBranchcode);
                }
                if (vIsBranch)
                {
                    lcQuery += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}' ", vFinancialyear, vFirmnumber, vUsername);
                    lcQuery += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, vUsername);
                }

                // Orders by the first and third select columns: cclientboid, then the fee window's
                // dfromdate.
                lcQuery += string.Format("Order by 1,3 ");

                lcErrorMessage = "OK";
                return ExecuteDataTable(lcQuery.ToString());
            }
            /// <summary>
            /// Returns account codes and names, aliased as cclientBOId and cClientName. When
            /// vOption is "JV" the accounts must have journal lines in the date range and year;
            /// otherwise they must have cash/bank detail lines there. Only accounts with cdpaccount
            /// = 'Y' and a 16-character trimmed code qualify. There is no DISTINCT, so an account
            /// appears once for each matching line.
            /// </summary>
            public DataTable GetListForCBJVCLient(Int64 vFirmnumber, string vOption, string vCode, string vFinancialyear, DateTime vFromDate, DateTime vToDate,
                                                  bool vIsBranchlogin, String vUsername, ref string lcErrorMessage, bool lbReturnError = false)
            {

                StringBuilder sb = new StringBuilder();
                String lcCondition = string.Empty;
                vOption = vOption?.Replace("'", "''");
                vCode = vCode?.Replace("'", "''");
                vFinancialyear = vFinancialyear?.Replace("'", "''");
                vUsername = vUsername?.Replace("'", "''");

                try
                {
                    // vCode is a prefix: "1234" matches every code beginning with 1234. A blank
                    // vCode adds no filter.
                    if (!String.IsNullOrWhiteSpace(vCode))
                    {
                        lcCondition = String.Format(" and TBLCDSLGENERALACCT.caccountcode like '{0}%' ", vCode);
                    }

                    // In branch-login mode the account's own cbranchcode must be one of the
                    // operator's branches. This condition is appended after either query body.
                    if (vIsBranchlogin)
                    {

                        lcCondition += string.Format(" and TBLCDSLGENERALACCT.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                        lcCondition += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, vUsername);
                    }

                    // Exact, case-sensitive comparison: only "JV" selects journals. Any other
                    // value, including "jv" or null, takes the cash/bank path.
                    if (vOption == "JV")
                    {
                        sb.AppendLine("select TBLCDSLGENERALACCT.caccountcode as cclientBOId, TBLCDSLGENERALACCT.caccountname as cClientName ");
                        sb.AppendFormat("  from TBLCDSLGENERALACCT, TBLCDSLJOURNAL, TBLCDSLJOURNALDET ");
                        sb.AppendFormat("  where TBLCDSLGENERALACCT.nfirmnumber = {0}  ", vFirmnumber);
                        sb.AppendFormat("   and ((TBLCDSLGENERALACCT.cdpaccount = 'Y' and  ");
                        sb.AppendFormat("       length(trim(TBLCDSLGENERALACCT.caccountcode)) = 16))  ");
                        sb.AppendFormat("   and TBLCDSLJOURNAL.nfirmnumber = TBLCDSLJOURNALDET.nfirmnumber      ");
                        sb.AppendFormat("   and TBLCDSLJOURNAL.cjournalvoucher = TBLCDSLJOURNALDET.cjournalvoucher    ");
                        sb.AppendFormat("   and TBLCDSLJOURNAL.cfinancialyear = TBLCDSLJOURNALDET.cfinancialyear    ");
                        sb.AppendFormat("   and TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLJOURNALDET.nfirmnumber      ");
                        sb.AppendFormat("   and TBLCDSLGENERALACCT.caccountcode = TBLCDSLJOURNALDET.caccountcode    ");
                        sb.AppendFormat("   and TBLCDSLJOURNAL.DJOURNALDATE >= to_date('{0}','dd/mm/yyyy')  ", vFromDate.ToString("dd/MM/yyyy"));
                        sb.AppendFormat("   and TBLCDSLJOURNAL.DJOURNALDATE < =to_date('{0}','dd/mm/yyyy')  ", vToDate.ToString("dd/MM/yyyy"));
                        sb.AppendFormat("   and TBLCDSLJOURNAL.cfinancialyear = '{0}' ", vFinancialyear);


                    }
                    else
                    {
                        sb.AppendLine("select TBLCDSLGENERALACCT.caccountcode as cclientBOId, TBLCDSLGENERALACCT.caccountname as cClientName ");
                        sb.AppendFormat("  from TBLCDSLGENERALACCT, TBLCDSLCASHBANKRP, TBLCDSLCASHBANKDET ");
                        sb.AppendFormat("  where TBLCDSLGENERALACCT.nfirmnumber = {0}  ", vFirmnumber);
                        sb.AppendFormat("   and ((TBLCDSLGENERALACCT.cdpaccount = 'Y' and  ");
                        sb.AppendFormat("       length(trim(TBLCDSLGENERALACCT.caccountcode)) = 16))  ");
                        sb.AppendFormat("   and TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCASHBANKDET.nfirmnumber      ");
                        sb.AppendFormat("   and TBLCDSLGENERALACCT.caccountcode = TBLCDSLCASHBANKDET.caccountcode    ");
                        sb.AppendFormat("   and TBLCDSLCASHBANKDET.nfirmnumber = TBLCDSLCASHBANKRP.nfirmnumber       ");
                        sb.AppendFormat("   and TBLCDSLCASHBANKDET.cvouchernumber = TBLCDSLCASHBANKRP.cvouchernumber ");
                        sb.AppendFormat("   and TBLCDSLCASHBANKDET.cfinancialyear = TBLCDSLCASHBANKRP.cfinancialyear ");
                        sb.AppendFormat("   and TBLCDSLCASHBANKRP.dcashbankdate >= to_date('{0}','dd/mm/yyyy')  ", vFromDate.ToString("dd/MM/yyyy"));
                        sb.AppendFormat("   and TBLCDSLCASHBANKRP.dcashbankdate <= to_date('{0}','dd/mm/yyyy')  ", vToDate.ToString("dd/MM/yyyy"));
                        sb.AppendFormat("   and TBLCDSLCASHBANKRP.cfinancialyear = '{0}' ", vFinancialyear);
                        // Only the first character of vOption is compared with creceiptpayment,
                        // e.g. "RP" filters on 'R'. An empty vOption makes Substring throw, and a
                        // null one throws NullReferenceException; the catch records either and
                        // rethrows it.
                        sb.AppendFormat("   and TBLCDSLCASHBANKRP.creceiptpayment = '{0}'  ", vOption.Substring(0, 1));
                    }
                    if (!String.IsNullOrWhiteSpace(lcCondition))
                    {
                        sb.AppendFormat("{0}", lcCondition);
                    }

                    // ORDER BY is appended last, so any optional condition has to be added before
                    // this line.
                    sb.AppendLine(" order by TBLCDSLGENERALACCT.caccountcode ");

                    lcErrorMessage = "OK";
                    if (lbReturnError)
                    {
                        lcErrorMessage = "OK " + sb.ToString();
                    }

                    return ExecuteDataTable(sb.ToString());
                }
                catch (Exception ex)
                {
                    lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                    if (lbReturnError)
                    {
                        lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + sb.ToString();
                    }
                    throw;
                }

            }
        }
    }    
