/*
 * Backs bulk deletion of journal and cash-bank vouchers for a firm and financial year.
 * GetDeleteBulkImport streams the vouchers chosen by option and by a from/to voucher range to the
 * caller's reader so they can be reviewed. SaveDeleteBulkImport or SaveCashBankDelete then deletes
 * a range through one of two stored procedures and returns its result text. All three take firm,
 * year and range from a BulkJVDeleteParam, so the listed and deleted vouchers match only when the
 * same values are passed to both.
 */
using System;
using System.Data;
using System.Data.Common;

namespace DAL.AddOnUtility
{
    public sealed class BulkJVDeleteDAL : DALBase
    {
        #region "Constructor"
        public BulkJVDeleteDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// Option, financial year and the from and to voucher numbers choose which vouchers the
        /// cursor returns. Nothing is returned; rows reach the caller only through vBorrowReader.
        /// </summary>
        public void GetDeleteBulkImport(Model.AddOnUtility.BulkJVDeleteParam vBulkJVDeleteParam,BorrowReader vBorrowReader)
        {
            DbCommand ldbCmd = null;
            try
            {
                ldbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getdelbulkimport");
                currentDatabase.AddInParameter(ldbCmd, "infirmnumber", DbType.Int32, vBulkJVDeleteParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(ldbCmd, "icoption", DbType.String, vBulkJVDeleteParam.COPTION);                
                currentDatabase.AddInParameter(ldbCmd, "icfinyear", DbType.String, vBulkJVDeleteParam.CFINYEAR);
                currentDatabase.AddInParameter(ldbCmd, "icvcrfrom", DbType.String, vBulkJVDeleteParam.CVCRFROM);
                currentDatabase.AddInParameter(ldbCmd, "icvcrto", DbType.String, vBulkJVDeleteParam.CVCRTO);
                DALDatabase.AddCursor(currentDatabase, ldbCmd, "cur_out_cashbankjvrecs");
                DALDatabase.ExecuteReader(currentDatabase, ldbCmd, vBorrowReader,true);
                return;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (ldbCmd != null) ldbCmd.Dispose();
            }
        }

        /// <summary>
        /// Deletes journal vouchers numbered from CVCRFROM to CVCRTO in CFINYEAR for the firm,
        /// passing vIUACT as iuact, and returns the text read by GetResult.
        /// </summary>
        public string SaveDeleteBulkImport(Model.AddOnUtility.BulkJVDeleteParam vBulkJVDeleteParam, string vIUACT)
        {
            string lResult = string.Empty;
            DbCommand ldbCmd = null;
            try
            {
                ldbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_bulkjvdelete");
                DALDatabase.SetResult(currentDatabase, ldbCmd); 
                currentDatabase.AddInParameter(ldbCmd, "infirmnumber", DbType.Int32, vBulkJVDeleteParam.NFIRMNUMBER);
                // vIUACT is bound as AnsiString while the other text values go as String.
                currentDatabase.AddInParameter(ldbCmd, "iuact", DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(ldbCmd, "icstartjvno", DbType.String, vBulkJVDeleteParam.CVCRFROM);
                currentDatabase.AddInParameter(ldbCmd, "icendjvno", DbType.String, vBulkJVDeleteParam.CVCRTO);
                currentDatabase.AddInParameter(ldbCmd, "icfinancialyear", DbType.String, vBulkJVDeleteParam.CFINYEAR);                
                currentDatabase.ExecuteNonQuery(ldbCmd);                
                // GetResult reads the parameter registered by SetResult, so it must follow
                // ExecuteNonQuery.
                lResult = DALDatabase.GetResult(currentDatabase, ldbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (ldbCmd != null) ldbCmd.Dispose();
            }
            return lResult;
        }

        /// <summary>
        /// Takes the same inputs as SaveDeleteBulkImport but deletes the range through the
        /// cash-bank procedure; the parameter names still say jv.
        /// </summary>
        public string SaveCashBankDelete(Model.AddOnUtility.BulkJVDeleteParam vBulkJVDeleteParam, string vIUACT)
        {
            string lResult = string.Empty;
            DbCommand ldbCmd = null;
            try
            {
                ldbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_bulkcbdelete");
                DALDatabase.SetResult(currentDatabase, ldbCmd);
                currentDatabase.AddInParameter(ldbCmd, "infirmnumber", DbType.Int32, vBulkJVDeleteParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(ldbCmd, "iuact", DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(ldbCmd, "icstartjvno", DbType.String, vBulkJVDeleteParam.CVCRFROM);
                currentDatabase.AddInParameter(ldbCmd, "icendjvno", DbType.String, vBulkJVDeleteParam.CVCRTO);
                currentDatabase.AddInParameter(ldbCmd, "icfinancialyear", DbType.String, vBulkJVDeleteParam.CFINYEAR);
                currentDatabase.ExecuteNonQuery(ldbCmd);
                lResult = DALDatabase.GetResult(currentDatabase, ldbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (ldbCmd != null) ldbCmd.Dispose();
            }
            // An empty string is returned if the call fails and control reaches here.
            return lResult;
        }

        #endregion
    }    
}
