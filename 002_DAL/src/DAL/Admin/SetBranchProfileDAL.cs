/*
 * Lists and imports branch profiles. GetBranchProfile binds a firm number, financial year and
 * operator code, registers two output cursors and hands the command to DALDatabase.ExecuteReader
 * with the caller's reader and a true flag. SaveBranchProfile passes a firm number and an import
 * file name to the branch-profile package procedure and returns the result text from
 * DALDatabase.GetResult. Both methods dispose their command in finally and send exceptions to
 * DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Admin;
namespace DAL.Admin
{
    public sealed class SetBranchProfileDAL : DALBase
    {
        public SetBranchProfileDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// The parameter named BorrowReader shares its name with the type, and inside this method
        /// the name in expressions refers to the argument.
        /// </summary>
        public void GetBranchProfile(int vFirmNumber,string vFinancialYear, string vOperatorCode, BorrowReader BorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_BranchProfile");
                // Unlike the other procedures, the firm number is bound as ionfirmnumber and the
                // operator code as icOperatorName; these are the parameter names this procedure is
                // called with.
                currentDatabase.AddInParameter(lDbCommand, "ionfirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(lDbCommand, "icfinancialyear", DbType.String, vFinancialYear);
                 currentDatabase.AddInParameter(lDbCommand, "icOperatorName", DbType.String, vOperatorCode);
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_branchprofile");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, BorrowReader,true);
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
        /// Only the firm number and file name are sent; returns an empty string if the catch path
        /// is taken.
        /// </summary>
        public string SaveBranchProfile(int vFirmnumber, string vFileName)
        {
            DbCommand lDbCommand = null;
            string lOutResult = string.Empty;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_branchprofile.sp_newbranchprofile");
                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(lDbCommand, "icimportfilename", DbType.String, vFileName);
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
