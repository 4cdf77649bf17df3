/*
 * Lists CAS import data that can be removed, and removes it by file name for a firm.
 * GetCASFileDeletionDtls sends the rows of the Cur_out_casdata cursor to the caller's
 * BorrowReader. SaveCASFileDeletionDtls runs the remove procedure and returns its status text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.Authentication;

namespace DAL.AddOnUtility
{
    public sealed class CASFileDeletionDAL : DALBase
    {
        public CASFileDeletionDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// The returned list is created empty and nothing here adds to it. The rows reach the
        /// caller only through vBorrowReader.
        /// </summary>
        public List<string> GetCASFileDeletionDtls(int vInFirmNumber, string vOption, BorrowReader vBorrowReader)
        {
            List<string> lParams = new List<string>();
            DbCommand lDbCommand = null;

            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getremovecasdata");
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vInFirmNumber);
                currentDatabase.AddInParameter(lDbCommand, "icoption", DbType.String, vOption);
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "Cur_out_casdata");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader);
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
        /// Removes the data of one imported file. The firm comes from the logged-in user, not from
        /// the parameter object, which supplies only the option and the file name.
        /// </summary>
        public string SaveCASFileDeletionDtls(CASFileDeletionParamSC vCASFileDeletionParamSC)
        {
            string vResult = string.Empty;
            DbCommand lDbCommand = null;

            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_saveremovecasdata");
                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.String, CurrUserObj.NFirmNumber);
                currentDatabase.AddInParameter(lDbCommand, "icoption", DbType.String, vCASFileDeletionParamSC.COPTION);
                currentDatabase.AddInParameter(lDbCommand, "icimportfilename", DbType.String, vCASFileDeletionParamSC.CFILENAME);
                currentDatabase.ExecuteNonQuery(lDbCommand);
                // The status is read after execution through the result parameter registered by
                // SetResult.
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
