/*
 * Reads client and power-of-attorney register data for a firm. GetBoSingle lists clients by
 * account opening date. GetData hands every register parameter, plus the user's branch-login flag,
 * financial year and login name, to MainReport.ReportPOARegData. GetDataold builds the register
 * query itself. The two query builders quote user text with EscapeSqlText. When the user's
 * IsBranchLogin is "Y", both add the same branch subquery: the user's branches for the financial
 * year, united with sub-branches that allow DP login. GetDataold also turns a typed client list
 * into bind parameters through SplitClientList.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;
using TelraVio;

namespace DAL.Reports
{
    public sealed class ReportPOARegDAL : DALBase
    {
        #region "Constructors"

        public ReportPOARegDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        { }

        #endregion

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. Null stays null, and string.Format then writes it as empty text.
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Parses text such as ('12', 'O''K',) into plain values. It strips one outer pair of
        /// parentheses, splits on every comma, trims each part, and removes one pair of enclosing
        /// quotes while turning '' back into '. Empty parts are dropped, so the example gives 12
        /// and O'K.
        /// </summary>
        private static List<string> SplitClientList(string value)
        {
            // Trim runs on the value at once, so callers pass non-blank text. GetDataold checks
            // IsNullOrWhiteSpace before it calls here.
            string text = value.Trim();
            if (text.StartsWith("(") && text.EndsWith(")"))
                text = text.Substring(1, text.Length - 2);
            List<string> items = new List<string>();
            // The split ignores quoting, so a comma inside a quoted value also splits it.
            foreach (string part in text.Split(','))
            {
                string item = part.Trim();
                // The length check stops a lone ' from counting as both the opening and the
                // closing quote.
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                if (item.Length > 0)
                    items.Add(item);
            }
            return items;
        }

        /// <summary>
        /// Returns clients whose account opening date falls between the two dates, both ends
        /// included. The status description comes through an outer join, so a client with no
        /// matching status row still appears with a null description.
        /// </summary>
        public DataTable GetBoSingle(long vFirmnumber, DateTime vFromDate, DateTime vToDate)
        {
            DataSet resultDataSet = null;
            DbCommand readDbCommandWrapper = null;
            StringBuilder mQueryBld = null;
            try
            {
                mQueryBld = new StringBuilder();
                #region "Select statement"
                mQueryBld.AppendLine(" select TBLCDSLCLMAST.nfirmnumber as nFirmnumber,  TBLCDSLCLMAST.cclientboid as cClientBoId, ");
                mQueryBld.AppendLine(" TBLCDSLCLMAST.cclientname as cClientName , TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cgroupcode, initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,TBLCDSLCLDETAILS.daccountopeningdate  ");
                mQueryBld.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLDPSTATUS ");
                mQueryBld.AppendLine(" where TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                mQueryBld.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                mQueryBld.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                // Both bounds are sent as dd/MM/yyyy text and parsed by to_date with the matching
                // mask, so any time of day in vFromDate or vToDate is dropped.
                mQueryBld.AppendFormat(@" and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                mQueryBld.AppendFormat(@" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vToDate.ToString("dd/MM/yyyy"));

                // A firm number of zero or less adds no firm condition, so clients of every firm
                // are returned.
                if (vFirmnumber > 0)
                {
                    mQueryBld.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                }
                
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    // This line opens the parenthesis of the in-subquery and the next line closes
                    // it after the union, so the two must be appended together.
                    mQueryBld.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(CurrUserObj.CFINANCIALYEAR), vFirmnumber, EscapeSqlText(CurrUserObj.LoginName));
                    mQueryBld.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, EscapeSqlText(CurrUserObj.LoginName));
                }

                mQueryBld.AppendLine(" order by TBLCDSLCLDETAILS.cclientboid");
#endregion
                readDbCommandWrapper = currentDatabase.GetSqlStringCommand(mQueryBld.ToString());
                resultDataSet = currentDatabase.ExecuteDataSet(readDbCommandWrapper);
            }
            catch (Exception ew)
            {
                DALException.SendException(ew);
            }
            finally
            {
                if (readDbCommandWrapper != null)
                    readDbCommandWrapper.Dispose();
            }

            return resultDataSet.Tables[0];

        }

        /// <summary>
        /// MainReport runs on this DAL's currentDatabase and reports its outcome in errmsg. The
        /// table is returned only when the trimmed message starts with "OK". Any other message, or
        /// any exception after it goes to DALException.SendException, gives null.
        /// </summary>
        public DataTable GetData(PoaAndNomineeRegisterParamSC vPoaAndNomineeRegisterParamSC)
        {
            string errmsg=string.Empty ;
            try
            {
                MainReport mMainReport = new MainReport();
                mMainReport.OraConnection = this.currentDatabase;
                DataTable resultDataSet = mMainReport.ReportPOARegData(vPoaAndNomineeRegisterParamSC.NFIRMNUMBER, vPoaAndNomineeRegisterParamSC.DFROMDATE, vPoaAndNomineeRegisterParamSC.DTODATE, vPoaAndNomineeRegisterParamSC.CFROMCLIENTNAME, vPoaAndNomineeRegisterParamSC.CTOCLIENTNAME, vPoaAndNomineeRegisterParamSC.ALPHA, vPoaAndNomineeRegisterParamSC.CFROMCLIENTID, vPoaAndNomineeRegisterParamSC.CTOCLIENTID, vPoaAndNomineeRegisterParamSC.CODE, vPoaAndNomineeRegisterParamSC.UDSClients, vPoaAndNomineeRegisterParamSC.NONE, vPoaAndNomineeRegisterParamSC.NSORTORDER,CurrUserObj.IsBranchLogin,CurrUserObj.CFINANCIALYEAR,CurrUserObj.LoginName, ref errmsg, true );
                if (errmsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return resultDataSet;
                }
            }
            catch (Exception ew)
            {
                DALException.SendException(ew);
                return null;
            }
        }

        /// <summary>
        /// Collects the optional filters into vAdd first, then builds the select, the inline view
        /// and the joins, and appends vAdd after the fixed conditions. clientValues must be filled
        /// here before the command is created, because its bind values are added after the query
        /// text is fixed.
        /// </summary>
        public DataTable GetDataold(PoaAndNomineeRegisterParamSC vPoaAndNomineeRegisterParamSC)
        {
            DataSet resultDataSet = null;
            DbCommand readDbCommandWrapper = null;
            StringBuilder mQueryBld = null;
            string vAdd = string.Empty;          
            List<string> clientValues = new List<string>();
            try
            {
                mQueryBld = new StringBuilder();

                // The name range applies only when both ends are given and ALPHA is true. It
                // compares trimmed client names as text, both ends included.
                if (!String.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.CFROMCLIENTNAME) & !String.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.CTOCLIENTNAME) && vPoaAndNomineeRegisterParamSC.ALPHA == true)
                {
                    vAdd += string.Format(" And (trim(TBLCDSLCLMAST.cclientname) >= '{0}' ", EscapeSqlText(vPoaAndNomineeRegisterParamSC.CFROMCLIENTNAME));
                    vAdd += string.Format(" And trim(TBLCDSLCLMAST.cclientname) <= '{0}' )", EscapeSqlText(vPoaAndNomineeRegisterParamSC.CTOCLIENTNAME));
                }
                // The client id range is a text comparison, so with bounds '1' and '2' an id '15'
                // is included while '3' is not.
                if (!String.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.CFROMCLIENTID) & !String.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.CTOCLIENTID) && vPoaAndNomineeRegisterParamSC.CODE == true)
                {
                    vAdd += string.Format(" And (TBLCDSLCLMAST.cclientboid >= '{0}' ", EscapeSqlText(vPoaAndNomineeRegisterParamSC.CFROMCLIENTID));
                    vAdd += string.Format(" And TBLCDSLCLMAST.cclientboid <= '{0}' )", EscapeSqlText(vPoaAndNomineeRegisterParamSC.CTOCLIENTID));
                }

                // Each parsed client gets its own marker, so ('A','B') becomes in (:pclient0,
                // :pclient1). A list that parses to nothing becomes in (null), which matches no
                // rows.
                if (!String.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.UDSClients) && vPoaAndNomineeRegisterParamSC.NONE == true)
                {
                    clientValues = SplitClientList(vPoaAndNomineeRegisterParamSC.UDSClients);
                    List<string> clientMarkers = new List<string>();
                    for (int i = 0; i < clientValues.Count; i++)
                        clientMarkers.Add(":pclient" + i);
                    vAdd += string.Format(" And TBLCDSLCLMAST.cclientboid  in ({0}) ", clientMarkers.Count > 0 ? string.Join(", ", clientMarkers) : "null");
                }

                if (vPoaAndNomineeRegisterParamSC.NFIRMNUMBER > 0)
                {
                    vAdd += string.Format(" And TBLCDSLCLMAST.nfirmnumber  = {0} ", vPoaAndNomineeRegisterParamSC.NFIRMNUMBER);
                }

                // Uses the request's firm number in the branch subquery, and the same branch rules
                // as GetBoSingle.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    vAdd += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(CurrUserObj.CFINANCIALYEAR), vPoaAndNomineeRegisterParamSC.NFIRMNUMBER, EscapeSqlText(CurrUserObj.LoginName));
                    vAdd += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vPoaAndNomineeRegisterParamSC.NFIRMNUMBER, EscapeSqlText(CurrUserObj.LoginName));
                }

                mQueryBld.AppendFormat(" select TBLCDSLCLMAST.cclientboid, initcap(TBLCDSLCLMAST.cclientname) as cfirstholder, ");
                // Second and third holder names are filled only when the POA holder code is
                // '2'/'SRF' or '3'/'TRF'. Every other row gets a single space in those columns.
                mQueryBld.AppendFormat("  case when tbltemp.cholder in ( '2','SRF') then initcap(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,' ') || ' ' || nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,' ') || ' ' || nvl(TBLCDSLCUSTSTHOLDER.cshlastname,' ')) else ' ' end as csecondholder, ");
                mQueryBld.AppendFormat("  case when tbltemp.cholder in ( '3','TRF') then initcap(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,' ') || ' ' || nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,' ') || ' ' || nvl(TBLCDSLCUSTSTHOLDER.cthlastname,' ')) else ' ' end  as cthirdholder, ");
                mQueryBld.AppendFormat("  tbltemp.dsetupdate as dpoasetupdate,tbltemp.deffectivefromdate,tbltemp.deffectiveenddate, tbltemp.cpoaid as cpoaid, ");
                mQueryBld.AppendFormat("  TBLCDSLDPSTATUS.cdpstatusdescription, chr(160) || tbltemp.cmasterpoaid as cmasterpoaid, initcap(TBLCDSLPOAASSIGNMENT.caccountname) as caccountname, ");
                mQueryBld.AppendFormat("  tbltemp.cpoatooperateaccount, tbltemp.cgpabpaflag, TBLCDSLCLMAST.cbranchcode,TBLCDSLBRMAST.cbranchname,TBLCDSLCLMAST.cfamilycode,TBLCDSLFAMILY.cfamilyname, initcap(nvl(TBLCDSLPOAASSIGNMENT.caddress1,' ')) as cpoaaddress1, ");
                mQueryBld.AppendFormat("  initcap(nvl(TBLCDSLPOAASSIGNMENT.caddress2,' ')) as cpoaaddress2, initcap(nvl(TBLCDSLPOAASSIGNMENT.caddress3,' ')) as cpoaaddress3, ");
                mQueryBld.AppendFormat("  initcap(nvl(TBLCDSLPOAASSIGNMENT.ccity,' ')) as cpoacity, initcap(nvl(TBLCDSLPOAASSIGNMENT.cstate,' ')) as cpoastate, initcap(nvl(TBLCDSLPOAASSIGNMENT.ccountry,' ')) as cpoacountry, ");
                mQueryBld.AppendFormat("  TBLCDSLPOAASSIGNMENT.cpin as cpoapin,  case when nvl(tbltemp.cremarks, ' ') = ' ' then  ' ' else  tbltemp.cremarks end as cremarks, ");
                mQueryBld.AppendFormat("  TBLCDSLCLMAST.cmaker, TBLCDSLCLMAST.cchecker,TBLCDSLCLMAST.cldclientcode ");
                mQueryBld.AppendFormat("  from TBLCDSLCLMAST TBLCDSLCLMAST, ");
                // The inline view tbltemp keeps POA holder rows with status 'N' whose
                // effective-from date lies in the requested range, both ends included.
                mQueryBld.AppendFormat("  ( select nfirmnumber, cclientboid, cpoaid, cholder, cmasterpoaid, dsetupdate, deffectivefromdate, deffectiveenddate, ");
                mQueryBld.AppendFormat("  cpoastatus, cpoatooperateaccount, cgpabpaflag, initcap(nvl(cremarks,' ')) as cremarks ");
                mQueryBld.AppendFormat(" from TBLCDSLBOPOAHOLDER where ");
                mQueryBld.AppendFormat("  TBLCDSLBOPOAHOLDER.cpoastatus = 'N' ");
                mQueryBld.AppendFormat(" and (TBLCDSLBOPOAHOLDER.deffectivefromdate >= to_date('{0}', 'dd/mm/yyyy')  ", vPoaAndNomineeRegisterParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                mQueryBld.AppendFormat("  and TBLCDSLBOPOAHOLDER.deffectivefromdate <= to_date('{0}', 'dd/mm/yyyy'))) tbltemp, ", vPoaAndNomineeRegisterParamSC.DTODATE.ToString("dd/MM/yyyy"));
                mQueryBld.AppendFormat("  TBLCDSLPOAASSIGNMENT TBLCDSLPOAASSIGNMENT, TBLCDSLCUSTSTHOLDER TBLCDSLCUSTSTHOLDER, TBLCDSLDPSTATUS TBLCDSLDPSTATUS,TBLCDSLFAMILY,TBLCDSLBRMAST");
                // A firm number of zero or less compares no firm, as in the optional filter in vAdd.
                mQueryBld.AppendFormat("  where ({0} <= 0 or TBLCDSLCLMAST.nfirmnumber = {0}) ", vPoaAndNomineeRegisterParamSC.NFIRMNUMBER);
                mQueryBld.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                mQueryBld.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                // The family and branch master joins have no (+), so a client appears only when
                // matching family rows (by firm, family code and branch) and branch rows exist.
                mQueryBld.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLFAMILY.nfirmnumber ");
                mQueryBld.AppendFormat(" and TBLCDSLCLMAST.cfamilycode=TBLCDSLFAMILY.cfamilycode ");
                mQueryBld.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                mQueryBld.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBRMAST.nfirmnumber ");
                mQueryBld.AppendFormat(" and TBLCDSLCLMAST.cbranchcode=TBLCDSLBRMAST.cbranchcode ");
                // The (+) joins make tbltemp optional, and through it the POA assignment address.
                mQueryBld.AppendFormat(" and TBLCDSLCLMAST.cclientboid = tbltemp.cclientboid(+) ");
                mQueryBld.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = tbltemp.nfirmnumber(+) ");
                mQueryBld.AppendFormat(" and tbltemp.cmasterpoaid = TBLCDSLPOAASSIGNMENT.cmasterpoaid(+) ");
                mQueryBld.AppendFormat(" and tbltemp.nfirmnumber = TBLCDSLPOAASSIGNMENT.nfirmnumber(+) ");
                // This condition has no (+), so only clients with a matched tbltemp row remain.
                mQueryBld.AppendFormat(" and tbltemp.cpoastatus = 'N' ");
                mQueryBld.AppendFormat(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");

                if (!String.IsNullOrWhiteSpace(vAdd))
                {
                    mQueryBld.AppendFormat("{0}", vAdd);//Client name,Clietn ID,Multiple Dp
                }
                // Only sort orders 0 to 3 add an order by, and any other value leaves the row
                // order to the database.
                switch (vPoaAndNomineeRegisterParamSC.NSORTORDER)
                {
                    case 0:
                        mQueryBld.AppendFormat(" order by cClientname ");
                        break;
                    case 1:
                        mQueryBld.AppendFormat(" order by cclientboid ");
                        break;
                    case 2:
                        mQueryBld.AppendFormat(" order by tbltemp.dsetupdate,cClientname ");
                        break;
                    case 3:
                        mQueryBld.AppendFormat(" order by tbltemp.dsetupdate,cclientboid ");
                        break;
                }
                readDbCommandWrapper = currentDatabase.GetSqlStringCommand(mQueryBld.ToString());
                // Parameter names pclient0, pclient1 and so on match the markers written into
                // vAdd, in the same order as clientValues.
                for (int i = 0; i < clientValues.Count; i++)
                    currentDatabase.AddInParameter(readDbCommandWrapper, "pclient" + i, DbType.String, clientValues[i]);
                resultDataSet = currentDatabase.ExecuteDataSet(readDbCommandWrapper);
            }
            catch (Exception ew)
            {
                DALException.SendException(ew);
            }
            finally
            {
                if (readDbCommandWrapper != null)
                    readDbCommandWrapper.Dispose();
            }

            return resultDataSet.Tables[0];
        }
    }
}
