/*
 * Lists voucher series rows, joining each series with its branch and company and, where one
 * exists, its bank account name. Filters come from the search object: a code range, a description
 * range and a list of extra series codes. Each filter applies only when its flag is set and its
 * values are present, and branch logins add a branch restriction. The extra codes are split by
 * SplitInList and bound as parameters; the other values are quoted into the SQL with single quotes
 * doubled.
 */
using System;
using System.Linq;
using BelmeRa.Model;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Reports;
namespace DAL.Reports.Master
{
    public sealed class ReportVoucherSeriesDAL : DALBase
    {

        #region CONSTRUCTOR
        public ReportVoucherSeriesDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region PUBLIC METHODS
        public DataTable GetVoucherData(RVoucherSeriesSC vRVoucherSeriesSC)
        {
            DataSet dsVoucherSeriesDAL = null;
            DbCommand dbCmdVoucherSeriesDAL = null;
            String sbSqlQueryVoucherSeriesDAL = String.Empty;
            try
            {
                sbSqlQueryVoucherSeriesDAL = "Select TBLCDSLCOMPANY.nfirmnumber,TBLCDSLCOMPANY.ndpid,cseriescode,cseriesdescription,cseriestag,cseriesmonth, cseriestype,dseriesdate,nlastseriesno,cbranchname,ncorrelate, ";
                sbSqlQueryVoucherSeriesDAL += " caccountname From TBLCDSLCOMPANY,TBLCDSLSERIES,TBLCDSLBRMAST,TBLCDSLGENERALACCT Where  TBLCDSLSERIES.nfirmnumber=TBLCDSLBRMAST.nfirmnumber";
                // The (+) joins keep a series even when its bank code matches no general account,
                // leaving caccountname null.
                sbSqlQueryVoucherSeriesDAL += " And TBLCDSLSERIES.cbranchcode=TBLCDSLBRMAST.cbranchcode and TBLCDSLSERIES.nfirmnumber=TBLCDSLGENERALACCT.nfirmnumber(+) and TBLCDSLSERIES.cbankcode=TBLCDSLGENERALACCT.caccountcode(+)";
                sbSqlQueryVoucherSeriesDAL +=" and TBLCDSLSERIES.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber " ;

                String lstrFromCode = "";
                String lstrToCode = "";
                String lstrFromDesc = "";
                String lstrToDesc = "";
                String[] lstrOthers = null;
                //CODE
                if (!string.IsNullOrWhiteSpace(vRVoucherSeriesSC.CFROMCODE) & !string.IsNullOrWhiteSpace(vRVoucherSeriesSC.CTOCODE) && vRVoucherSeriesSC.CODE == true)
                {
                    // Both ends must be non-blank and CODE must be set, so a range with only one
                    // end filled is ignored. Quotes are doubled, so AB'1 is written 'AB''1'.
                    lstrFromCode = (vRVoucherSeriesSC.CFROMCODE ?? String.Empty).Replace("'", "''");
                    lstrToCode = (vRVoucherSeriesSC.CTOCODE ?? String.Empty).Replace("'", "''");
                    sbSqlQueryVoucherSeriesDAL += string.Format(" And (TBLCDSLSERIES.cseriescode >= '{0}' ", lstrFromCode);
                    sbSqlQueryVoucherSeriesDAL += string.Format(" And TBLCDSLSERIES.cseriescode <= '{0}' )", lstrToCode);
                }

                // Alpha
                if (!string.IsNullOrWhiteSpace(vRVoucherSeriesSC.CFROMDESC) & !string.IsNullOrWhiteSpace(vRVoucherSeriesSC.CTODESC) && vRVoucherSeriesSC.ALPHA == true)
                {
                    // The description bounds compare as strings, so the range follows the
                    // database's string ordering.
                    lstrFromDesc = (vRVoucherSeriesSC.CFROMDESC ?? String.Empty).Replace("'", "''");
                    lstrToDesc = (vRVoucherSeriesSC.CTODESC ?? String.Empty).Replace("'", "''");
                    sbSqlQueryVoucherSeriesDAL += string.Format(" And (TBLCDSLSERIES.cseriesdescription >= '{0}' ", lstrFromDesc);
                    sbSqlQueryVoucherSeriesDAL += string.Format(" And TBLCDSLSERIES.cseriesdescription <= '{0}' )", lstrToDesc);
                }
                //Others
                if( !string.IsNullOrWhiteSpace(vRVoucherSeriesSC.UDSOTHERS) && vRVoucherSeriesSC.NONE == true)
                {
                    // Each item gets its own bind parameter. For example, "('A','B')" splits to A
                    // and B, and the IN list becomes ":pOthers0,:pOthers1".
                    lstrOthers = SplitInList(vRVoucherSeriesSC.UDSOTHERS);
                    sbSqlQueryVoucherSeriesDAL += string.Format(" And  TBLCDSLSERIES.cseriescode in ({0}) ", string.Join(",", Enumerable.Range(0, lstrOthers.Length).Select(i => ":pOthers" + i)));
                }

               //  Login Checking
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    // For branch logins, a series must belong to a branch assigned to the user in
                    // tblCdslInetuser for the current financial year, or to a TBLCDSLIESUBBRANCH
                    // entry with Callowdplogin 'Y'. The IN list's closing parenthesis is written
                    // by the next line.
                    sbSqlQueryVoucherSeriesDAL += string.Format(" and TBLCDSLSERIES.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", (CurrUserObj.CFINANCIALYEAR ?? String.Empty).Replace("'", "''"), vRVoucherSeriesSC.NFIRMNUMBER, (CurrUserObj.LoginName ?? String.Empty).Replace("'", "''"));
                    sbSqlQueryVoucherSeriesDAL += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vRVoucherSeriesSC.NFIRMNUMBER, (CurrUserObj.LoginName ?? String.Empty).Replace("'", "''"));
                }
                // Sort order 0 sorts by description; any other value sorts by code.
                if(vRVoucherSeriesSC.NSORTORDER == 0) sbSqlQueryVoucherSeriesDAL += " order by cseriesdescription  ";
                else sbSqlQueryVoucherSeriesDAL += " order by cseriescode  ";

                dbCmdVoucherSeriesDAL = currentDatabase.GetSqlStringCommand(sbSqlQueryVoucherSeriesDAL);
                // Parameters are added after the command is built, and their names match the
                // :pOthers placeholders written above.
                if (lstrOthers != null)
                {
                    for (int i = 0; i < lstrOthers.Length; i++)
                        currentDatabase.AddInParameter(dbCmdVoucherSeriesDAL, "pOthers" + i, DbType.String, lstrOthers[i]);
                }
                dsVoucherSeriesDAL = currentDatabase.ExecuteDataSet(dbCmdVoucherSeriesDAL);
            }
            catch (Exception exceptionObjReceivReport)
            {
                DALException.SendException(exceptionObjReceivReport);

            }
            finally
            {
                if (dbCmdVoucherSeriesDAL != null) dbCmdVoucherSeriesDAL.Dispose();
            }
            return dsVoucherSeriesDAL.Tables[0];
        }
        #endregion

        /// <summary>
        /// Accepts a comma-separated list, optionally wrapped in one pair of parentheses. It strips
        /// one pair of surrounding single quotes from each item and turns doubled quotes back into
        /// one, so " ('X1', 'O''K',Y) " gives X1, O'K and Y. An empty entry, as in "A,,B", stays an
        /// empty string.
        /// </summary>
        private static String[] SplitInList(String vList)
        {
            String lstrList = vList.Trim();
            if (lstrList.StartsWith("(") && lstrList.EndsWith(")")) lstrList = lstrList.Substring(1, lstrList.Length - 2);
            return lstrList.Split(',').Select(s =>
            {
                String lstrItem = s.Trim();
                // Requiring a length of at least 2 stops a lone quote from counting as both the
                // opening and the closing quote.
                if (lstrItem.Length >= 2 && lstrItem.StartsWith("'") && lstrItem.EndsWith("'"))
                    lstrItem = lstrItem.Substring(1, lstrItem.Length - 2).Replace("''", "'");
                return lstrItem;
            }).ToArray();
        }
    }
}
