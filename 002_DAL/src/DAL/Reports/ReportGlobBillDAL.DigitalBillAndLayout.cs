/*
 * Fetches and prepares data for bill reports. A stored procedure call returns the client list for
 * digital bill output. Layout rows are saved and read by report code. A notes row becomes numbered
 * text lines, and a firm's company and parameter settings are read together. The methods do not
 * call each other; they share only the inherited currentDatabase and CurrUserObj, and each
 * disposes the command it creates in a finally block.
 */
namespace DAL.Reports
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Text;
    using BelmeRa.Model;
    using BelmeRa.Model.Reports;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using Oracle.ManagedDataAccess.Client;
    public sealed partial class ReportGlobBillDAL : DALBase
    {


        /// <summary>
        /// Fills the table "TblClientList" from the ref cursor returned by
        /// dpcdsl.pk_billgennewSL.sp_billholdinglistsl. Every criteria value reaches the procedure
        /// as a bound parameter, and each parameter name is added exactly once on every path.
        /// Missing text values are sent as a single space, and boolean options are sent as 0/1
        /// integers or Y/N strings.
        /// </summary>
        public DataSet GetGolbalBillReportforDigi(GlobalBillSC vGlobalBillSC)
        {
            DataSet tbResult = null;
            DbCommand resultCmd = null;
            StringBuilder sbWhereCond = new StringBuilder();
            StringBuilder sbPrecGlobaLBillRepCond = new StringBuilder();
            StringBuilder sbPostGlobaLBillRepCond = new StringBuilder();
            StringBuilder sbscrpt1 = new StringBuilder();
            StringBuilder sbMobInstcond = new StringBuilder();
            string sbscrpt = string.Empty;
            string StrSortby = string.Empty;
            string[] newTableArr = null;
            int IAmtFilter = 0;

            StringBuilder strBuilder = new StringBuilder();
            double DAmtFilter = 0;
            try
            {
                // The DataSet is created before the command so that LoadDataSet can fill this same
                // instance in place under the table name given below.
                tbResult = new DataSet();

                switch (vGlobalBillSC.cSortOrder)
                {
                    case "Bo Name":
                        StrSortby += " Order by cclientname,cclientboid";
                        break;
                    case "Bo Id":
                        StrSortby += " Order by cclientboid ";
                        break;
                    case "Br. Name+Bo Name":
                        StrSortby += " Order by cbranchname,cclientname,cclientboid";
                        break;
                    case "Br. Name+Bo Id":
                        StrSortby += " Order by cbranchname,cclientboid";
                        break;
                    case "Br. Name+Family Name+Bo Name":
                        StrSortby += " Order by cbranchname,cfamilyname,cclientname,cclientboid";
                        break;
                    case "Br. Name+Family Name+Bo Id":
                        StrSortby += " Order by cbranchname,cfamilyname,cclientboid";
                        break;
                    case "Pin+Bo Id":
                        StrSortby += " Order by CCLIENTPINCODE,cclientboid";
                        break;
                    case "Pin+Bo Name":
                        StrSortby += " Order by CCLIENTPINCODE,cclientname,cclientboid";
                        break;
                    case "Pin+Br. Name+Bo Id":
                        StrSortby += " Order by CCLIENTPINCODE,cbranchname,cclientboid";
                        break;
                    case "Pin+Br. Name+Bo Name":
                        StrSortby += " Order by CCLIENTPINCODE,cbranchname,cclientname,cclientboid";
                        break;
                    case "Pin+Br. Name+Family Name+Bo Id":
                        StrSortby += " Order by CCLIENTPINCODE,cbranchname,cfamilyname,cclientboid";
                        break;
                    case "Pin+Br. Name+Family Name+Bo Name":
                        StrSortby += " Order by CCLIENTPINCODE,cbranchname,cfamilyname,cclientname,cclientboid";
                        break;
                    default:
                        StrSortby += " Order By TBLCDSLCLMAST.cclientboid ";
                        break;

                }



                if (!string.IsNullOrWhiteSpace(vGlobalBillSC.CBRANCHCODE))
                {
                    sbWhereCond.Append(string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", vGlobalBillSC.CBRANCHCODE));
                }
                if (!string.IsNullOrWhiteSpace(vGlobalBillSC.CGROUPCODE))
                {
                    sbWhereCond.Append(string.Format(" And TBLCDSLCLMAST.CGROUPCODE = '{0}' ", vGlobalBillSC.CGROUPCODE));
                }
                if (!string.IsNullOrWhiteSpace(vGlobalBillSC.CFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vGlobalBillSC.CTOFAMILYCODE))
                {
                    sbWhereCond.Append(string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", vGlobalBillSC.CFROMFAMILYCODE));
                    sbWhereCond.Append(string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", vGlobalBillSC.CTOFAMILYCODE));
                }
                if (!string.IsNullOrWhiteSpace(vGlobalBillSC.CFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vGlobalBillSC.CTOCLIENTNAME) && vGlobalBillSC.ALPHA)
                {
                    sbWhereCond.Append(string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", vGlobalBillSC.CFROMCLIENTNAME));
                    sbWhereCond.Append(string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", vGlobalBillSC.CTOCLIENTNAME));
                }
                if (!string.IsNullOrWhiteSpace(vGlobalBillSC.CFROMCLIENTID) & !string.IsNullOrWhiteSpace(vGlobalBillSC.CTOCLIENTID) && vGlobalBillSC.CODE)
                {
                    sbWhereCond.Append(string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", vGlobalBillSC.CFROMCLIENTID));
                    sbWhereCond.Append(string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", vGlobalBillSC.CTOCLIENTID));
                }
                if (!string.IsNullOrWhiteSpace(vGlobalBillSC.UDSClients) && vGlobalBillSC.NONE)
                {
                    sbWhereCond.Append(string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", ToSqlInList(vGlobalBillSC.UDSClients)));
                }

                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    sbWhereCond.Append(string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", CurrUserObj.CFINANCIALYEAR, vGlobalBillSC.NFIRMNUMBER, CurrUserObj.LoginName));
                    sbWhereCond.Append(string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ",  vGlobalBillSC.NFIRMNUMBER,  CurrUserObj.LoginName));
                }
                if (!vGlobalBillSC.IncludeDigital)
                    sbscrpt1.Append(" And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus != 'Y' ");
                else {
                    if (vGlobalBillSC.IncludeDigital && vGlobalBillSC.REPORTOUTPUTTYPE == ReportOutputType.wordDigi)
                        sbscrpt1.Append(" And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'Y' ");
                }
                sbscrpt = " ";
                if (vGlobalBillSC.IsBounceDigiMail)
                {
                    if (vGlobalBillSC.dDigitalBounceMailFromDate.HasValue && vGlobalBillSC.dDigitalBounceMailToDate.HasValue)
                    {
                        sbWhereCond.Append(string.Format(@" AND exists (select 'x' from TBLCDSLDIGITALREPORTS where  (trunc(TBLCDSLDIGITALREPORTS.DEMAILSENDDATE)>=to_date('{0}','dd/mm/yyyy')  and trunc(TBLCDSLDIGITALREPORTS.DEMAILSENDDATE)<=to_date('{1}','dd/mm/yyyy')) and TBLCDSLDIGITALREPORTS.cfinancialyear='{2}' and TBLCDSLDIGITALREPORTS.nstatus<>2 and  TBLCDSLDIGITALREPORTS.CFILETYPE='CL-Bill' and TBLCDSLCLMAST.cclientboid=TBLCDSLDIGITALREPORTS.CCLIENTCODE  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLDIGITALREPORTS.nfirmnumber ) ", string.Format("{0:dd/MM/yyyy}", vGlobalBillSC.dDigitalBounceMailFromDate), string.Format("{0:dd/MM/yyyy}", vGlobalBillSC.dDigitalBounceMailToDate), vGlobalBillSC.FinancialYear));
                        sbscrpt = " ";
                    }
                }


                DAmtFilter = 0;
                if (vGlobalBillSC.NFilterAmt.HasValue) { DAmtFilter = Convert.ToDouble(vGlobalBillSC.NFilterAmt); }

                IAmtFilter = 0;
                string StrEasiEst = "N";
                double Amtfilter = 0;

                strBuilder = new StringBuilder();
                strBuilder.AppendFormat(@" select cclientboid from TBLCDSLCLMAST where TBLCDSLCLMAST.nfirmnumber = {0} ", vGlobalBillSC.NFIRMNUMBER);

                // The parameters added after this line describe the procedure's inputs. Keep their
                // names matched to the procedure when adding or renaming any of them.
                resultCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_billgennewSL.sp_billholdinglistsl");

                currentDatabase.AddInParameter(resultCmd, "infirmnumber", DbType.Int64, vGlobalBillSC.NFIRMNUMBER);
                // For a branch login with no branch chosen, the operator is sent instead of a
                // branch code. For example, login "ops1" is sent as "Usr:ops1". In every other
                // case a blank or null branch code goes out as a single space.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    if (!string.IsNullOrWhiteSpace(vGlobalBillSC.CBRANCHCODE))
                        currentDatabase.AddInParameter(resultCmd, "icBranchCode", DbType.String, vGlobalBillSC.CBRANCHCODE != null && vGlobalBillSC.CBRANCHCODE != "" ? vGlobalBillSC.CBRANCHCODE : " ");
                    else
                        currentDatabase.AddInParameter(resultCmd, "icBranchCode", DbType.String, "Usr:" + CurrUserObj.LoginName);
                }
                else
                    currentDatabase.AddInParameter(resultCmd, "icBranchCode", DbType.String, (vGlobalBillSC.CBRANCHCODE != null && vGlobalBillSC.CBRANCHCODE != "" ? vGlobalBillSC.CBRANCHCODE : " "));
                // A single space is the "no value" marker for every optional text parameter in
                // this call. An empty string or null is never sent for these.
                currentDatabase.AddInParameter(resultCmd, "icfamilyfrom", DbType.String, string.IsNullOrWhiteSpace(vGlobalBillSC.CFROMFAMILYCODE) ? " " : vGlobalBillSC.CFROMFAMILYCODE);
                currentDatabase.AddInParameter(resultCmd, "icfamilyto", DbType.String, string.IsNullOrWhiteSpace(vGlobalBillSC.CTOFAMILYCODE) ? " " : vGlobalBillSC.CTOFAMILYCODE);
                // The client id range is passed only when both ends are non-blank. If either end
                // is blank, both ends go out as a single space, so a half-open range is never
                // sent.
                if (!string.IsNullOrWhiteSpace(vGlobalBillSC.CFROMCLIENTID) & !string.IsNullOrWhiteSpace(vGlobalBillSC.CTOCLIENTID))
                {
                    currentDatabase.AddInParameter(resultCmd, "icclientfrom", DbType.String, vGlobalBillSC.CFROMCLIENTID.Trim() == "" ? " " : vGlobalBillSC.CFROMCLIENTID);
                    currentDatabase.AddInParameter(resultCmd, "icclientto", DbType.String, vGlobalBillSC.CTOCLIENTID.Trim() == "" ? " " : vGlobalBillSC.CTOCLIENTID);
                }
                else
                {
                    currentDatabase.AddInParameter(resultCmd, "icclientfrom", DbType.String, " ");
                    currentDatabase.AddInParameter(resultCmd, "icclientto", DbType.String, " ");
                }
                // Only null and "" are replaced by a space here. A whitespace-only list is passed
                // through unchanged.
                currentDatabase.AddInParameter(resultCmd, "icclientcodeuds", DbType.String, vGlobalBillSC.UDSClients != null && vGlobalBillSC.UDSClients != "" ? vGlobalBillSC.UDSClients : " ");

                // This uses the same both-ends test as the id range above, not the ALPHA or CODE
                // flags. A request with a complete id range is sent as "CODE", and anything else
                // is sent as "NAME".
                if (!string.IsNullOrWhiteSpace(vGlobalBillSC.CFROMCLIENTID) & !string.IsNullOrWhiteSpace(vGlobalBillSC.CTOCLIENTID))
                    currentDatabase.AddInParameter(resultCmd, "icclientid", DbType.String, "CODE");
                else
                    currentDatabase.AddInParameter(resultCmd, "icclientid", DbType.String, "NAME");


                // Dates go out as text with a two-digit day, a two-digit month and a four-digit
                // year, separated by slashes.
                currentDatabase.AddInParameter(resultCmd, "idbilldatefrom", DbType.String, vGlobalBillSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(resultCmd, "idbilldateto", DbType.String, vGlobalBillSC.DTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(resultCmd, "icfinanceyear", DbType.String, vGlobalBillSC.FinancialYear);
                // IAmtFilter is reused as a scratch 0/1 flag for each option. It is reset to 0
                // before every test so that a 1 from the previous option cannot carry over.
                StrEasiEst = "N";
                IAmtFilter = 0;
                if (vGlobalBillSC.AccountInfo) IAmtFilter = 1;
                currentDatabase.AddInParameter(resultCmd, "inprintfinance", DbType.Int16, IAmtFilter);

                IAmtFilter = 0;
                if (vGlobalBillSC.AllTranst) IAmtFilter = 1;
                currentDatabase.AddInParameter(resultCmd, "inprinttranst", DbType.Int16, IAmtFilter);

                IAmtFilter = 0;
                // Holding output is requested when either holding option is chosen, with or
                // without value.
                if (vGlobalBillSC.HoldingWithoutValue || vGlobalBillSC.HoldingWithValue) IAmtFilter = 1;
                currentDatabase.AddInParameter(resultCmd, "inprintholding", DbType.Int16, IAmtFilter);

                IAmtFilter = 0;
                if (vGlobalBillSC.PrintAllAC) IAmtFilter = 1;
                currentDatabase.AddInParameter(resultCmd, "inprintallac", DbType.Int16, IAmtFilter);

                IAmtFilter = 0;
                if (vGlobalBillSC.PrintZeroBill) IAmtFilter = 1;
                currentDatabase.AddInParameter(resultCmd, "inprintzerobill", DbType.Int16, IAmtFilter);

                IAmtFilter = 0;
                if (vGlobalBillSC.IsDebitBal) IAmtFilter = 1;
                currentDatabase.AddInParameter(resultCmd, "indebitbalance", DbType.Int16, IAmtFilter);

                IAmtFilter = 0;
                if (vGlobalBillSC.IsFinanceStatement) IAmtFilter = 1;
                currentDatabase.AddInParameter(resultCmd, "infinancialst", DbType.Int16, IAmtFilter);

                // Only a positive amount turns the amount filter on. For example, NFilterAmt 500
                // sends "Y" and 500.0. A null, zero or negative amount sends "N" and an Int16
                // zero.
                Amtfilter = 0;
                if (vGlobalBillSC.NFilterAmt.HasValue)
                {
                    Amtfilter = Convert.ToDouble(vGlobalBillSC.NFilterAmt);
                }
                if (Amtfilter > 0)
                {
                    currentDatabase.AddInParameter(resultCmd, "icamtfilter", DbType.String, "Y");
                    currentDatabase.AddInParameter(resultCmd, "inamtfilter", DbType.Double, Amtfilter);
                }
                else
                {
                    currentDatabase.AddInParameter(resultCmd, "icamtfilter", DbType.String, "N");
                    currentDatabase.AddInParameter(resultCmd, "inamtfilter", DbType.Int16, 0);
                }
                StrEasiEst = "N";

                // StrEasiEst is reused as a scratch text flag. Each use sets its own default
                // first: "N", "0" or " ".
                if (vGlobalBillSC.EasiestHolding) StrEasiEst = "Y";
                currentDatabase.AddInParameter(resultCmd, "iceshilding", DbType.String, StrEasiEst);
                StrEasiEst = "0";

                // This option is sent as the string "0" or "1", not as an integer like the other
                // flags.
                if (vGlobalBillSC.IsFinanceTranStatement) StrEasiEst = "1";
                currentDatabase.AddInParameter(resultCmd, "iconlyfinancialst", DbType.String, StrEasiEst);
                IAmtFilter = 0;

                // The value sent is 0 when digital clients are not included, 1 when they are, and
                // 3 for Word digital output. The wordDigi test runs second, so that output type
                // yields 3 even when IncludeDigital is false.
                if (vGlobalBillSC.IncludeDigital) IAmtFilter = 1;
                if (vGlobalBillSC.REPORTOUTPUTTYPE == ReportOutputType.wordDigi) IAmtFilter = 3;

                currentDatabase.AddInParameter(resultCmd, "inincludedigital", DbType.Int16, IAmtFilter);
                // One group code is sent as both the lower and the upper bound, which makes a
                // range that matches just that group.
                if (!string.IsNullOrWhiteSpace(vGlobalBillSC.CGROUPCODE))
                {
                    currentDatabase.AddInParameter(resultCmd, "icgroupfrom", DbType.String, vGlobalBillSC.CGROUPCODE);
                    currentDatabase.AddInParameter(resultCmd, "icgroupto", DbType.String, vGlobalBillSC.CGROUPCODE);
                }
                else
                {
                    currentDatabase.AddInParameter(resultCmd, "icgroupfrom", DbType.String, " ");
                    currentDatabase.AddInParameter(resultCmd, "icgroupto", DbType.String, " ");
                }
                // The sort order text is passed unchanged. The procedure receives the same label
                // the caller chose.
                currentDatabase.AddInParameter(resultCmd, "icsort", DbType.String, vGlobalBillSC.cSortOrder);
                StrEasiEst = "N";

                if (vGlobalBillSC.IsPermAddr) StrEasiEst = "Y";
                currentDatabase.AddInParameter(resultCmd, "icpermanent", DbType.String, StrEasiEst);
                IAmtFilter = 0;
                StrEasiEst = " ";

                // The bounce dates are formatted only when the bounce option is on and that date
                // is present. Otherwise each date is a single space. For example, with the option
                // on but no to-date, the from-date is formatted and the to-date is sent as " ".
                if (vGlobalBillSC.IsBounceDigiMail) IAmtFilter = 1;
                currentDatabase.AddInParameter(resultCmd, "inDigitalBounce", DbType.Int16, IAmtFilter);
                StrEasiEst = " ";
                if (vGlobalBillSC.IsBounceDigiMail)
                    if (vGlobalBillSC.dDigitalBounceMailFromDate.HasValue)
                        StrEasiEst = string.Format("{0:dd/MM/yyyy}", vGlobalBillSC.dDigitalBounceMailFromDate);
                currentDatabase.AddInParameter(resultCmd, "icDigitalBounceFrom", DbType.String, StrEasiEst);
                StrEasiEst = " ";
                if (vGlobalBillSC.IsBounceDigiMail)
                    if (vGlobalBillSC.dDigitalBounceMailToDate.HasValue)
                        StrEasiEst = string.Format("{0:dd/MM/yyyy}", vGlobalBillSC.dDigitalBounceMailToDate);
                currentDatabase.AddInParameter(resultCmd, "icDigitalBounceTo", DbType.String, StrEasiEst);

                IAmtFilter = 0;

                if (vGlobalBillSC.IsExcludeAmc) IAmtFilter = 1;
                currentDatabase.AddInParameter(resultCmd, "inexcludeAmc", DbType.Int16, IAmtFilter);
                // Adds the output ref cursor. LoadDataSet then maps the first returned result to
                // "TblClientList".
                DALDatabase.AddCursor(this.currentDatabase, resultCmd, "cur_out_1_table");

                string[] tableNames = { "TblClientList" };
                this.currentDatabase.LoadDataSet(resultCmd, tbResult, tableNames);

            }
            catch (Exception ex)
            {
                // Failures are passed to DALException.SendException. If that call returns, the
                // method returns whatever tbResult held at that point. The finally block disposes
                // the command on both paths.
                DALException.SendException(ex);
            }
            finally
            {
                if (resultCmd != null)
                    resultCmd.Dispose();
            }
            return tbResult;   

        }












        /// <summary>
        /// Saves a report layout through dpcdsl.pk_reportimagedata.sp_savelayout and returns the
        /// procedure's result text. If an exception is passed to SendException and that call
        /// returns, an empty string is returned.
        /// </summary>
        public string SaveLayoutDetails(string vReportCode, string vReportName, string vfile)
        {
            string retVal = string.Empty;
            DbCommand cmd = null;
            string whereCond = string.Empty;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_reportimagedata.sp_savelayout");
                // The result parameter is registered before execution and read back by GetResult
                // after ExecuteNonQuery. Reading it before execution would give no result.
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "inreportcode", DbType.String, vReportCode);
                currentDatabase.AddInParameter(cmd, "icreportname", DbType.String, vReportName);
                currentDatabase.AddInParameter(cmd, "icinstfile", DbType.String, vfile);
                currentDatabase.ExecuteNonQuery(cmd);
                retVal = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return retVal;
        }

        /// <summary>
        /// Returns every column of the TBLCDSLLAYOUT rows for one report id in a table named
        /// "LAYOUTSETTING". The id is an int, so only digits and a sign can enter the SQL text.
        /// Exceptions are not caught here: they reach the caller after the command is disposed.
        /// </summary>
        public DataTable GetLayoutDetails(int lnReportCode)
        {
            DataSet dsResult = null;
            DataTable tblResult = null;
            DbCommand resultCmd = null;
            dsResult = new DataSet();
            string sbsqlCondition = string.Empty;
            sbsqlCondition = "select * from TBLCDSLLAYOUT where nreportid=" + lnReportCode.ToString();
            resultCmd = currentDatabase.GetSqlStringCommand(sbsqlCondition.ToString());
            try
            {
                tblResult = DALDatabase.ExecuteDataTable(currentDatabase, resultCmd, "LAYOUTSETTING");
            }
            finally
            {
                resultCmd.Dispose();
            }
            return tblResult;

        }

        /// <summary>
        /// Builds numbered note lines from the first row of dt, going through the columns in table
        /// order. NFIRMNUMBER and NCODE are skipped. Returns null when dt has no rows. As a side
        /// effect it adds the column "noteDetails" to dt and stores the text in row 0. A
        /// DataColumnCollection rejects a second column with the same name, so call this once per
        /// table.
        /// </summary>
        public static string GetReportsNotes(System.Data.DataTable dt, string DueDate = "")
        {
            StringBuilder sbNotes = new StringBuilder();
            if (dt.Rows.Count == 0) return null;
            // The counter advances only when a note is written, so it numbers printed notes rather
            // than columns. Blank values leave no gap.
            int ncustNotes = 1;
            foreach (DataColumn col in dt.Columns)
            {
                if (col.ColumnName != "NFIRMNUMBER" && col.ColumnName != "NCODE")
                {
                    var result = Convert.ToString(dt.Rows[0][col.ColumnName]);
                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        string strTemp = string.Empty;
                        // A "*" value is replaced by standard text only in note slots 2 and 3.
                        // Example: values "Pay on time", "*", "*" give "1. Pay on time", "2. Write
                        // Your Bo Id and Bill No…" and "3. Please make the above payments before "
                        // followed by DueDate. A "*" in slot 1 or in slot 4 or later prints
                        // literally, such as "4. *".
                        if (result.Trim() == "*" && ncustNotes == 2)
                        {
                            strTemp = string.Format("{0}. Write Your Bo Id and Bill No on the reverse side of Cheque/DD/Pay Order ", ncustNotes++);

                        }
                        else if (result.Trim() == "*" && ncustNotes == 3)
                        {
                            // When DueDate is left at its default, the sentence is printed with
                            // nothing after "before".
                            strTemp = string.Format("{0}. Please make the above payments before {1}, please ignore the bill if you have already paid ", ncustNotes++, DueDate);
                        }
                        else
                        {
                            strTemp = string.Format("{0}. {1}", ncustNotes++, result);
                        }
                        sbNotes.AppendLine(strTemp);
                    }
                }
            }
            // Each note ends with a line break from AppendLine, and the stored text and the
            // returned text are the same string.
            DataColumn SortMonthCol = new DataColumn("noteDetails");
            dt.Columns.Add(SortMonthCol);
            dt.Rows[0]["noteDetails"] = sbNotes.ToString();
            return sbNotes.ToString();

        }


        /// <summary>
        /// Returns the firm's company row joined with its parameter row, including the report-top,
        /// run-date, branch-name, family-name, password and round-off settings. The firm number is
        /// an int placed in the SQL text. The first table is returned, which is empty if no company
        /// row matches. Exceptions reach the caller after the command is disposed.
        /// </summary>
        public DataTable MobCompanyDet(Int32 vfirmnumber)
        {
            DbCommand getResultCmd = null;
            DataTable tbResult = new DataTable();
            string sqlst = string.Format("select TBLCDSLCOMPANY.*,TBLCDSLPARAMETER.NReportTop,TBLCDSLPARAMETER.CPrintRunDate,NHTMLPASSWORD,CPRINTBRANCHNAME,CPRINTFAMILYNAME,CPrintRunDate,CROUNDOFFBILLAMOUNT from TBLCDSLCOMPANY,TBLCDSLPARAMETER where TBLCDSLCOMPANY.nfirmnumber={0} and TBLCDSLCOMPANY.nfirmnumber=TBLCDSLPARAMETER.nfirmnumber ", vfirmnumber);
            getResultCmd = currentDatabase.GetSqlStringCommand(sqlst.ToString());

            try
            {
                tbResult = currentDatabase.ExecuteDataSet(getResultCmd).Tables[0];
            }
            finally
            {
                getResultCmd.Dispose();
            }
            return tbResult;
        }
    }
}
