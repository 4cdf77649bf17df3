/*
 * Reads and saves journal vouchers for one firm, series tag and financial year through Enterprise
 * Library commands built on currentDatabase. Read methods either call a procedure in
 * dpcdsl.pk_cashbankjournal or run SQL text with bind variables. They pass the command and the
 * caller's BorrowReader to DALDatabase.ExecuteReader, so results reach the caller through that
 * reader rather than a return value. SaveJournalVoucherDetails runs sp_updatejournal with
 * ExecuteNonQuery and returns the string that DALDatabase.GetResult reads back. No call order is
 * needed between methods: each one creates, runs and disposes its own command, and passes caught
 * exceptions to DALException.SendException.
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
   /// currentDatabase, which this class does not declare itself.
   /// </summary>
   public  sealed    class JournalVoucherDAL : DALBase
    {

        public JournalVoucherDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Calls Sp_getjournalmasters with firm, series tag and financial year, and adds three
        /// output cursors in this order: Cur_out_cbseries, Cur_out_narration and
        /// CUR_OUT_JVLOCKDATE. It returns nothing itself; whatever is read lands in vBorrowReader.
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


                // Cursors are added after the inputs and before ExecuteReader; a cursor added
                // after execution would not be part of the call.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_cbseries");


                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_narration");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "CUR_OUT_JVLOCKDATE");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);

            }
            catch (Exception _exception)
            {
                // If SendException returns instead of throwing, the method ends normally, and the
                // caller cannot tell from the call itself that the read failed.
                DALException.SendException(_exception);
            }
            finally
            {
                // Runs on success and on failure alike; dbCommand is still null only when
                // GetStoredProcCommand itself threw.
                if (dbCommand != null)
                {
                    dbCommand.Dispose();

                }
            }
        }

        /// <summary>
        /// Fetches the series rows for one firm, series tag, series code and financial year, each
        /// joined to its branch in TBLCDSLBRMAST by firm and branch code. The join is inner, so a
        /// series row with no branch master row is left out.
        /// </summary>
        public void GetJournalVoucherData(JournalVoucherSC vJournalVoucherSC, BorrowReader vBorrowReader)
        {
            // The firm number is formatted into the text as {0}, while tag, code and year are bind
            // variables. rtrim on the stored tag and code removes trailing blanks from the column
            // side before comparing.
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
                // CBCODE is compared with cseriescode, not with a branch column.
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
/// Returns the name, group, branch, dp account and branch name for one account of a firm. The inner
/// join to TBLCDSLBRMAST drops any account whose branch has no master row.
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
                // The vBranchCode argument is bound to :paccountcode and compared with
                // caccountcode, so the value passed here must be an account code.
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
        /// Fetches the header and detail lines of one journal voucher, with each line's account and
        /// the header's branch name. The voucher is found by a prefix built from the series tag and
        /// branch code, plus a numeric voucher number.
        /// </summary>
        public void GetJournalVoucherOtherDetails(JournalVoucherSC vJournalVoucherSC, BorrowReader vBorrowReader)
        {

            string vJournalVoucher = string.Empty;
            int vSeriesTagsBrCodeLength = 0;
            int vVoucherLength = 0;
            // CBCODE decides the voucher layout: 5 characters or fewer gives a 7-character prefix
            // and a 7-character number; anything longer gives a 10-character prefix and a
            // 4-character number. A null CBCODE throws here, before the try block, so DALException
            // never sees it.
            if (vJournalVoucherSC.CBCODE.Length <= 5)
            {
                // Example: tag 'JV' and code 'B01' give 'JVB01', padded to 'JVB01  '. PadRight
                // never shortens a string, so a longer combination stays long and the query's
                // substr keeps only its first 7 characters.
                vJournalVoucher = (vJournalVoucherSC.CSERIESTAG + vJournalVoucherSC.CBCODE).Trim().PadRight(7, ' ');
                vSeriesTagsBrCodeLength = 7;
                vVoucherLength = 7;
            }
            else
            {
                // Example: tag 'JV' and code 'BR0001' give 'JVBR0001', padded to 'JVBR0001  '. The
                // number is then read from characters 11 to 14 of the stored voucher.
                vJournalVoucher = (vJournalVoucherSC.CSERIESTAG + vJournalVoucherSC.CBCODE).Trim().PadRight(10, ' ');
                vSeriesTagsBrCodeLength = 10;
                vVoucherLength = 4;
            }

            // {2} and {3} set the prefix and number widths. With 7 and 7, a stored voucher matches
            // when its characters 1 to 7 equal the prefix and to_number of characters 8 to 14
            // equals the voucher number, so '0000042' matches 42. The (+) marks make the branch
            // master join outer: a header with no branch row still returns lines, with a null
            // cbranchname. There is no ORDER BY, so line order is not fixed.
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
TBLCDSLGENERALACCT.cdpaccount,
DINVOICEDATE,CINVOICENUMBER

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
and TBLCDSLJOURNALDET.cfinancialyear = :pfinancialyear", vJournalVoucherSC.NFIRMNUMBER, vJournalVoucherSC.NFIRMNUMBER, vSeriesTagsBrCodeLength, vVoucherLength);

            DbCommand _sqlDbCommand = null;

            try
            {
                _sqlDbCommand = currentDatabase.GetSqlStringCommand(vCommandText);
                currentDatabase.AddInParameter(_sqlDbCommand, "pjournalvoucher", DbType.String, vJournalVoucher);
                // The voucher number goes in as text; because to_number is applied to both sides,
                // leading zeros make no difference.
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
        /// Runs sp_getcbjventered for a firm, series tag and financial year, and delivers its
        /// single cursor, cur_out_cbjvmaster, through vBorrowReader.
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
        /// Saves one journal voucher by calling sp_updatejournal with the action code, firm, year,
        /// ledger date, voucher, branch, cALLOWINVNo and file name. It returns the procedure's
        /// result text.
        /// </summary>
        public string SaveJournalVoucherDetails(JournalVoucherParam vJournalVoucherParam)
        {
            DbCommand dbCommand = null;
            string vResult = string.Empty;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_updatejournal");

                // SetResult is applied to the command before execution, and GetResult reads from
                // the same command after ExecuteNonQuery, so the two calls must stay on either
                // side of it.
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vJournalVoucherParam.UACT);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vJournalVoucherParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icfinancialyear ", DbType.String, vJournalVoucherParam.CFINANCIALYEAR);
                // The date travels as text in dd/MM/yyyy form. The '/' in a .NET custom format is
                // the current culture's date separator, so the text follows the thread culture.
                currentDatabase.AddInParameter(dbCommand, "idledgerdate", DbType.String, vJournalVoucherParam.DLEDGERDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "cjournalvoucher", DbType.String, vJournalVoucherParam.CJOURNALVOUCHER);
                currentDatabase.AddInParameter(dbCommand, "icbranchcode", DbType.String, vJournalVoucherParam.CBRANCHCODE);
                currentDatabase.AddInParameter(dbCommand, "icALLOWINVNo", DbType.String, vJournalVoucherParam.cALLOWINVNo);               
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
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            // This is string.Empty when a step in the try threw and SendException returned.
            return vResult;
        }         
    }
}
