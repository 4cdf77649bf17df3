/*
 * Supports the annual-charge refund report. GetClientListForAmcRefund gets client rows from the
 * MISReports library. GetDataReportAmcRefund builds an SQL predicate fragment from the screen
 * filters and the user's branch access, then passes it as text to
 * dpcdsl.pk_amcrefundnew.sp_refundstatus and loads the cursor into a DataSet table named
 * TblTempamcfund. Each user string placed in the fragment goes through EscapeSqlLiteral; the
 * client list goes through BuildSqlInList, which rebuilds it as quoted items.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using Model;
using Model.MISReports;
using Model.Authentication;
using Model.Reports;
using TelraVio;
using BelmeRaAccess;
namespace DAL.MISReport
{
    public sealed class ReportAmcRefundDAL : DALBase
    {
        #region Constructor
        public ReportAmcRefundDAL(UserSC vCurrUserObj)
           : base(vCurrUserObj)
        {
        }
        #endregion
        #region "GetClientListForAmcRefund"
        /// <summary>
        /// Branch login, financial year and login name are taken from CurrUserObj. Returns the
        /// table when the trimmed message starts with OK, and null otherwise or after an exception.
        /// </summary>
        public DataTable GetClientListForAmcRefund(int vFirmnumber, DateTime vFromDate, DateTime vToDate, string vClientboid)
        {
            string vErrMsg = "";
            try
            {
                TelraVio.MISReports vMISReports = new TelraVio.MISReports();
                vMISReports.OraConnection = this.currentDatabase;
                
                // IsBranchLogin becomes true only when it is exactly Y.
                DataTable vDataTable = vMISReports.GetClientListForAmcRefund(vFirmnumber, vFromDate, vToDate, vClientboid, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vErrMsg, true);
                if (vErrMsg.Trim().Substring(0, 2) != "OK")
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
        #region GetDataReportAmcRefund
        private static string EscapeSqlLiteral(string vValue)
        {
            // Doubles every single quote, so ab'c becomes ab''c inside a quoted SQL literal; null
            // passes through as null.
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated client list into a parenthesized list of quoted, escaped items,
        /// whether or not the input has surrounding parentheses or quoted items. For example,
        /// (1201, '1202') gives ('1201','1202'), and a blank input gives ('').
        /// </summary>
        private static string BuildSqlInList(string vList)
        {
            string vItems = vList.Trim();
            // Only one outer pair is removed, and only when the trimmed text both starts with (
            // and ends with ).
            if (vItems.StartsWith("(") && vItems.EndsWith(")"))
                vItems = vItems.Substring(1, vItems.Length - 2);
            string[] vParts = vItems.Split(',');
            for (int i = 0; i < vParts.Length; i++)
            {
                string vPart = vParts[i].Trim();
                // An item already wrapped in quotes is unwrapped and its doubled quotes undone
                // first, so the escaping below doubles each quote only once. A lone quote has
                // length 1 and is kept as content.
                if (vPart.Length >= 2 && vPart.StartsWith("'") && vPart.EndsWith("'"))
                    vPart = vPart.Substring(1, vPart.Length - 2).Replace("''", "'");
                vParts[i] = "'" + EscapeSqlLiteral(vPart) + "'";
            }
            return "(" + string.Join(",", vParts) + ")";
        }

        /// <summary>
        /// Every piece appended to vCondition begins with and, so the fragment is a chain of extra
        /// predicates rather than a complete where clause. The method returns the TblTempamcfund
        /// table.
        /// </summary>
        public DataTable GetDataReportAmcRefund(ReportAmcRefundParamSC vReportAmcRefundParamSC)
        {
            string vCondition = string.Empty;
            DataSet vDataSet = new DataSet();
            DbCommand currentDataCommand = null;
            try
            {
                // The branch filter is added only for a non-blank branch code.
                if (!string.IsNullOrWhiteSpace(vReportAmcRefundParamSC.CBRANCHCODE))
                    vCondition += string.Format(" and tblclmast.cbranchcode= '{0}' ", EscapeSqlLiteral(vReportAmcRefundParamSC.CBRANCHCODE));
                // The family range is applied only when both ends are non-blank; one end alone
                // adds nothing. The comparisons are string comparisons and include both ends.
                if (!string.IsNullOrWhiteSpace(vReportAmcRefundParamSC.CFROMFAMILYCODE) && !string.IsNullOrWhiteSpace(vReportAmcRefundParamSC.CTOFAMILYCODE))
                    vCondition += string.Format(" and (tblclmast.cfamilycode >= '{0}' and tblclmast.cfamilycode <= '{1}' )", EscapeSqlLiteral(vReportAmcRefundParamSC.CFROMFAMILYCODE), EscapeSqlLiteral(vReportAmcRefundParamSC.CTOFAMILYCODE));
                // The client id range needs CODE true and both ends given; the client name range
                // below likewise needs ALPHA.
                if (!string.IsNullOrWhiteSpace(vReportAmcRefundParamSC.CFROMCLIENTID) && !string.IsNullOrWhiteSpace(vReportAmcRefundParamSC.CTOCLIENTID) && vReportAmcRefundParamSC.CODE)
                    vCondition += string.Format(" and (tblclmast.cclientboid >= '{0}' and tblclmast.cclientboid <= '{1}' )", EscapeSqlLiteral(vReportAmcRefundParamSC.CFROMCLIENTID), EscapeSqlLiteral(vReportAmcRefundParamSC.CTOCLIENTID));
                if (!string.IsNullOrWhiteSpace(vReportAmcRefundParamSC.CFROMCLIENTNAME) && !string.IsNullOrWhiteSpace(vReportAmcRefundParamSC.CTOCLIENTNAME) && vReportAmcRefundParamSC.ALPHA)
                    vCondition += string.Format(" and (tblclmast.cclientname >= '{0}' and tblclmast.cclientname <= '{1}' )", EscapeSqlLiteral(vReportAmcRefundParamSC.CFROMCLIENTNAME), EscapeSqlLiteral(vReportAmcRefundParamSC.CTOCLIENTNAME));

                // The explicit client list applies only when NONE is set. For example, UDSClients
                // 1201,1202 adds And Tblclmast.Cclientboid in ('1201','1202').
                if (!string.IsNullOrWhiteSpace(vReportAmcRefundParamSC.UDSClients) && vReportAmcRefundParamSC.NONE)
                    vCondition += string.Format(" And  Tblclmast.Cclientboid in {0} ", BuildSqlInList(vReportAmcRefundParamSC.UDSClients));

                // The account-closing-date range is always added and includes both ends. Dates are
                // formatted dd/MM/yyyy to match the dd/mm/yyyy mask in to_date.
                vCondition += string.Format(" and (tblcldetails.DACCOUNTCLOSINGDATE>=to_date('{0}','dd/mm/yyyy') and tblcldetails.DACCOUNTCLOSINGDATE<=to_date('{1}','dd/mm/yyyy')) ", vReportAmcRefundParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vReportAmcRefundParamSC.DTODATE.ToString("dd/MM/yyyy"));

                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    // For branch users, this limits results to branches linked to the login in
                    // tblInternetUser for the current financial year, plus sub-branches in
                    // tbliesubbranch with Callowdplogin Y. The parenthesis opened here is closed
                    // at the end of the next string, so the two appends must stay together and in
                    // this order.
                    vCondition += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSqlLiteral(CurrUserObj.CFINANCIALYEAR), vReportAmcRefundParamSC.NFIRMNUMBER, EscapeSqlLiteral(CurrUserObj.LoginName));
                    vCondition += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vReportAmcRefundParamSC.NFIRMNUMBER, EscapeSqlLiteral(CurrUserObj.LoginName));
                }
                currentDataCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_amcrefundnew.sp_refundstatus");
                DALDatabase.SetResult(currentDatabase, currentDataCommand);
                currentDatabase.AddInParameter(currentDataCommand, "infirmnumber", DbType.Int64, vReportAmcRefundParamSC.NFIRMNUMBER);
                // icuact is sent as a single space character.
                currentDatabase.AddInParameter(currentDataCommand, "icuact", DbType.String, ' ');
                currentDatabase.AddInParameter(currentDataCommand, "icFromdate", DbType.String, vReportAmcRefundParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(currentDataCommand, "icTodate", DbType.String, vReportAmcRefundParamSC.DTODATE.ToString("dd/MM/yyyy"));
                // The assembled predicate text is passed to the procedure as an ordinary string
                // input.
                currentDatabase.AddInParameter(currentDataCommand, "iccondition", DbType.String, vCondition);
                DALDatabase.AddCursor(currentDatabase, currentDataCommand, "cur_out_first_table");
                // LoadDataSet fills the table named TblTempamcfund, which the return statement
                // reads back by that same name.
                currentDatabase.LoadDataSet(currentDataCommand, vDataSet, "TblTempamcfund");
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
            }
            finally
            {
                if (currentDataCommand != null) currentDataCommand.Dispose();
            }
            return vDataSet.Tables["TblTempamcfund"];
        }
        #endregion

        #region PUBLIC METHODS
        #endregion
    }
}
