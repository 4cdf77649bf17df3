/*
 * Builds Oracle SQL text for remissier brokerage reports, runs it through the inherited
 * currentDatabase and hands back the first result table. Each public method follows the same path:
 * append literal clauses and formatted filter values to a string, turn it into a command with
 * GetSqlStringCommand, fill a DataSet with ExecuteDataSet, dispose the command in finally and
 * return Tables[0]. Text values go through EscapeSqlLiteral before they are placed inside quotes.
 * Any exception is passed to DALException.SendException. The methods share no state beyond the
 * base class connection and can be called in any order.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using BelmeRa.Model.Reports;

namespace DAL.Reports
{
    public sealed class ReportRemissierDAL : DALBase
    {
        /// <summary>
        /// The user object goes straight to DALBase; this class keeps no other state.
        /// </summary>
        public ReportRemissierDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null comes back as null.
        /// </summary>
        private static string EscapeSqlLiteral(string vValue)
        {
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        #region Remissier Break up report
        /// <summary>
        /// Lists each distinct firm, remissier code and remissier name that has sub-brokerage rows
        /// dated within the range, optionally for one remissier only.
        /// </summary>
        public DataTable GetListforRemissierCode(Int64 vFirmnumber, DateTime vDatefrom, DateTime vDateto, string vRemissiercode)
        {
            DataSet vDs = null;
            DbCommand vDBCommand = null;
            string vSqlStr = string.Empty;
            try
            {
                // DISTINCT collapses the many sub-brokerage rows of a remissier into one row per
                // firm, code and name.
                vSqlStr = "Select distinct TBLCDSLSUBBROKERAGE.nfirmnumber, TBLCDSLSUBBROKERAGE.cRemissiercode, TBLCDSLREMIMAST.cRemissiername ";
                vSqlStr += "From TBLCDSLSUBBROKERAGE TBLCDSLSUBBROKERAGE,  TBLCDSLREMIMAST  TBLCDSLREMIMAST ";
                // The join on both firm number and code keeps a code from picking up the name a
                // different firm uses for it.
                vSqlStr += "Where TBLCDSLSUBBROKERAGE.nFirmnumber = TBLCDSLREMIMAST.nFirmnumber ";
                vSqlStr += "  and TBLCDSLSUBBROKERAGE.cRemissiercode = TBLCDSLREMIMAST.cRemissiercode ";
                // The firm number is numeric, so it is written without quotes.
                vSqlStr += string.Format(" And TBLCDSLSUBBROKERAGE.nFirmnumber = {0} ", vFirmnumber);
                // Only the date part of each DateTime reaches the query; to_date turns it back
                // into a date at midnight, and both bounds are inclusive.
                vSqlStr += string.Format(" And TBLCDSLSUBBROKERAGE.DTRANSACTIONDATE >= to_date('{0}','dd/mm/yyyy') ", vDatefrom.ToString("dd/MM/yyyy"));
                vSqlStr += string.Format(" And TBLCDSLSUBBROKERAGE.DTRANSACTIONDATE <= to_date('{0}','dd/mm/yyyy') ", vDateto.ToString("dd/MM/yyyy"));
                // A null, empty or blank code drops this filter, so every remissier in the range
                // is returned.
                if (!string.IsNullOrWhiteSpace(vRemissiercode)) vSqlStr += string.Format(" And TBLCDSLSUBBROKERAGE.cRemissiercode = '{0}' ", EscapeSqlLiteral(vRemissiercode));
                vDBCommand = currentDatabase.GetSqlStringCommand(vSqlStr);
                vDs = currentDatabase.ExecuteDataSet(vDBCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // Disposing here runs whether the query succeeded or threw.
                if (vDBCommand != null) vDBCommand.Dispose();
            }
            return vDs.Tables[0];
        }

        /// <summary>
        /// Returns sub-brokerage totals per remissier, transaction date, client and ISIN for one
        /// firm and date range, optionally narrowed by remissier, branch, group and family range.
        /// </summary>
        public DataTable GetDataforRemissierBreakupReport(ReportRemissierParamSC vReportRemissierParamSC)
        {
            DataSet vDs = null;
            DbCommand vDBCommand = null;
            string vSqlStr = string.Empty;
            // Collects the optional client-master filters first; they are appended to the main
            // WHERE clause further down.
            string vClientWhere = string.Empty;
            try
            {
                if (!string.IsNullOrWhiteSpace(vReportRemissierParamSC.CBRANCHCODE)) vClientWhere += string.Format(" and TBLCDSLCLMAST.cbranchcode = '{0}'  ", EscapeSqlLiteral(vReportRemissierParamSC.CBRANCHCODE));
                if (!string.IsNullOrWhiteSpace(vReportRemissierParamSC.CGROUPCODE)) vClientWhere += string.Format(" and TBLCDSLCLMAST.cgroupcode = '{0}'  ", EscapeSqlLiteral(vReportRemissierParamSC.CGROUPCODE));
                // The family range is applied only when both bounds are given and compares as
                // text, inclusive at both ends; from F01 to F10 keeps F05 and drops F11.
                if (!string.IsNullOrWhiteSpace(vReportRemissierParamSC.CFROMFAMILYCODE) && !string.IsNullOrWhiteSpace(vReportRemissierParamSC.CTOFAMILYCODE)) vClientWhere += string.Format(" and (TBLCDSLCLMAST.cfamilycode >= '{0}' and  TBLCDSLCLMAST.cfamilycode <= '{1}' )", EscapeSqlLiteral(vReportRemissierParamSC.CFROMFAMILYCODE), EscapeSqlLiteral(vReportRemissierParamSC.CTOFAMILYCODE));

                vSqlStr = "Select TBLCDSLTRNHISTORYNEW.nfirmnumber,TBLCDSLSUBBROKERAGE.cRemissiercode, TBLCDSLTRNHISTORYNEW.dTransactiondate ,TBLCDSLTRNHISTORYNEW.cClientboid, TBLCDSLCLMAST.cClientname,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cgroupcode,TBLCDSLTRNHISTORYNEW.cIsincode,TBLCDSLISIN.cIsinshortname, ";
                // nDpCharges takes the manual rate when it is non-zero and otherwise the applied
                // rate, with nulls treated as zero: manual null and applied 12 gives 12, manual 5
                // and applied 12 gives 5.
                vSqlStr += "Sum(TBLCDSLTRNHISTORYNEW.nQuantity) as nQuantity,sum(TBLCDSLTRNHISTORYNEW.ncdslrateapplicable) as ncdslrateapplicable, sum(decode(nvl(TBLCDSLTRNHISTORYNEW.nmanualrate, 0),  0, nvl(TBLCDSLTRNHISTORYNEW.nrateapplied, 0), nvl(TBLCDSLTRNHISTORYNEW.nmanualrate, 0))) As nDpCharges, ";
                // nSubDpCharges sums the remissier's share taken from the sub-brokerage rows, next
                // to the DP charges from the transaction history.
                vSqlStr += "Sum(TBLCDSLSUBBROKERAGE.nSubbrokeramount) As nSubDpCharges ";
                vSqlStr += " From TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW,TBLCDSLSUBBROKERAGE  TBLCDSLSUBBROKERAGE,TBLCDSLISIN TBLCDSLISIN,TBLCDSLCLMAST  TBLCDSLCLMAST ";
                // The history row and the sub-brokerage row are matched on firm, client, date,
                // transaction number and fee code, so each sub-brokerage amount lines up with its
                // own transaction.
                vSqlStr += " Where TBLCDSLTRNHISTORYNEW.nFirmnumber = TBLCDSLSUBBROKERAGE.nFirmnumber ";
                vSqlStr += " And TBLCDSLTRNHISTORYNEW.cClientboid = TBLCDSLSUBBROKERAGE.cClientboid ";
                vSqlStr += " And TBLCDSLTRNHISTORYNEW.dTransactiondate = TBLCDSLSUBBROKERAGE.dTransactiondate ";
                vSqlStr += " And TBLCDSLTRNHISTORYNEW.nCdsltransactionno = TBLCDSLSUBBROKERAGE.nTransactionno ";
                vSqlStr += " And TBLCDSLTRNHISTORYNEW.nFeescode = TBLCDSLSUBBROKERAGE.nFeescode ";
                vSqlStr += " And TBLCDSLTRNHISTORYNEW.cIsincode = TBLCDSLISIN.cIsincode ";
                vSqlStr += " And TBLCDSLSUBBROKERAGE.nFirmnumber = TBLCDSLCLMAST.nFirmnumber ";
                vSqlStr += " And TBLCDSLSUBBROKERAGE.cClientboid = TBLCDSLCLMAST.cClientboid ";
                vSqlStr += string.Format(" And TBLCDSLTRNHISTORYNEW.dTransactiondate >= to_date('{0}','dd/mm/yyyy') ", vReportRemissierParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                vSqlStr += string.Format(" And TBLCDSLTRNHISTORYNEW.dTransactiondate <= to_date('{0}','dd/mm/yyyy') ", vReportRemissierParamSC.DTODATE.ToString("dd/MM/yyyy"));
                // CFROMCODE is the only remissier filter used here and applies only when it is
                // non-blank.
                if (!string.IsNullOrWhiteSpace(vReportRemissierParamSC.CFROMCODE)) vSqlStr += string.Format(" And TBLCDSLSUBBROKERAGE.cRemissiercode = '{0}' ", EscapeSqlLiteral(vReportRemissierParamSC.CFROMCODE));
                if (!string.IsNullOrWhiteSpace(vClientWhere)) vSqlStr += string.Format("{0}", vClientWhere.ToString());
                vSqlStr += string.Format(" And TBLCDSLTRNHISTORYNEW.nFirmnumber = {0} ", vReportRemissierParamSC.NFIRMNUMBER);
                // Every non-aggregated column of the select list is listed here, so quantities and
                // charges are summed per remissier, date, client and ISIN.
                vSqlStr += " Group By TBLCDSLTRNHISTORYNEW.nfirmnumber,TBLCDSLTRNHISTORYNEW.dTransactiondate,TBLCDSLTRNHISTORYNEW.cClientboid,TBLCDSLCLMAST.cClientname,TBLCDSLTRNHISTORYNEW.cIsincode, TBLCDSLISIN.cIsinshortname,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cgroupcode,TBLCDSLSUBBROKERAGE.cRemissiercode ";
                // Positional ordering: column 2 is cRemissiercode and column 4 is cClientboid.
                vSqlStr += " Order by 2,4 ";

                vDBCommand = currentDatabase.GetSqlStringCommand(vSqlStr);
                vDs = currentDatabase.ExecuteDataSet(vDBCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDBCommand != null) vDBCommand.Dispose();
            }
            return vDs.Tables[0];
        }

        /// <summary>
        /// Returns each client's sub-brokerage amounts for one firm and date range split into one
        /// column per fee category, optionally for one remissier.
        /// </summary>
        public DataTable GetDataforRemissierRefund(Int64 vFirmnumber, DateTime vDatefrom, DateTime vDateto, string vRemissiercode)
        {
            DataSet vDs = null;
            DbCommand vDBCommand = null;
            string vSqlStr = string.Empty;
            try
            {
                // The trnmain subquery gathers every qualifying sub-brokerage row with client,
                // branch and family names attached, before the fee codes are spread into columns.
                vSqlStr = "with trnmain as( Select TBLCDSLSUBBROKERAGE.nfirmnumber,TBLCDSLSUBBROKERAGE.cRemissiercode,TBLCDSLSUBBROKERAGE.cClientboid, ";
                vSqlStr += " TBLCDSLCLMAST.cClientname,TBLCDSLBRMAST.cBranchname, TBLCDSLFAMILY.cFamilyname, TBLCDSLCLMAST.cgroupcode, ";
                // History rows whose trimmed transaction type is -10 are given fee code 43
                // whatever their own code, so they end up in the naddchg column.
                vSqlStr += " case when trim(TBLCDSLTRNHISTORYNEW.ctransactiontype)='-10' then 43 else  TBLCDSLSUBBROKERAGE.nFeescode end as nFeescode , ";
                vSqlStr += " TBLCDSLSUBBROKERAGE.Nsubbrokeramount,TBLCDSLTRNHISTORYNEW.ctransactiontype From TBLCDSLSUBBROKERAGE TBLCDSLSUBBROKERAGE,TBLCDSLTRNHISTORYNEW, ";
                vSqlStr += " TBLCDSLCLMAST   TBLCDSLCLMAST, TBLCDSLBRMAST, TBLCDSLFAMILY Where TBLCDSLSUBBROKERAGE.nFirmnumber = TBLCDSLCLMAST.nFirmnumber ";
                vSqlStr += " and TBLCDSLSUBBROKERAGE.cClientboid = TBLCDSLCLMAST.cClientboid and TBLCDSLSUBBROKERAGE.ntransactionno = TBLCDSLTRNHISTORYNEW.ncdsltransactionno ";
                // Only sub-brokerage rows with nsubtransaction 0 and history rows marked billed
                // and included are kept; the bill number must also match.
                vSqlStr += " and TBLCDSLSUBBROKERAGE.nsubtransaction = 0  and TBLCDSLSUBBROKERAGE.cclientboid = TBLCDSLTRNHISTORYNEW.cclientboid ";
                vSqlStr += " and TBLCDSLSUBBROKERAGE.nbillnumber = TBLCDSLTRNHISTORYNEW.nbillnumber   and TBLCDSLSUBBROKERAGE.nfirmnumber = TBLCDSLTRNHISTORYNEW.nfirmnumber ";
                vSqlStr += " and TBLCDSLSUBBROKERAGE.nfeescode = TBLCDSLTRNHISTORYNEW.nfeescode   and TBLCDSLTRNHISTORYNEW.ctransactionbilled = 'Y'  and TBLCDSLTRNHISTORYNEW.cincludetransaction = 'Y' ";
                vSqlStr += " and TBLCDSLCLMAST.nfirmnumber = TBLCDSLBRMAST.nfirmnumber and TBLCDSLCLMAST.cbranchcode = TBLCDSLBRMAST.cbranchcode ";
                // The family join also matches on branch code, so a family code is looked up
                // within the client's own branch.
                vSqlStr += " and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode ";
                vSqlStr += " and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ";



                vSqlStr += string.Format(" And TBLCDSLSUBBROKERAGE.nFirmnumber = {0} ", vFirmnumber);
                if (!string.IsNullOrWhiteSpace(vRemissiercode)) vSqlStr += string.Format(" And TBLCDSLSUBBROKERAGE.cRemissiercode = '{0}' ", EscapeSqlLiteral(vRemissiercode));
                vSqlStr += string.Format(" And TBLCDSLSUBBROKERAGE.dTransactiondate >= to_date('{0}','dd/mm/yyyy') ", vDatefrom.ToString("dd/MM/yyyy"));
                vSqlStr += string.Format(" And TBLCDSLSUBBROKERAGE.dTransactiondate <= to_date('{0}','dd/mm/yyyy') ", vDateto.ToString("dd/MM/yyyy"));
                vSqlStr += " )  Select trnmain.nfirmnumber, trnmain.cRemissiercode, trnmain.cClientboid, trnmain.cClientname, trnmain.cBranchname, trnmain.cFamilyname, trnmain.cgroupcode, ";
                // Each CASE tests the group's fee code, so a row fills at most one amount column
                // and leaves the rest null; a fee code outside every list yields a row with all
                // amount columns null.
                vSqlStr += " case when trnmain.nFeescode in (9,6)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nOnmarket, ";
                vSqlStr += " case when trnmain.nFeescode in (11,13,10,12)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nOffmarket, ";
                vSqlStr += " case when trnmain.nFeescode in (17,16)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nInterdp, ";
                vSqlStr += " case when trnmain.nFeescode in (23)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nEarlypayin, ";
                vSqlStr += " case when trnmain.nFeescode in (18,19)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nNSCCL, ";
                vSqlStr += " case when trnmain.nFeescode in (42,47)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nOverdue, ";
                vSqlStr += "   case when trnmain.nFeescode in (4,38,28)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nDemat, ";
                vSqlStr += "  case when trnmain.nFeescode in (5,39)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nRemat, ";
                vSqlStr += " case when trnmain.nFeescode in (20)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nPledge, ";
                vSqlStr += " case when trnmain.nFeescode in (22)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nUnPledge, ";
                vSqlStr += "  case when trnmain.nFeescode in (2)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nAMC, ";
                // Fee code 43 here includes the -10 transaction type rows remapped inside trnmain.
                vSqlStr += "  case when  trnmain.nFeescode in (43) then nvl(sum(trnmain.Nsubbrokeramount),0) end  as naddchg  ";
                // nFeescode is part of the grouping, so a client with fee codes 9 and 11 gets two
                // rows, one with nOnmarket set and one with nOffmarket set, rather than one
                // combined row.
                vSqlStr += " From trnmain  group by trnmain.nfirmnumber,  trnmain.cRemissiercode,  trnmain.cClientboid,  trnmain.cClientname,  trnmain.cBranchname, trnmain.cFamilyname, trnmain.cgroupcode,trnmain.nFeescode ";
                // Sorted by remissier code, then client name.
                vSqlStr += " Order by  cRemissiercode,  cClientname ";

                vDBCommand = currentDatabase.GetSqlStringCommand(vSqlStr);
                vDs = currentDatabase.ExecuteDataSet(vDBCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDBCommand != null) vDBCommand.Dispose();
            }
            return vDs.Tables[0];
        }

        /// <summary>
        /// Returns the detail behind one client's refund line: per date, ISIN and description, the
        /// quantity, CDSL rate, DP charges and sub-brokerage totals for one remissier.
        /// </summary>
        public DataTable GetDataforRemissierRefundZoom(Int64 vFirmnumber, DateTime vDatefrom, DateTime vDateto, string vRemissiercode, string vClientCode)
        {
            DataSet vDs = null;
            DbCommand vDBCommand = null;
            // AppendFormat adds no line break, so each formatted clause begins with a space to
            // stay apart from the text before it.
            StringBuilder vSqlStr = new StringBuilder();
            try
            {
                vSqlStr.AppendLine(" Select TBLCDSLSUBBROKERAGE.dTransactiondate, TBLCDSLTRNHISTORYNEW.cIsincode, TBLCDSLISIN.cIsinshortname, TBLCDSLTRNHISTORYNEW.cCdsldescription, ");
                vSqlStr.AppendLine(" Sum(TBLCDSLTRNHISTORYNEW.nQuantity) as nQuantity, sum(TBLCDSLTRNHISTORYNEW.nCdslrateapplicable) as nCdslrateapplicable,  Sum(decode(nvl(TBLCDSLTRNHISTORYNEW.nmanualrate, 0), ");
                // The same manual-rate-else-applied-rate rule as the break-up report gives
                // nDpCharges.
                vSqlStr.AppendLine("    0,nvl(TBLCDSLTRNHISTORYNEW.nrateapplied, 0), nvl(TBLCDSLTRNHISTORYNEW.nmanualrate, 0))) As nDpCharges, Sum(TBLCDSLSUBBROKERAGE.nSubbrokeramount) As nSubDpCharges ");
                vSqlStr.AppendLine(" From TBLCDSLTRNHISTORYNEW TBLCDSLTRNHISTORYNEW,TBLCDSLSUBBROKERAGE  TBLCDSLSUBBROKERAGE, TBLCDSLISIN          TBLCDSLISIN ");
                vSqlStr.AppendLine(" Where TBLCDSLTRNHISTORYNEW.nFirmnumber = TBLCDSLSUBBROKERAGE.nFirmnumber ");
                vSqlStr.AppendLine("  And TBLCDSLTRNHISTORYNEW.cClientboid = TBLCDSLSUBBROKERAGE.cClientboid ");
                vSqlStr.AppendLine("  And TBLCDSLTRNHISTORYNEW.dTransactiondate = TBLCDSLSUBBROKERAGE.dTransactiondate ");
                vSqlStr.AppendLine("  And TBLCDSLTRNHISTORYNEW.nCdsltransactionno = TBLCDSLSUBBROKERAGE.nTransactionno ");
                vSqlStr.AppendLine("  And TBLCDSLTRNHISTORYNEW.nFeescode = TBLCDSLSUBBROKERAGE.nFeescode ");
                vSqlStr.AppendLine("  And TBLCDSLTRNHISTORYNEW.cIsincode = TBLCDSLISIN.cIsincode         ");
                vSqlStr.AppendFormat("  And TBLCDSLTRNHISTORYNEW.dTransactiondate >= to_date('{0}','dd/mm/yyyy') ", vDatefrom.ToString("dd/MM/yyyy"));
                vSqlStr.AppendFormat("  And TBLCDSLTRNHISTORYNEW.dTransactiondate <= to_date('{0}','dd/mm/yyyy') ", vDateto.ToString("dd/MM/yyyy"));
                // Unlike the other methods, the remissier and client filters are always added
                // here, even when the values are blank.
                vSqlStr.AppendFormat(" And TBLCDSLSUBBROKERAGE.cRemissiercode = '{0}' And TBLCDSLSUBBROKERAGE.cClientboid = '{1}' ", EscapeSqlLiteral(vRemissiercode), EscapeSqlLiteral(vClientCode));
                vSqlStr.AppendFormat(" And TBLCDSLTRNHISTORYNEW.nFirmnumber = {0}        ", vFirmnumber);
                // Rows are summed per transaction date, ISIN, short name and description, so
                // several transactions of one security on one day become one row.
                vSqlStr.AppendLine(" Group by TBLCDSLSUBBROKERAGE.dTransactiondate,    ");
                vSqlStr.AppendLine("         TBLCDSLTRNHISTORYNEW.cIsincode,           ");
                vSqlStr.AppendLine("         TBLCDSLISIN.cIsinshortname,               ");
                vSqlStr.AppendLine("         TBLCDSLTRNHISTORYNEW.cCdsldescription     ");
                // Positional ordering by column 2, the ISIN code.
                vSqlStr.AppendLine("order by 2                                     ");


                vDBCommand = currentDatabase.GetSqlStringCommand(vSqlStr.ToString());
                vDs = currentDatabase.ExecuteDataSet(vDBCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDBCommand != null) vDBCommand.Dispose();
            }
            return vDs.Tables[0];
        }
        #endregion
    }
}
