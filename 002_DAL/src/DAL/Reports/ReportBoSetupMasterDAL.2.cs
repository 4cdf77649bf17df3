/*
 * Serves the BO setup master report screens for one firm. GetSingleClientList and
 * GetClientStatusList run inline SQL and hand the rows to a caller-supplied BorrowReader: clients
 * whose accounts opened in a date range, and the list of DP statuses. GetBoSetup passes the report
 * filters to TelraVio.MainReport and returns its DataTable. Each method builds its own command or
 * report object. Every method passes errors to DALException.SendException.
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
    public sealed class ReportBoSetupMasterDAL : DALBase
    {
        public ReportBoSetupMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #region Bo Setup Master Report-Start
        /// <summary>
        /// Joins the client master to its details row on firm number and client BO id. It keeps
        /// clients of the given firm whose account opening date lies between the From and To dates,
        /// with both bounds inclusive. No rows are returned; DALDatabase.ExecuteReader reads them
        /// through vBorrowReader.
        /// </summary>
        public void GetSingleClientList(RBoSetupMasterSC vRBoSetupMasterSC, BorrowReader vBorrowReader)
        {
            string selectQuery = string.Empty;
            DbCommand selectCommand = null;
            try
            {
                selectQuery = "Select TBLCDSLCLMAST.cclientboid as cClientBoId, TBLCDSLCLMAST.cclientname as cClientName, TBLCDSLCLMAST.nfirmnumber as nfirmnumber, TBLCDSLCLMAST.cbranchcode as cBranchCode, TBLCDSLCLMAST.cfamilycode as cFamilyCode ";
                selectQuery += " from TBLCDSLCLMAST,TBLCDSLCLDETAILS where TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ";
                // The firm number goes into the text as-is. Each date is rendered as dd/MM/yyyy to
                // match the Oracle mask, so only the calendar date is sent, and to_date turns each
                // bound into midnight of that day.
                selectQuery += string.Format(" and TBLCDSLCLMAST.nfirmnumber={0} and (TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{1}','dd/mm/yyyy') and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{2}','dd/mm/yyyy') ) ", vRBoSetupMasterSC.NFIRMNUMBER, vRBoSetupMasterSC.DFROMDATE.ToString("dd/MM/yyyy"), vRBoSetupMasterSC.DTODATE.ToString("dd/MM/yyyy"));

                // For a branch login, clients are limited to the branches this operator may see.
                // These are the branches listed for the operator in tblCdslInetuser for the
                // current financial year, plus sub-branches in TBLCDSLIESUBBRANCH marked
                // Callowdplogin = 'Y'.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    selectQuery += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear=:pFinancialYear and tblCdslInetuser.nfirmnumber={0} and tblCdslInetuser.cOperator=:pOperator    ",
                         vRBoSetupMasterSC.NFIRMNUMBER);

                    // This fragment closes the parenthesis opened by the previous append, so the
                    // two appends must always be added together.
                    selectQuery += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator=:pSubOperator and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ",
                        vRBoSetupMasterSC.NFIRMNUMBER);
                }

                selectCommand = currentDatabase.GetSqlStringCommand(selectQuery);
                // The three bind variables appear in the SQL only in the branch-login case, so
                // they are added under the same test. They are added in the order their
                // placeholders appear. The login name is bound twice because the operator and
                // sub-branch placeholders have different names.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    currentDatabase.AddInParameter(selectCommand, "pFinancialYear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                    currentDatabase.AddInParameter(selectCommand, "pOperator", DbType.String, CurrUserObj.LoginName);
                    currentDatabase.AddInParameter(selectCommand, "pSubOperator", DbType.String, CurrUserObj.LoginName);
                }
                DALDatabase.ExecuteReader(currentDatabase, selectCommand, vBorrowReader, true);
            }
            catch (Exception vException) { DALException.SendException(vException); }
            finally { if (selectCommand != null) selectCommand.Dispose(); }
        }
        #endregion

        #region Bo Setup Master Report-Start
        /// <summary>
        /// Returns every DP status code with its description, sorted by description, through
        /// vBorrowReader. It applies no firm or user filter.
        /// </summary>
        public void GetClientStatusList(BorrowReader vBorrowReader)
        {
            string selectQuery = string.Empty;
            DbCommand selectCommand = null;
            try
            {
                selectQuery = "select cdpstatusdescription, cdpstatus as cdpstatus from TBLCDSLDPSTATUS  Order by cdpstatusdescription";
                selectCommand = currentDatabase.GetSqlStringCommand(selectQuery);
                DALDatabase.ExecuteReader(currentDatabase, selectCommand, vBorrowReader, true);
            }
            catch (Exception vException) { DALException.SendException(vException); }
            finally { if (selectCommand != null) selectCommand.Dispose(); }
        }
        #endregion

        
        /// <summary>
        /// Delegates the BO setup report to TelraVio.MainReport, passing the filters from
        /// vRBoSetupMasterSC and the user's branch-login flag, financial year and login name. The
        /// firm number is cast to long for the call. The report writes its status into lvRetVal,
        /// and a null result means that status did not start with OK.
        /// </summary>
        public DataTable GetBoSetup(RBoSetupMasterSC vRBoSetupMasterSC)
        {
            DataTable lvTempDataTable = null;
            try
            {
                lvTempDataTable = new DataTable();
                string lvRetVal = "";
                TelraVio.MainReport MR = new TelraVio.MainReport();
                // The report object runs its queries on this DAL's currentDatabase, so this must
                // be set before GetBoSetup is called.
                MR.OraConnection = currentDatabase;
                lvTempDataTable = MR.GetBoSetup((long)vRBoSetupMasterSC.NFIRMNUMBER, vRBoSetupMasterSC.DFROMDATE, vRBoSetupMasterSC.DTODATE, vRBoSetupMasterSC.CBRANCHCODE,
                    vRBoSetupMasterSC.CFROMCLIENTNAME, vRBoSetupMasterSC.CTOCLIENTNAME,
                    vRBoSetupMasterSC.ALPHA, vRBoSetupMasterSC.CFROMCLIENTID, vRBoSetupMasterSC.CTOCLIENTID, vRBoSetupMasterSC.CODE, vRBoSetupMasterSC.UDSClients,
                    vRBoSetupMasterSC.NONE, vRBoSetupMasterSC.CISMINOR, vRBoSetupMasterSC.NSORTORDER,
                    CurrUserObj.IsBranchLogin, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref lvRetVal, false);

                // Only the first two characters are checked, so a status such as "OK" followed by
                // a message still succeeds. A trimmed status shorter than two characters is
                // treated as a failure.
                if (!lvRetVal.Trim().StartsWith("OK", StringComparison.Ordinal))
                {
                    return null;
                }
                else
                {
                    MR = null;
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
            // Reached only after an exception, once SendException returns. The result is then the
            // empty table created at the start, or the report's table if the call had already
            // assigned it.
            return lvTempDataTable;

        }
    }
}
