/*
 * Reads the masters, series and vouchers behind cash and bank receipts and payments, and saves a
 * voucher through the dpcdsl.pk_cashbankjournal package. Lookups either call a stored procedure
 * that returns one or more ref cursors, or run a SELECT built with string.Format. In those SELECTs
 * the firm number and some lengths are written into the SQL text, and the other values are bound
 * as named parameters. Every lookup hands its rows to the caller's BorrowReader instead of
 * returning data. The user kept in CurrUser supplies the branch-login flag and login name for the
 * master lookup, and each method disposes its command in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using Oracle.ManagedDataAccess;
using Oracle.ManagedDataAccess.Client;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using System.Web;


namespace DAL.Transactions
{
    public sealed class CashBankReceiptPaymentDAL : DALBase
    {
        #region Constructors
        /// <summary>
        /// Holds the same user object handed to the base constructor; only GetCashBankDetails reads
        /// it.
        /// </summary>
        private UserSC CurrUser;

        public CashBankReceiptPaymentDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
            CurrUser = vCurrUserObj;
        }
        #endregion

        #region "Get Methods"

        public void GetCashBankDetails(CashBankReceiptPaymentSC vCashBankReceiptPaymentSC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.Sp_getcashbankmasters");
                // The firm number is always sent as 0 here; from the model, only CSERIESTAG and
                // CFINANCIALYEAR are used.
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, 0);
                currentDatabase.AddInParameter(dbCommand, "Cseriestag", DbType.String, vCashBankReceiptPaymentSC.CSERIESTAG);
                currentDatabase.AddInParameter(dbCommand, "Icfinancialyear", DbType.String, vCashBankReceiptPaymentSC.CFINANCIALYEAR);
                currentDatabase.AddInParameter(dbCommand, "icbranchlogin", DbType.String, CurrUser.IsBranchLogin);
                currentDatabase.AddInParameter(dbCommand, "icloginuser", DbType.String, CurrUser.LoginName);
                // Four cursors are registered, in the order series, type, narration and lock date,
                // and all are filled by the one procedure call.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_cbseries");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_cbtype");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_narration");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_cblockdate");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch(Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the series row for one tag, code and financial year, together with its bank
        /// account name and branch name.
        /// </summary>
        public void GetCashBankData(CashBankReceiptPaymentSC vCashBankReceiptPaymentSC, DALBase.BorrowReader vBorrowReader)
        {
            // The firm number is formatted into the text, while tag, code and year are bound.
            // rtrim on the stored tag and code lets padded column values match trimmed inputs. (+)
            // makes the general-account join outer, so a series with no matching bank account
            // still comes back with a null caccountname. The branch join is inner, so a series
            // whose branch is missing from TBLCDSLBRMAST returns nothing.
            string sql = string.Format(@"select 
TBLCDSLSERIES.cseriesmonth, 
TBLCDSLSERIES.cseriestype, 
TBLCDSLSERIES.dseriesdate, 
TBLCDSLSERIES.nlastseriesno, 
TBLCDSLSERIES.cbranchcode, 
TBLCDSLSERIES.ncorrelate, 
TBLCDSLSERIES.cbankcode, 
TBLCDSLGENERALACCT.caccountname,
TBLCDSLBRMAST.cbranchname
from TBLCDSLSERIES, TBLCDSLGENERALACCT,TBLCDSLBRMAST where TBLCDSLSERIES.nfirmnumber = {0}  	
   and TBLCDSLSERIES.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber(+)
   and TBLCDSLSERIES.cbankcode = TBLCDSLGENERALACCT.caccountcode(+)
   and TBLCDSLSERIES.nfirmnumber = TBLCDSLBRMAST.nfirmnumber
   and TBLCDSLSERIES.cbranchcode = TBLCDSLBRMAST.cbranchcode
   and rtrim(TBLCDSLSERIES.cseriestag) = :cseriestag 					
   and rtrim(TBLCDSLSERIES.cseriescode) = :cseriescode 	
   and TBLCDSLSERIES.cfinancialyear = :cfinancialyear ", vCashBankReceiptPaymentSC.NFIRMNUMBER);

            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetSqlStringCommand(sql);
                currentDatabase.AddInParameter(dbCommand, "cseriestag", DbType.String, vCashBankReceiptPaymentSC.CSERIESTAG);
                // The value bound to cseriescode is the model's CBCODE.
                currentDatabase.AddInParameter(dbCommand, "cseriescode", DbType.String, vCashBankReceiptPaymentSC.CBCODE);
                currentDatabase.AddInParameter(dbCommand, "cfinancialyear", DbType.StringFixedLength, vCashBankReceiptPaymentSC.CFINANCIALYEAR);
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
        }

        /// <summary>
        /// Finds one voucher by series tag, code and number, and returns its header joined to each
        /// of its detail lines on other accounts, with branch and account names.
        /// </summary>
        public void GetCashBankOtherDetails(CashBankReceiptPaymentSC vCashBankReceiptPaymentSC, DALBase.BorrowReader vBorrowReader)
        {
            string vCbtag = string.Empty;
            int tag = 0;
            int no = 0;
            // The length of CBCODE sets the voucher-number layout. A code of up to five characters
            // gives a seven-character prefix followed by up to seven digits; a longer code gives a
            // ten-character prefix followed by four digits. A null CBCODE throws here, outside the
            // try block.
            if (vCashBankReceiptPaymentSC.CBCODE.Length <= 5)
            {
                // Example: CSERIESTAG "R" and CBCODE "CB1" give "RCB1" padded to seven characters,
                // with tag 7 and no 7. PadRight never shortens, so a longer combined value stays
                // longer, but the query compares only its first tag characters.
                vCbtag = (vCashBankReceiptPaymentSC.CSERIESTAG + vCashBankReceiptPaymentSC.CBCODE).Trim().PadRight(7, ' ');
                tag = 7;
                no = 7;
            }
            else
            {
                vCbtag = (vCashBankReceiptPaymentSC.CSERIESTAG + vCashBankReceiptPaymentSC.CBCODE).Trim().PadRight(10, ' ');
                tag = 10;
                no = 4;
            }
            // {7} is the prefix length and {8} the length of the numeric part. The first {7}
            // characters of cvouchernumber must match the same span of :cbtag, and the next {8}
            // characters, read as a number, must equal the voucher number. With tag 7 and no 7, a
            // stored "RCB1   0000042" matches voucher number 42, because to_number drops the
            // leading zeros. Detail rows posted to the header's own account are excluded.
            // TBLCDSLGENERALACCT is joined twice: once for the header account name, and as
            // tblgenac for each detail line's account name and cdpaccount.
            string sql = string.Format(@"select 
TBLCDSLCASHBANKRP.cvouchernumber,
TBLCDSLCASHBANKRP.dcashbankdate,
TBLCDSLCASHBANKRP.caccountcode, 
TBLCDSLCASHBANKRP.cbranchcode, 
TBLCDSLCASHBANKRP.nvoucheramount,
TBLCDSLCASHBANKRP.cchequenumber, 
TBLCDSLCASHBANKRP.cdebitcredit,
TBLCDSLCASHBANKRP.ccontraentry, 
TBLCDSLBRMAST.cbranchname, 
TBLCDSLGENERALACCT.caccountname,
TBLCDSLCASHBANKRP.cpreviousyear, 
TBLCDSLCASHBANKRP.nbankreco, 
TBLCDSLCASHBANKRP.cvouchernumber,
TBLCDSLCASHBANKRP.CLASTMODIFIEDBY,
TBLCDSLCASHBANKDET.caccountcode As Acccode, 
tblgenac.caccountname As AccName,
TBLCDSLCASHBANKDET.ndebitamount,
TBLCDSLCASHBANKDET.ncreditamount,
TBLCDSLCASHBANKDET.cdebitcredit as cdrcr,
TBLCDSLCASHBANKDET.norderentrynumber,
TBLCDSLCASHBANKDET.creceiptchequeno,
TBLCDSLCASHBANKDET.cbankcode,
TBLCDSLCASHBANKDET.cbankaccountnumber,
TBLCDSLCASHBANKDET.centrydescription,
TBLCDSLCASHBANKDET.cpreviousyear,tblgenac.cdpaccount
from TBLCDSLCASHBANKRP,TBLCDSLCASHBANKDET, TBLCDSLBRMAST, TBLCDSLGENERALACCT,TBLCDSLGENERALACCT tblgenac
 where TBLCDSLCASHBANKRP.nfirmnumber = {0}						 					
and substr(TBLCDSLCASHBANKRP.cvouchernumber, 1, {7}) = substr(:cbtag, 1, {7})		
and to_number(substr(TBLCDSLCASHBANKRP.cvouchernumber, {7}+1, {8})) = to_number(:cvoucherno)		
and TBLCDSLCASHBANKRP.nfirmnumber=TBLCDSLCASHBANKDET.nfirmnumber
and TBLCDSLCASHBANKRP.cvouchernumber=TBLCDSLCASHBANKDET.cvouchernumber
and TBLCDSLCASHBANKRP.cfinancialyear=TBLCDSLCASHBANKDET.cfinancialyear
 and TBLCDSLCASHBANKDET.caccountcode <> TBLCDSLCASHBANKRP.caccountcode
and TBLCDSLCASHBANKRP.creceiptpayment = :creceiptpayment						
and TBLCDSLBRMAST.nfirmnumber = {4}									
and TBLCDSLGENERALACCT.nfirmnumber = {5}							
and TBLCDSLBRMAST.nfirmnumber = TBLCDSLCASHBANKRP.nfirmnumber      
and TBLCDSLBRMAST.cbranchcode = TBLCDSLCASHBANKRP.cbranchcode
and TBLCDSLCASHBANKRP.caccountcode = TBLCDSLGENERALACCT.caccountcode
and TBLCDSLCASHBANKRP.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber      
and TBLCDSLCASHBANKDET.caccountcode = tblgenac.caccountcode
and TBLCDSLCASHBANKDET.nfirmnumber = tblgenac.nfirmnumber 
and TBLCDSLCASHBANKRP.cfinancialyear = :cfinancialyear", vCashBankReceiptPaymentSC.NFIRMNUMBER, vCbtag, vCashBankReceiptPaymentSC.NVOUCHERNO,
                                                          vCashBankReceiptPaymentSC.CSERIESTAG.Substring(0, 1), vCashBankReceiptPaymentSC.NFIRMNUMBER,
                                                          vCashBankReceiptPaymentSC.NFIRMNUMBER, vCashBankReceiptPaymentSC.CFINANCIALYEAR, tag, no);
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetSqlStringCommand(sql);
                currentDatabase.AddInParameter(dbCommand, "cbtag", DbType.String, vCbtag);
                // The voucher number is bound as text, and the query converts it with to_number
                // before comparing.
                currentDatabase.AddInParameter(dbCommand, "cvoucherno", DbType.String, Convert.ToString(vCashBankReceiptPaymentSC.NVOUCHERNO));
                // creceiptpayment is the first character of the series tag. An empty tag already
                // throws in the Substring call inside string.Format above, before the try block.
                currentDatabase.AddInParameter(dbCommand, "creceiptpayment", DbType.StringFixedLength, vCashBankReceiptPaymentSC.CSERIESTAG.Substring(0, 1));
                currentDatabase.AddInParameter(dbCommand, "cfinancialyear", DbType.StringFixedLength, vCashBankReceiptPaymentSC.CFINANCIALYEAR);
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
        }

        public void GetCashBankBOID(int vFirmnumber, string vCode, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                // Streams the cur_out_bodata cursor for vCode within the given firm.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_getcashbankboid");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(dbCommand, "iccode", DbType.String, vCode);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_bodata");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
        }

        public void GetLedgerData(int vFirmnumber, string vBranchCode, DALBase.BorrowReader vBorrowReader)
        {
            // vBranchCode is the value bound to caccountcode. Because the join to TBLCDSLBRMAST is
            // inner, an account whose branch is missing there returns no row.
            string sql = string.Format(@"select 
                                        TBLCDSLGENERALACCT.caccountname, 
                                        TBLCDSLGENERALACCT.cgroupcode, 
                                        TBLCDSLGENERALACCT.cbranchcode,
                                        TBLCDSLGENERALACCT.cdpaccount,
                                        TBLCDSLBRMAST.cbranchname
                                        from TBLCDSLGENERALACCT,TBLCDSLBRMAST
                                        where TBLCDSLGENERALACCT.nfirmnumber = {0}                             
                                           and TBLCDSLGENERALACCT.caccountcode = :caccountcode                                
                                           and TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLBRMAST.nfirmnumber
                                           and TBLCDSLGENERALACCT.cbranchcode = TBLCDSLBRMAST.cbranchcode", vFirmnumber);

            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetSqlStringCommand(sql);
                currentDatabase.AddInParameter(dbCommand, "caccountcode", DbType.StringFixedLength, vBranchCode);
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
               
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
        }

        public string GetBalance(int vFirmnumber, string vBranchCode, string vFinancialYear)
        {
            string result = string.Empty;
            // The balance is total debits minus total credits over every ledger row of the account
            // for the year. For example, debits 500 and credits 200 give 300, and a negative value
            // means credits exceed debits. SUM over no matching rows gives SQL NULL.
            string sql = string.Format(@"select sum(nledgerdebitamt - nledgercreditamt)
from TBLCDSLLEDGER
 where nfirmnumber = {0}                                    
and caccountcode = :caccountcode              
and cfinancialyear = :cfinancialyear", vFirmnumber);

            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetSqlStringCommand(sql);
                currentDatabase.AddInParameter(dbCommand, "caccountcode", DbType.StringFixedLength, vBranchCode);
                currentDatabase.AddInParameter(dbCommand, "cfinancialyear", DbType.StringFixedLength, vFinancialYear);
                // The scalar comes back as a string; result keeps its initial empty string unless
                // this call completes.
                result = DALDatabase.ExecuteScalarString(currentDatabase, dbCommand);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
            return result;
        }

        public void GetCBSeriesSearchFilter(CashBankReceiptPaymentSC vCashBankReceiptPaymentSC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                // The firm number is bound as Int64 for this procedure.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_getcbjventered");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vCashBankReceiptPaymentSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icseriestag", DbType.String, vCashBankReceiptPaymentSC.CSERIESTAG);
                currentDatabase.AddInParameter(dbCommand, "icfinancialyear", DbType.String, vCashBankReceiptPaymentSC.CFINANCIALYEAR);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_cbjvmaster");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
        }

        #endregion

        #region "Set MEthods"

        /// <summary>
        /// Sends the action code, receipt/payment type, voucher number, year and file name to
        /// sp_updateCashBank. Returns the text that GetResult reads back, or the initial empty
        /// string if that line is not reached.
        /// </summary>
        public string SaveCashBankReceiptPayment(CashBankReceiptParam vCashBankReceiptParam)
        {
            DbCommand dbCommand = null;
            string result = string.Empty;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_cashbankjournal.sp_updateCashBank");
                // As in the other save methods, SetResult is applied right after the command is
                // created and pairs with GetResult after ExecuteNonQuery.
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vCashBankReceiptParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vCashBankReceiptParam.UACT);
                currentDatabase.AddInParameter(dbCommand, "icreceiptpayment ", DbType.String, vCashBankReceiptParam.TYPE);
                currentDatabase.AddInParameter(dbCommand, "icvouchernumber", DbType.String, vCashBankReceiptParam.VOUCHERNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icfinancialyear", DbType.String, vCashBankReceiptParam.CFINANCIALYEAR);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vCashBankReceiptParam.FILENAME);
                currentDatabase.ExecuteNonQuery(dbCommand);
                result = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
            return result;
        }
        #endregion
    }
}
