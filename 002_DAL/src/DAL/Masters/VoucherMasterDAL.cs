/*
 * Saves and reads voucher series for a firm and financial year. SaveVoucherDetails sends one
 * series with an action code to sp_voucherseries and returns the procedure's result message.
 * GetVoucherDetails streams five output cursors into a reader borrowed from the caller, named for
 * branch codes, series tags, series types, monthly data and series records. Only the save catches
 * exceptions, passing them to DALException.SendException, and both dispose the command in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Masters;
using Model.Authentication;
using DAL;

namespace DAL.Masters
{
    public sealed class VoucherMasterDAL : DALBase
    {
        public VoucherMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// vIUACT and vFinancialYear are sent as icuact and icfinancialyear. The firm number is
        /// typed Int16, so it must fit in -32768 to 32767. The returned message is empty when an
        /// earlier step throws.
        /// </summary>
        public string SaveVoucherDetails(VoucherMasterSC vVoucherMasterSC, string vIUACT, string vFinancialYear)
        {
            DbCommand vDbCmd = null;
            string vMesgStr = string.Empty;
            try
            {
                vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_voucherseries");
                DALDatabase.SetResult(currentDatabase, vDbCmd);
                currentDatabase.AddInParameter(vDbCmd, "infirmnumber", DbType.Int16, vVoucherMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vDbCmd, "icuact", DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(vDbCmd, "icseriescode", DbType.AnsiString, vVoucherMasterSC.CSERIESCODE);
                currentDatabase.AddInParameter(vDbCmd, "icseriesdescription", DbType.AnsiString, vVoucherMasterSC.CSERIESDESCRIPTION);
                currentDatabase.AddInParameter(vDbCmd, "icseriestag", DbType.AnsiString, vVoucherMasterSC.CSERIESTAG);
                currentDatabase.AddInParameter(vDbCmd, "icseriesmonth", DbType.AnsiString, vVoucherMasterSC.CSERIESMONTH);
                currentDatabase.AddInParameter(vDbCmd, "icseriestype", DbType.AnsiString, vVoucherMasterSC.CSERIESTYPE);
                // A null DSERIESDATE is sent as a null parameter. Otherwise the date goes as a
                // day/month/year string with a four-digit year.
                currentDatabase.AddInParameter(vDbCmd, "idseriesdate", DbType.String, vVoucherMasterSC.DSERIESDATE == null ? null : vVoucherMasterSC.DSERIESDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCmd, "inlastseriesno", DbType.AnsiString, vVoucherMasterSC.NLASTSERIESNO);
                currentDatabase.AddInParameter(vDbCmd, "icbranchcode", DbType.AnsiString, vVoucherMasterSC.CBRANCHCODE);
                currentDatabase.AddInParameter(vDbCmd, "incorrelate", DbType.AnsiString, vVoucherMasterSC.NCORRELATE);
                currentDatabase.AddInParameter(vDbCmd, "icbankcode", DbType.AnsiString, vVoucherMasterSC.CBANKCODE);
                currentDatabase.AddInParameter(vDbCmd, "icfinancialyear", DbType.AnsiString, vFinancialYear);
                // The old series tag is sent next to the current CSERIESTAG, so both values reach
                // the procedure in the same call.
                currentDatabase.AddInParameter(vDbCmd, "ioldcseriestag", DbType.AnsiString, vVoucherMasterSC.COLDSERIESTAG);
                currentDatabase.ExecuteNonQuery(vDbCmd);
                vMesgStr = DALDatabase.GetResult(currentDatabase, vDbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCmd != null) vDbCmd.Dispose();
            }
            return vMesgStr;
        }

        /// <summary>
        /// IsMultiDP and FinancialYear pass through unchanged. icbranchlogin is taken from
        /// CurrUserObj rather than from a parameter, so it reflects the user given to the
        /// constructor.
        /// </summary>
        public void GetVoucherDetails(int vFirmnumber, string IsMultiDP, string FinancialYear, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCmd = null;
            try
            {
                vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getvoucherseries");
                currentDatabase.AddInParameter(vDbCmd, "infirmnumber", DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(vDbCmd, "icmultipledp", DbType.AnsiString, IsMultiDP);
                currentDatabase.AddInParameter(vDbCmd, "icfinancialyear", DbType.AnsiString, FinancialYear);
                currentDatabase.AddInParameter(vDbCmd, "icbranchlogin", DbType.AnsiString, CurrUserObj.IsBranchLogin);
                // The five cursors are registered in this order, and code reading vBorrowReader
                // takes them as result sets in the same order.
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cur_out_branchcode");
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cur_out_seriestag");
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cur_out_seriestype");
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cur_out_monthly");
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cur_out_seriesrecord");
                DALDatabase.ExecuteReader(currentDatabase, vDbCmd, vBorrowReader);
            }
            finally
            {
                if (vDbCmd != null) vDbCmd.Dispose();
            }
        }
    }
}
