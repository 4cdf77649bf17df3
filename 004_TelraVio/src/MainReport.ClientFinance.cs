/*
 * Fetches client finance summary data from the Oracle stored procedure
 * dpcdsl.pk_data.sp_getdataforclfinsummary into a new DataSet. The firm number, five report dates,
 * branch, family, option, financial year and two flags are bound as input parameters. Two output
 * cursors are loaded into named tables. The caller learns the outcome through the ref message: OK
 * on success, or the stack trace before the exception is rethrown.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        public DataSet GetData(long vFirmnumber, DateTime vFromDate, DateTime vToDate,
  DateTime vHoldingDate, DateTime vMarketDate, DateTime vFinStartDate, string vBranch, string vFamily, int vOption, string vFinancialyear,
                    bool vIsExcludeNillBalance, string vIsBranchLogIn, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder loStringBuilder = new StringBuilder();
            string lcQuery = string.Empty;
            string lsQryPath = string.Empty;
            string lsXmlPath = string.Empty;
            string nsparmArray = string.Empty;
            string[] nsarrName = null;
            DataSet ds = null;
            DbCommand cmd = null;
            try
            {
                ds = new DataSet();
                // The dates below are sent as dd/MM/yyyy text rather than as date parameters, so
                // the procedure must read them in that same day, month, year order.
                cmd = OraConnection.GetStoredProcCommand("dpcdsl.pk_data.sp_getdataforclfinsummary");

                OraConnection.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmnumber);
                OraConnection.AddInParameter(cmd, "icfromdate", DbType.String, vFromDate.ToString("dd/MM/yyyy"));
                OraConnection.AddInParameter(cmd, "ictodate", DbType.String, vToDate.ToString("dd/MM/yyyy"));
                OraConnection.AddInParameter(cmd, "icholddate", DbType.String, vHoldingDate.ToString("dd/MM/yyyy"));
                OraConnection.AddInParameter(cmd, "icmarketdate", DbType.String, vMarketDate.ToString("dd/MM/yyyy"));
                OraConnection.AddInParameter(cmd, "icfinstartdate ", DbType.String, vFinStartDate.ToString("dd/MM/yyyy"));
                // A null or blank branch or family is sent as a single space, never as null or an
                // empty string, so the procedure always gets a value for these inputs.
                OraConnection.AddInParameter(cmd, "icbranch", DbType.String, string.IsNullOrWhiteSpace(vBranch) ? " " : vBranch);
                OraConnection.AddInParameter(cmd, "icfamily", DbType.String, string.IsNullOrWhiteSpace(vFamily) ? " " : vFamily);
                OraConnection.AddInParameter(cmd, "inoption", DbType.Int16, vOption);
                OraConnection.AddInParameter(cmd, "icfinancialyear", DbType.String, vFinancialyear);
                OraConnection.AddInParameter(cmd, "icisexcludenillbalance", DbType.String, vIsExcludeNillBalance ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icbranchlogin", DbType.String, vIsBranchLogIn);

                // The cursors are registered in this order, and the table names passed to
                // LoadDataSet follow it: the first cursor fills TblClFinance and the second fills
                // TBLCDSLSMSPROVIDER.
                DALDatabase.AddCursor(cmd, "cur_out_first_table");

                DALDatabase.AddCursor(cmd, "cur_out_sms_provider");

                nsarrName = new string[] { "TblClFinance", "TBLCDSLSMSPROVIDER" };
                OraConnection.LoadDataSet(cmd, ds, nsarrName);

                lcErrorMessage = "OK";
                if (lbReturnError == true)
                    lcErrorMessage = "OK " + loStringBuilder.ToString();
                return ds;
            }
            catch (Exception ex)
            {
                // The ref message is set before the rethrow, so a caller that catches the
                // exception can still read it; the bare throw keeps the original stack.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError == true)
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loStringBuilder.ToString();
                throw;
            }
        }

        
    }
}
