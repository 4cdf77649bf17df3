/*
 * Reads and saves sub-family master records. The read registers two output cursors for a firm and
 * streams them into a reader borrowed from the caller. The save sends every sub-family field with
 * an action code to SP_SUBFAMILYMASTER and returns the procedure's result message. The read has no
 * catch block, so its exceptions reach the caller directly, while the save hands them to
 * DALException.SendException and disposes its command in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Masters;
using Model.Authentication;
using DAL;


namespace DAL.Masters
{
    public sealed class SubFamilyMasterDAL : DALBase 
    {
        public SubFamilyMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// The firm number is sent as Int64. The two cursors come back through vBorrowReader as two
        /// result sets, first table then second table.
        /// </summary>
        public void GetSubFamilyDetails(int vINFIRMNUMBER, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCmd = null;
            try
            {
                vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getsubfamilymaster");
                currentDatabase.AddInParameter(vDbCmd, "infirmnumber", DbType.Int64, vINFIRMNUMBER);
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cur_out_second_table");
                DALDatabase.ExecuteReader(currentDatabase, vDbCmd, vBorrowReader);
            }
            finally
            {
                if (vDbCmd != null) vDbCmd.Dispose();
            }
        }

        /// <summary>
        /// vIUACT is passed unchanged as icuact alongside every field of mSubFamilyMasterSC.
        /// Returns the result string read after execution, or an empty string when an earlier step
        /// throws.
        /// </summary>
        public string SaveSubFamilyDetails(SubFamilyMasterSC mSubFamilyMasterSC, string vIUACT)
        {
            string vMesgStr = string.Empty;
            DbCommand vDbCmd = null;

            try
            {
                vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.SP_SUBFAMILYMASTER");
                DALDatabase.SetResult(currentDatabase, vDbCmd);
                // Unlike the read, the firm number is typed Int16 here, so it must lie between
                // -32768 and 32767. The text fields go as AnsiString.
                currentDatabase.AddInParameter(vDbCmd, "NFIRMNUMBER", DbType.Int16, mSubFamilyMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vDbCmd, "icuact", DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(vDbCmd, "CSUBFAMILYCODE", DbType.AnsiString, mSubFamilyMasterSC.CSUBFAMILYCODE);
                currentDatabase.AddInParameter(vDbCmd, "CSUBFAMILYNAME", DbType.AnsiString, mSubFamilyMasterSC.CSUBFAMILYNAME);
                currentDatabase.AddInParameter(vDbCmd, "CFAMILYCODE", DbType.AnsiString, mSubFamilyMasterSC.CFAMILYCODE);
                currentDatabase.AddInParameter(vDbCmd, "CADDRESS1", DbType.AnsiString, mSubFamilyMasterSC.CADDRESS1);
                currentDatabase.AddInParameter(vDbCmd, "CADDRESS2", DbType.AnsiString, mSubFamilyMasterSC.CADDRESS2);
                currentDatabase.AddInParameter(vDbCmd, "CADDRESS3", DbType.AnsiString, mSubFamilyMasterSC.CADDRESS3);
                currentDatabase.AddInParameter(vDbCmd, "CCITY", DbType.AnsiString, mSubFamilyMasterSC.CCITY);
                currentDatabase.AddInParameter(vDbCmd, "CSTATE", DbType.AnsiString, mSubFamilyMasterSC.CSTATE);
                currentDatabase.AddInParameter(vDbCmd, "CCOUNTRY", DbType.AnsiString, mSubFamilyMasterSC.CCOUNTRY);
                currentDatabase.AddInParameter(vDbCmd, "CPIN", DbType.AnsiString, mSubFamilyMasterSC.CPIN);
                currentDatabase.ExecuteNonQuery(vDbCmd);
                vMesgStr = DALDatabase.GetResult(currentDatabase, vDbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCmd != null) vDbCmd.Dispose();
            }
            return vMesgStr;
        }
    }
}
