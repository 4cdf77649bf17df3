/*
 * Supplies the data behind a consolidated client bill. GetGolbalBillReportforDigi turns the bill
 * criteria into the full parameter list of one Oracle package procedure and loads the client list
 * that it returns through a ref cursor. SaveLayoutDetails and GetLayoutDetails store and read the
 * bill layout under report id 1. GetReportsNotes joins the note columns of a notes row into one
 * text block and writes that text back onto the row. MobCompanyDet reads the firm's company record
 * joined with its parameter settings, and the database methods all work through the
 * currentDatabase that DALBase provides.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using DevExpress.XtraReports.UI;
using Model.Reports;
using Model.Arguments;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;
using System.Drawing.Printing;
using DevExpress.XtraPrinting.Drawing;
using DAL;

namespace DAL.Reports
{
    public sealed partial class ReportGlobBillDAL : DALBase
    {        
        #region IReportGlobalBill Members

        /// <summary>
        /// Selects the clients to bill by passing every criterion in vGlobalBillSC to
        /// dpcdsl.pk_billgennewSL.sp_billholdinglistsl and loading its cursor into table
        /// TblClientList of the returned DataSet. Blank or absent criteria are sent as a single
        /// space or a zero flag rather than left out, so the procedure always receives the same set
        /// of parameters.
        /// </summary>
        public System.Data.DataSet GetGolbalBillReportforDigi(GlobalBillSC vGlobalBillSC)
        {
            DataSet vDs = null;
            DbCommand vCmd = null;
            String cCondition = string.Empty;
            String cConditionFormat = string.Empty;
            String cComCon = string.Empty;
            String cSortBy = string.Empty;
            string cQuery = string.Empty;
            string cQuery1 = string.Empty;
            double tnNAmount = 0;

            StringBuilder sbl = new StringBuilder();

            try
            {
                vDs = new System.Data.DataSet();
                switch (vGlobalBillSC.cSortOrder)
                {
                    case "Bo Name":
                        cSortBy += " Order by cclientname,cclientboid";
                        break;
                    case "Bo Id":
                        cSortBy += " Order by cclientboid ";
                        break;
                    case "Br. Name+Bo Name":
                        cSortBy += " Order by cbranchname,cclientname,cclientboid";
                        break;
                    case "Br. Name+Bo Id":
                        cSortBy += " Order by cbranchname,cclientboid";
                        break;
                    case "Br. Name+Family Name+Bo Name":
                        cSortBy += " Order by cbranchname,cfamilyname,cclientname,cclientboid";
                        break;
                    case "Br. Name+Family Name+Bo Id":
                        cSortBy += " Order by cbranchname,cfamilyname,cclientboid";
                        break;
                    case "Pin+Bo Id":
                        cSortBy += " Order by CCLIENTPINCODE,cclientboid";
                        break;
                    case "Pin+Bo Name":
                        cSortBy += " Order by CCLIENTPINCODE,cclientname,cclientboid";
                        break;
                    case "Pin+Br. Name+Bo Id":
                        cSortBy += " Order by CCLIENTPINCODE,cbranchname,cclientboid";
                        break;
                    case "Pin+Br. Name+Bo Name":
                        cSortBy += " Order by CCLIENTPINCODE,cbranchname,cclientname,cclientboid";
                        break;
                    case "Pin+Br. Name+Family Name+Bo Id":
                        cSortBy += " Order by CCLIENTPINCODE,cbranchname,cfamilyname,cclientboid";
                        break;
                    case "Pin+Br. Name+Family Name+Bo Name":
                        cSortBy += " Order by CCLIENTPINCODE,cbranchname,cfamilyname,cclientname,cclientboid";
                        break;
                    default:
                        cSortBy += " Order By tblclmast.cclientboid ";
                        break;
                }

                if (!string.IsNullOrWhiteSpace(vGlobalBillSC.CBRANCHCODE))
                {
                    cCondition += string.Format(" And Tblclmast.Cbranchcode = '{0}' ", vGlobalBillSC.CBRANCHCODE);
                }

                if (!string.IsNullOrWhiteSpace(vGlobalBillSC.CGROUPCODE))
                {
                    cCondition += string.Format(" And Tblclmast.CGROUPCODE = '{0}' ", vGlobalBillSC.CGROUPCODE);
                }

                if (!string.IsNullOrWhiteSpace(vGlobalBillSC.CFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vGlobalBillSC.CTOFAMILYCODE))
                {
                        cCondition += string.Format(" And (Tblclmast.Cfamilycode >= '{0}' ", vGlobalBillSC.CFROMFAMILYCODE);
                        cCondition += string.Format(" And Tblclmast.Cfamilycode <= '{0}' )", vGlobalBillSC.CTOFAMILYCODE);
                    
                }

                if (!string.IsNullOrWhiteSpace(vGlobalBillSC.CFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vGlobalBillSC.CTOCLIENTNAME) && vGlobalBillSC.ALPHA)
                {
                        cCondition += string.Format(" And (trim(Tblclmast.cClientname) >= '{0}' ", vGlobalBillSC.CFROMCLIENTNAME);
                        cCondition += string.Format(" And trim(Tblclmast.cClientname) <= '{0}' )", vGlobalBillSC.CTOCLIENTNAME);
                }

                if (!string.IsNullOrWhiteSpace(vGlobalBillSC.CFROMCLIENTID) & !string.IsNullOrWhiteSpace(vGlobalBillSC.CTOCLIENTID) && vGlobalBillSC.CODE)
                {                    
                        cCondition += string.Format(" And (Tblclmast.Cclientboid >= '{0}' ", vGlobalBillSC.CFROMCLIENTID);
                        cCondition += string.Format(" And Tblclmast.Cclientboid <= '{0}' )", vGlobalBillSC.CTOCLIENTID);                    
                }

                if (!string.IsNullOrWhiteSpace(vGlobalBillSC.UDSClients) && vGlobalBillSC.NONE)
                {
                    cCondition += string.Format(" And  Tblclmast.Cclientboid in {0} ", ToSqlInList(vGlobalBillSC.UDSClients));
                }
//branch login
                if (CurrUserObj.IsBranchLogin == "Y")
                {                       
                        cCondition += String.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ",CurrUserObj.CFINANCIALYEAR, vGlobalBillSC.NFIRMNUMBER, CurrUserObj.LoginName);
                        cCondition += String.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y' ) ", vGlobalBillSC.NFIRMNUMBER, CurrUserObj.LoginName);
                }

                if (!vGlobalBillSC.IncludeDigital)
                    cComCon += " And  tblclbackoffdetails.cDigitalStatus != 'Y' ";
                else
                    {
                        if (vGlobalBillSC.IncludeDigital && vGlobalBillSC.REPORTOUTPUTTYPE == ReportOutputType.Email)
                         cComCon += " And  tblclbackoffdetails.cDigitalStatus = 'Y' ";
                    }

                cConditionFormat = " ";

                if (vGlobalBillSC.IsBounceDigiMail)
                {
                    if (vGlobalBillSC.dDigitalBounceMailFromDate.HasValue && vGlobalBillSC.dDigitalBounceMailToDate.HasValue)
                    {
                        cCondition += String.Format(" AND exists (select 'x' from tbldigitalreports where  (trunc(tbldigitalreports.DEMAILSENDDATE)>=to_date('{0}','dd/mm/yyyy')  and trunc(tbldigitalreports.DEMAILSENDDATE)<=to_date('{1}','dd/mm/yyyy')) and tbldigitalreports.cfinancialyear='{2}' and tbldigitalreports.nstatus<>2 and  tbldigitalreports.CFILETYPE='CL-Bill' and tblclmast.cclientboid=tbldigitalreports.CCLIENTCODE  and tblclmast.nfirmnumber=tbldigitalreports.nfirmnumber ) ", String.Format("{0:dd/MM/yyyy}", vGlobalBillSC.dDigitalBounceMailFromDate), String.Format("{0:dd/MM/yyyy}", vGlobalBillSC.dDigitalBounceMailToDate), vGlobalBillSC.FinancialYear); 
                        cConditionFormat = " ";
                    }
                }



                
                tnNAmount = 0;
                if (vGlobalBillSC.NFilterAmt.HasValue)
                {
                    tnNAmount = Convert.ToDouble(vGlobalBillSC.NFilterAmt);
                }

                // Scratch holders reused from one parameter to the next: nnnFlagVal for Int16
                // flags, nnnBinaryValue for text flags and dates, and Fillval for the amount
                // filter.
                int nnnFlagVal = 0;
                string nnnBinaryValue = "N";
                double Fillval = 0;


                sbl = new StringBuilder();
                sbl.AppendFormat(" select cclientboid from tblclmast where tblclmast.nfirmnumber = {0} ", vGlobalBillSC.NFIRMNUMBER);

                #region

                // The selection itself happens in this package procedure. From here on each
                // criterion becomes one of its parameters, and the method's result is only what
                // the procedure's cursor returns.
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_billgennewSL.sp_billholdinglistsl");

                currentDatabase.AddInParameter(vCmd, "infirmnumber", DbType.Int64, vGlobalBillSC.NFIRMNUMBER);


                // For a branch login with no branch chosen, the branch parameter carries "Usr:"
                // plus the login name instead of a code, so a login ABC sends "Usr:ABC". In every
                // other case a blank branch code goes as a single space.
                if (CurrUserObj.IsBranchLogin =="Y")
                { 
                    if (!string.IsNullOrWhiteSpace(vGlobalBillSC.CBRANCHCODE)) 
                        currentDatabase.AddInParameter(vCmd, "icBranchCode", DbType.String, vGlobalBillSC.CBRANCHCODE == null || vGlobalBillSC.CBRANCHCODE == "" ? " " : vGlobalBillSC.CBRANCHCODE);
                    else
                        currentDatabase.AddInParameter(vCmd, "icBranchCode", DbType.String, "Usr:"+CurrUserObj.LoginName);
                }
                else currentDatabase.AddInParameter(vCmd, "icBranchCode", DbType.String, vGlobalBillSC.CBRANCHCODE == null || vGlobalBillSC.CBRANCHCODE == "" ? " " : vGlobalBillSC.CBRANCHCODE);

                // The two family bounds are sent independently, and either end that is blank
                // becomes a single space.
                currentDatabase.AddInParameter(vCmd, "icfamilyfrom", DbType.String, (string.IsNullOrWhiteSpace(vGlobalBillSC.CFROMFAMILYCODE) ? " " : vGlobalBillSC.CFROMFAMILYCODE));
                currentDatabase.AddInParameter(vCmd, "icfamilyto", DbType.String, (string.IsNullOrWhiteSpace(vGlobalBillSC.CTOFAMILYCODE) ? " " : vGlobalBillSC.CTOFAMILYCODE));
                // The client id range is sent only when both ends are filled; with one end
                // missing, both bounds become a single space. The same test below picks CODE or
                // NAME for icclientid, so the two parameters always agree.
                if (!string.IsNullOrWhiteSpace(vGlobalBillSC.CFROMCLIENTID) & !string.IsNullOrWhiteSpace(vGlobalBillSC.CTOCLIENTID))
                {
                    currentDatabase.AddInParameter(vCmd, "icclientfrom", DbType.String, (vGlobalBillSC.CFROMCLIENTID.Trim() == "" ? " " : vGlobalBillSC.CFROMCLIENTID));
                    currentDatabase.AddInParameter(vCmd, "icclientto", DbType.String, (vGlobalBillSC.CTOCLIENTID.Trim() == "" ? " " : vGlobalBillSC.CTOCLIENTID));
                }
                else
                {
                    currentDatabase.AddInParameter(vCmd, "icclientfrom", DbType.String, " ");
                    currentDatabase.AddInParameter(vCmd, "icclientto", DbType.String, " ");
                }
                // UDSClients is passed through as given, with null or empty becoming a single
                // space.
                currentDatabase.AddInParameter(vCmd, "icclientcodeuds", DbType.String, vGlobalBillSC.UDSClients == null || vGlobalBillSC.UDSClients == "" ? " " : vGlobalBillSC.UDSClients);
                if(!string.IsNullOrWhiteSpace(vGlobalBillSC.CFROMCLIENTID) & !string.IsNullOrWhiteSpace(vGlobalBillSC.CTOCLIENTID))
                    currentDatabase.AddInParameter(vCmd, "icclientid", DbType.String, "CODE");
                else
                    currentDatabase.AddInParameter(vCmd, "icclientid", DbType.String, "NAME");
                // Bill dates travel as text rather than as date parameters. For example, 5 March
                // 2024 becomes 05/03/2024 under a culture whose date separator is '/'.
                currentDatabase.AddInParameter(vCmd, "idbilldatefrom", DbType.String, vGlobalBillSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vCmd, "idbilldateto", DbType.String, vGlobalBillSC.DTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vCmd, "icfinanceyear", DbType.String, vGlobalBillSC.FinancialYear);

                // Each boolean option becomes an Int16 flag of 1 or 0. nnnFlagVal is reset to 0
                // before every option so that one option's value never carries into the next.
                nnnFlagVal = 0;
                if (vGlobalBillSC.AccountInfo)
                    nnnFlagVal = 1;
                currentDatabase.AddInParameter(vCmd, "inprintfinance", DbType.Int16, nnnFlagVal);

                nnnFlagVal = 0;
                if (vGlobalBillSC.AllTranst)
                    nnnFlagVal = 1;
                currentDatabase.AddInParameter(vCmd, "inprinttranst", DbType.Int16, nnnFlagVal);

                nnnFlagVal = 0;
                // Holding is printed when either holding style is chosen, and this flag alone does
                // not tell the procedure which style it was.
                if (vGlobalBillSC.HoldingWithoutValue || vGlobalBillSC.HoldingWithValue)
                    nnnFlagVal = 1;
                currentDatabase.AddInParameter(vCmd, "inprintholding", DbType.Int16, nnnFlagVal);

                nnnFlagVal = 0;
                if (vGlobalBillSC.PrintAllAC)
                    nnnFlagVal = 1;
                currentDatabase.AddInParameter(vCmd, "inprintallac", DbType.Int16, nnnFlagVal);

                nnnFlagVal = 0;
                if (vGlobalBillSC.PrintZeroBill)
                    nnnFlagVal = 1;
                currentDatabase.AddInParameter(vCmd, "inprintzerobill", DbType.Int16, nnnFlagVal);

                nnnFlagVal = 0;
                if (vGlobalBillSC.IsDebitBal)
                    nnnFlagVal = 1;
                currentDatabase.AddInParameter(vCmd, "indebitbalance", DbType.Int16, nnnFlagVal);

                nnnFlagVal = 0;
                if (vGlobalBillSC.IsFinanceStatement)
                    nnnFlagVal = 1;
                currentDatabase.AddInParameter(vCmd, "infinancialst", DbType.Int16, nnnFlagVal);

//--filter
                Fillval=0;
                // The amount filter is switched on only for a positive amount. An amount of 500
                // sends Y with 500, while null, 0 or a negative amount sends N with 0.
                if (vGlobalBillSC.NFilterAmt.HasValue)
                {
                    Fillval = Convert.ToDouble(vGlobalBillSC.NFilterAmt);
                }

                if (Fillval > 0)
                {
                    currentDatabase.AddInParameter(vCmd, "icamtfilter", DbType.String, "Y");
                    currentDatabase.AddInParameter(vCmd, "inamtfilter", DbType.Double, Fillval);
                }
                else
                {
                    currentDatabase.AddInParameter(vCmd, "icamtfilter", DbType.String, "N");
                    currentDatabase.AddInParameter(vCmd, "inamtfilter", DbType.Int16, 0); 
                }

                // Unlike the Int16 flags, these two options travel as text: the first as Y or N,
                // the second as 0 or 1.
                nnnBinaryValue = "N";
                if (vGlobalBillSC.EasiestHolding)
                    nnnBinaryValue = "Y";
                currentDatabase.AddInParameter(vCmd, "iceshilding", DbType.String, nnnBinaryValue);

                nnnBinaryValue = "0";
                if (vGlobalBillSC.IsFinanceTranStatement)
                    nnnBinaryValue = "1";
                currentDatabase.AddInParameter(vCmd, "iconlyfinancialst", DbType.String, nnnBinaryValue);

                // inincludedigital is 0 by default and 1 when digital clients are included. It
                // becomes 3 whenever the output is Email, which overrides the include setting, so
                // IncludeDigital false with Email output still sends 3.
                nnnFlagVal = 0;
                if (vGlobalBillSC.IncludeDigital)
                    nnnFlagVal = 1;
                if (vGlobalBillSC.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.Email)
                    nnnFlagVal = 3;                

                currentDatabase.AddInParameter(vCmd, "inincludedigital", DbType.Int16, nnnFlagVal);
                // A chosen group code is sent as both ends of the group range, so the range covers
                // exactly that group. With no group chosen, both ends are a single space.
                if (!string.IsNullOrWhiteSpace(vGlobalBillSC.CGROUPCODE))
                {
                    currentDatabase.AddInParameter(vCmd, "icgroupfrom", DbType.String, vGlobalBillSC.CGROUPCODE);
                    currentDatabase.AddInParameter(vCmd, "icgroupto", DbType.String, vGlobalBillSC.CGROUPCODE);
                }
                else
                { 
                    currentDatabase.AddInParameter(vCmd, "icgroupfrom", DbType.String, " ");
                    currentDatabase.AddInParameter(vCmd, "icgroupto", DbType.String, " "); 
                }
                // The sort choice is passed as its display label itself, for example "Br. Name+Bo
                // Id".
                currentDatabase.AddInParameter(vCmd, "icsort", DbType.String, vGlobalBillSC.cSortOrder);
                nnnBinaryValue = "N";
                if (vGlobalBillSC.IsPermAddr)
                    nnnBinaryValue = "Y";
                currentDatabase.AddInParameter(vCmd, "icpermanent", DbType.String, nnnBinaryValue);


                // With bounce resend off, the flag is 0 and both bounce dates are a single space.
                // With it on, the flag is 1 and each date that is present is sent as dd/MM/yyyy
                // text.
                nnnFlagVal = 0;
                nnnBinaryValue = " ";
                if (vGlobalBillSC.IsBounceDigiMail)
                    nnnFlagVal = 1;
                currentDatabase.AddInParameter(vCmd, "inDigitalBounce", DbType.Int16, nnnFlagVal);
                nnnBinaryValue = " ";
                if (vGlobalBillSC.IsBounceDigiMail)
                {
                    if (vGlobalBillSC.dDigitalBounceMailFromDate.HasValue)
                        nnnBinaryValue = String.Format("{0:dd/MM/yyyy}", vGlobalBillSC.dDigitalBounceMailFromDate);
                }
                currentDatabase.AddInParameter(vCmd, "icDigitalBounceFrom", DbType.String, nnnBinaryValue);

                nnnBinaryValue = " ";
                if (vGlobalBillSC.IsBounceDigiMail)
                {
                    if (vGlobalBillSC.dDigitalBounceMailToDate.HasValue)
                        nnnBinaryValue = String.Format("{0:dd/MM/yyyy}", vGlobalBillSC.dDigitalBounceMailToDate);
                }
                currentDatabase.AddInParameter(vCmd, "icDigitalBounceTo", DbType.String, nnnBinaryValue);

                nnnFlagVal = 0;
                if (vGlobalBillSC.IsExcludeAmc)
                    nnnFlagVal = 1;
                currentDatabase.AddInParameter(vCmd, "inexcludeAmc", DbType.Int16, nnnFlagVal);

                // The output cursor is registered after all inputs, and LoadDataSet fills the
                // first result into a table named TblClientList.
                DALDatabase.AddCursor(currentDatabase, vCmd, "cur_out_1_table");
                string[] tables = { "TblClientList" };
                currentDatabase.LoadDataSet(vCmd, vDs, tables); 
                #endregion

            }
            catch (Exception ex)
            {
                // Errors are handed to DALException.SendException, and the finally block disposes
                // the command whether or not the load succeeded. If control comes back here, the
                // DataSet created at the start is what gets returned.
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmd != null) vCmd.Dispose();
            }

            return vDs;
        }
       
        /// <summary>
        /// Stores a layout file for the global bill through
        /// dpcdsl.pk_reportimagedata.sp_savelayout, always under report code 1 and the name GLOBAL
        /// BILL, and returns the procedure's result text.
        /// </summary>
        public string SaveLayoutDetails(string vReportCode, string vReportName, string vfile)
        {
            string returnValue = string.Empty;
            String cReportCode = "1";
            String cReportName = "GLOBAL BILL";

            System.Data.Common.DbCommand vCmd = null;
            string cQuery = string.Empty;
            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_reportimagedata.sp_savelayout");
                // SetResult prepares the result parameter before execution, and GetResult reads it
                // only after ExecuteNonQuery, because the value exists only once the procedure has
                // run.
                DALDatabase.SetResult(currentDatabase, vCmd);

                currentDatabase.AddInParameter(vCmd, "inreportcode", DbType.String, cReportCode);
                currentDatabase.AddInParameter(vCmd, "icreportname", DbType.String, cReportName);
                currentDatabase.AddInParameter(vCmd, "icinstfile", DbType.String, vfile);

                currentDatabase.ExecuteNonQuery(vCmd);
                returnValue = DALDatabase.GetResult(currentDatabase, vCmd);

            }
            catch (Exception ex)
            {
                // If an error occurs before GetResult runs, returnValue is still the empty string,
                // and that is what returns if SendException hands control back.
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmd != null) vCmd.Dispose();
            }
            return returnValue;
        }
        /// <summary>
        /// Reads every TBLLAYOUT row with report id 1, the same code that SaveLayoutDetails sends,
        /// into a table named LAYOUTSETTING. This method has no catch block, so database errors
        /// reach the caller directly instead of going through DALException.
        /// </summary>
        public System.Data.DataTable GetLayoutDetails(int vFirmNumber)
        {
            System.Data.DataSet vDs = null;
            System.Data.DataTable returnValue = null;
            System.Data.Common.DbCommand vCmd = null;

            vDs = new System.Data.DataSet();
           
            string strSQL = string.Empty;
                        
            
            strSQL = "select * from TBLLAYOUT where nreportid=1" ;

            vCmd = currentDatabase.GetSqlStringCommand(strSQL.ToString());
            returnValue = DALDatabase.ExecuteDataTable(currentDatabase, vCmd, "LAYOUTSETTING");
           
            return returnValue;

        }


        #endregion

      


       
        /// <summary>
        /// Turns the first row of a notes table into one text block. Every column except
        /// NFIRMNUMBER and NCODE whose value is not blank is written in column order, numbered, on
        /// its own line. For example, columns NCODE, NOTE1 "Pay by cheque" and NOTE2 "" give
        /// "1. Pay by cheque" followed by a line break.
        /// </summary>
        public static string GetReportsNotes(DataTable dt, string DueDate = "")
        {
            StringBuilder sbNote = new StringBuilder();



            // An empty table returns null and is left unchanged. Only row 0 is ever read, so later
            // rows never add notes.
            if (dt.Rows.Count == 0)
                return null;
            int inrValue = 1;

            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.ColumnName != "NFIRMNUMBER" && dc.ColumnName != "NCODE")
                {                   

                    // Convert.ToString turns DBNull into an empty string, so null database values
                    // are dropped by the blank test that follows.
                    string NoteDe = Convert.ToString(dt.Rows[0][dc.ColumnName]);

                    if (!string.IsNullOrWhiteSpace(NoteDe))
                    {
                        string De = string.Empty;

                        if (NoteDe.Trim() == "*" && inrValue == 2)
                        {
                            De = string.Format("{0}. Write Your Bo Id and Bill No on the reverse side of Cheque/DD/Pay Order ", inrValue++);
                        }
                        else if (NoteDe.Trim() == "*" && inrValue == 3)
                        {
                            De = string.Format("{0}. Please make the above payments before {1}, please ignore the bill if you have already paid ", inrValue++, DueDate);
                        }
                        else
                        {
                            De = string.Format("{0}. {1}", inrValue++, NoteDe);
                        }


                        sbNote.AppendLine(De);
                    }
                }

            }
            // The joined text is also stored on row 0 in a new noteDetails column. The table must
            // not already have that column, because DataColumnCollection.Add throws on a duplicate
            // name, so the method can run only once per table.
            DataColumn newColumn = new DataColumn("noteDetails");
            dt.Columns.Add(newColumn);

            dt.Rows[0]["noteDetails"] = sbNote;

            return sbNote.ToString();
        }

        /// <summary>
        /// Reads the firm's tblcompany row joined on nfirmnumber with its tblparameter row, adding
        /// the listed parameter settings, and returns the first table of the result. A firm number
        /// with no company row, or with no matching parameter row, yields an empty table; errors
        /// are not caught here.
        /// </summary>
        public DataTable MobCompanyDet( int vfirmnumber)
        {
            DbCommand vCmd = null;
            DataTable vDataTable = new DataTable();
            string cQry = String.Format("select tblcompany.*,tblparameter.NReportTop,tblparameter.CPrintRunDate,NHTMLPASSWORD,CPRINTBRANCHNAME,CPRINTFAMILYNAME,CPrintRunDate,CROUNDOFFBILLAMOUNT from tblcompany,tblparameter where tblcompany.nfirmnumber={0} and tblcompany.nfirmnumber=tblparameter.nfirmnumber ", vfirmnumber);
            vCmd = currentDatabase.GetSqlStringCommand(cQry.ToString());
            vDataTable = (currentDatabase.ExecuteDataSet(vCmd)).Tables[0];
           
            return vDataTable;
        }
        
       
        
    }
}
