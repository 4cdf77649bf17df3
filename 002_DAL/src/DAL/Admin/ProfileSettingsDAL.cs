/*
 * Reads and saves user profile settings for a firm. GetProfileSettings runs the profile query with
 * one output cursor and passes the command and the caller's BorrowReader to
 * DALDatabase.ExecuteReader. SaveProfileSettings binds the firm number, action code, user id,
 * download directory and two sorting choices, runs the write procedure and returns the text read
 * by DALDatabase.GetResult. Both methods dispose their command in finally, and any exception goes
 * to DALException.SendException.
 */
using Model.Admin;
using System;
using System.Data;
using System.Data.Common;

namespace DAL.Admin
{
    public sealed class ProfileSettingsDAL : DALBase
    {
        public ProfileSettingsDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetProfileSettings(int vFirmNumber, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getprofiledetails");
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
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

        /// <summary>
        /// Returns an empty string if the catch path is taken; the user id, directory and sorting
        /// values come from the model, while firm number and action code come from the arguments.
        /// </summary>
        public string SaveProfileSettings(ProfileSettingsSC vProfileSettings,int vINFIRMNUMBER,string vICUACT)
        {
            string lOutResult = string.Empty;
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_profile");
                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vINFIRMNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "iuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(lDbCommand, "icuserid", DbType.String, vProfileSettings.CUSERID);
                currentDatabase.AddInParameter(lDbCommand, "icdownloaddirectory", DbType.String, vProfileSettings.CDOWNLOADDIRECTORY);
                currentDatabase.AddInParameter(lDbCommand, "inmastersorting", DbType.Int32, vProfileSettings.NMASTERSORTING);
                currentDatabase.AddInParameter(lDbCommand, "inreportsorting", DbType.Int32, vProfileSettings.NREPORTSORTING);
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
