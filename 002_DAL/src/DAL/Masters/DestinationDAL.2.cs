/*
 * Returns destination choices by running one fixed SQL query on the per-user currentDatabase from
 * DALBase and handing the run to the caller's BorrowReader.
 */
#region USING DIRECTIVES
using System;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelraVio;
using System.Data.Common;

#endregion

namespace DAL.Masters
{
    public sealed class DestinationDAL : DALBase
    {
        #region   CONSTRUCTORS

        public DestinationDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region Get

        public void GetDestination(BorrowReader vBorrowReader)
        {
            DbCommand cmdGet = null;

            try
            {
                // Both columns carry the same ccatdesc value under two aliases, so code and
                // display text are identical. Rows are limited to category number 35 and are not
                // ordered.
                cmdGet = currentDatabase.GetSqlStringCommand(" select TBLCDSLGENCAT.ccatdesc as ccatcd,TBLCDSLGENCAT.ccatdesc as cDestination from TBLCDSLGENCAT where TBLCDSLGENCAT.ncatcd=35");
                
                DALDatabase.ExecuteReader(currentDatabase, cmdGet, vBorrowReader);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (cmdGet != null)
                    cmdGet.Dispose();
            }
        }

        #endregion
    }
}
