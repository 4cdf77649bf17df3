/*
 * Reads general account masters for reports. GetGeneralMasterList fetches the accounts of one
 * firm, optionally for a single account code. GetDataForGeneralMasterReport joins accounts to
 * their account group and branch and applies optional name-range, code-range, explicit-list and
 * firm filters. Both methods concatenate SQL text, escape text values through EscapeSql (lists
 * through BuildInList), run it on currentDatabase and return the first result table.
 */
using System;
using System.Data.Common;
using System.Data;
using Model.Reports;
using Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Text;

namespace DAL.Reports
{
    /// <summary>
    /// This object represents the properties and methods of a ReportGeneralMasterDAL.
    /// </summary>
    public sealed class ReportGeneralMasterDAL : DALBase
    {
        public ReportGeneralMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #region Methods

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated list into a quoted IN list. Leading parentheses, trailing
        /// parentheses and quotes at each token's ends are all stripped, and doubled quotes inside
        /// a token are not undone before escaping. Example: "('G01', G02)" gives ('G01','G02').
        /// </summary>
        private static string BuildInList(string value)
        {
            string inner = value.Trim().TrimStart('(').TrimEnd(')');
            string[] items = inner.Split(',');
            for (int i = 0; i < items.Length; i++)
                items[i] = "'" + EscapeSql(items[i].Trim().Trim('\'')) + "'";
            return "(" + string.Join(",", items) + ")";
        }

        /// <summary>
        /// A blank vCode returns every account of the firm; otherwise only the row whose code
        /// matches exactly.
        /// </summary>
        public DataTable GetGeneralMasterList(string vCode, int vFirmNumber)
        {
            string strSql = string.Empty;
            DataSet ds = null;
            DbCommand dbCmd = null;
            try
            {
                strSql = "Select TBLGENERALACCT.NFIRMNUMBER,TBLGENERALACCT.CACCOUNTCODE,TBLGENERALACCT.CACCOUNTNAME,TBLGENERALACCT.CBRANCHCODE   ";                
                strSql = strSql + string.Format(" from TBLGENERALACCT where nfirmnumber = {0} ", vFirmNumber);
                if (!string.IsNullOrWhiteSpace(vCode))
                    strSql = strSql + string.Format(" and CACCOUNTCODE='{0}'", EscapeSql(vCode));
                dbCmd = currentDatabase.GetSqlStringCommand(strSql);
                ds = currentDatabase.ExecuteDataSet(dbCmd);
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
            return ds.Tables[0];

        }

        /// <summary>
        /// Each optional filter is gathered into strWhereQuery first and appended after the fixed
        /// join conditions.
        /// </summary>
        public DataTable GetDataForGeneralMasterReport(long vFirmNumber, bool IsAlpha, string vFromName, string vToName, bool vIsCode, string vFromCode, string vToCode, bool vIsNone, string vUDSStr, string vFinanCialYear, int vSort)
        {
            StringBuilder strWhereQuery = new StringBuilder();
            string strSql = string.Empty;
            DataSet ds = null;
            DbCommand dbCmd = null;
            try
            {
                // Name bounds are compared against the trimmed account name; both ends must be
                // non-blank and IsAlpha set.
                if (!string.IsNullOrWhiteSpace(vFromName) & !string.IsNullOrWhiteSpace(vToName) && IsAlpha)
                {
                    strWhereQuery.Append(string.Format(" And (trim(tblgeneralacct.CACCOUNTNAME) >= '{0}' ", EscapeSql(vFromName)));
                    strWhereQuery.Append(string.Format(" And trim(tblgeneralacct.CACCOUNTNAME) <= '{0}' )", EscapeSql(vToName)));

                }
                if (!string.IsNullOrWhiteSpace(vFromCode) & !string.IsNullOrWhiteSpace(vToCode) && vIsCode)
                {
                    strWhereQuery.Append(string.Format(" And (tblgeneralacct.CACCOUNTCODE >= '{0}' ", EscapeSql(vFromCode)));
                    strWhereQuery.Append(string.Format(" And tblgeneralacct.CACCOUNTCODE <= '{0}' )", EscapeSql(vToCode)));
                }
                // The explicit code list applies only when vIsNone is set.
                if (!string.IsNullOrWhiteSpace(vUDSStr) && vIsNone)
                    strWhereQuery.Append(string.Format(" And tblgeneralacct.CACCOUNTCODE  in {0} ", BuildInList(vUDSStr)));

                // A firm number of zero or less adds no firm filter, so accounts of all firms are
                // returned.
                if (vFirmNumber > 0)
                    strWhereQuery.Append(string.Format(" And tblgeneralacct.nfirmnumber= {0} ", vFirmNumber));

                // Inner joins to tblaccountgroup and tblbrmast, so an account without a matching
                // group or branch row is left out.
                strSql = "select tblgeneralacct.nfirmnumber, caccountcode, caccountname, tblgeneralacct.cgroupcode,  ";
                strSql = strSql + "tblaccountgroup.caccountgrouptype as CGROUPTYPE,tblgeneralacct.cbranchcode, tblbrmast.cbranchname ";
                strSql = strSql + " from tblgeneralacct, tblaccountgroup, tblbrmast ";
                strSql = strSql + " where tblgeneralacct.cgroupcode = tblaccountgroup.caccountgroupcode ";
                strSql = strSql + " and tblgeneralacct.nfirmnumber = tblbrmast.nfirmnumber ";
                strSql = strSql + " and tblgeneralacct.cbranchcode = tblbrmast.cbranchcode ";

                // Every fragment starts with " And", so it chains directly onto the join
                // conditions.
                if (!string.IsNullOrWhiteSpace(strWhereQuery.ToString()))
                {
                    strSql = strSql + string.Format("{0}", strWhereQuery);
                }
                // A vSort of 0 orders by group then name; any other value orders by group then
                // code.
                if (vSort == 0)
                    strSql = strSql + " Order by tblgeneralacct.cgroupcode,tblgeneralacct.CACCOUNTNAME";
                else
                    strSql = strSql + " Order by tblgeneralacct.cgroupcode,tblgeneralacct.CACCOUNTCODE ";

                dbCmd = currentDatabase.GetSqlStringCommand(strSql);
                ds = currentDatabase.ExecuteDataSet(dbCmd);
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
            // Only the first table of the result set is returned.
            return ds.Tables[0];
        }
        #endregion
    }
}
