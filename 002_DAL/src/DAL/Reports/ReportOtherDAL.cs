/*
 * Fetches the issued cheque-slip details for one client of a firm. It calls a pk_chequebook stored
 * procedure that returns its rows through a ref cursor, and hands them back as a DataSet whose
 * single table carries a fixed name.
 */
using System;
using System.Data;
using System.Data.Common;

using Model;
using Model.Admin;
using Model.Authentication;
using DALBase;

namespace DAL.Reports
{
    public sealed class ReportOtherDAL : DALBase.DALBase
    {
        public ReportOtherDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }
        public DataSet GetClientSlipInformation(int vfirmnumber, string vClientboid)
        {
            DbCommand dbCmd = null;
            DataSet ds = null;

            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spchequebookissued");
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vfirmnumber);
                currentDatabase.AddInParameter(dbCmd, "icclientboid", DbType.String, vClientboid);
                // The output cursor registered here supplies the procedure's rows, which become
                // the DataSet's first table.
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_first_table");
                String[] tableNames = new String[1] { "TblSlipinfo" };
                ds = currentDatabase.ExecuteDataSet(dbCmd);
                // After the rename, callers can look the table up as TblSlipinfo instead of by its
                // default name.
                ds.Tables[0].TableName = "TblSlipinfo";                
            }
            catch (Exception ex) { DALException.SendException(ex); }
            finally { if (dbCmd != null) dbCmd.Dispose(); }
            return ds;
        }



    }
}
