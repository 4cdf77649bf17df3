/*
 * Builds Oracle SQL text for client financial statements, runs it through the inherited
 * currentDatabase, and returns DataTables or DataSets. One part lists the accounts a user may
 * pick, filtered by branch rights, mobile search text and financial year. Another hands search
 * criteria to MainReport and passes its DataSet on only when the returned status text starts with
 * "OK". The mobile PDF path reads the firm's company row and feeds it, with that report data, into
 * a DevExpress report's parameters. Two builder methods append full ledger queries with opening
 * balances to a caller's StringBuilder, and every quoted literal value goes through SqlText first.
 */
#region NameSpace

using System;
using System.Data;
using System.Data.Common;
using System.Text;

using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using DAL.Reports;

using TelraVio;
using BelmeRa.Model.Authentication;
using System.IO;
using DevExpress.XtraReports.UI;
using Oracle.ManagedDataAccess.Client;
using DevExpress.XtraPrinting;

#endregion

namespace DAL.Reports {
    /// <summary>
    /// This Class Provides Data Methods For ReportFinancialSt Reports
    /// </summary>

    public sealed class ReportFinancialStDAL : DALBase {

        /// <summary>
        /// Hands the user object to DALBase; the methods below read CurrUserObj for the
        /// branch-login flag, its financial year, the NDPID value and the login name.
        /// </summary>
        public ReportFinancialStDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) {

        }

        ///<summary>
        /// Get Client Financial ST
        /// </summary>    
        /// <returns></returns>
        public DataTable GetClientFinancialStSingle(Int32 vFirmnumber, string vFinancialyear, string vBoid, string vBoidlike, string vOnlyBo, string vUds = null) {
            // Returns one row per selectable account: DP client accounts from the first SELECT,
            // and, unless INETLogin ends up true, non-client general accounts from a second SELECT
            // joined by UNION ALL.
            DataSet lDataSet = null;
            DbCommand lDbCommand = null;
            StringBuilder lSqlstr = null;
            Boolean INETLogin = false;
            // A "*" in vOnlyBo overrides whatever vBoid was passed, so both the name filter and
            // the account-code filter further down are skipped; "*" never contains "MOBILE#", so
            // the mobile paths stay off too.
            if (vOnlyBo == "*")
                vBoid = "*";

            // A "MOBILE#" prefix in vBoid switches several things at once: the financial-year
            // table is joined, the branch subquery gains a third source, the text after the prefix
            // is matched against client names, and the general-account branch of the union is
            // dropped.
            if (vBoid.Contains("MOBILE#"))
                INETLogin = true;
            try {
                lSqlstr = new StringBuilder();
                
                    // Most columns below are constant blanks or zeros. They exist so this SELECT
                    // has exactly the same column count and order as the SELECT after UNION ALL;
                    // adding or removing a column in one list needs the same change in the other.
                    lSqlstr.AppendFormat(" select distinct TBLCDSLGENERALACCT.nFirmnumber,");
                    lSqlstr.AppendFormat(" TBLCDSLGENERALACCT.caccountcode as cClientBoId,  ");
                    lSqlstr.AppendFormat(" TBLCDSLGENERALACCT.caccountname as cClientName,  ");
                    lSqlstr.AppendFormat(" TBLCDSLCLMAST.cBranchCode,  ");
                    lSqlstr.AppendFormat(" TBLCDSLCLMAST.cFamilyCode,  ");
                    lSqlstr.AppendFormat(" TBLCDSLCLMAST.cGroupCode,  ");
                    lSqlstr.AppendFormat(" ' ' as  cClientPOA , ");
                    lSqlstr.AppendFormat(" ' ' as cNoHolding, ");
                    lSqlstr.AppendFormat(" ' ' as cClientAddress1,  ");
                    lSqlstr.AppendFormat(" ' ' as cClientAddress2, ");
                    lSqlstr.AppendFormat(" ' ' as cClientAddress3, ");
                    lSqlstr.AppendFormat(" ' ' as cClientCity,  ");
                    lSqlstr.AppendFormat(" ' ' as cClientState,  ");
                    lSqlstr.AppendFormat(" ' ' as cClientCountry,  ");
                    lSqlstr.AppendFormat(" ' ' as cClientPincode,  ");
                    lSqlstr.AppendFormat(" ' ' as cclienttelephoneno,  ");
                    lSqlstr.AppendFormat(" ' ' as cClientFaxno,  ");
                    lSqlstr.AppendFormat(" ' ' as cITPanNumber, ");
                    lSqlstr.AppendFormat(" ' ' as cEmailAddress,  ");
                    lSqlstr.AppendFormat(" ' ' as cPClientAddress1,  ");
                    lSqlstr.AppendFormat(" ' ' as cPClientAddress2, ");
                    lSqlstr.AppendFormat(" ' ' as cPClientAddress3,  ");
                    lSqlstr.AppendFormat(" ' ' as cPClientcity, ");
                    lSqlstr.AppendFormat(" ' ' as cPClientstate,  ");
                    lSqlstr.AppendFormat(" ' ' as cPClientCountry, ");
                    lSqlstr.AppendFormat(" ' ' as cPClientPincode,  ");
                    lSqlstr.AppendFormat(" ' ' as cPTelindicator, ");
                    lSqlstr.AppendFormat(" ' ' as cpclienttelephoneno, ");
                    lSqlstr.AppendFormat(" ' ' as cPClientFaxno, ");
                    lSqlstr.AppendFormat(" ' ' as cPEmailAddress, ");
                    lSqlstr.AppendFormat(" '0' as cCustomerCategorycode, ");
                    lSqlstr.AppendFormat(" 0 as nCustomerStatuscode, ");
                    lSqlstr.AppendFormat(" '0' as CCUSTOMERSUBSTATUSCODE, ");
                    lSqlstr.AppendFormat(" ' ' as cCustomereducationcode, ");
                    lSqlstr.AppendFormat(" ' ' as cEasiFacility, ");
                    lSqlstr.AppendFormat(" ' ' as cEasiestFacility, ");
                    lSqlstr.AppendFormat(" ' ' as cOmittransactionstatement, ");
                    lSqlstr.AppendFormat(" ' ' as cOmitBoHoldingStatement, ");
                    lSqlstr.AppendFormat(" ' ' as cOmitBill, ");
                    lSqlstr.AppendFormat(" ' ' as cOmitTranstmtWhileBillPrn, ");
                    lSqlstr.AppendFormat(" ' ' as cFreezaccount, ");
                    lSqlstr.AppendFormat(" ' ' as cDigitalStatus, ");
                    lSqlstr.AppendFormat(" TBLCDSLGENERALACCT.cdpaccount,TBLCDSLCLMAST.CLDCLIENTCODE   ");
                    lSqlstr.AppendFormat("from TBLCDSLCLMAST,TBLCDSLGENERALACCT, TBLCDSLBRMAST  ");
                    // The financial-year table is joined only for mobile requests or when the year
                    // text contains "#"; otherwise the query does not restrict accounts by year at
                    // all.
                    if (vBoid.Contains("MOBILE#") || vFinancialyear.Contains("#")) {
                        lSqlstr.AppendFormat(",tblcdslfintable  ");
                    }
                    lSqlstr.AppendFormat(" where    ");
                    // These conditions end with "and" so the join condition that follows attaches
                    // cleanly; without the fin-table branch the WHERE clause starts directly with
                    // the firm join.
                    if (vBoid.Contains("MOBILE#") || vFinancialyear.Contains("#")) {
                        // With a "#" the code takes Substring(1, 9), so it expects "#" as the
                        // first character followed by at least nine more; "#ABCDEFGHI" gives
                        // "ABCDEFGHI", and a string shorter than ten characters throws. Without
                        // "#" the year is used as passed.
                        lSqlstr.AppendFormat("  tblcdslfintable.cfinancialyear = '{0}' ", SqlText(vFinancialyear.Contains("#") ? vFinancialyear.Substring(1, 9) : vFinancialyear));
                        lSqlstr.AppendFormat(" and tblcdslfintable.caccountcode = TBLCDSLGENERALACCT.caccountcode ");
                        lSqlstr.AppendFormat(" and tblcdslfintable.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber and ");
                    }
                    lSqlstr.AppendFormat(" TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber   ");
                    lSqlstr.AppendFormat(" and TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLMAST.cclientboid  ");
                    // Only accounts flagged 'Y' whose trimmed code is exactly 16 characters count
                    // as DP client accounts in this first SELECT.
                    lSqlstr.AppendFormat(" and ((TBLCDSLGENERALACCT.cdpaccount = 'Y' and length(trim(TBLCDSLGENERALACCT.caccountcode)) = 16 )  )");
                
                    lSqlstr.AppendFormat(" and TBLCDSLGENERALACCT.cbranchcode = TBLCDSLBRMAST.cbranchcode    ");
                    lSqlstr.AppendFormat(" and TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLBRMAST.nfirmnumber    ");
                    // For branch logins, client branches are limited to a subquery: branches
                    // assigned to the operator in tblCdslInetuser for the user's current year,
                    // unioned with sub-branches whose Callowdplogin is 'Y'. The closing
                    // parenthesis of the IN list is appended in a different statement on each
                    // path.
                    if (CurrUserObj.IsBranchLogin == "Y") {
                        if (vBoid.Contains("MOBILE#")) {
                            if (string.IsNullOrWhiteSpace(vUds)) {
                                // The mobile variant adds a third source: any tblCdslInetuser row
                                // whose cldusers text contains the login name, since instr > 0 is
                                // a substring match anywhere in that column.
                                lSqlstr.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", CurrUserObj.CFINANCIALYEAR, vFirmnumber, SqlText(CurrUserObj.LoginName));
                                lSqlstr.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'   ", vFirmnumber, SqlText(CurrUserObj.LoginName));
                                lSqlstr.AppendFormat(" union  select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and instr(tblCdslInetuser.cldusers,'{2}')>0  ) ", CurrUserObj.CFINANCIALYEAR, vFirmnumber, SqlText(CurrUserObj.LoginName));
                            } else {
                                // When vUds is given for a mobile request, its text replaces the
                                // whole branch subquery and is placed verbatim after the previous
                                // condition, so it has to start with its own connective such as "
                                // and".
                                lSqlstr.AppendFormat(" {0} ", vUds);
                            }
                        } else {
                            lSqlstr.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", CurrUserObj.CFINANCIALYEAR, vFirmnumber, SqlText(CurrUserObj.LoginName));
                            lSqlstr.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, SqlText(CurrUserObj.LoginName));
                        }
                    }

                    // The all-accounts star adds no BO filter.
                    if (!string.IsNullOrWhiteSpace(vBoid) && vBoid != "*") {
                        // For mobile requests without vUds the prefix is stripped and the rest
                        // becomes a client-name prefix match; "MOBILE#" alone leaves an empty
                        // string and adds no filter. With vUds present no name filter is added.
                        if (vBoid.Contains("MOBILE#")) {
                            if (string.IsNullOrWhiteSpace(vUds)) {
                                vBoid = vBoid.Replace("MOBILE#", "");
                                if (!string.IsNullOrEmpty(vBoid))
                                    lSqlstr.AppendFormat(" and TBLCDSLCLMAST.cclientname like '{0}%' ", SqlText(vBoid));
                            }
                        } else
                            lSqlstr.AppendFormat(" and TBLCDSLCLMAST.cclientboid like '%{0}' ", SqlText(vBoid.PadLeft(8, '0')));
                    }

                    // The string is formatted first and the result is then used as a format
                    // string; it holds only an integer, so it contains no braces for AppendFormat
                    // to interpret.
                    lSqlstr.AppendFormat(string.Format("and TBLCDSLGENERALACCT.nfirmnumber = {0} ", vFirmnumber));

                    // Branch logins whose NDPID is one of these two values also drop the
                    // general-account branch, the same as mobile requests.
                    if (CurrUserObj.IsBranchLogin == "Y") {
                        if (CurrUserObj.NDPID == 19800 || CurrUserObj.NDPID == 19801)
                            INETLogin = true;
                    }

                    // The second SELECT lists general accounts flagged 'N', 'R' or 'D'. It gets no
                    // branch-rights filter and no vBoid filter; only vBoidlike narrows it, and the
                    // family, group and CLDCLIENTCODE columns come back blank.
                    if (INETLogin == false) {
                        lSqlstr.AppendFormat(" union all select distinct TBLCDSLGENERALACCT.nFirmnumber,");
                        lSqlstr.AppendFormat(" TBLCDSLGENERALACCT.caccountcode as cClientBoId,  ");
                        lSqlstr.AppendFormat(" TBLCDSLGENERALACCT.caccountname as cClientName,  ");
                        lSqlstr.AppendFormat(" TBLCDSLGENERALACCT.cBranchCode,  ");
                        lSqlstr.AppendFormat(" ' '  as cFamilyCode,  ");
                        lSqlstr.AppendFormat(" ' '  as cGroupCode,  ");
                        lSqlstr.AppendFormat(" ' ' as  cClientPOA , ");
                        lSqlstr.AppendFormat(" ' ' as cNoHolding, ");
                        lSqlstr.AppendFormat(" ' ' as cClientAddress1,  ");
                        lSqlstr.AppendFormat(" ' ' as cClientAddress2, ");
                        lSqlstr.AppendFormat(" ' ' as cClientAddress3, ");
                        lSqlstr.AppendFormat(" ' ' as cClientCity,  ");
                        lSqlstr.AppendFormat(" ' ' as cClientState,  ");
                        lSqlstr.AppendFormat(" ' ' as cClientCountry,  ");
                        lSqlstr.AppendFormat(" ' ' as cClientPincode,  ");
                        lSqlstr.AppendFormat(" ' ' as cclienttelephoneno,  ");
                        lSqlstr.AppendFormat(" ' ' as cClientFaxno,  ");
                        lSqlstr.AppendFormat(" ' ' as cITPanNumber, ");
                        lSqlstr.AppendFormat(" ' ' as cEmailAddress,  ");
                        lSqlstr.AppendFormat(" ' ' as cPClientAddress1,  ");
                        lSqlstr.AppendFormat(" ' ' as cPClientAddress2, ");
                        lSqlstr.AppendFormat(" ' ' as cPClientAddress3,  ");
                        lSqlstr.AppendFormat(" ' ' as cPClientcity, ");
                        lSqlstr.AppendFormat(" ' ' as cPClientstate,  ");
                        lSqlstr.AppendFormat(" ' ' as cPClientCountry, ");
                        lSqlstr.AppendFormat(" ' ' as cPClientPincode,  ");
                        lSqlstr.AppendFormat(" ' ' as cPTelindicator, ");
                        lSqlstr.AppendFormat(" ' ' as cpclienttelephoneno, ");
                        lSqlstr.AppendFormat(" ' ' as cPClientFaxno, ");
                        lSqlstr.AppendFormat(" ' ' as cPEmailAddress, ");
                        lSqlstr.AppendFormat(" '0' as cCustomerCategorycode, ");
                        lSqlstr.AppendFormat(" 0 as nCustomerStatuscode, ");
                        lSqlstr.AppendFormat(" '0' as CCUSTOMERSUBSTATUSCODE, ");
                        lSqlstr.AppendFormat(" ' ' as cCustomereducationcode, ");
                        lSqlstr.AppendFormat(" ' ' as cEasiFacility, ");
                        lSqlstr.AppendFormat(" ' ' as cEasiestFacility, ");
                        lSqlstr.AppendFormat(" ' ' as cOmittransactionstatement, ");
                        lSqlstr.AppendFormat(" ' ' as cOmitBoHoldingStatement, ");
                        lSqlstr.AppendFormat(" ' ' as cOmitBill, ");
                        lSqlstr.AppendFormat(" ' ' as cOmitTranstmtWhileBillPrn, ");
                        lSqlstr.AppendFormat(" ' ' as cFreezaccount, ");
                        lSqlstr.AppendFormat(" ' ' as cDigitalStatus, ");
                        lSqlstr.AppendFormat(" TBLCDSLGENERALACCT.cdpaccount ,' ' as CLDCLIENTCODE  ");
                        lSqlstr.AppendFormat(" from  TBLCDSLGENERALACCT, TBLCDSLBRMAST ");
                        if (vFinancialyear.Contains("#"))
                            lSqlstr.AppendFormat(",tblcdslfintable ");

                        lSqlstr.AppendFormat("where   ");
                        lSqlstr.AppendFormat("  ( TBLCDSLGENERALACCT.cdpaccount in ('N', 'R','D'))");
                        // The (+) marks make the branch-master join an Oracle outer join, so
                        // general accounts with no matching branch row are still listed.
                        lSqlstr.AppendFormat(" and TBLCDSLGENERALACCT.cbranchcode = TBLCDSLBRMAST.cbranchcode  (+) ");
                        lSqlstr.AppendFormat(" and TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLBRMAST.nfirmnumber  (+) ");
                        if (vFinancialyear.Contains("#"))
                        {
                            // The same Substring(1, 9) rule applies here; this branch joins the
                            // year table only for "#" years, not for mobile requests, which never
                            // reach this branch anyway.
                            lSqlstr.AppendFormat(" and tblcdslfintable.cfinancialyear = '{0}' ", SqlText(vFinancialyear.Substring(1, 9)));
                            lSqlstr.AppendFormat(" and tblcdslfintable.caccountcode = TBLCDSLGENERALACCT.caccountcode ");
                            lSqlstr.AppendFormat(" and tblcdslfintable.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber ");
                        }
                        lSqlstr.AppendFormat(string.Format("and TBLCDSLGENERALACCT.nfirmnumber = {0} ", vFirmnumber));
                        if (!string.IsNullOrWhiteSpace(vBoidlike))
                        {
                            // Unlike the vBoid match, vBoidlike is not padded; it is matched as a
                            // suffix of the trimmed account code.
                            lSqlstr.AppendFormat(" and trim(TBLCDSLGENERALACCT.caccountcode) like '%{0}' ", SqlText(vBoidlike));
                        }
                    }
                    // Because this ORDER BY follows the UNION ALL, it sorts the combined rows by
                    // the aliased name and code, mixing client and general accounts
                    // alphabetically.
                    lSqlstr.AppendFormat(" Order By cClientName,cClientBoId");
                    lDbCommand = currentDatabase.GetSqlStringCommand(lSqlstr.ToString());
                    lDataSet = currentDatabase.ExecuteDataSet(lDbCommand);

            } catch (Exception ex) {
                DALException.SendException(ex);
            } finally {
                // The command is disposed in finally so it is released whether the query succeeded
                // or failed; the result is the first table of the returned DataSet.
                if (lDbCommand != null)
                    lDbCommand.Dispose();
            }

            return lDataSet.Tables[0];
        }

        /// <summary>
        /// Appends one line to a daily log file per file code. The entry is lcExchange, the date as
        /// dd/MM/yyyy, the time as hh:mm:ss on a 12-hour clock with no AM/PM marker, then the
        /// message. The file name is "MobileHoldingMessageLog" + lcFileCode + ddMMyyyy + ".log", so
        /// code "X" produces one file per day for "X".
        /// </summary>
        private void WriteMessageLog(string lcExchange, string lcFileCode, string lcMessage) {
            string lcMessageLogEntry;
            string lcMessageFile;
            FileStream lFileStream;
            lcMessageLogEntry = lcExchange + "Date : " + Convert.ToDateTime(DateTime.Today.ToString()).ToString("dd/MM/yyyy") + " Time : " + Convert.ToDateTime(DateTime.Now.ToString()).ToString("hh:mm:ss") + " Message : " + lcMessage;
            lcMessageFile = @"c:\temp\MobileHoldingMessageLog" + lcFileCode + Convert.ToDateTime(DateTime.Today.ToString()).ToString("ddMMyyyy") + ".log";
            // FileMode.Append creates the file if absent and writes at its end;
            // FileShare.ReadWrite lets other handles read or write it at the same time. Disposing
            // the StreamWriter also closes lFileStream.
            lFileStream = System.IO.File.Open(lcMessageFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            using (StreamWriter lStreamWriter = new StreamWriter(lFileStream)) {
                lStreamWriter.WriteLine(lcMessageLogEntry);
                lStreamWriter.Close();
            }
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b. Null comes back as null, which AppendFormat renders as an empty string.
        /// </summary>
        private static string SqlText(string vValue) {
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        /// <summary>
        /// Lists financial years from the setup table. A firm number of zero or below adds no WHERE
        /// clause, so rows for every firm are returned.
        /// </summary>
        public DataTable GetClientFinancialStSetupYear(Int32 vFirmnumber) {
            DataSet lDataSet = null;
            DbCommand lDbCommand = null;
            StringBuilder lSqlstr = null;
            try {
                lSqlstr = new StringBuilder();
                
                lSqlstr.AppendFormat(" select cfinancialyear ,nfirmnumber from tblcdslsetup ");

                if (vFirmnumber > 0) {
                    lSqlstr.AppendFormat("where   ");
                    lSqlstr.AppendFormat(" tblcdslsetup.nfirmnumber = {0} ", vFirmnumber);
                }

                lDbCommand = currentDatabase.GetSqlStringCommand(lSqlstr.ToString());
                lDataSet = currentDatabase.ExecuteDataSet(lDbCommand);

            } catch (Exception ex) {
                DALException.SendException(ex);
            } finally {
                if (lDbCommand != null)
                    lDbCommand.Dispose();
            }
            return lDataSet.Tables[0];

        }

        /// <summary>
        /// Get Client Financial ST
        /// </summary>    
        /// <returns></returns>
        public DataSet GetClientFinancialStReport(FinancialSC vFinancialSC) {
            // A UDS request without a client list is reported through DALException.SendMessage
            // before any query work starts.
            if (vFinancialSC.UDS && string.IsNullOrWhiteSpace(vFinancialSC.UDSClients))
                DALException.SendMessage("Please select uds client list");
            DataSet lDataSet = null;            
            string lcErr = string.Empty;
            string lcDirectory = string.Empty;
            string lcPDFFileN = string.Empty;
            string lcpassword = string.Empty;
            string lcReturnmsg = string.Empty;
            
            try {
                // MainReport gets the same Database object this class uses and receives all search
                // criteria, the output type as text, the branch-login flag and login name; it
                // reports its outcome through lcErr, passed by reference.
                MainReport objMainReport = new MainReport();
                objMainReport.OraConnection = currentDatabase;

                lDataSet = objMainReport.GetClientFinancialStReport(
                    vFinancialSC.NFIRMNUMBER,
                    vFinancialSC.DFROMDATE,
                    vFinancialSC.DTODATE,
                    vFinancialSC.CREPORTFINANCIALYEAR,
                    vFinancialSC.IsIncludeGeneralAc,
                    vFinancialSC.CBRANCHCODE,
                    vFinancialSC.CGROUPCODE,
                    vFinancialSC.CFROMFAMILYCODE,
                    vFinancialSC.CTOFAMILYCODE,
                    vFinancialSC.CFROMCLIENTNAME,
                    vFinancialSC.CTOCLIENTNAME,
                    vFinancialSC.ALPHA,
                    vFinancialSC.CFROMCLIENTID,
                    vFinancialSC.CTOCLIENTID,
                    vFinancialSC.CODE,
                    vFinancialSC.UDSClients,
                    vFinancialSC.NONE,
                    vFinancialSC.ExcludeDigital,
                    vFinancialSC.IncludeDigital,
                    vFinancialSC.NSORTORDER,
                    vFinancialSC.REPORTOUTPUTTYPE.ToString(),
                    CurrUserObj.IsBranchLogin,
                    CurrUserObj.LoginName,
                    ref lcErr, false
                   );

                // Success is decided only by the status text: a trimmed lcErr starting with "OK"
                // returns the DataSet, anything else returns null. A trimmed text shorter than two
                // characters makes Substring throw, which lands in the catch below and also
                // returns null.
                if (lcErr.Trim().Substring(0, 2) != "OK") {
                    return null;
                } else {
                    return lDataSet;
                }
            } catch (Exception ioEX) {                
                // Failures are passed to DALException.SendException, and the method then returns
                // null, so callers see null for both a failed status and an exception.
                DALException.SendException(ioEX);
                return null;
            }

        }


        /// <summary>
        /// Reads the firm's company row together with its parameter row; a firm without a matching
        /// TBLCDSLPARAMETER row yields an empty table because the join is an inner join. The using
        /// block disposes the command after the query.
        /// </summary>
        public DataTable MobCompanyDet(Int32 vfirmnumber) {
            DbCommand lDbCommand = null;
            DataTable ldataset = new DataTable();
            string lcSql = string.Format("select TBLCDSLCOMPANY.*,TBLCDSLPARAMETER.NReportTop,TBLCDSLPARAMETER.CPrintRunDate,NHTMLPASSWORD,CPrePrinted,CPrintBranchName,CPrintFamilyName from TBLCDSLCOMPANY,TBLCDSLPARAMETER where TBLCDSLCOMPANY.nfirmnumber={0} and TBLCDSLCOMPANY.nfirmnumber=TBLCDSLPARAMETER.nfirmnumber ", vfirmnumber);
            lDbCommand = currentDatabase.GetSqlStringCommand(lcSql.ToString());
            using (lDbCommand) ldataset = currentDatabase.ExecuteDataSet(lDbCommand).Tables[0];
            return ldataset;

        }

        /// <summary>
        /// Returns only the table named TBLCDSLLEDGER from the report DataSet, or null when the
        /// report call returned null; the new DataSet created first is replaced immediately.
        /// </summary>
        public DataTable MobileClientFinancialStReport(FinancialSC vFinancialSC) {
            DataSet lDataSet = null;
            lDataSet = new DataSet();
            lDataSet = GetClientFinancialStReport(vFinancialSC);
            return lDataSet == null ? null : lDataSet.Tables["TBLCDSLLEDGER"];           
        }

        /// <summary>
        /// Builds a client financial statement report for mobile use and returns the PDF path. It
        /// reads row 0 of the company table directly, so a firm with no company and parameter row
        /// throws before any report work starts.
        /// </summary>
        public string MobileClientFinancialStReport(FinancialSC vFinancialSC, string vOption) {
            #region variables declaration
            MemoryStream lCompanyLogo = null;
            string companyname = string.Empty;
            vFinancialSC.REPORTOUTPUTTYPE = ReportOutputType.PDF;

            DataSet lDataSet = null;
            lDataSet = new DataSet();
            #endregion


            DataTable lDataTable = new DataTable();
            DataTable lDataSettings = new DataTable();
            lDataTable = MobCompanyDet(vFinancialSC.NFIRMNUMBER);

            // The DataRow indexer returns DBNull.Value rather than null for an empty column, so
            // the real test is the as-cast: DBNull gives null and no logo, and an empty byte array
            // is skipped too; otherwise the bytes are copied into a MemoryStream passed to the
            // report.
            if (lDataTable.Rows[0]["pcompanylogo"] != null) {
                byte[] lodata = lDataTable.Rows[0]["pcompanylogo"] as byte[];
                if (lodata != null && lodata.Length != 0) {
                    MemoryStream lMemoryS = new MemoryStream();
                    lMemoryS.Write(lodata, 0, lodata.Length);
                    lCompanyLogo = lMemoryS;
                }
            }

            string lcCompanyName = lDataTable.Rows[0]["CCOMPANYNAME"].ToString().Trim();
            string lcCompanyAddr1 = lDataTable.Rows[0]["CADDRESS1"].ToString().Trim();
            string lcCompanyAddr2 = lDataTable.Rows[0]["CADDRESS2"].ToString().Trim();
            string lcCompanyAddr3 = lDataTable.Rows[0]["CADDRESS3"].ToString().Trim();
            // Each part appears only when non-blank: PAN "P1" with no CIN gives "I.T. Pan : P1,
            // ", and both empty give an empty string.
            string lcStRegNo = (lDataTable.Rows[0]["CITPANNUMBER"].ToString().Trim() != "" ? "I.T. Pan : " + lDataTable.Rows[0]["CITPANNUMBER"].ToString().Trim() + ",   " : "") +
                                    (lDataTable.Rows[0]["CCIN"].ToString().Trim() != "" ? "CIN  : " + lDataTable.Rows[0]["CCIN"].ToString().Trim() + ",   " : "");
            // City, state and pin are always joined with their separators, so city "X", state "S"
            // and pin "1" give "X, S, Pin : 1", and blank values still leave the commas in place.
            string lcCompanyCityStatePin = lDataTable.Rows[0]["CCITY"].ToString().Trim() + ", " + lDataTable.Rows[0]["CSTATE"].ToString().Trim() + ", Pin : " + lDataTable.Rows[0]["CPIN"].ToString().Trim();
            // Each contact part carries its own label and trailing comma: phone "T" and email "E"
            // with no fax or website give "Tel. Phone : T,   Email : E,  ".
            string lcCompanytelfaxmail = (lDataTable.Rows[0]["CTELEPHONE"].ToString() != "" ? "Tel. Phone : " + lDataTable.Rows[0]["CTELEPHONE"].ToString().Trim() + ",  " : "") +
                    (lDataTable.Rows[0]["CFAX"].ToString().Trim() != "" ? " Fax : " + lDataTable.Rows[0]["CFAX"].ToString().Trim() + ",  " : "") +
                    (lDataTable.Rows[0]["CEMAIL"].ToString().Trim() != "" ? " Email : " + lDataTable.Rows[0]["CEMAIL"].ToString().Trim() + ",  " : "")
                    + (lDataTable.Rows[0]["CWEBSITE"].ToString().Trim() != "" ? " Web Site  : " + lDataTable.Rows[0]["CWEBSITE"].ToString().Trim() : "");

            string lcCompanyPAN = lDataTable.Rows[0]["CITPANNUMBER"].ToString().Trim();
            // The output type set to PDF at the start is overwritten here, so MainReport receives
            // "HTML" as the output type, while the report object below is told "PDF" through its
            // own parameter.
            vFinancialSC.REPORTOUTPUTTYPE = ReportOutputType.HTML;
            lDataSet = GetClientFinancialStReport(vFinancialSC);
            // A timestamp down to millionths of a second gives the file name, so two calls only
            // collide if they land in the same microsecond.
            string lcFileName = DateTime.Now.ToString("yyyyMMddHHmmssffffff");
            string lcTempFolder = Path.Combine(@"c:\temp\", "MobHold");
            // Path.Combine with a single element returns it unchanged, so lcDirectory keeps its
            // trailing backslash and the plain string concatenation for the PDF path produces a
            // valid path.
            string lcDirectory = Path.Combine(new[] { @"c:\temp\" });
            string lcFileFullName = Path.Combine(@"c:\temp\", lcFileName);
            BelmeRa.DAL.MobileReport.RptMobileClientFinancialSt objReport = new BelmeRa.DAL.MobileReport.RptMobileClientFinancialSt(lCompanyLogo, " ");
            objReport.Parameters["QueryParameters"].Value = vFinancialSC;
            objReport.Parameters["p_cCompanyfoot"].Value = lcCompanyName;
            // The header line reads "DP ID :" + NDPID + "  -  " + the upper-cased company name,
            // unlike the footer parameter, which gets the trimmed name as stored.
            objReport.Parameters["pcCompanyName"].Value = "DP ID :" + lDataTable.Rows[0]["NDPID"].ToString() + "  -  " + lDataTable.Rows[0]["CCOMPANYNAME"].ToString().ToUpper();
            objReport.Parameters["pcCompanyAddr1"].Value = lcCompanyAddr1;
            objReport.Parameters["pcCompanyAddr2"].Value = lcCompanyAddr2;
            objReport.Parameters["pcCompanyAddr3"].Value = lcCompanyAddr3;
            objReport.Parameters["pcCompanyCitystatepin"].Value = lcCompanyCityStatePin;
            objReport.Parameters["pcCompanytelfaxmail"].Value = lcCompanytelfaxmail;
            objReport.Parameters["pcStRegNo"].Value = (lDataTable.Rows[0]["CITPANNUMBER"].ToString().Trim() != "" ? "I.T. Pan : " + lDataTable.Rows[0]["CITPANNUMBER"].ToString().Trim() + ",   " : "") +
                (lDataTable.Rows[0]["CCIN"].ToString().Trim() != "" ? "CIN  : " + lDataTable.Rows[0]["CCIN"].ToString().Trim() + ",   " : "");
            objReport.Parameters["pcStRegDate"].Value = " ";
            objReport.Parameters["pbPageBreak"].Value = true;

            objReport.Parameters["pcFromdate"].Value = vFinancialSC.DFROMDATE.ToString("dd/MM/yyyy");
            objReport.Parameters["pcTodate"].Value = vFinancialSC.DTODATE.ToString("dd/MM/yyyy");
            objReport.Parameters["pcSpecialnote"].Value = " ";
            objReport.Parameters["pccompanypan"].Value = lDataTable.Rows[0]["CITPANNUMBER"].ToString();
            // Blank or null preprinted and print-name flags fall back to "N"; the run-date flag
            // becomes true only for the exact text "Y".
            objReport.Parameters["pcPreprinted"].Value = string.IsNullOrWhiteSpace(lDataTable.Rows[0]["CPrePrinted"].ToString()) ? "N" : lDataTable.Rows[0]["CPrePrinted"].ToString();
            objReport.Parameters["pnPreprintedLine"].Value = lDataTable.Rows[0]["NReportTop"];
            objReport.Parameters["PrintBranchName"].Value = lDataTable.Rows[0]["CPrintBranchName"] == DBNull.Value ? "N" : lDataTable.Rows[0]["CPrintBranchName"];
            objReport.Parameters["PrintFamilyName"].Value = lDataTable.Rows[0]["CPrintFamilyName"] == DBNull.Value ? "N" : lDataTable.Rows[0]["CPrintFamilyName"];
            objReport.Parameters["pnSortorder"].Value = 0;
            objReport.Parameters["pbRundate"].Value = ((lDataTable.Rows[0]["CPrintRunDate"].ToString() == "Y") ? true : false);
            objReport.Parameters["ReportPDFPassword"].Value = lDataTable.Rows[0]["NHTMLPASSWORD"];
            // The report gets the file name and folder as parameters, and the returned path is
            // built from the same two values; this method itself does not write or check any file.
            objReport.Parameters["FileName"].Value = lcFileName;
            objReport.Parameters["FilePath"].Value = lcDirectory;
            objReport.Parameters["pReportOutput"].Value = "PDF";
            objReport.Parameters["pISCLIENTWISEPDF"].Value = true;
            // A failed report call leaves the report with no data source rather than throwing
            // here.
            objReport.DataSource = lDataSet == null ? null : lDataSet.Tables["TBLCDSLLEDGER"];
            string lcPDFFile = string.Format("{0}{1}.pdf", lcDirectory, lcFileName);

            // Every parameter and the data source must be set before CreateDocument, since it
            // builds the report pages from their values at that moment.
            objReport.CreateDocument();

            return lcPDFFile;
        }

        /// <summary>
        /// Appends a single WITH query only when vFormName is one of the two listed names; any
        /// other name leaves vLedger untouched. clmain gathers client details, ledger combines
        /// period entries with one opening-balance row per account, and the final SELECT joins them
        /// and computes a running balance.
        /// </summary>
        public void ClientFinancialStquery(
             StringBuilder vLedger,
             string vDigital,
             string vCond,
             string vStartBillDate,
             string vEndBillDate,
             string vFinancialyear,
             int vFirmNumber,
             int vsortno,
             bool vIsIncludeGeneralAc,
             double vLedgerbal, string vFormName) {
            // Only these three values are quote-doubled. vDigital and vCond are appended as raw
            // SQL text, so each must be a complete fragment beginning with " and".
            vStartBillDate = SqlText(vStartBillDate);
            vEndBillDate = SqlText(vEndBillDate);
            vFinancialyear = SqlText(vFinancialyear);
            if (vFormName == "FinancialSTNew" || vFormName == "DebitFinancialSTNew") {

                vLedger.AppendFormat(" with clmain as ( select TBLCDSLGENERALACCT.nfirmnumber,TBLCDSLGENERALACCT.caccountcode as cClientBoId, ");
                vLedger.AppendFormat(" initcap(TBLCDSLCLMAST.cclientname) as cclientname, initcap(TBLCDSLBRMAST.cbranchname) AS cbranchname,  ");
                vLedger.AppendFormat(" TBLCDSLCLMAST.cfamilycode AS CFAMILYCODE, TBLCDSLFAMILY.cfamilyname AS CFAMILYname, TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE,  ");
                vLedger.AppendFormat(" initcap(nvl(TBLCDSLCLDETAILS.cclientaddress1,'')) AS cclientaddress1,  ");
                vLedger.AppendFormat(" initcap(nvl(TBLCDSLCLDETAILS.cclientaddress2,'')) AS cclientaddress2,  ");
                vLedger.AppendFormat(" initcap(nvl(TBLCDSLCLDETAILS.cclientaddress3,'')) AS cclientaddress3,  ");
                // Oracle treats '' as NULL, and decode matches NULL against NULL, so a blank or
                // space-only city drops out: city "X" with pin "1" gives "X, Pin : 1", and no city
                // gives "Pin : 1".
                vLedger.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.cclientcity,'')),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,' '))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,' ') AS cclientcityPin,  ");
                vLedger.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientstate,' '))||', ')||initcap(nvl(TBLCDSLCLDETAILS.cclientcountry,' '))  AS cclientstatecountry,  ");
                // Combines state, country, city and pin in that order: state "S", country "C",
                // city "X", pin "1" give "S, C, X, Pin : 1" after initcap.
                vLedger.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientstate,' '))||', ')||initcap(nvl(TBLCDSLCLDETAILS.cclientcountry,' '))||', '||decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,' '))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,' ')  AS cclientstatecountrypin,  ");
                vLedger.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ')) || decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')),'','',' Fax :  '||nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')) as CCLIENTPHONEFAXNO ,  ");
                // Name parts are joined with spaces and trimmed; Oracle's || treats NULL as empty,
                // so missing parts leave inner gaps but no leading or trailing spaces.
                vLedger.AppendFormat(" TBLCDSLCLMAST.CLDCLIENTCODE as CLDCLIENTCODE, trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,'')||' '||nvl(TBLCDSLCUSTSTHOLDER.cshtitle,'')||' '||nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,'')||' '|| nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,'') ||' '|| nvl(TBLCDSLCUSTSTHOLDER.cshlastname,''))  as cClientShName,  ");
                vLedger.AppendFormat(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,'')||' '||nvl(TBLCDSLCUSTSTHOLDER.cthtitle,'')||' '||nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,'')||' '||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,'')||' '||nvl(TBLCDSLCUSTSTHOLDER.cthlastname,'')) as cClientThName,   ");
                vLedger.AppendFormat(" TBLCDSLCUSTSTATUS.ccustomerstatus as ccustomerstatus, ");
                vLedger.AppendFormat(" TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cCustomerSubStatus, ");
                vLedger.AppendFormat(" TBLCDSLDPSTATUS.cdpstatusdescription , ' ' as cguardianname , ");
                vLedger.AppendFormat(" TBLCDSLCUSTCATEGORY.ccustomercategory as ccustomercategory, ");
                // Commas in the address lists become semicolons, e.g. "a,b" becomes "a;b"; missing
                // values become a single space.
                vLedger.AppendFormat(" nvl(translate(TBLCDSLCLDETAILS.CEMAILADDRESS,',',';'),' ') as CEMAILADDRESS, ");
                vLedger.AppendFormat(" NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC,',',';'),' ') as CEMAILADDRESSCC, ");
                vLedger.AppendFormat(" NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC,',',';'),' ') as CEMAILADDRESSBCC, TBLCDSLCLDETAILS.citpannumber ");
                vLedger.AppendFormat(" from  TBLCDSLCLMAST,TBLCDSLCLBACKOFFDETAILS,TBLCDSLCLDETAILS,TBLCDSLBRMAST,TBLCDSLFAMILY,TBLCDSLGENERALACCT,TBLCDSLCUSTSTHOLDER,TBLCDSLCUSTSTATUS, ");
                // The inline view keeps one row per sub-status code, using the highest status
                // text, so the outer join to it adds at most one row per client.
                vLedger.AppendFormat(" (select ccustomersubstatuscode,max(ccustomerstatus) as ccustomerstatus from tblcdslcustsubstatus group by ccustomersubstatuscode)   TBLCDSLCUSTSUBSTATUS, TBLCDSLDPSTATUS, TBLCDSLCUSTCATEGORY ");
                vLedger.AppendFormat(" where  ");
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+) and ");
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLMAST.cclientboid(+) ");
                vLedger.AppendFormat(" and  TBLCDSLCLMAST.cbranchcode = TBLCDSLBRMAST.cbranchcode ");
                vLedger.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLBRMAST.nfirmnumber ");
                vLedger.AppendFormat(" and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode ");
                vLedger.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber ");
                vLedger.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                vLedger.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber(+) ");
                vLedger.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid(+) ");
                vLedger.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber(+) ");
                vLedger.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid(+) ");
                vLedger.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                vLedger.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                vLedger.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                vLedger.AppendFormat(" and TBLCDSLCLDETAILS.CCUSTOMERSUBSTATUSCODE = ");
                vLedger.AppendFormat("      TBLCDSLCUSTSUBSTATUS.CCUSTOMERSUBSTATUSCODE(+)  ");
                vLedger.AppendFormat(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");
                vLedger.AppendFormat(" and TBLCDSLCLDETAILS.ccustomercategorycode = TBLCDSLCUSTCATEGORY.ccustomercategorycode(+) ");
                vLedger.AppendFormat(" and TBLCDSLGENERALACCT.nfirmnumber={0} ", vFirmNumber);
                // vDigital and vCond narrow clmain here and are also reused inside the ledger
                // branches, so one fragment has to fit the column names of every query it is
                // placed in.
                if (!string.IsNullOrWhiteSpace(vDigital)) {
                    vLedger.AppendFormat("{0}", vDigital);
                }
                if (!string.IsNullOrWhiteSpace(vCond)) {
                    vLedger.AppendFormat("{0}", vCond);
                }

                // This closes clmain and opens the ledger CTE; the two CTE bodies are joined only
                // by this comma text.
                vLedger.AppendFormat(" ), ");

                // Period entries get flag 'E' and keep the raw date as ddate for sorting, while
                // the display date is prefixed with chr(160), a non-breaking space.
                vLedger.AppendFormat(" ledger  as  ( Select chr(160)||TO_CHAR(dledgerdate,'DD/MM/YYYY') as cdledgerdate, ");
                vLedger.AppendFormat(" cledgervouchernumber, CBANKCODE, CBANKCHEQUENO,cledgernarration, ");
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.caccountcode as cClientBoId,TBLCDSLGENERALACCT.caccountname as cclientname, ");
                vLedger.AppendFormat(" nvl(nledgerdebitamt,0) as nledgerdebitamt  ,nvl(nledgercreditamt,0) as nledgercreditamt , ");
                vLedger.AppendFormat(" 'E' as CDEBITCREDIT,TBLCDSLGENERALACCT.nfirmnumber as nfirmnumber,dledgerdate as ddate, ");
                vLedger.AppendFormat(" nvl(nbankreco, 0) as nbankreco ");
                vLedger.AppendFormat(" From TBLCDSLLEDGER,TBLCDSLGENERALACCT,TBLCDSLCLBACKOFFDETAILS,TBLCDSLCLMAST ");
                // Both bounds are inclusive, and the dates are expected as dd/mm/yyyy text because
                // to_date parses them with that mask.
                vLedger.AppendFormat(" Where dledgerdate>=to_date('{0}','dd/mm/yyyy') and ", vStartBillDate);
                vLedger.AppendFormat(" dledgerdate<= to_date('{0}','dd/mm/yyyy') and ", vEndBillDate);
                vLedger.AppendFormat(" TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode and ");
                vLedger.AppendFormat(" TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber and ");
                // Entries with nentrycode 1 are left out of the period rows; they count only
                // toward the opening balance below.
                vLedger.AppendFormat(" TBLCDSLLEDGER.nentrycode<>1 and ");

                // With general accounts included, 'N', 'R' and 'D' accounts are added beside the
                // 16-character client accounts; vDigital is placed inside the 'Y' group, so it
                // narrows client accounts only.
                if (vIsIncludeGeneralAc)
                    vLedger.AppendFormat(" ((TBLCDSLGENERALACCT.cdpaccount = 'Y' and length(trim(TBLCDSLGENERALACCT.caccountcode)) = 16 {0} ) or TBLCDSLGENERALACCT.cdpaccount in ('N', 'R','D')) and ", vDigital);
                else
                    vLedger.AppendFormat(" ((TBLCDSLGENERALACCT.cdpaccount = 'Y' and length(trim(TBLCDSLGENERALACCT.caccountcode)) = 16 {0} ) ) and ", vDigital);

                vLedger.AppendFormat(" TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLBACKOFFDETAILS.cclientboid(+) and ");
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber(+) and ");
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLMAST.cclientboid(+) and ");
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+) and ");
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.nfirmnumber=  {0} and ", vFirmNumber);
                vLedger.AppendFormat(" TBLCDSLLEDGER.cfinancialyear =  '{0}' ", vFinancialyear);
                if (!string.IsNullOrWhiteSpace(vCond)) {
                    vLedger.AppendFormat("{0}", vCond);
                }
                // One opening row per account, flagged 'A' with voucher "-A": a net of debits
                // minus credits of 500 gives debit 500 and credit 0, a net of -200 gives debit 0
                // and credit 200, and zero gives both 0.
                vLedger.AppendFormat(" union all SELECT chr(160)||(to_char(to_date('{0}','dd/mm/yyyy'),'dd/mm/yyyy')) as cDLEDGERDATE, ", vStartBillDate);
                vLedger.AppendFormat(" '-A'  as cledgervouchernumber, '' as cbankcode,'' as cbankchequeno,'Opening Balance ' as cledgernarration, ");
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.caccountcode as cClientBoId  ,  TBLCDSLGENERALACCT.caccountname as cclientname, ");
                vLedger.AppendFormat(" nvl(DECODE(SIGN(SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT)),1,SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT),0),0) as nledgerdebitamt, ");
                vLedger.AppendFormat(" nvl(DECODE(SIGN(SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT)),-1,abs(SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT)),0),0) AS nledgercreditamt, ");
                vLedger.AppendFormat(" 'A' as CDEBITCREDIT,TBLCDSLGENERALACCT.nfirmnumber as nfirmnumber,to_date('{0}', 'dd/mm/yyyy') as ddate, ", vStartBillDate);
                vLedger.AppendFormat(" 0 as nbankreco ");
                vLedger.AppendFormat(" FROM TBLCDSLLEDGER,TBLCDSLGENERALACCT,TBLCDSLCLBACKOFFDETAILS,TBLCDSLCLMAST  ");
                // The opening balance takes entries dated before the start date (except code 1)
                // plus all code 1 entries; the year condition at the end of this WHERE clause
                // limits both to the same financial year.
                vLedger.AppendFormat(" WHERE  ((TBLCDSLLEDGER.DLEDGERDATE<to_date('{0}','dd/mm/yyyy')  and nentrycode<>1 ) or ( nentrycode=1 and TBLCDSLLEDGER.cfinancialyear='{1}' )) and ", vStartBillDate, vFinancialyear);
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.nfirmnumber={0} and ((TBLCDSLGENERALACCT.cdpaccount ='Y' and ", vFirmNumber);
                if (vIsIncludeGeneralAc)
                    vLedger.AppendFormat(" length(trim(TBLCDSLGENERALACCT.caccountcode)) = 16 {0} ) or TBLCDSLGENERALACCT.cdpaccount in ('N', 'R','D')) and ", vDigital);
                else
                    vLedger.AppendFormat(" length(trim(TBLCDSLGENERALACCT.caccountcode)) = 16 {0} ) ) and ", vDigital);

                vLedger.AppendFormat(" TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLBACKOFFDETAILS.cclientboid(+) and ");
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber(+) and ");
                vLedger.AppendFormat(" TBLCDSLLEDGER.caccountcode = TBLCDSLGENERALACCT.caccountcode and ");
                vLedger.AppendFormat(" TBLCDSLLEDGER.nfirmnumber = TBLCDSLGENERALACCT.nfirmnumber and ");
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.caccountcode = TBLCDSLCLMAST.cclientboid(+) and ");
                vLedger.AppendFormat(" TBLCDSLGENERALACCT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+)  and ");
                vLedger.AppendFormat(" TBLCDSLLEDGER.cfinancialyear = '{0}' ", vFinancialyear);
                if (!string.IsNullOrWhiteSpace(vCond)) {
                    vLedger.AppendFormat("{0}", vCond);
                }
                // Grouping by account produces the single opening row; accounts with no qualifying
                // earlier entries get no opening row at all.
                vLedger.AppendFormat(" group by TBLCDSLGENERALACCT.caccountcode, caccountname, TBLCDSLGENERALACCT.nfirmnumber ");
                vLedger.AppendFormat(" Order by cClientBoId ,ddate,cledgervouchernumber ,CDEBITCREDIT ) ");
                // The outer join on clmain keeps ledger rows even when an account has no client
                // details, and nvl fills those columns with a single space.
                vLedger.AppendFormat(" select  ledger.nfirmnumber,ledger.cclientboid,");
                vLedger.AppendFormat(" ledger.cclientname, clmain.cbranchname,   nvl(clmain.CFAMILYCODE,' ') as CFAMILYCODE,nvl(clmain.CFAMILYNAME,' ') as CFAMILYNAME,  ");
                vLedger.AppendFormat(" nvl(clmain.CBRANCHCODE,' ') as CBRANCHCODE, nvl(clmain.cclientaddress1,' ') as cclientaddress1, ");
                vLedger.AppendFormat(" nvl(clmain.cclientaddress2,' ') as cclientaddress2 , ");
                vLedger.AppendFormat(" nvl(clmain.cclientaddress3,' ') as cclientaddress3, ");
                vLedger.AppendFormat(" nvl(clmain.cclientcityPin,' ') as cclientcityPin, nvl(clmain.cclientstatecountry,' ') as cclientstatecountry, ");
                vLedger.AppendFormat(" nvl(clmain.cclientstatecountrypin,' ') as cclientstatecountrypin, nvl(clmain.CCLIENTPHONEFAXNO,' ') as CCLIENTPHONEFAXNO , ");
                vLedger.AppendFormat(" nvl(clmain.CLDCLIENTCODE,' ') as CLDCLIENTCODE, nvl(clmain.cClientShName,' ') as cClientShName, ");
                vLedger.AppendFormat(" nvl(clmain.cClientThName,' ') as cClientThName, nvl(clmain.ccustomerstatus,' ') as ccustomerstatus, ");
                vLedger.AppendFormat(" nvl(clmain.cCustomerSubStatus,' ') as cCustomerSubStatus, nvl(clmain.cdpstatusdescription,' ') as cdpstatusdescription ,  ");
                vLedger.AppendFormat(" nvl(clmain.cguardianname,' ') as cguardianname , nvl(clmain.ccustomercategory,' ')  as ccustomercategory, ");
                vLedger.AppendFormat(" nvl(clmain.CEMAILADDRESS,' ') as CEMAILADDRESS,nvl(clmain.CEMAILADDRESSCC,' ') as CEMAILADDRESSCC,nvl(clmain.CEMAILADDRESSBCC,' ') as CEMAILADDRESSBCC,nvl(clmain.citpannumber,' ') as citpannumber, ");
                vLedger.AppendFormat(" ledger.cClientBoId,ledger.cclientname,ledger.nfirmnumber, ");
                vLedger.AppendFormat(" ledger.cdledgerdate,ledger.cledgervouchernumber, ledger.CBANKCODE, ledger.CBANKCHEQUENO, ");
                vLedger.AppendFormat(" replace(replace(ledger.cledgernarration,chr(10), ''),chr(13),' ') as cledgernarration,  ledger.nledgerdebitamt ,ledger.nledgercreditamt , ");
                // The running balance sums debit minus credit per account in date and voucher
                // order: opening debit 500 then a credit of 200 gives 500, then 300. With the
                // default window range, rows sharing date and voucher get the same cumulative
                // value.
                vLedger.AppendFormat(" ledger.CDEBITCREDIT,ledger.ddate ,ledger.nbankreco,nvl(SUM( ledger.nledgerdebitamt-ledger.nledgercreditamt ) Over(PARTITION BY ledger.cClientBoId  ORDER BY ledger.cclientboid,ledger.ddate,ledger.cledgervouchernumber ),0) AS nBalqty ");
                vLedger.AppendFormat(" from clmain,ledger ");
                vLedger.AppendFormat(" where ledger.nfirmnumber=clmain.nfirmnumber(+)  and ledger.cClientBoId=clmain.cClientBoId(+)  ");

                // Sort number 0 groups by client name first; any other value sorts by account
                // code. Both put 'A' opening rows before 'E' entries that share a date and
                // voucher.
                if (vsortno == 0)
                    vLedger.AppendFormat(" order by  ledger.cclientname,ledger.cclientboid, ddate, cledgervouchernumber, cdebitcredit ");
                else
                    vLedger.AppendFormat(" order by  ledger.cclientboid, ddate, cledgervouchernumber, cdebitcredit ");
            }
        }

        /// <summary>
        /// Appends a simpler two-part UNION ALL for client master accounts: period entries plus an
        /// opening row per client, with nBalqty fixed at 0, so no running balance is computed here.
        /// The back-office table is an inner join, so clients without a back-office row are
        /// excluded.
        /// </summary>
        public void ClientBillFinancialStquery(StringBuilder vLedger,
            string vDigital,
            string vCond,
            string vDigitalBouncemailFile,
            string vStartBillDate,
            string vEndBillDate,
            string vFinancialyear,
            int vFirmnumber, string vFormName) {
            vStartBillDate = SqlText(vStartBillDate);
            vEndBillDate = SqlText(vEndBillDate);
            vFinancialyear = SqlText(vFinancialyear);

            vLedger.AppendFormat(" Select chr(160)||TO_CHAR(dledgerdate,'DD/MM/YYYY') as cdledgerdate,cledgervouchernumber, CBANKCODE, CBANKCHEQUENO,replace(replace(cledgernarration,chr(10), ''),chr(13),' ') as cledgernarration  ,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname, ");
            vLedger.AppendFormat(" nledgerdebitamt ,nledgercreditamt , ");
            // vDigitalBouncemailFile is inserted into the FROM list just before
            // TBLCDSLCLBACKOFFDETAILS, so it must be empty or end with a comma: "X," gives
            // "TBLCDSLCLMAST,X, TBLCDSLCLBACKOFFDETAILS".
            vLedger.AppendFormat("'E' as CDEBITCREDIT,TBLCDSLCLMAST.nfirmnumber as nfirmnumber,dledgerdate as ddate,0 as nBalqty,0 as nbankreco  From TBLCDSLLEDGER,TBLCDSLCLMAST,{0} TBLCDSLCLBACKOFFDETAILS ", vDigitalBouncemailFile);
            vLedger.AppendFormat(" Where dledgerdate>=to_date('{0}', 'dd/mm/yyyy') and dledgerdate<= to_date('{1}', 'dd/mm/yyyy')    ", vStartBillDate, vEndBillDate);
            vLedger.AppendFormat(" and TBLCDSLLEDGER.caccountcode = TBLCDSLCLMAST.cclientboid and TBLCDSLLEDGER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber and TBLCDSLLEDGER.nentrycode<>1   ");
            vLedger.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
            // Entries where both amounts are zero are dropped from the period rows.
            vLedger.AppendFormat(" and (nledgerdebitamt<>0 or nledgercreditamt<>0) ");
            if (!string.IsNullOrWhiteSpace(vDigital)) {
                vLedger.AppendFormat("{0}", vDigital);
            }
            vLedger.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=  {0} and TBLCDSLLEDGER.cfinancialyear =  '{1}'  ", vFirmnumber, vFinancialyear);
            if (!string.IsNullOrWhiteSpace(vCond)) {
                vLedger.AppendFormat("{0}", vCond);
            }
            // The opening row uses the same split as the other builder: a positive net goes to
            // debit and a negative net, made absolute, goes to credit.
            vLedger.AppendFormat(" union all SELECT chr(160)||(to_char(to_date('{0}', 'dd/mm/yyyy') ,'dd/mm/yyyy')) as cDLEDGERDATE,'-A'  as cledgervouchernumber, ", vStartBillDate);
            vLedger.AppendFormat(" '' as  cbankcode, '' as cbankchequeno,");
            vLedger.AppendFormat(" 'Opening Balance ' as cledgernarration,TBLCDSLCLMAST.cclientboid as caccountcode  , ");
            vLedger.AppendFormat(" TBLCDSLCLMAST.cclientname as cclientname, ");
            vLedger.AppendFormat(" nvl(DECODE(SIGN(SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT)),1,SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT),0),0) as nledgerdebitamt, nvl(DECODE(SIGN(SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT)),-1,abs(SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT)),0),0) AS nledgercreditamt, ");
            vLedger.AppendFormat(" 'A' as CDEBITCREDIT,TBLCDSLCLMAST.nfirmnumber as nfirmnumber,to_date('{0}', 'dd/mm/yyyy') as ddate,0 as nBalqty,0 as nbankreco    FROM TBLCDSLLEDGER,TBLCDSLCLMAST,{1} TBLCDSLCLBACKOFFDETAILS  WHERE ", vStartBillDate, vDigitalBouncemailFile);
            vLedger.AppendFormat(" ((TBLCDSLLEDGER.DLEDGERDATE<to_date('{0}', 'dd/mm/yyyy')  and nentrycode<>1 ) or ( nentrycode=1 and TBLCDSLLEDGER.cfinancialyear='{1}' )) ", vStartBillDate, vFinancialyear);
            vLedger.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber= {0} ", vFirmnumber);
            if (!string.IsNullOrWhiteSpace(vCond)) {
                vLedger.AppendFormat("{0}", vCond);
            }
            vLedger.AppendFormat(" and TBLCDSLLEDGER.caccountcode = TBLCDSLCLMAST.cclientboid And TBLCDSLLEDGER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber and TBLCDSLLEDGER.cfinancialyear='{0}' ", vFinancialyear);
            vLedger.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
            if (!string.IsNullOrWhiteSpace(vDigital)) {
                vLedger.AppendFormat("{0}", vDigital);
            }
            vLedger.AppendFormat(" group by TBLCDSLCLMAST.cclientboid ,TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientname  ");
            // Unlike the other builder, a client whose earlier entries net to zero gets no opening
            // row; debits of 300 and credits of 300 produce none.
            vLedger.AppendFormat("  having sum(nledgerdebitamt - nledgercreditamt)<>0 ");
            // With no CTE around it, this ORDER BY sorts the whole union by account, date, voucher
            // and flag, so each opening row comes before entries dated on the start date with the
            // same voucher.
            vLedger.AppendFormat(" Order by cclientboid ,ddate,cledgervouchernumber ,CDEBITCREDIT ");
        }
    }
}
