/*
 * Lists journal-voucher or cash/bank entries from bulk imports and deletes a range of them for a
 * firm. GetDeleteBulkImport sends the matching rows to the caller's BorrowReader.
 * SaveDeleteBulkImport and SaveCashBankDelete each run a delete procedure over the voucher range
 * CVCRFROM to CVCRTO of one financial year and return its status text. The two save methods differ
 * only in the procedure name and bind the same parameters in the same order.
 */
using System;
using System.Data;
using System.Data.Common;
using DAL;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;

namespace DAL.AddOnUtility
{
    public sealed class BulkJVDeleteDAL : DALBase
    {
        public BulkJVDeleteDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Filters by firm, COPTION, financial year and the voucher range. No status parameter is
        /// registered, so nothing is read back after execution.
        /// </summary>
        public void GetDeleteBulkImport(BulkJVDeleteParam vBulkJVDeleteParam, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getdelbulkimport");
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vBulkJVDeleteParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "icoption", DbType.String, vBulkJVDeleteParam.COPTION);
                currentDatabase.AddInParameter(lDbCommand, "icfinyear", DbType.String, vBulkJVDeleteParam.CFINYEAR);
                currentDatabase.AddInParameter(lDbCommand, "icvcrfrom", DbType.String, vBulkJVDeleteParam.CVCRFROM);
                currentDatabase.AddInParameter(lDbCommand, "icvcrto", DbType.String, vBulkJVDeleteParam.CVCRTO);
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_cashbankjvrecs");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader, true);
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Deletes journal vouchers from CVCRFROM to CVCRTO in CFINYEAR. vIUACT is bound as an ANSI
        /// string, unlike the other text values.
        /// </summary>
        public string SaveDeleteBulkImport(BulkJVDeleteParam vBulkJVDeleteParam, string vIUACT)
        {
            string vResult = string.Empty;
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_bulkjvdelete");
                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vBulkJVDeleteParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "iuact", DbType.AnsiString, vIUACT);
                // The range ends come from CVCRFROM and CVCRTO, the same fields
                // GetDeleteBulkImport filters on when it lists the rows.
                currentDatabase.AddInParameter(lDbCommand, "icstartjvno", DbType.String, vBulkJVDeleteParam.CVCRFROM);
                currentDatabase.AddInParameter(lDbCommand, "icendjvno", DbType.String, vBulkJVDeleteParam.CVCRTO);
                currentDatabase.AddInParameter(lDbCommand, "icfinancialyear", DbType.String, vBulkJVDeleteParam.CFINYEAR);
                currentDatabase.ExecuteNonQuery(lDbCommand);
                // The status is read only after ExecuteNonQuery has run, so it reflects this
                // delete.
                vResult = DALDatabase.GetResult(currentDatabase, lDbCommand);
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
            return vResult;
        }

        /// <summary>
        /// Follows the same flow as SaveDeleteBulkImport but runs dpcdsl.sp_bulkcbdelete over the
        /// cash/bank range.
        /// </summary>
        public string SaveCashBankDelete(BulkJVDeleteParam vBulkJVDeleteParam, string vIUACT)
        {
            string vResult = string.Empty;
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_bulkcbdelete");
                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vBulkJVDeleteParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "iuact", DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(lDbCommand, "icstartjvno", DbType.String, vBulkJVDeleteParam.CVCRFROM);
                currentDatabase.AddInParameter(lDbCommand, "icendjvno", DbType.String, vBulkJVDeleteParam.CVCRTO);
                currentDatabase.AddInParameter(lDbCommand, "icfinancialyear", DbType.String, vBulkJVDeleteParam.CFINYEAR);
                currentDatabase.ExecuteNonQuery(lDbCommand);
                vResult = DALDatabase.GetResult(currentDatabase, lDbCommand);
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
            return vResult;
        }



    }
}
