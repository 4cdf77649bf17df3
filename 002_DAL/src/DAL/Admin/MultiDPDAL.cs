/*
 * Reads and saves multi-depository settings. GetMultiDPSettings binds the firm number, registers
 * an output parameter and one cursor, and hands the command with the caller's BorrowReader to
 * DALDatabase.ExecuteReader. SaveMultiDPSettings sends an import file name to the company-setting
 * procedure and returns the text read by DALDatabase.GetResult. Exceptions from either method go
 * to DALException.SendException, and the command is disposed in finally.
 */
using System;
using System.Data.Common;
using System.Data;
using Model.Admin;

namespace DAL.Admin
{
    public sealed class MultiDPDAL : DALBase
    {
        public MultiDPDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetMultiDPSettings(int vFirmNumber,  BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_multipledpsettings");
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddOutParameter(lDbCommand, "ocuserid", DbType.String, 100);
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_first_table");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                lDbCommand?.Dispose();
            }
        }

        public string SaveMultiDPSettings(MultiDPSettingsSC vMultiDPSC)
        {
            string lOutResult = string.Empty;
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_setcompany");
                DALDatabase.SetResult(currentDatabase, lDbCommand);

                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, 0);
                // The action is bound under the name icuact here, not iuact as in most other save
                // methods.
                currentDatabase.AddInParameter(lDbCommand, "icuact", DbType.String, "I");
                currentDatabase.AddInParameter(lDbCommand, "icfilename", DbType.String, vMultiDPSC.ICIMPORTFILENAME);
                currentDatabase.AddInParameter(lDbCommand, "icfiledir", DbType.String, "");

                currentDatabase.ExecuteNonQuery(lDbCommand);
                lOutResult = DALDatabase.GetResult(currentDatabase, lDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                lDbCommand?.Dispose();
            }

            return lOutResult;
        }
    }


}
