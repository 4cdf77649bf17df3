/*
 * Serves the holding-type-wise report with two lookups on the inherited currentDatabase. One
 * method reads the list of holding types from TBLCDSLHOLDINGTYPE with inline SQL. The other passes
 * a filled HoldingTypeWiseReportSC to MainReport.HoldingTypeWiseReportData and returns its
 * DataSet. Before that call it hands currentDatabase to MainReport through OraConnection. The
 * report call reports its outcome through a ref status string, and data is returned only when that
 * string is exactly "OK" after trimming.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using TelraVio;
using DAL;
using BelmeRa.Model.Reports.Main_Reports;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

namespace BelmeRa.DAL.Reports
{
  /// <summary>
  /// Sealed and declares no fields; each call builds its own command or MainReport object.
  /// </summary>
  public sealed class HoldingTypeWiseReportDAL : DALBase
    {

        public HoldingTypeWiseReportDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        public DataTable GetHoldingTypeDetails()
        {
            DataSet vDataSet = null;
            DbCommand vDbCommand = null;
            string vResult = string.Empty;
            try
            {
                // Returns code and description pairs for every holding type except code 9, sorted
                // by code. The text has no parameters, so it runs as a plain SQL string command.
                vResult = "select TBLCDSLHOLDINGTYPE.nholdingtype,TBLCDSLHOLDINGTYPE.choldingtypedescription from TBLCDSLHOLDINGTYPE where nholdingtype<>9  order by nholdingtype ";
                vDbCommand = currentDatabase.GetSqlStringCommand(vResult);
                vDataSet = currentDatabase.ExecuteDataSet(vDbCommand);
            }
            catch (Exception vExcep)
            {
                DALException.SendException(vExcep);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
            return vDataSet.Tables[0];
        }


        /// <summary>
        /// Passes the search fields positionally to MainReport, together with the ref status
        /// vResult, which starts empty and is filled by the call.
        /// </summary>
        public DataSet GetHoldingTypeWiseData(HoldingTypeWiseReportSC vHoldingTypeWiseReportSC)
        {
            DataSet vDataSet = null;
            try
            {
                string vResult = "";
                MainReport vMainReport = new MainReport();
                vMainReport.OraConnection = currentDatabase;

                vDataSet = vMainReport.HoldingTypeWiseReportData(vHoldingTypeWiseReportSC.NFIRMNUMBER, vHoldingTypeWiseReportSC.ZeroHolding, vHoldingTypeWiseReportSC.DFROMDATE, vHoldingTypeWiseReportSC.DMARKETDATE, vHoldingTypeWiseReportSC.IsNewClosingRate,
                    vHoldingTypeWiseReportSC.CFROMCODE, vHoldingTypeWiseReportSC.CCLIENTBOID, vHoldingTypeWiseReportSC.CBRANCHCODE, vHoldingTypeWiseReportSC.CFROMFAMILYCODE,
                    vHoldingTypeWiseReportSC.CTOFAMILYCODE, vHoldingTypeWiseReportSC.CGROUPCODE, vHoldingTypeWiseReportSC.cHOLDINGTYPE, vHoldingTypeWiseReportSC.UDSClients, vHoldingTypeWiseReportSC.IsBranchLogin,
                    vHoldingTypeWiseReportSC.CFINANCIALYEAR, vHoldingTypeWiseReportSC.UserName, ref vResult, false);
                // Only an exact "OK" after trimming counts as success. Any other status, such as
                // "OK: 0 rows", gives null rather than the data.
                if (vResult.Trim() != "OK")
                {
                    return null;
                }

                 return vDataSet;
            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
            }
            finally
            {
            }
            // Reached only when an exception was caught and SendException returned. The value is
            // null if HoldingTypeWiseReportData itself threw.
            return vDataSet;
        }

  }
}
