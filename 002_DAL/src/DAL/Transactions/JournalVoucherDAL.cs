/*
 * Loads and saves journal vouchers for a firm and financial year. GetJournalVoucherDetails and
 * GetJVSeriesSearchFilter call stored procedures that return cursors for a series tag.
 * GetJournalVoucherData, GetLedgerData and GetJournalVoucherOtherDetails run plain SQL joined to
 * tblbrmast for the branch name. In that SQL the firm number is formatted into the text, and the
 * other filters are bound as named parameters. Every read hands its rows to the caller's
 * BorrowReader, and SaveJournalVoucherDetails sends the voucher header to sp_updatejournal and
 * returns the procedure's result text.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.DB.Class;

using Model.Transactions;
using Model.Authentication;



namespace DAL.Transactions
{
    public sealed class JournalVoucherDAL : DALBase
    {
        public JournalVoucherDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Although the parameter is named vCashBankReceiptPaymentSC, it is a JournalVoucherSC. Its
        /// firm number, series tag and financial year select the rows of the three cursors.
        /// </summary>
        public void GetJournalVoucherDetails(JournalVoucherSC vCashBankReceiptPaymentSC, BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_cashbankjournal.Sp_getjournalmasters");
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int64, vCashBankReceiptPaymentSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "Cseriestag", DbType.String, vCashBankReceiptPaymentSC.CSERIESTAG);
                currentDatabase.AddInParameter(dbCmd, "Icfinancialyear", DbType.String, vCashBankReceiptPaymentSC.CFINANCIALYEAR);
                DALDatabase.AddCursor(currentDatabase, dbCmd, "Cur_out_cbseries");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "Cur_out_narration");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "CUR_OUT_JVLOCKDATE");
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
        }


        /// <summary>
        /// Reads the series row for a firm, series tag, series code and financial year together
        /// with its branch name. The join to tblbrmast is an inner join, so a series whose branch
        /// has no branch-master row is not returned.
        /// </summary>
        public void GetJournalVoucherData(JournalVoucherSC vJournalVoucherSC, BorrowReader vBorrowReader)
        {
            // The firm number is written into the text as {0}. rtrim applies only to the stored
            // tag and code: a bound "AB" matches a stored "AB  ", but a bound "AB " matches
            // nothing.
            string sqlStatement = string.Format("select"
                                              + "\r\ncseriesmonth,"
                                              + "\r\ncseriestype,"
                                              + "\r\ndseriesdate,"
                                              + "\r\nnlastseriesno,"
                                              + "\r\ntblseries.cbranchcode,"
                                              + "\r\ncbranchname "
                                              + "\r\nfrom tblseries,tblbrmast \r\nwhere tblseries.nfirmnumber = {0}"
                                              + " \r\nand tblseries.nfirmnumber = tblbrmast.nfirmnumber"
                                              + "\r\nand tblseries.cbranchcode = tblbrmast.cbranchcode"
                                              + "\r\nand rtrim(tblseries.cseriestag) = :cseriestag \t"
                                              + "\r\nand rtrim(tblseries.cseriescode) = :cseriescode \t"
                                              + "\r\nand tblseries.cfinancialyear = :cfinancialyear",
                                              vJournalVoucherSC.NFIRMNUMBER);
            DbCommand dbCmd = null;
            try
            {
                dbCmd = currentDatabase.GetSqlStringCommand(sqlStatement);
                currentDatabase.AddInParameter(dbCmd, "cseriestag", DbType.String, vJournalVoucherSC.CSERIESTAG);
                // The series code filter takes its value from CBCODE.
                currentDatabase.AddInParameter(dbCmd, "cseriescode", DbType.String, vJournalVoucherSC.CBCODE);
                currentDatabase.AddInParameter(dbCmd, "cfinancialyear", DbType.String, vJournalVoucherSC.CFINANCIALYEAR);

                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the account name, group, branch, cdpaccount and branch name for one account of a
        /// firm. The value passed in vBranchCode is bound to :caccountcode and compared with
        /// tblgeneralacct.caccountcode. An account whose branch has no tblbrmast row is not
        /// returned, because that join is an inner join.
        /// </summary>
        public void GetLedgerData(int vFirmnumber, string vBranchCode, BorrowReader vBorrowReader)
        {
            string sqlStatement = string.Format(@"select 
                                        tblgeneralacct.caccountname, 
                                        tblgeneralacct.cgroupcode, 
                                        tblgeneralacct.cbranchcode,
                                        tblgeneralacct.cdpaccount,
                                        tblbrmast.cbranchname
                                        from tblgeneralacct,tblbrmast
                                        where tblgeneralacct.nfirmnumber = {0}                             
                                           and tblgeneralacct.caccountcode = :caccountcode                                
                                           and tblgeneralacct.nfirmnumber = tblbrmast.nfirmnumber
                                           and tblgeneralacct.cbranchcode = tblbrmast.cbranchcode", vFirmnumber);

            DbCommand dbCmd = null;
            try
            {
                dbCmd = currentDatabase.GetSqlStringCommand(sqlStatement);
                currentDatabase.AddInParameter(dbCmd, "caccountcode", DbType.String, vBranchCode);

                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
        }

        /// <summary>
        /// Loads every line of one journal voucher: the header from tbljournal, its lines from
        /// tbljournaldet, account names and groups from tblgeneralacct, and the branch name from
        /// tblbrmast. The voucher is matched by a text prefix plus a numeric part rather than by
        /// exact text. CBCODE must not be null: its Length is read before the try block, so a null
        /// throws without passing through DALException.
        /// </summary>
        public void GetJournalVoucherOtherDetails(JournalVoucherSC vJournalVoucherSC, BorrowReader vBorrowReader)
        {
            string vNewCBNumber = string.Empty;
            int length = 0;
            int startindex = 0;

            // A code of five characters or fewer gives a 7-character prefix and a 7-character
            // number part; a longer code gives a 10-character prefix and a 4-character number
            // part. In both cases the number part ends at character 14. For example, tag "J" and
            // code "AB" give "JAB    ". The query then compares characters 1–7 of each stored
            // voucher with it and reads characters 8–14 as the number.
            if (vJournalVoucherSC.CBCODE.Length <= 5)
            {
                // Trim removes leading and trailing spaces of the joined text before padding.
                // PadRight never shortens a longer value, and the query compares only the first
                // {2} characters in any case.
                vNewCBNumber = (vJournalVoucherSC.CSERIESTAG + vJournalVoucherSC.CBCODE).Trim().PadRight(7, ' ');
                length = 7;
                startindex = 7;
            }
            else
            {
                vNewCBNumber = (vJournalVoucherSC.CSERIESTAG + vJournalVoucherSC.CBCODE).Trim().PadRight(10, ' ');
                length = 10;
                startindex = 4;
            }

            // {2} is the prefix length and {3} is the count of characters read after it. to_number
            // on both sides makes the match numeric, so a stored number part "0000012" equals a
            // voucher number of 12. The (+) branch join still returns a journal with no tblbrmast
            // row, with a null branch name. The account join is inner, so lines whose account is
            // missing from tblgeneralacct are dropped.
            string sqlStatement = string.Format(@"select 
tbljournal.cjournalvoucher,
djournaldate, 
tbljournal.cbranchcode,
tbljournaldet.caccountcode, 
njournaldebit,
njournalcredit,
cjournaldebitcredit,
cjournaldescription,
njournalorder,
caccountname, 
tblgeneralacct.cgroupcode,
tbljournal.nentrycode,
tbljournal.cjournalvoucher,
tblbrmast.cbranchname,
tbljournal.cALLOWINVNo  ,
tbljournal.NINVOICENUMBER ,
tblgeneralacct.cdpaccount
--tbllockdetails.djvdate

from tbljournal, tbljournaldet, tblgeneralacct, tblbrmast

where tbljournal.nfirmnumber = {0} 
and tbljournaldet.nfirmnumber = {1}
	 		 	
and substr(tbljournal.cjournalvoucher, 1, {2}) = substr(:cjournalvoucher, 1, {2})	
and to_number(substr(tbljournal.cjournalvoucher, {2}+1, {3})) = to_number(:cvoucherno)	
and tbljournal.cjournalvoucher = tbljournaldet.cjournalvoucher
and tbljournal.cfinancialyear = tbljournaldet.cfinancialyear
and tbljournal.nfirmnumber = tbljournaldet.nfirmnumber
and tbljournaldet.caccountcode = tblgeneralacct.caccountcode
and tbljournaldet.nfirmnumber = tblgeneralacct.nfirmnumber
and tbljournal.nfirmnumber=tblbrmast.nfirmnumber(+)
and tbljournal.cbranchcode=tblbrmast.cbranchcode(+)
and tbljournaldet.cfinancialyear = :cfinancialyear",
vJournalVoucherSC.NFIRMNUMBER,
vJournalVoucherSC.NFIRMNUMBER,
length,
startindex);

            DbCommand dbCmd = null;
            try
            {
                dbCmd = currentDatabase.GetSqlStringCommand(sqlStatement);
                currentDatabase.AddInParameter(dbCmd, "cjournalvoucher", DbType.String, vNewCBNumber);
                // The voucher number is bound as text, and the query's to_number converts it for
                // the numeric compare.
                currentDatabase.AddInParameter(dbCmd, "cvoucherno", DbType.String, Convert.ToString(vJournalVoucherSC.NVOUCHERNO));
                currentDatabase.AddInParameter(dbCmd, "cfinancialyear", DbType.String, vJournalVoucherSC.CFINANCIALYEAR);
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the single cursor cur_out_cbjvmaster from sp_getcbjventered for the firm, series
        /// tag and financial year.
        /// </summary>
        public void GetJVSeriesSearchFilter(JournalVoucherSC vCashBankReceiptPaymentSC, BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_getcbjventered");
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int64, vCashBankReceiptPaymentSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icseriestag", DbType.String, vCashBankReceiptPaymentSC.CSERIESTAG);
                currentDatabase.AddInParameter(dbCmd, "icfinancialyear", DbType.String, vCashBankReceiptPaymentSC.CFINANCIALYEAR);
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_cbjvmaster");
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
        }

        /// <summary>
        /// Sends only the voucher header to sp_updatejournal: action, firm, year, ledger date as
        /// dd/MM/yyyy text, voucher, branch, cALLOWINVNo and file name. No line amounts are passed
        /// here. Returns the result text, or an empty string if the call fails before GetResult
        /// runs.
        /// </summary>
        public string SaveJournalVoucherDetails(JournalVoucherParam vJournalVoucherParam)
        {
            DbCommand dbCmd = null;
            string result = string.Empty;

            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_updatejournal");
                DALDatabase.SetResult(currentDatabase, dbCmd);

                currentDatabase.AddInParameter(dbCmd, "icuact", DbType.String, vJournalVoucherParam.UACT);
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vJournalVoucherParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icfinancialyear ", DbType.String, vJournalVoucherParam.CFINANCIALYEAR);
                currentDatabase.AddInParameter(dbCmd, "idledgerdate", DbType.String, vJournalVoucherParam.DLEDGERDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "cjournalvoucher", DbType.String, vJournalVoucherParam.CJOURNALVOUCHER);
                currentDatabase.AddInParameter(dbCmd, "icbranchcode", DbType.String, vJournalVoucherParam.CBRANCHCODE);
                currentDatabase.AddInParameter(dbCmd, "icALLOWINVNo", DbType.String, vJournalVoucherParam.cALLOWINVNo);

                currentDatabase.AddInParameter(dbCmd, "icfilename", DbType.String, vJournalVoucherParam.FILENAME);

                currentDatabase.ExecuteNonQuery(dbCmd);
                result = DALDatabase.GetResult(currentDatabase, dbCmd);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
            return result;
        }
    }
}
