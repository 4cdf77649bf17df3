/*
 * Builds Oracle SQL text for two client UCC register reports, runs it on the base class database
 * and returns the first result table. GetBoSingle lists clients by account opening date, with
 * optional firm and client-id prefix filters. GetData lists each active client's UCC rows with
 * exchange, segment and consent descriptions, and can add clients that have no UCC row. Both
 * methods read the current user from the base class and, for a branch login, limit rows to the
 * branch codes that user may see.
 */
#region NameSpaces
using System;
using DAL;
using System.Data;
using Model;
using System.Data.Common;
using System.Text;
using Model.CommonModels;
using Model.Reports;
#endregion
namespace BelmeRa.DAL.Reports.Main_Reports.Master
{
    public sealed class ReportClUccRegDAL : DALBase
    {
        public ReportClUccRegDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        #region GetData
        /// <summary>
        /// Returns one row per UCC record of a client whose account opening date lies between
        /// vFromDate and vToDate inclusive, so a client with several UCC rows repeats. A
        /// vFirmnumber of 0 or less skips the firm filter, and a null or blank vCode skips the id
        /// filter; vCode "120" keeps only ids starting with 120.
        /// </summary>
        public DataTable GetBoSingle(long vFirmnumber, DateTime vFromDate, DateTime vToDate, string vCode)
        {
            DataSet dsProducts = null;
            DbCommand cmdGetData = null;
            StringBuilder strSQL = null;
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("select tblclmast.nfirmnumber as nFirmnumber, tblclmast.cclientboid as cClientBoId,  ");
                strSQL.AppendLine(" tblclmast.cclientname as cClientName,tblclmast.cbranchcode,tblclmast.cfamilycode,tblclmast.cgroupcode,initcap(tbldpstatus.cdpstatusdescription) as cdpstatusdescription  ");
                // Comma joins act as inner joins, so a client needs at least one tblcdslclucc row
                // and one tblcldetails row to appear.
                strSQL.AppendLine(" from tblclmast, tblcdslclucc, tblcldetails,tbldpstatus ");
                strSQL.AppendLine(" where  ");
                strSQL.AppendLine(" tblcdslclucc.cclientboid = tblclmast.cclientboid ");
                strSQL.AppendLine(" and tblcdslclucc.nfirmnumber = tblclmast.nfirmnumber ");
                // (+) is Oracle's outer-join marker: a client whose status code has no tbldpstatus
                // row still appears, with a null status description.
                strSQL.AppendLine(" and tblclmast.cclientstatus = tbldpstatus.cdpstatus(+) ");
                strSQL.AppendLine(" and tblcdslclucc.cclientboid = tblcldetails.cclientboid ");
                strSQL.AppendLine(" and tblcdslclucc.nfirmnumber = tblcldetails.nfirmnumber ");
                // The date is written as day/month/year text and parsed back by to_date with the
                // same mask, so the .NET format and the Oracle mask must change together.
                strSQL.AppendFormat(" and tblcldetails.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                strSQL.AppendFormat(" and tblcldetails.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vToDate.ToString("dd/MM/yyyy"));

                if (vFirmnumber > 0)
                {
                    strSQL.AppendFormat(" and tblclmast.nfirmnumber={0} ", vFirmnumber);
                }

                if (!string.IsNullOrWhiteSpace(vCode))
                {
                    // Doubling single quotes keeps a quote typed in vCode inside the string
                    // literal; the trailing % turns the filter into a prefix match.
                    strSQL.AppendFormat(" and tblclmast.cclientboid  like '{0}%' ", vCode.Replace("'", "''"));
                }
                // Keeps branch codes assigned to this login in tblInternetUser for the current
                // financial year, plus sub-branches in tbliesubbranch allowed DP login. This
                // append opens the parenthesised subquery and the next one adds the union and
                // closes it, so the two must stay together.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    strSQL.AppendFormat(" and tblclmast.cbranchcode in " +
                                                                 " (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'" +
                                                                 "    "
                                                                 , CurrUserObj.CFINANCIALYEAR, vFirmnumber, CurrUserObj.LoginName);
                    strSQL.AppendFormat(" union "
                                      + " select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0} "
                                     + " and tbliesubbranch.cOperator='{1}' " +
                                     " and tbliesubbranch.Callowdplogin='Y' ) "
                                    , vFirmnumber, CurrUserObj.LoginName);
                }

                // ORDER BY has to come after every filter, including the optional branch subquery.
                strSQL.AppendLine(" order by tblcldetails.cclientboid");


                cmdGetData = currentDatabase.GetSqlStringCommand(strSQL.ToString());

                dsProducts = currentDatabase.ExecuteDataSet(cmdGetData);
            }
            catch (Exception ex)
            {
                // The error is reported and then rethrown with its stack intact, so callers still
                // see the failure.
                DALException.SendException(ex);
                throw;
            }
            finally
            {
                // The command is disposed on both the success and the failure path.
                if (cmdGetData != null) cmdGetData.Dispose();
            }

            // Reached only when ExecuteDataSet succeeded, because every exception is rethrown
            // above.
            return dsProducts.Tables[0];
        }
        #endregion
        /// <summary>
        /// Builds a query whose first half returns one row per UCC record of an active client. When
        /// CINCLUDENONOMINEE is "Y", a UNION ALL second half adds active clients with no UCC row,
        /// filled with placeholder values. The client filters are collected once in clientString
        /// and appended to both halves. NSORTORDER 0 sorts by name and 1 by client id.
        /// </summary>
        public DataTable GetData(PoaAndNomineeRegisterParamSC vPoaAndNomineeRegisterParamSC)
        {
            DataSet dsPOANominee = null;
            DbCommand cmdPOANominee = null;
            // Holds filters that reference only tblclmast, which both halves of the union include,
            // so the same text can be appended to each.
            string clientString = string.Empty;
            StringBuilder strSQL = null;
            try
            {

                strSQL = new StringBuilder();
               

                // The name range applies only when both bounds are given and ALPHA is set. Trimmed
                // names are compared as strings, inclusively: from "A" to "C" keeps "Anil" and
                // "Bala" but not "Charu", which sorts after "C".
                if ((!string.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.CFROMCLIENTNAME)) && (!string.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.CTOCLIENTNAME)) 
                    && (vPoaAndNomineeRegisterParamSC.ALPHA))
                {

                    clientString += string.Format(" And (trim(tblclmast.cclientname) >= '{0}' ", vPoaAndNomineeRegisterParamSC.CFROMCLIENTNAME.Replace("'", "''"));
                    clientString += string.Format(" And trim(tblclmast.cclientname) <= '{0}' )", vPoaAndNomineeRegisterParamSC.CTOCLIENTNAME.Replace("'", "''"));

                }

                // The client id range applies only when both ids are given and CODE is set. The
                // flags are checked independently, so if more than one is true, all the matching
                // filters are added.
                if ((!string.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.CFROMCLIENTID)) && (!string.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.CTOCLIENTID))
                     && (vPoaAndNomineeRegisterParamSC.CODE))
                {
                    clientString += string.Format(" And (tblclmast.cclientboid >= '{0}' ", vPoaAndNomineeRegisterParamSC.CFROMCLIENTID.Replace("'", "''"));
                    clientString += string.Format(" And tblclmast.cclientboid <= '{0}' )", vPoaAndNomineeRegisterParamSC.CTOCLIENTID.Replace("'", "''"));

                }
                
                if ((!string.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.UDSClients)) && (vPoaAndNomineeRegisterParamSC.NONE))
                {
                    // ToSqlInList builds the text placed after IN from the UDSClients value; it
                    // applies only when NONE is set.
                    clientString += string.Format(" And tblclmast.cclientboid  in {0} ", ToSqlInList(vPoaAndNomineeRegisterParamSC.UDSClients));
                }

                if (vPoaAndNomineeRegisterParamSC.NFIRMNUMBER > 0)
                {
                    clientString += string.Format(" And tblclmast.nfirmnumber  = {0} ", vPoaAndNomineeRegisterParamSC.NFIRMNUMBER);
                }

                // Uses the same branch restriction as GetBoSingle, built as two pieces that
                // together form one parenthesised subquery.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    clientString += string.Format(" and tblclmast.cbranchcode in " +
                                                                 " (select cbranchcode from tblInternetUser where " +
                                                                "tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'" +
                                                                 "    "
                                                                 , CurrUserObj.CFINANCIALYEAR, vPoaAndNomineeRegisterParamSC.NFIRMNUMBER, CurrUserObj.LoginName);
                    clientString += string.Format(" union "
                                     + " select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0} "
                                     + " and tbliesubbranch.cOperator='{1}' " +
                                     " and tbliesubbranch.Callowdplogin='Y'  ) "
                                    , vPoaAndNomineeRegisterParamSC.NFIRMNUMBER, CurrUserObj.LoginName);
                }

                // UNION ALL matches columns by position, so these 14 columns must stay in the same
                // order and count as the placeholder select in the second half.
                strSQL.AppendFormat("select tblcdslclucc.NFIRMNUMBER  , ");
                strSQL.AppendFormat("tblcdslclucc.CCLIENTBOID  ,tblcdslclucc.CDPINTERNALREFERENCENO  ,tblclmast.CCLIENTNAME, ");
                strSQL.AppendFormat("tblcdslclucc.CUCC  ,tblcdslclucc.NEXCHANGEID,tblexch1.cexchshortcode ,tblcdslclucc.CSEGMENTCODE  , ");
                strSQL.AppendFormat("tblcdslsegment.csegmentdesc,tblcdslclucc.CCMID  ,tblcdslclucc.CTMID  ,tblcdslclucc.NCONSENTFLAG  , ");
                strSQL.AppendFormat("tblcdslconsentflag.cconsentdesc,tblcdslclucc.CLINKSTATUS from tblcdslclucc,tblclmast,tblcldetails,tblcdslsegment,tblcdslconsentflag, ");
                // Collapses tblexch to one short code per exchange id via max, so joining it adds
                // at most one row per UCC record.
                strSQL.AppendFormat(" (select tblexch.nexchangeid,max(tblexch.cexchshortcode) as cexchshortcode from tblexch group by tblexch.nexchangeid ) tblexch1  ");
                strSQL.AppendFormat(" where tblcdslclucc.nfirmnumber=tblclmast.nfirmnumber      ");
                strSQL.AppendFormat(" and tblcdslclucc.CCLIENTBOID=tblclmast.CCLIENTBOID         ");
                strSQL.AppendFormat(" and tblclmast.cstatusflag='A' ");
                strSQL.AppendFormat(" and tblcdslclucc.nfirmnumber=tblcldetails.nfirmnumber      ");
                strSQL.AppendFormat(" and tblcdslclucc.CCLIENTBOID=tblcldetails.CCLIENTBOID      ");
                // The segment and consent joins are inner joins, so a UCC row whose codes have no
                // description row is dropped.
                strSQL.AppendFormat(" and tblcdslclucc.csegmentcode=tblcdslsegment.csegmentcode  ");
                strSQL.AppendFormat(" and tblcdslclucc.nexchangeid=tblexch1.nexchangeid          ");
                strSQL.AppendFormat(" and tblcdslclucc.NCONSENTFLAG= tblcdslconsentflag.NCONSENTFLAG    ");
              
                if (vPoaAndNomineeRegisterParamSC.NFIRMNUMBER > 0)
                {
                    strSQL.AppendFormat("   and tblcdslclucc.nfirmnumber  = {0} ", vPoaAndNomineeRegisterParamSC.NFIRMNUMBER);
                }

                // The opening-date range is applied only when IsACOpenDate is set; otherwise all
                // opening dates are included.
                if (vPoaAndNomineeRegisterParamSC.IsACOpenDate)
                {
                    strSQL.AppendFormat(" and tblcldetails.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy')  ", vPoaAndNomineeRegisterParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                    strSQL.AppendFormat(" and tblcldetails.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vPoaAndNomineeRegisterParamSC.DTODATE.ToString("dd/MM/yyyy"));
                }

                if (!string.IsNullOrWhiteSpace(clientString))
                {
                    strSQL.AppendFormat("{0}", clientString);
                }
                // Each select in a union keeps its own WHERE clause, so the firm, date and client
                // filters are repeated below for the second half.
                if (vPoaAndNomineeRegisterParamSC.CINCLUDENONOMINEE == "Y")
                {
                    strSQL.AppendFormat(" union all ");
                    strSQL.AppendFormat(" select tblclmast.NFIRMNUMBER  ,tblclmast.CCLIENTBOID  ,tblclmast.CDPINTERNALREFERENCENO  , ");
                    // Placeholder values: 'No UCC' in CUCC, zero in the numeric columns and a
                    // space in the text columns. They mark these rows and keep column types in
                    // line with the first half.
                    strSQL.AppendFormat(" tblclmast.CCLIENTNAME,'No UCC' as  CUCC  ,0 as NEXCHANGEID,' ' as cexchshortcode , ");
                    strSQL.AppendFormat(" ' ' as CSEGMENTCODE  ,' ' as csegmentdesc,' ' as CCMID  ,' ' as CTMID  ,0 as  NCONSENTFLAG  , ");
                    strSQL.AppendFormat(" ' ' as cconsentdesc,' ' as CLINKSTATUS from  tblclmast,tblcldetails ");
                    strSQL.AppendFormat(" where  tblclmast.nfirmnumber=tblcldetails.nfirmnumber ");
                    strSQL.AppendFormat(" and tblclmast.CCLIENTBOID=tblcldetails.CCLIENTBOID ");
                    strSQL.AppendFormat(" and tblclmast.cstatusflag='A' ");
                    // NOT EXISTS keeps only clients with no UCC row for the same firm and client
                    // id.
                    strSQL.AppendFormat("and not exists (select 'x' from tblcdslclucc where   ");
                    strSQL.AppendFormat("tblcdslclucc.nfirmnumber=tblclmast.nfirmnumber       ");
                    strSQL.AppendFormat("and tblcdslclucc.CCLIENTBOID=tblclmast.CCLIENTBOID   ");

                    // Both branches close the NOT EXISTS parenthesis. With NFIRMNUMBER 5, the
                    // subquery ends "and tblcdslclucc.nfirmnumber = 5 )".
                    if (vPoaAndNomineeRegisterParamSC.NFIRMNUMBER > 0)
                    {
                        strSQL.AppendFormat("   and tblcdslclucc.nfirmnumber  = {0} ) ", vPoaAndNomineeRegisterParamSC.NFIRMNUMBER);
                    }
                    else
                    {
                        strSQL.AppendFormat(" ) ");
                    }
                    if (vPoaAndNomineeRegisterParamSC.IsACOpenDate)
                    {
                        strSQL.AppendFormat(" and tblcldetails.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy')  ", vPoaAndNomineeRegisterParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                        strSQL.AppendFormat(" and tblcldetails.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vPoaAndNomineeRegisterParamSC.DTODATE.ToString("dd/MM/yyyy"));
                    }
                    if (vPoaAndNomineeRegisterParamSC.NFIRMNUMBER > 0)
                    {
                        strSQL.AppendFormat("   AND  tblclmast.nfirmnumber  = {0} ", vPoaAndNomineeRegisterParamSC.NFIRMNUMBER);
                    }
                    if (!string.IsNullOrWhiteSpace(clientString))
                    {
                        strSQL.AppendFormat("{0}", clientString);
                    }
                }
                // The ORDER BY follows the whole union and sorts the combined rows by the first
                // half's column names. Values other than 0 or 1 add no ORDER BY, leaving the row
                // order to the database.
                switch (vPoaAndNomineeRegisterParamSC.NSORTORDER)
                {
                    case 0: strSQL.AppendFormat(" order by cClientname"); break;
                    case 1: strSQL.AppendFormat(" order by cclientboid "); break;
                }


                cmdPOANominee = currentDatabase.GetSqlStringCommand(strSQL.ToString());

                dsPOANominee = currentDatabase.ExecuteDataSet(cmdPOANominee);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                throw;
            }
            finally
            {
                if (cmdPOANominee != null) cmdPOANominee.Dispose();
            }

            // Reached only after a successful execution, because failures are rethrown above.
            return dsPOANominee.Tables[0];
        }

    }
}
