/*
 * Supports the DPC2 report. One method gets the report rows from the MISReports library for a
 * firm, date, client BO id and customer status code. The other lists customer status names and
 * codes from tblcuststatus; that code is the same kind of value GetDataForDPC2 takes as
 * NCUSTOMERSTATUSCODE.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Sql;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;

using Model;
using Model.MISReports;
using Model.Authentication;
using Model.Reports;
using TelraVio;
using BelmeRa.DAL;
namespace DAL.MISReport
{
    public sealed class DPC2ReportDAL : DALBase
    {
        #region "Private Members"

        #endregion

        #region "Constructors"

        public DPC2ReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region "Private Methods"

        #endregion

        #region "Public Methods"

        #region "GetDataForDPC2"
        /// <summary>
        /// Returns the library table only when the trimmed message is exactly OK. Otherwise, or
        /// after an exception, it returns null.
        /// </summary>
        public DataTable GetDataForDPC2(DPC2ReportSC vDPC2ReportSC)
        {
            string vErrMsg = "";
            try
            {
                TelraVio.MISReports vMISReports = new TelraVio.MISReports();
                vMISReports.OraConnection = this.currentDatabase;
                // Firm number is cast to long, and the last argument passed to the library is
                // false.
                DataTable vDataTable = vMISReports.GetDataForDPC2((long)vDPC2ReportSC.NFIRMNUMBER, vDPC2ReportSC.DFROMDATE, vDPC2ReportSC.CCLIENTBOID, vDPC2ReportSC.NCUSTOMERSTATUSCODE, ref vErrMsg, false);
                if (vErrMsg.Trim() != "OK")
                {
                    return null;
                }
                else
                {
                    return vDataTable;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        #endregion
        #region "GetCutomerStatusData"
        /// <summary>
        /// Runs an inline SQL string with no parameters rather than a stored procedure.
        /// </summary>
        public DataTable GetCutomerStatusData()
        {

            DataSet vDataSet = null;
            DbCommand currentDataCommand = null;
            string vSqlStr = string.Empty;
            try
            {
                // DISTINCT removes duplicate status name and code pairs.
                vSqlStr = "select distinct tblcuststatus.ccustomerstatus, tblcuststatus.ncustomerstatuscode from tblcuststatus";
                currentDataCommand = currentDatabase.GetSqlStringCommand(vSqlStr);
                vDataSet = this.currentDatabase.ExecuteDataSet(currentDataCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
            finally
            {
                if (currentDataCommand != null) currentDataCommand.Dispose();
            }
            // Returns the first table of the data set produced by ExecuteDataSet.
            return vDataSet.Tables[0]; ;

        }
        #endregion
        #endregion
    }
}
