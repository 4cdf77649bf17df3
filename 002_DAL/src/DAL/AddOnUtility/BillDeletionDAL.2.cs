/*
 * Checks whether bills can be deleted and deletes generated bills, using two stored procedures.
 * BillDeleteDatecheck hands three result cursors to the caller's BorrowReader and returns the
 * status and check text. SaveBillDelete runs the delete and returns its status text. Both methods
 * take the financial year from the logged-in user rather than from their arguments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.Authentication;

namespace DAL.AddOnUtility
{
    public sealed class BillDeletionDAL : DALBase
    {
        public BillDeletionDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// On success the list holds two entries in this order: the status from GetResult, then the
        /// value of the ocbsdachk output parameter.
        /// </summary>
        public List<string> BillDeleteDatecheck(Int32 vInFirmNumber, string vBsda, BorrowReader vBorrowReader)
        {
            List<string> lParams = new List<string>();
            DbCommand lDbCommand = null;

            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_billGenCheck.sp_BillDeleDatecheck");
                DALDatabase.SetResult(currentDatabase, lDbCommand);
                // This output parameter holds up to 100 characters and is read back by name after
                // execution.
                currentDatabase.AddOutParameter(lDbCommand, "ocbsdachk", DbType.AnsiString, 100);
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vInFirmNumber);
                currentDatabase.AddInParameter(lDbCommand, "icBsda", DbType.String, vBsda);
                currentDatabase.AddInParameter(lDbCommand, "icFinancialyear", DbType.String, CurrUserObj.CFINANCIALYEAR);

                // Three ref cursors are bound. Their rows go to the caller through the
                // vBorrowReader handed to ExecuteReader.
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_BillData");
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_Billparameter");
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_BillLock");

                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader);
                // Both values are read only after ExecuteReader has run the procedure, because the
                // output parameters are filled by that call.
                lParams.Add(DALDatabase.GetResult(currentDatabase, lDbCommand));
                lParams.Add(DALDatabase.GetValue(currentDatabase, lDbCommand, "ocbsdachk"));
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (lDbCommand != null)
                {
                    lDbCommand.Dispose();
                }
            } 
            return lParams;
        }

        /// <summary>
        /// Deletes bills for the CUCACT value and file name in vBillDeletionParamSC. The file
        /// directory is always sent as a single space.
        /// </summary>
        public string SaveBillDelete(BillDeletionParamSC vBillDeletionParamSC)
        {
            string vResult = string.Empty;
            DbCommand lDbCommand = null;

            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_billgennewSLBO.sp_allbilldelete");
                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "icuact", DbType.String, vBillDeletionParamSC.CUCACT);
                currentDatabase.AddInParameter(lDbCommand, "icfilename", DbType.String, vBillDeletionParamSC.CFILENAME);
                currentDatabase.AddInParameter(lDbCommand, "icfiledirectory", DbType.String, " ");
                currentDatabase.AddInParameter(lDbCommand, " icfinanceyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
               
                currentDatabase.ExecuteNonQuery(lDbCommand);
                // The status is read after ExecuteNonQuery, through the result parameter
                // registered by SetResult.
                vResult = DALDatabase.GetResult(currentDatabase, lDbCommand);
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (lDbCommand != null)
                {
                    lDbCommand.Dispose();
                }
            }
            return vResult;
        }
    }
}
