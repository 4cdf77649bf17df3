/*
 * Builds and runs Oracle queries for the global bill reports through the inherited currentDatabase
 * and the current user's login settings. GetBoGlobSingle returns client master, detail and
 * back-office columns for each account, together with a derived Y/N flag. GetGlobMarketdate picks
 * the date or dates shown in a report heading, depending on which form asked. GetGolbalBillReport
 * first reads the firm's parameter row, then passes those values and the search criteria to
 * MainReport, which produces the report data set. For branch logins the queries are limited to the
 * operator's branches, and each method disposes its command in finally and hands exceptions to
 * DALException.SendException.
 */
#region

using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using TelraVio;

#endregion

namespace DAL.Reports
{
    /// <summary>
    /// Class         : ReportGlobBillDAL
    /// Project Name  : BelmeRa
    /// Description   : This class handles the acccess of data from the underlying data sources(Oracle) for
    ///                 the global bill reports
    /// </summary>
    public sealed partial class ReportGlobBillDAL : DALBase
    {
        private static string _NewValue;
        private static int _OldIndex;


        // Declaration section
        private ReportHoldingDAL mReportHoldDAL = null;
        private ReportTranStDAL mReportTranStDAL = null;
        private ReportFinancialStDAL mReportFinancialStDAL = null;


        /// <summary>
        /// Constructor for ReportGlobBillDAL class
        /// </summary>
        public ReportGlobBillDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Returns one row per client account, ordered by client id. A vFirmnumber of 0 or less
        /// drops the firm filter entirely. vUsername and vFinancialyear are used only when the
        /// current user is a branch login.
        /// </summary>
        public DataTable GetBoGlobSingle(int vFirmnumber, string vUsername, string vFinancialyear)
        {
            StringBuilder mStrBldrSqlStmt = null;
            DataSet mDataSet = null;
            DbCommand mCmd = null;

            try
            {
                mStrBldrSqlStmt = new StringBuilder();

                mStrBldrSqlStmt.AppendFormat(" select TBLCDSLCLMAST.nFirmnumber,");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cClientBoId,  ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLMAST.cClientName,  ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLMAST.cBranchCode,  ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLMAST.cFamilyCode,  ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLMAST.cgroupcode,  ");
                // When the outer-joined tbltemp has no row for the client, nvl turns the missing
                // flag into 'N'.
                mStrBldrSqlStmt.AppendFormat(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA , ");
                // These are blank placeholder columns with fixed names. The result carries these
                // names even though no table supplies their values.
                mStrBldrSqlStmt.AppendFormat(" ' ' as cNoHolding, ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cClientAddress1,  ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cClientAddress2, ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cClientAddress3, ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cClientCity,  ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cClientState,  ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cClientCountry,  ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cClientPincode,  ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cclienttelephoneno,  ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cClientFaxno,  ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cITPanNumber, ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cEmailAddress,  ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cPClientAddress1,  ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cPClientAddress2, ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cPClientAddress3,  ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cPClientcity, ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cPClientstate,  ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cPClientCountry, ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cPClientPincode,  ");
                mStrBldrSqlStmt.AppendFormat(" ' ' as cPTelindicator, ");
                mStrBldrSqlStmt.AppendFormat(" ' ' as cpclienttelephoneno, ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cPClientFaxno, ");
                mStrBldrSqlStmt.AppendFormat(" ' ' as cPEmailAddress, ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cCustomerCategorycode, ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.nCustomerStatuscode, ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.CCUSTOMERSUBSTATUSCODE, ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLDETAILS.cCustomereducationcode, ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cEasiFacility, ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cEasiestFacility, ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cOmittransactionstatement, ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cOmitBoHoldingStatement, ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cOmitBill, ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cOmitTranstmtWhileBillPrn, ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cFreezaccount, ");
                mStrBldrSqlStmt.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cDigitalStatus ");
                mStrBldrSqlStmt.AppendFormat(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS, ");
                // The subquery yields one row per firm and client. decode maps a matched holder
                // row to 'Y' and an unmatched outer-join row to 'N'. max then picks 'Y' whenever
                // any holder row matched, because 'Y' sorts after 'N'.
                mStrBldrSqlStmt.AppendFormat(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,max(decode(TBLCDSLBOPOAHOLDER.cclientboid,null,'N','Y')) as cClientPOA ");
                mStrBldrSqlStmt.AppendFormat(" from TBLCDSLCLMAST,TBLCDSLBOPOAHOLDER,TBLCDSLCOMPANY");
                mStrBldrSqlStmt.AppendFormat(" where TBLCDSLCLMAST.cclientboid=TBLCDSLBOPOAHOLDER.cclientboid(+)");
                mStrBldrSqlStmt.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOPOAHOLDER.nfirmnumber(+)");
                // The firm number is an int formatted straight into the SQL text. Only positive
                // values add the filter.
                if (vFirmnumber > 0) { mStrBldrSqlStmt.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber); }
                // The (+) keeps this holder filter inside the outer join. Clients with no holder
                // of type '1' or 'FRH' therefore still appear, flagged 'N', rather than being
                // dropped.
                mStrBldrSqlStmt.AppendFormat(" and TBLCDSLBOPOAHOLDER.cholder(+) in ('1','FRH') ");
                mStrBldrSqlStmt.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");
                mStrBldrSqlStmt.AppendFormat(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid) tbltemp ");
                mStrBldrSqlStmt.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber");
                mStrBldrSqlStmt.AppendFormat(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid");
                mStrBldrSqlStmt.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber");
                mStrBldrSqlStmt.AppendFormat(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid");
                mStrBldrSqlStmt.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber= tbltemp.nfirmnumber(+) ");
                mStrBldrSqlStmt.AppendFormat(" and TBLCDSLCLMAST.cclientboid=tbltemp.cclientboid(+) ");
                // Accounts whose client id equals their own cdpinternalreferenceno are left out of
                // the result.
                mStrBldrSqlStmt.AppendFormat(" and TBLCDSLCLMAST.cclientboid != TBLCDSLCLMAST.cdpinternalreferenceno ");
                if (vFirmnumber > 0) { mStrBldrSqlStmt.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber); }
                // IsBranchLogin is compared with the string "Y". Any other value, including null,
                // skips the branch restriction.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    // The allowed branches are the union of two sets: the operator's branches for
                    // the financial year, and sub-branches where Callowdplogin is 'Y'. The same
                    // user name appears under two placeholder names, so each placeholder gets its
                    // own binding.
                    mStrBldrSqlStmt.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear=:vFinancialyear and tblCdslInetuser.nfirmnumber={0} and tblCdslInetuser.cOperator=:vUsername1    ", vFirmnumber);
                    mStrBldrSqlStmt.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator=:vUsername2 and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber);
                }
                // The ordering is appended after the optional branch clause so that it ends the
                // statement in both cases.
                mStrBldrSqlStmt.AppendFormat(" order by TBLCDSLCLDETAILS.cclientboid");



                mCmd = currentDatabase.GetSqlStringCommand(mStrBldrSqlStmt.ToString());
                // The parameters must match the placeholders present in the text. Binding
                // therefore follows the same branch-login test that added them.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    // A null string is bound as DBNull so the query receives SQL NULL.
                    currentDatabase.AddInParameter(mCmd, "vFinancialyear", DbType.String, vFinancialyear ?? (object)DBNull.Value);
                    currentDatabase.AddInParameter(mCmd, "vUsername1", DbType.String, vUsername ?? (object)DBNull.Value);
                    currentDatabase.AddInParameter(mCmd, "vUsername2", DbType.String, vUsername ?? (object)DBNull.Value);
                }
                mDataSet = currentDatabase.ExecuteDataSet(mCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                 if(mCmd != null) mCmd.Dispose();
            }
            // The caller receives the first table of the data set.
            return mDataSet.Tables[0];
        }

        /// <summary>
        /// Date strings use dd/mm/yyyy. For any form other than the global report, it returns
        /// cclosingratedate: the latest dlastclrateon on or before vTodate, or vTodate itself when
        /// none exists. For the global report, it returns holdfromdate (the latest holding date
        /// strictly before vFromdate) and holdtodate (the latest on or before vTodate). Each of
        /// these falls back to its input date. Example: holding dates on the 10th and 20th, with
        /// vFromdate the 15th and vTodate the 25th, give holdfromdate the 10th and holdtodate the
        /// 20th.
        /// </summary>
        public DataSet GetGlobMarketdate(int vFirmnumber, string vFromdate, string vTodate, string vFormnm)
        {
            DataSet returnDataset = null;
            string strHeading = string.Empty;
            DbCommand mCmd = null;
            try
            {
                // The form name is compared with the enum member's name as text.
                if (vFormnm != WindowType.ReportGlobal.ToString())
                {
                    strHeading = string.Format("select to_char(nvl(max(dlastclrateon),to_date(:vTodate1,'dd/mm/yyyy')),'dd/mm/yyyy') as cclosingratedate  from tblcdslmarketnew where dlastclrateon<=to_date(:vTodate2, 'dd/mm/yyyy')");
                }
                else
                {
                    strHeading = string.Format("select a.holdfromdate,b.holdtodate from ");
                    strHeading += string.Format("(Select to_char(nvl(Max(dholdingdate),to_date(:vFromdate1,'dd/mm/yyyy')),'dd/mm/yyyy')  as holdfromdate From TBLCDSLDATESNEW ");
                    // Both subqueries filter on the firm number formatted into the text. Unlike
                    // GetBoGlobSingle, a zero firm number is not skipped here.
                    strHeading += string.Format("Where nfirmnumber  = {0} ", vFirmnumber);
                    strHeading += string.Format("And TBLCDSLDATESNEW.dholdingdate < to_date(:vFromdate2,'dd/mm/yyyy')  ) a,");
                    strHeading += string.Format("(Select to_char(nvl(Max(dholdingdate),to_date(:vTodate1,'dd/mm/yyyy')),'dd/mm/yyyy')  as holdtodate From TBLCDSLDATESNEW ");
                    strHeading += string.Format("Where nfirmnumber = {0} ", vFirmnumber);
                    strHeading += string.Format("And TBLCDSLDATESNEW.dholdingdate <= to_date(:vTodate2,'dd/mm/yyyy')) b ");
                }

                mCmd = currentDatabase.GetSqlStringCommand(strHeading.ToString());
                // Only the global-report text contains :vFromdate1 and :vFromdate2, so those are
                // bound only in that case. Both statement texts use :vTodate1 and :vTodate2, so
                // those are bound unconditionally.
                if (vFormnm == WindowType.ReportGlobal.ToString())
                {
                    currentDatabase.AddInParameter(mCmd, "vFromdate1", DbType.String, vFromdate ?? (object)DBNull.Value);
                    currentDatabase.AddInParameter(mCmd, "vFromdate2", DbType.String, vFromdate ?? (object)DBNull.Value);
                }
                currentDatabase.AddInParameter(mCmd, "vTodate1", DbType.String, vTodate ?? (object)DBNull.Value);
                currentDatabase.AddInParameter(mCmd, "vTodate2", DbType.String, vTodate ?? (object)DBNull.Value);
                returnDataset = currentDatabase.ExecuteDataSet(mCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally { if (mCmd != null) mCmd.Dispose(); }

            return returnDataset;
        }

        /// <summary>
        /// Works in two stages: it reads the firm's TBLCDSLPARAMETER row, then calls MainReport
        /// with those values, the criteria in vGlobalBillSC, and the current user's branch login,
        /// financial year and login name. vCPRINTTRNNOINBILL returns the CPRINTTRNNOINBILL
        /// parameter value to the caller.
        /// </summary>
        public DataSet GetGolbalBillReport(GlobalBillSC vGlobalBillSC, out string vCPRINTTRNNOINBILL)
        {
            DataSet mDataSet = null;
            DbCommand mCmd = null;
            // The out parameter is set first so that it has a value on every return path,
            // including the error paths.
            vCPRINTTRNNOINBILL = string.Empty;

            string cinvoiceprefix = string.Empty;

            try
            {
                mDataSet = new DataSet();
                // Reading Rows[0] below assumes the firm has at least one parameter row. A null
                // invoice prefix is replaced by a fixed default.
                string sqlParameters = string.Format("select TBLCDSLPARAMETER.cgetlastclrate,TBLCDSLPARAMETER.CGETFACEVALUE,TBLCDSLPARAMETER.CPRINTTRNNOINBILL,TBLCDSLPARAMETER.nserviceaccode,TBLCDSLPARAMETER.ccombineinvoice,nvl(cinvoiceprefix,'CDSL') as cinvoiceprefix from TBLCDSLPARAMETER where nfirmnumber= {0} ", vGlobalBillSC.NFIRMNUMBER);
                DataTable dtParameters = new DataTable();
                mCmd = currentDatabase.GetSqlStringCommand(sqlParameters.ToString());
                dtParameters = currentDatabase.ExecuteDataSet(mCmd).Tables[0];

                string latestClosingRate = dtParameters.Rows[0]["cgetlastclrate"].ToString();
                string faceValue = dtParameters.Rows[0]["CGETFACEVALUE"].ToString();
                vCPRINTTRNNOINBILL = dtParameters.Rows[0]["CPRINTTRNNOINBILL"].ToString();
                string combinedGlobeBill = dtParameters.Rows[0]["ccombineinvoice"].ToString();
                // The prefix is trimmed before it is passed on.
                cinvoiceprefix = dtParameters.Rows[0]["cinvoiceprefix"].ToString().Trim();
                string strErrMsg = "";
                MainReport mMainReport = new MainReport();
                // MainReport is given this DAL's currentDatabase, so its queries run against the
                // same database object.
                mMainReport.OraConnection = currentDatabase;
                // Arguments are matched by position to MainReport's signature, and many of them
                // are strings. Reordering any of them silently shifts values into the wrong
                // parameters. MainReport writes a status message into strErrMsg through the ref
                // argument.
                mDataSet = mMainReport.GetGolbalBillReport(vGlobalBillSC.NFIRMNUMBER, vGlobalBillSC.cSortOrder, vGlobalBillSC.CBRANCHCODE, vGlobalBillSC.CGROUPCODE,
                    vGlobalBillSC.CFROMFAMILYCODE, vGlobalBillSC.CTOFAMILYCODE, vGlobalBillSC.CFROMCLIENTNAME, vGlobalBillSC.CTOCLIENTNAME, vGlobalBillSC.ALPHA,
                    vGlobalBillSC.CFROMCLIENTID, vGlobalBillSC.CTOCLIENTID, vGlobalBillSC.CODE, vGlobalBillSC.UDSClients, vGlobalBillSC.NONE,
                    //combine sc parameter
                    CurrUserObj.IsBranchLogin, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, vGlobalBillSC.IncludeDigital, vGlobalBillSC.REPORTOUTPUTTYPE.ToString(), vGlobalBillSC.IsBounceDigiMail, vGlobalBillSC.dDigitalBounceMailFromDate,
                    vGlobalBillSC.dDigitalBounceMailToDate, vGlobalBillSC.NFilterAmt, vGlobalBillSC.IsFilterAmt, vGlobalBillSC.Formnm, vGlobalBillSC.PrintAllAC, vGlobalBillSC.IsPermAddr,
                     vGlobalBillSC.IsExcludeAmc, vGlobalBillSC.EasiestHolding,
                    //others from form to form
                    vGlobalBillSC.DLDSTARTDATE, vGlobalBillSC.DLDENDDATE, vGlobalBillSC.DFROMDATE, vGlobalBillSC.DTODATE, vGlobalBillSC.AllTranst, vGlobalBillSC.PrintZeroBill,
                    vGlobalBillSC.IsABML, vGlobalBillSC.OnlyTrastCharged, vGlobalBillSC.HoldingWithValue, vGlobalBillSC.HoldingWithoutValue, vGlobalBillSC.p_bShowPledgeeHolding,
                    vGlobalBillSC.DMARKETDATE, vGlobalBillSC.IsFinanceStatement, vGlobalBillSC.IsBillSummary, vGlobalBillSC.AccountInfo, vGlobalBillSC.IsDebitBal,
                    vGlobalBillSC.IsFinanceTranStatement, vGlobalBillSC.dFromFinDate, faceValue, latestClosingRate, vGlobalBillSC.IsGst, combinedGlobeBill, cinvoiceprefix,
                      vGlobalBillSC.ISNEWRATE, vGlobalBillSC.IsStampduty, ref strErrMsg, true);


                // Only a status whose first two characters after trimming are "OK" lets the data
                // set through. Example: "OK done" returns the data; any other message returns null
                // without raising an exception.
                if (strErrMsg.Trim().Substring(0,2) != "OK")
                {
                    return null;
                }

                // For mobile client-level requests, the data set is also written with its schema
                // to a file named MobHold under cfilepath. WriteXml overwrites any existing file
                // at that path.
                if(vGlobalBillSC.IsMobileClientLevel == true)
                {
                    string strXSDPath = Path.Combine(vGlobalBillSC.cfilepath,"MobHold");
                    mDataSet.WriteXml(strXSDPath, XmlWriteMode.WriteSchema);
                }
                
                return mDataSet;

            }

            catch (Exception ex)
            {
                // After the exception is reported the method returns null, and the finally block
                // still disposes the parameter command.
                DALException.SendException(ex);
                return null;
            }
            finally
            {
                if (mCmd != null) mCmd.Dispose();
            }

        }


    }
}
