/*
 * Supports deleting bills in two steps. BillDeleteDatecheck runs a check procedure for a firm,
 * vBsda and the user's financial year, streams its three cursors to the caller, and returns the
 * procedure's result and check flag. SaveBillDelete then runs the delete procedure for a file name
 * and returns its result text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Model.AddOnUtility;

namespace DAL.AddOnUtility
{
    public sealed class BillDeletionDAL : DALBase
    {
        #region "Constructor"
        public BillDeletionDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// The returned list holds the procedure result at index 0 and the ocbsdachk output at
        /// index 1; if execution fails before both are added, it can hold fewer items.
        /// </summary>
        public List<string> BillDeleteDatecheck(int vInFirmNumber, string vBsda,DALBase.BorrowReader vBorrowReader)
        {
            List<string> lst = new List<string>();
            DbCommand ldbCmd = null;
            try
            {
                ldbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_billGenCheck.sp_BillDeleDatecheck");
                DALDatabase.SetResult(currentDatabase, ldbCmd);             

                // ocbsdachk is an output string of up to 100 characters, read back by name after
                // execution.
                currentDatabase.AddOutParameter(ldbCmd, "ocbsdachk", DbType.AnsiString, 100);
                currentDatabase.AddInParameter(ldbCmd, "infirmnumber", DbType.Int32, vInFirmNumber);
                currentDatabase.AddInParameter(ldbCmd, "icBsda", DbType.String, vBsda);
                // The financial year is taken from the logged-in user, not from the caller.
                currentDatabase.AddInParameter(ldbCmd, "icFinancialyear", DbType.String, CurrUserObj.CFINANCIALYEAR);

                DALDatabase.AddCursor(currentDatabase, ldbCmd, "cur_out_BillData");
                DALDatabase.AddCursor(currentDatabase, ldbCmd, "cur_out_Billparameter");
                DALDatabase.AddCursor(currentDatabase, ldbCmd, "cur_out_BillLock");

                DALDatabase.ExecuteReader(currentDatabase, ldbCmd, vBorrowReader);
                lst.Add(DALDatabase.GetResult(currentDatabase, ldbCmd));
                lst.Add(DALDatabase.GetValue(currentDatabase, ldbCmd, "ocbsdachk"));
                return lst;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (ldbCmd != null)
                {
                    ldbCmd.Dispose();
                }
            }
            return lst;
        }

        /// <summary>
        /// The action code, file name and the user's financial year go to the delete procedure; the
        /// file directory is always sent as a single space.
        /// </summary>
        public string SaveBillDelete(BillDeletionParamSC vBillDeletionParamSC)
        {
            string Result = string.Empty;
            DbCommand ldbCmd = null;
            try
            {
                ldbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_billgennewSLBO.sp_allbilldelete");
                DALDatabase.SetResult(currentDatabase, ldbCmd); 
                currentDatabase.AddInParameter(ldbCmd, "icuact", DbType.String, vBillDeletionParamSC.CUCACT);
                currentDatabase.AddInParameter(ldbCmd, "icfilename", DbType.String, vBillDeletionParamSC.CFILENAME);                
                currentDatabase.AddInParameter(ldbCmd, "icfiledirectory", DbType.String, " ");
                currentDatabase.AddInParameter(ldbCmd, " icfinanceyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                currentDatabase.ExecuteNonQuery(ldbCmd);
                // Result stays empty when the call fails and control reaches the return.
                Result = DALDatabase.GetResult(currentDatabase, ldbCmd);                
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (ldbCmd != null)
                {
                    ldbCmd.Dispose();
                }
            }
            return Result;
        }
        #endregion
    }   
}
