/*
 * Fetches delivery status rows for a firm over a date range through one stored procedure. Along
 * with the search values it sends the current user's financial year, login name and branch-login
 * flag, taken from the user object given to the constructor.
 */
using System;
using Model.Authentication;
using Model.Transactions;
using System.Data.Common;
using Model.Reports;

namespace DAL.Transactions
{
    public sealed class StatusFormDAL : DALBase
    {
        public StatusFormDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        public void GetDrStatusDetails(StatusFormSC vStatusFormSC, BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getdrstatus");

                currentDatabase.AddInParameter(dbCmd, "infirmnumber", System.Data.DbType.Int32, vStatusFormSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icoption", System.Data.DbType.String, vStatusFormSC.COPTION);
                currentDatabase.AddInParameter(dbCmd, "icprinttranno", System.Data.DbType.String, vStatusFormSC.CPRINTTRANNO);
                // Both dates go as day/month/year text, so the time of day is dropped.
                currentDatabase.AddInParameter(dbCmd, "idfromdate", System.Data.DbType.String, vStatusFormSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "idtodate", System.Data.DbType.String, vStatusFormSC.DTODATE.ToString("dd/MM/yyyy"));
                // These three values come from CurrUserObj rather than vStatusFormSC, so the
                // search object cannot override them.
                currentDatabase.AddInParameter(dbCmd, "icfinancialyear", System.Data.DbType.String, CurrUserObj.CFINANCIALYEAR);
                currentDatabase.AddInParameter(dbCmd, "icuser", System.Data.DbType.String,CurrUserObj.LoginName);
                currentDatabase.AddInParameter(dbCmd, "icbranchlogin", System.Data.DbType.String, CurrUserObj.IsBranchLogin);

                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_drstatus");

                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);
            }
            catch (Exception ex) { DALException.SendException(ex); }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
        }

    }
}
