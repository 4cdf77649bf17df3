/*
 * Loads and saves a firm's profile settings through stored procedures on the inherited
 * currentDatabase. GetProfileSettings binds the firm number and streams one output cursor into the
 * caller's BorrowReader, returning nothing itself. SaveProfileSettings sends the firm number and
 * action code along with four fields from ProfileSettingsSC. These are the user id, download
 * directory, and the master and report sorting numbers. It returns the outcome string from
 * DALDatabase.GetResult. Exceptions from both methods go to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Authentication;

namespace DAL.Admin
{
    public sealed class ProfileSettingsDAL : DALBase
    {
        #region Constructors
        public ProfileSettingsDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region Methods
        public void GetProfileSettings(int vFirmNumber, BorrowReader vBorrowReader)
        {
            using (DbCommand dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getprofiledetails"))
            {
                try
                {
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                    // The cursor must be registered before ExecuteReader, which reads its rows
                    // into the BorrowReader.
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");
                    DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
                }
                catch (Exception ex)
                {
                    DALException.SendException(ex);
                }
            }

        }

        public string SaveProfileSettings(ProfileSettingsSC vProfileSettings, int vINFIRMNUMBER, string vICUACT)
        {
            string vResult = string.Empty;
            using (DbCommand dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_profile"))
            {
                try
                {
                    // Paired with GetResult after ExecuteNonQuery; the returned string comes from
                    // that call.
                    DALDatabase.SetResult(currentDatabase, dbCommand);
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vINFIRMNUMBER);
                    currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vICUACT);
                    // Each model field maps to one procedure parameter. The two sorting values are
                    // passed as integers and the other fields as strings, with no checks in this
                    // method.
                    currentDatabase.AddInParameter(dbCommand, "icuserid", DbType.String, vProfileSettings.CUSERID);
                    currentDatabase.AddInParameter(dbCommand, "icdownloaddirectory", DbType.String, vProfileSettings.CDOWNLOADDIRECTORY);
                    currentDatabase.AddInParameter(dbCommand, "inmastersorting", DbType.Int32, vProfileSettings.NMASTERSORTING);
                    currentDatabase.AddInParameter(dbCommand, "inreportsorting", DbType.Int32, vProfileSettings.NREPORTSORTING);
                    currentDatabase.ExecuteNonQuery(dbCommand);
                    vResult = DALDatabase.GetResult(currentDatabase, dbCommand);
                }
                catch (Exception ex)
                {
                    DALException.SendException(ex);
                }
                // Empty string if an exception was caught and SendException returned.
                return vResult;
            }
        }
            #endregion
        }
}
