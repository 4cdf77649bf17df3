/*
 * Builds client transaction statements by giving the shared MainReport library this DAL's database
 * connection together with user details. Those details come from the session user or from the
 * caller. A MainReport result is kept only when the returned status message starts with OK. The
 * mobile path reads the company and parameter row, formats header strings, and runs the statement
 * under form name TranMobile. It then turns the note table into text and fills a
 * RptMobileClientTransactionSt report, returning a PDF path under c:\temp. Other members run an
 * Excel export procedure and append to a daily log file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.IO;

using Model;
using Model.Admin;
using Model.Reports;
using Model.Authentication;
using DALBase;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraPrinting.Native;

using TelraVio;

using BelmeRa.DAL.Report;
using BelmeRa.DAL.MobileReport;
using DevExpress.XtraReports.UI;

namespace DAL.Reports
{
    public sealed class ReportTranStDAL : DALBase.DALBase
    {
        public ReportTranStDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        /// <summary>
        /// Runs the single-client transaction query for a date range through MainReport, taking the
        /// financial year, branch-login flag and login name from CurrUserObj. The table comes back
        /// only when the trimmed ErrMsg begins with OK. Otherwise, or after an exception has gone
        /// to DALException.SendException, the method returns null.
        /// </summary>
        public DataTable GetBoTranSingle(string vTranStDate, string vTranEnDate, string vBoid, int vFirmnumber)
        {
            string ErrMsg = "";
            try
            {
                MainReport rpt = new MainReport();
                // Assigning currentDatabase before the query call makes the report library run
                // against this DAL's database.
                rpt.OraConnection = currentDatabase;
                DataTable dt = rpt.GetBoTranSingle(vFirmnumber, vTranStDate, vTranEnDate, CurrUserObj.CFINANCIALYEAR, vBoid, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, ref ErrMsg, false);
                // For example, a status of "  OK" passes after trimming, while any message
                // starting with other text makes the method return null.
                if (ErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex) { DALException.SendException(ex); return null; }
        }


        /// <summary>
        /// Works like GetBoTranSingle, except that the financial year, branch-login flag and user
        /// name come from the arguments rather than from CurrUserObj.
        /// </summary>
        public DataTable GetBoTranSingleMobile(string vTranStDate, string vTranEnDate, string vBoid, int vFirmnumber,string vCFINANCIALYEAR,string vIsBranchLogin,string vUsername)
        {
            string ErrMsg = "";
            try
            {
                MainReport rpt = new MainReport();
                rpt.OraConnection = currentDatabase;
                DataTable dt = rpt.GetBoTranSingle(vFirmnumber, vTranStDate, vTranEnDate, vCFINANCIALYEAR, vBoid, vIsBranchLogin, vUsername, ref ErrMsg, false);
                if (ErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex) { DALException.SendException(ex); return null; }
        }

        #region Transaction Statement
        /// <summary>
        /// Gettting Client Transaction Statement Information Data from tbl and calling GetClientTranStReport Report Package
        /// </summary>
        /// <param name="vTransactionSC">Transaction Statement ServerCollection</param>
        /// <returns>Dataset</returns>
        public DataSet GetClientTranStReport(TransactionSC vTransactionSC)
        {
            // A UDS request without a client list is reported through DALException.SendMessage
            // before any database work starts.
            if (vTransactionSC.UDS && string.IsNullOrWhiteSpace(vTransactionSC.UDSClients))
                DALException.SendMessage("Please select uds client list");

            DataSet ds = null;
            string ErrMsg = "";
            try
            {
                MainReport rpt = new MainReport();
                rpt.OraConnection = currentDatabase;
                // Every filter field of the TransactionSC is forwarded positionally. The output
                // type goes as its enum name, and a null CFORMNAME falls back to "TranNew", which
                // is why the mobile paths set CFORMNAME to "TranMobile" first.
                ds = rpt.GetClientTranStReport(vTransactionSC.NFIRMNUMBER, vTransactionSC.DFROMDATE, vTransactionSC.DTODATE, vTransactionSC.FinancialYear,
                    vTransactionSC.CBRANCHCODE, vTransactionSC.CGROUPCODE, vTransactionSC.CFROMFAMILYCODE, vTransactionSC.CTOFAMILYCODE,
                    vTransactionSC.CFROMCLIENTNAME, vTransactionSC.CTOCLIENTNAME, vTransactionSC.ALPHA, vTransactionSC.CFROMCLIENTID, vTransactionSC.CTOCLIENTID,
                    vTransactionSC.CODE, vTransactionSC.UDSClients, vTransactionSC.NONE, vTransactionSC.ExcludeDigital, vTransactionSC.IncludeDigital,
                    vTransactionSC.ExcludeEasy, vTransactionSC.IncludeEasy, vTransactionSC.FromIsin, vTransactionSC.ToIsin, vTransactionSC.IsPermanentAddress,
                    vTransactionSC.AllHolding, vTransactionSC.IsClientList, vTransactionSC.IsDigitalBounceMail, vTransactionSC.dDigitalBounceMailFromDate,
                    vTransactionSC.dDigitalBounceMailToDate, vTransactionSC.NSORTORDER, vTransactionSC.REPORTOUTPUTTYPE.ToString(),
                    CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, vTransactionSC.CFORMNAME == null ? "TranNew" : vTransactionSC.CFORMNAME, ref ErrMsg, false);
                // A non-OK status discards the DataSet and returns null, so callers must check for
                // null before reading tables.
                if (ErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return ds;
            }
            catch (Exception ex) { DALException.SendException(ex); return null; }
        }




        /// <summary>
        /// Calling MainReport.ClientTranstquery
        /// </summary>
        public void ClientTranstquery(StringBuilder vAllTran1, StringBuilder vAllTran2A, StringBuilder vAllTran2B, StringBuilder vAllTran3, StringBuilder vAllTran4, string vAllCond, string vCondQuery, string vDigitalBouncemailFile, int vfirmnumber, string vEndBillDate, string vStartBillDate, bool vAllHold, string vSqlisintrn, string vSqlisinbo, Boolean vPermenentaddr, string vFinancialyear, bool vIsFilteramt, double nFilteramt, string vBillFromDate, string vBillToDate,string  vReportOutput,string vFormName,string vUsername)
        {
            try
            {
                // The caller's StringBuilders are handed straight to MainReport.ClientTranstquery.
                // Because StringBuilder is a reference type, whatever the library appends is
                // visible to the caller afterwards. Failures only reach
                // DALException.SendException, and no status is returned.
                MainReport rpt = new MainReport();
                rpt.OraConnection = currentDatabase;
                rpt.ClientTranstquery(vAllTran1, vAllTran2A, vAllTran2B, vAllTran3, vAllTran4, vPermenentaddr, vAllCond, vCondQuery, vDigitalBouncemailFile, vfirmnumber, vEndBillDate, vStartBillDate, vAllHold, vSqlisintrn, vSqlisinbo, vPermenentaddr, vFinancialyear, vIsFilteramt, nFilteramt, vBillFromDate, vBillToDate, vReportOutput, vFormName == null ? "TranNew" : vFormName, vUsername);
            }
            catch (Exception ex) { DALException.SendException(ex); }
        }


        /// <summary>
        /// Calling dpcdsl.pk_excel.sp_transactionstat
        /// </summary>
        public void ExportToExcelForTranState(string vCOPTION,string vCEXPORTFILENAME,int vNFIRMNUMBER,string vBoid,string vFromdate,string vTodate,string vcfinancialyear)
        {
            DbCommand dbCmd = null;
            try
            {
                // The export procedure returns no rows, so it runs through ExecuteNonQuery. The
                // from and to dates travel as strings in whatever format the caller supplies. The
                // command is disposed in the finally block whether or not execution fails.
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_excel.sp_transactionstat");
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vNFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icoption", DbType.String,vCOPTION);
                currentDatabase.AddInParameter(dbCmd, "icexportfilename", DbType.String, vCEXPORTFILENAME);
                currentDatabase.AddInParameter(dbCmd, "icboid", DbType.String, vBoid);
                currentDatabase.AddInParameter(dbCmd, "icfromdate", DbType.String, vFromdate);
                currentDatabase.AddInParameter(dbCmd, "ictodate", DbType.String, vTodate);
                currentDatabase.AddInParameter(dbCmd, "icfinancialyear", DbType.String, vcfinancialyear);
                
                currentDatabase.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex) { DALException.SendException(ex); }
            finally { if (dbCmd != null) dbCmd.Dispose(); }
        }

        /// <summary>
        /// Turns the first row of a notes table into multi-line text, one line per column in column
        /// order, skipping NFIRMNUMBER, NCODE and blank cells. An empty table yields null. The text
        /// is also written to a new noteDetails column, so each table should pass through here only
        /// once: adding a column with the same name again throws DuplicateNameException.
        /// </summary>
        public string GetReportsNotes(DataTable dt, string DueDate = "")
        {
            StringBuilder reportsNotesPath = new StringBuilder();
            if (dt.Rows.Count == 0) return null;
            else
            {
                int i = 1;
                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName != "NFIRMNUMBER" && col.ColumnName != "NCODE")
                    {
                        // Only row zero is read, and any further rows are ignored.
                        string result = Convert.ToString(dt.Rows[0][col.ColumnName]);
                        if (!String.IsNullOrWhiteSpace(result))
                        {
                            string temp = string.Empty;
                            // A cell holding just "*" is replaced by fixed wording when the
                            // counter i equals 2 or 3, and the second wording inserts DueDate. The
                            // counter advances once for every note line written.
                            if (result.Trim() == "*" && i == 2)
                            {
                                temp = string.Format("{0}. Write Your Bo Id and Bill No on the reverse side of Cheque/DD/Pay Order ", i++);
                            }
                            else if (result.Trim() == "*" && i == 3)
                            {
                                temp = string.Format("{0}. Please make the above payments before {1}, please ignore the bill if you have already paid ", i++, DueDate);
                            }
                            else
                            {
                                // Any other value is numbered in turn; for example
                                // "Charges apply" as the first note becomes "1. Charges apply".
                                temp = string.Format("{0}. {1}", i++, result);
                            }
                            reportsNotesPath.AppendLine(temp);
                        }
                    }


                }
                DataColumn notecol = new DataColumn("noteDetails");
                dt.Columns.Add(notecol);
                dt.Rows[0]["noteDetails"] = reportsNotesPath;

                return reportsNotesPath.ToString();
            }

        }

        #endregion
        #region  Mobile Holding
        /// <summary>
        /// Joins the firm's tblcompany row with its tblparameter row and returns the first result
        /// table. The integer firm number is formatted directly into the SQL text.
        /// </summary>
        public DataTable MobCompanyDet(int vfirmnumber)
        {
            DbCommand dbCmd = null;
            DataTable dt = new DataTable();
            string sql=string.Format("select tblcompany.*,tblparameter.NReportTop,tblparameter.CPrintRunDate,NHTMLPASSWORD,CPrePrinted,CPrintBranchName,CPrintFamilyName from tblcompany,tblparameter  where tblcompany.nfirmnumber={0} and tblcompany.nfirmnumber=tblparameter.nfirmnumber ",vfirmnumber);
            try
            {
                dbCmd = currentDatabase.GetSqlStringCommand(sql.ToString());
                dt = currentDatabase.ExecuteDataSet(dbCmd).Tables[0];
            }
            finally { if (dbCmd != null) dbCmd.Dispose(); }
            return dt;
        }


        /// <summary>
        /// Gets Transaction Statement Report For Mobile 
        /// </summary>
        /// <param name="vTransactionSC">Common Transaction server collection which is common for all type of pdf share advice 
        ///taking vTransactionSC.NFIRMNUMBER = client company number</param>
        /// <returns>Return Report File Path</returns>
        public string MobileTransction(TransactionSC vTransactionSC,string vOption)
        {
            MemoryStream xlogo = null;

            string FinalpdfName = string.Empty;
            string noteinfo = string.Empty;
            DataSet dsTranst = null;
            dsTranst = new DataSet();
            DataTable dtcom = new DataTable();
            DataTable dtNotes = new DataTable();
            DataTable DtGen = new DataTable();
            ReportNotesSC NotesSC = null;
            
            byte[] logo;

            // Everything below reads dtcom.Rows[0], so the firm must have a matching company and
            // parameter row.
            dtcom = MobCompanyDet(vTransactionSC.NFIRMNUMBER);
            // A database null comes back as DBNull, which passes this test. The as cast then
            // yields null, so it is the length check that decides whether a logo stream is built.
            if (dtcom.Rows[0]["pcompanylogo"] != null)
            {
                logo = dtcom.Rows[0]["pcompanylogo"] as byte[];
                if (logo != null && logo.Length > 0)
                {
                    // The stream is left positioned after the written bytes and is passed to the
                    // report constructor as the logo; with no logo, xlogo stays null.
                    MemoryStream memo = new MemoryStream();
                    memo.Write(logo, 0, logo.Length);
                    xlogo = memo;
                }
            }
            
            

            #region Printing report for Company details in header part
            
            string pcCompanyName = dtcom.Rows[0]["CCOMPANYNAME"].ToString().Trim();
            string pcCompanyAddr1 = dtcom.Rows[0]["CADDRESS1"].ToString().Trim();
            string pcCompanyAddr2 = dtcom.Rows[0]["CADDRESS2"].ToString().Trim();
            string pcCompanyAddr3 = dtcom.Rows[0]["CADDRESS3"].ToString().Trim();
            string pcCompanyCitystatepin = (dtcom.Rows[0]["CCITY"].ToString().Trim() + ", " + dtcom.Rows[0]["CSTATE"].ToString().Trim() + ", Pin : " + dtcom.Rows[0]["CPIN"].ToString().Trim());
            // Each contact part is added only when it is non-blank. For example, phone 123 and
            // email x with no fax or website give "Tel. Phone : 123,   Email : x,  ".
            string pcCompanytelfaxmail = (dtcom.Rows[0]["CTELEPHONE"].ToString() != "" ? "Tel. Phone : " + dtcom.Rows[0]["CTELEPHONE"].ToString().Trim() + ",  " : "") + (dtcom.Rows[0]["CFAX"].ToString().Trim() != "" ? " Fax : " + dtcom.Rows[0]["CFAX"].ToString().Trim() + ",  " : "") + (dtcom.Rows[0]["CEMAIL"].ToString().Trim() != "" ? " Email : " + dtcom.Rows[0]["CEMAIL"].ToString().Trim() + ",  " : "") + (dtcom.Rows[0]["CWEBSITE"].ToString().Trim() != "" ? " Web Site  : " + dtcom.Rows[0]["CWEBSITE"].ToString().Trim() : "");
            // PAN and CIN are joined the same way, each followed by a comma and three spaces when
            // present.
            string pcStRegNo = (dtcom.Rows[0]["CITPANNUMBER"].ToString().Trim() != "" ? "I.T. Pan : " + dtcom.Rows[0]["CITPANNUMBER"].ToString().Trim() + ",   " : "") + (dtcom.Rows[0]["CCIN"].ToString().Trim() != "" ? "CIN  : " + dtcom.Rows[0]["CCIN"].ToString().Trim() + ",   " : "");
            string lcPanNo = dtcom.Rows[0]["CITPANNUMBER"].ToString().Trim();
            
            string vPreprinted = dtcom.Rows[0]["CPrePrinted"].ToString();
            // A blank CPrePrinted setting is treated as "N".
            if (string.IsNullOrWhiteSpace(vPreprinted))
                vPreprinted = "N";
            #endregion

            #region Printing Client List on Name Column :

            // These assignments change the caller's TransactionSC, which is the same object later
            // handed to the report as QueryParameters.
            vTransactionSC.CFORMNAME = "TranMobile";
            vTransactionSC.REPORTOUTPUTTYPE = ReportOutputType.Other;
            dsTranst = GetClientTranStReport(vTransactionSC);
            if (dsTranst == null)
                return null;
            // A twenty-digit timestamp, down to millionths of a second, becomes the output file
            // name.
            string lcFileName = DateTime.Now.ToString("yyyyMMddHHmmssffffff");
            string PDFpath = System.IO.Path.Combine(@"c:\temp\", "MobHold");
            string lcFilePath = "c:\\temp\\";
            
            string RetPath = System.IO.Path.Combine(@"c:\temp\", lcFileName);

            #endregion

            #region Notes Information From Table
            DataTable dtNote = dsTranst.Tables["TblReportNote"];
            // Notes come from the TblReportNote table of the statement DataSet, and an empty notes
            // table gives a null notes parameter.
            string lcReportNotes = GetReportsNotes(dtNote);
            #endregion

            //for main (AllTran) report (Begin)

            RptMobileClientTransactionSt rptBoAllTran = new RptMobileClientTransactionSt(xlogo, vTransactionSC.CFILEPATH);
            
            rptBoAllTran.Parameters["QueryParameters"].Value = (TransactionSC)vTransactionSC;
            // Company header strings are upper-cased before they reach the report, and the period
            // dates are formatted as dd/MM/yyyy.
            rptBoAllTran.Parameters["pcCompanyName"].Value = pcCompanyName.ToUpper();
            rptBoAllTran.Parameters["pcCompanyAddr1"].Value = pcCompanyAddr1.ToUpper();
            rptBoAllTran.Parameters["pcCompanyAddr2"].Value = pcCompanyAddr2.ToUpper();
            rptBoAllTran.Parameters["pcCompanyAddr3"].Value = pcCompanyAddr3.ToUpper();
            rptBoAllTran.Parameters["pcCompanytelfaxmail"].Value = pcCompanytelfaxmail.ToUpper();
            rptBoAllTran.Parameters["pcStRegNo"].Value = pcStRegNo.ToUpper();
            rptBoAllTran.Parameters["pcStRegDate"].Value = " ";
            rptBoAllTran.Parameters["pcCompanyCitystatepin"].Value = pcCompanyCitystatepin.ToUpper();
            rptBoAllTran.Parameters["pcFromDate"].Value = vTransactionSC.DFROMDATE.ToString("dd/MM/yyyy");
            rptBoAllTran.Parameters["pcToDate"].Value = vTransactionSC.DTODATE.ToString("dd/MM/yyyy");
            rptBoAllTran.Parameters["pcTranZeroPrint"].Value = vTransactionSC.CPRINTZERO;
            rptBoAllTran.Parameters["pnClientList"].Value = vTransactionSC.NClientList;
            rptBoAllTran.Parameters["pnLedgerBal"].Value = vTransactionSC.NLedgerBalance;
            rptBoAllTran.Parameters["pbPageBreak"].Value = vTransactionSC.PAGESKIP;
            rptBoAllTran.Parameters["pcPreprinted"].Value = vPreprinted;
            // NReportTop and NHTMLPASSWORD are converted to Int16, so their values must fit in a
            // short.
            rptBoAllTran.Parameters["pnPreprintedLine"].Value = Convert.ToInt16(dtcom.Rows[0]["NReportTop"]);
                        
            rptBoAllTran.Parameters["PrintBranchName"].Value = dtcom.Rows[0]["CPrintBranchName"] == DBNull.Value ? "N" : dtcom.Rows[0]["CPrintBranchName"];
            rptBoAllTran.Parameters["PrintFamilyName"].Value = dtcom.Rows[0]["CPrintFamilyName"] == DBNull.Value ? "N" : dtcom.Rows[0]["CPrintFamilyName"];
            rptBoAllTran.Parameters["ReportPDFPassword"].Value = Convert.ToInt16(dtcom.Rows[0]["NHTMLPASSWORD"]);
            // Run-date printing is switched on only when CPrintRunDate is exactly "Y".
            rptBoAllTran.Parameters["pbRundate"].Value = dtcom.Rows[0]["CPrintRunDate"].ToString()=="Y"?true:false;
            rptBoAllTran.Parameters["pcReportNotes"].Value = lcReportNotes;
            // FilePath and FileName are the same values used below to build the returned path,
            // c:\temp\ followed by the timestamp and .pdf.
            rptBoAllTran.Parameters["FilePath"].Value = lcFilePath;
            rptBoAllTran.Parameters["FileName"].Value = lcFileName;
            
            rptBoAllTran.Parameters["pISCLIENTWISEPDF"].Value = true;
            
            rptBoAllTran.Parameters["ReportName"].Value = "Transaction Statement";
            rptBoAllTran.Parameters["pReportOutput"].Value = "PDF";
           
            // Only TblAllTran is bound as the report's data source; the DataSet's other tables are
            // not bound here.
            rptBoAllTran.DataSource = dsTranst.Tables["TblAllTran"];

            // The returned string is composed from the two parameters rather than read back from
            // the report.
            FinalpdfName = string.Format("{0}{1}.pdf", lcFilePath, lcFileName);
            rptBoAllTran.CreateDocument();
            return FinalpdfName;

            //for main (AllTran) report (End)
        }
        
        /// <summary>
        /// Get Transaction Data To For Mobile Holding
        /// </summary>
        /// <param name="vTransactionSC"></param>
        /// <returns></returns>
        public DataSet MobileTransction(TransactionSC vTransactionSC)
        {
            // Applies the same TranMobile form name and Other output type as the PDF overload and
            // returns the raw statement DataSet. The result is null whenever GetClientTranStReport
            // returns null, because the freshly created DataSet is replaced by that result.
            DataSet dsTranst = null;
            dsTranst = new DataSet();           
            vTransactionSC.CFORMNAME = "TranMobile";
            vTransactionSC.REPORTOUTPUTTYPE = ReportOutputType.Other;
            dsTranst = GetClientTranStReport(vTransactionSC);
            return dsTranst;
        }

        /// <summary>
        /// Appends one line per call to c:\temp\MobileHoldingMessageLog followed by lcFileCode and
        /// today's ddMMyyyy, giving one file per code per day. Each line starts with lcExchange,
        /// then "Date : dd/MM/yyyy Time : hh:mm:ss Message : " and the message, where hh is a
        /// 12-hour hour.
        /// </summary>
        private void WriteMessageLog(string lcExchange, string lcFileCode, string lcMessage)
        {
            string strTemp;
            string strPath;
            System.IO.FileStream objStreamLog;
            System.IO.StreamWriter objSWLog;
            strTemp = lcExchange + "Date : " + Convert.ToDateTime(DateTime.Today.ToString()).ToString("dd/MM/yyyy") + " Time : " + Convert.ToDateTime(DateTime.Now.ToString()).ToString("hh:mm:ss") + " Message : " + lcMessage;
            strPath = @"c:\temp\MobileHoldingMessageLog" + lcFileCode + Convert.ToDateTime(DateTime.Today.ToString()).ToString("ddMMyyyy") + ".log";
            // FileMode.Append creates the file when it is missing, and FileShare.ReadWrite lets
            // other handles keep the file open at the same time.
            objStreamLog = System.IO.File.Open(strPath, FileMode.Append, FileAccess.Write,FileShare.ReadWrite);
            objSWLog = new StreamWriter(objStreamLog);
            objSWLog.WriteLine(strTemp);
            // Closing the writer also closes the underlying FileStream, which releases the file.
            objSWLog.Close();
        }
        #endregion

    }
}
