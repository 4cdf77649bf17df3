/*
 * Builds and runs two report queries as SQL text: clients whose accounts opened between two dates,
 * and clients holding a power of attorney whose effective-from date falls in a period. Both
 * methods add a firm filter only for a positive firm number. For branch users, both limit branch
 * codes to those in tblInternetUser for the current financial year and operator, plus
 * tbliesubbranch rows allowed for DP login. User text reaches the SQL only through SqlText or
 * SqlInList, which double single quotes. Each method disposes its command in finally and returns
 * the first table of the result.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Model;
using Oracle.ManagedDataAccess.Client;
using Model.Reports;
using System.Data.Common;


namespace DAL.Reports
{
    public sealed class ReportPOARegDAL : DALBase
    {
        #region constructor
        public ReportPOARegDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion constructor

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' literal, e.g. A'B becomes
        /// A''B. Null stays null, and String.Format then writes it as nothing, giving ''.
        /// </summary>
        private static string SqlText(string vValue)
        {
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds a comma-separated list as a quoted SQL IN list. It removes one outer pair of
        /// parentheses and trims each item. An item already wrapped in single quotes is unwrapped
        /// and its doubled quotes undone before it is quoted again, so ('A1', B2) and A1,B2 both
        /// become ('A1','B2'). Every comma splits, even one inside quotes. An empty list yields
        /// (''), and a null list throws at Trim, so callers check for blank input first.
        /// </summary>
        private static string SqlInList(string vList)
        {
            string sList = vList.Trim();
            if (sList.StartsWith("(") && sList.EndsWith(")"))
                sList = sList.Substring(1, sList.Length - 2);
            StringBuilder sbList = new StringBuilder();
            foreach (string sItem in sList.Split(','))
            {
                string sValue = sItem.Trim();
                // The length check of two keeps a lone ' from counting as both the opening and the
                // closing quote.
                if (sValue.Length >= 2 && sValue.StartsWith("'") && sValue.EndsWith("'"))
                    sValue = sValue.Substring(1, sValue.Length - 2).Replace("''", "'");
                // The first item opens the list with a parenthesis and later items add a comma;
                // the closing parenthesis is added on return.
                sbList.Append(sbList.Length == 0 ? "(" : ",").Append("'").Append(SqlText(sValue)).Append("'");
            }
            return sbList.Append(")").ToString();
        }

        /// <summary>
        /// Lists clients whose account opening date lies between vFromDate and vToDate, both ends
        /// included, sorted by BO id. A firm number of zero or less leaves the firm unrestricted in
        /// the main filter.
        /// </summary>
        public DataTable GetBoSingle(Int64 vFirmnumber, DateTime vFromDate, DateTime vToDate)
        {
            DataSet dschklst = null;
            DbCommand cmd = null;
            StringBuilder sbSql = null;

            try
            {
                sbSql = new StringBuilder();
                sbSql.AppendLine(" select tblclmast.nfirmnumber as nFirmnumber,  tblclmast.cclientboid as cClientBoId, ");
                sbSql.AppendLine(" tblclmast.cclientname as cClientName , tblclmast.cbranchcode,tblclmast.cfamilycode,tblclmast.cgroupcode, initcap(tbldpstatus.cdpstatusdescription) as cdpstatusdescription,tblcldetails.daccountopeningdate  ");
                sbSql.AppendLine(" from tblclmast, tblcldetails, tbldpstatus ");
                sbSql.AppendLine(" where tblclmast.nfirmnumber = tblcldetails.nfirmnumber ");
                sbSql.AppendLine(" and tblclmast.cclientboid = tblcldetails.cclientboid ");
                // The (+) makes this an outer join, so a client whose status has no tbldpstatus
                // row is still listed, with a null description.
                sbSql.AppendLine(" and tblclmast.cclientstatus = tbldpstatus.cdpstatus(+) ");
                // The date is written in the same day/month/year pattern that to_date reads, so
                // the session date format cannot swap day and month.
                sbSql.AppendFormat(" and tblcldetails.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                sbSql.AppendFormat(" and tblcldetails.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vToDate.ToString("dd/MM/yyyy"));
                if (vFirmnumber > 0)
                {
                    sbSql.AppendFormat(" and tblclmast.nfirmnumber={0} ", vFirmnumber);
                }
                // The two following fragments form one parenthesized subquery: the first opens it
                // after "in" and the second closes it after the union, so they must be changed
                // together.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    sbSql.AppendFormat(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", SqlText(CurrUserObj.CFINANCIALYEAR), vFirmnumber, SqlText(CurrUserObj.LoginName));
                    sbSql.AppendFormat(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y' ) ", vFirmnumber, SqlText(CurrUserObj.LoginName));
                }
                sbSql.AppendLine(" order by tblcldetails.cclientboid");
                cmd = currentDatabase.GetSqlStringCommand(sbSql.ToString());

                dschklst = currentDatabase.ExecuteDataSet(cmd);
                return dschklst.Tables[0];
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {

                if (cmd != null)
                    cmd.Dispose();
            }
            

            return dschklst.Tables[0];
        }
        /// <summary>
        /// Lists clients with a status-N power of attorney in tblbopoaholder whose effective-from
        /// date lies in the period, with holder names, POA address, branch, family and status.
        /// Optional filters are gathered in sCondition first and appended after the fixed joins.
        /// </summary>
        public DataTable GetData(PoaAndNomineeRegisterParamSC vPoaAndNomineeRegisterParamSC)
        {
            DataSet dschklst = null;
            DbCommand cmd = null;
            StringBuilder sbSql = null;
            string sCondition = string.Empty;
            
            try
            {
                sbSql = new StringBuilder();

                // The name range applies only when both ends are filled and ALPHA is set. The
                // comparison uses string order on the trimmed name, so a range from A to C takes
                // names starting with B but not CA, which sorts after C.
                if (!string.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.CFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.CTOCLIENTNAME) && vPoaAndNomineeRegisterParamSC.ALPHA)
                {
                    sCondition += string.Format(" And (trim(tblclmast.cclientname) >= '{0}' ", SqlText(vPoaAndNomineeRegisterParamSC.CFROMCLIENTNAME));
                    sCondition += string.Format(" And trim(tblclmast.cclientname) <= '{0}' )", SqlText(vPoaAndNomineeRegisterParamSC.CTOCLIENTNAME));
                }
                if (!string.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.CFROMCLIENTID) & !string.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.CTOCLIENTID) && vPoaAndNomineeRegisterParamSC.CODE)
                {
                    sCondition += string.Format(" And (tblclmast.cclientboid >= '{0}' ", SqlText(vPoaAndNomineeRegisterParamSC.CFROMCLIENTID));
                    sCondition += string.Format(" And tblclmast.cclientboid <= '{0}' )", SqlText(vPoaAndNomineeRegisterParamSC.CTOCLIENTID));
                }

                // An explicit client list is used only when NONE is set; SqlInList describes the
                // forms it accepts.
                if (!string.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.UDSClients) && vPoaAndNomineeRegisterParamSC.NONE)
                {
                    sCondition += string.Format(" And tblclmast.cclientboid  in {0} ", SqlInList(vPoaAndNomineeRegisterParamSC.UDSClients));
                }
               
                // Zero or less adds nothing here, and the main where clause below compares the
                // firm number only when it is positive.
                if (vPoaAndNomineeRegisterParamSC.NFIRMNUMBER > 0)
                {
                    sCondition += string.Format(" And tblclmast.nfirmnumber  = {0} ", vPoaAndNomineeRegisterParamSC.NFIRMNUMBER);
                }
                // This is the same branch restriction as in GetBoSingle; the two strings make one
                // subquery and must stay paired.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    sCondition += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", SqlText(CurrUserObj.CFINANCIALYEAR), vPoaAndNomineeRegisterParamSC.NFIRMNUMBER, SqlText(CurrUserObj.LoginName));
                    sCondition += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y' ) ", vPoaAndNomineeRegisterParamSC.NFIRMNUMBER, SqlText(CurrUserObj.LoginName));
                }
                // Every fragment starts with a space because most are added by AppendFormat
                // without a line break. AppendFormat reads braces as placeholders, so a literal
                // brace added to these strings would throw FormatException.
                sbSql.AppendFormat(" select tblclmast.cclientboid, initcap(tblclmast.cclientname) as cfirstholder, ");
                // The second and third holder names come from tblcuststholder only when the POA
                // row's nholder is 2 or 3; otherwise the column is a single space. Null name parts
                // become spaces before they are joined.
                sbSql.AppendFormat("  case when tbltemp.nholder= 2 then initcap(nvl(tblcuststholder.cshfirstname,' ') || ' ' || nvl(tblcuststholder.cshmiddlename,' ') || ' ' || nvl(tblcuststholder.cshlastname,' ')) else ' ' end as csecondholder, ");
                sbSql.AppendFormat("  case when tbltemp.nholder = 3 then initcap(nvl(tblcuststholder.cthfirstname,' ') || ' ' || nvl(tblcuststholder.cthmiddlename,' ') || ' ' || nvl(tblcuststholder.cthlastname,' ')) else ' ' end  as cthirdholder, ");
                sbSql.AppendFormat("  tbltemp.dsetupdate as dpoasetupdate,tbltemp.deffectivefromdate,tbltemp.deffectiveenddate, tbltemp.cpoaid as cpoaid, ");
                sbSql.AppendFormat("  tbldpstatus.cdpstatusdescription, chr(160) || tbltemp.cmasterpoaid as cmasterpoaid, initcap(tblpoaassignment.caccountname) as caccountname, ");
                sbSql.AppendFormat("  tbltemp.cpoatooperateaccount, tbltemp.cgpabpaflag, tblclmast.cbranchcode,tblbrmast.cbranchname,tblclmast.cfamilycode,tblfamily.cfamilyname, initcap(nvl(tblpoaassignment.caddress1,' ')) as cpoaaddress1, ");
                sbSql.AppendFormat("  initcap(nvl(tblpoaassignment.caddress2,' ')) as cpoaaddress2, initcap(nvl(tblpoaassignment.caddress3,' ')) as cpoaaddress3, ");
                sbSql.AppendFormat("  initcap(nvl(tblpoaassignment.ccity,' ')) as cpoacity, initcap(nvl(tblpoaassignment.cstate,' ')) as cpoastate, initcap(nvl(tblpoaassignment.ccountry,' ')) as cpoacountry, ");
                sbSql.AppendFormat("  tblpoaassignment.cpin as cpoapin,  case when nvl(tbltemp.cremarks, ' ') = ' ' then  ' ' else  tbltemp.cremarks end as cremarks, ");
                sbSql.AppendFormat("  tblclmast.cmaker, tblclmast.cchecker,tblclmast.cldclientcode ");
                sbSql.AppendFormat("  from tblclmast tblclmast, ");
                // The inline view tbltemp holds only status-N POA rows whose effective-from date
                // is inside the period, both ends included.
                sbSql.AppendFormat("  ( select nfirmnumber, cclientboid, cpoaid, nholder, cmasterpoaid, dsetupdate, deffectivefromdate, deffectiveenddate, ");
                sbSql.AppendFormat("  cpoastatus, cpoatooperateaccount, cgpabpaflag, initcap(nvl(cremarks,' ')) as cremarks ");
                sbSql.AppendFormat(" from tblbopoaholder where ");
                sbSql.AppendFormat("  tblbopoaholder.cpoastatus = 'N' ");
                sbSql.AppendFormat(" and (tblbopoaholder.deffectivefromdate >= to_date('{0}', 'dd/mm/yyyy')  ", vPoaAndNomineeRegisterParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                sbSql.AppendFormat("  and tblbopoaholder.deffectivefromdate <= to_date('{0}', 'dd/mm/yyyy'))) tbltemp, ", vPoaAndNomineeRegisterParamSC.DTODATE.ToString("dd/MM/yyyy"));
                // tblfamily and tblbrmast are inner joins. A client drops out when no family row
                // matches on firm, family and branch, or when no branch row matches.
                sbSql.AppendFormat("  tblpoaassignment tblpoaassignment, tblcuststholder tblcuststholder, tbldpstatus tbldpstatus,tblfamily,tblbrmast");
                sbSql.AppendFormat("  where ({0} <= 0 or tblclmast.nfirmnumber = {0}) ", vPoaAndNomineeRegisterParamSC.NFIRMNUMBER);
                sbSql.AppendFormat(" and tblclmast.nfirmnumber = tblcuststholder.nfirmnumber(+) ");
                sbSql.AppendFormat(" and tblclmast.cclientboid = tblcuststholder.cclientboid(+) ");
                sbSql.AppendFormat(" and tblclmast.nfirmnumber=tblfamily.nfirmnumber ");
                sbSql.AppendFormat(" and tblclmast.cfamilycode=tblfamily.cfamilycode ");
                sbSql.AppendLine(" and tblclmast.cbranchcode = tblfamily.cbranchcode ");
                sbSql.AppendFormat(" and tblclmast.nfirmnumber=tblbrmast.nfirmnumber ");
                sbSql.AppendFormat(" and tblclmast.cbranchcode=tblbrmast.cbranchcode ");
                // These joins to tbltemp carry (+), but the cpoastatus filter below does not. A
                // client with no row in tbltemp is therefore removed, so only clients with a POA
                // in the period remain.
                sbSql.AppendFormat(" and tblclmast.cclientboid = tbltemp.cclientboid(+) ");
                sbSql.AppendFormat(" and tblclmast.nfirmnumber = tbltemp.nfirmnumber(+) ");
                sbSql.AppendFormat(" and tbltemp.cmasterpoaid = tblpoaassignment.cmasterpoaid(+) ");
                sbSql.AppendFormat(" and tbltemp.nfirmnumber = tblpoaassignment.nfirmnumber(+) ");
                sbSql.AppendFormat(" and tbltemp.cpoastatus = 'N' ");
                sbSql.AppendFormat(" and tblclmast.cclientstatus = tbldpstatus.cdpstatus(+) ");
                if (!string.IsNullOrWhiteSpace(sCondition))
                {
                    sbSql.AppendFormat("{0}", sCondition);
                }
                // Sort order: 0 sorts by name and 1 by BO id; 2 and 3 sort by POA setup date, then
                // by name or BO id. Any other value adds no order by, leaving row order to the
                // database.
                switch (vPoaAndNomineeRegisterParamSC.NSORTORDER)
                {
                    case 0:
                        sbSql.AppendFormat(" order by cClientname ");
                        break;
                    case 1:
                        sbSql.AppendFormat(" order by cclientboid ");
                        break;
                    case 2:
                        sbSql.AppendFormat(" order by tbltemp.dsetupdate,cClientname ");
                        break;
                    case 3:
                        sbSql.AppendFormat(" order by tbltemp.dsetupdate,cclientboid ");
                        break;
                }
                cmd = currentDatabase.GetSqlStringCommand(sbSql.ToString());

                dschklst = currentDatabase.ExecuteDataSet(cmd);
                return dschklst.Tables[0];
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {

                if (cmd != null)
                    cmd.Dispose();
            }
            return dschklst.Tables[0];
        }
    }

}
