/*
 * Backs the cheque book issue register. GetSingleClientList streams to a BorrowReader the clients
 * of a firm who had cheques issued within a date range, limited to the operator's branches for a
 * branch login. GetRptCheqBookIssueInfo passes the register filters and user context to
 * TelraVio.MainReport. GetChqIssueZoomData fetches detail for one client and slip range. Both
 * report methods return null when the trimmed status is not exactly OK, or when an exception is
 * passed to DALException.SendException.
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
    public sealed class ReportChqbookIssueInfoDAL : DALBase
    {
        public ReportChqbookIssueInfoDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        #region Cheque Book Issue Register
        /// <summary>
        /// Joins TBLCDSLCLIENTCHQ to the client master on firm number and client BO id. distinct
        /// removes the repeat rows that arise when several cheque issues for the same client fall
        /// in the range.
        /// </summary>
        public void GetSingleClientList(RCheqbookIssueInfoSC vRCheqbookIssueInfoSC, BorrowReader vBorrowReader)
        {
            string selectQuery = string.Empty;
            DbCommand selectCommand = null;
            try
            {
                selectQuery = "select distinct TBLCDSLCLIENTCHQ.cclientboid as cClientBoId, TBLCDSLCLIENTCHQ.nfirmnumber as nfirmnumber, TBLCDSLCLMAST.cclientname as cClientName, TBLCDSLCLMAST.cbranchcode as cBranchCode, TBLCDSLCLMAST.cfamilycode as cFamilyCode ";

                // The firm number is formatted straight into the SQL text; only the branch-login
                // values below are bound as parameters.
                selectQuery += string.Format(" from TBLCDSLCLIENTCHQ ,TBLCDSLCLMAST where TBLCDSLCLIENTCHQ.nfirmnumber= {0} ", vRCheqbookIssueInfoSC.NFIRMNUMBER);

                selectQuery += string.Format(" and TBLCDSLCLIENTCHQ.nfirmnumber = TBLCDSLCLMAST.nfirmnumber and TBLCDSLCLIENTCHQ.cclientboid = TBLCDSLCLMAST.cclientboid  ");

                // Both dates are formatted dd/MM/yyyy to match the Oracle mask, so any time of day
                // is dropped. to_date then gives midnight, so the upper bound is taken as the
                // start of the day after the To date, exclusive.
                selectQuery += string.Format(" and TBLCDSLCLIENTCHQ.dIssuedon >= to_date('{0}','dd/mm/yyyy') and TBLCDSLCLIENTCHQ.dIssuedon < to_date('{1}','dd/mm/yyyy') + 1 ",  vRCheqbookIssueInfoSC.DFROMDATE.ToString("dd/MM/yyyy"),  vRCheqbookIssueInfoSC.DTODATE.ToString("dd/MM/yyyy"));

                // Branch logins see only clients in branches listed for the operator in
                // tblCdslInetuser for the current financial year, or in sub-branches marked
                // Callowdplogin = 'Y'.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    selectQuery += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear=:pFinancialYear and tblCdslInetuser.nfirmnumber={0} and tblCdslInetuser.cOperator=:pOperator    ",
                         vRCheqbookIssueInfoSC.NFIRMNUMBER);

                    // Closes the parenthesis opened by the previous append, so the two appends
                    // must stay paired.
                    selectQuery += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator=:pSubOperator  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ",
                        vRCheqbookIssueInfoSC.NFIRMNUMBER);
                }

                selectCommand = currentDatabase.GetSqlStringCommand(selectQuery);
                // Bind variables are added only when their placeholders exist, under the same
                // branch-login test, in placeholder order. The login name is bound to both
                // pOperator and pSubOperator.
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

        #region Cheque Book Issue Register
        /// <summary>
        /// Unlike the cheque book master reports, this call also sends the branch-login flag,
        /// financial year and login name along with the client name and id ranges, selection flags
        /// and sort order.
        /// </summary>
        public DataTable GetRptCheqBookIssueInfo(RCheqbookIssueInfoSC vRCheqbookIssueInfoSC)
        {
            string lvRetVal = "";
            DataTable lvTempDataTable = null;
            try
            {
                TelraVio.MainReport MR = new TelraVio.MainReport();
                MR.OraConnection = currentDatabase;
                lvTempDataTable = new DataTable();

                lvTempDataTable = MR.GetRptCheqBookIssueInfo((long)vRCheqbookIssueInfoSC.NFIRMNUMBER, vRCheqbookIssueInfoSC.DFROMDATE, vRCheqbookIssueInfoSC.DTODATE,
                    vRCheqbookIssueInfoSC.CFROMCLIENTNAME, vRCheqbookIssueInfoSC.CTOCLIENTNAME,
                    vRCheqbookIssueInfoSC.ALPHA, vRCheqbookIssueInfoSC.CFROMCLIENTID, vRCheqbookIssueInfoSC.CTOCLIENTID,
                    vRCheqbookIssueInfoSC.CODE, vRCheqbookIssueInfoSC.UDSClients,
                    vRCheqbookIssueInfoSC.UDS, vRCheqbookIssueInfoSC.NSORTORDER,
                    CurrUserObj.IsBranchLogin, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref lvRetVal, false);
                MR = null;
                // The status must equal OK exactly after trimming; anything else returns null.
                if (lvRetVal.Trim() != "OK") { return null; }
            }
            catch (Exception ex) { DALException.SendException(ex); return null; }

            return lvTempDataTable;
        }
        #endregion

        #region Cheque Book Issue Register
        /// <summary>
        /// vFirmnumber is already a long, so the cast in the call changes nothing. The client id,
        /// slip range and vOption are forwarded as given.
        /// </summary>
        public DataTable GetChqIssueZoomData(long vFirmnumber, string vClientid, long vFromslipno, long vToslipno, string vOption)
        {
            string lvRetVal = "";
            DataTable lvTempDataTable = null;
            try
            {
                TelraVio.MainReport MR = new TelraVio.MainReport();
                MR.OraConnection = currentDatabase;
                lvTempDataTable = new DataTable();

                lvTempDataTable = MR.GetChqIssueZoomData((long)vFirmnumber, vClientid, vFromslipno, vToslipno,vOption, ref lvRetVal, false);
                MR = null;
                if (lvRetVal.Trim() != "OK") { return null; }
            }
            catch (Exception ex) { DALException.SendException(ex); return null; }

            // Returned only after an OK status; errors return null from the catch.
            return lvTempDataTable;
        }
        #endregion
    }
}
