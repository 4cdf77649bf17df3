/*
 * Lists destination names from a general category table and passes the rows to the caller's
 * BorrowReader, sending failures to DALException.SendException.
 */
using System;
using System.Linq;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model.Masters;
using Model.Authentication;

namespace DAL.Masters
{
    public sealed class DestinationDAL:DALBase 
    {
        #region "constructor"
        public DestinationDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) { }
        #endregion

        #region "methods"
        public void GetDestination (DALBase.BorrowReader vBorrowReader)
        {
            DbCommand DestinationCmd =null;
            try 
            {
                // Both columns come from ccatdesc, so each row's code and display value are the
                // same text. Only rows with ncatcd 35 are read.
                DestinationCmd = currentDatabase.GetSqlStringCommand(" select tblgencat.ccatdesc as ccatcd,tblgencat.ccatdesc as cDestination from tblgencat where tblgencat.ncatcd=35");
                DALDatabase.ExecuteReader(currentDatabase, DestinationCmd, vBorrowReader);
            }
            catch(Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DestinationCmd != null) DestinationCmd.Dispose();
            }
        }
        #endregion

    }
}
