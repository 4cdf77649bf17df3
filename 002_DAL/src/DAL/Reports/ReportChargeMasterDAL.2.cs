/*
 * Supports the charge master report for one firm. GetSingleChargeList streams fee codes and
 * descriptions into a BorrowReader. GetData passes the chosen code and name ranges, selection
 * flags and sort option to TelraVio.MainReport and returns its table. Neither method applies a
 * branch-login restriction or passes the current user's context.
 */
using System;
using System.Linq;

using System.Data;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;

using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;

namespace DAL.Reports
{
    public sealed class ReportChargeMasterDAL : DALBase
    {
        public ReportChargeMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #region Charge Master Report-Start
        /// <summary>
        /// distinct collapses repeated rows into one per firm, fee code and description. A fee code
        /// stored with two different descriptions therefore still appears twice.
        /// </summary>
        public void GetSingleChargeList(RChargeMasterSC vRChargeMasterSC, BorrowReader vBorrowReader)
        {
            string selectQuery = string.Empty;
            DbCommand selectCommand = null;
            try
            {
                selectQuery = "Select distinct TBLCDSLCLFEES.NFIRMNUMBER,TBLCDSLCLFEES.cFeesmaincode,TBLCDSLCLFEES.cFeesDescription ";
                // The firm number is placed directly into the SQL text. No bind variables are
                // used, so no parameters are added below.
                selectQuery += string.Format(" from TBLCDSLCLFEES where nfirmnumber={0} ", vRChargeMasterSC.NFIRMNUMBER);

                selectCommand = currentDatabase.GetSqlStringCommand(selectQuery);
                DALDatabase.ExecuteReader(currentDatabase, selectCommand, vBorrowReader, true);
            }
            catch (Exception vException) { DALException.SendException(vException); }
            finally { if (selectCommand != null) selectCommand.Dispose(); }
        }
        #endregion

        /// <summary>
        /// Casts the firm number to long for the report call and returns null when the report
        /// status does not begin with OK.
        /// </summary>
        public DataTable GetData(RChargeMasterSC vRChargeMasterSC)
        {
            DataTable lvTempDataTable = null;
            try
            {
                lvTempDataTable = new DataTable();
                string lvRetVal = "";
                TelraVio.MainReport MR = new TelraVio.MainReport();
                MR.OraConnection = currentDatabase;
                lvTempDataTable = MR.GetData((long)vRChargeMasterSC.NFIRMNUMBER, vRChargeMasterSC.CFROMCHARGECODE, vRChargeMasterSC.CTOCHARGECODE,
                    vRChargeMasterSC.CFROMCHARGENAME, vRChargeMasterSC.CTOCHARGENAME,
                    vRChargeMasterSC.BCODE, vRChargeMasterSC.BALPHA, vRChargeMasterSC.CUDSCHARGE,
                    vRChargeMasterSC.BNONE, vRChargeMasterSC.CSORT, ref lvRetVal,false);
                // Success only needs the trimmed status to begin with OK; anything after those two
                // characters is ignored.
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
            // Reached after an exception once SendException returns. It gives the empty table from
            // the start unless the report had already filled the variable.
            return lvTempDataTable;

        }
    }
}
