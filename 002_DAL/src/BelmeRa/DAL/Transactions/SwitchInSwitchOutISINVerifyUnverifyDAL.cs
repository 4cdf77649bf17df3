/*
 * Loads switch-in/switch-out security-code entries for verification and saves the checker's
 * decision. GetSwitchInVerifyUnverfyDetails sends the firm number, entry date, option and switch
 * reference number to sp_getswisinverifywpf, then passes a main cursor and a details cursor to the
 * caller's BorrowReader. SaveSwitchInVerifyUnverfyDetails posts the verification through
 * dpcdsl.Sp_instverify, the procedure the pledge-release verify save also uses, and returns its
 * result string. The class keeps its own reference to the user object that it also hands to the
 * base constructor.
 */
using System;
using System.Data;
using System.Data.Common;

using Model;
using Model.Transactions;
using Model.Authentication;
using DAL;
using TelraVio;
namespace BelmeRa.DAL.Transactions
{
    public sealed class SwitchInSwitchOutISINVerifyUnverifyDAL : DALBase
    {
        #region Properties
        /// <summary>
        /// Holds the user object passed to the constructor, which is the same one given to the base
        /// class.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region constructor
        public SwitchInSwitchOutISINVerifyUnverifyDAL(UserSC vCurrUserObj):base(vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region GetSwitchInVerifyUnverfyDetails
        public void GetSwitchInVerifyUnverfyDetails(int vnfirmnumber,DateTime vdsetupdate,string vcoption,string vswitchinrefno,DALBase.BorrowReader vborrowreader)
        {
            DbCommand dbCmd = null;
        
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_switchisininout.sp_getswisinverifywpf");
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vnfirmnumber);
                // The entry date is converted by DALDatabase.GetDate, unlike the other loaders in
                // this document, which format dates with dd/MM/yyyy.
                currentDatabase.AddInParameter(dbCmd, "identrydate", DbType.String, DALDatabase.GetDate(vdsetupdate));
                currentDatabase.AddInParameter(dbCmd, "icoption", DbType.String, vcoption);
                currentDatabase.AddInParameter(dbCmd, "icswrefnumber", DbType.String, vswitchinrefno);
                // Main rows are registered before their detail rows, and both cursors go to the
                // same BorrowReader.
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_switchisinmain");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_switchisindetails");
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vborrowreader);


            }
            catch(Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
        }

        #endregion

        #region SaveSwitchInVerifyUnverfyDetails
        public string SaveSwitchInVerifyUnverfyDetails(SwitchInSwitchOutISINVerifyUnverifyParam vSwitchInSwitchOutISINVerifyUnverifyParam)
        {
            DbCommand dbCmd = null;
        
            string result=null;

            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Sp_instverify");

                // SetResult is registered before the inputs so that GetResult can read the outcome
                // after ExecuteNonQuery.
                DALDatabase.SetResult(currentDatabase, dbCmd);

                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vSwitchInSwitchOutISINVerifyUnverifyParam.NFIRMNUMBER);
                // The action code, rechecker, dormant checker and directory are sent as empty
                // strings, not the single space that the pledge-release verify save sends.
                currentDatabase.AddInParameter(dbCmd, "icuact", DbType.String, "");
                currentDatabase.AddInParameter(dbCmd, "infiletype", DbType.Int32, vSwitchInSwitchOutISINVerifyUnverifyParam.NFILETYPE);
                currentDatabase.AddInParameter(dbCmd, "icoption", DbType.String, vSwitchInSwitchOutISINVerifyUnverifyParam.COPTION);
                currentDatabase.AddInParameter(dbCmd, "icchecker", DbType.String, vSwitchInSwitchOutISINVerifyUnverifyParam.CCHECKER);
                currentDatabase.AddInParameter(dbCmd, "icrechecker", DbType.String, "");
                currentDatabase.AddInParameter(dbCmd, "icdormantchecker", DbType.String, "");
                currentDatabase.AddInParameter(dbCmd, "icfilename", DbType.String, vSwitchInSwitchOutISINVerifyUnverifyParam.CFILENAME);
                currentDatabase.AddInParameter(dbCmd, "icfiledirectory", DbType.String, "");

                currentDatabase.ExecuteNonQuery(dbCmd);

                result = DALDatabase.GetResult(currentDatabase, dbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }

            // result starts as null, so a failure that SendException does not rethrow returns null
            // rather than an empty string.
            return result;

        }
        #endregion
    }
}
