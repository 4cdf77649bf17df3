/*
 * Loads and saves sub-family master records through dpcdsl stored procedures on the current
 * database. GetSubFamilyDetails streams two cursors for a firm into the caller's BorrowReader and
 * has no catch, so its exceptions reach the caller directly. SaveSubFamilyDetails sends one record
 * with an action code, catches errors into DALException.SendException and returns the procedure's
 * result text.
 */
using System;
using DAL;
using System.Data.Common;
using System.Data;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;

namespace DAL.Masters
{
    public sealed class SubFamilyMasterDAL : DALBase
    {
        public SubFamilyMasterDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {

        }

        /// <summary>
        /// Because there is no catch here, a failure while building or running the command
        /// propagates to the caller instead of going to DALException.
        /// </summary>
        public void GetSubFamilyDetails(int vINFIRMNUMBER, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getsubfamilymaster");
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vINFIRMNUMBER);               
                // Both output cursors are registered on one command, so both tables come from a
                // single procedure call.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }
            finally { }
        }



        /// <summary>
        /// vIUACT is passed unchanged as icuact. The method returns the GetResult text, which stays
        /// empty if the exception path is taken and SendException returns.
        /// </summary>
        public string SaveSubFamilyDetails(SubFamilyMasterSC mSubFamilyMasterSC, string vIUACT)
        {
            string strRetMesg = string.Empty;
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.SP_SUBFAMILYMASTER");
                DALDatabase.SetResult(currentDatabase, cmd);
                // The firm number is bound as Int16 and every text field as AnsiString, the same
                // typing ZoneMasterDAL uses for its save.
                currentDatabase.AddInParameter(cmd, "NFIRMNUMBER", DbType.Int16, mSubFamilyMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icuact", DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(cmd, "CSUBFAMILYCODE", DbType.AnsiString, mSubFamilyMasterSC.CSUBFAMILYCODE);
                currentDatabase.AddInParameter(cmd, "CSUBFAMILYNAME", DbType.AnsiString, mSubFamilyMasterSC.CSUBFAMILYNAME);
                currentDatabase.AddInParameter(cmd, "CFAMILYCODE", DbType.AnsiString, mSubFamilyMasterSC.CFAMILYCODE);
                currentDatabase.AddInParameter(cmd, "CADDRESS1", DbType.AnsiString, mSubFamilyMasterSC.CADDRESS1);
                currentDatabase.AddInParameter(cmd, "CADDRESS2", DbType.AnsiString, mSubFamilyMasterSC.CADDRESS2);
                currentDatabase.AddInParameter(cmd, "CADDRESS3", DbType.AnsiString, mSubFamilyMasterSC.CADDRESS3);
                currentDatabase.AddInParameter(cmd, "CCITY", DbType.AnsiString, mSubFamilyMasterSC.CCITY);
                currentDatabase.AddInParameter(cmd, "CSTATE", DbType.AnsiString, mSubFamilyMasterSC.CSTATE);
                currentDatabase.AddInParameter(cmd, "CCOUNTRY", DbType.AnsiString, mSubFamilyMasterSC.CCOUNTRY);
                currentDatabase.AddInParameter(cmd, "CPIN", DbType.AnsiString, mSubFamilyMasterSC.CPIN);
                currentDatabase.ExecuteNonQuery(cmd);
                strRetMesg = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }

            return strRetMesg;
        }

    }
}
