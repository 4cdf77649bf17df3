/*
 * Fetches cheque-book slip data for one client by calling a stored procedure on the inherited
 * currentDatabase and returning its cursor rows as a DataSet.
 */
#region Directives
using System;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using DAL;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using static System.Net.Mime.MediaTypeNames;
using System.Security.Cryptography.X509Certificates;
using System.Drawing.Text;
using System.Drawing.Printing;
using BelmeRa.Model.Authentication;
using System.Data.Common;
using System.Data.OleDb;
using DevExpress.XtraReports.Parameters;
using System.Runtime.InteropServices.ComTypes;
using TelraVio;
#endregion Directives
namespace DAL.Reports
{
    public sealed class ReportOtherDAL : DALBase
    {
        #region Constructors
        public ReportOtherDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion Constructors

        #region Methods
        public DataSet GetClientSlipInformation(int vfirmnumber, string vClientboid)
        {
            DbCommand cmdSelect = null;
            // Remains null when the call fails and SendException returns, so the method then
            // returns null.
            DataSet ds = null;
            try
            {

                // Both inputs are bound as typed parameters: the firm number as Int32 and the
                // client BO id as a string.
                cmdSelect = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spchequebookissued");
                currentDatabase.AddInParameter(cmdSelect, "infirmnumber", DbType.Int32, vfirmnumber);
                currentDatabase.AddInParameter(cmdSelect, "icclientboid", DbType.String, vClientboid);
                // The rows come back through this cursor output parameter, which becomes Tables[0]
                // of the result.
                DALDatabase.AddCursor(currentDatabase, cmdSelect, "cur_out_first_table");
                ds = currentDatabase.ExecuteDataSet(cmdSelect);
                // Renamed so callers can look the table up as TblSlipinfo instead of its default
                // name.
                ds.Tables[0].TableName = "TblSlipinfo";

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally { if (cmdSelect != null) { cmdSelect.Dispose(); } }

            return ds;
        }
        #endregion Methods
    }
}
