/*
 * Reads account-holder and billing data for report screens through the base class's
 * currentDatabase and CurrUserObj. GetBoGlobSingle returns one row per account with mailing and
 * permanent addresses, back-office statement flags and a Y/N power-of-attorney flag, limited by
 * firm and, for branch logins, by the branches the user may see. GetGlobMarketdate finds either
 * the closing market-rate date or a pair of holding dates for a period, always as dd/mm/yyyy
 * strings. GetGolbalBillReport reads the firm's parameter row and passes those settings, with the
 * request's filters, to MainReport, returning its DataSet or null when the call does not report
 * OK. Every method hands exceptions to DALException.SendException.
 */
using BLL.DALResource;
using Model;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Model.Reports;
using Model.Authentication;
using DAL.Resources;
using System.Data.Common;
namespace DAL.Reports
{
    /// <summary>
    /// Each instance is bound to the user passed to the constructor, and that user's IsBranchLogin,
    /// financial year and login name change the SQL and the bill call.
    /// </summary>
    public sealed class ReportGlobBillDAL : DALBase
    {
        ReportHoldingDAL mReportHoldDAL = null;
        ReportTranStDAL mReportTranStDAL = null;
        ReportFinancialStDAL mReportFinancialStDAL = null;
        static string _NewValue;
        static int _OldIndex;
        #region Public Method



        /// <summary>
        /// All state lives in DALBase, which keeps the current user; nothing else is set here.
        /// </summary>
        public ReportGlobBillDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {


        }



        /// <summary>
        /// A vFirmnumber of zero or less adds no firm filter, so accounts of every firm are listed;
        /// vUsername and vFinancialyear are used only when the user is a branch login. Rows come
        /// back ordered by cclientboid.
        /// </summary>
        public DataTable GetBoGlobSingle(int vFirmnumber, string vUsername, string vFinancialyear)
        {
            StringBuilder vBuilder = null;
            DataSet vds = null;
            DbCommand vDBCommand = null;
            try
            {
                vBuilder = new StringBuilder();
                vBuilder.AppendFormat(" select tblclmast.nFirmnumber,");
                vBuilder.AppendFormat(" tblcldetails.cClientBoId,  ");
                vBuilder.AppendFormat(" tblclmast.cClientName,  ");
                vBuilder.AppendFormat(" tblclmast.cBranchCode,  ");
                vBuilder.AppendFormat(" tblclmast.cFamilyCode,  ");
                vBuilder.AppendFormat(" tblclmast.cgroupcode,  ");
                // Accounts with no row in the POA subquery get N here through nvl over the outer
                // join.
                vBuilder.AppendFormat(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA , ");
                //additional code for no. of Holding
                vBuilder.AppendFormat(" ' ' as cNoHolding, ");
                vBuilder.AppendFormat(" tblcldetails.cClientAddress1,  ");
                vBuilder.AppendFormat(" tblcldetails.cClientAddress2, ");
                vBuilder.AppendFormat(" tblcldetails.cClientAddress3, ");
                vBuilder.AppendFormat(" tblcldetails.cClientCity,  ");
                vBuilder.AppendFormat(" tblcldetails.cClientState,  ");
                vBuilder.AppendFormat(" tblcldetails.cClientCountry,  ");
                vBuilder.AppendFormat(" tblcldetails.cClientPincode,  ");
                vBuilder.AppendFormat(" tblcldetails.cclienttelephoneno,  ");
                vBuilder.AppendFormat(" tblcldetails.cClientFaxno,  ");
                vBuilder.AppendFormat(" tblcldetails.cITPanNumber, ");
                vBuilder.AppendFormat(" tblcldetails.cEmailAddress,  ");
                vBuilder.AppendFormat(" tblcldetails.cPClientAddress1,  ");
                vBuilder.AppendFormat(" tblcldetails.cPClientAddress2, ");
                vBuilder.AppendFormat(" tblcldetails.cPClientAddress3,  ");
                vBuilder.AppendFormat(" tblcldetails.cPClientcity, ");
                vBuilder.AppendFormat(" tblcldetails.cPClientstate,  ");
                vBuilder.AppendFormat(" tblcldetails.cPClientCountry, ");
                vBuilder.AppendFormat(" tblcldetails.cPClientPincode,  ");
                vBuilder.AppendFormat(" tblcldetails.cPTelindicator, ");
                vBuilder.AppendFormat(" tblcldetails.cpclienttelephoneno, ");
                vBuilder.AppendFormat(" tblcldetails.cPClientFaxno, ");
                vBuilder.AppendFormat(" tblcldetails.cPEmailAddress, ");
                vBuilder.AppendFormat(" tblcldetails.nCustomerCategorycode, ");
                vBuilder.AppendFormat(" tblcldetails.nCustomerStatuscode, ");
                vBuilder.AppendFormat(" tblcldetails.nBoSubStatus, ");
                vBuilder.AppendFormat(" tblcldetails.cCustomereducationcode, ");
                // Back-office flags are inner-joined, so an account without a tblclbackoffdetails
                // row is left out of the list.
                vBuilder.AppendFormat(" tblclbackoffdetails.cEasiFacility, ");
                vBuilder.AppendFormat(" tblclbackoffdetails.cEasiestFacility, ");
                vBuilder.AppendFormat(" tblclbackoffdetails.cOmittransactionstatement, ");
                vBuilder.AppendFormat(" tblclbackoffdetails.cOmitBoHoldingStatement, ");
                vBuilder.AppendFormat(" tblclbackoffdetails.cOmitBill, ");
                vBuilder.AppendFormat(" tblclbackoffdetails.cOmitTranstmtWhileBillPrn, ");
                vBuilder.AppendFormat(" tblclbackoffdetails.cFreezaccount, ");
                vBuilder.AppendFormat(" tblclbackoffdetails.cDigitalStatus ");
                vBuilder.AppendFormat(" from tblclmast,tblcldetails,tblclbackoffdetails, ");
                // Outer-joins each account to its first-holder POA rows; decode gives Y where a
                // POA row matched and N where the join produced null, and max over the group
                // yields one flag per account, since Y sorts above N.
                vBuilder.AppendFormat(" (select tblclmast.nfirmnumber,tblclmast.cclientboid,max(decode(tblbopoaholder.cclientboid,null,'N','Y')) as cClientPOA ");
                vBuilder.AppendFormat(" from tblclmast,tblbopoaholder,tblcompany");
                vBuilder.AppendFormat(" where tblclmast.cclientboid=tblbopoaholder.cclientboid(+)");
                vBuilder.AppendFormat(" and tblclmast.nfirmnumber=tblbopoaholder.nfirmnumber(+)");
                // Applied inside the subquery so its grouping covers only the requested firm; the
                // outer query adds the same filter again further down.
                if (vFirmnumber > 0)
                {
                    vBuilder.AppendFormat(" and tblclmast.nfirmnumber={0} ", vFirmnumber);
                }
                // The (+) keeps the holder-number condition inside the outer join, so accounts
                // with no first-holder POA row still appear with N instead of being dropped.
                vBuilder.AppendFormat(" and tblbopoaholder.nholder(+)=1");
                // Inner join to tblcompany, so only firms present there get POA rows from the
                // subquery.
                vBuilder.AppendFormat(" and tblclmast.nfirmnumber=tblcompany.nfirmnumber");
                vBuilder.AppendFormat(" group by tblclmast.nfirmnumber,tblclmast.cclientboid) tbltemp ");
                vBuilder.AppendFormat(" where tblclmast.nfirmnumber=tblcldetails.nfirmnumber");
                vBuilder.AppendFormat(" and tblclmast.cclientboid=tblcldetails.cclientboid");
                vBuilder.AppendFormat(" and tblclmast.nfirmnumber=tblclbackoffdetails.nfirmnumber");
                vBuilder.AppendFormat(" and tblclmast.cclientboid=tblclbackoffdetails.cclientboid");
                vBuilder.AppendFormat(" and tblclmast.nfirmnumber= tbltemp.nfirmnumber(+) ");
                vBuilder.AppendFormat(" and tblclmast.cclientboid=tbltemp.cclientboid(+) ");
                // Rows whose BO id equals the DP internal reference number are excluded from the
                // list.
                vBuilder.AppendFormat(" and tblclmast.cclientboid != tblclmast.cdpinternalreferenceno ");
                if (vFirmnumber > 0)
                {
                    vBuilder.AppendFormat(" and tblclmast.nfirmnumber={0} ", vFirmnumber);
                }
                // Branch logins see only branch codes assigned to them in tblInternetUser for the
                // financial year, plus sub-branches flagged Callowdplogin Y. The firm number is
                // written into the text; the year and operator are bind variables, and the
                // operator appears under two names so each placeholder has its own parameter.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    vBuilder.AppendFormat(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear=:pFinYear and tblInternetUser.nfirmnumber={0} and tblInternetUser.cOperator=:pOperator1    ", vFirmnumber);
                    vBuilder.AppendFormat(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator=:pOperator2 and tbliesubbranch.Callowdplogin='Y'  ) ", vFirmnumber);
                }
                vBuilder.AppendFormat(" order by tblcldetails.cclientboid");
                vDBCommand = currentDatabase.GetSqlStringCommand(vBuilder.ToString());
                // Parameters are added under the same condition that put the placeholders into the
                // SQL, so the placeholder and parameter counts always match.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    currentDatabase.AddInParameter(vDBCommand, "pFinYear", DbType.String, vFinancialyear);
                    currentDatabase.AddInParameter(vDBCommand, "pOperator1", DbType.String, vUsername);
                    currentDatabase.AddInParameter(vDBCommand, "pOperator2", DbType.String, vUsername);
                }
                vds = currentDatabase.ExecuteDataSet(vDBCommand);

               

                
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // The command is disposed on both success and failure.
                if (vDBCommand != null)
                    vDBCommand.Dispose();
            }
            // Only the first result table is returned.
            return vds.Tables[0];
        }
        /// <summary>
        /// vFormnm chooses the query. For any form other than OutstandGlobPrint it returns one
        /// column, cclosingratedate: the latest market-rate date on or before vTodate, or vTodate
        /// itself when none exists. For OutstandGlobPrint it returns holdfromdate and holdtodate
        /// instead.
        /// </summary>
        public DataSet GetGlobMarketdate(int vFirmnumber, string vFromdate, string vTodate,string vFormnm)
        {
            DataSet vdset = null;
            string vQuery = string.Empty;
            DbCommand vDBCommand = null;
            try
            {
                if (vFormnm != WindowType.OutstandGlobPrint.ToString())
                {
                    vQuery = "select to_char(nvl(max(dmarketrateason),to_date(:pToDate1,'dd/mm/yyyy')),'dd/mm/yyyy') as cclosingratedate "
                    + " from tblmarkethistory where dmarketrateason<=to_date(:pToDate2, 'dd/mm/yyyy')";
                }
                else
                {
                    // holdfromdate is the last holding date strictly before vFromdate and
                    // holdtodate the last one on or before vTodate, each falling back to its input
                    // date. With holding dates 31/03 and 30/04 and a period 01/04 to 15/05, this
                    // gives 31/03 and 30/04. Both subqueries are single-row aggregates, so the
                    // cross join returns exactly one row.
                    vQuery = string.Format("select a.holdfromdate,b.holdtodate from ");
                    vQuery += "(Select to_char(nvl(Max(dholdingdate),to_date(:pFromDate1,'dd/mm/yyyy')),'dd/mm/yyyy')  as holdfromdate From tbldatesnew ";
                    vQuery += string.Format("Where nfirmnumber  = {0} ", vFirmnumber);
                    vQuery += "And tbldatesnew.dholdingdate < to_date(:pFromDate2,'dd/mm/yyyy')  ) a,";
                    vQuery += "(Select to_char(nvl(Max(dholdingdate),to_date(:pToDate1,'dd/mm/yyyy')),'dd/mm/yyyy')  as holdtodate From tbldatesnew ";
                    vQuery += string.Format("Where nfirmnumber = {0} ", vFirmnumber);
                    vQuery += "And tbldatesnew.dholdingdate <= to_date(:pToDate2,'dd/mm/yyyy')) b ";
                }
                vDBCommand = currentDatabase.GetSqlStringCommand(vQuery.ToString());
                // From-date parameters exist only in the holding-date query; both queries use
                // pToDate1 and pToDate2, so those are bound in every case.
                if (vFormnm == WindowType.OutstandGlobPrint.ToString())
                {
                    currentDatabase.AddInParameter(vDBCommand, "pFromDate1", DbType.String, vFromdate);
                    currentDatabase.AddInParameter(vDBCommand, "pFromDate2", DbType.String, vFromdate);
                }
                currentDatabase.AddInParameter(vDBCommand, "pToDate1", DbType.String, vTodate);
                currentDatabase.AddInParameter(vDBCommand, "pToDate2", DbType.String, vTodate);
                vdset = currentDatabase.ExecuteDataSet(vDBCommand);
            }
            catch (Exception vExp)
            {
                // On failure vdset stays null and null is returned.
                DALException.SendException(vExp);
            }
            finally
            {
                if (vDBCommand != null)
                    vDBCommand.Dispose();
            }
            return vdset;
        }
        /// <summary>
        /// vCPRINTTRNNOINBILL returns the firm's CPRINTTRNNOINBILL setting next to the report data;
        /// it is set to empty first so the out parameter has a value on every return path.
        /// </summary>
        public DataSet GetGolbalBillReport(Model.Reports.GlobalBillSC vGlobalBillSC,out string vCPRINTTRNNOINBILL)
        {

            DataSet vDBSet = null;
            DbCommand vDBCommand = null;
            string sError = string.Empty;
            string vMarketDate = string.Empty;
            string vHoldingfslno = string.Empty;
            string vOpenHolding = string.Empty;
            string vOpenFslno = string.Empty;
            string vHoldingTable = string.Empty;
            string vMarketTable = string.Empty;
            vCPRINTTRNNOINBILL = string.Empty;
            string vInputField = "";
            string vWhere = "";
            string vOpenField = "";
            string vOpenWhere = "";

            try
            {
                vDBSet = new DataSet();
               
                // Reads the firm's tblparameter row. Rows[0] is taken directly, so a firm with no
                // parameter row raises an exception here, which the catch turns into null.
                // cinvoiceprefix falls back to a fixed default through nvl.
                string vQuery = string.Format("select tblparameter.cgetlastclrate,tblparameter.CGETFACEVALUE,tblparameter.CPRINTTRNNOINBILL," +
                "tblparameter.nserviceaccode,tblparameter.ccombineinvoice,nvl(cinvoiceprefix,'CDSL') as cinvoiceprefix from tblparameter where nfirmnumber= {0} ", vGlobalBillSC.NFIRMNUMBER);
                 DataTable vdt = new DataTable();
                vDBCommand = currentDatabase.GetSqlStringCommand(vQuery.ToString());
                 vdt= currentDatabase.ExecuteDataSet(vDBCommand).Tables[0];
                string vgetlastclrate = vdt.Rows[0]["cgetlastclrate"].ToString();
                string vCGETFACEVALUE = vdt.Rows[0]["CGETFACEVALUE"].ToString();
                vCPRINTTRNNOINBILL = vdt.Rows[0]["CPRINTTRNNOINBILL"].ToString();
                string vCCOMBINEINVOICE = vdt.Rows[0]["ccombineinvoice"].ToString();
                string vInvoicePrefix=vdt.Rows[0]["cinvoiceprefix"].ToString().Trim();
                
                string vErrorMsg = "";
                // MainReport is given this DAL's Database object, so it runs against the same
                // database configuration.
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;
                // Passes the request's filters, the current user's branch-login flag, financial
                // year and login name, and the parameter values read above. vErrorMsg is passed by
                // ref and comes back holding the outcome of the call.
                DataSet ds = vMainReport.GetGolbalBillReport(vGlobalBillSC.NFIRMNUMBER, vGlobalBillSC.cSortOrder, vGlobalBillSC.CBRANCHCODE, vGlobalBillSC.CGROUPCODE, vGlobalBillSC.CFROMFAMILYCODE, vGlobalBillSC.CTOFAMILYCODE, vGlobalBillSC.CFROMCLIENTNAME, vGlobalBillSC.CTOCLIENTNAME, vGlobalBillSC.ALPHA, vGlobalBillSC.CFROMCLIENTID, vGlobalBillSC.CTOCLIENTID, vGlobalBillSC.CODE, vGlobalBillSC.UDSClients, vGlobalBillSC.NONE, CurrUserObj.IsBranchLogin, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, vGlobalBillSC.IncludeDigital, vGlobalBillSC.REPORTOUTPUTTYPE.ToString(), vGlobalBillSC.IsBounceDigiMail, vGlobalBillSC.dDigitalBounceMailFromDate, vGlobalBillSC.dDigitalBounceMailToDate, vGlobalBillSC.NFilterAmt, vGlobalBillSC.IsFilterAmt,vGlobalBillSC.Formnm, vGlobalBillSC.PrintAllAC, vGlobalBillSC.IsPermAddr, vGlobalBillSC.IsExcludeAmc, vGlobalBillSC.EasiestHolding, vGlobalBillSC.DLDSTARTDATE, vGlobalBillSC.DLDENDDATE, vGlobalBillSC.DFROMDATE, vGlobalBillSC.DTODATE, vGlobalBillSC.AllTranst, vGlobalBillSC.PrintZeroBill, vGlobalBillSC.IsABML, vGlobalBillSC.OnlyTrastCharged, vGlobalBillSC.HoldingWithValue, vGlobalBillSC.HoldingWithoutValue, vGlobalBillSC.p_bShowPledgeeHolding, vGlobalBillSC.DMARKETDATE, vGlobalBillSC.IsFinanceStatement, vGlobalBillSC.IsBillSummary, vGlobalBillSC.AccountInfo, vGlobalBillSC.IsDebitBal, vGlobalBillSC.IsFinanceTranStatement, vGlobalBillSC.dFromFinDate, vCGETFACEVALUE, vgetlastclrate, vGlobalBillSC.IsGst, vCCOMBINEINVOICE, vInvoicePrefix, vGlobalBillSC.ISNEWRATE, ref vErrorMsg, true);


                // Success means the trimmed message begins with OK; any other message returns null
                // without the data. A message shorter than two characters makes Substring throw,
                // so that case also reaches the catch and returns null.
                if (vErrorMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                //write xml for mobile
                if (vGlobalBillSC.IsMobileClientLevel)
                {
                    // For mobile client-level requests the DataSet is also written, schema
                    // included, to a file named MobHold under cfilepath before it is returned; if
                    // the write fails, the catch returns null.
                    string vpathkey = Path.Combine(vGlobalBillSC.cfilepath, @"MobHold");
                    ds.WriteXml(vpathkey, XmlWriteMode.WriteSchema);
                }
                return ds;

            

            }
            catch (Exception vExp)
            {
                // The exception is passed on to DALException.SendException, and the method returns
                // null instead of a partial DataSet.
                DALException.SendException(vExp);
                return null;
            }
        }
        

   
        #endregion
    }
}
