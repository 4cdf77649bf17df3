/*
 * Builds Oracle SQL text for a bank reconciliation report and runs it through the database object
 * inherited from DALBase. GetListForBankAC lists a firm's accounts in the BANKACCTS group,
 * optionally narrowed to one code. GetDataForBankReconcilationReport composes five SELECT
 * statements and passes their text to a stored procedure, whose five cursors fill named tables.
 * The statements cover unreconciled book receipts and payments, unmatched statement credits and
 * debits, and a one-row balance summary. ExportToExcelBankRecoReport sends the same firm, bank
 * code and as-on date, plus a file name, to a second stored procedure. Text values go through
 * SqlText before being quoted; numbers and dates are formatted straight into the SQL.
 */
using Model.Reports;
using System;
using System.Data;
using System.Data.Common;
using System.Text;

namespace DAL.Reports
{
    /// <summary>
    /// Summary description for ReportBankReconcilationDAL.
    /// </summary>
    public sealed class ReportBankReconcilationDAL : DALBase
    {
        /// <summary>
        /// The user object goes to DALBase; ExportToExcelBankRecoReport later reads its financial
        /// year through CurrUserObj.
        /// </summary>
        public ReportBankReconcilationDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. AB'C
        /// becomes AB''C. Non-string values are converted with ToString first, and null stays null,
        /// which string.Format renders as nothing, leaving an empty literal ''.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Returns firm number, account code and account name of the firm's bank-group accounts as
        /// a DataTable taken from the first table of the result set.
        /// </summary>
        public DataTable GetListForBankAC(long vFirmnumber, string vCBcode, string vBranchCode)
        {
            DataSet dsData = null;
            DbCommand cmdsql1 = null;
            string vSql = string.Empty;
            try
            {
                // The join to tblcompany on firm number supplies the ndpid column used for
                // ordering below.
                vSql = "select tblgeneralacct.nfirmnumber , tblgeneralacct.caccountcode,tblgeneralacct.caccountname  from tblgeneralacct,tblcompany  where tblgeneralacct.nfirmnumber=tblcompany.nfirmnumber  ";
                vSql += "and  (cgroupcode='BANKACCTS'  )  ";

                vSql += string.Format(" and tblgeneralacct.nfirmnumber = '{0}' ", vFirmnumber);

                // A null, empty or whitespace-only code adds no filter, so every bank account of
                // the firm is listed.
                if (!string.IsNullOrWhiteSpace(vCBcode))
                    vSql += string.Format(" and tblgeneralacct.caccountcode = '{0}' ", SqlText(vCBcode));

                // Rows sort by account name first; ndpid only orders rows that share a name.
                vSql += "Order by  tblgeneralacct.caccountname ,tblcompany.ndpid   ";


                cmdsql1 = currentDatabase.GetSqlStringCommand(vSql);
                dsData = currentDatabase.ExecuteDataSet(cmdsql1);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                // The command is disposed whether the query succeeded or threw.
                if (cmdsql1 != null) cmdsql1.Dispose();
            }
            return dsData.Tables[0];
        }

        /// <summary>
        /// Returns a DataSet with tables TblRecp, TblPay, TblCredit, TblDebit and TblMain for one
        /// firm, one bank account (CFROMCODE) and one as-on date.
        /// </summary>
        public DataSet GetDataForBankReconcilationReport(BankReconcilationReportParamSC vBankReconcilationReportParamSC)
        {
            DataSet dsRetData = new DataSet();
            DbCommand cmdsql1 = null;
            StringBuilder _recpqry = new StringBuilder();
            StringBuilder _paypqry = new StringBuilder();
            StringBuilder _clistqry = new StringBuilder();
            StringBuilder _noteqry = new StringBuilder();
            StringBuilder _mainqry = new StringBuilder();

            string _vDR_RECONCILATIONASON = string.Empty;
            string vDATE = string.Empty;
            long vNBANKRECON = 0;

            try
            {
                // vDATE is reused as the literal for every to_date(..., 'dd/mm/yyyy') below, so
                // this C# format must stay in step with that Oracle mask.
                vDATE = vBankReconcilationReportParamSC.DRECONCILATIONASON.ToString("dd/MM/yyyy");
                // Slicing dd/MM/yyyy at offsets 6, 3 and 0 reorders it to yyyyMMdd, an eight-digit
                // number that grows with the date. This makes it comparable with the numeric
                // nbankreco column.
                vNBANKRECON = Convert.ToInt64(vDATE.Substring(6, 4) + vDATE.Substring(3, 2) + vDATE.Substring(0, 2));

                //Receipt
                _recpqry.AppendLine(" Select tblcashbankrp.dcashbankdate  as dVoucherdate, ");
                // Book queries and statement queries list the same thirteen columns in the same
                // order, so their ordinal ORDER BY and the report's column names line up.
                _recpqry.AppendLine("tblcashbankrp.cvouchernumber as cVoucherNo,              ");
                _recpqry.AppendLine(" tblcashbankdet.caccountcode as cAccountCode, ");

                // In Oracle '' is NULL and DECODE treats NULL as matching NULL, so the General
                // account name is used whenever the Client name lookup returns nothing.
                _recpqry.AppendLine("decode(ELTANOR.FN_GETNAME(" + vBankReconcilationReportParamSC.NFIRMNUMBER + ", tblcashbankdet.caccountcode, 'Client'),'',eltanor.fn_getname(" + vBankReconcilationReportParamSC.NFIRMNUMBER + ", tblcashbankdet.caccountcode, 'General'), ");
                _recpqry.AppendLine("       ELTANOR.FN_GETNAME(" + vBankReconcilationReportParamSC.NFIRMNUMBER + ", tblcashbankdet.caccountcode, 'Client')) as cAccountName, ");

                // NVL turns a missing cheque number or narration into a single space.
                _recpqry.AppendLine("NVL(tblcashbankdet.creceiptchequeno, ' ') as cCheque, ");
                _recpqry.AppendLine("NVL(tblcashbankdet.centrydescription, ' ') as cNarration, ");
                // Receipt rows take the credit side of each detail line as the amount.
                _recpqry.AppendLine("tblcashbankdet.ncreditamount as nVoucherAmt, ");

                _recpqry.AppendLine("tblcashbankrp.cdebitcredit as cDrCr, ");

                _recpqry.AppendLine("tblcashbankrp.caccountcode as cbankcode, ");
                _recpqry.AppendLine("tblcashbankrp.creceiptpayment as creceiptpayment, ");
                // nflag tags the source of each row: 0 summary, 1 book payment, 2 book receipt, 3
                // statement credit, 4 statement debit.
                _recpqry.AppendLine("2 as nflag, ");
                // Book entries carry no separate value date, so the voucher date fills DVALUEDATE
                // too.
                _recpqry.AppendLine("tblcashbankrp.dcashbankdate as ddate,TBLCASHBANKRP.DCASHBANKDATE AS DVALUEDATE ");

                _recpqry.AppendLine("  From tblcashbankrp, tblgeneralacct, tblcashbankdet ");


                // A voucher counts as outstanding if it is unreconciled (nbankreco 0) or was
                // reconciled after the as-on date. For example, a voucher reconciled on a date
                // whose yyyyMMdd number exceeds vNBANKRECON still shows as outstanding at the
                // as-on date.
                _recpqry.AppendLine(string.Format(" Where (tblcashbankrp.nbankreco = 0 or tblcashbankrp.nbankreco > {0} ) ", vNBANKRECON));

                // The join to tblgeneralacct with the BANKACCTS group keeps only headers posted to
                // a bank account.
                _recpqry.AppendLine("   and tblcashbankrp.caccountcode = tblgeneralacct.caccountcode ");
                _recpqry.AppendLine("   and tblcashbankrp.nfirmnumber = tblgeneralacct.nfirmnumber ");
                _recpqry.AppendLine("   and tblgeneralacct.cgroupcode = 'BANKACCTS' ");
                // Header and detail rows are matched on voucher number, firm and financial year
                // together.
                _recpqry.AppendLine("   and tblcashbankrp.cvouchernumber = tblcashbankdet.cvouchernumber ");
                _recpqry.AppendLine("   and tblcashbankrp.nfirmnumber = tblcashbankdet.nfirmnumber       ");
                _recpqry.AppendLine("   and tblcashbankrp.cfinancialyear = tblcashbankdet.cfinancialyear ");

                _recpqry.AppendLine(string.Format("    and tblcashbankrp.nfirmnumber = {0} ", vBankReconcilationReportParamSC.NFIRMNUMBER));
                _recpqry.AppendLine(string.Format("    and tblcashbankrp.caccountcode = '{0}' ", SqlText(vBankReconcilationReportParamSC.CFROMCODE)));

                // Dropping the detail line that names the bank itself leaves only the contra
                // accounts, so each amount is counted once.
                _recpqry.AppendLine(string.Format("    and tblcashbankdet.caccountcode <>  '{0}' ", SqlText(vBankReconcilationReportParamSC.CFROMCODE)));

                _recpqry.AppendLine(string.Format("    and tblcashbankrp.dcashbankdate <= to_date('{0}', 'dd/mm/yyyy') ", vDATE));

                // 'R' keeps receipts only; the payment query below selects 'P' with otherwise the
                // same filters.
                _recpqry.AppendLine("   and tblcashbankrp.creceiptpayment = 'R' ");
                // Positions 11, 12 and 2 are nflag, ddate and cVoucherNo; nflag is constant within
                // one query, so rows effectively sort by date then voucher number.
                _recpqry.AppendLine(" order by 11, 12, 2 ");

                //Payments
                _paypqry.AppendLine(" select  tblcashbankrp.dcashbankdate  as dVoucherdate, "); 
                _paypqry.AppendLine("        tblcashbankrp.cvouchernumber as cVoucherNo,  ");
                _paypqry.AppendLine("        tblcashbankdet.caccountcode as cAccountCode,  ");

                _paypqry.AppendLine("       decode(ELTANOR.FN_GETNAME(" + vBankReconcilationReportParamSC.NFIRMNUMBER + ", tblcashbankdet.caccountcode, 'Client'),  ");
                _paypqry.AppendLine("               '',  ");

                _paypqry.AppendLine(" eltanor.fn_getname("+vBankReconcilationReportParamSC.NFIRMNUMBER+", tblcashbankdet.caccountcode, 'General'),  ");
                
                _paypqry.AppendLine(" ELTANOR.FN_GETNAME("+vBankReconcilationReportParamSC.NFIRMNUMBER+", tblcashbankdet.caccountcode, 'Client')) as cAccountName,  ");

                _paypqry.AppendLine("        NVL(tblcashbankdet.creceiptchequeno, ' ') as cCheque,  ");
                _paypqry.AppendLine("        NVL(tblcashbankdet.centrydescription, ' ') as cNarration,  ");

                // Payment rows take the debit side of each detail line.
                _paypqry.AppendLine("        tblcashbankdet.ndebitamount as nVoucherAmt,  ");

                _paypqry.AppendLine("        tblcashbankrp.cdebitcredit as cDrCr,  ");

                // Chr(160) is a non-breaking space placed before the bank code on payment rows, so
                // their cbankcode value differs from that on receipt rows.
                _paypqry.AppendLine("        Chr(160) || tblcashbankrp.caccountcode as cbankcode,  ");
                _paypqry.AppendLine("        tblcashbankrp.creceiptpayment as creceiptpayment,  ");
                _paypqry.AppendLine("        1 as nflag,  ");
                _paypqry.AppendLine("        tblcashbankrp.dcashbankdate as ddate, tblcashbankrp.dcashbankdate as DVALUEDATE  ");
                _paypqry.AppendLine("   From tblcashbankrp, tblgeneralacct, tblcashbankdet  ");
                _paypqry.AppendLine(string.Format("   Where (tblcashbankrp.nbankreco = 0 or tblcashbankrp.nbankreco > {0})  ", vNBANKRECON));
                _paypqry.AppendLine("    and tblcashbankrp.caccountcode = tblgeneralacct.caccountcode      ");
                _paypqry.AppendLine("    and tblcashbankrp.nfirmnumber = tblgeneralacct.nfirmnumber        ");
                _paypqry.AppendLine("    and tblgeneralacct.cgroupcode = 'BANKACCTS'                       ");
                _paypqry.AppendLine("    and tblcashbankrp.cvouchernumber = tblcashbankdet.cvouchernumber  ");
                _paypqry.AppendLine("    and tblcashbankrp.nfirmnumber = tblcashbankdet.nfirmnumber        ");
                _paypqry.AppendLine("    and tblcashbankrp.cfinancialyear = tblcashbankdet.cfinancialyear  ");
                _paypqry.AppendLine(string.Format("   and tblcashbankrp.nfirmnumber = {0} ", vBankReconcilationReportParamSC.NFIRMNUMBER));
                _paypqry.AppendLine(string.Format("    and tblcashbankrp.caccountcode = '{0}' ", SqlText(vBankReconcilationReportParamSC.CFROMCODE)));
                _paypqry.AppendLine(string.Format("    and tblcashbankdet.caccountcode <> '{0}' ", SqlText(vBankReconcilationReportParamSC.CFROMCODE)));
                // This formats the same date string as vDATE.
                _paypqry.AppendLine(string.Format("    and tblcashbankrp.dcashbankdate <= to_date('{0}', 'dd/mm/yyyy') ", vBankReconcilationReportParamSC.DRECONCILATIONASON.ToString("dd/MM/yyyy")));
                _paypqry.AppendLine("    and tblcashbankrp.creceiptpayment = 'P'  ");
                _paypqry.AppendLine(" order by 11, 12, 2 ");


                //Credit in bank staement will add
                _clistqry.AppendLine("select dtrandate As dVoucherdate, ");
                _clistqry.AppendLine("     cvouchernumber as cVoucherNo,    ");
                _clistqry.AppendLine("     ' ' as cAccountCode, ");
                _clistqry.AppendLine("     ' ' as cAccountName,             ");
                _clistqry.AppendLine("     NVL(cchequeno, ' ') as cCheque, ");
                _clistqry.AppendLine("     cparticulars as cNarration,      ");
                _clistqry.AppendLine("     ncreditamount as nVoucherAmt,    ");
                _clistqry.AppendLine("     'C' as cDrCr,                    ");
                // The bank code comes from the parameter as a quoted literal, not from a column.
                _clistqry.AppendLine(" '" + SqlText(vBankReconcilationReportParamSC.CFROMCODE) + "' as cbankcode,  ");
                _clistqry.AppendLine("     'R' as creceiptpayment,         ");
                _clistqry.AppendLine("     3 as nflag,                      ");
                _clistqry.AppendLine("     dtrandate as ddate ,DVALUEDATE AS DVALUEDATE            ");
                _clistqry.AppendLine("from tblbankstmt                     ");
                _clistqry.AppendLine(" where nbankreco = 0    ");
                _clistqry.AppendLine(string.Format("  and dtrandate <= to_date('{0}', 'dd/mm/yyyy') ", vDATE));
                // Only lines with a positive credit amount count here; debits are picked up by the
                // next query.
                _clistqry.AppendLine(" and ncreditamount > 0 ");
                _clistqry.AppendLine(string.Format(" and tblbankstmt.nfirmnumber =  {0} ", vBankReconcilationReportParamSC.NFIRMNUMBER));
                _clistqry.AppendLine(string.Format(" and tblbankstmt.CBANKCODE = '{0}' ", SqlText(vBankReconcilationReportParamSC.CFROMCODE)));
                _clistqry.AppendLine(" order by 11, 12, 2 ");


                // Statement debits not yet matched, built like the credit query with 'D', 'P' and
                // nflag 4.
                _noteqry.AppendLine("select  dtrandate As dVoucherdate, ");
                _noteqry.AppendLine("       cvouchernumber as cVoucherNo,    ");
                _noteqry.AppendLine("       ' ' as cAccountCode, ");
                _noteqry.AppendLine("       ' ' as cAccountName,            ");
                _noteqry.AppendLine("       NVL(cchequeno, ' ') as cCheque, ");
                _noteqry.AppendLine("       cparticulars as cNarration,      ");
                _noteqry.AppendLine("       ndebitamount as nVoucherAmt,     ");
                _noteqry.AppendLine("       'D' as cDrCr,                    ");
                _noteqry.AppendLine(" '" + SqlText(vBankReconcilationReportParamSC.CFROMCODE) + "' as cbankcode,  ");
                _noteqry.AppendLine("       'P' as creceiptpayment,         ");
                _noteqry.AppendLine("       4 as nflag,                      ");
                _noteqry.AppendLine("       dtrandate as ddate ,DVALUEDATE AS DVALUEDATE             ");
                _noteqry.AppendLine("  from tblbankstmt                     ");
                _noteqry.AppendLine(" where nbankreco = 0                   ");
                _noteqry.AppendLine(string.Format(" and dtrandate <= to_date('{0}', 'dd/mm/yyyy') ", vDATE));
                _noteqry.AppendLine("   and ndebitamount > 0 ");
                _noteqry.AppendLine(string.Format("   and tblbankstmt.nfirmnumber  =  {0} ", vBankReconcilationReportParamSC.NFIRMNUMBER));

                _noteqry.AppendLine(string.Format("   and tblbankstmt.CBANKCODE = '{0}' ", SqlText(vBankReconcilationReportParamSC.CFROMCODE)));
                _noteqry.AppendLine(" order by 11, 12, 2 ");

                // One summary row: dual cross-joined with four single-row subqueries. If the bank
                // account is not found in TEMPHEAD, the cross join yields no row at all.
                _mainqry.AppendLine(" select 0 as nflag, ");
                _mainqry.AppendLine("'Balances as per Our Books of Accounts : ' as cdesp1, ");
                _mainqry.AppendLine(" tempHEAD.caccountname as cdesp2, ");
                // The NVL calls turn a NULL sum (no matching rows) into 0.
                _mainqry.AppendLine("  nvl(temp.nopbal,0) as nopbal ");

                _mainqry.AppendLine(" ,nvl(TEMPCLOSE.NCLOSE,0) as NCLOSE ,nvl(TEMPBANK.NBANKVoucherAmt,0) as NBANKVoucherAmt ");
                _mainqry.AppendLine(" from dual, ");

                _mainqry.AppendLine(" (SELECT   NVL(tblgeneralacct.caccountname,' ') AS caccountname ");
                _mainqry.AppendLine(" FROM  tblgeneralacct   ");
                _mainqry.AppendFormat(" WHERE tblgeneralacct.nfirmnumber =  {0} ", vBankReconcilationReportParamSC.NFIRMNUMBER);
                _mainqry.AppendFormat("  AND tblgeneralacct.caccountcode = '{0}' and cgroupcode = 'BANKACCTS'  ) TEMPHEAD, ", SqlText(vBankReconcilationReportParamSC.CFROMCODE));

                // Opening balance is ledger debits minus credits for the bank account up to the
                // as-on date, within the given financial year.
                _mainqry.AppendLine(" (SELECT NVL(SUM(nledgerdebitamt - nledgercreditamt), 0) as nopbal ");
                _mainqry.AppendLine(" FROM tblledger ");
                _mainqry.AppendLine(string.Format(" WHERE tblledger.nfirmnumber =   {0} ", vBankReconcilationReportParamSC.NFIRMNUMBER));
                _mainqry.AppendLine(string.Format(" AND tblledger.caccountcode = '{0}' ", SqlText(vBankReconcilationReportParamSC.CFROMCODE)));
                _mainqry.AppendLine(string.Format(" AND dledgerdate <= to_date('{0}', 'dd/mm/yyyy') ", vDATE));
                _mainqry.AppendLine(string.Format(" AND   cfinancialyear = '{0}' ", SqlText(vBankReconcilationReportParamSC.FinancialYear)));
                _mainqry.AppendLine("  ) temp, ");

                // NCLOSE is outstanding payments minus outstanding receipts, using the same
                // filters as the two book queries above.
                _mainqry.AppendLine(" (Select sum(decode(tblcashbankrp.creceiptpayment, ");
                _mainqry.AppendLine("    'P',                                           ");
                _mainqry.AppendLine("    tblcashbankdet.ndebitamount,                   ");

                _mainqry.AppendLine("    0)) - sum(decode(tblcashbankrp.creceiptpayment,");

                _mainqry.AppendLine("                     'R',                          ");
                _mainqry.AppendLine("                     tblcashbankdet.ncreditamount, ");

                _mainqry.AppendLine("                     0)) AS NCLOSE                 ");

                _mainqry.AppendLine("   From tblcashbankrp, tblgeneralacct, tblcashbankdet            ");
                // AppendFormat adds no line break; the leading and trailing spaces in each
                // fragment keep the clauses apart.
                _mainqry.AppendFormat("  Where (tblcashbankrp.nbankreco = 0 or tblcashbankrp.nbankreco > {0}) ", vNBANKRECON);
                _mainqry.AppendLine("    and tblcashbankrp.caccountcode = tblgeneralacct.caccountcode            ");
                _mainqry.AppendLine("    and tblcashbankrp.nfirmnumber = tblgeneralacct.nfirmnumber              ");
                _mainqry.AppendLine("    and tblgeneralacct.cgroupcode = 'BANKACCTS'                             ");
                _mainqry.AppendLine("    and tblcashbankrp.cvouchernumber = tblcashbankdet.cvouchernumber        ");
                _mainqry.AppendLine("    and tblcashbankrp.nfirmnumber = tblcashbankdet.nfirmnumber              ");
                _mainqry.AppendLine("    and tblcashbankrp.cfinancialyear = tblcashbankdet.cfinancialyear        ");
                _mainqry.AppendFormat("    and tblcashbankrp.nfirmnumber = {0}                                ", vBankReconcilationReportParamSC.NFIRMNUMBER);
                _mainqry.AppendFormat("    and tblcashbankrp.caccountcode = '{0}'                             ", SqlText(vBankReconcilationReportParamSC.CFROMCODE));
                _mainqry.AppendFormat("    and tblcashbankdet.caccountcode <> '{0}'                           ", SqlText(vBankReconcilationReportParamSC.CFROMCODE));
                // The closing parenthesis and alias here end the TEMPCLOSE subquery, and the
                // trailing comma leads into TEMPBANK.
                _mainqry.AppendFormat("    and tblcashbankrp.dcashbankdate <= to_date('{0}', 'dd/mm/yyyy')) TEMPCLOSE, ", vDATE);

                // Net of unmatched statement credits minus debits up to the as-on date.
                _mainqry.AppendLine("    (select sum(ncreditamount) - sum(ndebitamount) as NBANKVoucherAmt ");

                _mainqry.AppendLine("  from tblbankstmt ");
                _mainqry.AppendFormat(" where (nbankreco = 0 and dtrandate <= to_date('{0}', 'dd/mm/yyyy')) ", vDATE);
                _mainqry.AppendFormat("   and tblbankstmt.nfirmnumber = {0} and tblbankstmt.CBANKCODE = '{1}') TEMPBANK ", vBankReconcilationReportParamSC.NFIRMNUMBER, SqlText(vBankReconcilationReportParamSC.CFROMCODE));
                _mainqry.AppendLine(" order by nflag ");
                // The SQL texts are handed to the stored procedure as parameter values, and its
                // results come back through the ref cursors added below.
                cmdsql1 = currentDatabase.GetStoredProcCommand("eltanor.pk_executequeryutils.sp_getclientholdingquery");

                currentDatabase.AddInParameter(cmdsql1, "infirmnumber", DbType.Int64, vBankReconcilationReportParamSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmdsql1, "", DbType.String, _recpqry);
                currentDatabase.AddInParameter(cmdsql1, "", DbType.String, _paypqry);
                // An empty string fills the icholdingsql2 slot, so no query is passed there.
                currentDatabase.AddInParameter(cmdsql1, "icholdingsql2", DbType.String, "");
                currentDatabase.AddInParameter(cmdsql1, "icclientledger", DbType.String, _clistqry);
                currentDatabase.AddInParameter(cmdsql1, "icreportnote", DbType.String, _noteqry);
                currentDatabase.AddInParameter(cmdsql1, "icclientaddr", DbType.String, _mainqry);

                // The five cursors are filled in this order, and LoadDataSet maps them in order to
                // the names in vtblName. Reordering either list changes which table holds which
                // query.
                DALDatabase.AddCursor(currentDatabase, cmdsql1, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmdsql1, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, cmdsql1, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, cmdsql1, "cur_out_fourth_table");

                DALDatabase.AddCursor(currentDatabase, cmdsql1, "cur_out_fifth_table");

                string[] vtblName = { "TblRecp", "TblPay", "TblCredit","TblDebit", "TblMain" };

                // Tables are added to dsRetData, which was created before the try, so the method
                // returns a DataSet object even when loading fails.
                currentDatabase.LoadDataSet(cmdsql1, dsRetData, vtblName);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (cmdsql1 != null) cmdsql1.Dispose();
            }
            return dsRetData;
        }

        /// <summary>
        /// Asks the database procedure to write the report under vCEXPORTFILENAME; nothing is
        /// returned to the caller.
        /// </summary>
        public void ExportToExcelBankRecoReport(BankReconcilationReportParamSC vBankReconcilationReportParamSC, string vCEXPORTFILENAME)
        {
            DbCommand cmdsql1 = null;
            try
            {
                cmdsql1 = currentDatabase.GetStoredProcCommand("eltanor.pk_bankrecoexcel.sp_bankrecoexcel");

                currentDatabase.AddInParameter(cmdsql1, "infirmnumber", DbType.Int32, vBankReconcilationReportParamSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmdsql1, "icbankcode", DbType.String, vBankReconcilationReportParamSC.CFROMCODE);
                // The as-on date is sent as dd/MM/yyyy text rather than as a date parameter.
                currentDatabase.AddInParameter(cmdsql1, "icreconcileason", DbType.String, vBankReconcilationReportParamSC.DRECONCILATIONASON.ToString("dd/MM/yyyy"));
                // The financial year comes from the logged-in user object, not from the report
                // parameters used by GetDataForBankReconcilationReport.
                currentDatabase.AddInParameter(cmdsql1, "icfinyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                currentDatabase.AddInParameter(cmdsql1, "icexportfilename", DbType.String, vCEXPORTFILENAME);

                // ExecuteNonQuery is used because the procedure's output is the exported file, not
                // a result set.
                currentDatabase.ExecuteNonQuery(cmdsql1);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                // The command is disposed whether the call succeeded or threw.
                if (cmdsql1 != null) cmdsql1.Dispose();
            }
        }
    }
}
