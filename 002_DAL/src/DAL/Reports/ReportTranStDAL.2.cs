/*
 * Builds transaction-statement data and reports, mostly by giving a new MainReport the inherited
 * currentDatabase on each call and delegating the query to it. MainReport reports its outcome
 * through a ref error string, and the wrappers return their result only when that string begins
 * with "OK", otherwise null. MobileTransction chains the pieces: MobCompanyDet supplies the firm
 * header row, GetClientTranStReport the statement tables and GetReportsNotes the note text. All of
 * these feed an RptMobileClientTransactionSt whose PDF path is returned.
 */
#region Directives
using System;
using System.Linq;
using System.Text;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using System.IO;
using DAL;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using static System.Net.Mime.MediaTypeNames;
using System.Security.Cryptography.X509Certificates;
using System.Drawing.Text;
using System.Drawing.Printing;
using BelmeRa.Model.Authentication;
using System.Data.Common;
using System.Data.OleDb;
using DevExpress.XtraReports.Parameters;
using System.Runtime.InteropServices.ComTypes;
using Image = System.Drawing.Image;
using System.Drawing;
using BelmeRa.DAL.MobileReport;
using TelraVio;
using System.Security.AccessControl;
#endregion Directives
namespace DAL.Reports
{
    public sealed class ReportTranStDAL : DALBase
    {
        public ReportTranStDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Gets one BO account's transactions between the given dates for the current user. The
        /// financial year, branch-login flag and login name are taken from CurrUserObj, and vUds is
        /// passed straight through and may be null.
        /// </summary>
        public DataTable GetBoTranSingle(string vTranStDate, string vTranEnDate, string vBoid, int vFirmnumber, string vUds = null)
        {
            // MainReport fills this through ref, and it must start with OK for the table to be
            // returned.
            string vError = string.Empty;

            try
            {
                // A fresh MainReport is used for each call and needs only OraConnection set before
                // its query method runs.
                MainReport vMReportUtility = new MainReport();
                vMReportUtility.OraConnection = currentDatabase;
                DataTable Dt = vMReportUtility.GetBoTranSingle(vFirmnumber, vTranStDate, vTranEnDate, CurrUserObj.CFINANCIALYEAR, vBoid, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, vUds, ref vError, false);

                // Any message that does not begin with OK makes the method return null, even when
                // Dt was filled.
                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return Dt;
            }
            catch (Exception objEx)
            {
                DALException.SendException(objEx);
                return null;
            }
        }
        /// <summary>
        /// Runs the same query as GetBoTranSingle, but the caller supplies the financial year,
        /// branch-login flag and user name that the other method reads from CurrUserObj.
        /// </summary>
        public DataTable GetBoTranSingleMobile(string vTranStDate, string vTranEnDate, string vBoid, int vFirmnumber, string vCFINANCIALYEAR, string vIsBranchLogin, string vUsername, string Vuds = null)
        {
            string vError = "";

            try
            {
                MainReport vMReportUtility = new MainReport();
                vMReportUtility.OraConnection = currentDatabase;
                DataTable Dt = vMReportUtility.GetBoTranSingle(vFirmnumber, vTranStDate, vTranEnDate, vCFINANCIALYEAR, vBoid, vIsBranchLogin, vUsername, Vuds, ref vError,false);

                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return Dt;
            }
            catch (Exception objEx)
            {
                DALException.SendException(objEx);
                return null;
            }
        }

        /// <summary>
        /// Runs the client transaction-statement query with every filter held in vTransactionSC and
        /// returns MainReport's DataSet. It returns null when the error string does not begin with
        /// OK or when an exception is caught.
        /// </summary>
        public DataSet GetClientTranStReport(TransactionSC vTransactionSC)
        {
            // UDS mode needs a client list. This check runs before the try, so whatever
            // SendMessage does is not caught by the handler below.
            if (vTransactionSC.UDS && string.IsNullOrWhiteSpace(vTransactionSC.UDSClients))
                DALException.SendMessage("Please select uds client list");
            DataSet ds = null;
            string vError = string.Empty;

            try
            {
                MainReport vMReportUtility = new MainReport();
                vMReportUtility.OraConnection = currentDatabase;
                // A null CFORMNAME is sent as TranNew, while MobileTransction sets TranMobile
                // before calling here. The output type enum is passed as its name string, for
                // example PDF.
                ds = vMReportUtility.GetClientTranStReport(vTransactionSC.NFIRMNUMBER, vTransactionSC.DFROMDATE, vTransactionSC.DTODATE, vTransactionSC.FinancialYear, vTransactionSC.CBRANCHCODE, vTransactionSC.CGROUPCODE, vTransactionSC.CFROMFAMILYCODE, vTransactionSC.CTOFAMILYCODE, vTransactionSC.CFROMCLIENTNAME, vTransactionSC.CTOCLIENTNAME, vTransactionSC.ALPHA, vTransactionSC.CFROMCLIENTID, vTransactionSC.CTOCLIENTID, vTransactionSC.CODE, vTransactionSC.UDSClients, vTransactionSC.NONE, vTransactionSC.ExcludeDigital, vTransactionSC.IncludeDigital, vTransactionSC.ExcludeEasy, vTransactionSC.IncludeEasy, vTransactionSC.FromIsin, vTransactionSC.ToIsin, vTransactionSC.IsPermanentAddress, vTransactionSC.AllHolding, vTransactionSC.IsClientList, vTransactionSC.IsDigitalBounceMail, vTransactionSC.dDigitalBounceMailFromDate, vTransactionSC.dDigitalBounceMailToDate, vTransactionSC.NSORTORDER, vTransactionSC.REPORTOUTPUTTYPE.ToString(), CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, vTransactionSC.CFORMNAME == null ? "TranNew" : vTransactionSC.CFORMNAME, ref vError, false);
                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return ds;
            }
            catch (Exception objEx)
            {
                DALException.SendException(objEx);
                return null;
            }
        }

        /// <summary>
        /// Passes the five StringBuilders and the query conditions on to
        /// MainReport.ClientTranstquery. Because StringBuilders are reference types, the caller
        /// sees anything MainReport appends to them. Nothing is returned, and failures go only to
        /// SendException.
        /// </summary>
        public void ClientTranstquery(StringBuilder vAllTran1, StringBuilder vAllTran2A, StringBuilder vAllTran2B, StringBuilder vAllTran3, StringBuilder vAllTran4, string vAllCond, string vCondQuery, string vDigitalBouncemailFile, int vfirmnumber, string vEndBillDate, string vStartBillDate, bool vAllHold, string vSqlisintrn, string vSqlisinbo, bool vPermenentaddr, string vFinancialyear, bool vIsFilteramt, double nFilteramt, string vBillFromDate, string vBillToDate, string vReportOutput, string vFormName, string vUsername)
        {
            try
            {
                MainReport vMReportUtility = new MainReport();
                vMReportUtility.OraConnection = currentDatabase;
                vMReportUtility.ClientTranstquery(vAllTran1, vAllTran2A, vAllTran2B, vAllTran3, vAllTran4, vPermenentaddr, vAllCond, vCondQuery, vDigitalBouncemailFile, vfirmnumber, vEndBillDate, vStartBillDate, vAllHold, vSqlisintrn, vSqlisinbo, vPermenentaddr, vFinancialyear, false, 0, " ", " ", vReportOutput, "TranNew", vUsername);
            }
            catch (Exception objEx)
            {
                DALException.SendException(objEx);
            }
        }

        /// <summary>
        /// Runs the stored procedure dpcdsl.pk_excel.sp_transactionstat with the option, export
        /// file name, firm, BO id, date range and financial year. The dates are bound as strings,
        /// so they must already be in the format the procedure expects.
        /// </summary>
        public void ExportToExcelForTranState(string vCOPTION, string vCEXPORTFILENAME, int vNFIRMNUMBER, string vBoid, string vFromdate, string vTodate, string vcfinancialyear)
        {
            DbCommand cmdselect = null;
            try
            {
                cmdselect = currentDatabase.GetStoredProcCommand("dpcdsl.pk_excel.sp_transactionstat");
                currentDatabase.AddInParameter(cmdselect, "infirmnumber", DbType.Int32, vNFIRMNUMBER);
                currentDatabase.AddInParameter(cmdselect, "icoption", DbType.String, vCOPTION);
                currentDatabase.AddInParameter(cmdselect, "icexportfilename", DbType.String, vCEXPORTFILENAME);
                currentDatabase.AddInParameter(cmdselect, "icboid", DbType.String, vBoid);
                currentDatabase.AddInParameter(cmdselect, "icfromdate", DbType.String, vFromdate);
                currentDatabase.AddInParameter(cmdselect, "ictodate", DbType.String, vTodate);
                currentDatabase.AddInParameter(cmdselect, "icfinancialyear", DbType.String, vcfinancialyear);
                currentDatabase.ExecuteNonQuery(cmdselect);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally { if (cmdselect != null) { cmdselect.Dispose(); } }

        }

        /// <summary>
        /// Turns the first row of a notes table into numbered lines, one for each non-blank column
        /// other than NFIRMNUMBER and NCODE, in column order. For example, the values "Pay soon",
        /// blank, "*" and "*" give "1. Pay soon", "2. Write Your Bo Id…" and "3. Please make the
        /// above payments before DueDate…". The text is returned and also stored in a new
        /// noteDetails column.
        /// </summary>
        public string GetReportsNotes(DataTable dt, string DueDate = "")
        {
            StringBuilder stb = new StringBuilder();
            // An empty table yields null and leaves dt unchanged, but dt itself must not be null.
            if (dt.Rows.Count == 0) return null;
            // Only lines that are actually written take a number, so blank columns leave no gaps
            // in the numbering.
            int count = 1;
            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.ColumnName != "NFIRMNUMBER" && dc.ColumnName != "NCODE")
                {
                    // Only row 0 is read and any later rows are ignored. DBNull converts to an
                    // empty string and is skipped.
                    string colValue = Convert.ToString(dt.Rows[0][dc.ColumnName]);

                    if (!string.IsNullOrWhiteSpace(colValue))
                    {
                        string NoteDetails = string.Empty;
                        // A "*" value expands to fixed wording only when count is 2 or 3. Any other
                        // non-blank value is written as "count. value". Every branch advances count.
                        if (colValue.Trim() == "*" && count == 2)
                        {
                            NoteDetails = string.Format("{0}. Write Your Bo Id and Bill No on the reverse side of Cheque/DD/Pay Order ", count++);
                        }
                        else if (colValue.Trim() == "*" && count == 3)
                        {
                            NoteDetails = string.Format("{0}. Please make the above payments before {1}, please ignore the bill if you have already paid ", count++, DueDate);
                        }
                        else
                        {
                            NoteDetails = string.Format("{0}. {1}", count++, colValue);
                        }
                        stb.AppendLine(NoteDetails);
                    }
                }
            }
            // The column is added only after the loop, because the foreach over dt.Columns cannot
            // run while that collection changes.
            DataColumn ReportNotes = new DataColumn("noteDetails");
            dt.Columns.Add(ReportNotes);
            dt.Rows[0]["noteDetails"] = stb;

            return stb.ToString();
        }
        /// <summary>
        /// Reads the company row joined with its parameter row for one firm. Because of the join on
        /// nfirmnumber, no row comes back if either table lacks that firm. There is no catch, so
        /// unlike the other methods here, exceptions reach the caller directly.
        /// </summary>
        public DataTable MobCompanyDet(int vfirmnumber)
        {
            DbCommand cmdselect = null;
            DataTable dtbl = new DataTable();
            string strSQL = string.Format("select TBLCDSLCOMPANY.*,TBLCDSLPARAMETER.NReportTop,TBLCDSLPARAMETER.CPrintRunDate,NHTMLPASSWORD,CPrePrinted,CPrintBranchName,CPrintFamilyName from TBLCDSLCOMPANY,TBLCDSLPARAMETER  where TBLCDSLCOMPANY.nfirmnumber={0} and TBLCDSLCOMPANY.nfirmnumber=TBLCDSLPARAMETER.nfirmnumber ", vfirmnumber);

            try
            {
                cmdselect = currentDatabase.GetSqlStringCommand(strSQL.ToString());
                dtbl = currentDatabase.ExecuteDataSet(cmdselect).Tables[0];
            }
            finally { if (cmdselect != null) { cmdselect.Dispose(); } }

            return dtbl;
        }

        /// <summary>
        /// Produces the mobile transaction-statement report. It loads the firm header, runs the
        /// statement query in TranMobile/PDF mode, builds the notes, fills the report parameters
        /// and creates the document, then returns the PDF path. It returns null when the statement
        /// query gives null.
        /// </summary>
        public string MobileTransction(TransactionSC vTransactionSC, string vOption)
        {
            MemoryStream logo = null;
            string strCompAddr = string.Empty;

            DataSet ds = null;
            ds = new DataSet();

            DataTable Dtcomp = new DataTable();
            Dtcomp = MobCompanyDet(vTransactionSC.NFIRMNUMBER);

            // Rows[0] is read throughout, so MobCompanyDet must return at least one row. A DBNull
            // logo fails the as-cast, and an empty array is also treated as having no logo.
            if (Dtcomp.Rows[0]["pcompanylogo"] != null)
            {
                byte[] byteArray = Dtcomp.Rows[0]["pcompanylogo"] as byte[];
                if (byteArray != null && byteArray.Length != 0)
                {
                    MemoryStream stream = new MemoryStream();
                    stream.Write(byteArray, 0, byteArray.Length);
                    logo = stream;
                }
            }

            strCompAddr = Dtcomp.Rows[0]["CCOMPANYNAME"].ToString().Trim();
            string strAddress1 = Dtcomp.Rows[0]["CADDRESS1"].ToString().Trim();
            string strAddress2 = Dtcomp.Rows[0]["CADDRESS2"].ToString().Trim();
            string strAddress3 = Dtcomp.Rows[0]["CADDRESS3"].ToString().Trim();

            // Each part appears only when its value is non-blank and carries a trailing comma and
            // spaces. For example, a PAN of P with no CIN gives "I.T. Pan : P,   ".
            string strregno = (Dtcomp.Rows[0]["CITPANNUMBER"].ToString().Trim() != "" ? "I.T. Pan : " + Dtcomp.Rows[0]["CITPANNUMBER"].ToString().Trim() + ",   " : "") + (Dtcomp.Rows[0]["CCIN"].ToString().Trim() != "" ? "CIN  : " + Dtcomp.Rows[0]["CCIN"].ToString().Trim() + ",   " : "");
            // City, state and pin are always joined, even when blank, for example "C, S, Pin :
            // 123".
            string strCompCityState = Dtcomp.Rows[0]["CCITY"].ToString().Trim() + ", " + Dtcomp.Rows[0]["CSTATE"].ToString().Trim() + ", Pin : " + Dtcomp.Rows[0]["CPIN"].ToString().Trim();
            // Telephone, fax, email and website are each included only when present, so an absent
            // one leaves no label behind.
            string strTelephoneMailWeb = (Dtcomp.Rows[0]["CTELEPHONE"].ToString() != "" ? "Tel. Phone : " + Dtcomp.Rows[0]["CTELEPHONE"].ToString().Trim() + ",  " : "") + (Dtcomp.Rows[0]["CFAX"].ToString().Trim() != "" ? " Fax : " + Dtcomp.Rows[0]["CFAX"].ToString().Trim() + ",  " : "") + (Dtcomp.Rows[0]["CEMAIL"].ToString().Trim() != "" ? " Email : " + Dtcomp.Rows[0]["CEMAIL"].ToString().Trim() + ",  " : "") + (Dtcomp.Rows[0]["CWEBSITE"].ToString().Trim() != "" ? " Web Site  : " + Dtcomp.Rows[0]["CWEBSITE"].ToString().Trim() : "");

            // These two assignments change the caller's TransactionSC before the query runs, and
            // GetClientTranStReport passes the form name on to MainReport.
            vTransactionSC.CFORMNAME = "TranMobile";
            vTransactionSC.REPORTOUTPUTTYPE = ReportOutputType.PDF;
            ds = GetClientTranStReport(vTransactionSC);
            if (ds == null) return null;

            // A 20-digit timestamp down to millionths of a second, used as the base file name.
            string ssFileNamePrefix = System.DateTime.Now.ToString("yyyyMMddHHmmssffffff");
            // Path.Combine with a single argument returns it unchanged, so the folder keeps the
            // trailing backslash that the path format below relies on.
            var fileExcelPath = Path.Combine(@"c:\temp\");

            // The notes come from the TBLCDSLREPORTNote table of the statement DataSet. DueDate is
            // passed empty, so a "*" note in third place reads "before , please ignore…".
            DataTable dt = ds.Tables["TBLCDSLREPORTNote"];
            string reportNotes = GetReportsNotes(dt, "");
            // The logo stream and CFILEPATH go to the report's constructor, and everything else is
            // passed as named report parameters. Each name used below must exist on the report.
            RptMobileClientTransactionSt xtraReport = new RptMobileClientTransactionSt(logo, vTransactionSC.CFILEPATH);
            xtraReport.Parameters["QueryParameters"].Value = vTransactionSC;
            xtraReport.Parameters["pcCompanyName"].Value = strCompAddr.ToUpper();
            xtraReport.Parameters["pcCompanyAddr1"].Value = strAddress1.ToUpper();
            xtraReport.Parameters["pcCompanyAddr2"].Value = strAddress2.ToUpper();
            xtraReport.Parameters["pcCompanyAddr3"].Value = strAddress3.ToUpper();
            xtraReport.Parameters["pcCompanytelfaxmail"].Value = strTelephoneMailWeb.ToUpper();
            xtraReport.Parameters["pcStRegNo"].Value = strregno.ToUpper();
            xtraReport.Parameters["pcStRegDate"].Value = " ";
            xtraReport.Parameters["pcCompanyCitystatepin"].Value = strCompCityState.ToUpper();
            xtraReport.Parameters["pcFromDate"].Value = vTransactionSC.DFROMDATE.ToString("dd/MM/yyyy");
            xtraReport.Parameters["pcToDate"].Value = vTransactionSC.DTODATE.ToString("dd/MM/yyyy");
            xtraReport.Parameters["pcTranZeroPrint"].Value = vTransactionSC.CPRINTZERO;
            xtraReport.Parameters["pnClientList"].Value = vTransactionSC.NClientList;
            xtraReport.Parameters["pnLedgerBal"].Value = vTransactionSC.NLedgerBalance;
            xtraReport.Parameters["pbPageBreak"].Value = vTransactionSC.PAGESKIP;
            // A blank CPrePrinted defaults to N. NReportTop and NHTMLPASSWORD are converted to
            // Int16 for their parameters.
            xtraReport.Parameters["pcPreprinted"].Value = string.IsNullOrWhiteSpace(Dtcomp.Rows[0]["CPrePrinted"].ToString()) ? "N" : Dtcomp.Rows[0]["CPrePrinted"].ToString();
            xtraReport.Parameters["pnPreprintedLine"].Value = Convert.ToInt16(Dtcomp.Rows[0]["NReportTop"]);
            xtraReport.Parameters["PrintBranchName"].Value = Dtcomp.Rows[0]["CPrintBranchName"] == DBNull.Value ? "N" : Dtcomp.Rows[0]["CPrintBranchName"];
            xtraReport.Parameters["PrintFamilyName"].Value = Dtcomp.Rows[0]["CPrintFamilyName"] == DBNull.Value ? "N" : Dtcomp.Rows[0]["CPrintFamilyName"];
            xtraReport.Parameters["ReportPDFPassword"].Value = Convert.ToInt16(Dtcomp.Rows[0]["NHTMLPASSWORD"]);
            // This is true only for exactly Y; any other value, including a lowercase y, gives
            // false.
            xtraReport.Parameters["pbRundate"].Value = Dtcomp.Rows[0]["CPrintRunDate"].ToString() == "Y" ? true : false;
            xtraReport.Parameters["pcReportNotes"].Value = reportNotes;
            xtraReport.Parameters["FilePath"].Value = fileExcelPath;
            xtraReport.Parameters["FileName"].Value = ssFileNamePrefix;
            xtraReport.Parameters["pISCLIENTWISEPDF"].Value = true;
            xtraReport.Parameters["ReportName"].Value = "Transaction Statement";
            xtraReport.Parameters["pReportOutput"].Value = "PDF";

            // Only TblAllTran feeds the report body, while the company row and the notes reach the
            // report through its parameters.
            xtraReport.DataSource = ds.Tables["TblAllTran"];
            // The path is built from the same folder and prefix given to FilePath and FileName,
            // for example c:\temp\ plus the 20-digit prefix plus .pdf. The returned path and the
            // report parameters must therefore be changed together.
            var NewfilePath = String.Format("{0}{1}.pdf", fileExcelPath, ssFileNamePrefix);
            xtraReport.CreateDocument();

            return NewfilePath;
        }
       
    /// <summary>
    /// A lighter variant that applies the same TranMobile form name and PDF output type, runs the
    /// statement query and returns its DataSet, which may be null, without building a report.
    /// </summary>
    public DataSet MobileTransction(TransactionSC vTransactionSC)
    {
          DataSet ds = null;
        ds = new DataSet();

        vTransactionSC.CFORMNAME = "TranMobile";
        vTransactionSC.REPORTOUTPUTTYPE = ReportOutputType.PDF;
        ds = GetClientTranStReport(vTransactionSC);
        return ds;
    }
}

}
