/*
 * Supplies the cash/bank and journal voucher register reports. One method queries the
 * general-ledger accounts in the bank and cash groups directly. The two register methods forward a
 * CashBankAndJVRegisterReportParam to a new RptMainReports bound to currentDatabase. They return
 * its table only when the returned status reads OK, and null otherwise.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data;
using TelraVio;
using Model.Authentication;
using Model.Common;
using Oracle.ManagedDataAccess.Client;
using Model;
using Model.Reports;

namespace DAL.Reports
{
    public sealed class CashBankAndJVRegisterReportDAL: DALBase
    {

        public CashBankAndJVRegisterReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) { }

        /// <summary>
        /// Lists bank and cash accounts with the firm's ndpid, ordered by ndpid and then account
        /// name. A vFirmnumber of 0 means every firm, and a blank vCBcode means every account.
        /// </summary>
        public DataTable GetListForCB(long vFirmnumber,string vCBcode, string vBranchCode)
        {
            DataSet DsResult = null;
            DbCommand dbCommand = null;
            StringBuilder sbQuery = new StringBuilder();

            try
            {
                #region SQL
                // AppendLine ends each fragment with a line break, which separates the SQL clauses
                // just as a space would.
                sbQuery.AppendLine("select tblgeneralacct.nfirmnumber,tblcompany.ndpid, tblgeneralacct.caccountcode,tblgeneralacct.caccountname  from tblgeneralacct,tblcompany  where tblgeneralacct.nfirmnumber=tblcompany.nfirmnumber  ");
                // The parentheses keep the OR inside this one filter. Without them, the join and
                // every later condition would apply only to CASHACCTS rows.
                sbQuery.AppendLine("and  (cgroupcode='BANKACCTS' OR cgroupcode='CASHACCTS')  ");
                if (vFirmnumber != 0)
                    sbQuery.AppendLine(string.Format(" and tblgeneralacct.nfirmnumber = '{0}' ",vFirmnumber));
                if (!string.IsNullOrWhiteSpace(vCBcode))
                    sbQuery.AppendLine(string.Format(" and tblgeneralacct.caccountcode = '{0}' ", vCBcode.Replace("'", "''")));
                sbQuery.AppendLine("Order by  tblcompany.ndpid ,tblgeneralacct.caccountname   ");
                #endregion
                dbCommand = currentDatabase.GetSqlStringCommand(sbQuery.ToString());

                DsResult = currentDatabase.ExecuteDataSet(dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return DsResult.Tables[0];
        }

        /// <summary>
        /// Builds the cash/bank register. The account code, dates, branch and sort order come from
        /// the parameter object, and success needs only an OK prefix on the status.
        /// </summary>
        public DataTable GetDataForCBReg(CashBankAndJVRegisterReportParam vReportCBJVRegParamSC)
        {
            string strmsg = "";

            try
            {
                RptMainReports RptMaster = new RptMainReports();
                RptMaster.OraConnection = currentDatabase;
                DataTable DTResult = RptMaster.GetDataForCBReg(
                    vReportCBJVRegParamSC.NFIRMNUMBER,
                    vReportCBJVRegParamSC.FinancialYear,
                    vReportCBJVRegParamSC.CFROMCODE,
                    vReportCBJVRegParamSC.DFROMDATE,
                    vReportCBJVRegParamSC.DTODATE,
                    vReportCBJVRegParamSC.CBRANCHCODE,
                    vReportCBJVRegParamSC.NSORTORDER,
                    out strmsg,
                    true
                 );
                // A status shorter than two characters after trimming makes Substring throw, and
                // the catch turns that into null as well.
                if (strmsg.Trim().Substring(0, 2) != "OK") { return null; }
                return DTResult;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Builds the journal register by voucher number range and dates. Unlike the cash/bank
        /// register, it requires the status to be exactly OK after trimming.
        /// </summary>
        public DataTable GetDataForJVReg(CashBankAndJVRegisterReportParam vReportCBJVRegParamSC)
        {
            string strmsg = "";

            try
            {
                RptMainReports RptMaster = new RptMainReports();
                RptMaster.OraConnection = currentDatabase;
                DataTable DTResult = RptMaster.GetDataForJVReg(
                    vReportCBJVRegParamSC.NFIRMNUMBER,
                    vReportCBJVRegParamSC.FinancialYear,
                    vReportCBJVRegParamSC.CJVFROMNO,
                    vReportCBJVRegParamSC.CJVTONO,
                    vReportCBJVRegParamSC.DFROMDATE,
                    vReportCBJVRegParamSC.DTODATE,
                    vReportCBJVRegParamSC.CBRANCHCODE,
                    vReportCBJVRegParamSC.CJVFILTERDETAILS,
                    out strmsg,
                    false
                 );
                if (strmsg.Trim() != "OK") { return null; }
                return DTResult;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

    }

}
