/*
 * Produces a single client's GST bill statement as a PDF report for mobile requests, adding one
 * method to a partial DAL class. MobileHolding first queries the bill summary table to turn a
 * requested transaction period into the bill date range and transaction date range that cover it.
 * It then fills a GlobalBillSC criteria object with fixed options for one client. That object
 * drives GetGolbalBillReport, whose data set the Fill helpers reshape into GlobalBillMainSC
 * records, while MobCompanyDet supplies the logo and header text for an RptMobileGlobalBillGST
 * report whose document is then built. The caller gets back either a coded no-data message or the
 * intended PDF file path.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Reports;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DevExpress.XtraReports.UI;
using BelmeRa.DAL.MobileReport;
using System.Data;
using System.Data.Common;


#region "Mobile Holding Statement"

namespace DAL.Reports
{
    public sealed partial class ReportGlobBillDAL : DALBase
    {
        /// <summary>
        /// Dates arrive as dd/MM/yyyy text and are parsed in SQL with to_date, so any other format
        /// fails or matches different days in the database. The result is either "01~No DATA For
        /// these dates", a code and message split by a tilde, or a path made by appending the
        /// timestamp name and ".pdf" directly to vdestinationpath, so the folder needs a trailing
        /// separator, as the default has. The PDF is not exported here; name and folder reach the
        /// report only through its FileName and FilePath parameters.
        /// </summary>
        public string MobileHolding(int vnfirmnumber, string vboid, string vcfinancialyear, string vcfromdate, string vctodate,string vuser, string vcoption, string vdestinationpath="c:\\temp\\")
      
        {
            MemoryStream strLogo = null;
            GlobalBillSC objReportBaseSC = new GlobalBillSC();
            string strTestVar = string.Empty;
            string myFile = string.Empty;
            objReportBaseSC.CFROMCLIENTID = vboid;
            objReportBaseSC.CTOCLIENTID = vboid;
            objReportBaseSC.CFINANCIALYEAR = vcfinancialyear;
            objReportBaseSC.UserName = vuser;
            objReportBaseSC.NFIRMNUMBER = vnfirmnumber;
            DbCommand dbCommand = null;
            DataTable dtbl = new DataTable();
        
            // First query: among this firm's bills for the client, find the earliest and latest
            // bill date of those whose transaction period lies inside the requested window. The
            // start date is truncated to the day before comparing, the end date is compared as
            // stored, the firm number is written into the text, and dates and client id are bound
            // as parameters.
            var strSQL = string.Format("select min(TBLCDSLBILLSUMMARY.dbilldate)  as dfromdate ,max(TBLCDSLBILLSUMMARY.dbilldate) as dtodate ");
            strSQL = strSQL + string.Format("from TBLCDSLBILLSUMMARY where nfirmnumber={0}    ", objReportBaseSC.NFIRMNUMBER);
            strSQL = strSQL + " and    trunc(TBLCDSLBILLSUMMARY.dstarttransactiondate)>=to_date(:pfromdate, 'dd/MM/yyyy')  and  TBLCDSLBILLSUMMARY.dendtransactiondate<=to_date(:ptodate, 'dd/MM/yyyy')  and TBLCDSLBILLSUMMARY.cclientboid=:pboid ";

            dbCommand = currentDatabase.GetSqlStringCommand(strSQL.ToString());
            currentDatabase.AddInParameter(dbCommand, "pfromdate", DbType.String, vcfromdate);
            currentDatabase.AddInParameter(dbCommand, "ptodate", DbType.String, vctodate);
            currentDatabase.AddInParameter(dbCommand, "pboid", DbType.String, vboid);
            dtbl = currentDatabase.ExecuteDataSet(dbCommand).Tables[0];
            // MIN and MAX over no matching rows still return one row holding nulls, so Rows[0]
            // exists and DBNull in either column is the no-data signal.
            if (dtbl.Rows[0]["dfromdate"]==DBNull.Value || dtbl.Rows[0]["dtodate"] == DBNull.Value)

            {
                return "01~No DATA For these dates";

            }
            else {

                // Each value is turned into text and parsed back with the current culture; from
                // here DFROMDATE and DTODATE hold the bill date range, not the requested dates.
                objReportBaseSC.DFROMDATE =Convert.ToDateTime(dtbl.Rows[0]["dfromdate"].ToString());
                objReportBaseSC.DTODATE =Convert.ToDateTime(dtbl.Rows[0]["dtodate"].ToString());
                // Second query works the other way: over every bill dated within that bill date
                // range, take the earliest transaction start and latest transaction end. This can
                // widen the period beyond the request when another bill in the range covers more
                // days. The dates go into the SQL as dd/MM/yyyy literals, which drops any time of
                // day.
                strSQL = string.Format("select min(TBLCDSLBILLSUMMARY.dstarttransactiondate) as dfrombilldate ,max(TBLCDSLBILLSUMMARY.dendtransactiondate) as dtobilldate ");
                strSQL = strSQL + string.Format("from TBLCDSLBILLSUMMARY where nfirmnumber={0} and  TBLCDSLBILLSUMMARY.dbilldate>=to_date('{1}','dd/MM/yyyy') and TBLCDSLBILLSUMMARY.dbilldate<=to_date('{2}','dd/MM/yyyy') and TBLCDSLBILLSUMMARY.cclientboid=:pboid  ", objReportBaseSC.NFIRMNUMBER, objReportBaseSC.DFROMDATE.ToString("dd/MM/yyyy"), objReportBaseSC.DTODATE.ToString("dd/MM/yyyy"));

                dbCommand = currentDatabase.GetSqlStringCommand(strSQL.ToString());
                currentDatabase.AddInParameter(dbCommand, "pboid", DbType.String, vboid);
                dtbl = currentDatabase.ExecuteDataSet(dbCommand).Tables[0];
                // The transaction range becomes the ledger start and end dates, and its start also
                // serves as market date and financial date below.
                objReportBaseSC.DLDSTARTDATE = Convert.ToDateTime(dtbl.Rows[0]["dfrombilldate"].ToString());
                objReportBaseSC.DLDENDDATE = Convert.ToDateTime(dtbl.Rows[0]["dtobilldate"].ToString());
                objReportBaseSC.DMARKETDATE = Convert.ToDateTime(dtbl.Rows[0]["dfrombilldate"].ToString());

                objReportBaseSC.dFromFinDate = Convert.ToDateTime(dtbl.Rows[0]["dfrombilldate"].ToString());
                // p_cMarketDate keeps the raw ToString form of the database value, so its format
                // follows the current culture rather than dd/MM/yyyy.
                objReportBaseSC.p_cMarketDate = dtbl.Rows[0]["dfrombilldate"].ToString();
            // From here the criteria are fixed for one client: from and to client id are equal,
            // branch, group, family and name filters are empty, and code order is chosen over
            // alpha.
            objReportBaseSC.IsMobileClientLevel = true;
            objReportBaseSC.cSortOrder = "Bo Id"; // By Default Bo ID Sorting Given
            objReportBaseSC.CBRANCHCODE = "";// By Default Branch Level

            objReportBaseSC.CGROUPCODE = "";// By Default Group Level

            objReportBaseSC.CFROMFAMILYCODE = "";
            objReportBaseSC.CTOFAMILYCODE = "";
            objReportBaseSC.CFROMCLIENTNAME = "";
            objReportBaseSC.CTOCLIENTNAME = "";
            objReportBaseSC.ALPHA = false;
            objReportBaseSC.CODE = true;
            objReportBaseSC.UDSClients = "";


            objReportBaseSC.NONE = false;
           objReportBaseSC.IncludeDigital = true;
            // This output type only affects the GetGolbalBillReport call, because the type is set
            // to Pdf again before the report is built; the comparison with "PDF" is exact and
            // case-sensitive.
            objReportBaseSC.REPORTOUTPUTTYPE = ReportOutputType.Excel;

                if (vcoption=="PDF")
                objReportBaseSC.REPORTOUTPUTTYPE = ReportOutputType.Pdf;


            objReportBaseSC.IsBounceDigiMail = false;
            objReportBaseSC.dDigitalBounceMailFromDate = null;
            objReportBaseSC.dDigitalBounceMailToDate = null;
            objReportBaseSC.NFilterAmt = null;
            objReportBaseSC.IsFilterAmt = false;
            objReportBaseSC.Formnm = "BillNew";

            objReportBaseSC.PrintAllAC = false;

            objReportBaseSC.IsPermAddr = false;
            objReportBaseSC.IsExcludeAmc = false;
            objReportBaseSC.EasiestHolding = false;
            objReportBaseSC.AllTranst = false;
            objReportBaseSC.PrintZeroBill = true;
            objReportBaseSC.IsPRIDERA = false;
            objReportBaseSC.OnlyTrastCharged = true;

            objReportBaseSC.HoldingWithValue = false;
            objReportBaseSC.HoldingWithoutValue = false;

            objReportBaseSC.p_bShowPledgeeHolding = false;

            objReportBaseSC.IsFinanceStatement = false;
            objReportBaseSC.IsBillSummary= false;
            objReportBaseSC.AccountInfo= false;
            objReportBaseSC.IsDebitBal = false;
            objReportBaseSC.IsFinanceTranStatement = false;
            objReportBaseSC.IsGst = true;
            objReportBaseSC.IsBranchLogin = false;
            objReportBaseSC.cfilepath = vdestinationpath;
            

                string strPrint = string.Empty;
                DataSet dsDataSetbill = null;

                DataTable dtblCompany = new DataTable();
                DataTable dtblCompanyVarsity = new DataTable();

                DataTable dtblFirmMaionFooter= new DataTable();


                BelmeRa.Model.Admin.ReportNotesSC objReportnoteSC = null;

                // Only the first row of the company table is read, so an empty table throws on
                // Rows[0].
                dtblCompany = MobCompanyDet(objReportBaseSC.NFIRMNUMBER);

                // A database null arrives as DBNull, not null, so this test passes; the as-cast
                // then yields null, strLogo stays null as it does for an empty array, and the
                // report constructor receives null.
                if (dtblCompany.Rows[0]["pcompanylogo"] != null)
                {
                    byte[] logo = dtblCompany.Rows[0]["pcompanylogo"] as byte[];
                    if (logo != null && logo.Length != 0)
                    {
                        // After Write the stream position sits at the end of the bytes, and the
                        // stream is handed to the report in that state.
                        MemoryStream msLogo = new MemoryStream();
                        msLogo.Write(logo, 0, logo.Length);
                        strLogo = msLogo;
                    }
                }

                string strCompanyName = dtblCompany.Rows[0]["CCOMPANYNAME"].ToString().Trim();
                string strCompanyAddr1 = dtblCompany.Rows[0]["CADDRESS1"].ToString().Trim();
                string strCompanyAddr2 = dtblCompany.Rows[0]["CADDRESS2"].ToString().Trim();
                string strCompanyAddr3 = dtblCompany.Rows[0]["CADDRESS3"].ToString().Trim();

                // Each part appears only when its column is non-empty and ends with a comma and
                // spaces; with a PAN of P and no CIN the result is "I.T. Pan : P,   ".
                string strCompanyItpanCacin = (dtblCompany.Rows[0]["CITPANNUMBER"].ToString().Trim() != "" ? "I.T. Pan : " + dtblCompany.Rows[0]["CITPANNUMBER"].ToString().Trim() + ",   " : "") + (dtblCompany.Rows[0]["CCIN"].ToString().Trim() != "" ? "CIN  : " + dtblCompany.Rows[0]["CCIN"].ToString().Trim() + ",   " : "");
                // City, state and pin are always joined, so empty columns leave bare separators
                // such as ", , Pin : ".
                string strCompanyCityStatePin = dtblCompany.Rows[0]["CCITY"].ToString().Trim() + ", " + dtblCompany.Rows[0]["CSTATE"].ToString().Trim() + ", Pin : " + dtblCompany.Rows[0]["CPIN"].ToString().Trim();
                // Phone, fax, email and website are added only when present; the website part has
                // no trailing comma, so the text ends in a comma only when the website is empty
                // and an earlier part is present.
                string strCompanytelFaxEmail = (dtblCompany.Rows[0]["CTELEPHONE"].ToString().Trim() != "" ? "Tel. Phone : " + dtblCompany.Rows[0]["CTELEPHONE"].ToString().Trim() + ",  " : "") + (dtblCompany.Rows[0]["CFAX"].ToString().Trim() != "" ? " Fax : " + dtblCompany.Rows[0]["CFAX"].ToString().Trim() + ",  " : "") + (dtblCompany.Rows[0]["CEMAIL"].ToString().Trim() != "" ? " Email : " + dtblCompany.Rows[0]["CEMAIL"].ToString().Trim() + ",  " : "") + (dtblCompany.Rows[0]["CWEBSITE"].ToString().Trim() != "" ? " Web Site  : " + dtblCompany.Rows[0]["CWEBSITE"].ToString().Trim() : "");
                string strITPAN = dtblCompany.Rows[0]["CITPANNUMBER"].ToString().Trim();

                // Round-off setting and company name are stored on the criteria before the data
                // fetch, so GetGolbalBillReport and the report parameters see the same values.
                objReportBaseSC.CROUNDOFFBILLAMOUNT = dtblCompany.Rows[0]["CROUNDOFFBILLAMOUNT"].ToString().Trim();
                objReportBaseSC.CCOMPANYNAME = strCompanyName;

                // The bill data set is taken as GetGolbalBillReport returns it, not read back
                // from the MobHold file that it also writes, which every request with the same
                // destination folder shares.
                dsDataSetbill = GetGolbalBillReport(objReportBaseSC, out strPrint);

                // The timestamp down to millionths of a second, 20 digits long, names the output;
                // the same string goes to the FileName parameter and into the returned path.
                string FileName = System.DateTime.Now.ToString("yyyyMMddHHmmssffffff");
                // Path.Combine with a single argument returns it unchanged.
                string destinationPath = Path.Combine(vdestinationpath);
                string destinationPdfPath = Path.Combine(vdestinationpath, FileName);

            // Tables are looked up by name; a name absent from the data set gives null, which is
            // then passed on to the helpers.
            DataTable dtblBillNotes = dsDataSetbill.Tables["TBLCDSLREPORTnoteBill"];
            // Bill records are built with the fixed format strings "PDF" and "GlobalBillGST" and
            // the logged-in user's name, not vuser, which only went into the criteria.
            List<GlobalBillMainSC> lstGlobalBillMain = FillGlobalBillMainSC(dsDataSetbill, objReportBaseSC.CFINANCIALYEAR, dsDataSetbill.Tables["TblClientList"], "PDF", "GlobalBillGST", CurrUserObj.LoginName);

            List<ReportTranscationOnlySC> lstTransaction =FillReportTranscationOnlySC(dsDataSetbill.Tables["TblOnlytranchg"]);
            // Masking is on only when the current user's CISDISABLEMASK is exactly "Y".
            List<ReportGlobalBillFirstPageSC> lstBillFirstPage = FillReportGlobalBillFirstPageSC(dsDataSetbill.Tables["TblBillfirstpage"], dsDataSetbill.Tables["TblClientList"], "GlobalBillGST", (CurrUserObj.CISDISABLEMASK == "Y" ? true : false));
            List < ReportALLTranscationSC > lstAllTransaction = new List<ReportALLTranscationSC>();
            List < ReportGlobalHoldingSC > lstHolding = new List<ReportGlobalHoldingSC>();
            List < ReportGlobalLedgerSC > lstLedger = new List<ReportGlobalLedgerSC>();
            List < ReportGlobalSummarySC>  lstSummary = new List<ReportGlobalSummarySC>();

                #region"AllClientDetails
                // The four empty lists go in alongside the filled ones; the list
                // FillAllClientsDetails returns replaces lstGlobalBillMain and later becomes the
                // report's data source.
                lstGlobalBillMain = FillAllClientsDetails(lstGlobalBillMain, lstAllTransaction, lstBillFirstPage, lstTransaction, lstHolding, lstLedger, lstSummary);
                #endregion

                // One notes text is built from the bill notes table and reused for the bill,
                // holding and transaction notes parameters.
                string strNotes = GetReportsNotes(dtblBillNotes, "");

                // Note that this time we set the output type to Pdf.
               objReportBaseSC.REPORTOUTPUTTYPE = ReportOutputType.Pdf;
               // Declared dynamic, so member and parameter access is bound at run time and a
               // parameter name the report lacks is only found when this code runs.
               dynamic rptMobileGlobalBillGST = new RptMobileGlobalBillGST(strLogo);

                rptMobileGlobalBillGST.Parameters["BillNotesFilename"].Value = strNotes;

                rptMobileGlobalBillGST.Parameters["DualPrinting"].Value = objReportBaseSC.NDualPrinting;

                rptMobileGlobalBillGST.Parameters["FileName"].Value = FileName;
                rptMobileGlobalBillGST.Parameters["FilePath"].Value = destinationPath;

                rptMobileGlobalBillGST.Parameters["HoldingNotes"].Value = strNotes;
                rptMobileGlobalBillGST.Parameters["p_bPrideraFormat"].Value = objReportBaseSC.IsPRIDERA;
            


                rptMobileGlobalBillGST.Parameters["p_bAccountInfo"].Value = objReportBaseSC.AccountInfo;
                rptMobileGlobalBillGST.Parameters["p_bAcknowledge"].Value = objReportBaseSC.AccountAck;
                rptMobileGlobalBillGST.Parameters["p_bAllTran"].Value = objReportBaseSC.AllTranst;
                rptMobileGlobalBillGST.Parameters["p_bBillSummary"].Value = objReportBaseSC.IsBillSummary;
                rptMobileGlobalBillGST.Parameters["p_bClientList"].Value = objReportBaseSC.IsClientList;
                rptMobileGlobalBillGST.Parameters["p_bDebitBal"].Value = objReportBaseSC.IsDebitBal;
                rptMobileGlobalBillGST.Parameters["p_bFinancialSt"].Value = objReportBaseSC.IsFinanceStatement;
                rptMobileGlobalBillGST.Parameters["p_bFinanForHoldTran"].Value = objReportBaseSC.IsFinanceTranStatement;
                rptMobileGlobalBillGST.Parameters["p_bHoldingwithouvalue"].Value = objReportBaseSC.HoldingWithoutValue;
                rptMobileGlobalBillGST.Parameters["p_bHoldWithvalue"].Value = objReportBaseSC.HoldingWithValue;
                rptMobileGlobalBillGST.Parameters["p_bOmitBoAddr"].Value = objReportBaseSC.OmitClientAddress;
                rptMobileGlobalBillGST.Parameters["p_bPageEject"].Value = objReportBaseSC.PAGESKIP;

                rptMobileGlobalBillGST.Parameters["p_bPrintAllAC"].Value = objReportBaseSC.PrintAllAC;
                rptMobileGlobalBillGST.Parameters["p_bTranOnlyChg"].Value = objReportBaseSC.OnlyTrastCharged;
                // Zero-bill printing is switched off for the layout regardless of PrintZeroBill,
                // which was true on the criteria used for the data fetch.
                rptMobileGlobalBillGST.Parameters["p_bZeroBill"].Value = false;

                rptMobileGlobalBillGST.Parameters["p_cBillFromdate"].Value = objReportBaseSC.DFROMDATE.ToString("dd/MM/yyyy");
                rptMobileGlobalBillGST.Parameters["p_cBillTodate"].Value = objReportBaseSC.DTODATE.ToString("dd/MM/yyyy");
                rptMobileGlobalBillGST.Parameters["p_cCompanyfax"].Value = dtblCompany.Rows[0]["CFAX"].ToString().Trim();
                rptMobileGlobalBillGST.Parameters["p_cCompanyfoot"].Value = objReportBaseSC.CCOMPANYNAME;
                rptMobileGlobalBillGST.Parameters["p_cCompanytelphone"].Value = dtblCompany.Rows[0]["CTELEPHONE"].ToString().Trim();
                // An empty print flag defaults to "N"; any other value passes through unchanged.
                rptMobileGlobalBillGST.Parameters["p_cDispBranchName"].Value = dtblCompany.Rows[0]["CPRINTBRANCHNAME"].ToString().Trim() == "" ? "N" : dtblCompany.Rows[0]["CPRINTBRANCHNAME"].ToString().Trim();
                rptMobileGlobalBillGST.Parameters["p_cDispFamilyName"].Value = dtblCompany.Rows[0]["CPRINTFAMILYNAME"].ToString().Trim() == "" ? "N" : dtblCompany.Rows[0]["CPRINTFAMILYNAME"].ToString().Trim();

                rptMobileGlobalBillGST.Parameters["p_cEndTransactiondate"].Value = objReportBaseSC.DLDENDDATE.ToString("dd/MM/yyyy");
                // PaymentDueDate is not assigned in this method, so it carries whatever the
                // criteria object holds after GetGolbalBillReport.
                rptMobileGlobalBillGST.Parameters["p_cPrintDueDate"].Value = objReportBaseSC.PaymentDueDate.ToString("dd/MM/yyyy");
                rptMobileGlobalBillGST.Parameters["p_cRoundoff"].Value = objReportBaseSC.CROUNDOFFBILLAMOUNT == null ? "N" : objReportBaseSC.CROUNDOFFBILLAMOUNT;
                rptMobileGlobalBillGST.Parameters["p_cSortOrder"].Value = "BOID";  // Bill Only Sorting Only BOID 
                rptMobileGlobalBillGST.Parameters["p_cStartTransactiondate"].Value = objReportBaseSC.DLDSTARTDATE.ToString("dd/MM/yyyy");

                // The run-date switch reads the same CPRINTBRANCHNAME column and is true only for
                // an exact "Y".
                rptMobileGlobalBillGST.Parameters["pbRundate"].Value = (dtblCompany.Rows[0]["CPRINTBRANCHNAME"].ToString().Trim() == "Y" ? true : false);

                // Header lines are upper-cased, while the PAN and CIN text on pcItPan keeps its
                // case.
                rptMobileGlobalBillGST.Parameters["pcCompanyAddr1"].Value = strCompanyAddr1.ToUpper();
                rptMobileGlobalBillGST.Parameters["pcCompanyAddr2"].Value = strCompanyAddr2.ToUpper();
                rptMobileGlobalBillGST.Parameters["pcCompanyAddr3"].Value = strCompanyAddr3.ToUpper();
                rptMobileGlobalBillGST.Parameters["pcCompanyCitystatepin"].Value = strCompanyCityStatePin.ToUpper();
                rptMobileGlobalBillGST.Parameters["pcCompanyName"].Value = objReportBaseSC.CCOMPANYNAME.ToUpper();
                rptMobileGlobalBillGST.Parameters["pcCompanytelfaxmail"].Value = strCompanytelFaxEmail.ToUpper();
                rptMobileGlobalBillGST.Parameters["pcItPan"].Value = strCompanyItpanCacin;

                // Both registration parameters receive the PAN value.
                rptMobileGlobalBillGST.Parameters["pcStRegDate"].Value = strITPAN;
                rptMobileGlobalBillGST.Parameters["pcStRegNo"].Value = strITPAN;

                // Convert.ToInt16 throws if the column is DBNull or outside the Int16 range.
                rptMobileGlobalBillGST.Parameters["ReportPDFPasswordType"].Value = Convert.ToInt16(dtblCompany.Rows[0]["NHTMLPASSWORD"]);
                rptMobileGlobalBillGST.Parameters["TransactionNotes"].Value = strNotes;
                // The whole criteria object goes to the report, so its property values after the
                // data fetch are visible to the layout.
                rptMobileGlobalBillGST.Parameters["QueryParameters"].Value = objReportBaseSC;

            rptMobileGlobalBillGST.Parameters["pnserviceaccode"].Value = 997152;


                rptMobileGlobalBillGST.DataSource = lstGlobalBillMain;

                // Build the report document.
                rptMobileGlobalBillGST.CreateDocument();

                // CreateDocument builds the pages in memory; the returned path is where a file
                // under the name given to the report is expected.
                myFile = destinationPath + FileName + ".pdf";
       
        return myFile;
            }

        }
    }
}
#endregion
