/*
 * Saves voucher series definitions and loads the lookup lists for them, both through dpcdsl stored
 * procedures on the current database. SaveVoucherDetails sends one series with an action code and
 * financial year and returns the procedure's result text. GetVoucherDetails fills five cursors
 * (branch codes, series tags, series types, monthly values and series records) into the caller's
 * BorrowReader and lets its exceptions reach the caller.
 */
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;

namespace DAL.Masters
{
    public sealed class VoucherMasterDAL : DALBase
    {
        public VoucherMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
            
        }
        /// <summary>
        /// Returns the GetResult text. It stays empty if the exception path is taken and
        /// SendException returns.
        /// </summary>
        public string SaveVoucherDetails(VoucherMasterSC vVoucherMasterSC, string vIUACT, string vFinancialYear)
        {
            DbCommand cmd = null;
            string strRetMessage = string.Empty;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_voucherseries");

                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int16, vVoucherMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icuact", DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(cmd, "icseriescode", DbType.AnsiString, vVoucherMasterSC.CSERIESCODE);
                currentDatabase.AddInParameter(cmd, "icseriesdescription", DbType.AnsiString, vVoucherMasterSC.CSERIESDESCRIPTION);
                currentDatabase.AddInParameter(cmd, "icseriestag", DbType.AnsiString, vVoucherMasterSC.CSERIESTAG);
                currentDatabase.AddInParameter(cmd, "icseriesmonth", DbType.AnsiString, vVoucherMasterSC.CSERIESMONTH);
                currentDatabase.AddInParameter(cmd, "icseriestype", DbType.AnsiString, vVoucherMasterSC.CSERIESTYPE);
                // A missing series date is sent as null. A present date is sent as dd/MM/yyyy
                // text: a two-digit day, a two-digit month and a four-digit year.
                currentDatabase.AddInParameter(cmd, "idseriesdate", DbType.String, vVoucherMasterSC.DSERIESDATE.HasValue ? vVoucherMasterSC.DSERIESDATE.Value.ToString("dd/MM/yyyy") : null); ;
                currentDatabase.AddInParameter(cmd, "inlastseriesno", DbType.AnsiString, vVoucherMasterSC.NLASTSERIESNO);
                currentDatabase.AddInParameter(cmd, "icbranchcode", DbType.AnsiString, vVoucherMasterSC.CBRANCHCODE);
                currentDatabase.AddInParameter(cmd, "incorrelate", DbType.AnsiString, vVoucherMasterSC.NCORRELATE);
                currentDatabase.AddInParameter(cmd, "icbankcode", DbType.AnsiString, vVoucherMasterSC.CBANKCODE);
                // The financial year comes from the caller, whereas GetVoucherDetails takes branch
                // login state from the current user.
                currentDatabase.AddInParameter(cmd, "icfinancialyear", DbType.AnsiString, vFinancialYear);
                // COLDSERIESTAG is sent alongside CSERIESTAG, so both the old and the new tag
                // reach the procedure in one call.
                currentDatabase.AddInParameter(cmd, "ioldcseriestag", DbType.AnsiString, vVoucherMasterSC.COLDSERIESTAG);
                currentDatabase.ExecuteNonQuery(cmd);
                strRetMessage = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (System.Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return strRetMessage;
        }
        /// <summary>
        /// There is no catch here, so exceptions from building or running the command reach the
        /// caller, while the finally block still disposes the command.
        /// </summary>
        public void GetVoucherDetails(int vFirmnumber, string IsMultiDP, string FinancialYear, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getvoucherseries");                
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(cmd, "icmultipledp", DbType.AnsiString, IsMultiDP);
                currentDatabase.AddInParameter(cmd, "icfinancialyear", DbType.AnsiString, FinancialYear);
                // Branch login state is sent as the user's raw string, whereas BSDAHoldingDAL
                // turns it into a boolean.
                currentDatabase.AddInParameter(cmd, "icbranchlogin", DbType.AnsiString, CurrUserObj.IsBranchLogin);
                // All five cursors are registered on one command, so the five lists come from a
                // single procedure call.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_branchcode");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_seriestag");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_seriestype");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_monthly");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_seriesrecord");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }
    }
}
