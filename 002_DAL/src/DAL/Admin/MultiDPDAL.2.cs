/*
 * Reads and saves multiple-DP settings through stored procedures on the inherited currentDatabase.
 * GetMultiDPSettings binds the firm number, registers an ocuserid output parameter and one cursor,
 * then passes the cursor rows to the caller's BorrowReader. SaveMultiDPSettings calls the
 * company-setting procedure with a fixed firm number and a fixed action code. Only the import file
 * name comes from the model. It returns the outcome string from DALDatabase.GetResult, and
 * exceptions go to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Authentication;

namespace DAL.Admin
{
    public sealed class MultiDPDAL : DALBase
    {
        #region Constructors
        public MultiDPDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region Methods
        public void GetMultiDPSettings(int vFirmNumber, BorrowReader vBorrowReader)
        {
            using (DbCommand dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_multipledpsettings"))
            {
                try
                {
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                    currentDatabase.AddOutParameter(dbCommand, "ocuserid", DbType.String, 100);
                    // The cursor is registered last, after both scalar parameters, and is what
                    // ExecuteReader reads into the BorrowReader.
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");
                    DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
                }
                catch (Exception ex)
                {
                    DALException.SendException(ex);
                }
            }

        }

        public string SaveMultiDPSettings(MultiDPSettingsSC vMultiDPSC)
        {
            string vResult = string.Empty;
            using (DbCommand dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_setcompany"))
            {
                try
                {
                    DALDatabase.SetResult(currentDatabase, dbCommand);
                    // Firm number 0 and action "I" are constants, so every call differs only in
                    // ICIMPORTFILENAME.
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, 0);
                    currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, "I");
                    currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vMultiDPSC.ICIMPORTFILENAME);
                    // The directory is always an empty string.
                    currentDatabase.AddInParameter(dbCommand, "icfiledir", DbType.String, "");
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
