/*
 * Backs a cash and bank receipt/payment voucher screen. It loads series, types, narrations, lock
 * dates and accounts; reads a series and a posted voucher with its detail lines; looks up a ledger
 * account and its balance; lists entered vouchers; and saves a voucher. Lookups either call
 * pk_cashbankjournal procedures with ref cursors or run inline SQL, with the firm number formatted
 * into the text and other values bound as parameters. Reads stream into a caller's BorrowReader,
 * while the balance and the save return strings. The current user is kept in a field so the
 * masters lookup can send branch-login and login-name values.
 */
#region PURPOSE  :USED TO INSERT, MODIFY, DELETE, PROCESS, AUTHORISE
#endregion
using System;
using System.Data;
using System.Data.Common;
using Model.Authentication;
using Model.Transactions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.OracleClient;

namespace DAL.Transactions
{
    public sealed class CashBankReceiptPaymentDAL : DALBase
    {
        /// <summary>
        /// Same user object handed to the base constructor; only GetCashBankDetails reads it.
        /// </summary>
        private UserSC CurrUser;
        public CashBankReceiptPaymentDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
            CurrUser = vCurrUserObj;
        }

        public void GetCashBankDetails(CashBankReceiptPaymentSC vCashBankReceiptPaymentSC, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.Sp_getcashbankmasters");
                // The firm number is always sent as 0 here, whatever the model's NFIRMNUMBER
                // holds. The other lookups in this class pass the firm through.
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, 0);
                currentDatabase.AddInParameter(dbCommand, "Cseriestag", DbType.String, vCashBankReceiptPaymentSC.CSERIESTAG);
                currentDatabase.AddInParameter(dbCommand, "Icfinancialyear", DbType.String, vCashBankReceiptPaymentSC.CFINANCIALYEAR);
                // The branch-login flag and login name come from the stored user, not the model,
                // so the results depend on who is signed in.
                currentDatabase.AddInParameter(dbCommand, "icbranchlogin", DbType.String, CurrUser.IsBranchLogin);
                currentDatabase.AddInParameter(dbCommand, "icloginuser", DbType.String, CurrUser.LoginName);
                // One call returns five result sets, one for each cursor added here: series,
                // types, narrations, lock dates and accounts.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_cbseries");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_cbtype");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_narration");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_cblockdate");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_accounts");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);

            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        public void GetCashBankData(CashBankReceiptPaymentSC vCashBankReceiptPaymentSC, BorrowReader vBorrowReader)
        {
            // Reads one series row for the firm, tag, code and financial year, together with its
            // bank account name and branch name. The (+) makes the account join outer, so a series
            // with no matching bank account still returns, with a null account name. The branch
            // join is inner, so a series whose branch is missing from tblbrmast is dropped. rtrim
            // on the tag and code lets blank-padded stored values equal the bound parameters.
            string sql = string.Format(@"select 
tblseries.cseriesmonth, 
tblseries.cseriestype, 
tblseries.dseriesdate, 
tblseries.nlastseriesno, 
tblseries.cbranchcode, 
tblseries.ncorrelate, 
tblseries.cbankcode, 
tblgeneralacct.caccountname,
tblbrmast.cbranchname
from tblseries, tblgeneralacct,tblbrmast where tblseries.nfirmnumber = {0}  	
   and tblseries.nfirmnumber = tblgeneralacct.nfirmnumber(+)
   and tblseries.cbankcode = tblgeneralacct.caccountcode(+)
   and tblseries.nfirmnumber = tblbrmast.nfirmnumber
   and tblseries.cbranchcode = tblbrmast.cbranchcode
   and rtrim(tblseries.cseriestag) = :vseriestag 					
   and rtrim(tblseries.cseriescode) = :vseriescode 	
   and tblseries.cfinancialyear = :vfinancialyear ", vCashBankReceiptPaymentSC.NFIRMNUMBER);

            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetSqlStringCommand(sql);
                currentDatabase.AddInParameter(dbCommand, "vseriestag", DbType.AnsiStringFixedLength, vCashBankReceiptPaymentSC.CSERIESTAG);
                currentDatabase.AddInParameter(dbCommand, "vseriescode", DbType.AnsiStringFixedLength, vCashBankReceiptPaymentSC.CBCODE);
                currentDatabase.AddInParameter(dbCommand, "vfinancialyear", DbType.AnsiStringFixedLength, vCashBankReceiptPaymentSC.CFINANCIALYEAR);
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Loads a voucher's header and detail lines, each joined to branch and account names.
        /// Detail lines on the header's own account are excluded, so only the opposite-side lines
        /// come back. The voucher is located by an account-code prefix and the numeric tail of
        /// cvouchernumber, both built below.
        /// </summary>
        public void GetCashBankOtherDetails(CashBankReceiptPaymentSC vCashBankReceiptPaymentSC, BorrowReader vBorrowReader)
        {
            string accountCode = string.Empty;
            int substrParam1 = 0;
            int substrParam2 = 0;
            // The prefix width depends on CBCODE length. Up to 5 characters gives a 7-character
            // prefix and a 7-character number; a longer code gives 10 and 4. Example: tag RC and
            // code 001 become RC001 padded to 7, so voucher text RC001 followed by 0000042 matches
            // NVOUCHERNO 42. PadRight never shortens, so a longer concatenation still has only its
            // first 7 or 10 characters compared in SQL. A null CBCODE throws at this line.
            if (vCashBankReceiptPaymentSC.CBCODE.Length <= 5)
            {
                accountCode = (vCashBankReceiptPaymentSC.CSERIESTAG + vCashBankReceiptPaymentSC.CBCODE).Trim().PadRight(7, ' ');
                substrParam1 = 7;
                substrParam2 = 7;
            }
            else
            {
                accountCode = (vCashBankReceiptPaymentSC.CSERIESTAG + vCashBankReceiptPaymentSC.CBCODE).Trim().PadRight(10, ' ');
                substrParam1 = 10;
                substrParam2 = 4; 
            }
            // Placeholders {0}, {1} and {2} all receive the firm number, {3} the prefix width and
            // {4} the number width. If the tail of a voucher number is not numeric, to_number
            // raises an Oracle error.
            string sql = string.Format(@"select 
tblcashbankrp.cvouchernumber,
tblcashbankrp.dcashbankdate,
tblcashbankrp.caccountcode, 
tblcashbankrp.cbranchcode, 
tblcashbankrp.nvoucheramount,
tblcashbankrp.cchequenumber, 
tblcashbankrp.cdebitcredit,
tblcashbankrp.ccontraentry, 
tblbrmast.cbranchname, 
tblgeneralacct.caccountname,
tblcashbankrp.cpreviousyear, 
tblcashbankrp.nbankreco, 
tblcashbankrp.cvouchernumber,
tblcashbankrp.CLASTMODIFIEDBY,
tblcashbankdet.caccountcode As Acccode, 
tblgenac.caccountname As AccName,
tblcashbankdet.ndebitamount,
tblcashbankdet.ncreditamount,
tblcashbankdet.cdebitcredit as cdrcr,
tblcashbankdet.norderentrynumber,
tblcashbankdet.creceiptchequeno,
tblcashbankdet.cbankcode,
tblcashbankdet.cbankaccountnumber,
tblcashbankdet.centrydescription,
tblcashbankdet.cpreviousyear,tblgenac.cdpaccount
from tblcashbankrp,tblcashbankdet, tblbrmast, tblgeneralacct,tblgeneralacct tblgenac
 where tblcashbankrp.nfirmnumber = {0}		 						
and substr(tblcashbankrp.cvouchernumber, 1, {3}) = substr(:vaccountcode, 1, {3})	
and to_number(substr(tblcashbankrp.cvouchernumber, {3}+1, {4})) = to_number(:vvoucherno)	
and tblcashbankrp.nfirmnumber=tblcashbankdet.nfirmnumber
and tblcashbankrp.cvouchernumber=tblcashbankdet.cvouchernumber
and tblcashbankrp.cfinancialyear=tblcashbankdet.cfinancialyear
 and tblcashbankdet.caccountcode <> tblcashbankrp.caccountcode
and tblcashbankrp.creceiptpayment = :vreceiptpayment							
and tblbrmast.nfirmnumber = {1}								
and tblgeneralacct.nfirmnumber = {2}						
and tblbrmast.nfirmnumber = tblcashbankrp.nfirmnumber      
and tblbrmast.cbranchcode = tblcashbankrp.cbranchcode
and tblcashbankrp.caccountcode = tblgeneralacct.caccountcode
and tblcashbankrp.nfirmnumber = tblgeneralacct.nfirmnumber      
and tblcashbankdet.caccountcode = tblgenac.caccountcode
and tblcashbankdet.nfirmnumber = tblgenac.nfirmnumber 
and tblcashbankrp.cfinancialyear = :vfinancialyear", vCashBankReceiptPaymentSC.NFIRMNUMBER
      , vCashBankReceiptPaymentSC.NFIRMNUMBER, vCashBankReceiptPaymentSC.NFIRMNUMBER, substrParam1, substrParam2);
            // The first character of the series tag serves as the receipt/payment flag matched
            // against creceiptpayment. An empty tag throws ArgumentOutOfRangeException here.
            string receiptPayment = vCashBankReceiptPaymentSC.CSERIESTAG.Substring(0, 1);

            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetSqlStringCommand(sql);
                currentDatabase.AddInParameter(dbCommand, "vaccountcode", DbType.AnsiStringFixedLength, accountCode);
                // The voucher number is bound as text and compared through to_number, so leading
                // zeros in the stored tail do not affect the match.
                currentDatabase.AddInParameter(dbCommand, "vvoucherno", DbType.AnsiStringFixedLength, Convert.ToString(vCashBankReceiptPaymentSC.NVOUCHERNO));
                currentDatabase.AddInParameter(dbCommand, "vreceiptpayment", DbType.AnsiStringFixedLength, receiptPayment);
                currentDatabase.AddInParameter(dbCommand, "vfinancialyear", DbType.AnsiStringFixedLength, vCashBankReceiptPaymentSC.CFINANCIALYEAR);
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Fills the reader from the cur_out_bodata cursor for the firm and code given.
        /// </summary>
        public void GetCashBankBOID(int vFirmnumber, string vCode,BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_getcashbankboid");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(dbCommand, "iccode", DbType.String, vCode);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_bodata");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Looks up one account's name, group, branch and cdpaccount, along with the branch name.
        /// The value passed as vBranchCode is compared with caccountcode. The branch join is inner,
        /// so an account whose branch is absent from tblbrmast returns no row.
        /// </summary>
        public void GetLedgerData(int vFirmnumber, string vBranchCode, BorrowReader vBorrowReader)
        {
            string sql = string.Format(@"select 
                                        tblgeneralacct.caccountname, 
                                        tblgeneralacct.cgroupcode, 
                                        tblgeneralacct.cbranchcode,
                                        tblgeneralacct.cdpaccount,
                                        tblbrmast.cbranchname
                                        from tblgeneralacct,tblbrmast
                                        where tblgeneralacct.nfirmnumber = {0}                             
                                           and tblgeneralacct.caccountcode = :vaccountcode                                
                                           and tblgeneralacct.nfirmnumber = tblbrmast.nfirmnumber
                                           and tblgeneralacct.cbranchcode = tblbrmast.cbranchcode", vFirmnumber);

            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetSqlStringCommand(sql);
                currentDatabase.AddInParameter(dbCommand, "vaccountcode", DbType.AnsiStringFixedLength, vBranchCode);
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Returns the account's net ledger position for the year as text: total debits minus total
        /// credits. For example, debits 500 and credits 200 give 300, and an account with more
        /// credits gives a negative figure. With no matching ledger rows, SUM yields SQL NULL. As
        /// in GetLedgerData, vBranchCode is matched against caccountcode.
        /// </summary>
        public string GetBalance(int vFirmnumber, string vBranchCode,string vFinancialYear)
        {
            string result=string.Empty;
            string sql = string.Format(@"select sum(nledgerdebitamt - nledgercreditamt)
from tblledger
 where nfirmnumber = {0}                                    
and caccountcode = :vaccountcode              
and cfinancialyear = :vfinancialyear", vFirmnumber);

            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetSqlStringCommand(sql);
                currentDatabase.AddInParameter(dbCommand, "vaccountcode", DbType.AnsiStringFixedLength, vBranchCode);
                currentDatabase.AddInParameter(dbCommand, "vfinancialyear", DbType.AnsiStringFixedLength, vFinancialYear);
                result=DALDatabase.ExecuteScalarString(currentDatabase, dbCommand);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return result;
        }

        #region   GetFilterSearchData

        /// <summary>
        /// Lists vouchers already entered for the firm, series tag and financial year, read from
        /// the cur_out_cbjvmaster cursor, to feed the search filter.
        /// </summary>
        public void GetCBSeriesSearchFilter(CashBankReceiptPaymentSC vCashBankReceiptPaymentSC, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_getcbjventered");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vCashBankReceiptPaymentSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icseriestag", DbType.String, vCashBankReceiptPaymentSC.CSERIESTAG);
                currentDatabase.AddInParameter(dbCommand, "icfinancialyear", DbType.String, vCashBankReceiptPaymentSC.CFINANCIALYEAR);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_cbjvmaster");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }

        }

        #endregion  GetFilterSearchData

        #region SaveCashBankReceiptPayment

        /// <summary>
        /// Sends the action code, receipt/payment type, voucher number, financial year and file
        /// name to sp_updateCashBank, then returns the message GetResult reads back. successMsg
        /// stays empty if execution never reaches that call.
        /// </summary>
        public string SaveCashBankReceiptPayment(Model.Transactions.CashBankReceiptParam vCashBankReceiptParam)
        {            
            DbCommand dbCommand = null;
            string successMsg = string.Empty;            
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_cashbankjournal.sp_updateCashBank");
                // SetResult comes before the inputs and GetResult after execution, both on the
                // same command.
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32,vCashBankReceiptParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vCashBankReceiptParam.UACT);
                currentDatabase.AddInParameter(dbCommand, "icreceiptpayment ", DbType.String, vCashBankReceiptParam.TYPE);
                currentDatabase.AddInParameter(dbCommand, "icvouchernumber", DbType.String, vCashBankReceiptParam.VOUCHERNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icfinancialyear", DbType.String, vCashBankReceiptParam.CFINANCIALYEAR);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vCashBankReceiptParam.FILENAME);
                currentDatabase.ExecuteNonQuery(dbCommand);
                successMsg = DALDatabase.GetResult(currentDatabase, dbCommand);                
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return successMsg;            
        }
        #endregion SaveCashBankReceiptPayment
    }
}
