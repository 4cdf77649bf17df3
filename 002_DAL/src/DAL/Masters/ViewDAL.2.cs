/*
 * Fetches details for one view type from sp_viewdetails into the caller's BorrowReader and records
 * the requested type in CurrViewType.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;

namespace DAL.Masters
{
    public sealed class ViewDAL : DALBase
    {
        public ViewDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public ViewType CurrViewType { get; set; }
        public void GetViewDetails(ViewType vViewType, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            // CurrViewType is set before the try, so it holds the last requested type even when
            // the call fails.
            CurrViewType = vViewType;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.sp_viewdetails");
                // The enum value itself is bound as the Icoption parameter.
                currentDatabase.AddInParameter(cmd, "Icoption", DbType.AnsiString, CurrViewType);
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_details");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }
    }
}
