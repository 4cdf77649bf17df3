/*
 * Reads a firm's pledgee preferences and saves one pledgee preference entry. The read binds the
 * firm number and returns one cursor to the caller's reader. The save sends the firm number,
 * vUact, CPLEDGEEBOID, CPLEDGEEBONAME and NPREFERENCE to a standalone procedure and returns its
 * message.
 */
using System;
using System.Data.Common;
using DAL;
using Model.Masters;
using Model.Authentication;

namespace DAL.Masters
{
    public sealed class PledgePreferenceMasterDAL : DALBase
    {
        #region Constructor
        public PledgePreferenceMasterDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {}
        #endregion

        #region Methods

        public void GetPledgePreferenceMaster(int vFirmnumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vCmd = null;
            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_getpledgeepref");

                // The int firm number is widened to Int64 for this parameter, so every value fits
                // and no overflow can occur.
                currentDatabase.AddInParameter(vCmd, "infirmnumber", System.Data.DbType.Int64, vFirmnumber);
                DALDatabase.AddCursor(currentDatabase, vCmd, "Cur_out_pldgeepref");
                DALDatabase.ExecuteReader(currentDatabase, vCmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmd != null)
                    vCmd.Dispose();
            }
        }

        /// <summary>
        /// Returns the message read back after ExecuteNonQuery, or the empty string it starts with
        /// if SendException returns instead of throwing.
        /// </summary>
        public string SavePledgePreferenceMaster(PledgePreferenceMasterSC vPledgePreferenceMasterSC, string vUact)
        {
            string vResult = string.Empty;
            DbCommand vCmd = null;

            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_pledgeepreference");
                // SetResult is called before the inputs are added, and GetResult only after
                // execution, since written-back values reach the command only once it has run.
                DALDatabase.SetResult(currentDatabase, vCmd);

                currentDatabase.AddInParameter(vCmd, "Infirmnumber", System.Data.DbType.Int32, vPledgePreferenceMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vCmd, "Icuact", System.Data.DbType.String, vUact);
              
                currentDatabase.AddInParameter(vCmd, "Icpledgeeboid", System.Data.DbType.String, vPledgePreferenceMasterSC.CPLEDGEEBOID);
                currentDatabase.AddInParameter(vCmd, "Icpledgeename", System.Data.DbType.String, vPledgePreferenceMasterSC.CPLEDGEEBONAME);
                currentDatabase.AddInParameter(vCmd, "Inpreference", System.Data.DbType.Int32, vPledgePreferenceMasterSC.NPREFERENCE);
                
                currentDatabase.ExecuteNonQuery(vCmd);
                vResult = DALDatabase.GetResult(currentDatabase, vCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmd != null)
                    vCmd.Dispose();
            }
            return vResult;
        }
        #endregion
    }
}
