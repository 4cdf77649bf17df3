/*
 * Builds the bank reconciliation report for one bank account as at a date. It writes five Oracle
 * SELECT texts and hands them to the stored procedure
 * dpcdsl.pk_executequeryutils.sp_getclientholdingquery, which returns one cursor per text. TblRecp
 * and TblPay hold book vouchers that are unreconciled or reconciled after the as-on date, and
 * TblCredit and TblDebit hold bank statement lines in the same state. TblMain holds one summary
 * row with the ledger balance and the open totals on both sides. All five texts share the firm
 * number, the quote-doubled account code and financial year, and the as-on date as dd/MM/yyyy text
 * and as a yyyyMMdd number.
 */
using System;
using System.Data;

using System.Data.Common;

using System.Linq;

using System.Text;


 
namespace TelraVio
{
    public partial class MainReport : ValidateConnection

    {

        ///  <summary>

        ///  ReportBankReconcilationData

        ///  </summary>  

        ///  <param name="vFirmnumber"></param>
        ///  <param name="vRECONCILATIONASON"></param>
        ///  <param name="vFinancialYear"></param>
        ///  <param name="vFROMCODE"></param>
        ///  <param name="vSELECTEDDP"></param>
        ///  <param name="lcErrorMessage"></param>
        ///  <param name="lbReturnError"></param>
        /// <returns></returns>
        public DataSet ReportBankReconcilationData(long vFirmnumber, DateTime vRECONCILATIONASON, string vFinancialYear, string vFROMCODE, long vSELECTEDDP,
          ref string lcErrorMessage, bool lbReturnError = false)

        {

            // Filled by LoadDataSet and returned; if the method throws, it is never returned.
            DataSet ldstemp = new DataSet();

            // Assigned only after all five texts are built; the finally block disposes it whenever
            // it was assigned.
            DbCommand lcmd =

                    null;

            // One builder per result table; each is passed straight to the procedure, and the
            // TblMain, TblRecp and TblPay text is also copied into the success message.
            StringBuilder sbTblRecp = new StringBuilder();

            StringBuilder sbTblPay = new StringBuilder();

            StringBuilder sbTblCredit = new StringBuilder();

            StringBuilder sbTblDebit = new StringBuilder();

            StringBuilder sbTblMain = new StringBuilder();

            string lcSelectString =

             string.Empty;

            string lcReconDate = string.Empty;

            long lnReconDate = 0;

            try
            {

                // The as-on date is rendered once as dd/MM/yyyy so every to_date call sees the
                // same day; the payment text formats vRECONCILATIONASON again with the same
                // pattern and gets identical text.
                lcReconDate = vRECONCILATIONASON.ToString("dd/MM/yyyy");

                // Reorders the dd/MM/yyyy text into a yyyyMMdd number: year from index 6, month
                // from index 3, day from index 0, so DD/MM/YYYY becomes YYYYMMDD and later days
                // compare as larger numbers. Every nbankreco test below compares against this
                // value.
                lnReconDate = Convert.ToInt64(lcReconDate.Substring(6, 4) + lcReconDate.Substring(3, 2) + lcReconDate.Substring(0, 2));

                // Takes the four characters from index 5 of vFinancialYear and appends 0401; a
                // null year, or one shorter than nine characters, throws here before any SQL is
                // built, and non-digits make Convert.ToInt64 throw.
                long ldFinYrStDt = Convert.ToInt64(vFinancialYear.Substring(5,4) + "0401");

                // Single quotes are doubled so a quote inside the value does not end the SQL
                // literal it is spliced into; a null vFROMCODE becomes an empty code.
                vFinancialYear = vFinancialYear.Replace("'", "''");
                vFROMCODE = (vFROMCODE ?? string.Empty).Replace("'", "''");

                //Code to fetch data to be generated for TblRecp
                sbTblRecp.AppendLine(" Select TBLCDSLCASHBANKRP.dcashbankdate  as dVoucherdate, ");
                // Receipt rows: one per detail line of each receipt (creceiptpayment R) on the
                // chosen bank account up to the as-on date, leaving out detail lines posted to
                // that bank account itself; the credit amount is nVoucherAmt and nflag is 2.
                sbTblRecp.AppendLine("TBLCDSLCASHBANKRP.cvouchernumber as cVoucherNo,              ");
                sbTblRecp.AppendLine(" TBLCDSLCASHBANKDET.caccountcode as cAccountCode, ");
                // The counterpart name is looked up as a Client first; DECODE treats the empty
                // string as null and matches a null lookup, so when the Client lookup yields
                // nothing the General account name is used instead.
                sbTblRecp.AppendLine(string.Format("decode(DPCDSL.FN_GETNAME({0}, TBLCDSLCASHBANKDET.caccountcode, 'Client'),'',dpcdsl.fn_getname({1}, TBLCDSLCASHBANKDET.caccountcode, 'General'), ", vFirmnumber, vFirmnumber));
                sbTblRecp.AppendLine(string.Format("       DPCDSL.FN_GETNAME({0}, TBLCDSLCASHBANKDET.caccountcode, 'Client')) as cAccountName, ", vFirmnumber));
                sbTblRecp.AppendLine("NVL(TBLCDSLCASHBANKDET.creceiptchequeno, ' ') as cCheque, ");
                sbTblRecp.AppendLine("NVL(TBLCDSLCASHBANKDET.centrydescription, ' ') as cNarration, ");
                sbTblRecp.AppendLine("TBLCDSLCASHBANKDET.ncreditamount as nVoucherAmt, ");
                sbTblRecp.AppendLine("TBLCDSLCASHBANKRP.cdebitcredit as cDrCr, ");
                sbTblRecp.AppendLine("TBLCDSLCASHBANKRP.caccountcode as cbankcode, ");
                sbTblRecp.AppendLine("TBLCDSLCASHBANKRP.creceiptpayment as creceiptpayment, ");
                sbTblRecp.AppendLine("2 as nflag, ");
                sbTblRecp.AppendLine("TBLCDSLCASHBANKRP.dcashbankdate as ddate,TBLCDSLCASHBANKRP.DCASHBANKDATE AS DVALUEDATE ");
                sbTblRecp.AppendLine("  From TBLCDSLCASHBANKRP, TBLCDSLGENERALACCT, TBLCDSLCASHBANKDET ");
                // A voucher counts as open when nbankreco is 0, or when it is above the yyyyMMdd
                // as-on number within this financial year; the join to TBLCDSLGENERALACCT with
                // group BANKACCTS limits the header account to bank accounts.
                sbTblRecp.AppendLine(string.Format(" Where (TBLCDSLCASHBANKRP.nbankreco = 0 or  ( TBLCDSLCASHBANKRP.nbankreco > {0}  and TBLCDSLCASHBANKRP.cfinancialyear = '{1}' )) ", lnReconDate, vFinancialYear));
                sbTblRecp.AppendLine("   and TBLCDSLCASHBANKRP.caccountcode = TBLCDSLGENERALACCT.caccountcode ");
                sbTblRecp.AppendLine("   and TBLCDSLCASHBANKRP.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber ");
                sbTblRecp.AppendLine("   and TBLCDSLGENERALACCT.cgroupcode = 'BANKACCTS' ");
                sbTblRecp.AppendLine("   and TBLCDSLCASHBANKRP.cvouchernumber = TBLCDSLCASHBANKDET.cvouchernumber ");
                sbTblRecp.AppendLine("   and TBLCDSLCASHBANKRP.nfirmnumber = TBLCDSLCASHBANKDET.nfirmnumber       ");
                sbTblRecp.AppendLine("   and TBLCDSLCASHBANKRP.cfinancialyear = TBLCDSLCASHBANKDET.cfinancialyear ");
                sbTblRecp.AppendLine(string.Format("    and TBLCDSLCASHBANKRP.nfirmnumber = {0} ", vFirmnumber));
                sbTblRecp.AppendLine(string.Format("    and TBLCDSLCASHBANKRP.caccountcode = '{0}' ", vFROMCODE));
                sbTblRecp.AppendLine(string.Format("    and TBLCDSLCASHBANKDET.caccountcode <>  '{0}' ", vFROMCODE));
                sbTblRecp.AppendLine(string.Format("    and TBLCDSLCASHBANKRP.dcashbankdate <= to_date('{0}', 'dd/mm/yyyy') ", lcReconDate));
                sbTblRecp.AppendLine("   and TBLCDSLCASHBANKRP.creceiptpayment = 'R' ");
                // Sorts by output position: 11 is nflag, 12 is ddate and 2 is cVoucherNo, so
                // adding or removing a column before position 12 changes the sort.
                sbTblRecp.AppendLine(" order by 11, 12, 2 ");
                //End of fetching data for TblRecp or VoucherMode ="Receipt"

                //Code to fetch data to be generated for TblPay
                sbTblPay.AppendLine(" select  TBLCDSLCASHBANKRP.dcashbankdate  as dVoucherdate, ");
                sbTblPay.AppendLine("        TBLCDSLCASHBANKRP.cvouchernumber as cVoucherNo,  ");
                sbTblPay.AppendLine("        TBLCDSLCASHBANKDET.caccountcode as cAccountCode,  ");
                sbTblPay.AppendLine(string.Format("       decode(DPCDSL.FN_GETNAME({0}, TBLCDSLCASHBANKDET.caccountcode, 'Client'),  ", vFirmnumber));
                sbTblPay.AppendLine("               '',  ");
                sbTblPay.AppendLine(string.Format(" dpcdsl.fn_getname({0}, TBLCDSLCASHBANKDET.caccountcode, 'General'),  ", vFirmnumber));
                sbTblPay.AppendLine(string.Format(" DPCDSL.FN_GETNAME({0}, TBLCDSLCASHBANKDET.caccountcode, 'Client')) as cAccountName,  ", vFirmnumber));
                sbTblPay.AppendLine("        NVL(TBLCDSLCASHBANKDET.creceiptchequeno, ' ') as cCheque,  ");
                sbTblPay.AppendLine("        NVL(TBLCDSLCASHBANKDET.centrydescription, ' ') as cNarration,  ");
                // Payments mirror receipts but take the detail debit amount, match creceiptpayment
                // P and use nflag 1.
                sbTblPay.AppendLine("        TBLCDSLCASHBANKDET.ndebitamount as nVoucherAmt,  ");
                sbTblPay.AppendLine("        TBLCDSLCASHBANKRP.cdebitcredit as cDrCr,  ");
                // Payment rows prefix cbankcode with character 160, so their bank code text
                // differs from the plain code in receipt and statement rows.
                sbTblPay.AppendLine("        Chr(160) || TBLCDSLCASHBANKRP.caccountcode as cbankcode,  ");
                sbTblPay.AppendLine("        TBLCDSLCASHBANKRP.creceiptpayment as creceiptpayment,  ");
                sbTblPay.AppendLine("        1 as nflag,  ");
                sbTblPay.AppendLine("        TBLCDSLCASHBANKRP.dcashbankdate as ddate, TBLCDSLCASHBANKRP.dcashbankdate as DVALUEDATE  ");
                sbTblPay.AppendLine("   From TBLCDSLCASHBANKRP, TBLCDSLGENERALACCT, TBLCDSLCASHBANKDET  ");
                sbTblPay.AppendLine(string.Format("   Where (TBLCDSLCASHBANKRP.nbankreco = 0 or (TBLCDSLCASHBANKRP.nbankreco > {0} and TBLCDSLCASHBANKRP.cfinancialyear='{1}'  ))  ", lnReconDate, vFinancialYear));
                sbTblPay.AppendLine("    and TBLCDSLCASHBANKRP.caccountcode = TBLCDSLGENERALACCT.caccountcode      ");
                sbTblPay.AppendLine("    and TBLCDSLCASHBANKRP.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber        ");
                sbTblPay.AppendLine("    and TBLCDSLGENERALACCT.cgroupcode = 'BANKACCTS'                       ");
                sbTblPay.AppendLine("    and TBLCDSLCASHBANKRP.cvouchernumber = TBLCDSLCASHBANKDET.cvouchernumber  ");
                sbTblPay.AppendLine("    and TBLCDSLCASHBANKRP.nfirmnumber = TBLCDSLCASHBANKDET.nfirmnumber        ");
                sbTblPay.AppendLine("    and TBLCDSLCASHBANKRP.cfinancialyear = TBLCDSLCASHBANKDET.cfinancialyear  ");
                sbTblPay.AppendLine(string.Format("   and TBLCDSLCASHBANKRP.nfirmnumber = {0} ", vFirmnumber));
                sbTblPay.AppendLine(string.Format("    and TBLCDSLCASHBANKRP.caccountcode = '{0}' ", vFROMCODE));
                sbTblPay.AppendLine(string.Format("    and TBLCDSLCASHBANKDET.caccountcode <> '{0}' ", vFROMCODE));
                sbTblPay.AppendLine(string.Format("    and TBLCDSLCASHBANKRP.dcashbankdate <= to_date('{0}', 'dd/mm/yyyy') ", vRECONCILATIONASON.ToString("dd/MM/yyyy")));
                sbTblPay.AppendLine("    and TBLCDSLCASHBANKRP.creceiptpayment = 'P'  ");
                sbTblPay.AppendLine(" order by 11, 12, 2 ");
                //End of fetching data for TblPay or VoucherMode ="Payment"

                //Code to fetch data to be generated for TblCredit
                sbTblCredit.AppendLine("select dtrandate As dVoucherdate, ");
                sbTblCredit.AppendLine("     cvouchernumber as cVoucherNo,    ");
                sbTblCredit.AppendLine("     ' ' as cAccountCode, ");
                sbTblCredit.AppendLine("     ' ' as cAccountName,             ");
                sbTblCredit.AppendLine("     NVL(cchequeno, ' ') as cCheque, ");
                sbTblCredit.AppendLine("     cparticulars as cNarration,      ");
                sbTblCredit.AppendLine("     ncreditamount as nVoucherAmt,    ");
                sbTblCredit.AppendLine("     'C' as cDrCr,                    ");
                // Statement lines select no bank code column, so the requested code is echoed back
                // as a literal; account code and name are blank.
                sbTblCredit.AppendLine(string.Format(" '{0}' as cbankcode,  ", vFROMCODE));
                sbTblCredit.AppendLine("     'R' as creceiptpayment,         ");
                sbTblCredit.AppendLine("     3 as nflag,                      ");
                sbTblCredit.AppendLine("     dtrandate as ddate ,DVALUEDATE AS DVALUEDATE            ");
                sbTblCredit.AppendLine("from TBLCDSLBANKSTMT                     ");

                // For vSELECTEDDP 17700 or 17701, statement lines reconciled after the as-on date
                // count as open too; for any other value only lines with nbankreco 0 are listed.
                if ((vSELECTEDDP == 17700 || (vSELECTEDDP == 17701)))
                {
                    sbTblCredit.AppendLine(string.Format("  where (nbankreco = 0 or nbankreco> {0} ) ", lnReconDate));
                }
                else
                {
                    sbTblCredit.AppendLine(" where nbankreco = 0    ");
                }
                sbTblCredit.AppendLine(string.Format("  and dtrandate <= to_date('{0}', 'dd/mm/yyyy') ", lcReconDate));
                // Only lines with a non-zero credit enter TblCredit; a line with both amounts set
                // appears in both TblCredit and TblDebit.
                sbTblCredit.AppendLine(" and ncreditamount <> 0 ");
                sbTblCredit.AppendLine(string.Format(" and TBLCDSLBANKSTMT.nfirmnumber =  {0} ", vFirmnumber));
                sbTblCredit.AppendLine(string.Format(" and TBLCDSLBANKSTMT.CBANKCODE = '{0}' ", vFROMCODE));
                sbTblCredit.AppendLine(" order by 11, 12, 2 ");
                //End of getting data for TblCredit or VoucherMode = "Receipt"


                //Code to fetch data to be generated for TblDebit
                sbTblDebit.AppendLine("select  dtrandate As dVoucherdate, ");
                sbTblDebit.AppendLine("       cvouchernumber as cVoucherNo,    ");
                sbTblDebit.AppendLine("       ' ' as cAccountCode, ");
                sbTblDebit.AppendLine("       ' ' as cAccountName,            ");
                sbTblDebit.AppendLine("       NVL(cchequeno, ' ') as cCheque, ");
                sbTblDebit.AppendLine("       cparticulars as cNarration,      ");
                sbTblDebit.AppendLine("       ndebitamount as nVoucherAmt,     ");
                sbTblDebit.AppendLine("       'D' as cDrCr,                    ");
                sbTblDebit.AppendLine(string.Format(" '{0}' as cbankcode,  ", vFROMCODE));
                sbTblDebit.AppendLine("       'P' as creceiptpayment,         ");
                // Debit lines use nflag 4 after the credits' 3, so each of the four detail tables
                // has its own flag.
                sbTblDebit.AppendLine("       4 as nflag,                      ");
                sbTblDebit.AppendLine("       dtrandate as ddate ,DVALUEDATE AS DVALUEDATE             ");
                sbTblDebit.AppendLine("  from TBLCDSLBANKSTMT                     ");
                if ((vSELECTEDDP == 17700 || vSELECTEDDP == 17701))
                {
                    sbTblDebit.AppendLine(string.Format("  where (nbankreco = 0 or nbankreco> {0} ) ", lnReconDate));
                }
                else
                {
                    sbTblDebit.AppendLine(" where nbankreco = 0                   ");
                }
                sbTblDebit.AppendLine(string.Format(" and dtrandate <= to_date('{0}', 'dd/mm/yyyy') ", lcReconDate));
                sbTblDebit.AppendLine("   and ndebitamount <> 0 ");
                sbTblDebit.AppendLine(string.Format("   and TBLCDSLBANKSTMT.nfirmnumber  =  {0} ", vFirmnumber));
                sbTblDebit.AppendLine(string.Format("   and TBLCDSLBANKSTMT.CBANKCODE = '{0}' ", vFROMCODE));
                sbTblDebit.AppendLine(" order by 11, 12, 2 ");
                //End of fetching data to be generate for TblDebit or VoucherMode = "Payment"

                //Code to fetch data for TblMain
                sbTblMain.AppendLine(" select 0 as nflag, ");
                sbTblMain.AppendLine("'Balances as per Our Books of Accounts : ' as cdesp1, ");
                sbTblMain.AppendLine(" tempHEAD.caccountname as cdesp2, ");
                sbTblMain.AppendLine("  nvl(temp.nopbal,0) as nopbal ");
                sbTblMain.AppendLine(" ,nvl(TEMPCLOSE.NCLOSE,0) as NCLOSE ,nvl(TEMPBANK.NBANKVoucherAmt,0) as NBANKVoucherAmt ");
                sbTblMain.AppendLine(" from dual, ");
                sbTblMain.AppendLine(" (SELECT   NVL(TBLCDSLGENERALACCT.caccountname,' ') AS caccountname ");
                sbTblMain.AppendLine(" FROM  TBLCDSLGENERALACCT   ");
                sbTblMain.AppendFormat(" WHERE TBLCDSLGENERALACCT.nfirmnumber =  {0} ", vFirmnumber);
                sbTblMain.AppendFormat("  AND TBLCDSLGENERALACCT.caccountcode = '{0}' and cgroupcode = 'BANKACCTS'  ) TEMPHEAD, ", vFROMCODE);
                // Opening balance is ledger debits minus credits for the account up to the as-on
                // date in the given financial year; NVL gives 0 when no ledger row matches.
                sbTblMain.AppendLine(" (SELECT NVL(SUM(nledgerdebitamt - nledgercreditamt), 0) as nopbal ");
                sbTblMain.AppendLine(" FROM TBLCDSLLEDGER ");
                sbTblMain.AppendLine(string.Format(" WHERE TBLCDSLLEDGER.nfirmnumber =   {0} ", vFirmnumber));
                sbTblMain.AppendLine(string.Format(" AND TBLCDSLLEDGER.caccountcode = '{0}' ", vFROMCODE));
                sbTblMain.AppendLine(string.Format(" AND dledgerdate <= to_date('{0}', 'dd/mm/yyyy') ", lcReconDate));
                sbTblMain.AppendLine(string.Format(" AND   cfinancialyear = '{0}' ", vFinancialYear));
                sbTblMain.AppendLine("  ) temp, ");
                // NCLOSE is open payment debits minus open receipt credits under the same
                // open-voucher filter as TblRecp and TblPay; e.g. open payments 5000 and receipts
                // 1200 give 3800, and with nothing open the null sum becomes 0 through the outer
                // nvl.
                sbTblMain.AppendLine(" (Select sum(decode(TBLCDSLCASHBANKRP.creceiptpayment, ");
                sbTblMain.AppendLine("    'P',                                           ");
                sbTblMain.AppendLine("    TBLCDSLCASHBANKDET.ndebitamount,                   ");
                sbTblMain.AppendLine("    0)) - sum(decode(TBLCDSLCASHBANKRP.creceiptpayment,");
                sbTblMain.AppendLine("                     'R',                          ");
                sbTblMain.AppendLine("                     TBLCDSLCASHBANKDET.ncreditamount, ");
                sbTblMain.AppendLine("                     0)) AS NCLOSE                 ");
                sbTblMain.AppendLine("   From TBLCDSLCASHBANKRP, TBLCDSLGENERALACCT, TBLCDSLCASHBANKDET            ");
                sbTblMain.AppendFormat("  Where (TBLCDSLCASHBANKRP.nbankreco = 0 or (TBLCDSLCASHBANKRP.nbankreco > {0}   and TBLCDSLCASHBANKRP.cfinancialyear = '{1}' )) ", lnReconDate, vFinancialYear);
                sbTblMain.AppendLine("    and TBLCDSLCASHBANKRP.caccountcode = TBLCDSLGENERALACCT.caccountcode            ");
                sbTblMain.AppendLine("    and TBLCDSLCASHBANKRP.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber              ");
                sbTblMain.AppendLine("    and TBLCDSLGENERALACCT.cgroupcode = 'BANKACCTS'                             ");
                sbTblMain.AppendLine("    and TBLCDSLCASHBANKRP.cvouchernumber = TBLCDSLCASHBANKDET.cvouchernumber        ");
                sbTblMain.AppendLine("    and TBLCDSLCASHBANKRP.nfirmnumber = TBLCDSLCASHBANKDET.nfirmnumber              ");
                sbTblMain.AppendLine("    and TBLCDSLCASHBANKRP.cfinancialyear = TBLCDSLCASHBANKDET.cfinancialyear        ");
                sbTblMain.AppendFormat("    and TBLCDSLCASHBANKRP.nfirmnumber = {0}                                ", vFirmnumber);
                sbTblMain.AppendFormat("    and TBLCDSLCASHBANKRP.caccountcode = '{0}'                             ", vFROMCODE);
                sbTblMain.AppendFormat("    and TBLCDSLCASHBANKDET.caccountcode <> '{0}'                           ", vFROMCODE);
                // The closing parenthesis of the TEMPCLOSE view sits inside this format string;
                // AppendFormat adds no newline, so the leading spaces in these fragments keep the
                // SQL tokens apart.
                sbTblMain.AppendFormat("    and TBLCDSLCASHBANKRP.dcashbankdate <= to_date('{0}', 'dd/mm/yyyy')) TEMPCLOSE, ", lcReconDate);
                // The bank side is open statement credits minus debits; e.g. credits 700 and
                // debits 250 give 450.
                sbTblMain.AppendLine("    (select sum(ncreditamount) - sum(ndebitamount) as NBANKVoucherAmt ");
                sbTblMain.AppendLine("  from TBLCDSLBANKSTMT ");
                if ((vSELECTEDDP == 17700 || vSELECTEDDP == 17701))
                {
                    sbTblMain.AppendLine(string.Format("  where (nbankreco = 0 or nbankreco> {0} ) and dtrandate <= to_date('{1}', 'dd/mm/yyyy') ", lnReconDate, lcReconDate));
                }
                else
                {
                    // Here both conditions are wrapped in one parenthesis, while the other branch
                    // leaves the date test outside; either way both must hold.
                    sbTblMain.AppendFormat(" where (nbankreco = 0 and dtrandate <= to_date('{0}', 'dd/mm/yyyy')) ", lcReconDate);
                }
                sbTblMain.AppendFormat("   and TBLCDSLBANKSTMT.CBANKCODE = '{0}' ", vFROMCODE);
                sbTblMain.AppendFormat("   and TBLCDSLBANKSTMT.nfirmnumber = {0}   ) TEMPBANK   ", vFirmnumber);
                sbTblMain.AppendLine(" order by nflag ");
                //End of fetching data to be generated for TblMain

                lcmd = OraConnection.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientholdingquery");

                // The texts go in as inputs of a procedure whose parameter names belong to a
                // holding query: receipt and payment texts are added without names, icholdingsql2
                // gets an empty string, and credit, debit and main travel as icclientledger,
                // icreportnote and icclientaddr.
                OraConnection.AddInParameter(lcmd, "infirmnumber", DbType.Int64, vFirmnumber);
                OraConnection.AddInParameter(lcmd, "", DbType.String, sbTblRecp);
                OraConnection.AddInParameter(lcmd, "", DbType.String, sbTblPay);
                OraConnection.AddInParameter(lcmd, "icholdingsql2", DbType.String, "");
                OraConnection.AddInParameter(lcmd, "icclientledger", DbType.String, sbTblCredit);
                OraConnection.AddInParameter(lcmd, "icreportnote", DbType.String, sbTblDebit);
                OraConnection.AddInParameter(lcmd, "icclientaddr", DbType.String, sbTblMain);

                // Five output cursors are declared in the order of the table names below;
                // LoadDataSet names the returned tables in that order, so the first cursor becomes
                // TblRecp and the fifth TblMain.
                DALDatabase.AddCursor(lcmd, "cur_out_first_table");
                DALDatabase.AddCursor(lcmd, "cur_out_second_table");
                DALDatabase.AddCursor(lcmd, "cur_out_third_table");
                DALDatabase.AddCursor(lcmd, "cur_out_fourth_table");
                DALDatabase.AddCursor(lcmd, "cur_out_fifth_table");
                string[] ldsTable = { "TblRecp", "TblPay", "TblCredit", "TblDebit", "TblMain" };
                OraConnection.LoadDataSet(lcmd, ldstemp, ldsTable);
                // On success the message starts with OK and then carries the TblMain, TblRecp and
                // TblPay SQL text, so it is longer than the bare OK.
                lcErrorMessage = "OK" + sbTblMain.ToString() + sbTblRecp.ToString() + sbTblPay?.ToString();
            }
            catch (Exception Ex)
            {
                // The message keeps only the stack trace; with lbReturnError a line with the label
                // Query : is added, and the exception is rethrown either way, so the return below
                // runs only on success.
                lcErrorMessage = "Error : " + Ex.StackTrace.ToString();

                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : ";
                }

                throw;

            }

            finally
            {
                // Runs on both paths; lcmd is still null only when the failure came before the
                // command was created.
                if (lcmd != null)
                {

                    lcmd.Dispose();

                }
            }


            return ldstemp;
        }

    }

}
