/*
 * Reads and imports branch profiles through stored procedures on the inherited currentDatabase.
 * GetBranchProfile sends the firm number, financial year and operator name. It registers two
 * output cursors, a first table and a branch profile, before ExecuteReader fills the caller's
 * BorrowReader. SaveBranchProfile passes the firm number and an import file name to the
 * new-branch-profile procedure. It returns the outcome string from DALDatabase.GetResult.
 * Exceptions in both methods go to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Authentication;

namespace DAL.Admin
{
    public sealed class SetBranchProfileDAL : DALBase
    {
        #region Constructors
        public SetBranchProfileDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region Methods
        public void GetBranchProfile(int vFirmNumber, string vFinancialYear, string vOperatorCode, BorrowReader BorrowReader)
        {
            using (DbCommand dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_BranchProfile"))
            {
                try
                {
                    // These parameter names are used exactly as written, ionfirmnumber and
                    // icOperatorName, which differ in form from the infirmnumber used by the other
                    // procedures.
                    currentDatabase.AddInParameter(dbCommand, "ionfirmnumber", DbType.Int32, vFirmNumber);
                    currentDatabase.AddInParameter(dbCommand, "icfinancialyear", DbType.String, vFinancialYear);
                    currentDatabase.AddInParameter(dbCommand, "icOperatorName", DbType.String, vOperatorCode);
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");
                    // The two cursors are registered in this order, so the first table comes
                    // before the branch profile among the command's parameters.
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_branchprofile");

                    DALDatabase.ExecuteReader(currentDatabase, dbCommand, BorrowReader, true);
                }
                catch (Exception ex)
                {
                    DALException.SendException(ex);
                }
            }

        }

        public string SaveBranchProfile(int vFirmnumber, string vFileName)
        {
            string vResult = string.Empty;
            using (DbCommand dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_branchprofile.sp_newbranchprofile"))
            {
                try
                {
                // Paired with GetResult after execution; the returned string comes from that call.
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vFileName);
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
