/*
 * Lists voucher series with their company, branch name and, where one exists, the name of the bank
 * account linked by cbankcode. Optional filters are appended to the SQL text: a series code range,
 * a description range or an explicit code list. Branch users see only series of the branches they
 * may access. Results are ordered by description when NSORTORDER is 0 and by code otherwise.
 */
using System;
using System.Data;
using System.Text;
using Model;
using Oracle.ManagedDataAccess.Client;
using Model.Reports;
using System.Data.Common;

namespace DAL.Reports.Master
{
    public sealed class ReportVoucherSeriesDAL : DALBase
    {
        #region constructor
        public ReportVoucherSeriesDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion constructor

        /// <summary>
        /// Doubles single quotes so the value can go inside a SQL literal; null stays null.
        /// </summary>
        private static string SqlText(string vValue)
        {
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        /// <summary>
        /// Follows the same rules as ReportPOARegDAL.SqlInList: it removes an optional outer
        /// parenthesis and unwraps quoted items, then re-quotes each comma-separated item, so A1,
        /// 'B2' becomes ('A1','B2').
        /// </summary>
        private static string SqlInList(string vList)
        {
            string sList = vList.Trim();
            if (sList.StartsWith("(") && sList.EndsWith(")"))
                sList = sList.Substring(1, sList.Length - 2);
            StringBuilder sbList = new StringBuilder();
            foreach (string sItem in sList.Split(','))
            {
                string sValue = sItem.Trim();
                if (sValue.Length >= 2 && sValue.StartsWith("'") && sValue.EndsWith("'"))
                    sValue = sValue.Substring(1, sValue.Length - 2).Replace("''", "'");
                sbList.Append(sbList.Length == 0 ? "(" : ",").Append("'").Append(SqlText(sValue)).Append("'");
            }
            return sbList.Append(")").ToString();
        }

        public DataTable GetVoucherData(RVoucherSeriesSC vRVoucherSeriesSC)
        {
            DataSet dschklst = null;
            DbCommand cmd = null;
            string vSqlStmt = string.Empty;
            try
            {
                vSqlStmt = "Select tblcompany.nfirmnumber,tblcompany.ndpid,cseriescode,cseriesdescription,cseriestag,cseriesmonth, cseriestype,dseriesdate,nlastseriesno,cbranchname,ncorrelate, ";
                vSqlStmt += " caccountname From tblcompany,tblseries,tblbrmast,tblgeneralacct Where  tblseries.nfirmnumber=tblbrmast.nfirmnumber";
                // The (+) joins keep a series that has no bank code or no matching tblgeneralacct
                // row; its caccountname is then null. The branch join is inner, so a series
                // without a tblbrmast row is left out.
                vSqlStmt += " And tblseries.cbranchcode=tblbrmast.cbranchcode and tblseries.nfirmnumber=tblgeneralacct.nfirmnumber(+) and tblseries.cbankcode=tblgeneralacct.caccountcode(+)";
                // The where clause has no firm filter; NFIRMNUMBER appears only inside the branch
                // subquery below.
                vSqlStmt += " and tblseries.nfirmnumber=tblcompany.nfirmnumber ";
                // Each range applies only when both ends are filled and its flag (CODE or ALPHA)
                // is set; the list filter needs NONE.
                if (!string.IsNullOrWhiteSpace(vRVoucherSeriesSC.CFROMCODE) & !string.IsNullOrWhiteSpace(vRVoucherSeriesSC.CTOCODE) && vRVoucherSeriesSC.CODE)
                {
                    vSqlStmt += string.Format(" And (tblseries.cseriescode >= '{0}' ", SqlText(vRVoucherSeriesSC.CFROMCODE));
                    vSqlStmt += string.Format(" And tblseries.cseriescode <= '{0}' )", SqlText(vRVoucherSeriesSC.CTOCODE));
                }
                if (!string.IsNullOrWhiteSpace(vRVoucherSeriesSC.CFROMDESC) & !string.IsNullOrWhiteSpace(vRVoucherSeriesSC.CTODESC) && vRVoucherSeriesSC.ALPHA)
                {
                    vSqlStmt += string.Format(" And (tblseries.cseriesdescription >= '{0}' ", SqlText(vRVoucherSeriesSC.CFROMDESC));
                    vSqlStmt += string.Format(" And tblseries.cseriesdescription <= '{0}' )", SqlText(vRVoucherSeriesSC.CTODESC));
                }

                if (!string.IsNullOrWhiteSpace(vRVoucherSeriesSC.UDSOTHERS) && vRVoucherSeriesSC.NONE)
                { vSqlStmt += string.Format(" And  tblseries.cseriescode in {0} ", SqlInList(vRVoucherSeriesSC.UDSOTHERS)); }

                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    // These two strings make one parenthesized subquery, opened after "in" and
                    // closed after the union, and must stay paired.
                    vSqlStmt += string.Format(" and tblseries.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", SqlText(CurrUserObj.CFINANCIALYEAR), vRVoucherSeriesSC.NFIRMNUMBER, SqlText(CurrUserObj.LoginName));
                    vSqlStmt += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y' ) ", vRVoucherSeriesSC.NFIRMNUMBER, SqlText(CurrUserObj.LoginName));
                }

                if (vRVoucherSeriesSC.NSORTORDER == 0)
                    vSqlStmt += " order by cseriesdescription  ";
                else
                    vSqlStmt += " order by cseriescode  ";


                cmd = currentDatabase.GetSqlStringCommand(vSqlStmt);

                dschklst = currentDatabase.ExecuteDataSet(cmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            return dschklst.Tables[0];
        }
    }
}
