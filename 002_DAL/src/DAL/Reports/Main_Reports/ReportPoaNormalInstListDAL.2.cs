/*
 * Builds the lookup lists and report data behind the POA instruction list screens. The two list
 * methods write Oracle SQL by hand and pick the source table from the file type: 3 or 10 for
 * TBLCDSLONMARKET, 5 for TBLCDSLOFFMARKET, 4 for TBLCDSLINTERDEPOSITORY. When the form option is
 * "POA-MARKET RESPONSE", they keep only rows that have an instruction reference. One list runs its
 * SQL directly; the other passes its SQL strings to a stored procedure that returns cursors. The
 * report-data method hands the search object to MainReport, and the auto batch method reads the
 * export batch log for a date range.
 */
using System;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Reports.Main_Reports;
using System.Data;
using System.Data.Common;
using TelraVio;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace DAL.Reports.Main_Reports
{
    public sealed class ReportPoaNormalInstListDAL:DALBase
    {
        #region CONSTRUCTOR

        public ReportPoaNormalInstListDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion
        #region "FUNCTION"


        /// <summary>
        /// Returns the distinct issue dates of one firm. Only file types 3, 4, 5 and 10 produce a
        /// query. Types 3 and 10 also filter on NFILETYPE, while types 4 and 5 rely on their table
        /// alone.
        /// </summary>
        public DataTable GetListforPoaIssueDate(int vFirmnumber, int vFiletype, string vFormOption)
        {
            DataSet dsPoaNormalReportDAL = null;
            DbCommand dbCmdPoaNormalReportDAL = null;
            StringBuilder sbSqlQueryPoaNormalReportDAL = new StringBuilder();
            try
            {
                // Example: vFiletype 3 and firm 12 give "... from TBLCDSLONMARKET where NFILETYPE
                // =3 and nfirmnumber=12 and nserialno>=0".
                if (vFiletype == 3 || vFiletype == 10)
                    sbSqlQueryPoaNormalReportDAL.AppendFormat(" select distinct nfirmnumber as nfirmnumber ,ddateofissue as ddateofissue from TBLCDSLONMARKET where NFILETYPE ={0}  and nfirmnumber={1} and nserialno>=0  ", vFiletype, vFirmnumber);
                if (vFiletype == 5)
                    sbSqlQueryPoaNormalReportDAL.AppendFormat(" select distinct nfirmnumber as nfirmnumber ,ddateofissue as ddateofissue from TBLCDSLOFFMARKET where   nfirmnumber={0} and nserialno>=0  ", vFirmnumber);
                if (vFiletype == 4)
                    sbSqlQueryPoaNormalReportDAL.AppendFormat(" select distinct nfirmnumber as nfirmnumber ,ddateofissue as ddateofissue from TBLCDSLINTERDEPOSITORY where   nfirmnumber={0} and nserialno>=0  ", vFirmnumber);
                // The clause begins with "and", so it depends on the WHERE written by the
                // file-type branch above it.
                if (vFormOption == "POA-MARKET RESPONSE")
                    sbSqlQueryPoaNormalReportDAL.AppendFormat(" and CINSTRUCTIONREFERENCENO is not null ");

                // The values are formatted into the SQL text rather than bound, so the command
                // carries no parameters.
                dbCmdPoaNormalReportDAL = currentDatabase.GetSqlStringCommand(sbSqlQueryPoaNormalReportDAL.ToString());
                dsPoaNormalReportDAL = currentDatabase.ExecuteDataSet(dbCmdPoaNormalReportDAL);
            }
            catch (Exception exceptionObjPoaNormalReport)
            {
                DALException.SendException(exceptionObjPoaNormalReport);

            }
            finally
            {
                // The command is disposed whether or not the query succeeded.
                if (dbCmdPoaNormalReportDAL != null) dbCmdPoaNormalReportDAL.Dispose();
            }
            // The first table of the DataSet holds the distinct (nfirmnumber, ddateofissue) rows.
            return dsPoaNormalReportDAL.Tables[0];
        }
        /// <summary>
        /// The two SQL strings built here are passed to a stored procedure as text parameters. The
        /// result sets that come back are loaded under the names TbSerial and
        /// TBLCDSLEXCHangeSettCmId, in that order.
        /// </summary>
        public DataSet GetListforSerialnoAndExchAndSettlementAndCmId(int vFirmnumber, int vFiletype, DateTime vFromdate, DateTime vTodate, string vFormOption)
        {
            DbCommand dbCmdPoaNormalReportDAL = null;
            string SQLQUERY2 = string.Empty;
            string sOnMarketQuery = string.Empty;
            DataSet dsPoaNormalReportDAL = new DataSet();
            try
            {
                // Serial lists require nserialno>0, whereas the date list above accepts
                // nserialno>=0. Dates are written as dd/MM/yyyy and read back by to_date with the
                // same mask, so day 5 of month 3 becomes '05/03/' followed by the year. The time
                // of day is dropped, so both ends compare against midnight.
                if (vFiletype == 3 ||  vFiletype == 10)
                    SQLQUERY2 = string.Format("select DISTINCT cslipno||to_char(NSERIALNO) as  CSERIALNO, cslipno||to_char(NSERIALNO) AS CSERIAL,CINSTRUCTIONREFERENCENO,cstatusflag  from TBLCDSLONMARKET where TBLCDSLONMARKET.nfirmnumber={0} and nserialno>0 and  ddateofissue>=to_date('{1}', 'dd/mm/yyyy') and ddateofissue<=to_date('{2}','dd/mm/yyyy') and NFILETYPE ={3}  ", vFirmnumber, vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy"), vFiletype);
                if (vFiletype == 5)
                    SQLQUERY2 = string.Format("select DISTINCT  cslipno||to_char(NSERIALNO) as  CSERIALNO, cslipno||to_char(NSERIALNO) AS CSERIAL,CINSTRUCTIONREFERENCENO,cstatusflag  from TBLCDSLOFFMARKET where TBLCDSLOFFMARKET.nfirmnumber={0} and nserialno>0 and  ddateofissue>=to_date('{1}', 'dd/mm/yyyy') and ddateofissue<=to_date('{2}','dd/mm/yyyy') and NFILETYPE ={3}  ", vFirmnumber, vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy"), vFiletype);
                if (vFiletype == 4)
                    SQLQUERY2 = string.Format("select DISTINCT  cslipno||to_char(NSERIALNO) as  CSERIALNO, cslipno||to_char(NSERIALNO) AS CSERIAL,CINSTRUCTIONREFERENCENO,cstatusflag  from TBLCDSLINTERDEPOSITORY where TBLCDSLINTERDEPOSITORY.nfirmnumber={0} and nserialno>0 and  ddateofissue>=to_date('{1}', 'dd/mm/yyyy') and ddateofissue<=to_date('{2}','dd/mm/yyyy') and NFILETYPE ={3}   ", vFirmnumber, vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy"), vFiletype);
                // This is appended after whichever file-type query was chosen, so it applies to
                // all three tables.
                if (vFormOption == "POA-MARKET RESPONSE")
                    SQLQUERY2 += " and CINSTRUCTIONREFERENCENO is not null ";

                // Only the on-market types 3 and 10 build the exchange, settlement type and
                // clearing member query. It outer-joins TBLCDSLEXCH, collapsed to one row per
                // exchange id that keeps the smallest short code. Rows whose exchange id has no
                // match therefore still appear, with a null description.
                if (vFiletype == 3 || vFiletype == 10)
                {
                    // Each of the three fields is selected twice, the second copy under a name
                    // ending in 2. For the exchange, the second copy is the short code rather than
                    // the id.
                    sOnMarketQuery = string.Format("select distinct TBLCDSLONMARKET.ccmid,TBLCDSLONMARKET.ccmid as CCMID2, TBLCDSLONMARKET.cexchangeid  as cexchangeid,TBLCDSLEXCH.cexctdesc as cEXCHANGEID2,TBLCDSLONMARKET.csettlementtype,TBLCDSLONMARKET.csettlementtype as CSETTLEMENTTYPE2 ");
                    sOnMarketQuery += string.Format(" from TBLCDSLONMARKET,(select min(TBLCDSLEXCH.cexchshortcode)  as cexctdesc, TBLCDSLEXCH.cexchangeid  as cexchangeid  from TBLCDSLEXCH group by TBLCDSLEXCH.cexchangeid ) TBLCDSLEXCH  ");
                    sOnMarketQuery += string.Format(" where ddateofissue>=to_date('{0}','dd/mm/yyyy') and ddateofissue<=to_date('{1}','dd/mm/yyyy') and TBLCDSLONMARKET.nfirmnumber={2}   and NFILETYPE ={3} and nserialno>=0 and  trim(TBLCDSLONMARKET.cexchangeid) = trim(TBLCDSLEXCH.cexchangeid(+))  ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy"), vFirmnumber, vFiletype);
                    if (vFormOption == "POA-MARKET RESPONSE")
                        sOnMarketQuery += " and CINSTRUCTIONREFERENCENO is not null ";
                }
                else {
                    // Other file types still send a query that returns one row, so this parameter
                    // is never blank SQL.
                    sOnMarketQuery = "select '1' as nserialno from dual";
                }
                
                // The inputs are added before the five output cursors. Inputs this report does not
                // use get a blank string or a one-row query against dual.
                dbCmdPoaNormalReportDAL = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientholdingquery");
                currentDatabase.AddInParameter(dbCmdPoaNormalReportDAL, "infirmnumber", DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(dbCmdPoaNormalReportDAL, "icclientaddr", DbType.String, SQLQUERY2);
                currentDatabase.AddInParameter(dbCmdPoaNormalReportDAL, "icholdingsql1", DbType.String, sOnMarketQuery);
                currentDatabase.AddInParameter(dbCmdPoaNormalReportDAL, "icholdingsql2", DbType.String, " ");
                currentDatabase.AddInParameter(dbCmdPoaNormalReportDAL, "icclientledger", DbType.String, "select '1' as nt from dual");
                currentDatabase.AddInParameter(dbCmdPoaNormalReportDAL, "icreportnote", DbType.String, "select '1' as nt from dual");
                currentDatabase.AddInParameter(dbCmdPoaNormalReportDAL, "icclientaddr", DbType.String, "select '1' as nt from dual");
                DALDatabase.AddCursor(currentDatabase, dbCmdPoaNormalReportDAL, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, dbCmdPoaNormalReportDAL, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, dbCmdPoaNormalReportDAL, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, dbCmdPoaNormalReportDAL, "cur_out_fourth_table");
                DALDatabase.AddCursor(currentDatabase, dbCmdPoaNormalReportDAL, "cur_out_fifth_table");

                string[] strTableName = { "TbSerial", "TBLCDSLEXCHangeSettCmId" };
                currentDatabase.LoadDataSet(dbCmdPoaNormalReportDAL, dsPoaNormalReportDAL, strTableName);

            }
            catch (Exception exceptionObjPoaNormalReport)
            {
                DALException.SendException(exceptionObjPoaNormalReport);

            }
            finally
            {
                if (dbCmdPoaNormalReportDAL != null) dbCmdPoaNormalReportDAL.Dispose();
            }
            // The DataSet was created at the start, so it is never null when control reaches here,
            // though it may hold no tables.
            return dsPoaNormalReportDAL;
        }
        #endregion
        #region "POA-NORMAL INSTRUCTION LIST REPORT DATA"

        /// <summary>
        /// The search object supplies every filter. A blank or whitespace exchange id is passed as
        /// null; any other value goes through Convert.ToInt64, so a non-numeric id throws before
        /// MainReport runs.
        /// </summary>
        public DataTable GetDataForPoaNormalReport(RPOANormalInstListSC vRPOANormalInstListSC, string vFormOption)
        {
            DataTable dtReportData;
            String pcErr1 = "";

            MainReport objReport = new MainReport();
            objReport.OraConnection = this.currentDatabase;

            dtReportData = objReport.PoaNormalReportData(vRPOANormalInstListSC.NFIRMNUMBER,
                                                            vRPOANormalInstListSC.DFROMDATE,
                                                            vRPOANormalInstListSC.DTODATE,
                                                             vRPOANormalInstListSC.NFILETYPE,
                                                            vRPOANormalInstListSC.CSLIPFROM,
                                                            vRPOANormalInstListSC.CSLIPTO,
                                                            string.IsNullOrWhiteSpace(vRPOANormalInstListSC.CEXCHANGEID) ? null : Convert.ToInt64(vRPOANormalInstListSC.CEXCHANGEID),
                                                            vRPOANormalInstListSC.CSETTLEMENTTYPE,
                                                            vRPOANormalInstListSC.CCMID,
                                                            vRPOANormalInstListSC.BPOALIST,
                                                            vRPOANormalInstListSC.BONLYINTREF,
                                                            vRPOANormalInstListSC.BWITHOUTINTREF,
                                                            vRPOANormalInstListSC.BCLOSURE,
                                                            vRPOANormalInstListSC.BVALUATION,
                                                            vFormOption,
                                                            vRPOANormalInstListSC.REPORTOUTPUTTYPE.ToString(),vRPOANormalInstListSC.IsBranchLogin,
                                                            vRPOANormalInstListSC.CFINANCIALYEAR,
                                                            vRPOANormalInstListSC.UserName,ref pcErr1, false);

            // Any error text not starting with OK gives null instead of the table.
            if (pcErr1.Trim().Substring(0, 2) != "OK")
            {
                return null;
            }
            else
            {
                return dtReportData;
            }

        }

        #endregion
        #region  "AUTO BATCH REPORT"

        /// <summary>
        /// Lists the export batches of one firm whose export date, truncated to the day, falls in
        /// the range. CASE expressions turn nfiletype codes 3, 4, 5, 10 and 7, and export status S
        /// or F, into readable labels; any other code gives null in that column.
        /// </summary>
        public DataTable GetDataForAutobatchReport(ReportAutoBatchSc vReportAutoBatchSC, int lnFirmNumber)
        {
            DataSet dsAutoBatchDAL = null;
            DbCommand dbCmdAutoBatchDAL = null;


            string Query = "";
            // Both ends are formatted as dd/MM/yyyy to match the to_date masks in the query.
            string strFromDate = vReportAutoBatchSC.DFROMDATE.ToString("dd/MM/yyyy");

            string strToDate = vReportAutoBatchSC.DTODATE.ToString("dd/MM/yyyy");

            try
            {

                Query = "select TBLCDSLAUTOBATCH.dexportdate,";
                Query += "case TBLCDSLAUTOBATCH.nfiletype ";
                Query += "when 3 then ";
                Query += "'On Market' ";
                Query += "when 4 then ";
                Query += "'Interdepository' ";
                Query += "when 5 then ";
                Query += "'Off Market' ";
                Query += "when 10 then ";
                Query += "'Early Pay-in' ";
                Query += "when 7 then ";
                Query += "'Demat' ";
                Query += "end as cinstructiontype, TBLCDSLAUTOBATCH.nbatchno, TBLCDSLAUTOBATCH.nexprecords, ";
                Query += "TBLCDSLAUTOBATCH.cexportfile, ";
                Query += "case TBLCDSLAUTOBATCH.cexportstatus ";
                Query += "when 'S' then ";
                Query += "'Success' ";
                Query += "when 'F' then ";
                Query += "'Failed' ";
                Query += "end as cexportstatus, TBLCDSLAUTOBATCH.cexportdesc, TBLCDSLAUTOBATCH.crespfile, ";
                Query += "TBLCDSLAUTOBATCH.crespstatus, TBLCDSLAUTOBATCH.duploaddate, TBLCDSLAUTOBATCH.cuser ";
                Query +="from TBLCDSLAUTOBATCH ";
                Query += "where TBLCDSLAUTOBATCH.nfirmnumber = "+lnFirmNumber;
                // trunc removes the time of export, so a batch exported late on the end date is
                // still included.
                Query += "and trunc(TBLCDSLAUTOBATCH.dexportdate) >= to_date('"+strFromDate+"', 'dd/mm/yyyy') ";
                Query += "and trunc(TBLCDSLAUTOBATCH.dexportdate) <= to_date('"+strToDate+"', 'dd/mm/yyyy') ";


                dbCmdAutoBatchDAL = currentDatabase.GetSqlStringCommand(Query);
                dsAutoBatchDAL = currentDatabase.ExecuteDataSet(dbCmdAutoBatchDAL);

            }
            catch (Exception exceptionObjAutoBatch)
            {
                // A failure is reported, and DALException passes it on to the caller.
                DALException.SendException(exceptionObjAutoBatch);
            }
            return dsAutoBatchDAL.Tables[0];
        }
        #endregion

    }
}
