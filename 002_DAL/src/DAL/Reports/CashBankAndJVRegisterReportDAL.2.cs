/*
 * Supplies data for the cash/bank and journal voucher register reports. GetListForCB builds its
 * own SQL to list cash and bank ledger accounts together with their company's ndpid. The two
 * register methods hand fields of a CashBankAndJVRegisterReportParam to an RptMainReports on the
 * same inherited connection. They return its table only when the status text reports OK, and
 * report errors through DALException.SendException.
 */
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using TelraVio;
using System;
using System.Data;
using System.Data.Common;
using System.Text;


namespace DAL.Reports
{
    #region CashBankAndJVRegisterReport
    public sealed class CashBankAndJVRegisterReportDAL : DALBase
    {
        public CashBankAndJVRegisterReportDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }
        public DataTable GetListForCB(long vFirmnumber, string vCBcode, string vBranchCode)
        {

            DataSet ds = null;
            DbCommand dbCmd = null;
            StringBuilder v = new StringBuilder();
            try
            {
                v.AppendLine("select TBLCDSLGENERALACCT.nfirmnumber,TBLCDSLCOMPANY.ndpid, TBLCDSLGENERALACCT.caccountcode,TBLCDSLGENERALACCT.caccountname " +
                           " from TBLCDSLGENERALACCT,TBLCDSLCOMPANY " +
                           " where TBLCDSLGENERALACCT.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber  ");
                // Restricts the list to accounts in the BANKACCTS or CASHACCTS groups.
                v.AppendLine("and  (cgroupcode='BANKACCTS' OR cgroupcode='CASHACCTS')  ");

                // A firm number of 0 drops the firm filter, so accounts of every firm joined to
                // TBLCDSLCOMPANY are listed.
                if (vFirmnumber != 0)
                    v.AppendLine($" and TBLCDSLGENERALACCT.nfirmnumber = '{vFirmnumber}' ");

                // The placeholder here and the parameter added after the command is built use the
                // same blank test, so :CBCODE always has a matching parameter.
                if (!string.IsNullOrWhiteSpace(vCBcode))
                    v.AppendLine(" and TBLCDSLGENERALACCT.caccountcode = :CBCODE ");

                // Rows come back ordered by ndpid, then by account name.
                v.AppendLine($"Order by  TBLCDSLCOMPANY.ndpid ,TBLCDSLGENERALACCT.caccountname   ");

                dbCmd = currentDatabase.GetSqlStringCommand(v.ToString());
                if (!string.IsNullOrWhiteSpace(vCBcode))
                    currentDatabase.AddInParameter(dbCmd, "CBCODE", DbType.String, vCBcode);
                ds = currentDatabase.ExecuteDataSet(dbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // Disposing in finally releases the command whether the query succeeded or threw.
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
            return ds.Tables[0];
        }

        public DataTable GetDataForCBReg(CashBankAndJVRegisterReportParam vReportCBJVRegParamSC)
        {
            string vMessageText = "";
            try
            {

                var v = new RptMainReports { OraConnection = currentDatabase };

                // Forwards the from-code, branch and sort order. Success needs only the first two
                // trimmed status characters to be OK.
                var result = v.GetDataForCBReg(vReportCBJVRegParamSC.NFIRMNUMBER, vReportCBJVRegParamSC.FinancialYear, vReportCBJVRegParamSC.CFROMCODE, vReportCBJVRegParamSC.DFROMDATE, vReportCBJVRegParamSC.DTODATE, vReportCBJVRegParamSC.CBRANCHCODE, vReportCBJVRegParamSC.NSORTORDER, ref vMessageText, true);
                if (vMessageText.Trim().Substring(0, 2) != "OK")
                    return null;
                else
                    return result;

            }
            catch (Exception ex)
            {

                DALException.SendException(ex);
                return null;
            }

        }

        public DataTable GetDataForJVReg(CashBankAndJVRegisterReportParam vReportCBJVRegParamSC)
        {

            string vMessageText = "";

            try
            {

                var v = new RptMainReports { OraConnection = currentDatabase };
                // Forwards the JV number range and CJVFILTERDETAILS. Unlike the cash/bank
                // register, this needs the trimmed status to be exactly OK.
                var result = v.GetDataForJVReg(vReportCBJVRegParamSC.NFIRMNUMBER, vReportCBJVRegParamSC.FinancialYear, vReportCBJVRegParamSC.CJVFROMNO, vReportCBJVRegParamSC.CJVTONO, vReportCBJVRegParamSC.DFROMDATE, vReportCBJVRegParamSC.DTODATE, vReportCBJVRegParamSC.CBRANCHCODE, vReportCBJVRegParamSC.CJVFILTERDETAILS, ref vMessageText, false);
                if (vMessageText.Trim() != "OK")
                    return null;
                else
                    return result;

            }
            catch (Exception ex)
            {

                DALException.SendException(ex);
                return null;
            }
        }
    }
    #endregion
}
