/*
 * Lists rejected requests for one firm over a date range, either for a chosen category or for a
 * numbered instruction file type. GetListForRejectionOption reads the category descriptions stored
 * under code 50 in tblgencat. GetDataForRejectionReport compares CREJECTIONOPTION against fixed
 * description strings to pick one SQL text. Each text joins the relevant reject table to the
 * client master for the client name. It outer-joins ISIN and rejection-reason details, so a
 * missing lookup leaves those columns null without dropping the row. For branch logins, every
 * query is limited to clients whose branch is assigned to the user. User-supplied strings pass
 * through EscapeSqlLiteral before being embedded in the SQL text.
 */
#region

using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using Model.Authentication;
using Model.Helpers;
using Model.Reports;

#endregion

namespace DAL.Reports
{
    public sealed class ReportRejectionDAL : DALBase
    {
        public ReportRejectionDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Doubles each single quote so a value such as a user name or financial year fits inside a
        /// quoted SQL literal. A null input gives null back.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The description is returned twice, once as ccatdesc and once as cdesc, so one column can
        /// serve as the value and the other as display text. The rows are sorted by the alias
        /// cdesc.
        /// </summary>
        public DataTable GetListForRejectionOption()
        {
            DataSet lDataSetObj = null;
            DbCommand lSQLCommandObj = null;
            string profitmaincnt = string.Empty;
            try
            {
                profitmaincnt += "select ccatdesc,ccatdesc as cdesc from tblgencat where ncatcd=50 order by cdesc ";

                lSQLCommandObj = currentDatabase.GetSqlStringCommand(profitmaincnt);

                lDataSetObj = currentDatabase.ExecuteDataSet(lSQLCommandObj);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (lSQLCommandObj != null)
                    lSQLCommandObj.Dispose();
            }
            // The first, and only, result table of the query is returned.
            return lDataSetObj.Tables[0];
        }


        /// <summary>
        /// The option branches are separate if statements that each assign the whole text with =,
        /// so at most one category query survives. Matching is exact and case-sensitive. If no
        /// option matches and NINSTYPE is not positive, profitmaincnt stays empty when the command
        /// is built.
        /// </summary>
        public DataTable GetDataForRejectionReport(RejectionReportParamSC vRejectionReportParamSC)
        {
            DataSet lDataSetObj = null;
            DbCommand lSQLCommandObj = null;
            string profitmaincnt = string.Empty;
            try
            {
                // Inner joins on client BO id and firm drop any reject row whose client is not in
                // tblclmast for the same firm. The (+) joins to tblisin and tblrejectionmast keep
                // the row and leave the ISIN name or reason description null.
                if (vRejectionReportParamSC.CREJECTIONOPTION == "Demat Rejection") 
                {
                    profitmaincnt = "select tbldematreject.nfirmnumber,tbldematreject.drejectdate,tbldematreject.dentrydate, tbldematreject.cdrfnumber, tbldematreject.ntransaction, ";
                    profitmaincnt += " tbldematreject.cclientboid as cclientboid, tblclmast.cclientname, tbldematreject.cisincode, tblisin.cisinshortname, ";
                    profitmaincnt += " tbldematreject.nquantity, tbldematreject.nrejectioncode, tblrejectionmast.crejectiondesc, tbldematreject.cremarks,  tbldematreject.crejectedby ";
                    profitmaincnt += " from tbldematreject, tblclmast, tblisin, tblrejectionmast ";
                    profitmaincnt += " where tbldematreject.cclientboid = tblclmast.cclientboid ";
                    profitmaincnt += " and tbldematreject.nfirmnumber = tblclmast.nfirmnumber ";
                    profitmaincnt += " and tbldematreject.cisincode = tblisin.cisincode(+) ";
                    profitmaincnt += " and tbldematreject.nrejectioncode = tblrejectionmast.nrejectioncode(+) ";
                    // Both bounds are dates converted from dd/MM/yyyy text with no time part. For
                    // example, 01/04/2017 to 30/04/2017 takes drejectdate from midnight on the
                    // first day up to, but not including, midnight on 01/05/2017.
                    profitmaincnt += string.Format(" and tbldematreject.drejectdate >= to_date('{0}', 'dd/mm/yyyy') ", vRejectionReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                    profitmaincnt += string.Format(" and tbldematreject.drejectdate < to_date('{0}', 'dd/mm/yyyy') + 1  ", vRejectionReportParamSC.DTODATE.ToString("dd/MM/yyyy"));
                    profitmaincnt += string.Format(" and tbldematreject.nfirmnumber = {0} ", vRejectionReportParamSC.NFIRMNUMBER);
                    // For branch users, the client's branch must be in a union of two sets. The
                    // first is the branches listed for this operator in tblInternetUser for the
                    // firm and financial year. The second is the branches in tbliesubbranch for
                    // the operator and firm where Callowdplogin is 'Y'. The same clause is
                    // repeated in every branch below.
                    if (vRejectionReportParamSC.IsBranchLogin)
                    {
                        profitmaincnt += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    "
                            , EscapeSqlLiteral(vRejectionReportParamSC.CFINANCIALYEAR), vRejectionReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vRejectionReportParamSC.UserName));
                        profitmaincnt += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) "
                            , vRejectionReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vRejectionReportParamSC.UserName));
                    }
                    // The text ahead of this ends in a space, so the missing leading space still
                    // yields valid SQL. Rows are sorted by rejection date and then client BO id.
                    profitmaincnt += "order by tbldematreject.drejectdate, tbldematreject.CCLIENTBOID ";
                }
                // Client-master rejections have no ISIN or quantity, so tblisin is not joined.
                // Only the rejection-reason lookup is outer-joined.
                if (vRejectionReportParamSC.CREJECTIONOPTION == "Bo Rejection") 
                {
                    // The selected drejectdate is truncated to a day for display. The date-range
                    // filter below still compares the untruncated column.
                    profitmaincnt = "select tblclmastreject.nfirmnumber,trunc(tblclmastreject.drejectdate) as drejectdate,tblclmastreject.CCLIENTBOID as CCLIENTBOID,tblclmast.cclientname, ";
                    profitmaincnt += " tblclmastreject.ntransaction,tblclmastreject.nrejectioncode,TBLREJECTIONMAST.CREJECTIONDESC,tblclmastreject.cremarks,tblclmastreject.crejectedby ";
                    profitmaincnt += " from tblclmastreject, tblclmast, TBLREJECTIONMAST ";
                    profitmaincnt += " where tblclmastreject.cclientboid = tblclmast.cclientboid ";
                    profitmaincnt += " and tblclmastreject.nfirmnumber = tblclmast.nfirmnumber ";
                    profitmaincnt += " and tblclmastreject.nrejectioncode = TBLREJECTIONMAST.NREJECTIONCODE(+) ";
                    profitmaincnt += string.Format(" and tblclmastreject.drejectdate >= to_date('{0}', 'dd/mm/yyyy') ", vRejectionReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                    profitmaincnt += string.Format(" and tblclmastreject.drejectdate < to_date('{0}', 'dd/mm/yyyy') + 1  ", vRejectionReportParamSC.DTODATE.ToString("dd/MM/yyyy"));
                    profitmaincnt += string.Format(" and tblclmastreject.nfirmnumber =  {0} ", vRejectionReportParamSC.NFIRMNUMBER);
                    if (vRejectionReportParamSC.IsBranchLogin)
                    {
                        profitmaincnt += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    "
                            , EscapeSqlLiteral(vRejectionReportParamSC.CFINANCIALYEAR), vRejectionReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vRejectionReportParamSC.UserName));
                        profitmaincnt += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) "
                            , vRejectionReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vRejectionReportParamSC.UserName));
                    }
                    profitmaincnt += " order by tblclmastreject.drejectdate, tblclmastreject.CCLIENTBOID ";
                }
                // This branch uses the same >= and < pair for the date range as the demat query.
                if (vRejectionReportParamSC.CREJECTIONOPTION == "Destat Rejection") 
                {
                    profitmaincnt = "select tbldestatreject.nfirmnumber,tbldestatreject.drejectdate,tbldestatreject.dentrydate,tbldestatreject.cdrfnumber,tbldestatreject.cclientboid as cclientboid, ";
                    profitmaincnt += " tblclmast.cclientname,tbldestatreject.ntransaction,tbldestatreject.cisincode,tblisin.cisinshortname, tbldestatreject.nquantity, ";
                    profitmaincnt += " tbldestatreject.nrejectioncode,tblrejectionmast.crejectiondesc,tbldestatreject.cremarks,tbldestatreject.crejectedby ";
                    profitmaincnt += " from tbldestatreject, tblclmast, tblisin, tblrejectionmast ";
                    profitmaincnt += " where tbldestatreject.cclientboid = tblclmast.cclientboid ";
                    profitmaincnt += " and tbldestatreject.nfirmnumber = tblclmast.nfirmnumber ";
                    profitmaincnt += " and tbldestatreject.cisincode = tblisin.cisincode(+) ";
                    profitmaincnt += " and tbldestatreject.nrejectioncode = tblrejectionmast.nrejectioncode(+) ";
                    profitmaincnt += string.Format("  and tbldestatreject.drejectdate >= to_date('{0}', 'dd/mm/yyyy') and tbldestatreject.drejectdate < to_date('{1}', 'dd/mm/yyyy') + 1 ", vRejectionReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vRejectionReportParamSC.DTODATE.ToString("dd/MM/yyyy"));
                    profitmaincnt += string.Format("  and tbldestatreject.nfirmnumber = {0} ", vRejectionReportParamSC.NFIRMNUMBER);
                    if (vRejectionReportParamSC.IsBranchLogin)
                    {
                        profitmaincnt += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    "
                            , EscapeSqlLiteral(vRejectionReportParamSC.CFINANCIALYEAR), vRejectionReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vRejectionReportParamSC.UserName));
                        profitmaincnt += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) "
                            , vRejectionReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vRejectionReportParamSC.UserName));
                    }
                    profitmaincnt += " order by tbldestatreject.drejectdate, tbldestatreject.CCLIENTBOID ";
                }
                // Same shape as the destat query, except it reads tblrematreject and selects
                // crrfnumber as the request reference.
                if (vRejectionReportParamSC.CREJECTIONOPTION == "Remat Rejection") 
                {
                    profitmaincnt = "select tblrematreject.nfirmnumber, tblrematreject.drejectdate,tblrematreject.dentrydate, tblrematreject.crrfnumber, tblrematreject.cclientboid as cclientboid,  tblclmast.cclientname, ";
                    profitmaincnt += " tblrematreject.ntransaction,tblrematreject.cisincode,tblisin.cisinshortname,tblrematreject.nquantity,tblrematreject.nrejectioncode,tblrejectionmast.crejectiondesc, ";
                    profitmaincnt += " tblrematreject.cremarks,tblrematreject.crejectedby ";
                    profitmaincnt += " from tblrematreject, tblclmast, tblisin, tblrejectionmast ";
                    profitmaincnt += " where tblrematreject.cclientboid = tblclmast.cclientboid ";
                    profitmaincnt += " and tblrematreject.nfirmnumber = tblclmast.nfirmnumber ";
                    profitmaincnt += " and tblrematreject.cisincode = tblisin.cisincode(+) ";
                    profitmaincnt += " and tblrematreject.nrejectioncode = tblrejectionmast.nrejectioncode(+) ";
                    profitmaincnt += string.Format(" and tblrematreject.drejectdate >= to_date('{0}', 'dd/mm/yyyy') and tblrematreject.drejectdate < to_date('{1}', 'dd/mm/yyyy') + 1 ", vRejectionReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vRejectionReportParamSC.DTODATE.ToString("dd/MM/yyyy"));
                    profitmaincnt += string.Format(" and tblrematreject.nfirmnumber = {0} ", vRejectionReportParamSC.NFIRMNUMBER);
                    if (vRejectionReportParamSC.IsBranchLogin)
                    {
                        profitmaincnt += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    "
                            , EscapeSqlLiteral(vRejectionReportParamSC.CFINANCIALYEAR), vRejectionReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vRejectionReportParamSC.UserName));
                        profitmaincnt += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) "
                            , vRejectionReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vRejectionReportParamSC.UserName));
                    }
                    profitmaincnt += string.Format(" order by tblrematreject.drejectdate, tblrematreject.CCLIENTBOID ");
                }
                // Same shape as the remat query, reading tblrestatreject with cmfrrfnumber as the
                // request reference. The pieces joined here carry their own leading spaces, so the
                // SQL keywords stay separated.
                if (vRejectionReportParamSC.CREJECTIONOPTION == "Restat Rejection") 
                {
                    profitmaincnt = "select tblrestatreject.nfirmnumber, tblrestatreject.drejectdate,tblrestatreject.dentrydate,tblrestatreject.cmfrrfnumber,tblrestatreject.cclientboid as cclientboid, ";
                    profitmaincnt += "tblclmast.cclientname,tblrestatreject.ntransaction,tblrestatreject.cisincode,tblisin.cisinshortname, ";
                    profitmaincnt += " tblrestatreject.nquantity, ";
                    profitmaincnt += " tblrestatreject.nrejectioncode, ";
                    profitmaincnt += " tblrejectionmast.crejectiondesc, ";
                    profitmaincnt += " tblrestatreject.cremarks,";
                    profitmaincnt += " tblrestatreject.crejectedby";
                    profitmaincnt += " from tblrestatreject, tblclmast, tblisin, tblrejectionmast";
                    profitmaincnt += " where tblrestatreject.cclientboid = tblclmast.cclientboid ";
                    profitmaincnt += " and tblrestatreject.nfirmnumber = tblclmast.nfirmnumber ";
                    profitmaincnt += " and tblrestatreject.cisincode = tblisin.cisincode(+) ";
                    profitmaincnt += " and tblrestatreject.nrejectioncode = tblrejectionmast.nrejectioncode(+) ";
                    profitmaincnt += string.Format(" and tblrestatreject.drejectdate >= to_date('{0}', 'dd/mm/yyyy') and tblrestatreject.drejectdate < to_date('{1}', 'dd/mm/yyyy') + 1 ", vRejectionReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vRejectionReportParamSC.DTODATE.ToString("dd/MM/yyyy"));
                    profitmaincnt += string.Format(" and tblrestatreject.nfirmnumber =  {0} ", vRejectionReportParamSC.NFIRMNUMBER);
                    if (vRejectionReportParamSC.IsBranchLogin)
                    {
                        profitmaincnt += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    "
                            , EscapeSqlLiteral(vRejectionReportParamSC.CFINANCIALYEAR), vRejectionReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vRejectionReportParamSC.UserName));
                        profitmaincnt += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) "
                            , vRejectionReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vRejectionReportParamSC.UserName));
                    }
                    profitmaincnt += " order by tblrestatreject.drejectdate, tblrestatreject.CCLIENTBOID ";
                }
                // Same shape as the other ISIN-based queries, reading tblpledgereject with
                // cprfnumber as the request reference.
                if (vRejectionReportParamSC.CREJECTIONOPTION == "Pledge Rejection") 
                {
                    profitmaincnt = "select tblpledgereject.nfirmnumber, tblpledgereject.drejectdate,tblpledgereject.dentrydate,tblpledgereject.cprfnumber,tblpledgereject.cclientboid as cclientboid, tblclmast.cclientname, ";
                    profitmaincnt += " tblpledgereject.ntransaction, tblpledgereject.cisincode,tblisin.cisinshortname,tblpledgereject.nquantity, tblpledgereject.nrejectioncode, tblrejectionmast.crejectiondesc, ";
                    profitmaincnt += " tblpledgereject.cremarks,tblpledgereject.crejectedby ";
                    profitmaincnt += " from tblpledgereject, tblclmast, tblisin, tblrejectionmast ";
                    profitmaincnt += " where tblpledgereject.cclientboid = tblclmast.cclientboid ";
                    profitmaincnt += " and tblpledgereject.nfirmnumber = tblclmast.nfirmnumber ";
                    profitmaincnt += " and tblpledgereject.cisincode = tblisin.cisincode(+) ";
                    profitmaincnt += " and tblpledgereject.nrejectioncode = tblrejectionmast.nrejectioncode(+) ";
                    profitmaincnt += string.Format(" and tblpledgereject.drejectdate >= to_date('{0}', 'dd/mm/yyyy') and tblpledgereject.drejectdate < to_date('{1}', 'dd/mm/yyyy') + 1 ", vRejectionReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vRejectionReportParamSC.DTODATE.ToString("dd/MM/yyyy"));
                    profitmaincnt += string.Format(" and tblpledgereject.nfirmnumber =  {0} ", vRejectionReportParamSC.NFIRMNUMBER);
                    if (vRejectionReportParamSC.IsBranchLogin)
                    {
                        profitmaincnt += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    "
                            , EscapeSqlLiteral(vRejectionReportParamSC.CFINANCIALYEAR), vRejectionReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vRejectionReportParamSC.UserName));
                        profitmaincnt += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) "
                            , vRejectionReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vRejectionReportParamSC.UserName));
                    }
                    profitmaincnt += "order by tblpledgereject.drejectdate, tblpledgereject.CCLIENTBOID ";
                }


                // Any positive NINSTYPE overrides the category chosen above, because this block
                // runs last and assigns the whole text with =. For example, CREJECTIONOPTION
                // "Pledge Rejection" with NINSTYPE 3 returns instruction rejections of file type
                // 3, not pledge rejections.
                if (vRejectionReportParamSC.NINSTYPE > 0)
                {
                    profitmaincnt = "select tblinstreject.nfirmnumber, tblinstreject.dexecutiondate,tblinstreject.drejectdate,tblinstreject.nserialno,tblinstreject.ntransaction, ";
                    profitmaincnt += " tblinstreject.nsubtransaction, tblinstreject.CCLIENTBOID as CCLIENTBOID,tblclmast.cclientname,tblinstreject.cisincode, ";
                    profitmaincnt += "tblisin.cisinshortname,tblinstreject.nquantity,tblinstreject.nrejectioncode,tblinstreject.cremarks,tblinstreject.crejectstatus, ";
                    profitmaincnt += "tblinstreject.crejectedby ";
                    // tblrejectionmast is not joined here, so instruction rows carry only the
                    // numeric nrejectioncode and no description. crejectstatus and the
                    // execution-date and serial columns appear only in this result.
                    profitmaincnt += " from tblinstreject, tblclmast, tblisin ";
                    profitmaincnt += string.Format("where tblinstreject.cclientboid = tblclmast.cclientboid ");
                    profitmaincnt += string.Format(" and tblinstreject.nfirmnumber = tblclmast.nfirmnumber ");
                    profitmaincnt += string.Format(" and tblinstreject.cisincode = tblisin.cisincode(+) ");
                    profitmaincnt += string.Format(" and tblinstreject.drejectdate >= to_date('{0}', 'dd/mm/yyyy') and tblinstreject.drejectdate < to_date('{1}', 'dd/mm/yyyy') + 1 ", vRejectionReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vRejectionReportParamSC.DTODATE.ToString("dd/MM/yyyy"));
                    profitmaincnt += string.Format("  and tblinstreject.nfirmnumber = {0} ", vRejectionReportParamSC.NFIRMNUMBER);
                    // NINSTYPE is embedded as a number and compared with nfiletype, so only one
                    // file type is returned per call.
                    profitmaincnt += string.Format("   and tblinstreject.nfiletype = {0} ", vRejectionReportParamSC.NINSTYPE);
                    if (vRejectionReportParamSC.IsBranchLogin)
                    {
                        profitmaincnt += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    "
                            , EscapeSqlLiteral(vRejectionReportParamSC.CFINANCIALYEAR), vRejectionReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vRejectionReportParamSC.UserName));
                        profitmaincnt += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) "
                            , vRejectionReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vRejectionReportParamSC.UserName));
                    }
                    // Unlike the category queries, instruction rejections are ordered by execution
                    // date and then serial number, not by rejection date and client.
                    profitmaincnt += string.Format(" order by tblinstreject.dexecutiondate, nserialno ");
                }
                // The selected text is run as plain SQL with no bind parameters. Every value is
                // already formatted into the string.
                lSQLCommandObj = currentDatabase.GetSqlStringCommand(profitmaincnt);

                lDataSetObj = currentDatabase.ExecuteDataSet(lSQLCommandObj);
            }
            catch (Exception Ex)
            {
                // The exception goes to SendException, and the finally block still disposes the
                // command before the method continues to the return.
                DALException.SendException(Ex);
            }
            finally
            {
                if (lSQLCommandObj != null)
                    lSQLCommandObj.Dispose();
            }
            // Only the first table of the DataSet is handed back.
            return lDataSetObj.Tables[0];
        }
    }
}
