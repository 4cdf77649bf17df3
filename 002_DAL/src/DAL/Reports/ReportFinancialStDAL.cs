/*
 * Builds and runs Oracle SQL for client financial statements over a firm's ledger. Queries are
 * assembled as text in StringBuilders, and every caller-supplied string that lands inside quotes
 * goes through EscapeSqlText first. GetClientFinancialStSingle lists the accounts a user may pick,
 * limited by branch rights and a BO or name filter. GetClientFinancialStReport gets the statement
 * DataSet from an external report engine, and both MobileClientFinancialStReport overloads build
 * on it; the string overload also adds company header data from MobCompanyDet and renders a PDF
 * report. ClientFinancialStquery and ClientBillFinancialStquery only append SQL to a builder the
 * caller owns and runs.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model.Reports;
using Model;
using System.Text;
using Model.Utility;
using System.IO;
using DevExpress.XtraReports.UI;

namespace DAL.Reports
{
    /// <summary>
    /// Data-access class for financial statement reports; the database handle (currentDatabase) and
    /// the logged-in user (CurrUserObj) come from DALBase.
    /// </summary>
    public sealed class ReportFinancialStDAL : DALBase
    {
        /// <summary>
        /// Passes the current user to DALBase, which every query here reads for branch login,
        /// operator name and current financial year.
        /// </summary>
        public ReportFinancialStDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Doubles each single quote so the value stays one literal inside the '{0}' placeholders
        /// it is formatted into; for example O'Neil becomes O''Neil. A null input is returned as
        /// null.
        /// </summary>
        private static string EscapeSqlText(string vText)
        {
            return vText == null ? null : vText.Replace("'", "''");
        }

        /// <summary>
        /// Returns the accounts offered for a financial statement: DP client accounts of the firm
        /// in the given year, and unless the BO text is a mobile search, also the firm's non-DP
        /// general accounts. vOnlyBo "*" widens the search to all accounts, a BO value starting
        /// "MOBILE#" searches by client name, and any other BO value matches the end of the BO id.
        /// </summary>
        public DataTable GetClientFinancialStSingle(int vFirmnumber, string vFinancialyear, string vBoid, string vBoidlike, string vOnlyBo)
        {
            DataSet ds = null;
            DbCommand command = null;
            StringBuilder lcSql = null;

            // Writes the incoming parameters to the day's log file before any query work; this
            // call sits outside the try, so a failure to open the log reaches the caller directly.
            WriteMessageLog("WPF", "MobilefinancialMessageLog", "parameter a " + CurrUserObj.IsBranchLogin + " " + vFinancialyear + " " + vBoid + " " + vBoidlike + " " + vOnlyBo + CurrUserObj.CFINANCIALYEAR + " " + CurrUserObj.LoginName);

            // "*" in vOnlyBo overrides whatever BO was passed, so the BO filter below is skipped
            // and all accounts come back.
            if (vOnlyBo == "*") vBoid = "*";

            bool IsMobile = false;
            // The mobile flag is taken here, before the MOBILE# marker is removed from vBoid
            // further down, because it is needed again to leave out the second union branch.
            if (vBoid.Contains("MOBILE#")) IsMobile = true;

            try
            {
                lcSql = new StringBuilder();

                // Every column after the first six is a blank or zero constant, so the result has
                // the shape of the full client record while only account code, name, branch,
                // family, group and the DP flag carry data.
                lcSql.AppendFormat(" select distinct tblgeneralacct.nFirmnumber,");
                lcSql.AppendFormat(" tblgeneralacct.caccountcode as cClientBoId,  ");
                lcSql.AppendFormat(" tblgeneralacct.caccountname as cClientName,  ");
                lcSql.AppendFormat(" tblclmast.cBranchCode,  ");
                lcSql.AppendFormat(" tblclmast.cFamilyCode,  ");
                lcSql.AppendFormat(" tblclmast.cgroupcode,  ");
                lcSql.AppendFormat(" ' ' as  cClientPOA , ");    //POA
                lcSql.AppendFormat(" ' ' as cNoHolding, ");
                lcSql.AppendFormat(" ' ' as cClientAddress1,  ");
                lcSql.AppendFormat(" ' ' as cClientAddress2, ");
                lcSql.AppendFormat(" ' ' as cClientAddress3, ");
                lcSql.AppendFormat(" ' ' as cClientCity,  ");
                lcSql.AppendFormat(" ' ' as cClientState,  ");
                lcSql.AppendFormat(" ' ' as cClientCountry,  ");
                lcSql.AppendFormat(" ' ' as cClientPincode,  ");
                lcSql.AppendFormat(" ' ' as cclienttelephoneno,  ");
                lcSql.AppendFormat(" ' ' as cClientFaxno,  ");
                lcSql.AppendFormat(" ' ' as cITPanNumber, ");
                lcSql.AppendFormat(" ' ' as cEmailAddress,  ");
                lcSql.AppendFormat(" ' ' as cPClientAddress1,  ");
                lcSql.AppendFormat(" ' ' as cPClientAddress2, ");
                lcSql.AppendFormat(" ' ' as cPClientAddress3,  ");
                lcSql.AppendFormat(" ' ' as cPClientcity, ");
                lcSql.AppendFormat(" ' ' as cPClientstate,  ");
                lcSql.AppendFormat(" ' ' as cPClientCountry, ");
                lcSql.AppendFormat(" ' ' as cPClientPincode,  ");
                lcSql.AppendFormat(" ' ' as cPTelindicator, ");
                lcSql.AppendFormat(" ' ' as cpclienttelephoneno, ");
                lcSql.AppendFormat(" ' ' as cPClientFaxno, ");
                lcSql.AppendFormat(" ' ' as cPEmailAddress, ");
                lcSql.AppendFormat(" 0 as nCustomerCategorycode, ");
                lcSql.AppendFormat(" 0 as nCustomerStatuscode, ");
                lcSql.AppendFormat(" 0 as nBoSubStatus, ");
                lcSql.AppendFormat(" ' ' as cCustomereducationcode, ");
                lcSql.AppendFormat(" ' ' as cEasiFacility, ");
                lcSql.AppendFormat(" ' ' as cEasiestFacility, ");
                lcSql.AppendFormat(" ' ' as cOmittransactionstatement, ");
                lcSql.AppendFormat(" ' ' as cOmitBoHoldingStatement, ");
                lcSql.AppendFormat(" ' ' as cOmitBill, ");
                lcSql.AppendFormat(" ' ' as cOmitTranstmtWhileBillPrn, ");
                lcSql.AppendFormat(" ' ' as cFreezaccount, ");
                lcSql.AppendFormat(" ' ' as cDigitalStatus, ");
                lcSql.AppendFormat(" tblgeneralacct.cdpaccount   ");
                // Old-style comma joins: tblfintable ties each account to the financial year,
                // tblclmast to the client master, tblbrmast to the branch; all are inner joins, so
                // an account missing from any of them is dropped.
                lcSql.AppendFormat("from tblclmast,tblgeneralacct, tblbrmast, ");
                lcSql.AppendFormat("tblfintable  ");
                lcSql.AppendFormat("where   ");
                lcSql.AppendFormat(" tblfintable.cfinancialyear = '{0}' ", EscapeSqlText(vFinancialyear));
                lcSql.AppendFormat(" and tblfintable.caccountcode = tblgeneralacct.caccountcode ");
                lcSql.AppendFormat(" and tblfintable.nfirmnumber = tblgeneralacct.nfirmnumber ");
                lcSql.AppendFormat(" and tblgeneralacct.nfirmnumber = tblclmast.nfirmnumber   ");
                lcSql.AppendFormat(" and tblgeneralacct.caccountcode = tblclmast.cclientboid  ");
                // DP accounts in this branch must have the flag Y and a code of exactly 16
                // characters after trimming.
                lcSql.AppendFormat(" and ((tblgeneralacct.cdpaccount = 'Y' and length(trim(tblgeneralacct.caccountcode)) = 16 )  )");
                lcSql.AppendFormat(" and tblgeneralacct.cbranchcode = tblbrmast.cbranchcode    ");
                lcSql.AppendFormat(" and tblgeneralacct.nfirmnumber = tblbrmast.nfirmnumber    ");
                // Branch users see only clients whose branch is in their allowed set: branches
                // where they are the operator for the current financial year, plus sub-branches
                // granted to them with Callowdplogin Y.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    if (vBoid.Contains("MOBILE#"))
                    {
                        // The opening parenthesis of the IN list starts here and is closed at the
                        // end of the last union, so these appends must stay together and in this
                        // order.
                        lcSql.AppendFormat(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSqlText(CurrUserObj.CFINANCIALYEAR), vFirmnumber, EscapeSqlText(CurrUserObj.LoginName));
                        lcSql.AppendFormat(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y'   ", vFirmnumber, EscapeSqlText(CurrUserObj.LoginName));
                        // For mobile searches one more source of branches is added: rows where the
                        // login name occurs anywhere inside cldusers, found with instr, so it is a
                        // substring match.
                        lcSql.AppendFormat(" union  select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and instr(tblinternetuser.cldusers,'{2}')>0  ) ", EscapeSqlText(CurrUserObj.CFINANCIALYEAR), vFirmnumber, EscapeSqlText(CurrUserObj.LoginName));
                    }
                    else
                    {
                        lcSql.AppendFormat(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSqlText(CurrUserObj.CFINANCIALYEAR), vFirmnumber, EscapeSqlText(CurrUserObj.LoginName));
                        // The closing parenthesis here ends the IN list for the non-mobile path.
                        lcSql.AppendFormat(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y' ) ", vFirmnumber, EscapeSqlText(CurrUserObj.LoginName));
                    }
                }
                // The all-accounts star adds no BO filter.
                if (!string.IsNullOrWhiteSpace(vBoid) && vBoid != "*")
                {
                    // A mobile value is stripped of its marker and used as a name prefix, so
                    // "MOBILE#Ra" gives cclientname like 'Ra%'; a bare "MOBILE#" adds no filter.
                    // Other values are left-padded with zeros to eight characters and matched as a
                    // suffix, so "1234" becomes like '%00001234'; values longer than eight are
                    // kept whole.
                    if (vBoid.Contains("MOBILE#"))
                    {
                        vBoid = vBoid.Replace("MOBILE#", "");
                        if (!string.IsNullOrEmpty(vBoid)) lcSql.AppendFormat(" and tblclmast.cclientname like '{0}%' ", EscapeSqlText(vBoid));
                    }
                    else lcSql.AppendFormat(" and tblclmast.cclientboid like '%{0}' ", EscapeSqlText(vBoid.PadLeft(8, '0')));
                }
                // The firm filter goes last in the first branch; its text starts with "and" rather
                // than a space, so the earlier appends must end in whitespace.
                lcSql.AppendFormat(string.Format("and tblgeneralacct.nfirmnumber = {0} ", vFirmnumber));

                // The non-DP branch is only added for non-mobile searches. It uses UNION ALL after
                // a DISTINCT select, so each half has no repeats within itself but the two halves
                // are not merged.
                if (!IsMobile)
                {
                    lcSql.AppendFormat(" union all select distinct tblgeneralacct.nFirmnumber,");
                    lcSql.AppendFormat(" tblgeneralacct.caccountcode as cClientBoId,  ");
                    lcSql.AppendFormat(" tblgeneralacct.caccountname as cClientName,  ");
                    lcSql.AppendFormat(" tblgeneralacct.cBranchCode,  ");
                    // Non-DP accounts have no client master row here, so family and group are
                    // blank and the branch comes from tblgeneralacct itself.
                    lcSql.AppendFormat(" ' '  as cFamilyCode,  ");
                    lcSql.AppendFormat(" ' '  as cgroupcode,  ");
                    lcSql.AppendFormat(" ' ' as  cClientPOA , ");    //POA
                    lcSql.AppendFormat(" ' ' as cNoHolding, ");
                    lcSql.AppendFormat(" ' ' as cClientAddress1,  ");
                    lcSql.AppendFormat(" ' ' as cClientAddress2, ");
                    lcSql.AppendFormat(" ' ' as cClientAddress3, ");
                    lcSql.AppendFormat(" ' ' as cClientCity,  ");
                    lcSql.AppendFormat(" ' ' as cClientState,  ");
                    lcSql.AppendFormat(" ' ' as cClientCountry,  ");
                    lcSql.AppendFormat(" ' ' as cClientPincode,  ");
                    lcSql.AppendFormat(" ' ' as cclienttelephoneno,  ");
                    lcSql.AppendFormat(" ' ' as cClientFaxno,  ");
                    lcSql.AppendFormat(" ' ' as cITPanNumber, ");
                    lcSql.AppendFormat(" ' ' as cEmailAddress,  ");
                    lcSql.AppendFormat(" ' ' as cPClientAddress1,  ");
                    lcSql.AppendFormat(" ' ' as cPClientAddress2, ");
                    lcSql.AppendFormat(" ' ' as cPClientAddress3,  ");
                    lcSql.AppendFormat(" ' ' as cPClientcity, ");
                    lcSql.AppendFormat(" ' ' as cPClientstate,  ");
                    lcSql.AppendFormat(" ' ' as cPClientCountry, ");
                    lcSql.AppendFormat(" ' ' as cPClientPincode,  ");
                    lcSql.AppendFormat(" ' ' as cPTelindicator, ");
                    lcSql.AppendFormat(" ' ' as cpclienttelephoneno, ");
                    lcSql.AppendFormat(" ' ' as cPClientFaxno, ");
                    lcSql.AppendFormat(" ' ' as cPEmailAddress, ");
                    lcSql.AppendFormat(" 0 as nCustomerCategorycode, ");
                    lcSql.AppendFormat(" 0 as nCustomerStatuscode, ");
                    lcSql.AppendFormat(" 0 as nBoSubStatus, ");
                    lcSql.AppendFormat(" ' ' as cCustomereducationcode, ");
                    lcSql.AppendFormat(" ' ' as cEasiFacility, ");
                    lcSql.AppendFormat(" ' ' as cEasiestFacility, ");
                    lcSql.AppendFormat(" ' ' as cOmittransactionstatement, ");
                    lcSql.AppendFormat(" ' ' as cOmitBoHoldingStatement, ");
                    lcSql.AppendFormat(" ' ' as cOmitBill, ");
                    lcSql.AppendFormat(" ' ' as cOmitTranstmtWhileBillPrn, ");
                    lcSql.AppendFormat(" ' ' as cFreezaccount, ");
                    lcSql.AppendFormat(" ' ' as cDigitalStatus, ");
                    lcSql.AppendFormat(" tblgeneralacct.cdpaccount   ");
                    lcSql.AppendFormat("from  tblgeneralacct, tblbrmast,tblfintable ");
                    lcSql.AppendFormat("where   ");
                    // This branch covers the accounts flagged N, R or D; it has no branch-login or
                    // BO filter, and only vBoidlike narrows it.
                    lcSql.AppendFormat("  ( tblgeneralacct.cdpaccount in ('N', 'R','D'))");
                    // The (+) marks make tblbrmast an Oracle outer join, so accounts whose branch
                    // has no master row are still listed.
                    lcSql.AppendFormat(" and tblgeneralacct.cbranchcode = tblbrmast.cbranchcode  (+) ");
                    lcSql.AppendFormat(" and tblgeneralacct.nfirmnumber = tblbrmast.nfirmnumber  (+) ");
                    lcSql.AppendFormat(" and tblfintable.cfinancialyear = '{0}' ", EscapeSqlText(vFinancialyear));
                    lcSql.AppendFormat(" and tblfintable.caccountcode = tblgeneralacct.caccountcode ");
                    lcSql.AppendFormat(" and tblfintable.nfirmnumber = tblgeneralacct.nfirmnumber ");
                    lcSql.AppendFormat(string.Format("and tblgeneralacct.nfirmnumber = {0} ", vFirmnumber));
                    // vBoidlike is matched as a suffix of the trimmed account code, so "99" keeps
                    // codes ending in 99; when it is empty or blank, every non-DP account of the
                    // year is kept.
                    if (!string.IsNullOrWhiteSpace(vBoidlike))
                    {
                        lcSql.AppendFormat(" and trim(tblgeneralacct.caccountcode) like '%{0}' ", EscapeSqlText(vBoidlike));
                    }

                }

                // The ORDER BY comes after the union and uses the column aliases, so it sorts the
                // combined rows by client name and then BO id.
                lcSql.AppendFormat(" Order By cClientName,cClientBoId");
                // The final SQL text is logged before it runs, with the day's other entries.
                WriteMessageLog("WPF", "MobilefinancialMessageLog", "parameter b " + lcSql.ToString());
                command = currentDatabase.GetSqlStringCommand(lcSql.ToString());
                ds = currentDatabase.ExecuteDataSet(command);

            }
            catch (Exception ex)
            {
                // Any failure while building or running the query is handed to
                // DALException.SendException.
                DALException.SendException(ex);
            }
            finally
            {
                // The command is disposed whether or not execution worked; the DataSet is returned
                // separately and its first table holds the rows.
                if (command != null)
                    command.Dispose();
            }
            return ds.Tables[0];
        }

        /// <summary>
        /// Appends one line to a per-day log file under c:\temp. The line is the exchange text run
        /// straight into "Date : dd/MM/yyyy Time : HH:mm:ss Message : " plus the message, so "WPF"
        /// gives "WPFDate : ...".
        /// </summary>
        private void WriteMessageLog(string lcExchange, string lcFileCode, string lcMessage)
        {
            string lcStr, lcPathFileName;

            lcStr = lcExchange + "Date : " + (Convert.ToDateTime(DateTime.Now.Date.ToString())).ToString("dd/MM/yyyy") + " Time : " + (Convert.ToDateTime(System.DateTime.Now.ToString())).ToString("HH:mm:ss") + " Message : " + lcMessage;

            // The file name joins a fixed prefix, the file code and the day in ddMMyyyy form, so
            // each code gets one file per day.
            lcPathFileName = "c:\\temp\\MobilefinancialMessageLog" + lcFileCode + (Convert.ToDateTime(DateTime.Now.Date.ToString())).ToString("ddMMyyyy") + ".log";
            FileStream objFile;
            // FileMode.Append creates the file when it is absent and writes at its end;
            // FileShare.ReadWrite lets other handles read or write the same file while this one is
            // open.
            objFile = File.Open(lcPathFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            // Disposing the writer also closes the FileStream it wraps, so no separate close of
            // objFile is needed.
            using (StreamWriter objWriter = new StreamWriter(objFile))
            {
                objWriter.WriteLine(lcStr);
                objWriter.Close();
            }
        }

        /// <summary>
        /// Returns the statement DataSet from the external report engine, or null when the engine
        /// does not report success or an exception occurs.
        /// </summary>
        public DataSet GetClientFinancialStReport(Model.Reports.FinancialSC vFinancialSC)
        {
           // With UDS selected, an empty UDS client list is reported through
           // DALException.SendMessage before the report is built.
           if( vFinancialSC.UDS && string.IsNullOrWhiteSpace(vFinancialSC.UDSClients))DALException.SendMessage("Please select uds client list");

            // vDigital starts empty and is filled by the report call through ref; it carries the
            // status text read just below.
            String vDigital = "";

            DataSet ds = null;
            try
            {
                // The report engine is given this object's database handle, so it queries the same
                // connection as the rest of this class.
                TelraVio.MainReport lcReport = new TelraVio.MainReport() { OraConnection=currentDatabase};

                // The search criteria, output type and the user's branch login and name are passed
                // through unchanged; the last argument is always false here.
                ds = lcReport.GetClientFinancialStReport(vFinancialSC.NFIRMNUMBER, vFinancialSC.DFROMDATE, vFinancialSC.DTODATE, vFinancialSC.FinancialYear, vFinancialSC.IsIncludeGeneralAc,vFinancialSC.CBRANCHCODE, vFinancialSC.CGROUPCODE, vFinancialSC.CFROMFAMILYCODE, vFinancialSC.CTOFAMILYCODE, vFinancialSC.CFROMCLIENTNAME, vFinancialSC.CTOCLIENTNAME, vFinancialSC.ALPHA, vFinancialSC.CFROMCLIENTID, vFinancialSC.CTOCLIENTID, vFinancialSC.CODE, vFinancialSC.UDSClients, vFinancialSC.NONE, vFinancialSC.ExcludeDigital, vFinancialSC.IncludeDigital, vFinancialSC.NSORTORDER, vFinancialSC.REPORTOUTPUTTYPE.ToString(), CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, ref vDigital, false);

                // Only a status whose trimmed text begins with "OK" counts as success; otherwise
                // the caller gets null rather than a partial DataSet.
                if (vDigital.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return ds;
            }
            catch (Exception ex)
            {
                // Exceptions go to DALException.SendException, and the method then returns null.
                DALException.SendException(ex);
                return null;
            }

        }

        /// <summary>
        /// Loads the company row for a firm together with its report settings from tblparameter:
        /// top lines, run-date printing, PDF password, preprinted flag and branch and family name
        /// printing.
        /// </summary>
        public DataTable MobCompanyDet(int vfirmnumber)
        {
            DbCommand command = null;
            DataTable pResult = new DataTable();
            // The inner join means a firm without a tblparameter row returns no rows.
            string lcSql = string.Format("select tblcompany.*,tblparameter.NReportTop,tblparameter.CPrintRunDate,NHTMLPASSWORD,CPrePrinted,CPrintBranchName,CPrintFamilyName from tblcompany,tblparameter where tblcompany.nfirmnumber={0} and tblcompany.nfirmnumber=tblparameter.nfirmnumber ", vfirmnumber);
            command = currentDatabase.GetSqlStringCommand(lcSql.ToString());
            try
            {
                pResult = currentDatabase.ExecuteDataSet(command).Tables[0];
            }
            finally
            {
                // The finally block disposes the command even when execution throws; there is no
                // catch, so exceptions go to the caller.
                command.Dispose();
            }
            return pResult;
        }

        /// <summary>
        /// Returns only the TblLedger table from the statement DataSet, or null when
        /// GetClientFinancialStReport returned null.
        /// </summary>
        public DataTable MobileClientFinancialStReport(Model.Reports.FinancialSC vFinancialSC)
        {
            DataSet vdsfinstmt = null;
            vdsfinstmt = new DataSet();
            vdsfinstmt = GetClientFinancialStReport(vFinancialSC);
            return vdsfinstmt == null ? null : vdsfinstmt.Tables["TblLedger"];
        }
        /// <summary>
        /// Renders a client financial statement as a PDF and returns the path built for it, or null
        /// when no statement data is returned. It first builds the company header from
        /// MobCompanyDet, then fetches the ledger, fills the report's named parameters and calls
        /// CreateDocument. vFinancialSC is changed in place, so the caller sees its output type as
        /// Normal afterwards.
        /// </summary>
        public string MobileClientFinancialStReport(Model.Reports.FinancialSC vFinancialSC, string vOption)
        {
            MemoryStream pcompanylogo = null;
            string vCompanyname = string.Empty;
            vFinancialSC.REPORTOUTPUTTYPE = ReportOutputType.PDF;
            DataSet vdsfinstmt = null;
            vdsfinstmt = new DataSet();
            DataTable vdtCompanydet = new DataTable();
            // All header values below come from the first row of this table, so the firm must have
            // a company row.
            vdtCompanydet = MobCompanyDet(vFinancialSC.NFIRMNUMBER);
            if (vdtCompanydet.Rows[0]["pcompanylogo"] != null)
            {
                // The logo is used only when the column holds a non-empty byte array; DBNull or an
                // empty array leaves pcompanylogo null.
                byte[] buffer = vdtCompanydet.Rows[0]["pcompanylogo"] as byte[];
                if (buffer != null && buffer.Length > 0)
                {
                    MemoryStream lcMemory = new MemoryStream();
                    lcMemory.Write(buffer, 0, buffer.Length);
                    pcompanylogo = lcMemory;
                }
            }

            vCompanyname = vdtCompanydet.Rows[0]["CCOMPANYNAME"].ToString().Trim();

            string pCompanyAddr1 = vdtCompanydet.Rows[0]["CADDRESS1"].ToString().Trim();
            string pCompanyAddr2 = vdtCompanydet.Rows[0]["CADDRESS2"].ToString().Trim();
            string pCompanyAddr3 = vdtCompanydet.Rows[0]["CADDRESS3"].ToString().Trim();
            // City, state and pin are joined even when a part is empty, so a missing city still
            // gives ", State, Pin : ...".
            string pCompanycitystatepin = vdtCompanydet.Rows[0]["CCITY"].ToString().Trim() + ", " + vdtCompanydet.Rows[0]["CSTATE"].ToString().Trim() + ", Pin : " + vdtCompanydet.Rows[0]["CPIN"].ToString().Trim();
            // Each contact part is added only when present and ends with a comma and spaces; with
            // a phone of 123, no fax and an email x, the text is "Tel. Phone : 123,   Email : x,
            // ".
            string pCompanytelfaxmail = ((vdtCompanydet.Rows[0]["CTELEPHONE"].ToString() != "") ? "Tel. Phone : " + vdtCompanydet.Rows[0]["CTELEPHONE"].ToString().Trim() + ",  " : "") + ((vdtCompanydet.Rows[0]["CFAX"].ToString().Trim() != "") ? " Fax : " + vdtCompanydet.Rows[0]["CFAX"].ToString().Trim() + ",  " : "") + ((vdtCompanydet.Rows[0]["CEMAIL"].ToString().Trim() != "") ? " Email : " + vdtCompanydet.Rows[0]["CEMAIL"].ToString().Trim() + ",  " : "") + ((vdtCompanydet.Rows[0]["CWEBSITE"].ToString().Trim() != "") ? " Web Site  : " + vdtCompanydet.Rows[0]["CWEBSITE"].ToString().Trim() : "");

            // The statement data is fetched with the Normal output type, and the PDF output is
            // asked of the report through its pReportOutput parameter instead.
            vFinancialSC.REPORTOUTPUTTYPE = ReportOutputType.Normal;

            vdsfinstmt = GetClientFinancialStReport(vFinancialSC);
            // Without statement data no report is built and no file name is made.
            if (vdsfinstmt == null) return null;

            // The timestamp down to millionths of a second names the PDF, so two calls in the same
            // second still get different names.
            string lcPdfFileName = System.DateTime.Now.ToString("yyyyMMddHHmmssffffff");
            // Path.Combine with one argument returns it as given, so this is "c:\temp\" with its
            // trailing backslash.
            string pcPasswordPath = Path.Combine("c:\\temp\\");
            // This combined path has no extension and is used only in the log line below.
            string lcPathFileName = System.IO.Path.Combine("c:\\temp\\", lcPdfFileName);


            WriteMessageLog("WPF", "Mobilefinance", "lcPathFileName1" + lcPathFileName);

            // The report is built with the logo stream (possibly null) and a single-space second
            // argument.
            BelmeRa.DAL.MobileReport.RptMobileClientFinancialSt rptMobileClientFinancialSt = new BelmeRa.DAL.MobileReport.RptMobileClientFinancialSt(pcompanylogo, " ");
            // The whole search object is handed to the report as QueryParameters.
            rptMobileClientFinancialSt.Parameters["QueryParameters"].Value = vFinancialSC;
            rptMobileClientFinancialSt.Parameters["p_cCompanyfoot"].Value = vCompanyname;
            // The header name joins the DP id and the upper-cased company name, as "DP ID :<id>  -
            // <NAME>".
            rptMobileClientFinancialSt.Parameters["pcCompanyName"].Value = "DP ID :" + vdtCompanydet.Rows[0]["NDPID"].ToString() + "  -  " + vdtCompanydet.Rows[0]["CCOMPANYNAME"].ToString().ToUpper();
            rptMobileClientFinancialSt.Parameters["pcCompanyAddr1"].Value = pCompanyAddr1;
            rptMobileClientFinancialSt.Parameters["pcCompanyAddr2"].Value = pCompanyAddr2;
            rptMobileClientFinancialSt.Parameters["pcCompanyAddr3"].Value = pCompanyAddr3;
            rptMobileClientFinancialSt.Parameters["pcCompanyCitystatepin"].Value = pCompanycitystatepin;
            rptMobileClientFinancialSt.Parameters["pcCompanytelfaxmail"].Value = pCompanytelfaxmail;
            // Registration text holds the PAN and CIN parts only when each is present, each
            // followed by a comma; with both empty it is an empty string.
            rptMobileClientFinancialSt.Parameters["pcStRegNo"].Value = ((vdtCompanydet.Rows[0]["CITPANNUMBER"].ToString().Trim() != "") ? "I.T. Pan : " + vdtCompanydet.Rows[0]["CITPANNUMBER"].ToString().Trim() + ",   " : "") + ((vdtCompanydet.Rows[0]["CCIN"].ToString().Trim() != "") ? "CIN  : " + vdtCompanydet.Rows[0]["CCIN"].ToString().Trim() + ",   " : "");
            rptMobileClientFinancialSt.Parameters["pcStRegDate"].Value = " ";
            rptMobileClientFinancialSt.Parameters["pbPageBreak"].Value = true;
            rptMobileClientFinancialSt.Parameters["pcFromdate"].Value = vFinancialSC.DFROMDATE.ToString("dd/MM/yyyy");
            rptMobileClientFinancialSt.Parameters["pcTodate"].Value = vFinancialSC.DTODATE.ToString("dd/MM/yyyy");
            rptMobileClientFinancialSt.Parameters["pcSpecialnote"].Value = " ";
            rptMobileClientFinancialSt.Parameters["pccompanypan"].Value = vdtCompanydet.Rows[0]["CITPANNUMBER"].ToString();
            // A blank preprinted flag defaults to "N"; the preprinted line count is passed through
            // as stored.
            rptMobileClientFinancialSt.Parameters["pcPreprinted"].Value = (string.IsNullOrWhiteSpace(vdtCompanydet.Rows[0]["CPrePrinted"].ToString()) ? "N" : vdtCompanydet.Rows[0]["CPrePrinted"].ToString());
            rptMobileClientFinancialSt.Parameters["pnPreprintedLine"].Value = vdtCompanydet.Rows[0]["NReportTop"];
            // Branch and family name printing default to "N" only when the column is DBNull; any
            // other value is passed as stored.
            rptMobileClientFinancialSt.Parameters["PrintBranchName"].Value = vdtCompanydet.Rows[0]["CPrintBranchName"] == DBNull.Value ? "N" : vdtCompanydet.Rows[0]["CPrintBranchName"];
            rptMobileClientFinancialSt.Parameters["PrintFamilyName"].Value = vdtCompanydet.Rows[0]["CPrintFamilyName"] == DBNull.Value ? "N" : vdtCompanydet.Rows[0]["CPrintFamilyName"];
            rptMobileClientFinancialSt.Parameters["pnSortorder"].Value = 0;
            // The run date is printed only when CPrintRunDate is exactly "Y".
            rptMobileClientFinancialSt.Parameters["pbRundate"].Value = (vdtCompanydet.Rows[0]["CPrintRunDate"].ToString() == "Y") ? true : false;
            // The PDF password is the firm's NHTMLPASSWORD value, passed as stored.
            rptMobileClientFinancialSt.Parameters["ReportPDFPassword"].Value = vdtCompanydet.Rows[0]["NHTMLPASSWORD"];
            // FileName and FilePath tell the report where its PDF goes; the path returned below is
            // built from the same two values with ".pdf" added.
            rptMobileClientFinancialSt.Parameters["FileName"].Value = lcPdfFileName;
            rptMobileClientFinancialSt.Parameters["FilePath"].Value = pcPasswordPath;
            rptMobileClientFinancialSt.Parameters["pReportOutput"].Value = "PDF";
            rptMobileClientFinancialSt.Parameters["pISCLIENTWISEPDF"].Value = true;
            // Only the TblLedger table of the statement DataSet feeds the report.
            rptMobileClientFinancialSt.DataSource = vdsfinstmt.Tables["TblLedger"];

            // The returned path is folder, timestamp name and ".pdf", for example c:\temp\
            // followed by the 20-digit timestamp and .pdf.
            string vcPdfFileName = string.Format("{0}{1}.pdf", pcPasswordPath, lcPdfFileName);
            WriteMessageLog("WPF", "MobileHolding2", "lcPathFileName2" + vcPdfFileName);
            // CreateDocument builds the report pages from the data source and the parameters set
            // above.
            rptMobileClientFinancialSt.CreateDocument();

            return vcPdfFileName;
        }

        /// <summary>
        /// Appends a full ledger statement query to vLedger for the two statement form names; for
        /// any other vFormName nothing is appended. vDigital and vCond are raw SQL fragments
        /// appended as given, so they must start with a connective such as " and"; vCond is placed
        /// in all three parts and so may use only tables found in all of them: tblclmast,
        /// tblgeneralacct and tblclbackoffdetails.
        /// </summary>
        public void ClientFinancialStquery(StringBuilder vLedger, String vDigital, String vCond, string vStartBillDate, string vEndBillDate, string vFinancialyear, int vFirmNumber, int vsortno, bool vIsIncludeGeneralAc, double vLedgerbal, string vFormName)
        {
            if (vFormName == "FinancialSTNew" || vFormName == "DebitFinancialSTNew")
            {
                // The clmain block gathers per-client display data: names, branch, family, address
                // lines, phone and fax, holder names, status texts, category, emails and PAN.
                vLedger.AppendFormat(" with clmain as ( select tblgeneralacct.nfirmnumber,tblgeneralacct.caccountcode as cClientBoId, ");
                vLedger.AppendFormat(" initcap(tblclmast.cclientname) as cclientname, initcap(tblbrmast.cbranchname) AS cbranchname,  ");
                vLedger.AppendFormat(" tblclmast.cfamilycode AS CFAMILYCODE, tblfamily.cfamilyname AS CFAMILYname, tblclmast.cbranchcode AS CBRANCHCODE,  ");
                vLedger.AppendFormat(" initcap(nvl(tblcldetails.cclientaddress1,'')) AS cclientaddress1,  ");
                vLedger.AppendFormat(" initcap(nvl(tblcldetails.cclientaddress2,'')) AS cclientaddress2,  ");
                vLedger.AppendFormat(" initcap(nvl(tblcldetails.cclientaddress3,'')) AS cclientaddress3,  ");
                // decode on the trimmed city gives an empty string when there is no city, so the
                // text is "City, Pin : 560001" with a city and "Pin : 560001" without.
                vLedger.AppendFormat(" decode(trim(nvl(tblcldetails.cclientcity,'')),'','',initcap(nvl(tblcldetails.cclientcity,' '))||', ') || 'Pin : ' || nvl(tblcldetails.cclientpincode,' ') AS cclientcityPin,  ");
                vLedger.AppendFormat(" decode(trim(nvl(tblcldetails.cclientstate,'')),'','',initcap(nvl(tblcldetails.cclientstate,' '))||', ')||initcap(nvl(tblcldetails.cclientcountry,' '))  AS cclientstatecountry,  ");
                vLedger.AppendFormat(" decode(trim(nvl(tblcldetails.cclientstate,'')),'','',initcap(nvl(tblcldetails.cclientstate,' '))||', ')||initcap(nvl(tblcldetails.cclientcountry,' '))||', '||decode(nvl(tblcldetails.cclientcity,''),'','',initcap(nvl(tblcldetails.cclientcity,' '))||', ') || 'Pin : ' || nvl(tblcldetails.cclientpincode,' ')  AS cclientstatecountrypin,  ");
                vLedger.AppendFormat(" decode(trim(nvl(tblcldetails.CCLIENTTELEPHONENO,'')),'','','Tel No. '||nvl(tblcldetails.CCLIENTTELEPHONENO,' ')) || decode(trim(nvl(tblcldetails.CCLIENTFAXNO,'')),'','',' Fax :  '||nvl(tblcldetails.CCLIENTFAXNO,'')) as CCLIENTPHONEFAXNO ,  ");
                // Holder names are built from suffix, title and first, middle and last names with
                // single spaces between and trimmed at the ends.
                vLedger.AppendFormat(" tblclmast.CLDCLIENTCODE as CLDCLIENTCODE, trim(nvl(tblcuststholder.cshsuffix,'')||' '||nvl(tblcuststholder.cshtitle,'')||' '||nvl(tblcuststholder.cshfirstname,'')||' '|| nvl(tblcuststholder.cshmiddlename,'') ||' '|| nvl(tblcuststholder.cshlastname,''))  as cClientShName,  ");
                vLedger.AppendFormat(" trim(nvl(tblcuststholder.cthsuffix,'')||' '||nvl(tblcuststholder.cthtitle,'')||' '||nvl(tblcuststholder.cthfirstname,'')||' '||nvl(tblcuststholder.cthmiddlename,'')||' '||nvl(tblcuststholder.cthlastname,'')) as cClientThName,   ");
                vLedger.AppendFormat(" tblcuststatus.ccustomerstatus as ccustomerstatus, ");
                vLedger.AppendFormat(" tblcustsubstatus.ccustomerstatus as cCustomerSubStatus, ");
                vLedger.AppendFormat(" tbldpstatus.cdpstatusdescription , ' ' as cguardianname , ");
                vLedger.AppendFormat(" tblcustcategory.ccustomercategory as ccustomercategory, ");
                // translate turns commas in email lists into semicolons, so "a,b" becomes "a;b".
                vLedger.AppendFormat(" nvl(translate(tblcldetails.CEMAILADDRESS,',',';'),' ') as CEMAILADDRESS, ");
                vLedger.AppendFormat(" NVL(translate(TBLCLBACKOFFDETAILS.CEMAILADDRESSCC,',',';'),' ') as CEMAILADDRESSCC, ");
                vLedger.AppendFormat(" NVL(translate(TBLCLBACKOFFDETAILS.CEMAILADDRESSBCC,',',';'),' ') as CEMAILADDRESSBCC, tblcldetails.citpannumber ");
                vLedger.AppendFormat(" from  tblclmast,tblclbackoffdetails,tblcldetails,tblbrmast,tblfamily,tblgeneralacct,tblcuststholder,tblcuststatus, ");
                vLedger.AppendFormat(" tblcustsubstatus, tbldpstatus, tblcustproduct,tblcustcategory ");
                vLedger.AppendFormat(" where  ");
                // Client master, back-office details, client details and holder rows are
                // outer-joined, while branch, family, status, sub-status, product and DP status
                // are inner joins.
                vLedger.AppendFormat(" tblgeneralacct.nfirmnumber = tblclmast.nfirmnumber(+) and ");
                vLedger.AppendFormat(" tblgeneralacct.caccountcode = tblclmast.cclientboid(+) ");
                vLedger.AppendFormat(" and  tblclmast.cbranchcode = tblbrmast.cbranchcode ");
                vLedger.AppendFormat(" and tblclmast.nfirmnumber = tblbrmast.nfirmnumber ");
                vLedger.AppendFormat(" and tblclmast.cfamilycode = tblfamily.cfamilycode ");
                vLedger.AppendFormat(" and tblclmast.nfirmnumber = tblfamily.nfirmnumber ");
                vLedger.AppendLine(" and tblclmast.cbranchcode = tblfamily.cbranchcode ");
                vLedger.AppendFormat(" and tblclmast.nfirmnumber = tblclbackoffdetails.nfirmnumber(+) ");
                vLedger.AppendFormat(" and tblclmast.cclientboid = tblclbackoffdetails.cclientboid(+) ");
                vLedger.AppendFormat(" and tblclmast.nfirmnumber = tblcldetails.nfirmnumber(+) ");
                vLedger.AppendFormat(" and tblclmast.cclientboid = tblcldetails.cclientboid(+) ");
                vLedger.AppendFormat(" and tblclmast.nfirmnumber = tblcuststholder.nfirmnumber(+) ");
                vLedger.AppendFormat(" and tblclmast.cclientboid = tblcuststholder.cclientboid(+) ");
                vLedger.AppendFormat(" and tblcldetails.ncustomerstatuscode = tblcuststatus.ncustomerstatuscode ");
                vLedger.AppendFormat(" and tblcldetails.ncustomerstatuscode = tblcustsubstatus.ncustomerstatuscode ");
                vLedger.AppendFormat(" and tblcldetails.nbosubstatus = tblcustsubstatus.ncustomersubstatuscode ");
                vLedger.AppendFormat(" and tblcldetails.ncustomerproductno = tblcustproduct.ncustomerproductno ");
                vLedger.AppendFormat(" and tblcustsubstatus.ncustomerproductno = tblcustproduct.ncustomerproductno ");
                vLedger.AppendFormat(" and tblclmast.cclientstatus = tbldpstatus.cdpstatus ");
                vLedger.AppendFormat(" and tblcldetails.ncustomercategorycode = tblcustcategory.ncustomercategorycode(+) ");
                vLedger.AppendFormat(" and tblgeneralacct.nfirmnumber={0} ", vFirmNumber);

                // vDigital and vCond narrow the client list in clmain before the ledger part
                // begins.
                if (!string.IsNullOrWhiteSpace(vDigital))
                {
                    vLedger.AppendFormat("{0}", vDigital);
                }
                if (!string.IsNullOrWhiteSpace(vCond))
                {
                    vLedger.AppendFormat("{0}", vCond);
                }
                // This closes the clmain block; the comma lets the ledger block follow in the same
                // WITH clause.
                vLedger.AppendFormat(" ), ");

                // The ledger block unions the period's entries, flagged E, with one
                // opening-balance row per account, flagged A. Dates are shown as text after a
                // chr(160) non-breaking space, while ddate keeps the real date for ordering.
                vLedger.AppendFormat(" ledger  as  ( Select chr(160)||TO_CHAR(dledgerdate,'DD/MM/YYYY') as cdledgerdate, ");
                vLedger.AppendFormat(" cledgervouchernumber, CBANKCODE, CBANKCHEQUENO,cledgernarration, ");
                vLedger.AppendFormat(" tblgeneralacct.caccountcode as cClientBoId,tblgeneralacct.caccountname as cclientname, ");
                // Null debit or credit amounts become 0, so the running balance below never meets
                // a null.
                vLedger.AppendFormat(" nvl(nledgerdebitamt,0) as nledgerdebitamt  ,nvl(nledgercreditamt,0) as nledgercreditamt , ");
                vLedger.AppendFormat(" 'E' as CDEBITCREDIT,tblgeneralacct.nfirmnumber as nfirmnumber,dledgerdate as ddate, ");
                vLedger.AppendFormat(" nvl(nbankreco, 0) as nbankreco ");
                vLedger.AppendFormat(" From tblledger,tblgeneralacct,tblclbackoffdetails,tblclmast ");
                // Period bounds are inclusive and must be dd/mm/yyyy strings, as to_date reads
                // them in that format.
                vLedger.AppendFormat(" Where dledgerdate>=to_date('{0}','dd/mm/yyyy') and ", EscapeSqlText(vStartBillDate));
                vLedger.AppendFormat(" dledgerdate<= to_date('{0}','dd/mm/yyyy') and ", EscapeSqlText(vEndBillDate));
                vLedger.AppendFormat(" tblledger.caccountcode = tblgeneralacct.caccountcode and ");
                vLedger.AppendFormat(" tblledger.nfirmnumber = tblgeneralacct.nfirmnumber and ");
                // Entries with nentrycode 1 are left out of the period rows; the opening-balance
                // part counts those of the same financial year.
                vLedger.AppendFormat(" Tblledger.nentrycode<>1 and ");
                // With general accounts included, non-DP accounts flagged N, R or D are added;
                // vDigital goes inside the DP bracket, so it limits only the 16-character DP
                // accounts.
                if (vIsIncludeGeneralAc) vLedger.AppendFormat(" ((tblgeneralacct.cdpaccount = 'Y' and length(trim(tblgeneralacct.caccountcode)) = 16 {0} ) or tblgeneralacct.cdpaccount in ('N', 'R','D')) and ", vDigital);
                else vLedger.AppendFormat(" ((tblgeneralacct.cdpaccount = 'Y' and length(trim(tblgeneralacct.caccountcode)) = 16 {0} ) ) and ", vDigital);
                // Back-office details and client master are outer-joined here, so general accounts
                // without client rows still give ledger lines.
                vLedger.AppendFormat(" tblgeneralacct.caccountcode = tblclbackoffdetails.cclientboid(+) and ");
                vLedger.AppendFormat(" tblgeneralacct.nfirmnumber = tblclbackoffdetails.nfirmnumber(+) and ");
                vLedger.AppendFormat(" tblgeneralacct.caccountcode = tblclmast.cclientboid(+) and ");
                vLedger.AppendFormat(" tblgeneralacct.nfirmnumber = tblclmast.nfirmnumber(+) and ");
                vLedger.AppendFormat(" tblgeneralacct.nfirmnumber=  {0} and ", vFirmNumber);
                vLedger.AppendFormat(" tblledger.cfinancialyear =  '{0}' ", EscapeSqlText(vFinancialyear));
                if (!string.IsNullOrWhiteSpace(vCond))
                {
                    vLedger.AppendFormat("{0}", vCond);
                }
                // The opening row is dated on the start date and has voucher '-A', empty bank
                // fields and the narration "Opening Balance ".
                vLedger.AppendFormat(" union all SELECT chr(160)||(to_char(to_date('{0}','dd/mm/yyyy'),'dd/mm/yyyy')) as cDLEDGERDATE, ", EscapeSqlText(vStartBillDate));
                vLedger.AppendFormat(" '-A'  as cledgervouchernumber, '' as cbankcode,'' as cbankchequeno,'Opening Balance ' as cledgernarration, ");
                vLedger.AppendFormat(" tblgeneralacct.caccountcode as cClientBoId  ,  tblgeneralacct.caccountname as cclientname, ");
                // Debits minus credits before the start date are split by sign: a positive net
                // goes to the debit column, a negative one as its absolute value to credit. Debits
                // 500 and credits 800 give net -300, so debit 0 and credit 300.
                vLedger.AppendFormat(" nvl(DECODE(SIGN(SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT)),1,SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT),0),0) as nledgerdebitamt, ");
                vLedger.AppendFormat(" nvl(DECODE(SIGN(SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT)),-1,abs(SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT)),0),0) AS nledgercreditamt, ");
                vLedger.AppendFormat(" 'A' as CDEBITCREDIT,tblgeneralacct.nfirmnumber as nfirmnumber,to_date('{0}', 'dd/mm/yyyy') as ddate, ", EscapeSqlText(vStartBillDate));
                vLedger.AppendFormat(" 0 as nbankreco ");
                vLedger.AppendFormat(" FROM TBLLEDGER,tblgeneralacct,tblclbackoffdetails,tblclmast  ");
                // The opening sum takes every non-type-1 entry dated before the start date plus
                // the type-1 entries of this financial year; the cfinancialyear filter below
                // limits both to that year.
                vLedger.AppendFormat(" WHERE  ((TBLLEDGER.DLEDGERDATE<to_date('{0}','dd/mm/yyyy')  and nentrycode<>1 ) or ( nentrycode=1 and tblledger.cfinancialyear='{1}' )) and ", EscapeSqlText(vStartBillDate), EscapeSqlText(vFinancialyear));
                // This opens the DP bracket that the next append closes, with or without the
                // non-DP flags.
                vLedger.AppendFormat(" tblgeneralacct.nfirmnumber={0} and ((tblgeneralacct.cdpaccount ='Y' and ", vFirmNumber);
                if (vIsIncludeGeneralAc) vLedger.AppendFormat(" length(trim(tblgeneralacct.caccountcode)) = 16 {0} ) or tblgeneralacct.cdpaccount in ('N', 'R','D')) and ", vDigital);
                else vLedger.AppendFormat(" length(trim(tblgeneralacct.caccountcode)) = 16 {0} ) ) and ", vDigital);
                vLedger.AppendFormat(" tblgeneralacct.caccountcode = tblclbackoffdetails.cclientboid(+) and ");
                vLedger.AppendFormat(" tblgeneralacct.nfirmnumber = tblclbackoffdetails.nfirmnumber(+) and ");
                vLedger.AppendFormat(" tblledger.caccountcode = tblgeneralacct.caccountcode and ");
                vLedger.AppendFormat(" tblledger.nfirmnumber = tblgeneralacct.nfirmnumber and ");
                vLedger.AppendFormat(" tblgeneralacct.caccountcode = tblclmast.cclientboid(+) and ");
                vLedger.AppendFormat(" tblgeneralacct.nfirmnumber = tblclmast.nfirmnumber(+)  and ");
                vLedger.AppendFormat(" tblledger.cfinancialyear = '{0}' ", EscapeSqlText(vFinancialyear));
                if (!string.IsNullOrWhiteSpace(vCond))
                {
                    vLedger.AppendFormat("{0}", vCond);
                }

                // Grouping by account gives one opening row per account; an account with no
                // earlier entries gets no opening row.
                vLedger.AppendFormat(" group by tblgeneralacct.caccountcode, caccountname, tblgeneralacct.nfirmnumber ");

                // The ORDER BY sits inside the ledger block; the final select has its own order
                // further down.
                vLedger.AppendFormat(" Order by cClientBoId ,ddate,cledgervouchernumber ,CDEBITCREDIT ) ");

                // The final select joins each ledger line to its client data; client columns fall
                // back to a single space through nvl when there is no matching clmain row.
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
                // Account code, name and firm number appear a second time in the select list,
                // after the client columns.
                vLedger.AppendFormat(" ledger.cClientBoId,ledger.cclientname,ledger.nfirmnumber, ");
                vLedger.AppendFormat(" ledger.cdledgerdate,ledger.cledgervouchernumber, ledger.CBANKCODE, ledger.CBANKCHEQUENO, ");
                // Line feeds are removed and carriage returns become spaces, so a narration prints
                // on one line.
                vLedger.AppendFormat(" replace(replace(ledger.cledgernarration,chr(10), ''),chr(13),' ') as cledgernarration,  ledger.nledgerdebitamt ,ledger.nledgercreditamt , ");
                // nBalqty is the running balance per account: debits minus credits summed in date
                // and voucher order. An opening debit of 1000 then a credit of 300 gives 1000 and
                // then 700; lines with the same date and voucher share one total, since the window
                // ordering counts tied rows together.
                vLedger.AppendFormat(" ledger.CDEBITCREDIT,ledger.ddate ,ledger.nbankreco,nvl(SUM( ledger.nledgerdebitamt-ledger.nledgercreditamt ) Over(PARTITION BY ledger.cClientBoId  ORDER BY ledger.cclientboid,ledger.ddate,ledger.cledgervouchernumber ),0) AS nBalqty ");
                vLedger.AppendFormat(" from clmain,ledger ");
                // The outer join keeps ledger lines whose account has no clmain row.
                vLedger.AppendFormat(" where ledger.nfirmnumber=clmain.nfirmnumber(+)  and ledger.cClientBoId=clmain.cClientBoId(+)  ");
                // Sort order 0 lists clients by name first; any other value sorts by BO id only.
                if (vsortno == 0)
                    vLedger.AppendFormat(" order by  ledger.cclientname,ledger.cclientboid, ddate, cledgervouchernumber, cdebitcredit ");
                else
                    vLedger.AppendFormat(" order by  ledger.cclientboid, ddate, cledgervouchernumber, cdebitcredit ");
            }
        }

        /// <summary>
        /// Appends a per-client ledger query for bills: the period's non-zero entries plus one
        /// opening-balance row per client whose opening net is not zero. nBalqty and nbankreco are
        /// returned as 0, so no running balance is worked out here.
        /// </summary>
        public void ClientBillFinancialStquery(StringBuilder vLedger, String vDigital, String vCond, string vDigitalBouncemailFile, string vStartBillDate, string vEndBillDate, string vFinancialyear, int vFirmnumber, string vFormName)
        {
            vLedger.AppendFormat(" Select chr(160)||TO_CHAR(dledgerdate,'DD/MM/YYYY') as cdledgerdate,cledgervouchernumber, CBANKCODE, CBANKCHEQUENO,replace(replace(cledgernarration,chr(10), ''),chr(13),' ') as cledgernarration  ,tblclmast.cclientboid,tblclmast.cclientname, ");
            vLedger.AppendFormat(" nledgerdebitamt ,nledgercreditamt , ");
            // vDigitalBouncemailFile is placed straight into the FROM list before
            // tblclbackoffdetails, so it must be empty or a table name ending in a comma.
            vLedger.AppendFormat("'E' as CDEBITCREDIT,tblclmast.nfirmnumber as nfirmnumber,dledgerdate as ddate,0 as nBalqty,0 as nbankreco  From tblledger,tblclmast,{0} tblclbackoffdetails ", vDigitalBouncemailFile);
            // Start and end dates are inclusive and read as dd/mm/yyyy.
            vLedger.AppendFormat(" Where dledgerdate>=to_date('{0}', 'dd/mm/yyyy') and dledgerdate<= to_date('{1}', 'dd/mm/yyyy')    ", EscapeSqlText(vStartBillDate), EscapeSqlText(vEndBillDate));
            // Rows come from clients in tblclmast through inner joins only, so ledger accounts
            // without a client master or back-office row are left out.
            vLedger.AppendFormat(" and tblledger.caccountcode = tblclmast.cclientboid and tblledger.nfirmnumber = tblclmast.nfirmnumber and Tblledger.nentrycode<>1   ");
            vLedger.AppendFormat(" and tblclmast.cclientboid = tblclbackoffdetails.cclientboid and tblclmast.nfirmnumber = tblclbackoffdetails.nfirmnumber ");
            // Entries with both amounts zero are dropped.
            vLedger.AppendFormat(" and (nledgerdebitamt<>0 or nledgercreditamt<>0) ");
            // vDigital and vCond are raw fragments and must start with a connective such as "
            // and"; both are used again in the opening-balance part.
            if (!string.IsNullOrWhiteSpace(vDigital))
            {
                vLedger.AppendFormat("{0}", vDigital);
            }
            vLedger.AppendFormat(" and tblclmast.nfirmnumber=  {0} and tblledger.cfinancialyear =  '{1}'  ", vFirmnumber, EscapeSqlText(vFinancialyear));
            if (!string.IsNullOrWhiteSpace(vCond))
            {
                vLedger.AppendFormat("{0}", vCond);
            }
            // The opening row is dated on the start date with voucher '-A' and flag 'A', next to
            // the period rows flagged 'E'.
            vLedger.AppendFormat(" union all SELECT chr(160)||(to_char(to_date('{0}', 'dd/mm/yyyy') ,'dd/mm/yyyy')) as cDLEDGERDATE,'-A'  as cledgervouchernumber, ", EscapeSqlText(vStartBillDate));
            vLedger.AppendFormat(" '' as  cbankcode, '' as cbankchequeno,");
            vLedger.AppendFormat(" 'Opening Balance ' as cledgernarration,tblclmast.cclientboid as caccountcode  , ");
            vLedger.AppendFormat(" tblclmast.cclientname as cclientname, ");
            // As in the statement query, a positive opening net is shown as debit and a negative
            // one as credit: a net of 250 gives debit 250 and credit 0.
            vLedger.AppendFormat(" nvl(DECODE(SIGN(SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT)),1,SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT),0),0) as nledgerdebitamt, nvl(DECODE(SIGN(SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT)),-1,abs(SUM(NLEDGERDEBITAMT-NLEDGERCREDITAMT)),0),0) AS nledgercreditamt, ");
            vLedger.AppendFormat(" 'A' as CDEBITCREDIT,tblclmast.nfirmnumber as nfirmnumber,to_date('{0}', 'dd/mm/yyyy') as ddate,0 as nBalqty,0 as nbankreco    FROM TBLLEDGER,tblclmast,{1} tblclbackoffdetails  WHERE ", EscapeSqlText(vStartBillDate), vDigitalBouncemailFile);
            // The opening sum takes earlier non-type-1 entries and the year's type-1 entries,
            // limited to this financial year by the filter below.
            vLedger.AppendFormat(" ((TBLLEDGER.DLEDGERDATE<to_date('{0}', 'dd/mm/yyyy')  and nentrycode<>1 ) or ( nentrycode=1 and tblledger.cfinancialyear='{1}' )) ", EscapeSqlText(vStartBillDate), EscapeSqlText(vFinancialyear));
            vLedger.AppendFormat("  and tblclmast.nfirmnumber= {0} ", vFirmnumber);
            if (!string.IsNullOrWhiteSpace(vCond))
            {
                vLedger.AppendFormat("{0}", vCond);
            }
            vLedger.AppendFormat(" and tblledger.caccountcode = tblclmast.cclientboid And tblledger.nfirmnumber = tblclmast.nfirmnumber and tblledger.cfinancialyear='{0}' ", EscapeSqlText(vFinancialyear));
            vLedger.AppendFormat(" and tblclmast.cclientboid = tblclbackoffdetails.cclientboid and tblclmast.nfirmnumber = tblclbackoffdetails.nfirmnumber ");
            if (!string.IsNullOrWhiteSpace(vDigital))
            {
                vLedger.AppendFormat("{0}", vDigital);
            }
            // Grouping is per client, so each client has at most one opening row.
            vLedger.AppendFormat(" group by tblclmast.cclientboid ,tblclmast.nfirmnumber,tblclmast.cclientname  ");
            // HAVING drops clients whose opening net is zero, so they start straight with their
            // period entries.
            vLedger.AppendFormat("  having sum(nledgerdebitamt - nledgercreditamt)<>0 ");
            // This ORDER BY covers the whole union and names columns as the first branch aliases
            // them.
            vLedger.AppendFormat(" Order by cclientboid ,ddate,cledgervouchernumber ,CDEBITCREDIT ");
        }

    }
}
