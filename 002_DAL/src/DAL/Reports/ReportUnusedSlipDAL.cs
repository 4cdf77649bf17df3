/*
 * Loads the data for the unused instruction slip report and the client list that feeds it.
 * GetClientList passes the firm, date range and BO id to the external TelraVio utility over
 * this object's Oracle connection. It also passes the logged-in user's branch flag, financial year
 * and login name. GetDataForUnusedSlip turns the search parameters into one SQL condition string.
 * It sends that string with the dates to a stored procedure that returns three cursors. Both
 * methods read the current user and database held by DALBase.
 */
using System;
using System.Data;
using System.Data.Common;
using Model;
using DAL.Exceptions;
using Model.Reports;
using Model.Authentication;
using Oracle.ManagedDataAccess.Client;
namespace DAL.Reports
{
    public sealed class ReportUnusedSlipDAL : DALBase
    {
        public ReportUnusedSlipDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        /// <summary>
        /// Returns the utility's table only when the return message starts with OK after trimming.
        /// Any other message gives null, and so does a caught exception once SendException returns.
        /// </summary>
        public DataTable GetClientList(int vFirmnumber, DateTime vFromdate, DateTime vTodate, string vBoid)
        {

            string vReturnMessage = "";
            try
            {
                TelraVio.Utility vLdCDSLDLL = new TelraVio.Utility();
                vLdCDSLDLL.OraConnection = this.currentDatabase;
                DataTable vResultDataSet = vLdCDSLDLL.GetBoSingle(vFirmnumber, vFromdate, vTodate, vBoid, CurrUserObj.IsBranchLogin == "Y"
                    , CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out vReturnMessage, true);
                // Substring(0, 2) throws when the trimmed message has fewer than two characters.
                // Such a message therefore ends in the catch block, not the else branch.
                if (vReturnMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return vResultDataSet;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Builds iccond from zero or more clauses, each starting with ' and ', and sends it to the
        /// procedure unchanged. With no filters set it stays an empty string.
        /// </summary>
        public DataSet GetDataForUnusedSlip(ReportUnusedSlipParamSC vReportUnusedSlipParamSC)
        {

            DataSet vDataSet = new DataSet();
            DbCommand vDbCommand = null;
            string _icconditionclient = string.Empty;
            try
            {
                // The BO id range is added only when both bounds are non-blank and CODE is true.
                // The comparison is on strings, so from '100' to '200' gives cclientboid>='100'
                // and cclientboid<='200', a lexical range rather than a numeric one.
                if ((!string.IsNullOrWhiteSpace(vReportUnusedSlipParamSC.CFROMCLIENTID) && (!string.IsNullOrWhiteSpace(vReportUnusedSlipParamSC.CTOCLIENTID))
                          && vReportUnusedSlipParamSC.CODE))
                {
                    _icconditionclient += string.Format(" and (tblclmast.cclientboid>='{0}' and tblclmast.cclientboid<='{1}')", EscapeSqlLiteral(vReportUnusedSlipParamSC.CFROMCLIENTID), EscapeSqlLiteral(vReportUnusedSlipParamSC.CTOCLIENTID));
                }
                // The name range follows the same rule under ALPHA. When both flags are set, the
                // two ranges are joined with and, so a client must fall inside both.
                if ((!string.IsNullOrWhiteSpace(vReportUnusedSlipParamSC.CFROMCLIENTNAME) && (!string.IsNullOrWhiteSpace(vReportUnusedSlipParamSC.CTOCLIENTNAME))
                         && vReportUnusedSlipParamSC.ALPHA))
                {
                    _icconditionclient += string.Format(" and (tblclmast.cclientname>='{0}' and tblclmast.cclientname<='{1}')", EscapeSqlLiteral(vReportUnusedSlipParamSC.CFROMCLIENTNAME), EscapeSqlLiteral(vReportUnusedSlipParamSC.CTOCLIENTNAME));
                }

                // For branch logins, clients are limited to two sets of branches joined by a
                // union. The first is the branches linked to this operator in tblInternetUser for
                // the financial year. The second is sub-branches in tbliesubbranch that have
                // Callowdplogin set to Y.
                if (vReportUnusedSlipParamSC.IsBranchLogin)
                {
                    
                  // This append opens the subquery parenthesis and the next one closes it after
                  // the union. The two must stay together and in this order, or the condition is
                  // left unbalanced.
                  _icconditionclient += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSqlLiteral(vReportUnusedSlipParamSC.CFINANCIALYEAR), vReportUnusedSlipParamSC.NFIRMNUMBER, EscapeSqlLiteral(vReportUnusedSlipParamSC.UserName));
                    _icconditionclient += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vReportUnusedSlipParamSC.NFIRMNUMBER, EscapeSqlLiteral(vReportUnusedSlipParamSC.UserName));
                    
                
                }
              
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.PK_DATA.sp_getdatafordislet");
                this.currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int64, vReportUnusedSlipParamSC.NFIRMNUMBER);
                // Both dates are sent as dd/MM/yyyy strings, not as date values.
                this.currentDatabase.AddInParameter(vDbCommand, "icfromdate", DbType.String, vReportUnusedSlipParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                this.currentDatabase.AddInParameter(vDbCommand, "ictodate", DbType.String, vReportUnusedSlipParamSC.DTODATE.ToString("dd/MM/yyyy"));
                this.currentDatabase.AddInParameter(vDbCommand, "icunuseddis", DbType.String, "Y");
                this.currentDatabase.AddInParameter(vDbCommand, "icmaindata", DbType.String, "select '1' as  nst from dual");
                this.currentDatabase.AddInParameter(vDbCommand, "iccond", DbType.String, _icconditionclient);
                // The three output cursors are bound in this order after the input parameters.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_third_table");
                string[] vStrResultedTable = { "TblDummy", "TblUnusedslip", "TblAuthorisesign" };               
                vDataSet = this.currentDatabase.ExecuteDataSet(vDbCommand);
               

            }
            catch (Exception ex)
            {
                // vDataSet starts as an empty DataSet. If SendException returns after a failure,
                // the caller gets an empty set rather than null.
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }

            return vDataSet;
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside its quoted SQL literal, e.g. AB'C
        /// becomes AB''C. Null passes through as null.
        /// </summary>
        private static string EscapeSqlLiteral(string vValue)
        {
            return vValue == null ? null : vValue.Replace("'", "''");
        }



    }
}
