/*
 * Fetches the branch master report for one firm and returns the resulting DataTable. It passes the
 * branch code and name ranges, the selection flags, the output type as text and the sort option,
 * along with the user's branch-login flag, financial year and login name, to TelraVio.MainReport.
 * A status that does not begin with OK gives null.
 */
using System;

using System.Data;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;

using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;

namespace DAL.Reports
{
    public sealed class ReportBranchMasterDAL : DALBase
    {
        public ReportBranchMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public DataTable GetBranchData(RBranchMasterSC vRBranchMasterSC)
        {
            DataTable lvTempDataTable = null;
            try
            {
                lvTempDataTable = new DataTable();
                string lvRetVal = "";
                TelraVio.MainReport MR = new TelraVio.MainReport();
                MR.OraConnection = currentDatabase;
                lvTempDataTable = MR.GetBranchData(vRBranchMasterSC.NFIRMNUMBER, vRBranchMasterSC.CFROMBRANCHCODE, vRBranchMasterSC.CTOBRANCHCODE,
                    vRBranchMasterSC.CFROMBRANCHNAME, vRBranchMasterSC.CTOBRANCHNAME, 
                    vRBranchMasterSC.BCODE, vRBranchMasterSC.BALPHA, 
                    vRBranchMasterSC.CudsBranch, vRBranchMasterSC.BNONE,
                    vRBranchMasterSC.REPORTOUTPUTTYPE.ToString(), vRBranchMasterSC.CSORT,
                    CurrUserObj.IsBranchLogin, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref lvRetVal,false);
                MR = null;
                // Only the first two characters of the trimmed status are compared, so a status
                // that begins with OK and carries more text still counts as success.
                if (lvRetVal.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return lvTempDataTable;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
            }
            // Reached only after an exception, once SendException returns. The caller then gets
            // the empty table created at the start, or the report's table if it had already been
            // assigned.
            return lvTempDataTable;
        }
    }
}
