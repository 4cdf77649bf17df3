/*
 * Runs the client data finder procedure with search criteria taken from a QueryFinderSC, and
 * streams the one cursor it opens into the caller's BorrowReader.
 */
using BelmeRa.Model;
using TelraVio;
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Masters.Client;
using BelmeRa.Model.Authentication;

namespace DAL.Masters
{
    public sealed class QueryFinderDAL : DALBase
    {
        public QueryFinderDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        
        /// <summary>
        /// Every filter comes from vQueryFinderSC, so a null argument throws while the command is
        /// built and reaches SendException.
        /// </summary>
        public void GetQueryFindData(QueryFinderSC vQueryFinderSC,BorrowReader vBorrowReader)
        {
            DbCommand DALCommand = null;
            try
            {
                DALCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_data.sp_getclientdata");
                currentDatabase.AddInParameter(DALCommand, "NFIRMNUMBER", System.Data.DbType.Int32, vQueryFinderSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(DALCommand, "ICOPTION", System.Data.DbType.String, vQueryFinderSC.ICOPTION);
                // Both dates are sent as text in dd/MM/yyyy with the invariant culture, so the
                // separator stays '/' whatever the thread culture is. For example, day 5 of month
                // 3 becomes "05/03/" followed by the four-digit year, and the procedure receives
                // exactly that layout.
                currentDatabase.AddInParameter(DALCommand, "ICFROMDATE", System.Data.DbType.String, vQueryFinderSC.ICFROMDATE.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(DALCommand, "ICTODATE", System.Data.DbType.String, vQueryFinderSC.ICTODATE.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(DALCommand, "ICNEGATION", System.Data.DbType.String, vQueryFinderSC.ICNEGATION);
                currentDatabase.AddInParameter(DALCommand, "icfinancialyear", System.Data.DbType.String, vQueryFinderSC.CFINANCIALYEAR);
                currentDatabase.AddInParameter(DALCommand, "iccalledfrombranch", System.Data.DbType.String, vQueryFinderSC.CALLEDFROMBRANCH);
                currentDatabase.AddInParameter(DALCommand, "icudsdata", System.Data.DbType.String, vQueryFinderSC.UDSClients);             
                DALDatabase.AddCursor(currentDatabase,DALCommand, "cur_out_client_data out sys_refcursor");
                // The finder yields a single result set, so vBorrowReader sees one set of rows.
                DALDatabase.ExecuteReader(currentDatabase,DALCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DALCommand != null)
                    DALCommand.Dispose();
            }
        }
    }
}
