/*
 * Gives a DALBase-derived class, built from the current user, two members for editing pledge
 * releases. The loader takes the pledge parameters and a BorrowReader callback. The saver takes
 * the parameters and an action code and returns a string. Both members follow the shared pattern:
 * a DbCommand that is disposed in finally when it is non-null, with exceptions routed to
 * DALException.SendException.
 */
using System;
using System.Data.Common;

using Model;
using Model.Transactions;
using Model.Authentication;

namespace DAL.Transactions
{
    /// <summary>
    /// Summary description for UnPledgeEditDAL.
    /// </summary>
    public sealed class UnPledgeEditDAL : DALBase
    {
        public UnPledgeEditDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetUnPledgeEditDetails(Model.Transactions.UnPledgeParam vUnPledgeParam, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;

            try
            {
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
        }

        public string SaveUnPledgeEditDetails(Model.Transactions.UnPledgeParam vUnPledgeParam, string vUact)
        {
            DbCommand dbCmd = null;
            string result = string.Empty;

            try
            {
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

            return result;
        }
    }
}
