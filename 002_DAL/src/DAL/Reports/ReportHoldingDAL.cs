/*
 * Builds and runs Oracle queries for client holding reports and returns the rows as ADO.NET
 * tables. Most methods assemble SQL text in a StringBuilder, splice filter values into it (strings
 * through SqlText, numbers and dates by formatting), run it on the inherited currentDatabase and
 * return the first table or the whole DataSet. The full client holding report is handed to
 * MainReport, and the transaction zoom report to ReportTranStDAL plus a stored procedure that
 * returns five cursors. The mobile and scheduler methods collect company header data with
 * MobCompanyDet and report flags with ScheduleruserDet, then fill an XtraReports
 * RptMobileClientHolding. In the scheduler paths ScheduleruserDet runs first, because it supplies
 * the market date and the flags that the later calls read.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.IO;
using System.Collections.Generic;

using Model.Authentication;

using Microsoft.Practices.EnterpriseLibrary.Data;

using Oracle.ManagedDataAccess.Client;

using BelmeRa.DAL;
using Model.Reports;
using TelraVio;
using System.Configuration;
using Model.Master;
using DevExpress.XtraReports.UI;
using Model.Admin;

namespace DAL.Reports
{
    /// <summary>
    /// Data-access class for holding reports. currentDatabase and CurrUserObj are not declared
    /// here, so they are inherited from DALBase. The only instance state is mReportTranStDAL, which
    /// GetClientTranStReportZoom replaces on every call; every other method works only on its
    /// arguments and locals.
    /// </summary>
    public sealed class ReportHoldingDAL : DALBase
    {
        /// <summary>
        /// Helper that builds the transaction-statement and holding SQL fragments for the zoom
        /// report. It is null until GetClientTranStReportZoom runs, and that method creates a new
        /// one with the same CurrUserObj on each call, so nothing carries over from one call to the
        /// next.
        /// </summary>
        private ReportTranStDAL mReportTranStDAL = null;

        /// <summary>
        /// Hands the logged-in user to DALBase. The CurrUserObj used later, for example in the
        /// tblClMastHide filter and the ReportTranStDAL call, comes from that base.
        /// </summary>
        public ReportHoldingDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Makes a string fit inside a single-quoted SQL literal by doubling every single quote, so
        /// it's becomes it''s and the literal does not end early. A null input returns null, so a
        /// caller that needs a non-null string must add ?? itself, as GetBoHoldingSingle does for
        /// the BO id. Numbers and dates are formatted straight into the SQL and do not pass through
        /// here.
        /// </summary>
        private static string SqlText(string vValue)
        {
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        /// <summary>
        /// To Saving Layout Details
        /// </summary>
        public string SaveLayoutDetails(string vReportCode , string ReportName , string vfile)
        {
            // Stays empty unless the procedure runs and DALDatabase.GetResult returns a message.
            string lcMessage = string.Empty;
            // The procedure always gets the fixed report code "2" and name "Holding" set here. The
            // vReportCode and ReportName arguments are not sent; only vfile comes from the caller.
            string reportCode = "2";
            string reportName="Holding";
            DbCommand lCmd = null;
            string fileformat = string.Empty;
            try
            {

                // Calls sp_savelayout in the pk_reportimagedata package. DALDatabase.SetResult is
                // applied to the command before the input parameters, and DALDatabase.GetResult
                // reads the message from that same command after ExecuteNonQuery, so keep this
                // order around the execution.
                lCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_reportimagedata.sp_savelayout");
                DALDatabase.SetResult(currentDatabase, lCmd);

                currentDatabase.AddInParameter(lCmd, "inreportcode", DbType.String, reportCode);
                currentDatabase.AddInParameter(lCmd, "icreportname", DbType.String, reportName);
                // The layout content goes to the procedure as a single string parameter.
                currentDatabase.AddInParameter(lCmd, "icinstfile", DbType.String, vfile);
             
                currentDatabase.ExecuteNonQuery(lCmd);

                // The return value is the message read back from the command after the procedure
                // has run.
                lcMessage = DALDatabase.GetResult(currentDatabase, lCmd);
            }
            catch (Exception ex)
            {
                // Any failure goes to DALException.SendException. If that call returns instead of
                // throwing, the method returns the empty lcMessage.
                DALException.SendException(ex);

            }
            finally
            {
                // The finally block disposes the command whether the call succeeded or failed.
                if (lCmd != null)
                {
                    lCmd.Dispose();
                }
            }
            return lcMessage;

        }

        /// <summary>
        /// To Get Layout Details
        /// </summary>
        public DataTable GetLayoutDetails(int vFirmNumber)
        {
            // vFirmNumber is not used in the query below. Every TBLLAYOUT row with nreportid 2 is
            // returned whatever the firm, and these are the same rows ScheduleruserDet reads.
            DataTable dt = null;
            DbCommand lCmd = null;           
            
                string lcSql = string.Empty;
                lcSql = "select * from TBLLAYOUT where nreportid=2";
                // ToString on a string returns the same text; the command runs the literal query
                // unchanged.
                lCmd = currentDatabase.GetSqlStringCommand(lcSql.ToString());
                // The rows come back in a table named LAYOUTSETTING, so callers can look the table
                // up by that name.
                dt = DALDatabase.ExecuteDataTable(currentDatabase, lCmd, "LAYOUTSETTING");
                return dt;


        }
        /// <summary>
        /// Returns one row per client for a holding date, with contact details, status codes,
        /// back-office flags and two derived flags: cClientPOA and cNoHolding. A vBoid containing
        /// "MOBILE#" switches to the mobile search: only clients with a holding-date row are kept,
        /// the branch check gains one more branch source, and the text after the marker matches the
        /// start of the client name instead of part of the BO id. vFirmnumber 0 or below applies no
        /// firm filter.
        /// </summary>
        public DataTable GetBoHoldingSingle(string vHoldingDate, string vBoid, int vFirmnumber, bool vIsBranchLogin, string vUsername, string vFinancialyear)
        {
            DataSet lclbholdingDS = null;
            DbCommand lCmd = null;
            StringBuilder sb = null;
            try
            {
                // Every string argument is quoted before it is placed in the SQL. The date is
                // spliced into to_date calls, so it must be text in dd/mm/yyyy form.
                vHoldingDate = SqlText(vHoldingDate);
                // A null BO id becomes an empty string so that the Contains and Replace calls
                // below never run on null. An empty id adds no BO filter.
                vBoid = SqlText(vBoid) ?? string.Empty;
                vUsername = SqlText(vUsername);
                vFinancialyear = SqlText(vFinancialyear);
                sb = new StringBuilder();
                sb.AppendLine(" select tblclmast.nFirmnumber,");
                sb.AppendLine(" tblcldetails.cClientBoId,  ");
                sb.AppendLine(" tblclmast.cClientName,  ");
                sb.AppendLine(" tblclmast.cBranchCode,  ");
                sb.AppendLine(" tblclmast.cFamilyCode,  ");
                sb.AppendLine(" tblclmast.cgroupcode,  ");
                // nvl turns a missing tbltemp row into 'N', so every client gets a PoA flag even
                // when the outer join found nothing.
                sb.AppendLine(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA , ");
                // decode gives 'Y' when the outer-joined tbltempnoholding row is missing, meaning
                // the client has no tblclholdingdatesnew row for the holding date, and 'N' when
                // such a row exists.
                sb.AppendLine(" decode(tbltempnoholding.cClientboid,null,'Y','N') as cNoHolding, ");

                sb.AppendLine(" tblcldetails.cClientAddress1,  ");
                sb.AppendLine(" tblcldetails.cClientAddress2, ");
                sb.AppendLine(" tblcldetails.cClientAddress3, ");
                sb.AppendLine(" tblcldetails.cClientCity,  ");
                sb.AppendLine(" tblcldetails.cClientState,  ");
                sb.AppendLine(" tblcldetails.cClientCountry,  ");
                sb.AppendLine(" tblcldetails.cClientPincode,  ");
                sb.AppendLine(" tblcldetails.cclienttelephoneno,  ");
                sb.AppendLine(" tblcldetails.cClientFaxno,  ");
                sb.AppendLine(" tblcldetails.cITPanNumber, ");
                sb.AppendLine(" tblcldetails.cEmailAddress,  ");
                sb.AppendLine(" tblcldetails.cPClientAddress1,  ");
                sb.AppendLine(" tblcldetails.cPClientAddress2, ");
                sb.AppendLine(" tblcldetails.cPClientAddress3,  ");
                sb.AppendLine(" tblcldetails.cPClientcity, ");
                sb.AppendLine(" tblcldetails.cPClientstate,  ");
                sb.AppendLine(" tblcldetails.cPClientCountry, ");
                sb.AppendLine(" tblcldetails.cPClientPincode,  ");
                sb.AppendLine(" tblcldetails.cPTelindicator, ");
                sb.AppendLine(" tblcldetails.cpclienttelephoneno, ");
                sb.AppendLine(" tblcldetails.cPClientFaxno, ");
                sb.AppendLine(" tblcldetails.cPEmailAddress, ");

                sb.AppendLine(" tblcldetails.nCustomerCategorycode, ");
                sb.AppendLine(" tblcldetails.nCustomerStatuscode, ");
                sb.AppendLine(" tblcldetails.nBoSubStatus, ");
                sb.AppendLine(" tblcldetails.cCustomereducationcode, ");
                sb.AppendLine(" tblclbackoffdetails.cEasiFacility, ");
                sb.AppendLine(" tblclbackoffdetails.cEasiestFacility, ");
                sb.AppendLine(" tblclbackoffdetails.cOmittransactionstatement, ");
                sb.AppendLine(" tblclbackoffdetails.cOmitBoHoldingStatement, ");
                sb.AppendLine(" nvl(tblclbackoffdetails.cOmitBill,'N') as cOmitBill , ");
                sb.AppendLine(" tblclbackoffdetails.cOmitTranstmtWhileBillPrn, ");

                sb.AppendLine(" tblclbackoffdetails.cFreezaccount, ");
                sb.AppendLine(" tblclbackoffdetails.cDigitalStatus, ");
                sb.AppendLine(" tblclmast.cdpinternalreferenceno  ");

                // Old-style Oracle joins: tblcldetails and tblclbackoffdetails are inner-joined in
                // the WHERE clause, so a client missing either row is left out. The two derived
                // tables are outer-joined with (+).
                sb.AppendLine(" from tblclmast,tblcldetails,tblclbackoffdetails, ");
                // tbltemp gives one row per client. max over decode is 'Y' if any first-holder PoA
                // row matches and 'N' otherwise, so a client with two such rows still appears
                // once, flagged 'Y'.
                sb.AppendLine(" (select tblclmast.nfirmnumber,tblclmast.cclientboid,max(decode(tblbopoaholder.cclientboid,null,'N','Y')) as cClientPOA ");
                sb.AppendLine(" from tblclmast,tblbopoaholder,tblcompany");
                sb.AppendLine(" where tblclmast.cclientboid=tblbopoaholder.cclientboid(+)");
                sb.AppendLine(" and tblclmast.nfirmnumber=tblbopoaholder.nfirmnumber(+)");
                // The firm test is only added for a positive firm number. It appears in each
                // derived table and in the outer query, because each has its own tblclmast.
                if (vFirmnumber > 0)
                {
                    sb.AppendFormat(" and tblclmast.nfirmnumber={0} ", vFirmnumber);
                }
                // The (+) on nholder keeps the outer join, so clients with no first-holder PoA row
                // still appear, with a null holder that decode maps to 'N'.
                sb.AppendLine(" and tblbopoaholder.nholder(+)=1");
                sb.AppendLine(" and tblclmast.nfirmnumber=tblcompany.nfirmnumber");
                sb.AppendLine(" group by tblclmast.nfirmnumber,tblclmast.cclientboid) tbltemp ");
                // tbltempnoholding lists the clients that have a tblclholdingdatesnew row.
                sb.AppendLine(" ,(select tblclmast.nfirmnumber ,tblclmast.cclientboid ");
                sb.AppendLine(" from tblclmast,tblclholdingdatesnew,tblcompany ");
                sb.AppendLine(" where tblclmast.cclientboid=tblclholdingdatesnew.cclientboid(+)");
                sb.AppendLine(" and tblclmast.nfirmnumber=tblclholdingdatesnew.nfirmnumber(+)");
                sb.AppendLine(" and tblclmast.nfirmnumber=tblcompany.nfirmnumber");
                if (vFirmnumber > 0)
                {
                    sb.AppendFormat(" and tblclmast.nfirmnumber={0} ", vFirmnumber);
                }
                // The date test on tblclholdingdatesnew carries no (+), so only clients with a row
                // for vHoldingDate remain in tbltempnoholding, even though the join above it is
                // written as an outer join.
                sb.AppendFormat(" and tblclholdingdatesnew.dholdingdate=to_date('{0}','dd/mm/yyyy')) tbltempnoholding ", vHoldingDate);


                sb.AppendLine(" where tblclmast.nfirmnumber=tblcldetails.nfirmnumber");
                sb.AppendLine(" and tblclmast.cclientboid=tblcldetails.cclientboid");
                sb.AppendLine(" and tblclmast.nfirmnumber=tblclbackoffdetails.nfirmnumber");
                sb.AppendLine(" and tblclmast.cclientboid=tblclbackoffdetails.cclientboid");
                sb.AppendLine(" and tblclmast.nfirmnumber= tbltemp.nfirmnumber(+) ");
                sb.AppendLine(" and tblclmast.cclientboid=tbltemp.cclientboid(+) ");
                // Mobile search joins tbltempnoholding without (+), which drops every client
                // lacking a holding-date row, so cNoHolding is always 'N' in that mode. The normal
                // search keeps every client and lets cNoHolding show the gap.
                if (vBoid.Contains("MOBILE#"))
                {
                    sb.AppendLine(" and tblclmast.nfirmnumber= tbltempnoholding.nfirmnumber ");
                    sb.AppendLine(" and tblclmast.cclientboid=tbltempnoholding.cclientboid ");
                }
                else
                {
                    sb.AppendLine(" and tblclmast.nfirmnumber= tbltempnoholding.nfirmnumber(+) ");
                    sb.AppendLine(" and tblclmast.cclientboid=tbltempnoholding.cclientboid(+) ");
                }
  
                // Keeps accounts that are still open or that closed on or after the holding date.
                // An account closed the day before the holding date is left out.
                sb.AppendLine(" and (tblcldetails.daccountclosingdate is null or  ");
                sb.AppendLine(string.Format(" tblcldetails.daccountclosingdate >= TO_DATE('{0}', 'dd/mm/yyyy')) ", vHoldingDate));

                // Rows whose BO id equals their internal reference number are left out of the
                // result.
                sb.AppendLine(" and tblclmast.cclientboid != tblclmast.cdpinternalreferenceno ");
                // The outer query repeats the firm filter for its own tblclmast, again only when
                // the number is positive.
                if (vFirmnumber > 0)
                {
                    sb.AppendFormat(" and tblclmast.nfirmnumber={0} ", vFirmnumber);
                }

                // A branch login sees only clients whose branch is linked to the user for the
                // given financial year and firm, either through tblInternetUser or through
                // tbliesubbranch rows marked Callowdplogin 'Y'.
                if (vIsBranchLogin)
                {
                    if (vBoid.Contains("MOBILE#"))
                    {
                        // The mobile variant unions a third source: branches whose cldusers list
                        // contains the user name. instr matches a substring, so a user whose name
                        // occurs inside a longer entry also matches.
                        sb.AppendFormat(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                        sb.AppendFormat(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y'   ", vFirmnumber, vUsername);
                        sb.AppendFormat(" union  select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and instr(tblinternetuser.cldusers,'{2}')>0  ) ", vFinancialyear, vFirmnumber, vUsername);
                    }
                    else
                    {
                        sb.AppendFormat(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                        sb.AppendFormat(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y' ) ", vFirmnumber, vUsername);
                    }
                }

                // Clients that the current login has a tblClMastHide row for are removed, whatever
                // other filters apply.
                sb.AppendFormat("  and not exists (select 'x' from tblClMastHide where tblclmast.nfirmnumber=tblClMastHide.nfirmnumber and tblclmast.cclientboid=tblClMastHide.cclientboid and tblClMastHide.Cuser = '{0}'  ) ", SqlText(CurrUserObj.LoginName));

                // A blank BO id adds no client filter, so the query returns every client that
                // passed the firm, branch and date tests.
                if (!string.IsNullOrWhiteSpace(vBoid))
                {
                    if (vBoid.Contains("MOBILE#"))
                    {
                        // The marker is removed before matching. "MOBILE#RAM" becomes name like
                        // 'RAM%'. A bare "MOBILE#" leaves nothing and adds no name filter, but the
                        // inner holding-date join above still applies.
                        vBoid = vBoid.Replace("MOBILE#", "");
                        if (!string.IsNullOrWhiteSpace(vBoid))
                            sb.AppendFormat(" and tblclmast.cclientname like '{0}%' ", vBoid);
                    }
                    else
                        sb.AppendFormat(" and tblclmast.cclientboid like '%{0}%' ", vBoid);

                }
                // Rows are sorted by BO id.
                sb.AppendLine(" order by tblcldetails.cclientboid");
                lCmd = currentDatabase.GetSqlStringCommand(sb.ToString());
                lclbholdingDS = currentDatabase.ExecuteDataSet(lCmd);
            }
            catch (Exception lce)
            {
                DALException.SendException(lce);
            }
            finally
            {
                if (lCmd != null)
                    lCmd.Dispose();
            }
            // The data set from ExecuteDataSet is expected to hold one table, and its first table
            // is returned.
            return lclbholdingDS.Tables[0];
        }
        /// <summary>
        /// Returns one row per client, ISIN, settlement id and holding date for the chosen firm and
        /// date. Each row carries quantities split by holding type, a current balance, a value at
        /// the market-date rate, and client details from a filtered client CTE. The optional
        /// filters in lcCond act only on that CTE, and the final inner join drops holdings of
        /// clients that failed them.
        /// </summary>
        public DataTable GetGlobBoHolding(Model.Reports.HoldingSC vHoldingSC)
        {
            DataSet lclbholdingDS = null;
            DbCommand lCmd = null;
            StringBuilder lcstr1 = null;
            string lcCond = string.Empty;
            try
            {
   
                lcstr1 = new StringBuilder();

                // Each filter is added only when its input is non-blank or its flag is true. The
                // filters are joined with And and spliced into TBLCLMASTFILTER, so they may use
                // tblclmast, tblclbackoffdetails and the tbltemp alias only.
                if (!string.IsNullOrWhiteSpace(vHoldingSC.CBRANCHCODE))
                {
                    lcCond += string.Format(" And Tblclmast.Cbranchcode = '{0}' ", SqlText(vHoldingSC.CBRANCHCODE));
                }

                if (!string.IsNullOrWhiteSpace(vHoldingSC.CGROUPCODE))
                {
                    lcCond += string.Format(" And Tblclmast.CGROUPCODE = '{0}' ", SqlText(vHoldingSC.CGROUPCODE));
                }
                // Both ends of the family range must be non-blank. A range with one end blank is
                // ignored rather than left open. The & evaluates both sides, which gives the same
                // result here as &&.
                if (!string.IsNullOrWhiteSpace(vHoldingSC.CFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vHoldingSC.CTOFAMILYCODE))
                {
                    lcCond += string.Format(" And (Tblclmast.Cfamilycode >= '{0}' ", SqlText(vHoldingSC.CFROMFAMILYCODE));
                    lcCond += string.Format(" And Tblclmast.Cfamilycode <= '{0}' )", SqlText(vHoldingSC.CTOFAMILYCODE));
                }
                // The client-name range needs both ends and also ALPHA set true. Names are trimmed
                // before the comparison, so leading spaces in stored names do not affect the
                // range.
                if ((!string.IsNullOrWhiteSpace(vHoldingSC.CFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vHoldingSC.CTOCLIENTNAME)) && (vHoldingSC.ALPHA == true))
                {
                    lcCond += string.Format(" And (trim(Tblclmast.cClientname) >= '{0}' ", SqlText(vHoldingSC.CFROMCLIENTNAME));
                    lcCond += string.Format(" And trim(Tblclmast.cClientname) <= '{0}' )", SqlText(vHoldingSC.CTOCLIENTNAME));
                }
                // FilterBOID is used as both the lower and the upper bound, so with CODE true this
                // matches exactly that one BO id.
                if ((!string.IsNullOrWhiteSpace(vHoldingSC.FilterBOID) & !string.IsNullOrWhiteSpace(vHoldingSC.FilterBOID)) && (vHoldingSC.CODE == true))
                {
                    lcCond += string.Format(" And (Tblclmast.Cclientboid >= '{0}' ", SqlText(vHoldingSC.FilterBOID));
                    lcCond += string.Format(" And Tblclmast.Cclientboid <= '{0}' )", SqlText(vHoldingSC.FilterBOID));
                }
                // The UDS client list applies only when NONE is true. The IN list text comes from
                // ToSqlInList.
                if (!string.IsNullOrWhiteSpace(vHoldingSC.UDSClients) && (vHoldingSC.NONE == true))
                {
                    lcCond += string.Format(" And  Tblclmast.Cclientboid in {0} ", ToSqlInList(vHoldingSC.UDSClients));
                }
                // The Exclude and Include pairs are independent. Setting both ExcludeDigital and
                // IncludeDigital adds both tests, so no client can match.
                if (vHoldingSC.ExcludeDigital == true)
                {
                    lcCond += " And  tblclbackoffdetails.cDigitalStatus = 'N' ";
                }
                if (vHoldingSC.IncludeDigital == true)
                {
                    lcCond += " And  tblclbackoffdetails.cDigitalStatus = 'Y' ";
                }

                // The bounce-mail filter keeps clients with a CL-Holding entry in
                // tbldigitalreports whose send date, cut to the day by trunc, lies in the range
                // for the financial year and whose nstatus is not 2. It applies only when both
                // dates are set; if either is null, no filter is added.
                if (vHoldingSC.IsDigitalBounceMail == true)
                {
                    if (vHoldingSC.dDigitalBounceMailFromDate != null && vHoldingSC.dDigitalBounceMailToDate != null)
                    {
                        lcCond += string.Format(" AND  exists (select 'x' from tbldigitalreports where  (trunc(tbldigitalreports.DEMAILSENDDATE)>=to_date('{0}','dd/mm/yyyy')  and trunc(tbldigitalreports.DEMAILSENDDATE)<=to_date('{1}','dd/mm/yyyy')) and tbldigitalreports.cfinancialyear='{2}' and tbldigitalreports.nstatus<>2 and  tbldigitalreports.CFILETYPE='CL-Holding' and tblclmast.cclientboid=tbldigitalreports.CCLIENTCODE  and tblclmast.nfirmnumber=tbldigitalreports.nfirmnumber  ) ", string.Format("{0:dd/MM/yyyy}", vHoldingSC.dDigitalBounceMailFromDate), string.Format("{0:dd/MM/yyyy}", vHoldingSC.dDigitalBounceMailToDate), SqlText(vHoldingSC.FinancialYear));
                    }
                }

                if (vHoldingSC.ExcludeEasy == true)
                {
                    // Exclude-easy keeps clients with both flags 'N'. Include-easy keeps clients
                    // with either flag 'Y'. The two together leave no client.
                    lcCond += " And  (tblclbackoffdetails.cEasiFacility='N' and tblclbackoffdetails.cOmitBoHoldingStatement='N' ) ";
                }
                if (vHoldingSC.IncludeEasy == true)
                {
                    lcCond += " And  (tblclbackoffdetails.cEasiFacility = 'Y' or tblclbackoffdetails.cOmitBoHoldingStatement = 'Y') ";
                }
                // The PoA filters refer to tbltemp, the alias of the PoA derived table in this
                // query. GetGlobBoHoldingwithvalue calls the same table temppoa, so these strings
                // cannot be shared between the two methods.
                if (vHoldingSC.ExcludePoa == true)
                {
                    lcCond += " and tbltemp.cClientPOA = 'N' ";
                }
                if (vHoldingSC.IncludePoa == true)
                {
                    lcCond += " and tbltemp.cClientPOA = 'Y' ";
                }
                // TBLCLMASTFILTER collects one row per client with display fields, ledger balance
                // and PoA flag, after lcCond has been applied.
                lcstr1.AppendLine("  with TBLCLMASTFILTER as ");
                lcstr1.AppendLine(" (select tblclmast.nfirmnumber,tblclmast.cclientboid, ");
                // initcap capitalises the first letter of each word, so stored upper-case names
                // display as mixed case.
                lcstr1.AppendLine(" initcap(tblclmast.cclientname) as cclientname, ");
                lcstr1.AppendLine(" tblclmast.cbranchcode AS CBRANCHCODE,initcap(tblbrmast.cbranchname) AS cbranchname, ");
                lcstr1.AppendLine(" tblclmast.cfamilycode AS CFAMILYCODE,tblfamily.cfamilyname AS CFAMILYNAME,tblclmast.cgroupcode, ");
                lcstr1.AppendLine(" tblcldetails.citpannumber,TBLCLBACKOFFDETAILS.cDigitalStatus, ");
                lcstr1.AppendLine(" TBLCLBACKOFFDETAILS.cEasiFacility,TBLCLBACKOFFDETAILS.cOmitBoHoldingStatement, ");
                // In Oracle the empty string is null, so nvl(x, '') still returns null for a
                // missing address line. Only the fields defaulted to ' ' come back non-null.
                lcstr1.AppendLine(" initcap(nvl(tblcldetails.cclientaddress1, '')) AS cclientaddress1, ");
                lcstr1.AppendLine(" initcap(nvl(tblcldetails.cclientaddress2, '')) AS cclientaddress2, ");
                lcstr1.AppendLine(" initcap(nvl(tblcldetails.cclientaddress3, '')) AS cclientaddress3, ");
                lcstr1.AppendLine(" initcap(nvl(tblcldetails.cclientcity, '')) AS cclientcity, ");
                lcstr1.AppendLine(" nvl(tblcldetails.cclientpincode, ' ') AS cclientpincode, ");
                lcstr1.AppendLine(" initcap(nvl(tblcldetails.cclientstate, ' ')) as cclientstate, ");
                lcstr1.AppendLine(" initcap(nvl(tblcldetails.cclientcountry, ' ')) AS cclientcountry, ");
                lcstr1.AppendLine(" nvl(tblcldetails.CCLIENTTELEPHONENO, ' ') as CCLIENTTELEPHONENO, ");
                lcstr1.AppendLine(" nvl(tblcldetails.CCLIENTFAXNO, ' ') as CCLIENTFAXNO, ");
                lcstr1.AppendLine(" tblclmast.CLDCLIENTCODE as CLDCLIENTCODE, ");
                // Suffix, title, first, middle and last names are joined with single spaces and
                // trimmed. A holder with only first and last names set gives "First   Last",
                // because the inner spaces of the skipped parts stay.
                lcstr1.AppendLine(" trim(nvl(tblcuststholder.cshsuffix, '') || ' ' ||nvl(tblcuststholder.cshtitle, '') || ' ' || ");
                lcstr1.AppendLine("      nvl(tblcuststholder.cshfirstname, '') || ' ' ||nvl(tblcuststholder.cshmiddlename, '') || ' ' || ");
                lcstr1.AppendLine("       nvl(tblcuststholder.cshlastname, '')) as cClientShName, ");
                lcstr1.AppendLine(" trim(nvl(tblcuststholder.cthsuffix, '') || ' ' ||nvl(tblcuststholder.cthtitle, '') || ' ' || ");
                lcstr1.AppendLine("      nvl(tblcuststholder.cthfirstname, '') || ' ' ||nvl(tblcuststholder.cthmiddlename, '') || ' ' || ");
                lcstr1.AppendLine("       nvl(tblcuststholder.cthlastname, '')) as cClientThName, ");
                lcstr1.AppendLine(" tblcuststatus.ccustomerstatus as ccustomerstatus,tblcustsubstatus.ccustomerstatus as cCustomerSubStatus, ");
                lcstr1.AppendLine(" tbldpstatus.cdpstatusdescription,nvl(tbltempled.nbal, 0) as nbal,nvl(TBLTEMP.cClientPOA, 'N') as cClientPOA, ");
                lcstr1.AppendLine(" tblcustcategory.ccustomercategory as ccustomercategory, ");
                // translate turns commas into semicolons, so "a,b" becomes "a;b". A missing
                // address becomes a single space.
                lcstr1.AppendLine(" nvl(translate(tblcldetails.CEMAILADDRESS, ',', ';'), ' ') as CEMAILADDRESS, ");
                lcstr1.AppendLine(" NVL(translate(TBLCLBACKOFFDETAILS.CEMAILADDRESSCC, ',', ';'), ' ') as CEMAILADDRESSCC, ");
                lcstr1.AppendLine(" NVL(translate(TBLCLBACKOFFDETAILS.CEMAILADDRESSBCC, ',', ';'), ' ') as CEMAILADDRESSBCC ");
                lcstr1.AppendLine(" FROM tblclmast,tblbrmast,TBLCLDETAILS,tblfamily,tblcuststholder,tblcuststatus, ");
                lcstr1.AppendLine(" tblcustsubstatus,tbldpstatus,tblcustproduct,tblcustcategory,TBLCLBACKOFFDETAILS, ");
                // tbltempled sums debit minus credit per account for the firm and financial year
                // up to the holding date. A ledger of 500 debit and 200 credit gives nbal 300.
                lcstr1.AppendLine(" (Select Tblledger.nfirmnumber,Tblledger.cAccountcode,SUM(Tblledger.Nledgerdebitamt - Tblledger.Nledgercreditamt) as nbal      ");
                lcstr1.AppendFormat(" From Tblledger where Tblledger.nfirmnumber={0} ", vHoldingSC.NFIRMNUMBER);
                // DFROMDATE serves both as the ledger cut-off here and as the holding date in the
                // holding CTE.
                lcstr1.AppendFormat(" And Tblledger.Dledgerdate <= To_Date('{0:dd/MM/yyyy}','dd/mm/yyyy') ", vHoldingSC.DFROMDATE.Date);
                lcstr1.AppendFormat(" And Tblledger.Cfinancialyear = '{0}' group by Tblledger.nfirmnumber,Tblledger.cAccountcode ", SqlText(vHoldingSC.FinancialYear));
                lcstr1.AppendFormat(" )   tbltempled,  ");
                // Same PoA derived table as in GetBoHoldingSingle, limited here to the report
                // firm.
                lcstr1.AppendLine(" (select tblclmast.nfirmnumber,tblclmast.cclientboid,max(decode(tblbopoaholder.cclientboid,null,'N','Y')) as cClientPOA ");
                lcstr1.AppendLine(" from tblclmast,tblbopoaholder,tblcompany");
                lcstr1.AppendLine(" where tblclmast.cclientboid=tblbopoaholder.cclientboid(+)");
                lcstr1.AppendLine(" and tblclmast.nfirmnumber=tblbopoaholder.nfirmnumber(+)");
                lcstr1.AppendFormat(" and tblclmast.nfirmnumber={0} ", vHoldingSC.NFIRMNUMBER);
                lcstr1.AppendLine(" and tblbopoaholder.nholder(+)=1");
                lcstr1.AppendLine(" and tblclmast.nfirmnumber=tblcompany.nfirmnumber");
                lcstr1.AppendLine(" group by tblclmast.nfirmnumber,tblclmast.cclientboid) tbltemp ");

                // Branch, family, status, substatus, product and DP status are inner joins, so a
                // client lacking any of those rows disappears from the report. Holder names,
                // category, ledger balance and PoA are outer joins and only leave nulls.
                lcstr1.AppendLine(" WHERE tblclmast.nfirmnumber = TBLCLDETAILS.nfirmnumber  ");
                lcstr1.AppendLine(" and tblclmast.cclientboid = TBLCLDETAILS.cclientboid  ");
                lcstr1.AppendLine(" and tblclmast.nfirmnumber = TBLCLBACKOFFDETAILS.nfirmnumber  ");
                lcstr1.AppendLine(" and tblclmast.cclientboid = TBLCLBACKOFFDETAILS.cclientboid  ");
                lcstr1.AppendLine(" and tblclmast.nfirmnumber = tblbrmast.nfirmnumber  ");
                lcstr1.AppendLine(" and tblclmast.cbranchcode = tblbrmast.cbranchcode  ");
                lcstr1.AppendLine(" and tblclmast.nfirmnumber = tblfamily.nfirmnumber  ");
                lcstr1.AppendLine(" and tblclmast.cfamilycode = tblfamily.cfamilycode  ");
                // The family must also belong to the client's branch; the same family code under
                // another branch does not match.
                lcstr1.AppendLine(" and tblclmast.cbranchcode = tblfamily.cbranchcode ");
                lcstr1.AppendLine(" and tblclmast.nfirmnumber = tblcuststholder.nfirmnumber(+)  ");
                lcstr1.AppendLine(" and tblclmast.cclientboid = tblcuststholder.cclientboid(+)  ");
                lcstr1.AppendLine(" and tblcldetails.ncustomerstatuscode = tblcuststatus.ncustomerstatuscode  ");
                lcstr1.AppendLine(" and tblcldetails.ncustomerstatuscode = tblcustsubstatus.ncustomerstatuscode  ");
                lcstr1.AppendLine(" and tblcustsubstatus.ncustomerproductno = tblcustproduct.ncustomerproductno  ");
                lcstr1.AppendLine(" and tblcldetails.nbosubstatus = tblcustsubstatus.ncustomersubstatuscode  ");
                lcstr1.AppendLine(" and tblcldetails.ncustomerproductno = tblcustproduct.ncustomerproductno  ");
                lcstr1.AppendLine(" and tblclmast.cclientstatus = tbldpstatus.cdpstatus  ");
                lcstr1.AppendLine(" and tblcldetails.ncustomercategorycode = tblcustcategory.ncustomercategorycode(+)  ");

                // A client with no ledger rows gets nbal 0 through the nvl in the select list.
                lcstr1.AppendLine(" and tblclmast.nfirmnumber= tbltempled.nfirmnumber(+) ");
                lcstr1.AppendLine(" and tblclmast.cclientboid=tbltempled.caccountcode(+) ");

                lcstr1.AppendLine(" and tblclmast.nfirmnumber= tbltemp.nfirmnumber(+) ");
                lcstr1.AppendLine(" and tblclmast.cclientboid=tbltemp.cclientboid(+) ");

                // lcCond is appended only when at least one filter was set; its text already
                // starts with And.
                if (!string.IsNullOrWhiteSpace(lcCond))
                {
                    lcstr1.AppendLine(lcCond);
                }
                lcstr1.AppendLine(" ), ");
                // The holding CTE pivots tblboholdingnew. Each source row fills exactly one
                // quantity column, chosen by nholdingtype, and leaves the others null.
                lcstr1.AppendLine("  holding as  (select tblboholdingnew.NFIRMNUMBER AS NFIRMNUMBER, tblboholdingnew.cclientboid AS cclientboid, ");
                lcstr1.AppendLine(" tblboholdingnew.cisincode AS CISINCODE,  tblisin.cisinshortname as cisinshortname,  tblboholdingnew.CSETTLEMENTID as CSETTLEMENTID, ");
                lcstr1.AppendLine(" tblboholdingnew.dholdingdate AS dholdingdate, ");
                // Types 1 to 8 and 10 to 13 each have a column. A row of any other type yields a
                // row with every quantity null, which still forms a group in the final select.
                lcstr1.AppendLine(" case  when nholdingtype = 1 then  nholdingqty  end as nfree, ");
                lcstr1.AppendLine(" case  when nholdingtype = 2 then  nholdingqty  end as nlockin, ");
                lcstr1.AppendLine(" case  when nholdingtype = 3 then  nholdingqty  end as npledge, ");
                lcstr1.AppendLine(" case  when nholdingtype = 4 then  nholdingqty  end as nEarmarked, ");
                lcstr1.AppendLine(" case  when nholdingtype = 5 then  nholdingqty  end as nSafekeep, ");
                lcstr1.AppendLine(" case  when nholdingtype = 6 then  nholdingqty  end as nRematPend, ");
                lcstr1.AppendLine(" case  when nholdingtype = 7 then  nholdingqty  end as nPledgorSetup, ");
                lcstr1.AppendLine(" case  when nholdingtype = 8 then  nholdingqty  end as nRematLock, ");
                lcstr1.AppendLine(" case  when nholdingtype = 10 then nholdingqty  end as nDematPendVar, ");
                lcstr1.AppendLine(" case  when nholdingtype = 11 then nholdingqty  end as nDematClose, ");
                lcstr1.AppendLine(" case  when nholdingtype = 12 then nholdingqty  end as nLending, ");
                lcstr1.AppendLine(" case  when nholdingtype = 13 then nholdingqty  end as nPledgeeSetup, ");
                // nrate takes the market closing rate. When there is no market row, or its rate is
                // 0, it falls back to the ISIN's nisinpaidupval from isinmaster.
                lcstr1.AppendLine(" Case nvl(market.nclosingrate, 0)   when 0 then  isinmaster.nclosingrate  Else  market.nclosingrate  end As nrate, ");
                // The market date is echoed back as dmrkdate on every row so the report can print
                // it.
                lcstr1.AppendFormat(" TO_DATE('{0}', 'dd/mm/yyyy') as dmrkdate ", vHoldingSC.DMARKETDATE.Date.ToString("dd/MM/yyyy"));
                lcstr1.AppendLine(" From tblboholdingnew, tblisin, ");
                // Per ISIN, the market subquery keeps the highest closing rate and the lowest
                // exchange id recorded for the market date. Several exchanges therefore collapse
                // into one rate.
                lcstr1.AppendLine(" (select tblmarkethistory.cisincode, min(tblmarkethistory.nexchangeid) as nexchangeid, max(tblmarkethistory.nclosingrate) as nclosingrate ");
                lcstr1.AppendLine(" From tblmarkethistory ");
                lcstr1.AppendFormat(" where tblmarkethistory.dmarketrateason=TO_DATE('{0:dd/MM/yyyy}','dd/mm/yyyy') ", vHoldingSC.DMARKETDATE.Date.ToString("dd/MM/yyyy"));
                lcstr1.AppendLine(" group by tblmarkethistory.cisincode ");
                lcstr1.AppendLine(" order by cisincode) market, ");
                // isinmaster is inner-joined, so every held ISIN must exist in tblisin. tblisin is
                // also joined directly for the short name.
                lcstr1.AppendLine(" (select tblisin.cisincode, tblisin.nisinpaidupval as nclosingrate from tblisin) isinmaster  ");
                lcstr1.AppendFormat(" where tblboholdingnew.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                // Only holdings of the report firm on DFROMDATE are read.
                lcstr1.AppendFormat(" and tblboholdingnew.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                lcstr1.AppendLine(" and tblboholdingnew.cisincode = tblisin.cisincode  ");
                lcstr1.AppendLine(" and tblboholdingnew.cisincode = market.cisincode(+)  ");
                lcstr1.AppendLine(" and tblboholdingnew.cisincode = isinmaster.cisincode  ");
                lcstr1.AppendLine(" ) ");
                // The final select groups holding rows back into one row per client, ISIN,
                // settlement id and date, adding the client fields from TBLCLMASTFILTER.
                lcstr1.AppendLine(" select holding.NFIRMNUMBER,holding.cclientboid,TBLCLMASTFILTER.CCLIENTNAME, holding.CISINCODE, holding.CISINSHORTNAME, ");
                lcstr1.AppendLine(" holding.CSETTLEMENTID, holding.dholdingdate, sum(holding.nfree) as nfree, sum(holding.nlockin) as nlockin, ");
                lcstr1.AppendLine(" sum(holding.npledge) as npledge, sum(holding.nEarmarked) as nEarmarked,sum(holding.nSafekeep) as nSafekeep, sum(holding.nRematPend) as nRematPend, ");
                lcstr1.AppendLine(" sum(holding.nPledgorSetup) as nPledgorSetup,sum(holding.nRematLock) as nRematLock, ");
                // nCurrentBal adds free, lock-in and pledge quantities only, with nulls as 0. Free
                // 100, lock-in 0 and pledge 50 give 150.
                lcstr1.AppendLine(" sum(nvl(holding.nfree,0)) + sum(nvl(holding.nlockin,0))+sum(nvl(holding.npledge,0))  as nCurrentBal, ");


                lcstr1.AppendLine(" sum(holding.nDematPendVar) as nDematPendVar, sum(holding.nDematClose) as nDematClose, sum(holding.nLending) as nLending, sum(holding.nPledgeeSetup) as nPledgeeSetup, ");
                // namt values free, lock-in, pledge and safekeep quantities at nrate. With free
                // 100, pledge 50, safekeep 10 and rate 2.5, namt is 160 × 2.5 = 400, while
                // nCurrentBal stays 150.
                lcstr1.AppendLine(" nrate,(sum(nvl(holding.nfree,0)) + sum(nvl(holding.nlockin,0)) + sum(nvl(holding.npledge,0)) + sum(nvl(holding.nSafekeep,0))) * nrate as namt, ");
                lcstr1.AppendLine(" TBLCLMASTFILTER.cbranchcode AS CBRANCHCODE, TBLCLMASTFILTER.cbranchname AS cbranchname, TBLCLMASTFILTER.cfamilycode AS CFAMILYCODE, ");
                lcstr1.AppendLine(" TBLCLMASTFILTER.cfamilyname AS CFAMILYNAME,TBLCLMASTFILTER.cgroupcode,TBLCLMASTFILTER.CLDCLIENTCODE as CLDCLIENTCODE,TBLCLMASTFILTER.cClientShName,TBLCLMASTFILTER.cClientThName, ");
                lcstr1.AppendLine(" TBLCLMASTFILTER.ccustomerstatus,TBLCLMASTFILTER.cCustomerSubStatus,TBLCLMASTFILTER.cdpstatusdescription,TBLCLMASTFILTER.nbal,TBLCLMASTFILTER.cemailaddress, ");
                lcstr1.AppendLine(" TBLCLMASTFILTER.cclientaddress1,TBLCLMASTFILTER.cclientaddress2,TBLCLMASTFILTER.cclientaddress3,TBLCLMASTFILTER.cclientcity, ");
                lcstr1.AppendLine(" TBLCLMASTFILTER.cclientstate,TBLCLMASTFILTER.cclientcountry,TBLCLMASTFILTER.cclientpincode,TBLCLMASTFILTER.CCLIENTTELEPHONENO,TBLCLMASTFILTER.CCLIENTFAXNO, ");
                lcstr1.AppendLine(" TBLCLMASTFILTER.cDigitalStatus,TBLCLMASTFILTER.cEasiFacility,TBLCLMASTFILTER.cOmitBoHoldingStatement,TBLCLMASTFILTER.cClientPOA,holding.dmrkdate ");
                // The inner join on TBLCLMASTFILTER is what applies the client filters to the
                // holdings.
                lcstr1.AppendLine(" from holding, TBLCLMASTFILTER where holding.nfirmnumber = TBLCLMASTFILTER.nfirmnumber ");
                lcstr1.AppendLine(" and holding.cclientboid = TBLCLMASTFILTER.cclientboid ");
                // nrate and every client column must stay in the group by, because they are
                // selected without aggregation.
                lcstr1.AppendLine(" group by holding.NFIRMNUMBER,holding.cclientboid,TBLCLMASTFILTER.CCLIENTNAME,holding.CISINCODE,holding.CISINSHORTNAME, ");
                lcstr1.AppendLine(" holding.CSETTLEMENTID,holding.dholdingdate,TBLCLMASTFILTER.cbranchcode,TBLCLMASTFILTER.cbranchname,TBLCLMASTFILTER.cfamilycode, ");
                lcstr1.AppendLine(" TBLCLMASTFILTER.cfamilyname,TBLCLMASTFILTER.cgroupcode,TBLCLMASTFILTER.CLDCLIENTCODE,TBLCLMASTFILTER.cClientShName, TBLCLMASTFILTER.cClientThName,TBLCLMASTFILTER.ccustomerstatus, ");
                lcstr1.AppendLine(" TBLCLMASTFILTER.cCustomerSubStatus,TBLCLMASTFILTER.cdpstatusdescription, TBLCLMASTFILTER.nbal,TBLCLMASTFILTER.cemailaddress, TBLCLMASTFILTER.cclientaddress1, ");
                lcstr1.AppendLine(" TBLCLMASTFILTER.cclientaddress2, TBLCLMASTFILTER.cclientaddress3, TBLCLMASTFILTER.cclientcity,TBLCLMASTFILTER.cclientstate, TBLCLMASTFILTER.cclientcountry, TBLCLMASTFILTER.cclientpincode, ");
                lcstr1.AppendLine(" TBLCLMASTFILTER.CCLIENTTELEPHONENO,TBLCLMASTFILTER.CCLIENTFAXNO, TBLCLMASTFILTER.cDigitalStatus,TBLCLMASTFILTER.cEasiFacility,TBLCLMASTFILTER.cOmitBoHoldingStatement,TBLCLMASTFILTER.cClientPOA,holding.dmrkdate,nrate ");

                // Rows are ordered by firm, client and ISIN.
                lcstr1.AppendLine(" order by nfirmnumber,cclientboid,cisincode  ");

                lCmd = currentDatabase.GetSqlStringCommand(lcstr1.ToString());
                lclbholdingDS = currentDatabase.ExecuteDataSet(lCmd);
            }
            catch (Exception lce)
            {
                DALException.SendException(lce);
            }
            finally
            {
                if (lCmd != null)
                    lCmd.Dispose();
            }
            // As in the other query methods, the first table of the data set is returned.
            return lclbholdingDS.Tables[0];
        }
        /// <summary>
        /// Returns one row per client that holds anything on DFROMDATE, with the value of each
        /// holding type (quantity times a per-ISIN closing rate) in its own column. Types with no
        /// rows come back null. Client filters act in tblboholdingmast, and every per-type CTE
        /// joins to it, so a filtered-out client is absent from every column.
        /// </summary>
        public DataTable GetGlobBoHoldingwithvalue(Model.Reports.HoldingSC vHoldingSC)
        {
            DataSet lclbholdingDS = null;
            DbCommand lCmd = null;
            StringBuilder lcstr1 = null;
            string lcCond = string.Empty;
            try
            {

                lcstr1 = new StringBuilder();

                // These are the same optional filters as in GetGlobBoHolding. Here they are
                // spliced into tblboholdingmast, whose FROM list holds tblclmast,
                // tblclbackoffdetails and temppoa.
                if (!string.IsNullOrWhiteSpace(vHoldingSC.CBRANCHCODE))
                {
                    lcCond += string.Format(" And Tblclmast.Cbranchcode = '{0}' ", SqlText(vHoldingSC.CBRANCHCODE));
                }

                if (!string.IsNullOrWhiteSpace(vHoldingSC.CGROUPCODE))
                {
                    lcCond += string.Format(" And Tblclmast.CGROUPCODE = '{0}' ", SqlText(vHoldingSC.CGROUPCODE));
                }
                if (!string.IsNullOrWhiteSpace(vHoldingSC.CFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vHoldingSC.CTOFAMILYCODE))
                {
                    lcCond += string.Format(" And (Tblclmast.Cfamilycode >= '{0}' ", SqlText(vHoldingSC.CFROMFAMILYCODE));
                    lcCond += string.Format(" And Tblclmast.Cfamilycode <= '{0}' )", SqlText(vHoldingSC.CTOFAMILYCODE));
                }
                if ((!string.IsNullOrWhiteSpace(vHoldingSC.CFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vHoldingSC.CTOCLIENTNAME)) && (vHoldingSC.ALPHA == true))
                {
                    lcCond += string.Format(" And (trim(Tblclmast.cClientname) >= '{0}' ", SqlText(vHoldingSC.CFROMCLIENTNAME));
                    lcCond += string.Format(" And trim(Tblclmast.cClientname) <= '{0}' )", SqlText(vHoldingSC.CTOCLIENTNAME));
                }
                if ((!string.IsNullOrWhiteSpace(vHoldingSC.FilterBOID) & !string.IsNullOrWhiteSpace(vHoldingSC.FilterBOID)) && (vHoldingSC.CODE == true))
                {
                    lcCond += string.Format(" And (Tblclmast.Cclientboid >= '{0}' ", SqlText(vHoldingSC.FilterBOID));
                    lcCond += string.Format(" And Tblclmast.Cclientboid <= '{0}' )", SqlText(vHoldingSC.FilterBOID));
                }
                if (!string.IsNullOrWhiteSpace(vHoldingSC.UDSClients) && (vHoldingSC.NONE == true))
                {
                    lcCond += string.Format(" And  Tblclmast.Cclientboid in {0} ", ToSqlInList(vHoldingSC.UDSClients));
                }
                if (vHoldingSC.ExcludeDigital == true)
                {
                    lcCond += " And  tblclbackoffdetails.cDigitalStatus = 'N' ";
                }
                if (vHoldingSC.IncludeDigital == true)
                {
                    lcCond += " And  tblclbackoffdetails.cDigitalStatus = 'Y' ";
                }
                if (vHoldingSC.IsDigitalBounceMail == true)
                {
                    if (vHoldingSC.dDigitalBounceMailFromDate != null && vHoldingSC.dDigitalBounceMailToDate != null)
                    {
                        lcCond += string.Format(" AND  exists (select 'x' from tbldigitalreports where  (trunc(tbldigitalreports.DEMAILSENDDATE)>=to_date('{0}','dd/mm/yyyy')  and trunc(tbldigitalreports.DEMAILSENDDATE)<=to_date('{1}','dd/mm/yyyy')) and tbldigitalreports.cfinancialyear='{2}' and tbldigitalreports.nstatus<>2 and  tbldigitalreports.CFILETYPE='CL-Holding' and tblclmast.cclientboid=tbldigitalreports.CCLIENTCODE  and tblclmast.nfirmnumber=tbldigitalreports.nfirmnumber  ) ", string.Format("{0:dd/MM/yyyy}", vHoldingSC.dDigitalBounceMailFromDate), string.Format("{0:dd/MM/yyyy}", vHoldingSC.dDigitalBounceMailToDate), SqlText(vHoldingSC.FinancialYear));
                    }
                }

                if (vHoldingSC.ExcludeEasy == true)
                {
                    lcCond += " And  (tblclbackoffdetails.cEasiFacility='N' and tblclbackoffdetails.cOmitBoHoldingStatement='N' ) ";
                }
                if (vHoldingSC.IncludeEasy == true)
                {
                    lcCond += " And  (tblclbackoffdetails.cEasiFacility = 'Y' or tblclbackoffdetails.cOmitBoHoldingStatement = 'Y') ";
                }
                // The PoA filters name temppoa, the alias of the PoA derived table in this query.
                if (vHoldingSC.ExcludePoa == true)
                {
                    lcCond += " and temppoa.cClientPOA = 'N' ";
                }
                if (vHoldingSC.IncludePoa == true)
                {
                    lcCond += " and temppoa.cClientPOA = 'Y' ";
                }
                // clparameter reads the firm's closing-rate flags and defaults each to 'Y' when
                // null. It is cross-joined with isindetails, so a firm without a tblparameter row
                // yields no rates, and every value column comes back null.
                lcstr1.AppendLine("   with clparameter as                                                                                                                  ");
                lcstr1.AppendLine("    (select nvl(tblparameter.cgetfacevalue, 'Y') as cgetfacevalue,                                                                      ");
                lcstr1.AppendLine("            nvl(tblparameter.cgetlastclrate, 'Y') as cgetlastclrate,                                                                    ");
                lcstr1.AppendLine("            trunc(tblparameter.dlastclosingdate) as dlastclosingdate                                                                    ");
                lcstr1.AppendLine("       from tblparameter                                                                                                                ");
                lcstr1.AppendFormat("      where tblparameter.nfirmnumber = {0} ), ", vHoldingSC.NFIRMNUMBER);
                // tblboholdingmast is the list of distinct clients with at least one holding row
                // on the date that pass the filters. The final select is driven from it.
                lcstr1.AppendLine(" tblboholdingmast as (select distinct  tblclmast.nfirmnumber,tblclmast.cclientboid   ");
                lcstr1.AppendLine(" from tblclmast,tblboholdingnew ,tblclbackoffdetails, ");
                lcstr1.AppendLine("(select tblclmast.nfirmnumber,tblclmast.cclientboid,max(decode(tblbopoaholder.cclientboid,null,'N','Y')) as cClientPOA ");
                lcstr1.AppendLine(" from tblclmast,tblbopoaholder,tblcompany ");
                lcstr1.AppendLine(" where tblclmast.cclientboid=tblbopoaholder.cclientboid(+)");
                lcstr1.AppendLine(" and tblclmast.nfirmnumber=tblbopoaholder.nfirmnumber(+)");
                lcstr1.AppendFormat(" and tblclmast.nfirmnumber={0} ", vHoldingSC.NFIRMNUMBER);
                lcstr1.AppendLine(" and tblbopoaholder.nholder(+)=1");
                lcstr1.AppendLine(" and tblclmast.nfirmnumber=tblcompany.nfirmnumber");
                lcstr1.AppendLine(" group by tblclmast.nfirmnumber,tblclmast.cclientboid) temppoa ");
                lcstr1.AppendLine(" where tblboholdingnew.nfirmnumber=tblclmast.nfirmnumber ");
                lcstr1.AppendLine(" and tblboholdingnew.cclientboid=tblclmast.cclientboid ");
                // tblclbackoffdetails is outer-joined here, so clients without back-office rows
                // stay unless a digital or easy filter tests those columns.
                lcstr1.AppendLine(" and tblclmast.cclientboid=tblclbackoffdetails.cclientboid(+) ");
                lcstr1.AppendLine(" and tblclmast.nfirmnumber=tblclbackoffdetails.nfirmnumber(+) ");
                lcstr1.AppendFormat(" and tblclmast.nfirmnumber={0} ", vHoldingSC.NFIRMNUMBER);
                lcstr1.AppendFormat(" and tblboholdingnew.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                lcstr1.AppendLine(" and tblclmast.nfirmnumber= temppoa.nfirmnumber(+) ");
                lcstr1.AppendLine(" and tblclmast.cclientboid=temppoa.cclientboid(+) ");
                if (!string.IsNullOrWhiteSpace(lcCond))
                {
                    lcstr1.AppendLine(lcCond);
                }
                // isindetails holds each ISIN held by the firm on the date once, so the rate
                // function below runs once per ISIN rather than once per holding row.
                lcstr1.AppendLine("   ), isindetails as                                                                                                                       ");
                lcstr1.AppendLine("    (select distinct tblboholdingnew.cisincode                                                                                          ");
                lcstr1.AppendLine("       from tblboholdingnew                                                                                                             ");
                lcstr1.AppendFormat("      where tblboholdingnew.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                lcstr1.AppendFormat("        and tblboholdingnew.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ), ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                // tblclosingrate gives one rate per ISIN.
                lcstr1.AppendLine("   tblclosingrate as                                                                                                                    ");
                lcstr1.AppendLine("    (select isindetails.cisincode,                                                                                                      ");
                // The rate comes from the newclosingrate database object for the ISIN and market
                // date, shaped by the two clparameter flags; its getrate member returns the
                // number.
                lcstr1.AppendFormat("            dpcdsl.newclosingrate(isindetails.cisincode, to_date('{0}','dd/mm/yyyy') , clparameter.cgetfacevalue, clparameter.cgetlastclrate)       ", vHoldingSC.DMARKETDATE.Date.ToString("dd/MM/yyyy"));
                lcstr1.AppendLine("            .getrate() as nclosingrate                                                                                                  ");
                lcstr1.AppendLine("       from isindetails, clparameter),                                                                                                  ");
                // freeholding sums quantity × rate over type 1 holdings per client. 100 units at
                // rate 12 plus 20 units at rate 5 give nfree 1300.
                lcstr1.AppendLine("   freeholding as                                                                                                                       ");
                lcstr1.AppendLine("    (select tblboholdingnew.nfirmnumber,                                                                                                ");
                lcstr1.AppendLine("            tblboholdingnew.cclientboid,                                                                                                ");
                lcstr1.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as nfree                                                                          ");
                lcstr1.AppendLine("       from tblboholdingnew, tblclosingrate, isindetails ,tblboholdingmast                                                                                ");
                lcstr1.AppendFormat("      where tblboholdingnew.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                lcstr1.AppendFormat("        and tblboholdingnew.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                lcstr1.AppendLine("        and tblboholdingnew.nholdingtype = 1                                                                                            ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = tblclosingrate.cisincode                                                                        ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = isindetails.cisincode                                                                           ");
                lcstr1.AppendLine("        and tblboholdingnew.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                lcstr1.AppendLine("        and tblboholdingnew.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                lcstr1.AppendLine("      group by tblboholdingnew.nfirmnumber,                                                                                             ");
                lcstr1.AppendLine("               tblboholdingnew.cclientboid),                                                                                             ");
                // Each CTE from here on repeats the freeholding pattern for one holding type and
                // one output column, so a change to the join or date logic must be made in all
                // twelve.
                lcstr1.AppendLine("   lockinholding as                                                                                                                     ");
                lcstr1.AppendLine("    (select tblboholdingnew.nfirmnumber,                                                                                                ");
                lcstr1.AppendLine("            tblboholdingnew.cclientboid,                                                                                                ");
                // lockinholding covers type 2 and feeds nlockinvalue.
                lcstr1.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as nlockin                                                                        ");
                lcstr1.AppendLine("       from tblboholdingnew, tblclosingrate, isindetails ,tblboholdingmast                                                              ");
                lcstr1.AppendFormat("      where tblboholdingnew.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                lcstr1.AppendFormat("        and tblboholdingnew.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                lcstr1.AppendLine("        and tblboholdingnew.nholdingtype = 2                                                                                            ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = tblclosingrate.cisincode                                                                        ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = isindetails.cisincode                                                                           ");
                lcstr1.AppendLine("        and tblboholdingnew.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                lcstr1.AppendLine("        and tblboholdingnew.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                lcstr1.AppendLine("      group by tblboholdingnew.nfirmnumber,                                                                                             ");
                lcstr1.AppendLine("               tblboholdingnew.cclientboid),                                                                                             ");
                // pledgeholding covers type 3 and feeds npledgevalue.
                lcstr1.AppendLine("   pledgeholding as                                                                                                                     ");
                lcstr1.AppendLine("    (select tblboholdingnew.nfirmnumber,                                                                                                ");
                lcstr1.AppendLine("            tblboholdingnew.cclientboid,                                                                                                ");
                lcstr1.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as npledge                                                                        ");
                lcstr1.AppendLine("       from tblboholdingnew, tblclosingrate, isindetails ,tblboholdingmast                                                                               ");
                lcstr1.AppendFormat("      where tblboholdingnew.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                lcstr1.AppendFormat("        and tblboholdingnew.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                lcstr1.AppendLine("        and tblboholdingnew.nholdingtype = 3                                                                                            ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = tblclosingrate.cisincode                                                                        ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = isindetails.cisincode                                                                           ");
                lcstr1.AppendLine("        and tblboholdingnew.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                lcstr1.AppendLine("        and tblboholdingnew.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                lcstr1.AppendLine("      group by tblboholdingnew.nfirmnumber,                                                                                             ");
                lcstr1.AppendLine("               tblboholdingnew.cclientboid),                                                                                             ");
                // earmarkedholding covers type 4 and feeds nearmarkedvalue.
                lcstr1.AppendLine("   earmarkedholding as                                                                                                                  ");
                lcstr1.AppendLine("    (select tblboholdingnew.nfirmnumber,                                                                                                ");
                lcstr1.AppendLine("            tblboholdingnew.cclientboid,                                                                                                ");
                lcstr1.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as nearmarked                                                                     ");
                lcstr1.AppendLine("       from tblboholdingnew, tblclosingrate, isindetails ,tblboholdingmast                                                                               ");
                lcstr1.AppendFormat("      where tblboholdingnew.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                lcstr1.AppendFormat("        and tblboholdingnew.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                lcstr1.AppendLine("        and tblboholdingnew.nholdingtype = 4                                                                                            ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = tblclosingrate.cisincode                                                                        ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = isindetails.cisincode                                                                           ");
                lcstr1.AppendLine("        and tblboholdingnew.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                lcstr1.AppendLine("        and tblboholdingnew.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                lcstr1.AppendLine("      group by tblboholdingnew.nfirmnumber,                                                                                             ");
                lcstr1.AppendLine("               tblboholdingnew.cclientboid),                                                                                             ");
                // safekeepholding covers type 5 and feeds safekeepvalue; that alias has no leading
                // n, unlike the others.
                lcstr1.AppendLine("   safekeepholding as                                                                                                                   ");
                lcstr1.AppendLine("    (select tblboholdingnew.nfirmnumber,                                                                                                ");
                lcstr1.AppendLine("            tblboholdingnew.cclientboid,                                                                                                ");
                lcstr1.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as nsafekeep                                                                      ");
                lcstr1.AppendLine("       from tblboholdingnew, tblclosingrate, isindetails  ,tblboholdingmast                                                                              ");
                lcstr1.AppendFormat("      where tblboholdingnew.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                lcstr1.AppendFormat("        and tblboholdingnew.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                lcstr1.AppendLine("        and tblboholdingnew.nholdingtype = 5                                                                                            ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = tblclosingrate.cisincode                                                                        ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = isindetails.cisincode                                                                           ");
                lcstr1.AppendLine("        and tblboholdingnew.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                lcstr1.AppendLine("        and tblboholdingnew.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                lcstr1.AppendLine("      group by tblboholdingnew.nfirmnumber,                                                                                             ");
                lcstr1.AppendLine("               tblboholdingnew.cclientboid),                                                                                             ");
                // rematpendholding covers type 6 and feeds nrematpendvalue.
                lcstr1.AppendLine("   rematpendholding as                                                                                                                  ");
                lcstr1.AppendLine("    (select tblboholdingnew.nfirmnumber,                                                                                                ");
                lcstr1.AppendLine("            tblboholdingnew.cclientboid,                                                                                                ");
                lcstr1.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as nrematpend                                                                     ");
                lcstr1.AppendLine("       from tblboholdingnew, tblclosingrate, isindetails ,tblboholdingmast                                                                               ");
                lcstr1.AppendFormat("      where tblboholdingnew.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                lcstr1.AppendFormat("        and tblboholdingnew.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                lcstr1.AppendLine("        and tblboholdingnew.nholdingtype = 6                                                                                            ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = tblclosingrate.cisincode                                                                        ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = isindetails.cisincode                                                                           ");
                lcstr1.AppendLine("        and tblboholdingnew.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                lcstr1.AppendLine("        and tblboholdingnew.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                lcstr1.AppendLine("      group by tblboholdingnew.nfirmnumber,                                                                                             ");
                lcstr1.AppendLine("               tblboholdingnew.cclientboid),                                                                                             ");
                // pledgeorholding covers type 7 and feeds npledgeorvalue.
                lcstr1.AppendLine("   pledgeorholding as                                                                                                                   ");
                lcstr1.AppendLine("    (select tblboholdingnew.nfirmnumber,                                                                                                ");
                lcstr1.AppendLine("            tblboholdingnew.cclientboid,                                                                                                ");
                lcstr1.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as npledgeor                                                                     ");
                lcstr1.AppendLine("       from tblboholdingnew, tblclosingrate, isindetails ,tblboholdingmast                                                                               ");
                lcstr1.AppendFormat("      where tblboholdingnew.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                lcstr1.AppendFormat("        and tblboholdingnew.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                lcstr1.AppendLine("        and tblboholdingnew.nholdingtype = 7                                                                                            ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = tblclosingrate.cisincode                                                                        ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = isindetails.cisincode                                                                           ");
                lcstr1.AppendLine("        and tblboholdingnew.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                lcstr1.AppendLine("        and tblboholdingnew.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                lcstr1.AppendLine("      group by tblboholdingnew.nfirmnumber,                                                                                             ");
                lcstr1.AppendLine("               tblboholdingnew.cclientboid),                                                                                             ");
                // lockinremholding covers type 8 and feeds nlockinrematvalue.
                lcstr1.AppendLine("   lockinremholding as                                                                                                                  ");
                lcstr1.AppendLine("    (select tblboholdingnew.nfirmnumber,                                                                                                ");
                lcstr1.AppendLine("            tblboholdingnew.cclientboid,                                                                                                ");
                lcstr1.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as nlockinremat                                                                   ");
                lcstr1.AppendLine("       from tblboholdingnew, tblclosingrate, isindetails ,tblboholdingmast                                                                               ");
                lcstr1.AppendFormat("      where tblboholdingnew.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                lcstr1.AppendFormat("        and tblboholdingnew.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                lcstr1.AppendLine("        and tblboholdingnew.nholdingtype = 8                                                                                            ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = tblclosingrate.cisincode                                                                        ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = isindetails.cisincode                                                                           ");
                lcstr1.AppendLine("        and tblboholdingnew.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                lcstr1.AppendLine("        and tblboholdingnew.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                lcstr1.AppendLine("      group by tblboholdingnew.nfirmnumber,                                                                                             ");
                lcstr1.AppendLine("               tblboholdingnew.cclientboid),                                                                                             ");
                // dematpendholding covers type 10; no CTE reads type 9.
                lcstr1.AppendLine("   dematpendholding as                                                                                                                  ");
                lcstr1.AppendLine("    (select tblboholdingnew.nfirmnumber,                                                                                                ");
                lcstr1.AppendLine("            tblboholdingnew.cclientboid,                                                                                                ");
                lcstr1.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as ndematpend                                                                     ");
                lcstr1.AppendLine("       from tblboholdingnew, tblclosingrate, isindetails ,tblboholdingmast                                                                               ");
                lcstr1.AppendFormat("      where tblboholdingnew.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                lcstr1.AppendFormat("        and tblboholdingnew.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                lcstr1.AppendLine("        and tblboholdingnew.nholdingtype = 10                                                                                           ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = tblclosingrate.cisincode                                                                        ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = isindetails.cisincode                                                                           ");
                lcstr1.AppendLine("        and tblboholdingnew.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                lcstr1.AppendLine("        and tblboholdingnew.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                lcstr1.AppendLine("      group by tblboholdingnew.nfirmnumber,                                                                                             ");
                lcstr1.AppendLine("               tblboholdingnew.cclientboid),                                                                                             ");
                // dematcloseholding covers type 11 and feeds ndematclosevalue.
                lcstr1.AppendLine("   dematcloseholding as                                                                                                                 ");
                lcstr1.AppendLine("    (select tblboholdingnew.nfirmnumber,                                                                                                ");
                lcstr1.AppendLine("            tblboholdingnew.cclientboid,                                                                                                ");
                lcstr1.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as ndematclose                                                                    ");
                lcstr1.AppendLine("       from tblboholdingnew, tblclosingrate, isindetails ,tblboholdingmast                                                                               ");
                lcstr1.AppendFormat("      where tblboholdingnew.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                lcstr1.AppendFormat("        and tblboholdingnew.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                lcstr1.AppendLine("        and tblboholdingnew.nholdingtype = 11                                                                                           ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = tblclosingrate.cisincode                                                                        ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = isindetails.cisincode                                                                           ");
                lcstr1.AppendLine("        and tblboholdingnew.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                lcstr1.AppendLine("        and tblboholdingnew.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                lcstr1.AppendLine("      group by tblboholdingnew.nfirmnumber,                                                                                             ");
                lcstr1.AppendLine("               tblboholdingnew.cclientboid),                                                                                             ");
                // lendingholding covers type 12 and feeds nlendingvalue.
                lcstr1.AppendLine("   lendingholding as                                                                                                                    ");
                lcstr1.AppendLine("    (select tblboholdingnew.nfirmnumber,                                                                                                ");
                lcstr1.AppendLine("            tblboholdingnew.cclientboid,                                                                                                ");
                lcstr1.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as nlending                                                                      ");
                lcstr1.AppendLine("       from tblboholdingnew, tblclosingrate, isindetails  ,tblboholdingmast                                                                              ");
                lcstr1.AppendFormat("      where tblboholdingnew.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                lcstr1.AppendFormat("        and tblboholdingnew.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                lcstr1.AppendLine("        and tblboholdingnew.nholdingtype = 12                                                                                           ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = tblclosingrate.cisincode                                                                        ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = isindetails.cisincode                                                                           ");
                lcstr1.AppendLine("        and tblboholdingnew.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                lcstr1.AppendLine("        and tblboholdingnew.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                lcstr1.AppendLine("      group by tblboholdingnew.nfirmnumber,                                                                                             ");
                lcstr1.AppendLine("               tblboholdingnew.cclientboid),                                                                                             ");
                // plsetupholding covers type 13 and is the last CTE, so it ends without a comma
                // before the main select.
                lcstr1.AppendLine("   plsetupholding as                                                                                                                    ");
                lcstr1.AppendLine("    (select tblboholdingnew.nfirmnumber,                                                                                                ");
                lcstr1.AppendLine("            tblboholdingnew.cclientboid,                                                                                                ");
                lcstr1.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as npledgesetup                                                                   ");
                lcstr1.AppendLine("       from tblboholdingnew, tblclosingrate, isindetails,tblboholdingmast                                                                                ");
                lcstr1.AppendFormat("      where tblboholdingnew.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                lcstr1.AppendFormat("        and tblboholdingnew.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                lcstr1.AppendLine("        and tblboholdingnew.nholdingtype = 13                                                                                           ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = tblclosingrate.cisincode                                                                        ");
                lcstr1.AppendLine("        and tblboholdingnew.cisincode = isindetails.cisincode                                                                           ");
                lcstr1.AppendLine("        and tblboholdingnew.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                lcstr1.AppendLine("        and tblboholdingnew.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                lcstr1.AppendLine("      group by tblboholdingnew.nfirmnumber,                                                                                             ");
                lcstr1.AppendLine("               tblboholdingnew.cclientboid)                                                                                             ");
                // Each value column is null, not 0, for a client with no holdings of that type.
                lcstr1.AppendLine("   select tblboholdingmast.nfirmnumber,                                                                                                  ");
                lcstr1.AppendLine("          tblboholdingmast.cclientboid,                                                                                                  ");
                lcstr1.AppendLine("          freeholding.nfree  as nfreevalue,                                                                                         ");
                lcstr1.AppendLine("          lockinholding.nlockin  as nlockinvalue,                                                                                   ");
                lcstr1.AppendLine("          pledgeholding.npledge  as npledgevalue,                                                                                   ");
                lcstr1.AppendLine("          earmarkedholding.nearmarked  as nearmarkedvalue,                                                                          ");
                lcstr1.AppendLine("          safekeepholding.nsafekeep  as safekeepvalue,                                                                              ");
                lcstr1.AppendLine("          rematpendholding.nrematpend  as nrematpendvalue,                                                                          ");
                lcstr1.AppendLine("          pledgeorholding.npledgeor  as npledgeorvalue,                                                                             ");
                lcstr1.AppendLine("          lockinremholding.nlockinremat  as nlockinrematvalue,                                                                      ");
                lcstr1.AppendLine("          dematpendholding.ndematpend  as ndematpendvalue,                                                                          ");
                lcstr1.AppendLine("          dematcloseholding.ndematclose  as ndematclosevalue,                                                                       ");
                lcstr1.AppendLine("          lendingholding.nlending as nlendingvalue,                                                                                ");
                lcstr1.AppendLine("          plsetupholding.npledgesetup as nplsetupvalue                                                                             ");
                lcstr1.AppendLine("     from tblboholdingmast,                                                                                                              ");
                lcstr1.AppendLine("          freeholding,                                                                                                                  ");
                lcstr1.AppendLine("          lockinholding,                                                                                                                ");
                lcstr1.AppendLine("          pledgeholding,                                                                                                                ");
                lcstr1.AppendLine("          earmarkedholding,                                                                                                             ");
                lcstr1.AppendLine("          safekeepholding,                                                                                                              ");
                lcstr1.AppendLine("          rematpendholding,                                                                                                             ");
                lcstr1.AppendLine("          pledgeorholding,                                                                                                              ");
                lcstr1.AppendLine("          lockinremholding,                                                                                                             ");
                lcstr1.AppendLine("          dematpendholding,                                                                                                             ");
                lcstr1.AppendLine("          dematcloseholding,                                                                                                            ");
                lcstr1.AppendLine("          lendingholding,                                                                                                               ");
                lcstr1.AppendLine("          plsetupholding                                                                                                                ");
                lcstr1.AppendFormat("    where tblboholdingmast.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                // All twelve joins are outer joins, so a client keeps its row even when it has a
                // single holding type.
                lcstr1.AppendLine("      and tblboholdingmast.nfirmnumber = freeholding.nfirmnumber(+)                                                                      ");
                lcstr1.AppendLine("      and tblboholdingmast.cclientboid = freeholding.cclientboid(+)                                                                      ");
                lcstr1.AppendLine("      and tblboholdingmast.nfirmnumber = lockinholding.nfirmnumber(+)                                                                    ");
                lcstr1.AppendLine("      and tblboholdingmast.cclientboid = lockinholding.cclientboid(+)                                                                    ");
                lcstr1.AppendLine("      and tblboholdingmast.nfirmnumber = pledgeholding.nfirmnumber(+)                                                                    ");
                lcstr1.AppendLine("      and tblboholdingmast.cclientboid = pledgeholding.cclientboid(+)                                                                    ");
                lcstr1.AppendLine("      and tblboholdingmast.nfirmnumber = earmarkedholding.nfirmnumber(+)                                                                 ");
                lcstr1.AppendLine("      and tblboholdingmast.cclientboid = earmarkedholding.cclientboid(+)                                                                 ");
                lcstr1.AppendLine("      and tblboholdingmast.nfirmnumber = safekeepholding.nfirmnumber(+)                                                                  ");
                lcstr1.AppendLine("      and tblboholdingmast.cclientboid = safekeepholding.cclientboid(+)                                                                  ");
                lcstr1.AppendLine("      and tblboholdingmast.nfirmnumber = rematpendholding.nfirmnumber(+)                                                                 ");
                lcstr1.AppendLine("      and tblboholdingmast.cclientboid = rematpendholding.cclientboid(+)                                                                 ");
                lcstr1.AppendLine("      and tblboholdingmast.nfirmnumber = pledgeorholding.nfirmnumber(+)                                                                  ");
                lcstr1.AppendLine("      and tblboholdingmast.cclientboid = pledgeorholding.cclientboid(+)                                                                  ");
                lcstr1.AppendLine("      and tblboholdingmast.nfirmnumber = lockinremholding.nfirmnumber(+)                                                                 ");
                lcstr1.AppendLine("      and tblboholdingmast.cclientboid = lockinremholding.cclientboid(+)                                                                 ");
                lcstr1.AppendLine("      and tblboholdingmast.nfirmnumber = dematpendholding.nfirmnumber(+)                                                                 ");
                lcstr1.AppendLine("      and tblboholdingmast.cclientboid = dematpendholding.cclientboid(+)                                                                 ");
                lcstr1.AppendLine("      and tblboholdingmast.nfirmnumber = dematcloseholding.nfirmnumber(+)                                                                ");
                lcstr1.AppendLine("      and tblboholdingmast.cclientboid = dematcloseholding.cclientboid(+)                                                                ");
                lcstr1.AppendLine("      and tblboholdingmast.nfirmnumber = lendingholding.nfirmnumber(+)                                                                   ");
                lcstr1.AppendLine("      and tblboholdingmast.cclientboid = lendingholding.cclientboid(+)                                                                   ");
                lcstr1.AppendLine("      and tblboholdingmast.nfirmnumber = plsetupholding.nfirmnumber(+)                                                                   ");
                lcstr1.AppendLine("      and tblboholdingmast.cclientboid = plsetupholding.cclientboid(+)                                                                   ");
                // Rows are ordered by firm and client.
                lcstr1.AppendLine("    order by tblboholdingmast.nfirmnumber, tblboholdingmast.cclientboid                                                                   ");


                lCmd = currentDatabase.GetSqlStringCommand(lcstr1.ToString());
                lclbholdingDS = currentDatabase.ExecuteDataSet(lCmd);
            }
            catch (Exception lce)
            {
                DALException.SendException(lce);
            }
            finally
            {
                if (lCmd != null)
                    lCmd.Dispose();
            }
            // The first table of the data set is returned.
            return lclbholdingDS.Tables[0];
        }
        #region WEBREPORT
        /// <summary>
        /// Returns ISIN codes with their short names in a DataSet. A blank visin returns every
        /// tblisin row; otherwise only the row for that exact code is returned.
        /// </summary>
        public DataSet GetISIN(string visin)
        {
            DataSet lclbholdingDS = null;
            DbCommand lCmd = null;
            string lcstr1 = null;
            try
            {

                lcstr1 = " select CISINCODE,cisinshortname from tblisin";
                // The code is matched exactly after quoting, not as a pattern.
                if (!string.IsNullOrWhiteSpace(visin))
                    lcstr1 += string.Format(" where cisincode = '{0}' ", SqlText(visin));
                lCmd = currentDatabase.GetSqlStringCommand(lcstr1);
                lclbholdingDS = currentDatabase.ExecuteDataSet(lCmd);
            }
            catch (Exception lce)
            {
                DALException.SendException(lce);
            }
            finally
            {
                if (lCmd != null)
                    lCmd.Dispose();
            }
            // The whole DataSet is returned here, not only its first table.
            return lclbholdingDS;
        }
        #endregion

        #region Client Holding
        /// <summary>
        /// Produces the client holding report data through MainReport. It first reads the firm's
        /// two closing-rate flags, then passes every HoldingSC setting plus those flags to
        /// MainReport.GetClientHoldingReport and returns its DataSet. A status that does not start
        /// with "OK" gives null; an exception passed to SendException gives the empty DataSet
        /// created here, if that call returns.
        /// </summary>
        public DataSet GetClientHoldingReport(HoldingSC vHoldingSC)
        {
            // A UDS selection without a client list is reported through DALException.SendMessage
            // before any query runs.
            if (vHoldingSC.UDS && string.IsNullOrWhiteSpace(vHoldingSC.UDSClients)) DALException.SendMessage("Please select uds client list");
            DataSet lclbholdingDS = null;
            DbCommand lCmd = null;
            lclbholdingDS = new DataSet();
            try
            {

                // Only the firm number is spliced in. The flags read here go to MainReport in
                // string form as stored.
                var mSQLQuery = string.Format("select tblparameter.cgetlastclrate,tblparameter.CGETFACEVALUE from tblparameter where nfirmnumber= {0} ", vHoldingSC.NFIRMNUMBER);
                DataTable dtblparameter = new DataTable();

                lCmd = currentDatabase.GetSqlStringCommand(mSQLQuery.ToString());

                dtblparameter = currentDatabase.ExecuteDataSet(lCmd).Tables[0];

                // Rows[0] is read directly, so the firm must have a tblparameter row; with none,
                // indexing throws and the exception goes to SendException.
                string cgetlastclrate = dtblparameter.Rows[0]["cgetlastclrate"].ToString();
                string CGETFACEVALUE = dtblparameter.Rows[0]["CGETFACEVALUE"].ToString();

                string lcerr = "";
                // MainReport runs on this class's connection through OraConnection, so it is set
                // before the call.
                var objReport = new MainReport();

                objReport.OraConnection = currentDatabase;
                // The argument order must match MainReport's parameter list exactly, because most
                // of these are strings or booleans and a swap still compiles. lcerr is passed by
                // ref and receives the status text.
                DataSet lcDt = objReport.GetClientHoldingReport(vHoldingSC.NFIRMNUMBER,
                                                             vHoldingSC.DFROMDATE,
                                                             vHoldingSC.DMARKETDATE,
                                                             vHoldingSC.CBRANCHCODE,
                                                             vHoldingSC.CGROUPCODE,
                                                             vHoldingSC.CFROMFAMILYCODE,
                                                             vHoldingSC.CTOFAMILYCODE,
                                                             vHoldingSC.CFROMCLIENTNAME,
                                                             vHoldingSC.CTOCLIENTNAME,
                                                             vHoldingSC.ALPHA,
                                                             vHoldingSC.CFROMCLIENTID,
                                                             vHoldingSC.CTOCLIENTID,
                                                             vHoldingSC.CODE,
                                                             vHoldingSC.UDSClients,
                                                             vHoldingSC.NONE,
                                                             vHoldingSC.SHOWVALUATION,
                                                             vHoldingSC.ShowPledgeHolding,
                                                             vHoldingSC.ExcludeDigital,
                                                             vHoldingSC.IncludeDigital,
                                                             vHoldingSC.IsDigitalBounceMail,
                                                             vHoldingSC.dDigitalBounceMailFromDate,
                                                             vHoldingSC.dDigitalBounceMailToDate,
                                                             vHoldingSC.FinancialYear,
                                                             vHoldingSC.ExcludeEasy,
                                                             vHoldingSC.IncludeEasy,
                                                             vHoldingSC.ExcludePoa,
                                                             vHoldingSC.IncludePoa,
                                                             vHoldingSC.IsBranchLogin,
                                                             vHoldingSC.UserName,
                                                             vHoldingSC.cHoldnm,
                                                             vHoldingSC.IsPermanentAddress,
                                                             vHoldingSC.IsNoholding,
                                                             vHoldingSC.NSORTORDER,
                                                             vHoldingSC.NEXCHANGEID,
                                                             Convert.ToString(vHoldingSC.REPORTOUTPUTTYPE),
                                                             vHoldingSC.IsClientList,
                                                             cgetlastclrate,
                                                             CGETFACEVALUE,
                                                             vHoldingSC.IsNewClosingRate,
                                                               ref lcerr, true
                                                           );
                // Only the first two characters of the trimmed status are compared: "OK" and
                // anything that starts with it, such as "OK done", pass; any other text returns
                // null. The status must hold at least two characters for Substring to succeed.
                if (lcerr.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                // The report object is released before the result is returned.
                objReport = null;
                return lcDt;
            }
            catch (Exception lce)
            {
                DALException.SendException(lce);
            }
            finally
            {
                if (lCmd != null)
                    lCmd.Dispose();
            }
            return lclbholdingDS;

        }


        /// <summary>
        /// Fills vStringHold and vStringNoHold through MainReport.Clientholdingquery on this
        /// class's connection. Several arguments are not forwarded: the form name is always
        /// "HoldingNewCLINFO", and exclude-AMC, start and end dates, the amount filter and bill
        /// dates are replaced by fixed values.
        /// </summary>
        public void Clientholdingquery(StringBuilder vStringHold, StringBuilder vStringNoHold,
        bool vShowValue, string vDigitalBouncemailFile, int vFirmNumber, string vClosingDate,
        string vHoldingdate, int vExchangeId, string vReportDestination, bool vShowPledgeeHolding, bool vNohold,
         bool vPermAddr, string vStringCond, string vAddrQuery, string vFormName, string vFinancialyear,
         string vLedgerDate, bool vExcludeAmc, string vStartDate, string vEndDate, bool vIsFilteramt, double vFilteramt,
         string vdBillFromdate, string vdBillTodate, string vCGETFACEVALUE, string vcgetlastclrate)
        {
            try
            {
                var objReport = new MainReport();

                objReport.OraConnection = currentDatabase;
                // The builders are filled in place; the method returns nothing and callers read
                // the builders afterwards.
                objReport.Clientholdingquery(vStringHold, vStringNoHold, vShowValue, vDigitalBouncemailFile,
                                             vFirmNumber, vClosingDate.ToString(), vHoldingdate.ToString(),
                                             vExchangeId, vReportDestination, vShowPledgeeHolding, vNohold,
                                             vPermAddr, vStringCond, vAddrQuery, "HoldingNewCLINFO", vFinancialyear,
                                             vLedgerDate.ToString(), false, " ", " ", false, 0, " ",
                                             " ", vCGETFACEVALUE, vcgetlastclrate, true);

            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
        }

        /// <summary>
        /// Builds the transaction zoom report. It prepares client filters, an ISIN range, an
        /// address query, holding and transaction SQL from ReportTranStDAL, a ledger balance query
        /// and a notes query, then passes all the SQL text to the sp_getclientholdingquery
        /// procedure. The procedure returns five cursors, loaded as named tables. Output types
        /// other than PDF, Excel, Zoom and BinaryPDF skip the call and return an empty DataSet.
        /// </summary>
        public DataSet GetClientTranStReportZoom(TransactionSC vTransactionSC)
        {
            DataSet lclbholdingDS = null;
            DbCommand lCmd = null;
            string lcCond = string.Empty;
            StringBuilder lcclientaddrsql = null;
            StringBuilder dysql2 = null;
            StringBuilder dsql2 = null;
            StringBuilder lclholdingsql1 = null;
            StringBuilder lclholdingsql2 = null;
            StringBuilder lcclientledgersql = null;
            StringBuilder lcclientclosingsql = null;
            string lcAccountType = string.Empty;
            string lcReportNoteSql = string.Empty;
            string lcIs = string.Empty;
            string lckx = string.Empty;


            try
            {
                lclbholdingDS = new DataSet();
                #region Address Condition

                // lcCond here is shared by the address query, ReportTranStDAL and the ledger
                // query, so its columns must exist in all of them: tblclmast and
                // tblclbackoffdetails.
                if (!string.IsNullOrWhiteSpace(vTransactionSC.CBRANCHCODE))
                {
                    lcCond += string.Format(" And Tblclmast.Cbranchcode = '{0}' ", SqlText(vTransactionSC.CBRANCHCODE));
                }

                if (!string.IsNullOrWhiteSpace(vTransactionSC.CFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vTransactionSC.CTOFAMILYCODE))
                {
                    lcCond += string.Format(" And (Tblclmast.Cfamilycode >= '{0}' ", SqlText(vTransactionSC.CFROMFAMILYCODE));
                    lcCond += string.Format(" And Tblclmast.Cfamilycode <= '{0}' )", SqlText(vTransactionSC.CTOFAMILYCODE));
                }

                // Unlike the holding methods, the name and UDS filters do not depend on ALPHA or
                // NONE here; non-blank values are enough.
                if (!string.IsNullOrWhiteSpace(vTransactionSC.CFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vTransactionSC.CTOCLIENTNAME))
                {
                    lcCond += string.Format(" And (Tblclmast.cClientname >= '{0}' ", SqlText(vTransactionSC.CFROMCLIENTNAME));
                    lcCond += string.Format(" And Tblclmast.cClientname <= '{0}' )", SqlText(vTransactionSC.CTOCLIENTNAME));
                }

                // The client id range uses separate lower and upper bounds, CFROMCLIENTID and
                // CTOCLIENTID.
                if (!string.IsNullOrWhiteSpace(vTransactionSC.CFROMCLIENTID) & !string.IsNullOrWhiteSpace(vTransactionSC.CTOCLIENTID))
                {
                    lcCond += string.Format(" And (Tblclmast.Cclientboid >= '{0}' ", SqlText(vTransactionSC.CFROMCLIENTID));
                    lcCond += string.Format(" And Tblclmast.Cclientboid <= '{0}' )", SqlText(vTransactionSC.CTOCLIENTID));
                }

                if (!string.IsNullOrWhiteSpace(vTransactionSC.UDSClients))
                {
                    lcCond += string.Format(" And  Tblclmast.Cclientboid in {0} ", ToSqlInList(vTransactionSC.UDSClients));
                }

                if (vTransactionSC.ExcludeDigital == true)
                {
                    lcCond += " And  tblclbackoffdetails.cDigitalStatus = 'N' ";
                }
                if (vTransactionSC.IncludeDigital == true)
                {
                    lcCond += " And  tblclbackoffdetails.cDigitalStatus = 'Y' ";
                }

                // The easy filters test the transaction-statement flags CEASIESTFACILITY and
                // COMITTRANSACTIONSTATEMENT, not the holding-statement flags used by the holding
                // methods.
                if (vTransactionSC.ExcludeEasy == true)
                {
                    lcCond += " And  (tblclbackoffdetails.CEASIESTFACILITY ='N' and tblclbackoffdetails.COMITTRANSACTIONSTATEMENT='N' )  ";
                }
                if (vTransactionSC.IncludeEasy == true)
                {
                    lcCond += " And  (tblclbackoffdetails.CEASIESTFACILITY = 'Y' or tblclbackoffdetails.COMITTRANSACTIONSTATEMENT = 'Y') ";
                }
                #endregion

                #region holding Condition
                lcIs = string.Empty; lckx = string.Empty;
                // An ISIN range is applied only when both ends are given. The same bounds are
                // written twice: lcIs for transaction history and lckx for holdings, because each
                // fragment names its own table.
                if (!string.IsNullOrWhiteSpace(vTransactionSC.FromIsin) & !string.IsNullOrWhiteSpace(vTransactionSC.ToIsin))
                {
                    lcIs = string.Format(" and tbltrnhistorynew.cisincode>='{0}'  and tbltrnhistorynew.cisincode<= '{1}'  ", SqlText(vTransactionSC.FromIsin.Trim()), SqlText(vTransactionSC.ToIsin.Trim()));
                    lckx = string.Format(" and  tblboholdingnew.cisincode>='{0}'  and tblboholdingnew.cisincode<= '{1}'  ", SqlText(vTransactionSC.FromIsin.Trim()), SqlText(vTransactionSC.ToIsin.Trim()));
                }
                #endregion

                #region Address query
                // The address query gives one row per client, with formatted address lines, holder
                // names, status text and PoA flag.
                lcclientaddrsql = new StringBuilder();
                lcclientaddrsql.AppendFormat("select tblclmast.NFIRMNUMBER AS NFIRMNUMBER,tblclmast.cclientboid as cclientboid, tblbrmast.cbranchname AS cbranchname, ");
                lcclientaddrsql.AppendFormat("tblclmast.cfamilycode AS CFAMILYCODE,tblfamily.cFamilyNAME, tblclmast.cclientname AS CCLIENTNAME,tblclmast.cbranchcode AS CBRANCHCODE, ");
                lcclientaddrsql.AppendFormat("nvl(tblcldetails.cemailaddress,' ') AS cemailaddress, ");
                if (vTransactionSC.IsPermanentAddress)
                {
                    lcclientaddrsql.AppendFormat(" decode(trim(nvl(tblcldetails.CPCLIENTADDRESS1,' ')),'',nvl(tblcldetails.cclientaddress1,' '),nvl(tblcldetails.CPCLIENTADDRESS1,' ') ) AS cclientaddress1, ");
                    lcclientaddrsql.AppendFormat(" decode(trim(nvl(tblcldetails.CPCLIENTADDRESS1,' ')),'',nvl(tblcldetails.cclientaddress2,' '),nvl(tblcldetails.CPCLIENTADDRESS2,' ') ) AS cclientaddress2, ");
                    lcclientaddrsql.AppendFormat(" decode(trim(nvl(tblcldetails.CPCLIENTADDRESS1,' ')),'',nvl(tblcldetails.cclientaddress3,' '),nvl(tblcldetails.CPCLIENTADDRESS3,' ') ) AS cclientaddress3, ");
                    // City and pin merge into one field. City X with pin 100 gives "X, Pin : 100";
                    // with no city it is just "Pin : 100".
                    lcclientaddrsql.AppendFormat("decode(trim(nvl(tblcldetails.CPCLIENTADDRESS1,' ')),'',decode(nvl(tblcldetails.cclientcity,''),'','',nvl(tblcldetails.cclientcity,' ')||', ') || 'Pin : ' || nvl(tblcldetails.cclientpincode,' '), decode(nvl(tblcldetails.CPclientcity,''),'','',nvl(tblcldetails.CPclientcity,' ')||', ') || 'Pin : ' || nvl(tblcldetails.CPclientpincode,' ')) AS cclientcityPin, ");
                    lcclientaddrsql.AppendFormat("decode(trim(nvl(tblcldetails.CPCLIENTADDRESS1,' ')),'',decode(nvl(tblcldetails.cclientstate,''),'','',nvl(tblcldetails.cclientstate,' ')||', ')||nvl(tblcldetails.cclientcountry,' ') , decode(nvl(tblcldetails.CPclientstate,''),'','',nvl(tblcldetails.CPclientstate,' ')||', ')||nvl(tblcldetails.CPclientcountry,' ')) AS cclientstatecountry, ");
                    // Telephone and fax are prefixed "Tel No. " and " Fax :  " only when present,
                    // so a client with neither gets an empty field.
                    lcclientaddrsql.AppendFormat("decode(trim(nvl(tblcldetails.CPCLIENTADDRESS1,' ')),'',decode(nvl(tblcldetails.CCLIENTTELEPHONENO,''),'','','Tel No. '||nvl(tblcldetails.CCLIENTTELEPHONENO,' ')) || decode(nvl(tblcldetails.CCLIENTFAXNO,''),'','',' Fax :  '||nvl(tblcldetails.CCLIENTFAXNO,' ')) ,decode(nvl(tblcldetails.cpCLIENTTELEPHONENO,''),'','','Tel No. '||nvl(tblcldetails.cpCLIENTTELEPHONENO,' ')) || decode(nvl(tblcldetails.cpCLIENTFAXNO,''),'','',' Fax :  '||nvl(tblcldetails.cpCLIENTFAXNO,' '))) as CCLIENTPHONEFAXNO , ");
                }
                else
                {
                    lcclientaddrsql.AppendFormat("nvl(tblcldetails.cclientaddress1,'') AS cclientaddress1, ");
                    lcclientaddrsql.AppendFormat("nvl(tblcldetails.cclientaddress2,'') AS cclientaddress2, ");
                    lcclientaddrsql.AppendFormat("nvl(tblcldetails.cclientaddress3,'') AS cclientaddress3, ");
                    lcclientaddrsql.AppendFormat("decode(nvl(tblcldetails.cclientcity,''),'','',nvl(tblcldetails.cclientcity,' ')||', ') || 'Pin : ' || nvl(tblcldetails.cclientpincode,' ') AS cclientcityPin, ");
                    lcclientaddrsql.AppendFormat("decode(nvl(tblcldetails.cclientstate,''),'','',nvl(tblcldetails.cclientstate,' ')||', ')||nvl(tblcldetails.cclientcountry,' ')  AS cclientstatecountry, ");
                    lcclientaddrsql.AppendFormat("decode(nvl(tblcldetails.CCLIENTTELEPHONENO,''),'','','Tel No. '||nvl(tblcldetails.CCLIENTTELEPHONENO,' ')) || decode(nvl(tblcldetails.CCLIENTFAXNO,''),'','',' Fax :  '||nvl(tblcldetails.CCLIENTFAXNO,' ')) as CCLIENTPHONEFAXNO , ");
                }
                lcclientaddrsql.AppendFormat("tblclmast.CLDCLIENTCODE as CLDCLIENTCODE, ");
                // Holder name parts are joined without separators here, unlike GetGlobBoHolding,
                // which puts spaces between them.
                lcclientaddrsql.AppendFormat("nvl(tblcuststholder.cshsuffix,'')||nvl(tblcuststholder.cshtitle,'')||nvl(tblcuststholder.cshfirstname,'') || nvl(tblcuststholder.cshmiddlename,'') || nvl(tblcuststholder.cshlastname,'')  as cClientShName,");
                lcclientaddrsql.AppendFormat("nvl(tblcuststholder.cthsuffix,'')||nvl(tblcuststholder.cthtitle,'')||nvl(tblcuststholder.cthfirstname,'')||nvl(tblcuststholder.cthmiddlename,'')||nvl(tblcuststholder.cthlastname,'') as cClientThName, ");
                lcclientaddrsql.AppendFormat("tblcuststatus.ccustomerstatus as ccustomerstatus, ");
                lcclientaddrsql.AppendFormat("tblcustsubstatus.ccustomerstatus as cCustomerSubStatus, ");
                lcclientaddrsql.AppendFormat("tbldpstatus.cdpstatusdescription , ");
                // cguardianname and ccustomercategory are filled with single spaces so the row
                // layout matches the placeholder row built later.
                lcclientaddrsql.AppendFormat(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA ,' ' as cguardianname , ' ' as ccustomercategory ,NVL(translate(TBLCLBACKOFFDETAILS.CEMAILADDRESSCC,',',';'),' ') as CEMAILADDRESSCC,NVL(translate(TBLCLBACKOFFDETAILS.CEMAILADDRESSBCC,',',';'),' ') as CEMAILADDRESSBCC  ");

                // tblclientpoa is outer-joined only; none of its columns are selected.
                lcclientaddrsql.AppendFormat("from tblclmast, tblbrmast,tblfamily, tblclbackoffdetails, tblcldetails, tblclientpoa, tblcuststholder, tblcuststatus,");
                lcclientaddrsql.AppendFormat("tblcustsubstatus, tbldpstatus, tblcustproduct, ");
                lcclientaddrsql.AppendFormat(" (select tblclmast.nfirmnumber,tblclmast.cclientboid,max(decode(tblbopoaholder.cclientboid,null,'N','Y')) as cClientPOA ");
                lcclientaddrsql.AppendFormat(" from tblclmast,tblbopoaholder,tblcompany");
                lcclientaddrsql.AppendFormat(" where tblclmast.cclientboid=tblbopoaholder.cclientboid(+)");
                lcclientaddrsql.AppendFormat(" and tblclmast.nfirmnumber=tblbopoaholder.nfirmnumber(+)");
                if (vTransactionSC.NFIRMNUMBER > 0)
                {
                    lcclientaddrsql.AppendFormat(" and tblclmast.nfirmnumber={0} ", vTransactionSC.NFIRMNUMBER);
                }
                lcclientaddrsql.AppendFormat(" and tblbopoaholder.nholder(+)=1");
                lcclientaddrsql.AppendFormat(" and tblclmast.nfirmnumber=tblcompany.nfirmnumber");
                lcclientaddrsql.AppendFormat(" group by tblclmast.nfirmnumber,tblclmast.cclientboid) tbltemp ");
                // Rows whose BO id equals the internal reference number are left out, as in
                // GetBoHoldingSingle.
                lcclientaddrsql.AppendFormat("where tblclmast.cdpinternalreferenceno != tblclmast.cclientboid ");
                lcclientaddrsql.AppendFormat("and tblclmast.cbranchcode = tblbrmast.cbranchcode    ");
                lcclientaddrsql.AppendFormat("and tblclmast.nfirmnumber = tblbrmast.nfirmnumber    ");
                lcclientaddrsql.AppendFormat("and tblclmast.cfamilycode = tblfamily.cfamilycode    ");
                lcclientaddrsql.AppendFormat("and tblclmast.nfirmnumber = tblfamily.nfirmnumber    ");
                lcclientaddrsql.AppendLine(" and tblclmast.cbranchcode = tblfamily.cbranchcode ");
                lcclientaddrsql.AppendFormat("and tblclmast.nfirmnumber = tblcuststholder.nfirmnumber (+) ");
                lcclientaddrsql.AppendFormat("and tblclmast.cclientboid = tblcuststholder.cclientboid (+) ");
                lcclientaddrsql.AppendFormat("and tblclmast.nfirmnumber = tblclbackoffdetails.nfirmnumber (+) ");
                lcclientaddrsql.AppendFormat("and tblclmast.cclientboid = tblclbackoffdetails.cclientboid (+) ");
                lcclientaddrsql.AppendFormat("and tblclmast.nfirmnumber = tblcldetails.nfirmnumber (+) ");
                lcclientaddrsql.AppendFormat("and tblclmast.cclientboid = tblcldetails.cclientboid (+) ");
                lcclientaddrsql.AppendFormat("and tblclmast.nfirmnumber = tblclientpoa.nfirmnumber (+) ");
                lcclientaddrsql.AppendFormat("and tblclmast.cclientboid = tblclientpoa.cclientboid (+) ");
                // Status, substatus, product and DP status are inner joins, so clients missing any
                // of them are dropped.
                lcclientaddrsql.AppendFormat("and tblcldetails.ncustomerstatuscode = tblcuststatus.ncustomerstatuscode ");
                lcclientaddrsql.AppendFormat("and tblcldetails.ncustomerstatuscode = tblcustsubstatus.ncustomerstatuscode ");
                lcclientaddrsql.AppendFormat("and tblcldetails.nbosubstatus = tblcustsubstatus.ncustomersubstatuscode ");
                lcclientaddrsql.AppendFormat("and tblcldetails.ncustomerproductno = tblcustproduct.ncustomerproductno ");
                lcclientaddrsql.AppendFormat(" and  tblcustsubstatus.ncustomerproductno = tblcustproduct.ncustomerproductno ");
                lcclientaddrsql.AppendFormat(" and tblclmast.cclientstatus = tbldpstatus.cdpstatus ");
                lcclientaddrsql.AppendFormat("and tblcldetails.nfirmnumber = {0} ", vTransactionSC.NFIRMNUMBER);
                lcclientaddrsql.AppendFormat(" and tblclmast.nfirmnumber= tbltemp.nfirmnumber(+) ");
                lcclientaddrsql.AppendFormat(" and tblclmast.cclientboid=tbltemp.cclientboid(+) ");
                // Only clients with at least one included transaction between DFROMDATE and
                // DTODATE are listed. The firm number is concatenated instead of formatted, which
                // gives the same text.
                lcclientaddrsql.AppendFormat(" and  exists(select 'X' from tbltrnhistorynew,tblcldetails where tbltrnhistorynew.nfirmnumber= " + vTransactionSC.NFIRMNUMBER);
                lcclientaddrsql.AppendFormat(" and tbltrnhistorynew.dtransactiondate >= TO_DATE('{0}', 'dd/MM/yyyy')   ", vTransactionSC.DFROMDATE.ToString("dd/MM/yyyy"));
                lcclientaddrsql.AppendFormat(" and tbltrnhistorynew.dtransactiondate <= TO_DATE('{0}', 'dd/MM/yyyy')   ", vTransactionSC.DTODATE.ToString("dd/MM/yyyy"));
                lcclientaddrsql.AppendFormat(" and tbltrnhistorynew.cincludetransaction='Y' ");
                // Transaction types above 0, plus -99 and -1, count toward the exists test; other
                // types do not.
                lcclientaddrsql.AppendFormat(" and ((tbltrnhistorynew.ntransactiontype>0 or tbltrnhistorynew.ntransactiontype=-99 or tbltrnhistorynew.ntransactiontype=-1))  ");
                lcclientaddrsql.AppendFormat(" and tbltrnhistorynew.cclientboid=tblclmast.cclientboid  ");
                lcclientaddrsql.AppendFormat(" and tbltrnhistorynew.nfirmnumber=tblclmast.nfirmnumber  ");
                lcclientaddrsql.AppendFormat(" and tbltrnhistorynew.cclientboid=tblcldetails.cclientboid  ");
                // The ISIN range text lcIs is placed inside the exists, so it limits which
                // transactions qualify a client; an empty lcIs changes nothing.
                lcclientaddrsql.AppendFormat(" and tbltrnhistorynew.nfirmnumber=tblcldetails.nfirmnumber " + lcIs + " ) ");
                if (vTransactionSC.IsPermanentAddress)
                    lcclientaddrsql.AppendFormat(" and  (nvl(tblcldetails.CPCLIENTADDRESS1,' ')<>' ' and nvl(tblcldetails.CPCLIENTADDRESS1,' ')<>nvl(tblcldetails.CCLIENTADDRESS1,' '))");

                if (!string.IsNullOrWhiteSpace(lcCond))
                {
                    lcclientaddrsql.AppendFormat("{0}", lcCond);
                }
                // NSORTORDER 0 to 7 choose the ordering. Each order ends with the BO id so ties
                // sort the same way every time, and any other value sorts by BO id alone.
                switch (vTransactionSC.NSORTORDER)
                {
                    case 0:
                        lcclientaddrsql.AppendFormat(" Order By tblclmast.cclientboid ");
                        break;
                    case 1:
                        lcclientaddrsql.AppendFormat(" Order By tblclmast.cclientname,tblclmast.cclientboid ");
                        break;
                    case 2:
                        lcclientaddrsql.AppendFormat(" Order By tblbrmast.cbranchname,tblclmast.cclientboid ");
                        break;
                    case 3:
                        lcclientaddrsql.AppendFormat(" Order By tblbrmast.cbranchname,tblclmast.cclientname,tblclmast.cclientboid ");
                        break;
                    case 4:
                        lcclientaddrsql.AppendFormat(" Order By tblcldetails.cclientpincode,tblclmast.cclientboid ");
                        break;
                    case 5:
                        lcclientaddrsql.AppendFormat(" Order By tblcldetails.cclientpincode,tblclmast.cclientname,tblclmast.cclientboid ");
                        break;
                    case 6:
                        lcclientaddrsql.AppendFormat(" Order By tblcldetails.cclientpincode,tblbrmast.cbranchname,tblclmast.cclientboid ");
                        break;
                    case 7:
                        lcclientaddrsql.AppendFormat(" Order By tblcldetails.cclientpincode,tblbrmast.cbranchname,tblclmast.cclientname,tblclmast.cclientboid ");
                        break;
                    default:
                        lcclientaddrsql.AppendFormat(" Order By tblclmast.cclientboid ");
                        break;
                }
                #endregion

                #region Client Holding query
                // These builders are filled by ReportTranStDAL.ClientTranstquery below and
                // concatenated into procedure parameters afterwards.
                lclholdingsql1 = new StringBuilder();
                lclholdingsql2 = new StringBuilder();
                dysql2 = new StringBuilder();
                dsql2 = new StringBuilder();
                lcclientclosingsql = new StringBuilder();
                // The account-type filter passed on is the same lcCond text.
                lcAccountType = lcCond;
                mReportTranStDAL = new ReportTranStDAL(CurrUserObj);
                // DTODATE is passed before DFROMDATE, both as dd/MM/yyyy text. The report name
                // "TRANSTZoom" and the login name are passed as well.
                mReportTranStDAL.ClientTranstquery(lclholdingsql1, lclholdingsql2, dysql2, dsql2, lcclientclosingsql, lcAccountType, lcCond, " ", vTransactionSC.NFIRMNUMBER, vTransactionSC.DTODATE.ToString("dd/MM/yyyy"), vTransactionSC.DFROMDATE.ToString("dd/MM/yyyy"), vTransactionSC.AllHolding, lcIs, lckx, false, vTransactionSC.CFINANCIALYEAR, false, 0, " ", " ", Convert.ToString(vTransactionSC.REPORTOUTPUTTYPE), "TRANSTZoom", CurrUserObj.LoginName);
                #endregion

                #region Client Ledger Query

                lcclientledgersql = new StringBuilder();

                // The ledger query sums debit minus credit per client for the financial year up to
                // DTODATE, with the PoA flag alongside.
                lcclientledgersql.AppendFormat(" Select Tblledger.nfirmnumber,Tblledger.cAccountcode, SUM(Tblledger.Nledgerdebitamt - Tblledger.Nledgercreditamt) AS nBal, ");
                lcclientledgersql.AppendFormat(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA   ");
                lcclientledgersql.AppendFormat(" From Tblledger,tblclmast,tblclbackoffdetails, ");
                lcclientledgersql.AppendFormat(" (select tblclmast.nfirmnumber,tblclmast.cclientboid,max(decode(tblbopoaholder.cclientboid,null,'N','Y')) as cClientPOA ");
                lcclientledgersql.AppendFormat(" from tblclmast,tblbopoaholder,tblcompany");
                lcclientledgersql.AppendFormat(" where tblclmast.cclientboid=tblbopoaholder.cclientboid(+)");
                lcclientledgersql.AppendFormat(" and tblclmast.nfirmnumber=tblbopoaholder.nfirmnumber(+)");
                if (vTransactionSC.NFIRMNUMBER > 0)
                {
                    lcclientledgersql.AppendFormat(" and tblclmast.nfirmnumber={0} ", vTransactionSC.NFIRMNUMBER);
                }
                lcclientledgersql.AppendFormat(" and tblbopoaholder.nholder(+)=1");
                lcclientledgersql.AppendFormat(" and tblclmast.nfirmnumber=tblcompany.nfirmnumber");
                lcclientledgersql.AppendFormat(" group by tblclmast.nfirmnumber,tblclmast.cclientboid) tbltemp ");
                lcclientledgersql.AppendFormat(" Where Tblledger.Nfirmnumber = {0} ", vTransactionSC.NFIRMNUMBER);
                lcclientledgersql.AppendFormat(" and tblledger.caccountcode=tblclmast.cclientboid ");
                lcclientledgersql.AppendFormat(" and tblledger.nfirmnumber=tblclmast.nfirmnumber ");
                lcclientledgersql.AppendFormat(" And Tblledger.Dledgerdate <= To_Date('{0:dd/MM/yyyy}','dd/mm/yyyy')", vTransactionSC.DTODATE);
                lcclientledgersql.AppendFormat(" And Tblledger.Cfinancialyear = '{0}' ", SqlText(vTransactionSC.FinancialYear));
                lcclientledgersql.AppendFormat("and tblclmast.nfirmnumber = tblclbackoffdetails.nfirmnumber (+) ");
                lcclientledgersql.AppendFormat("and tblclmast.cclientboid = tblclbackoffdetails.cclientboid (+) ");

                lcclientledgersql.AppendFormat(" and tblclmast.nfirmnumber= tbltemp.nfirmnumber(+) ");
                lcclientledgersql.AppendFormat(" and tblclmast.cclientboid=tbltemp.cclientboid(+) ");
                if (!string.IsNullOrWhiteSpace(lcCond))
                {
                    lcclientledgersql.AppendFormat("{0}", lcCond);
                }
                // cClientPOA is in the group by because it is selected next to the sums.
                lcclientledgersql.AppendFormat(" Group By Tblledger.Caccountcode,Tblledger.nfirmnumber,cClientPOA ");
                // For PDF output only clients whose balance is above 0 are kept; other outputs
                // keep every balance, including credits.
                if (vTransactionSC.REPORTOUTPUTTYPE == ReportOutputType.PDF)
                {
                    lcclientledgersql.AppendFormat(" Having Sum(Nledgerdebitamt - Nledgercreditamt) > 0 ");
                }

                // The union adds one row with a blank account code and balance 0, so the ledger
                // result is never empty even when no client qualifies.
                lcclientledgersql.AppendFormat(" Union Select {0} as nfirmnumber,' ' as cAccountcode, 0 AS nBal ,'N' as cClientPOA ", vTransactionSC.NFIRMNUMBER);
                lcclientledgersql.AppendFormat(" From dual ");
                #endregion

                #region Report Note query
                // Notes are read from tblnotes rows with ncode 2 for the firm; GetReportsNotes
                // turns such a row into numbered lines.
                lcReportNoteSql = "select cast(nfirmnumber as int) as nfirmnumber,tblnotes.ncode,tblnotes.cnotes1,tblnotes.cnotes2,tblnotes.cnotes3,tblnotes.cnotes4,tblnotes.cnotes5,tblnotes.cnotes6 from tblnotes where ncode=2 and nfirmnumber=" + vTransactionSC.NFIRMNUMBER;
                #endregion

                #region Excute Query

                // The fifth procedure input is the full address query when IsClientList is set,
                // and otherwise a single placeholder row from dual with the same columns.
                StringBuilder lclholding = new StringBuilder();
                if (vTransactionSC.IsClientList)
                {
                    lclholding = lcclientaddrsql;
                }
                else
                {
                    lclholding.AppendFormat("select 0 as nfirmnumber, ' ' as cclientboid,' ' as cbranchname,");
                    lclholding.AppendFormat("' ' as cfamilycode, ' ' as cclientname, ' ' as cbranchcode,");
                    lclholding.AppendFormat("' ' as cemailaddress, ' ' as cclientaddress1,");
                    lclholding.AppendFormat("' ' as cclientaddress2, ' ' as cclientaddress3,");
                    lclholding.AppendFormat("' ' as cldclientcode,' ' as cclientcitypin,' ' as cclientstatecountry,");
                    lclholding.AppendFormat("' ' as cclientphonefaxno, ' ' as cclientshname, ' ' as cclientthname,");
                    lclholding.AppendFormat("' ' as ccustomerstatus, ' ' as ccustomersubstatus, ' '  AS cdpstatusdescription,'N' as cclientpoa,' ' as cguardianname ,' ' as ccustomercategory  from dual ");
                }
                // Only these four output types call the procedure; for any other type the DataSet
                // stays empty and is returned as is.
                if (vTransactionSC.REPORTOUTPUTTYPE == ReportOutputType.PDF || vTransactionSC.REPORTOUTPUTTYPE == ReportOutputType.Excel || vTransactionSC.REPORTOUTPUTTYPE == ReportOutputType.Zoom || vTransactionSC.REPORTOUTPUTTYPE == ReportOutputType.BinaryPDF)
                {
                    lCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientholdingquery");

                    currentDatabase.AddInParameter(lCmd, "infirmnumber", DbType.Int64, vTransactionSC.NFIRMNUMBER);
                    // In Zoom mode the address query goes in as a parameter with an empty name;
                    // the other types name it icclientaddr.
                    if (vTransactionSC.REPORTOUTPUTTYPE == ReportOutputType.Zoom)
                    {
                        currentDatabase.AddInParameter(lCmd, "", DbType.String, lcclientaddrsql);
                    }
                    else
                    {
                        currentDatabase.AddInParameter(lCmd, "icclientaddr", DbType.String, lcclientaddrsql);
                    }

                    // Both holding parameters are concatenations: holding parts one and two go
                    // together, then the day query and the closing query.
                    currentDatabase.AddInParameter(lCmd, "icholdingsql1", DbType.String, lclholdingsql1.ToString() + lclholdingsql2.ToString());
                    currentDatabase.AddInParameter(lCmd, "icholdingsql2", DbType.String, dysql2.ToString() + lcclientclosingsql.ToString());
                    currentDatabase.AddInParameter(lCmd, "icclientledger", DbType.String, lcclientledgersql);
                    currentDatabase.AddInParameter(lCmd, "icreportnote", DbType.String, lcReportNoteSql);
                    currentDatabase.AddInParameter(lCmd, "icclientaddr", DbType.String, lclholding);

                    // The five cursors are declared in the order the procedure fills them.
                    DALDatabase.AddCursor(currentDatabase, lCmd, "cur_out_first_table");
                    DALDatabase.AddCursor(currentDatabase, lCmd, "cur_out_second_table");
                    DALDatabase.AddCursor(currentDatabase, lCmd, "cur_out_third_table");
                    DALDatabase.AddCursor(currentDatabase, lCmd, "cur_out_fourth_table");
                    DALDatabase.AddCursor(currentDatabase, lCmd, "cur_out_fifth_table");

                    // LoadDataSet names the loaded tables in cursor order: address, all
                    // transactions, ledger, report note, client list.
                    String[] sTableNames = new String[] { "TblAdress", "TblAllTran", "TblLedger", "TblReportNote", "TblClientList" };
                    currentDatabase.LoadDataSet(lCmd, lclbholdingDS, sTableNames);
                }
                #endregion

            }
            catch (Exception lce)
            {
                DALException.SendException(lce);
            }
            finally
            {
                if (lCmd != null)
                    lCmd.Dispose();
            }
            // Callers get the DataSet with those five named tables, or an empty one when the type
            // did not run the procedure.
            return lclbholdingDS;
        }

        /// <summary>
        /// Turns the first row of a notes table into numbered lines and returns them joined by
        /// newlines. Every column except NFIRMNUMBER and NCODE counts, in column order; blank
        /// values are skipped and do not use up a number. A note of "*" in position 2 or 3 is
        /// replaced by a fixed sentence. With no rows the method returns null and leaves the table
        /// unchanged.
        /// </summary>
        public string GetReportsNotes(DataTable dt, string DueDate = "")
        {
            StringBuilder sb = new StringBuilder();
            // A table with no rows returns null before any column is added.
            if (dt.Rows.Count == 0)
                return null;

            // j is the next line number; it only advances when a note is written.
            int j = 1;

            foreach (DataColumn item in dt.Columns)
            {
                // The exclusion compares upper-case names, which matches Oracle's default
                // upper-case column names for unquoted aliases.
                if (item.ColumnName != "NFIRMNUMBER" && item.ColumnName != "NCODE")
                {
                    string val = Convert.ToString(dt.Rows[0][item.ColumnName]);

                    if (!String.IsNullOrWhiteSpace(val))
                    {
                        string message = String.Empty;

                        if (val.Trim() == "*" && j == 2)
                        {
                            message = string.Format("{0}. Write Your Bo Id and Bill No on the reverse side of Cheque/DD/Pay Order ", j++);
                        }

                        else if (val.Trim() == "*" && j == 3)
                        {
                            // DueDate defaults to an empty string, so without it the sentence
                            // reads "before , please…".
                            message = string.Format("{0}. Please make the above payments before {1}, please ignore the bill if you have already paid ", j++, DueDate);
                        }
                        else
                        {
                            // Any other value is printed as is after its number, including a "*"
                            // that lands on a number other than 2 or 3.
                            message = string.Format("{0}. {1}", j++, val);
                        }

                        sb.AppendLine(message);
                    }
                }
            }

            // The method adds a noteDetails column to the caller's table. DataColumnCollection.Add
            // throws on a duplicate name, so calling this twice on the same table fails.
            DataColumn column = new DataColumn("noteDetails");
            dt.Columns.Add(column);
            dt.Rows[0]["noteDetails"] = sb;
            return sb.ToString();
        }

        /// <summary>
        /// Reads the firm's tblcompany row joined with its report-top, print-run-date and password
        /// settings from tblparameter. Callers index Rows[0] directly, so the firm must have rows
        /// in both tables.
        /// </summary>
        public DataTable MobCompanyDet(int vfirmnumber)
        {
            DbCommand lccmd = null;
            DataTable dt1 = new DataTable();

            // Only the firm number is spliced into the query.
            string mSQLQuery = string.Format("select tblcompany.*,tblparameter.NReportTop,tblparameter.CPrintRunDate,NHTMLPASSWORD from tblcompany,tblparameter where tblcompany.nfirmnumber={0} and tblcompany.nfirmnumber=tblparameter.nfirmnumber ", vfirmnumber);
            lccmd = currentDatabase.GetSqlStringCommand(mSQLQuery.ToString());
            dt1 = currentDatabase.ExecuteDataSet(lccmd).Tables[0];

            return dt1;
        }

        /// <summary>
        /// Builds the mobile holding PDF report. It reads company header data and logo, calls
        /// GetClientHoldingReport, reads the report data from the XML file at c:\temp\MobHold,
        /// fills the report parameters and creates the document. It returns the PDF path formed
        /// from the same folder and timestamp name passed to the report.
        /// </summary>
        public string MobileHolding(HoldingSC vHoldingSC)
        {
            MemoryStream mStream = null;
            HoldingSC lcHoldingSC = new HoldingSC();
            String cPDFfile = String.Empty;
            String reportNotes = String.Empty;
            // lcHoldingSC becomes the caller's own object, so the report parameters below read the
            // same instance that was passed in.
            lcHoldingSC = vHoldingSC;
            DataSet dsMaster = null;
            dsMaster = new DataSet();

            DataTable dt1 = new DataTable();

            dt1 = MobCompanyDet(vHoldingSC.NFIRMNUMBER);
            // The logo column is read as bytes. A null or empty value leaves mStream null, and the
            // report is built without a logo stream.
            if (dt1.Rows[0]["pcompanylogo"] != null)
            {
                var imageData = dt1.Rows[0]["pcompanylogo"] as byte[];
                if (imageData != null && imageData.Length > 0)
                {
                    var memoryStream = new MemoryStream();
                    memoryStream.Write(imageData, 0, imageData.Length);
                    mStream = memoryStream;
                }
            }

            // Header strings are read from the first company row and trimmed, then upper-cased
            // when assigned to parameters.
            String cCommanyName = dt1.Rows[0]["CCOMPANYNAME"].ToString().Trim();
            String cAddress1 = dt1.Rows[0]["CADDRESS1"].ToString().Trim();
            String cAddress2 = dt1.Rows[0]["CADDRESS2"].ToString().Trim();
            String cAddress3 = dt1.Rows[0]["CADDRESS3"].ToString().Trim();
            // Each registration part is added only when present. With both PAN and CIN set, the
            // text is "I.T. Pan : <pan>,   CIN  : <cin>,   ".
            String cStRegNo = ((dt1.Rows[0]["CITPANNUMBER"].ToString().Trim() != "" ? "I.T. Pan : " + dt1.Rows[0]["CITPANNUMBER"].ToString().Trim() + ",   " : "")
                   + (dt1.Rows[0]["CCIN"].ToString().Trim() != "" ? "CIN  : " + dt1.Rows[0]["CCIN"].ToString().Trim() + ",   " : ""));

            // City, state and pin are always joined with their separators, so missing values leave
            // ", , Pin : " behind.
            String cCompanyCitystatepin = dt1.Rows[0]["CCITY"].ToString().Trim() + ", " + dt1.Rows[0]["CSTATE"].ToString().Trim() + ", Pin : " + dt1.Rows[0]["CPIN"].ToString().Trim();
            // Phone, fax, email and website are each added only when non-blank. The phone check
            // does not trim first, so a phone of spaces still adds "Tel. Phone : ,  ".
            String cCompanytelfaxmail = ((dt1.Rows[0]["CTELEPHONE"].ToString() != "" ? "Tel. Phone : " + dt1.Rows[0]["CTELEPHONE"].ToString().Trim() + ",  " : "")
            + (dt1.Rows[0]["CFAX"].ToString().Trim() != "" ? " Fax : " + dt1.Rows[0]["CFAX"].ToString().Trim() + ",  " : "")
            + (dt1.Rows[0]["CEMAIL"].ToString().Trim() != "" ? " Email : " + dt1.Rows[0]["CEMAIL"].ToString().Trim() + ",  " : "")
            + (dt1.Rows[0]["CWEBSITE"].ToString().Trim() != "" ? " Web Site  : " + dt1.Rows[0]["CWEBSITE"].ToString().Trim() : ""));

            // The DataSet from this call is discarded; the report data comes from the XML file
            // read below instead.
            GetClientHoldingReport(vHoldingSC);
            // A timestamp down to fractions of a second names the output file, so calls close
            // together still get distinct names.
            String fileNameHtml = System.DateTime.Now.ToString("yyyyMMddHHmmssffffff");
            String cLogopath = System.IO.Path.Combine(@"c:\temp\", "MobHold");
            String outputPath = @"c:\temp\";

            // The data set is loaded from the file c:\temp\MobHold, and it must contain
            // TblReportNote and TblClientHolding tables.
            dsMaster.ReadXml(cLogopath);

            // If TblReportNote is absent the lookup gives null, and GetReportsNotes then fails on
            // dt.Rows.
            DataTable dtrepnote = dsMaster.Tables["TblReportNote"];

            reportNotes = GetReportsNotes(dtrepnote);


            RptMobileClientHolding objreport = new RptMobileClientHolding(mStream, vHoldingSC.CFILEPATH);

            objreport.Parameters["QueryParameters"].Value = lcHoldingSC;
            objreport.Parameters["pdHoldingDate"].Value = lcHoldingSC.DFROMDATE;
            objreport.Parameters["pdMarketDate"].Value = lcHoldingSC.DMARKETDATE;
            objreport.Parameters["pnLedgerAmt"].Value = lcHoldingSC.NLedgerBalance;
            objreport.Parameters["pbPageEject"].Value = lcHoldingSC.PAGESKIP;
            objreport.Parameters["pnShowrate"].Value = lcHoldingSC.NShowValue;
            objreport.Parameters["pnClientList"].Value = lcHoldingSC.NClientList;
            objreport.Parameters["FileName"].Value = fileNameHtml;
            objreport.Parameters["FilePath"].Value = outputPath;
            objreport.Parameters["pcCompanyName"].Value = cCommanyName.ToUpper();
            objreport.Parameters["pcCompanyAddr1"].Value = cAddress1.ToUpper();
            objreport.Parameters["pcCompanyAddr2"].Value = cAddress2.ToUpper();
            objreport.Parameters["pcCompanyAddr3"].Value = cAddress3.ToUpper();
            objreport.Parameters["pcCompanyCitystatepin"].Value = cCompanyCitystatepin.ToUpper();
            objreport.Parameters["pcCompanytelfaxmail"].Value = cCompanytelfaxmail.ToUpper();
            objreport.Parameters["pcStRegNo"].Value = cStRegNo.ToUpper();
            objreport.Parameters["pnSortorder"].Value = lcHoldingSC.NSORTORDER;
            // NReportTop and NHTMLPASSWORD are converted to short; a null column throws
            // InvalidCastException.
            objreport.Parameters["pnPreprintedLine"].Value = Convert.ToInt16(dt1.Rows[0]["NReportTop"]);
            objreport.Parameters["DualPrinting"].Value = "N";
            // The run date prints only when CPrintRunDate is exactly "Y".
            objreport.Parameters["pbRundate"].Value = dt1.Rows[0]["CPrintRunDate"].ToString() == "Y" ? true : false;
            objreport.Parameters["ReportPDFPassword"].Value = Convert.ToInt16(dt1.Rows[0]["NHTMLPASSWORD"]);
            // The holding date is added with the default DateTime text, which follows the current
            // culture and includes a time part.
            objreport.Parameters["pcHeadLine"].Value = "  - For Holding - For " + lcHoldingSC.DFROMDATE;
            objreport.Parameters["pcReportNotes"].Value = reportNotes;
            // The report binds to the TblClientHolding table read from the XML file.
            objreport.DataSource = dsMaster.Tables["TblClientHolding"];
            cPDFfile = String.Format(@"{0}{1}.pdf", outputPath, fileNameHtml);
            // CreateDocument builds the report pages; the returned path points at FilePath plus
            // FileName with a .pdf extension.
            objreport.CreateDocument();

            return cPDFfile;

        }


        /// <summary>
        /// Prepares scheduler settings and returns the client holding report data for one firm and
        /// date. It reads layout flags and the market date through ScheduleruserDet, then forces
        /// wide-open filters and BinaryPDF output before calling GetClientHoldingReport. No layout
        /// rows returns null; more than one row skips the flags and leaves DMARKETDATE at its
        /// default.
        /// </summary>
        public DataSet SchedulerHolding(int vNFIRMNUMBER, DateTime VHoldingDate, string vFinancialyear)
        {
            string vDbname = string.Empty;
            string vuname = string.Empty;
            string vpwd = string.Empty;
            UserSC lclbuser = new Model.Authentication.UserSC();
            lclbuser.CFINANCIALYEAR = vFinancialyear;
            // Database name, user and password come from appSettings; the password is encrypted
            // with Model.EncryptionUtility before it is stored on the user object.
            vDbname = System.Configuration.ConfigurationManager.AppSettings["DBName"];
            vuname = System.Configuration.ConfigurationManager.AppSettings["username"];
            vpwd = System.Configuration.ConfigurationManager.AppSettings["password"];
            lclbuser.LoginName = vuname;
            lclbuser.Password = Model.EncryptionUtility.Encrypt(vpwd);
            lclbuser.DataString = vDbname;
            DataTable dtzz = new DataTable();
            HoldingSC vHoldingSC = new HoldingSC();
            // ScheduleruserDet must run before any HoldingSC field is read, since it provides the
            // market date and the flag text.
            dtzz = ScheduleruserDet(vNFIRMNUMBER, VHoldingDate);
            if (dtzz.Rows.Count == 0)
                return null;
            string path = string.Empty;
            string[] str;

            // Flags are parsed only when exactly one layout row exists.
            if (dtzz.Rows.Count == 1)
            {
                vHoldingSC.NFIRMNUMBER = vNFIRMNUMBER;
                vHoldingSC.DFROMDATE = VHoldingDate;
                vHoldingSC.DMARKETDATE = Convert.ToDateTime(dtzz.Rows[0]["dmrkdate"]);
                // pblobstring is a comma-separated list of items. A FILEPATH containing a comma
                // would be split across two items and cut short.
                path = dtzz.Rows[0]["pblobstring"].ToString();
                str = path.Split(',');
                foreach (string substr in str)
                {
                    // Each item is read as one leading character, a key up to '>', then a
                    // one-character value. "<NoHolding>Y" gives key NoHolding and value Y. An item
                    // without '>' makes Substring throw, and a space after a comma shifts the key
                    // by one character.
                    string utility = substr.Substring(1, substr.IndexOf('>') - 1);
                    string utilityvalue = substr.Substring(substr.IndexOf('>') + 1, 1);
                    if (utility == "FILEPATH")
                    {
                        // FILEPATH takes everything after '>' with the closing tag removed, so
                        // "<FILEPATH>D:\out\</FILEPATH>" gives D:\out\.
                        utilityvalue = substr.Substring(substr.IndexOf('>') + 1);
                        utilityvalue = utilityvalue.Replace("</FILEPATH>", "");
                    }

                    // Keys are matched exactly as written, including the spellings
                    // PermanantAddress, ExcudeEasy and ExcudeDigital; other keys are ignored. Only
                    // the value Y sets a flag true.
                    switch (utility)
                    {
                        case "NoHolding":
                            vHoldingSC.IsNoholding = utilityvalue == "Y" ? true : false;
                            break;
                        case "LedgerBal":
                            vHoldingSC.IsLedgerBalance = utilityvalue == "Y" ? true : false;
                            break;
                        case "PermanantAddress":
                            vHoldingSC.IsPermanentAddress = utilityvalue == "Y" ? true : false;
                            break;
                        case "DualPrinting":
                            vHoldingSC.IsDualPrinting = utilityvalue == "Y" ? true : false;
                            break;
                        case "Valuation":
                            vHoldingSC.SHOWVALUATION = utilityvalue == "Y" ? true : false;
                            break;
                        case "ApplyNewClosingRate":
                            vHoldingSC.IsNewClosingRate = utilityvalue == "Y" ? true : false;
                            break;
                        case "ExcludePOA":
                            vHoldingSC.ExcludePoa = utilityvalue == "Y" ? true : false;
                            break;
                        case "OnlyPOA":
                            vHoldingSC.IncludePoa = utilityvalue == "Y" ? true : false;
                            break;
                        case "ExcudeEasy":
                            vHoldingSC.ExcludeEasy = utilityvalue == "Y" ? true : false;
                            break;
                        case "OnlyEasy":
                            vHoldingSC.IncludeEasy = utilityvalue == "Y" ? true : false;
                            break;
                        case "ExcudeDigital":
                            vHoldingSC.ExcludeDigital = utilityvalue == "Y" ? true : false;
                            break;
                        case "OnlyDigital":
                            vHoldingSC.IncludeDigital = utilityvalue == "Y" ? true : false;
                            break;
                        case "FILEPATH":
                            vHoldingSC.CFILEPATH = utilityvalue;
                            break;
                    }

                }

            }

            DataSet dsMaster = new DataSet();
            // These assignments override any parsed values for the same fields. Branch, group,
            // family and name filters are single spaces, which GetClientHoldingReport receives as
            // given.
            vHoldingSC.NFIRMNUMBER = vNFIRMNUMBER;
            vHoldingSC.DFROMDATE = VHoldingDate;
            vHoldingSC.CBRANCHCODE = " ";
            vHoldingSC.CGROUPCODE = " ";
            vHoldingSC.CFROMFAMILYCODE = " ";
            vHoldingSC.CTOFAMILYCODE = " ";
            vHoldingSC.CFROMCLIENTNAME = " ";
            vHoldingSC.CTOCLIENTNAME = " ";
            vHoldingSC.ALPHA = false;
            vHoldingSC.CFROMCLIENTID = "";
            vHoldingSC.CTOCLIENTID = "";
            // CODE is true with empty client id bounds, and NONE is false with a single-space UDS
            // list, so no client id or UDS restriction is meant.
            vHoldingSC.CODE = true;
            vHoldingSC.UDSClients = " ";
            vHoldingSC.NONE = false;
            vHoldingSC.ShowPledgeHolding = true;
            vHoldingSC.IsDigitalBounceMail = false;
            vHoldingSC.dDigitalBounceMailFromDate = null;
            vHoldingSC.dDigitalBounceMailToDate = null;
            vHoldingSC.FinancialYear = vFinancialyear;
            vHoldingSC.IsBranchLogin = false;
            // A fixed user name and cHoldnm "HoldingNew" are passed on to MainReport with the rest
            // of the settings.
            vHoldingSC.UserName = "dpcdsl";
            vHoldingSC.cHoldnm = "HoldingNew";
            vHoldingSC.NSORTORDER = 0;
            vHoldingSC.NEXCHANGEID = 0;
            // BinaryPDF output is forced for the scheduler, with sort order 0 and exchange id 0.
            vHoldingSC.REPORTOUTPUTTYPE = ReportOutputType.BinaryPDF;
            vHoldingSC.IsClientList = false;
            // The DataSet is whatever GetClientHoldingReport returns, which may be null when
            // MainReport reports a status other than OK.
            dsMaster = GetClientHoldingReport(vHoldingSC);
            return dsMaster;
        }

        /// <summary>
        /// Returns every layout row with nreportid 2, each paired with the market date: the latest
        /// dlastclrateon in tblmarketnew on or before the holding date, or the holding date itself
        /// when no such rate date exists. With rate dates on days 12 and 14 and a holding date of
        /// day 15, dmrkdate is day 14.
        /// </summary>
        public DataTable ScheduleruserDet(int vNFIRMNUMBER, DateTime VHoldingDate)
        {
            DbCommand lccmd = null;
            DataTable dt1 = new DataTable();

            string pdate = VHoldingDate.ToString("dd/MM/yyyy");
            // The holding date goes into the query twice as dd/mm/yyyy text: once as the nvl
            // fallback and once as the upper bound. The cross join repeats the same date on every
            // layout row.
            string mSQLQuery = string.Format("select tbllayout.*,tblmrk.dmrkdate from tbllayout ,(select nvl(max(tblmarketnew.dlastclrateon),to_date('{0}','dd/mm/yyyy')) as dmrkdate from tblmarketnew where dlastclrateon<= to_date('{1}','dd/mm/yyyy'))  tblmrk where tbllayout.nreportid=2 ", pdate, pdate);
            lccmd = currentDatabase.GetSqlStringCommand(mSQLQuery.ToString());
            dt1 = currentDatabase.ExecuteDataSet(lccmd).Tables[0];

            return dt1;
        }

        /// <summary>
        /// Builds the scheduler holding PDF from data the caller has already prepared. Flags and
        /// market date come from ScheduleruserDet, and the wide-open settings are forced as in
        /// SchedulerHolding. Company header data fills the report parameters, and Datalist is the
        /// data source. It returns folder, text-file name and CFILEPATH joined by "~", or null when
        /// no layout row exists.
        /// </summary>
        public string SchedulerHoldingpdf(int vNFIRMNUMBER, DateTime VHoldingDate, string vFinancialyear, List<Model.Reports.ReportHoldingSC> Datalist, string vReportNote)
        {
            HoldingSC vHoldingSC = new HoldingSC();

            DataTable dtzz = new DataTable();

            // ScheduleruserDet must come first: with no layout rows the method returns null before
            // any report work.
            dtzz = ScheduleruserDet(vNFIRMNUMBER, VHoldingDate);
            if (dtzz.Rows.Count == 0)
                return null;
            string path = string.Empty;
            string[] str;
            // The parsing below matches SchedulerHolding, so the two copies must be changed
            // together.
            if (dtzz.Rows.Count == 1)
            {
                vHoldingSC.NFIRMNUMBER = vNFIRMNUMBER;
                vHoldingSC.DFROMDATE = VHoldingDate;
                vHoldingSC.DMARKETDATE = Convert.ToDateTime(dtzz.Rows[0]["dmrkdate"]);
                path = dtzz.Rows[0]["pblobstring"].ToString();
                str = path.Split(',');


                foreach (string substr in str)
                {

                    // Same item format as in SchedulerHolding: a leading character, key up to '>',
                    // a one-character value, and a full value for FILEPATH only.
                    string utility = substr.Substring(1, substr.IndexOf('>') - 1);
                    string utilityvalue = substr.Substring(substr.IndexOf('>') + 1, 1);
                    if (utility == "FILEPATH")
                    {
                        utilityvalue = substr.Substring(substr.IndexOf('>') + 1);
                        utilityvalue = utilityvalue.Replace("</FILEPATH>", "");
                    }



                    switch (utility)
                    {
                        case "NoHolding":
                            vHoldingSC.IsNoholding = utilityvalue == "Y" ? true : false;
                            break;
                        case "LedgerBal":
                            vHoldingSC.IsLedgerBalance = utilityvalue == "Y" ? true : false;
                            break;
                        case "PermanantAddress":
                            vHoldingSC.IsPermanentAddress = utilityvalue == "Y" ? true : false;
                            break;
                        case "DualPrinting":
                            vHoldingSC.IsDualPrinting = utilityvalue == "Y" ? true : false;
                            break;
                        case "Valuation":
                            vHoldingSC.SHOWVALUATION = utilityvalue == "Y" ? true : false;
                            break;
                        case "ApplyNewClosingRate":
                            vHoldingSC.IsNewClosingRate = utilityvalue == "Y" ? true : false;
                            break;
                        case "ExcludePOA":
                            vHoldingSC.ExcludePoa = utilityvalue == "Y" ? true : false;
                            break;
                        case "OnlyPOA":
                            vHoldingSC.IncludePoa = utilityvalue == "Y" ? true : false;
                            break;
                        case "ExcudeEasy":
                            vHoldingSC.ExcludeEasy = utilityvalue == "Y" ? true : false;
                            break;
                        case "OnlyEasy":
                            vHoldingSC.IncludeEasy = utilityvalue == "Y" ? true : false;
                            break;
                        case "ExcudeDigital":
                            vHoldingSC.ExcludeDigital = utilityvalue == "Y" ? true : false;
                            break;
                        case "OnlyDigital":
                            vHoldingSC.IncludeDigital = utilityvalue == "Y" ? true : false;
                            break;
                        case "FILEPATH":
                            vHoldingSC.CFILEPATH = utilityvalue;
                            break;
                    }
                }
            }

            // These fixed settings overwrite the same fields as in SchedulerHolding; DMARKETDATE
            // keeps the value parsed from the layout row.
            vHoldingSC.NFIRMNUMBER = vNFIRMNUMBER;
            vHoldingSC.DFROMDATE = VHoldingDate;
            vHoldingSC.CBRANCHCODE = " ";
            vHoldingSC.CGROUPCODE = " ";
            vHoldingSC.CFROMFAMILYCODE = " ";
            vHoldingSC.CTOFAMILYCODE = " ";
            vHoldingSC.CFROMCLIENTNAME = " ";
            vHoldingSC.CTOCLIENTNAME = " ";
            vHoldingSC.ALPHA = false;
            vHoldingSC.CFROMCLIENTID = "";
            vHoldingSC.CTOCLIENTID = "";
            vHoldingSC.CODE = true;
            vHoldingSC.UDSClients = " ";
            vHoldingSC.NONE = false;
            vHoldingSC.ShowPledgeHolding = true;
            vHoldingSC.IsDigitalBounceMail = false;
            vHoldingSC.dDigitalBounceMailFromDate = null;
            vHoldingSC.dDigitalBounceMailToDate = null;
            vHoldingSC.FinancialYear = vFinancialyear;
            vHoldingSC.IsBranchLogin = false;
            vHoldingSC.UserName = "dpcdsl";
            vHoldingSC.cHoldnm = "HoldingNew";
            vHoldingSC.NSORTORDER = 0;
            vHoldingSC.NEXCHANGEID = 0;
            vHoldingSC.REPORTOUTPUTTYPE = ReportOutputType.BinaryPDF;
            vHoldingSC.IsClientList = false;
            MemoryStream mStream = null;
            HoldingSC lcHoldingSC = new HoldingSC();
            // lcHoldingSC refers to vHoldingSC itself, so later changes to either, such as
            // cDigitalSchedularFileName, show through both.
            lcHoldingSC = vHoldingSC;

            DataTable dt1 = new DataTable();
            dt1 = MobCompanyDet(vHoldingSC.NFIRMNUMBER);
            // The logo handling is the same as in MobileHolding; without logo bytes the stream
            // stays null.
            if (dt1.Rows[0]["pcompanylogo"] != null)
            {
                var imageData = dt1.Rows[0]["pcompanylogo"] as byte[];
                if (imageData != null && imageData.Length > 0)
                {
                    var memoryStream = new MemoryStream();
                    memoryStream.Write(imageData, 0, imageData.Length);
                    mStream = memoryStream;
                }
            }




            String cCommanyName = dt1.Rows[0]["CCOMPANYNAME"].ToString().Trim();
            String cAddress1 = dt1.Rows[0]["CADDRESS1"].ToString().Trim();
            String cAddress2 = dt1.Rows[0]["CADDRESS2"].ToString().Trim();
            String cAddress3 = dt1.Rows[0]["CADDRESS3"].ToString().Trim();
            String cStRegNo = ((dt1.Rows[0]["CITPANNUMBER"].ToString().Trim() != "" ? "I.T. Pan : " + dt1.Rows[0]["CITPANNUMBER"].ToString().Trim() + ",   " : "")
                   + (dt1.Rows[0]["CCIN"].ToString().Trim() != "" ? "CIN  : " + dt1.Rows[0]["CCIN"].ToString().Trim() + ",   " : ""));

            String cCompanyCitystatepin = dt1.Rows[0]["CCITY"].ToString().Trim() + ", " + dt1.Rows[0]["CSTATE"].ToString().Trim() + ", Pin : " + dt1.Rows[0]["CPIN"].ToString().Trim();
            String cCompanytelfaxmail = ((dt1.Rows[0]["CTELEPHONE"].ToString() != "" ? "Tel. Phone : " + dt1.Rows[0]["CTELEPHONE"].ToString().Trim() + ",  " : "")
            + (dt1.Rows[0]["CFAX"].ToString().Trim() != "" ? " Fax : " + dt1.Rows[0]["CFAX"].ToString().Trim() + ",  " : "")
            + (dt1.Rows[0]["CEMAIL"].ToString().Trim() != "" ? " Email : " + dt1.Rows[0]["CEMAIL"].ToString().Trim() + ",  " : "")
            + (dt1.Rows[0]["CWEBSITE"].ToString().Trim() != "" ? " Web Site  : " + dt1.Rows[0]["CWEBSITE"].ToString().Trim() : ""));



            // A timestamp down to fractions of a second becomes the report's FileName parameter.
            String mDeleteDate = System.DateTime.Now.ToString("yyyyMMddHHmmssffffff");
            // The output folder is log\Uploads under the application's base directory, with a
            // trailing backslash so names can be appended.
            String cLogopath = System.AppDomain.CurrentDomain.BaseDirectory + @"log\Uploads\";

            // Notes come from the caller rather than from GetReportsNotes.
            string reportNotes = vReportNote;

            RptMobileClientHolding objreport = new RptMobileClientHolding(mStream, vHoldingSC.CFILEPATH);

            objreport.Parameters["QueryParameters"].Value = lcHoldingSC;
            // Unlike MobileHolding, the dates go to the report as dd/MM/yyyy strings, not DateTime
            // values.
            objreport.Parameters["pdHoldingDate"].Value = lcHoldingSC.DFROMDATE.ToString("dd/MM/yyyy");
            objreport.Parameters["pdMarketDate"].Value = lcHoldingSC.DMARKETDATE.ToString("dd/MM/yyyy");
            objreport.Parameters["pnLedgerAmt"].Value = lcHoldingSC.NLedgerBalance;
            objreport.Parameters["pbPageEject"].Value = lcHoldingSC.PAGESKIP;
            objreport.Parameters["pnShowrate"].Value = lcHoldingSC.NShowValue;
            objreport.Parameters["pnClientList"].Value = lcHoldingSC.NClientList;
            objreport.Parameters["FileName"].Value = mDeleteDate;
            objreport.Parameters["FilePath"].Value = cLogopath;
            objreport.Parameters["pcCompanyName"].Value = cCommanyName.ToUpper();
            objreport.Parameters["pcCompanyAddr1"].Value = cAddress1.ToUpper();
            objreport.Parameters["pcCompanyAddr2"].Value = cAddress2.ToUpper();
            objreport.Parameters["pcCompanyAddr3"].Value = cAddress3.ToUpper();
            objreport.Parameters["pcCompanyCitystatepin"].Value = cCompanyCitystatepin.ToUpper();
            objreport.Parameters["pcCompanytelfaxmail"].Value = cCompanytelfaxmail.ToUpper();
            objreport.Parameters["pcStRegNo"].Value = cStRegNo.ToUpper();
            objreport.Parameters["pnSortorder"].Value = lcHoldingSC.NSORTORDER;
            objreport.Parameters["pnPreprintedLine"].Value = Convert.ToInt16(dt1.Rows[0]["NReportTop"]);
            objreport.Parameters["DualPrinting"].Value = "N";
            objreport.Parameters["pbRundate"].Value = dt1.Rows[0]["CPrintRunDate"].ToString() == "Y" ? true : false;
            objreport.Parameters["ReportPDFPassword"].Value = Convert.ToInt16(dt1.Rows[0]["NHTMLPASSWORD"]);
            objreport.Parameters["pcHeadLine"].Value = "  - For Holding - For " + lcHoldingSC.DFROMDATE;
            objreport.Parameters["pcReportNotes"].Value = reportNotes;
            // The report binds to the caller's ReportHoldingSC list directly, so no query runs for
            // the report data.
            objreport.DataSource = Datalist;
            // The DG name uses day, month, two-digit year and a 12-hour clock (hh), plus
            // hundredths of a second.
            String cfilename = string.Format("DG{0:ddMMyy_hhmmssff}", DateTime.Now);
            vHoldingSC.cDigitalSchedularFileName = cfilename;
            objreport.CreateDocument();

            // The result is three parts separated by "~": the upload folder, the DG name with
            // .txt, and CFILEPATH from the layout flags, which is empty if no FILEPATH item was
            // parsed.
            return (cLogopath + "~" + vHoldingSC.cDigitalSchedularFileName + ".txt" + "~" + vHoldingSC.CFILEPATH);
        }
        #endregion

        /// <summary>
        /// Appends one timestamped line to a daily log file named with the given code and today's
        /// date in ddMMyyyy form under c:\temp. It is private and is not called anywhere in this
        /// class.
        /// </summary>
        private void WriteMessageLog(string lcExchange, string lcFileCode, string lcMessage)
        {
            string lcMessage1;
            string lcFilename;

            // The line is exchange text, date dd/MM/yyyy, time on a 12-hour hh:mm:ss clock, then
            // the message. Without a trailing space in lcExchange, "Date" follows it directly.
            lcMessage1 = lcExchange + "Date : " + Convert.ToDateTime(DateTime.Today.ToString()).ToString("dd/MM/yyyy") + " Time : " + Convert.ToDateTime(DateTime.Now.ToString()).ToString("hh:mm:ss") + " Message : " + lcMessage;

            // The file name joins the prefix, the file code and the date; for code A on day 5 of
            // month 3 of 2024 it ends A05032024.log.
            lcFilename = @"c:\temp\MobileHoldingMessageLog" + lcFileCode + Convert.ToDateTime(DateTime.Today.ToString()).ToString("ddMMyyyy") + ".log";

            FileStream lcFs;
            // FileMode.Append creates the file if needed and writes at its end.
            // FileShare.ReadWrite lets other processes open the same log while this one writes.
            lcFs = System.IO.File.Open(lcFilename, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);

            StreamWriter Mylog;

            Mylog = new StreamWriter(lcFs);

            try
            {

                Mylog.WriteLine(lcMessage1);

                // Closing the StreamWriter flushes the line and also closes the FileStream beneath
                // it.
                Mylog.Close();

            }
            finally
            {
                // The finally block disposes the writer again; a second Dispose after Close does
                // nothing harmful.
                if (Mylog != null)
                {
                    ((IDisposable)Mylog).Dispose();
                }
            }
        }
    }
}
