/*
 * Serves the AMC refund report in two ways. GetClientListForAmcRefund asks the MISReports
 * component for a firm's refund clients over a date range and checks the OK status.
 * GetDataReportAmcRefund builds an SQL condition fragment from the parameter model and session,
 * quoting text values with the two private helpers. It then passes that fragment, with the firm
 * and date range, to the stored procedure dpcdsl.pk_amcrefundnew.sp_refundstatus and loads the
 * procedure's output cursor into a named DataSet table.
 */
using System;
using System.Data;

using System.Data.Common;


using MISReportModel = BelmeRa.Model.MISReports;
using ReportModel = BelmeRa.Model.Reports;

using BelmeRa.Model;

using BelmeRa.Model.Authentication;

using TelraVio;

namespace DAL.MISReport
{
    public sealed class ReportAmcRefundDAL : DALBase
    {
        public ReportAmcRefundDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }


        #region GetClientListForAmcRefund data
        public DataTable GetClientListForAmcRefund(int vFirmnumber, DateTime vFromDate, DateTime vToDate, string vClientboid)
        {
            string cGeneratedReport = string.Empty;
            try
            {
                TelraVio.MISReports oReport = new TelraVio.MISReports();
                oReport.OraConnection = currentDatabase;
                // IsBranchLogin becomes true only for exactly "Y". The financial year and login
                // name come from the session.
                DataTable vDtbl = oReport.GetClientListForAmcRefund(vFirmnumber, vFromDate, vToDate, vClientboid,
                                                                    (CurrUserObj.IsBranchLogin == "Y" ? true : false),
                                                                    CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref cGeneratedReport, true);

                // check status
                if (cGeneratedReport.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return vDtbl;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        #endregion

        #region GetDataReportAmcRefund data
        /// <summary>
        /// Every fragment added to cString begins with and, so the string is a chain of extra
        /// conditions on TBLCDSLCLMAST and TBLCDSLCLDETAILS that the procedure receives as text. A
        /// blank input drops its filter entirely.
        /// </summary>
        public DataTable GetDataReportAmcRefund(MISReportModel.ReportAmcRefundParamSC vReportAmcRefundParamSC)
        {
            string cString = string.Empty;
            DataSet DSet = new DataSet();
            DbCommand cmdQueryBranch = null;

            try
            {
                if (!string.IsNullOrWhiteSpace(vReportAmcRefundParamSC.CBRANCHCODE))
                    cString += string.Format(" and TBLCDSLCLMAST.cbranchcode= '{0}' ", EscapeSqlText(vReportAmcRefundParamSC.CBRANCHCODE));

                // The family range applies only when both bounds are non-blank. It compares as
                // text and is inclusive at both ends, so F001 to F010 keeps F005 and any other
                // code that sorts between them as a string.
                if (!string.IsNullOrWhiteSpace(vReportAmcRefundParamSC.CFROMFAMILYCODE) && !string.IsNullOrWhiteSpace(vReportAmcRefundParamSC.CTOFAMILYCODE))
                    cString += string.Format(" and (TBLCDSLCLMAST.cfamilycode >= '{0}' and TBLCDSLCLMAST.cfamilycode <= '{1}' )", EscapeSqlText(vReportAmcRefundParamSC.CFROMFAMILYCODE), EscapeSqlText(vReportAmcRefundParamSC.CTOFAMILYCODE));

                // The client id range needs both ids and the CODE switch. The client name range
                // below likewise needs ALPHA, so each switch decides whether its range is used.
                if (!string.IsNullOrWhiteSpace(vReportAmcRefundParamSC.CFROMCLIENTID) && !string.IsNullOrWhiteSpace(vReportAmcRefundParamSC.CTOCLIENTID) && vReportAmcRefundParamSC.CODE)
                    cString += string.Format(" and (TBLCDSLCLMAST.cclientboid >= '{0}' and TBLCDSLCLMAST.cclientboid <= '{1}' )", EscapeSqlText(vReportAmcRefundParamSC.CFROMCLIENTID), EscapeSqlText(vReportAmcRefundParamSC.CTOCLIENTID));

                if (!string.IsNullOrWhiteSpace(vReportAmcRefundParamSC.CFROMCLIENTNAME) && !string.IsNullOrWhiteSpace(vReportAmcRefundParamSC.CTOCLIENTNAME) && vReportAmcRefundParamSC.ALPHA)
                    cString += string.Format(" and (TBLCDSLCLMAST.cclientname >= '{0}' and TBLCDSLCLMAST.cclientname <= '{1}' )", EscapeSqlText(vReportAmcRefundParamSC.CFROMCLIENTNAME), EscapeSqlText(vReportAmcRefundParamSC.CTOCLIENTNAME));
               
                // The UDS client list is used only when the NONE switch is set. BuildSqlTextList
                // turns it into a quoted IN list.
                if (!string.IsNullOrWhiteSpace(vReportAmcRefundParamSC.UDSClients) && vReportAmcRefundParamSC.NONE)
                    cString += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildSqlTextList(vReportAmcRefundParamSC.UDSClients));

                // The account closing date filter is always added and is inclusive on both days.
                // The dates are written as dd/MM/yyyy literals to match the to_date mask.
                cString += string.Format(" and (TBLCDSLCLDETAILS.DACCOUNTCLOSINGDATE>=to_date('{0}','dd/mm/yyyy') and TBLCDSLCLDETAILS.DACCOUNTCLOSINGDATE<=to_date('{1}','dd/mm/yyyy')) ", vReportAmcRefundParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vReportAmcRefundParamSC.DTODATE.ToString("dd/MM/yyyy"));

                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    // This fragment opens the parenthesis of an IN subquery that the next line
                    // closes after the UNION, so the two appends must stay together and in this
                    // order. Together they limit branch users to branches tied to the login,
                    // either for the session's financial year in tblCdslInetuser or as a
                    // sub-branch with Callowdplogin set to Y.
                    cString += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(CurrUserObj.CFINANCIALYEAR), vReportAmcRefundParamSC.NFIRMNUMBER, EscapeSqlText(CurrUserObj.LoginName));
                    cString += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vReportAmcRefundParamSC.NFIRMNUMBER, EscapeSqlText(CurrUserObj.LoginName));
                }

                cmdQueryBranch = currentDatabase.GetStoredProcCommand("dpcdsl.pk_amcrefundnew.sp_refundstatus");
                DALDatabase.SetResult(currentDatabase, cmdQueryBranch);

                currentDatabase.AddInParameter(cmdQueryBranch, "infirmnumber", DbType.Int64, vReportAmcRefundParamSC.NFIRMNUMBER);
                // icuact receives a single space character, sent with DbType.String.
                currentDatabase.AddInParameter(cmdQueryBranch, "icuact", DbType.String, ' ');
                currentDatabase.AddInParameter(cmdQueryBranch, "icFromdate", DbType.String, vReportAmcRefundParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmdQueryBranch, "icTodate", DbType.String, vReportAmcRefundParamSC.DTODATE.ToString("dd/MM/yyyy"));
                // The assembled condition goes in as one text parameter. With no optional filters,
                // it still holds the closing-date range.
                currentDatabase.AddInParameter(cmdQueryBranch, "iccondition", DbType.String, cString);
                DALDatabase.AddCursor(currentDatabase, cmdQueryBranch, "cur_out_first_table");
                // LoadDataSet puts the cursor rows into a table named tblcdsltempAMCFUND inside
                // DSet, the same name looked up on return.
                currentDatabase.LoadDataSet(cmdQueryBranch, DSet, "tblcdsltempAMCFUND");
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmdQueryBranch != null) cmdQueryBranch.Dispose();
            }
            // If an exception stopped the load, DSet has no table of that name and the name lookup
            // returns null, so null also signals failure here.
            return DSet.Tables["tblcdsltempAMCFUND"];
        }

        /// <summary>
        /// Doubles each single quote so a value stays one SQL string literal; for example, O'Neil
        /// becomes O''Neil. Null passes through as null, which string.Format renders as empty text.
        /// </summary>
        private static string EscapeSqlText(string vValue)
        {
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        /// <summary>
        /// Accepts either a bare comma list or one wrapped in parentheses. For each item it removes
        /// surrounding single quotes, undoes doubled quotes and re-escapes, so quoted and unquoted
        /// input give the same result: 1201, 'X''Y' becomes ('1201','X''Y'). Empty items become ''
        /// entries. The caller must not pass null, because Trim would throw.
        /// </summary>
        private static string BuildSqlTextList(string vValue)
        {
            string cList = vValue.Trim();
            if (cList.StartsWith("(") && cList.EndsWith(")"))
                cList = cList.Substring(1, cList.Length - 2);

            string[] aItems = cList.Split(',');
            for (int i = 0; i < aItems.Length; i++)
            {
                string cItem = aItems[i].Trim();
                // The length check keeps a lone quote character from being treated as both an
                // opening and a closing quote.
                if (cItem.Length >= 2 && cItem.StartsWith("'") && cItem.EndsWith("'"))
                    cItem = cItem.Substring(1, cItem.Length - 2).Replace("''", "'");
                aItems[i] = "'" + EscapeSqlText(cItem) + "'";
            }
            return "(" + string.Join(",", aItems) + ")";
        }
    }
    #endregion GetDataReportAmcRefund data
}
