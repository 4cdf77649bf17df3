/*
 * Runs the generic view procedure for a chosen ViewType and streams its one output cursor into a
 * reader borrowed from the caller. The last requested type is remembered in CurrViewType.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Masters;
using Model.Authentication;
using DAL;
using Model;


namespace DAL.Masters
{
    public sealed class ViewDAL : DALBase
    {
        public ViewDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Holds the ViewType of the latest GetViewDetails call. It is set before the try block, so
        /// it keeps the new value after the call ends, even when the query failed.
        /// </summary>
        private ViewType currViewType;
        public ViewType CurrViewType
        {
            get { return currViewType; }
            set { currViewType = value; }
        }

        public void GetViewDetails(ViewType vViewType, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCmd = null;
            CurrViewType = vViewType;
            try
            {
                vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.sp_viewdetails");
                currentDatabase.AddInParameter(vDbCmd, "Icoption", DbType.AnsiString, CurrViewType);
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "Cur_out_details");
                DALDatabase.ExecuteReader(currentDatabase, vDbCmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCmd != null) vDbCmd.Dispose();
            }
        }
    }
}
