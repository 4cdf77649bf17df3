/*
 * Builds one client's bill and holding statement for a mobile request and hands back where the PDF
 * goes, or a coded "no data" message. Two queries on tblbillsummary first find the bill dates
 * whose transaction windows fall inside the requested dates, then the full transaction span of
 * those bills. A GlobalBillSC filter is then filled with fixed client-level options and the firm's
 * company details, and passed to GetGolbalBillReport. After that call, the XML named "MobHold" in
 * the destination folder is read into a DataSet, which the Fill* helpers turn into the report's
 * data lists. RptMobileGlobalBillGST then gets its parameters and data source and builds its
 * document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model;
using Model.Reports;
using Model.Admin;
using System.IO;
using BelmeRa.DAL.MobileReport;

namespace DAL.Reports
{
    public sealed partial class ReportGlobBillDAL: DALBase
    {
        /// <summary>
        /// Dates come in as dd/MM/yyyy text because both queries parse them with that Oracle
        /// format. The return is either "01~No DATA For these dates" when no bill matches, or the
        /// destination path joined with a timestamp file name and ".pdf". Only the exact text "PDF"
        /// in vcoption changes the output type, and the output type is set to PDF again before
        /// rendering anyway.
        /// </summary>
        public string MobileHolding(int vnfirmnumber, string vboid, string vcfinancialyear, string vcfromdate, string vctodate, string vuser, string vcoption, string vdestinationpath = @"c:\temp\")
        {
            #region Local Variables

            System.IO.MemoryStream logo = null;
            GlobalBillSC objTrans = new GlobalBillSC();
            string lcHoldingWithValue = string.Empty;
            string lcPrintBranchCode = string.Empty;

            // Both ends of the client range are the same BO id, so the run covers a single client.
            objTrans.CFROMCLIENTID = vboid;
            objTrans.CTOCLIENTID = vboid;
            objTrans.CFINANCIALYEAR = vcfinancialyear;
            objTrans.UserName = vuser;
            objTrans.NFIRMNUMBER = vnfirmnumber;
            DbCommand cmd = null;
            DataTable dtBillDate = new DataTable();

            #endregion

            string Title = "WPF";
            string strMethodName = "MobileHolding1";

            WriteMessageLog(Title, strMethodName, "lcPathFileName 1 " + vcfromdate + "-" + vctodate + "-" + vboid);
            
          // First query: among this firm's bills for the client, takes the earliest and latest
          // bill date of those whose transaction window lies inside the requested range. For
          // example, with 01/04/2023 to 30/06/2023, a bill whose transactions run 01/05 to 31/05
          // counts, but one running 25/03 to 24/04 does not.
          string   query = string.Format("select min(tblbillsummary.dbilldate)  as dfromdate ,max(tblbillsummary.dbilldate) as dtodate ");
                    query += string.Format("from tblbillsummary where nfirmnumber={0}    ", objTrans.NFIRMNUMBER);
                    query += " and    trunc(tblbillsummary.dstarttransactiondate)>=to_date(:pfromdate, 'dd/MM/yyyy')  and  tblbillsummary.dendtransactiondate<=to_date(:ptodate, 'dd/MM/yyyy')  and tblbillsummary.cclientboid=:pboid ";

                    cmd = currentDatabase.GetSqlStringCommand(query.ToString());
                    currentDatabase.AddInParameter(cmd, "pfromdate", DbType.String, vcfromdate);
                    currentDatabase.AddInParameter(cmd, "ptodate", DbType.String, vctodate);
                    currentDatabase.AddInParameter(cmd, "pboid", DbType.String, vboid);
                    // An aggregate without GROUP BY always returns exactly one row, so Rows[0]
                    // exists even when nothing matches; in that case both columns hold DBNull.
                    dtBillDate = currentDatabase.ExecuteDataSet(cmd).Tables[0];

                    WriteMessageLog(Title, strMethodName, "lcPathFileName 2 " + dtBillDate.Rows[0]["dfromdate"]+ "-" + dtBillDate.Rows[0]["dtodate"]);
                    // The "01~" prefix and the text after the tilde form the reply the caller
                    // receives when no bill fits the dates.
                    if (dtBillDate.Rows[0]["dfromdate"] == DBNull.Value || dtBillDate.Rows[0]["dtodate"] == DBNull.Value)
                        return "01~No DATA For these dates";

                    objTrans.DFROMDATE = Convert.ToDateTime(dtBillDate.Rows[0]["dfromdate"].ToString());
                    objTrans.DTODATE = Convert.ToDateTime(dtBillDate.Rows[0]["dtodate"].ToString());

                    WriteMessageLog(Title, strMethodName, "lcPathFileName 3 " + objTrans.DFROMDATE + "-" + objTrans.DTODATE);

                    // Second query: over every bill dated between the bill dates just found, takes
                    // the earliest transaction start and the latest transaction end. These bounds
                    // can reach outside the requested dates, because they cover the whole span of
                    // the bills found. The bill dates are written into the SQL as dd/MM/yyyy
                    // literals, and only the BO id is bound.
                    query = string.Format("select min(tblbillsummary.dstarttransactiondate) as dfrombilldate ,max(tblbillsummary.dendtransactiondate) as dtobilldate ");
                    query += string.Format("from tblbillsummary where nfirmnumber={0} and  tblbillsummary.dbilldate>=to_date('{1}','dd/MM/yyyy') and tblbillsummary.dbilldate<=to_date('{2}','dd/MM/yyyy') and tblbillsummary.cclientboid=:pboid  ", objTrans.NFIRMNUMBER, objTrans.DFROMDATE.ToString("dd/MM/yyyy"), objTrans.DTODATE.ToString("dd/MM/yyyy"));
                    cmd = currentDatabase.GetSqlStringCommand(query.ToString());
                    currentDatabase.AddInParameter(cmd, "pboid", DbType.String, vboid);
                    dtBillDate = currentDatabase.ExecuteDataSet(cmd).Tables[0];
                    WriteMessageLog(Title, strMethodName, "lcPathFileName 4 " + Convert.ToDateTime(dtBillDate.Rows[0]["dfrombilldate"].ToString()) + "-" + Convert.ToDateTime(dtBillDate.Rows[0]["dtobilldate"].ToString()));

                    // The transaction start date also seeds the market date, the financial-year
                    // start date and the text market date, so all four begin on the same day.
                    objTrans.DLDSTARTDATE = Convert.ToDateTime(dtBillDate.Rows[0]["dfrombilldate"].ToString());
                    objTrans.DLDENDDATE = Convert.ToDateTime(dtBillDate.Rows[0]["dtobilldate"].ToString());
                    objTrans.DMARKETDATE = Convert.ToDateTime(dtBillDate.Rows[0]["dfrombilldate"].ToString());
                    objTrans.dFromFinDate=(Convert.ToDateTime(dtBillDate.Rows[0]["dfrombilldate"].ToString()));
                    objTrans.p_cMarketDate = (dtBillDate.Rows[0]["dfrombilldate"].ToString());

                    


                    WriteMessageLog(Title, strMethodName, "lcPathFileName 5 ");

            
            // Fixed options for a single-client mobile bill. Rows are sorted by BO id and no
            // branch, group, family or name filter applies. GST is included, zero bills are
            // printed and only charged transactions are shown.
            objTrans.IsMobileClientLevel = true;
            objTrans.cSortOrder = "Bo Id"; 
            objTrans.CBRANCHCODE ="";
            objTrans.CGROUPCODE = "";
            objTrans.CFROMFAMILYCODE ="";
            objTrans.CTOFAMILYCODE = "";
            objTrans.CFROMCLIENTNAME = "";
            objTrans.CTOCLIENTNAME = "";
            objTrans.ALPHA = false;
            objTrans.CODE = true;
            objTrans.UDSClients = "";
            objTrans.NONE = false;
            objTrans.IncludeDigital = true;
            objTrans.REPORTOUTPUTTYPE = ReportOutputType.MHTML;
            if (vcoption == "PDF") objTrans.REPORTOUTPUTTYPE = ReportOutputType.PDF;
            objTrans.IsBounceDigiMail = false;
            objTrans.dDigitalBounceMailFromDate = null;
            objTrans.dDigitalBounceMailToDate = null;
            objTrans.NFilterAmt = null;
            objTrans.IsFilterAmt = false;
            objTrans.Formnm = "BillNew";
           
            objTrans.PrintAllAC = false;
            objTrans.IsPermAddr = false;
            objTrans.IsExcludeAmc=false;
            objTrans.EasiestHolding = false;
            objTrans.AllTranst = false;
            objTrans.PrintZeroBill = true;
            objTrans.IsABML=false;
            objTrans.OnlyTrastCharged = true;
            objTrans.HoldingWithValue = false;
            objTrans.HoldingWithoutValue=false;
            objTrans.p_bShowPledgeeHolding=false;
            objTrans.IsFinanceStatement = false;
            objTrans.IsBillSummary = false;
            objTrans.AccountInfo=false;
            objTrans.IsDebitBal = false;
            objTrans.IsFinanceTranStatement = false;
            objTrans.IsGst=true;
            objTrans.IsBranchLogin = false; 
            // The destination folder travels with the filter object, and the same folder is later
            // read for the XML.
            objTrans.cfilepath = vdestinationpath;

            string lcDestinationFilePath = string.Empty;

            DataSet dsBillMobileHolding = null;
            DataTable dtbilll = new DataTable();
            DataTable dtbillh = new DataTable();
            DataTable dtbillf = new DataTable();
            DataTable dtGroupMaster = new DataTable();
            ReportNotesSC billReportNotes = null;

            #region Set Parameters
            // Only the first row of the company details is used from here on, so a firm with no
            // company row would fail at the first Rows[0] access.
            dtbilll = MobCompanyDet(objTrans.NFIRMNUMBER);

         
            if (dtbilll.Rows[0]["pcompanylogo"] != null)
            {
                // The as cast gives null for DBNull or any value that is not a byte array, so only
                // a non-empty byte array becomes the logo stream.
                var vnarbits = dtbilll.Rows[0]["pcompanylogo"] as Byte[];
                if (vnarbits != null && vnarbits.Length > 0)
                {
                    var image = new MemoryStream();
                    image.Write(vnarbits, 0, vnarbits.Length);
                    logo = image;
                }
            }
            #region General Set
            string lcCompanyName = dtbilll.Rows[0]["CCOMPANYNAME"].ToString().Trim();
            string lcCompanyAddr1 = dtbilll.Rows[0]["CADDRESS1"].ToString().Trim();
            string lcCompanyAddr2 = dtbilll.Rows[0]["CADDRESS2"].ToString().Trim();
            string lcCompanyAddr3 = dtbilll.Rows[0]["CADDRESS3"].ToString().Trim();
            // The city, state and pin are always joined, even when they are blank; for example,
            // city "A", state "B" and pin "1" give "A, B, Pin : 1".
            string lcCompanyCitystatepin = dtbilll.Rows[0]["CCITY"].ToString().Trim() + ", " + dtbilll.Rows[0]["CSTATE"].ToString().Trim() + ", Pin : " + dtbilll.Rows[0]["CPIN"].ToString().Trim();
            // Each non-blank contact part adds a label and a trailing separator, and the website
            // comes last with no separator. For example, with only a telephone and an email set,
            // this gives "Tel. Phone : T,   Email : E,  ".
            string lcCompanytelfaxmail = (dtbilll.Rows[0]["CTELEPHONE"].ToString() != "" ? "Tel. Phone : " + dtbilll.Rows[0]["CTELEPHONE"].ToString().Trim() + ",  " : "") +
                (dtbilll.Rows[0]["CFAX"].ToString().Trim() != "" ? " Fax : " + dtbilll.Rows[0]["CFAX"].ToString().Trim() + ",  " : "") +
                (dtbilll.Rows[0]["CEMAIL"].ToString().Trim() != "" ? " Email : " + dtbilll.Rows[0]["CEMAIL"].ToString().Trim() + ",  " : "") +
                (dtbilll.Rows[0]["CWEBSITE"].ToString().Trim() != "" ? " Web Site  : " + dtbilll.Rows[0]["CWEBSITE"].ToString().Trim() : "");
            string lcCompanyItPan = dtbilll.Rows[0]["CITPANNUMBER"].ToString().Trim();
            // Same pattern for PAN and CIN; this combined text later feeds pcItPan, while the bare
            // PAN feeds the two registration parameters.
            string lcCompanyItpancin =
             (dtbilll.Rows[0]["CITPANNUMBER"].ToString().Trim() != "" ? "I.T. Pan : " + dtbilll.Rows[0]["CITPANNUMBER"].ToString().Trim() + ",   " : "") +
            (dtbilll.Rows[0]["CCIN"].ToString().Trim() != "" ? "CIN  : " + dtbilll.Rows[0]["CCIN"].ToString().Trim() + ",   " : "");
            ((CompanySC)objTrans).CROUNDOFFBILLAMOUNT = dtbilll.Rows[0]["CROUNDOFFBILLAMOUNT"].ToString().Trim();
            ((CompanySC)objTrans).CCOMPANYNAME = lcCompanyName;



            // Runs the bill with the filter built above and keeps the data set it returns, rather
            // than reading back the MobHold file that every request with the same folder shares.
            // The out notes value is replaced further down by GetReportsNotes.
            dsBillMobileHolding = GetGolbalBillReport(objTrans, out lcHoldingWithValue);
            #endregion

            // Timestamp with six fractional-second digits, for example 20230701093015123456, used
            // as the report file name and in the returned path.
            string strFileName = DateTime.Now.ToString("yyyyMMddHHmmssffffff");

            // Path.Combine with a single-element array returns that element, so lcServerDirPath is
            // exactly vdestinationpath.
            var lcClientPath = new[] { vdestinationpath };
            string lcServerDirPath = Path.Combine(lcClientPath);

            string lcFileServerPathFileName = Path.Combine(vdestinationpath, strFileName);
            WriteMessageLog(Title, strMethodName, "lcPathFileName1" + lcFileServerPathFileName);
            // The table names below are looked up by name in the bill data set. The DataSet
            // indexer returns null for a table name that is not present.

            DataTable dtReportNotes = dsBillMobileHolding.Tables["TblReportnoteBill"];
            WriteMessageLog(Title, strMethodName, "note ");
            // Main bill rows, one set per client in TblClientList, using PDF output, the
            // GlobalBillGST form and the current login name.
            List<GlobalBillMainSC> lstGlobalBillMainSCs = FillGlobalBillMainSC(dsBillMobileHolding, objTrans.CFINANCIALYEAR, dsBillMobileHolding.Tables["TblClientList"], "PDF", "GlobalBillGST", CurrUserObj.LoginName);
            WriteMessageLog(Title, strMethodName, "main sc");
            List<ReportTranscationOnlySC> lstReportTranscationOnly = FillReportTranscationOnlySC(dsBillMobileHolding.Tables["TblOnlytranchg"]);
            WriteMessageLog(Title, strMethodName, "tran only");
            // Masking is turned on when the current user's CISDISABLEMASK is "Y".
            List<ReportGlobalBillFirstPageSC> lstReportGlobalBillFirstPageSC = FillReportGlobalBillFirstPageSC(dsBillMobileHolding.Tables["TblBillfirstpage"], dsBillMobileHolding.Tables["TblClientList"], "GlobalBillGST", (CurrUserObj.CISDISABLEMASK == "Y" ? true : false));
            WriteMessageLog(Title, strMethodName, "first pg");
            // These lists start empty and are passed in together with the filled ones. The
            // returned main list replaces the earlier one, so the report binds to the combined
            // result.
            List<ReportALLTranscationSC> lstReportALLTranscationSCs = new List<ReportALLTranscationSC>();
            List<ReportGlobalHoldingSC> lstReportGlobalHoldingSCs = new List<ReportGlobalHoldingSC>();
            List<ReportGlobalLedgerSC> lstReportGlobalLedgerSCs = new List<ReportGlobalLedgerSC>();
            List<ReportGlobalSummarySC> lstReportGlobalSummarySCs = new List<ReportGlobalSummarySC>();
            lstGlobalBillMainSCs = FillAllClientsDetails(lstGlobalBillMainSCs, lstReportALLTranscationSCs, lstReportGlobalBillFirstPageSC, lstReportTranscationOnly, lstReportGlobalHoldingSCs, lstReportGlobalLedgerSCs, lstReportGlobalSummarySCs);
            WriteMessageLog(Title, strMethodName, "all");
            // A single notes text read from TblReportnoteBill with an empty key feeds the bill,
            // holding and transaction note parameters alike.
            lcHoldingWithValue = GetReportsNotes(dtReportNotes, "");

            dynamic exportObj = null;

            objTrans.REPORTOUTPUTTYPE = ReportOutputType.PDF;


            
                // The logo stream may be null when the company row has no usable image.
                exportObj = new RptMobileGlobalBillGST(logo);

            // exportObj is dynamic, so parameter names and value types are checked only at run
            // time, against the parameters RptMobileGlobalBillGST defines.
            exportObj.Parameters["BillNotesFilename"].Value = lcHoldingWithValue;
            exportObj.Parameters["DualPrinting"].Value = objTrans.NDualPrinting;
            exportObj.Parameters["FileName"].Value = strFileName;
            exportObj.Parameters["FilePath"].Value = lcServerDirPath;
            exportObj.Parameters["HoldingNotes"].Value = lcHoldingWithValue;
            exportObj.Parameters["p_bAbmlFormat"].Value = objTrans.IsABML;
            exportObj.Parameters["p_bAccountInfo"].Value = objTrans.AccountInfo;
            exportObj.Parameters["p_bAcknowledge"].Value = objTrans.AccountAck;
            exportObj.Parameters["p_bAllTran"].Value = objTrans.AllTranst;
            exportObj.Parameters["p_bBillSummary"].Value = objTrans.IsBillSummary;

            exportObj.Parameters["p_bClientList"].Value = objTrans.IsClientList;
            exportObj.Parameters["p_bDebitBal"].Value = objTrans.IsDebitBal;
            exportObj.Parameters["p_bFinancialSt"].Value = objTrans.IsFinanceStatement;
            exportObj.Parameters["p_bFinanForHoldTran"].Value = objTrans.IsFinanceTranStatement;
            exportObj.Parameters["p_bHoldingwithouvalue"].Value = objTrans.HoldingWithoutValue;
            exportObj.Parameters["p_bHoldWithvalue"].Value = objTrans.HoldingWithValue;
            exportObj.Parameters["p_bOmitBoAddr"].Value = objTrans.OmitClientAddress;
            exportObj.Parameters["p_bPageEject"].Value = objTrans.PAGESKIP;
            exportObj.Parameters["p_bPrintAllAC"].Value = objTrans.PrintAllAC;
            exportObj.Parameters["p_bTranOnlyChg"].Value = objTrans.OnlyTrastCharged;
            // Set to false regardless of objTrans.PrintZeroBill, which was set to true above.
            exportObj.Parameters["p_bZeroBill"].Value = false;

            // Bill dates are the bill-date bounds from the first query, while the transaction
            // dates below come from the second query.
            exportObj.Parameters["p_cBillFromdate"].Value = objTrans.DFROMDATE.ToString("dd/MM/yyyy");
            exportObj.Parameters["p_cBillTodate"].Value = objTrans.DTODATE.ToString("dd/MM/yyyy");
            exportObj.Parameters["p_cCompanyfax"].Value = dtbilll.Rows[0]["CFAX"].ToString().Trim();
            exportObj.Parameters["p_cCompanyfoot"].Value = objTrans.CCOMPANYNAME;
            exportObj.Parameters["p_cCompanytelphone"].Value = dtbilll.Rows[0]["CTELEPHONE"].ToString().Trim();
            exportObj.Parameters["p_cDispBranchName"].Value = string.IsNullOrEmpty(dtbilll.Rows[0]["CPRINTBRANCHNAME"].ToString().Trim()) ? "N" : dtbilll.Rows[0]["CPRINTBRANCHNAME"].ToString().Trim();
            exportObj.Parameters["p_cDispFamilyName"].Value = string.IsNullOrEmpty(dtbilll.Rows[0]["CPRINTFAMILYNAME"].ToString().Trim()) ? "N" : dtbilll.Rows[0]["CPRINTFAMILYNAME"].ToString().Trim();
            exportObj.Parameters["p_cEndTransactiondate"].Value = objTrans.DLDENDDATE.ToString("dd/MM/yyyy");
            exportObj.Parameters["p_cPrintDueDate"].Value = objTrans.PaymentDueDate.ToString("dd/MM/yyyy");
            exportObj.Parameters["p_cRoundoff"].Value = string.IsNullOrEmpty(((CompanySC)objTrans).CROUNDOFFBILLAMOUNT) ? "N" : ((CompanySC)objTrans).CROUNDOFFBILLAMOUNT;
            exportObj.Parameters["p_cSortOrder"].Value = "BOID";
            exportObj.Parameters["p_cStartTransactiondate"].Value = objTrans.DLDSTARTDATE.ToString("dd/MM/yyyy");
            // The run-date flag follows the print-branch-name setting and is true only when that
            // setting is exactly "Y".
            exportObj.Parameters["pbRundate"].Value = dtbilll.Rows[0]["CPRINTBRANCHNAME"].ToString().Trim() == "Y" ? true : false;
            exportObj.Parameters["pcCompanyAddr1"].Value = lcCompanyAddr1.ToUpper();
            exportObj.Parameters["pcCompanyAddr2"].Value = lcCompanyAddr2.ToUpper();
            exportObj.Parameters["pcCompanyAddr3"].Value = lcCompanyAddr3.ToUpper();
            exportObj.Parameters["pcCompanyCitystatepin"].Value = lcCompanyCitystatepin.ToUpper();
            exportObj.Parameters["pcCompanyName"].Value = objTrans.CCOMPANYNAME.ToUpper();

            exportObj.Parameters["pcCompanytelfaxmail"].Value = lcCompanytelfaxmail.ToUpper();
            exportObj.Parameters["pcItPan"].Value = lcCompanyItpancin;
            exportObj.Parameters["pcStRegDate"].Value = lcCompanyItPan;
            exportObj.Parameters["pcStRegNo"].Value = lcCompanyItPan;
            // NHTMLPASSWORD must hold a number that fits a short, otherwise this conversion
            // throws.
            exportObj.Parameters["ReportPDFPasswordType"].Value = System.Convert.ToInt16(dtbilll.Rows[0]["NHTMLPASSWORD"]);
            exportObj.Parameters["TransactionNotes"].Value = lcHoldingWithValue;

            // The whole filter object is also handed to the report, alongside the named
            // parameters.
            exportObj.QueryParameters = objTrans;

            exportObj.Parameters["pnserviceaccode"].Value = 997152;

            #endregion
            // The report binds to the combined list returned by FillAllClientsDetails.
            exportObj.DataSource = lstGlobalBillMainSCs;
            WriteMessageLog(Title, strMethodName, "rpt");
            // No export call follows in this method; the returned path is only built from the same
            // FilePath and FileName values the report received.
            exportObj.CreateDocument();
            WriteMessageLog(Title, strMethodName, "rpt prt");
            // The folder and name are joined with no separator, so vdestinationpath must end in a
            // backslash, as the default c:\temp\ does, for this to form a path inside the folder.
            string pcode = string.Format("{0}{1}.pdf", lcServerDirPath, strFileName);
             WriteMessageLog(Title, "MobileHolding2", "lcPathFileName2" + pcode);
  
            return pcode;
        }
    }

}
