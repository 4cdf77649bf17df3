/*
 * Reads journal voucher series, ledger accounts and voucher lines for a firm and financial year,
 * and saves vouchers, through commands on currentDatabase. Read methods either call procedures in
 * dpcdsl.pk_cashbankjournal or run SQL text with bind variables. They pass the command and the
 * caller's BorrowReader to DALDatabase.ExecuteReader, so results come back through that reader.
 * The save runs sp_updatejournal with ExecuteNonQuery, always sends the fixed value 'Y' for
 * icALLOWINVNo, and returns the text that DALDatabase.GetResult reads. Each method owns and
 * disposes its own command, and caught exceptions go to DALException.SendException.
 */
using System;
using System.Data.Common;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;
using System.Data;


using Microsoft.Practices.EnterpriseLibrary.Data;






namespace DAL.Transactions
{
   /// <summary>
   /// The class declares no fields and keeps nothing between calls; all database work goes through
   /// currentDatabase.
   /// </summary>
   public  sealed    class JournalVoucherForGSTNINcomeDAL : DALBase
    {

        public JournalVoucherForGSTNINcomeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Returns three result sets from Sp_getjournalmasters: Cur_out_cbseries, Cur_out_narration
        /// and CUR_OUT_JVLOCKDATE, added in that order after the three inputs.
        /// </summary>
        public void GetJournalVoucherDetails(JournalVoucherSC vCashBankReceiptPaymentSC, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_cashbankjournal.Sp_getjournalmasters");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vCashBankReceiptPaymentSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "Cseriestag", DbType.String, vCashBankReceiptPaymentSC.CSERIESTAG);
                currentDatabase.AddInParameter(dbCommand, "Icfinancialyear", DbType.String, vCashBankReceiptPaymentSC.CFINANCIALYEAR);


                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_cbseries");


                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_narration");
                // ExecuteReader must come last, once every input and cursor is on the command.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "CUR_OUT_JVLOCKDATE");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);

            }
            catch (Exception _exception)
            {
                // This is reached only for failures inside the try; what SendException does with
                // the exception decides whether the caller ever sees it.
                DALException.SendException(_exception);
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
        /// Looks up series rows that match a firm, the trimmed series tag, the trimmed series code
        /// and a financial year. The branch name comes from an inner join to TBLCDSLBRMAST, so
        /// series without a branch master row are not returned.
        /// </summary>
        public void GetJournalVoucherData(JournalVoucherSC vJournalVoucherSC, BorrowReader vBorrowReader)
        {
            // Only the firm number is placed into the text. The other three values are bound by
            // name as :pseriestag, :pseriescode and :pfinancialyear, and each AddInParameter name
            // below must match one of them.
            string vCommandText = string.Format(@"select
cseriesmonth,
cseriestype,
dseriesdate,
nlastseriesno,
TBLCDSLSERIES.cbranchcode,
cbranchname 
from TBLCDSLSERIES,TBLCDSLBRMAST 
where TBLCDSLSERIES.nfirmnumber = {0} 
and TBLCDSLSERIES.nfirmnumber = TBLCDSLBRMAST.nfirmnumber
and TBLCDSLSERIES.cbranchcode = TBLCDSLBRMAST.cbranchcode
and rtrim(TBLCDSLSERIES.cseriestag) = :pseriestag 	
and rtrim(TBLCDSLSERIES.cseriescode) = :pseriescode 	
and TBLCDSLSERIES.cfinancialyear = :pfinancialyear", vJournalVoucherSC.NFIRMNUMBER);

            DbCommand _sqlDbCommand = null;

            try
            {
                _sqlDbCommand = currentDatabase.GetSqlStringCommand(vCommandText);
                currentDatabase.AddInParameter(_sqlDbCommand, "pseriestag", DbType.AnsiStringFixedLength, vJournalVoucherSC.CSERIESTAG);
                // The series code comes from CBCODE.
                currentDatabase.AddInParameter(_sqlDbCommand, "pseriescode", DbType.AnsiStringFixedLength, vJournalVoucherSC.CBCODE);
                currentDatabase.AddInParameter(_sqlDbCommand, "pfinancialyear", DbType.AnsiStringFixedLength, vJournalVoucherSC.CFINANCIALYEAR);
                DALDatabase.ExecuteReader(currentDatabase, _sqlDbCommand, vBorrowReader, true);
            }
            catch (Exception _e)
            {
                DALException.SendException(_e);
            }
            finally
            {
                if (_sqlDbCommand != null)
                {
                    _sqlDbCommand.Dispose();
                }
            }

        }

/// <summary>
/// Reads one account of a firm with its group, branch, dp account and branch name. A missing branch
/// master row removes the account from the result.
/// </summary>
public void GetLedgerData(int vFirmnumber,string vBranchCode, BorrowReader vBorrowReader)
        {
            string vCommandText = string.Format(@"select 
                                        TBLCDSLGENERALACCT.caccountname, 
                                        TBLCDSLGENERALACCT.cgroupcode, 
                                        TBLCDSLGENERALACCT.cbranchcode,
                                        TBLCDSLGENERALACCT.cdpaccount,
                                        TBLCDSLBRMAST.cbranchname
                                        from TBLCDSLGENERALACCT,TBLCDSLBRMAST
                                        where TBLCDSLGENERALACCT.nfirmnumber = {0}                             
                                           and TBLCDSLGENERALACCT.caccountcode = :paccountcode                                
                                           and TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLBRMAST.nfirmnumber
                                           and TBLCDSLGENERALACCT.cbranchcode = TBLCDSLBRMAST.cbranchcode", vFirmnumber);
            DbCommand _sqlDbCommand = null;

            try
            {
                _sqlDbCommand = currentDatabase.GetSqlStringCommand(vCommandText);
                // vBranchCode is matched against caccountcode through :paccountcode.
                currentDatabase.AddInParameter(_sqlDbCommand, "paccountcode", DbType.AnsiStringFixedLength, vBranchCode);
                DALDatabase.ExecuteReader(currentDatabase, _sqlDbCommand, vBorrowReader, true);
            }
            catch (Exception _e)
            {
                DALException.SendException(_e);
            }
            finally
            {
                if (_sqlDbCommand != null)
                {
                    _sqlDbCommand.Dispose();
                }
            }
            
        }

        /// <summary>
        /// Fetches every detail line of one voucher, with account details and branch name, sorted
        /// by njournalorder. The voucher is identified by a padded prefix of series tag plus branch
        /// code, and a numeric voucher number.
        /// </summary>
        public void GetJournalVoucherOtherDetails(JournalVoucherSC vJournalVoucherSC, BorrowReader vBorrowReader)
        {

            string vJournalVoucher = string.Empty;
            int vSeriesTagsBrCodeLength = 0;
            int vVoucherLength = 0;
            // Branch codes of 5 characters or fewer use a 7-character prefix and a 7-character
            // number; longer ones use 10 and 4. A null CBCODE fails here, outside the try block.
            if (vJournalVoucherSC.CBCODE.Length <= 5)
            {
                // Example: 'JV' plus 'B01' gives 'JVB01  '. Trim removes leading blanks of the tag
                // and trailing blanks of the code before padding.
                vJournalVoucher = (vJournalVoucherSC.CSERIESTAG + vJournalVoucherSC.CBCODE).Trim().PadRight(7, ' ');
                vSeriesTagsBrCodeLength = 7;
                vVoucherLength = 7;
            }
            else
            {
                // Example: 'JV' plus 'BR0001' gives 'JVBR0001  ' (10 characters). A combination
                // longer than 10 is not cut here; the query's substr does that.
                vJournalVoucher = (vJournalVoucherSC.CSERIESTAG + vJournalVoucherSC.CBCODE).Trim().PadRight(10, ' ');
                vSeriesTagsBrCodeLength = 10;
                vVoucherLength = 4;
            }

            // With widths 7 and 7, a header matches when substr(voucher, 1, 7) equals the prefix
            // and to_number(substr(voucher, 8, 7)) equals the number, so a stored '0000123' after
            // the prefix matches 123. With 10 and 4, the number is characters 11 to 14. The firm
            // number appears twice: once for the header, once for the details. The outer join on
            // branch keeps lines whose header branch has no master row.
            string vCommandText = string.Format(@"select 
TBLCDSLJOURNAL.cjournalvoucher,
djournaldate, 
TBLCDSLJOURNAL.cbranchcode,
TBLCDSLJOURNALDET.caccountcode, 
njournaldebit,
njournalcredit,
cjournaldebitcredit,
cjournaldescription,
njournalorder,
caccountname, 
TBLCDSLGENERALACCT.cgroupcode,
TBLCDSLJOURNAL.nentrycode,
TBLCDSLJOURNAL.cjournalvoucher,
TBLCDSLBRMAST.cbranchname,
TBLCDSLJOURNAL.cALLOWINVNo  ,
TBLCDSLJOURNAL.NINVOICENUMBER ,
TBLCDSLGENERALACCT.cdpaccount
--TBLCDSLLOCKDETAILS.djvdate

from TBLCDSLJOURNAL, TBLCDSLJOURNALDET, TBLCDSLGENERALACCT, TBLCDSLBRMAST

where TBLCDSLJOURNAL.nfirmnumber = {0} 
and TBLCDSLJOURNALDET.nfirmnumber = {1}
 					
and substr(TBLCDSLJOURNAL.cjournalvoucher, 1, {2}) = substr(:pjournalvoucher, 1, {2})	
and to_number(substr(TBLCDSLJOURNAL.cjournalvoucher, {2}+1, {3})) = to_number(:pvoucherno)	
and TBLCDSLJOURNAL.cjournalvoucher = TBLCDSLJOURNALDET.cjournalvoucher
and TBLCDSLJOURNAL.cfinancialyear = TBLCDSLJOURNALDET.cfinancialyear
and TBLCDSLJOURNAL.nfirmnumber = TBLCDSLJOURNALDET.nfirmnumber
and TBLCDSLJOURNALDET.caccountcode = TBLCDSLGENERALACCT.caccountcode
and TBLCDSLJOURNALDET.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber
and TBLCDSLJOURNAL.nfirmnumber=TBLCDSLBRMAST.nfirmnumber(+)
and TBLCDSLJOURNAL.cbranchcode=TBLCDSLBRMAST.cbranchcode(+)
and TBLCDSLJOURNALDET.cfinancialyear = :pfinancialyear order by njournalorder ", vJournalVoucherSC.NFIRMNUMBER, vJournalVoucherSC.NFIRMNUMBER, vSeriesTagsBrCodeLength, vVoucherLength);

            DbCommand _sqlDbCommand = null;

            try
            {
                _sqlDbCommand = currentDatabase.GetSqlStringCommand(vCommandText);
                // Only the first {2} characters of this value are compared, so any padding beyond
                // that width has no effect.
                currentDatabase.AddInParameter(_sqlDbCommand, "pjournalvoucher", DbType.String, vJournalVoucher);
                // Converted to text; to_number on both sides turns, for example, '7' and '0000007'
                // into the same value.
                currentDatabase.AddInParameter(_sqlDbCommand, "pvoucherno", DbType.String, Convert.ToString(vJournalVoucherSC.NVOUCHERNO));
                currentDatabase.AddInParameter(_sqlDbCommand, "pfinancialyear", DbType.AnsiStringFixedLength, vJournalVoucherSC.CFINANCIALYEAR);
                DALDatabase.ExecuteReader(currentDatabase, _sqlDbCommand, vBorrowReader, true);
            }
            catch (Exception _e)
            {
                DALException.SendException(_e);
            }
            finally
            {
                if (_sqlDbCommand != null)
                {
                    _sqlDbCommand.Dispose();
                }
            }
        }

        /// <summary>
        /// Lists entered vouchers for a firm, series tag and year from sp_getcbjventered, through
        /// its one cursor, cur_out_cbjvmaster.
        /// </summary>
        public void GetJVSeriesSearchFilter(JournalVoucherSC vCashBankReceiptPaymentSC, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_getcbjventered");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vCashBankReceiptPaymentSC.NFIRMNUMBER);
                 currentDatabase.AddInParameter(dbCommand, "icseriestag", DbType.String, vCashBankReceiptPaymentSC.CSERIESTAG);
                currentDatabase.AddInParameter(dbCommand, "icfinancialyear", DbType.String, vCashBankReceiptPaymentSC.CFINANCIALYEAR);

                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_cbjvmaster");

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception _exception)
            {
                DALException.SendException(_exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Saves one voucher through sp_updatejournal and returns the procedure's result text. It
        /// returns string.Empty when an exception was handed to SendException and that call
        /// returned.
        /// </summary>
        public string SaveJournalVoucherDetails(JournalVoucherParam vJournalVoucherParam)
        {
            DbCommand dbCommand = null;
            string vResult = string.Empty;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_updatejournal");

                // SetResult runs on the command before ExecuteNonQuery and GetResult after it,
                // both on this same command.
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vJournalVoucherParam.UACT);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vJournalVoucherParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icfinancialyear ", DbType.String, vJournalVoucherParam.CFINANCIALYEAR);
                // Sent as dd/MM/yyyy text; '/' in a .NET custom pattern becomes the current
                // culture's date separator.
                currentDatabase.AddInParameter(dbCommand, "idledgerdate", DbType.String, vJournalVoucherParam.DLEDGERDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "cjournalvoucher", DbType.String, vJournalVoucherParam.CJOURNALVOUCHER);
                currentDatabase.AddInParameter(dbCommand, "icbranchcode", DbType.String, vJournalVoucherParam.CBRANCHCODE);
                // The value is the constant 'Y', whatever the JournalVoucherParam holds.
                currentDatabase.AddInParameter(dbCommand, "icALLOWINVNo", DbType.String, "Y");               
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vJournalVoucherParam.FILENAME);               


                currentDatabase.ExecuteNonQuery(dbCommand);

                vResult = DALDatabase.GetResult(currentDatabase, dbCommand);

            }
            catch (Exception _exception)
            {
                DALException.SendException(_exception);
            }
            finally
            {
                // The command is disposed even after a failure, unless GetStoredProcCommand threw
                // and it is still null.
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return vResult;
        }         
    }
}
