/*
 * Builds and runs Oracle report queries that list clients and their nominees from the client
 * master, client details and nominee tables. GetBoSingle and GetDataold assemble SQL text in a
 * StringBuilder, put literal values inline through EscapeSql and BuildInList, run it through
 * currentDatabase, and return the first table of the result. GetData passes the same kind of
 * report parameters to MainReport instead of building SQL itself. CurrUserObj supplies the
 * branch-login flag, financial year and login name. When that flag is "Y", each query is narrowed
 * to the branch codes linked to that login.
 */
#region "Using Directives"

using System;
using System.Data;
using System.Text;
using System.Data.Common;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;
using TelraVio;


#endregion

namespace DAL.Reports.Master
{
    /// <summary>
    /// Holds no fields of its own. All database access goes through currentDatabase, and the user
    /// context comes from the object handed to DALBase.
    /// </summary>
    public sealed class ReportNomineeRegDAL : DALBase
    {
        #region "Constructors"

        /// <summary>
        /// The user object is forwarded to DALBase. The branch-login checks below read it back
        /// through CurrUserObj.
        /// </summary>
        public ReportNomineeRegDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) { }

        #endregion

        /// <summary>
        /// Makes a value usable inside a single-quoted SQL literal by doubling each single quote,
        /// so it's becomes it''s. A null input returns null, and any other object is converted with
        /// ToString first.
        /// </summary>
        private static string EscapeSql(object vValue)
        {
            return vValue == null ? null : vValue.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated list, with or without surrounding parentheses or quotes, into a
        /// quoted SQL IN list. For example, "(A1, 'B2')" becomes ('A1','B2'). vList must not be
        /// null because Trim is called on it directly.
        /// </summary>
        private static string BuildInList(string vList)
        {
            StringBuilder sbList = new StringBuilder("(");
            // TrimStart and TrimEnd remove every leading '(' and trailing ')' before splitting. An
            // empty or blank list therefore yields a single empty item, which produces ('').
            string[] lsItems = vList.Trim().TrimStart('(').TrimEnd(')').Split(',');
            for (int i = 0; i < lsItems.Length; i++)
            {
                if (i > 0) sbList.Append(",");
                // Each item is trimmed and stripped of any quotes the caller already added. It is
                // then escaped and re-quoted, so 'B2' and B2 both end up as 'B2' instead of being
                // quoted twice.
                sbList.Append("'").Append(EscapeSql(lsItems[i].Trim().Trim('\''))).Append("'");
            }
            // The closing parenthesis is appended only after the loop. The commas come from the i
            // > 0 check, so there is no trailing comma.
            return sbList.Append(")").ToString();
        }

         /// <summary>
         /// Lists clients that have a non-blank nominee and whose account opening date lies in the
         /// inclusive range vFromDate to vToDate. The list is optionally limited to one firm and to
         /// client ids starting with vCode, and is ordered by client id.
         /// </summary>
         public DataTable GetBoSingle(long vFirmnumber, DateTime vFromDate, DateTime vToDate, string vCode)
        {
            DataSet cDataSet = null;
            DbCommand cCommand = null;
            StringBuilder sbSQLQuery = null;

            try
            {
                sbSQLQuery = new StringBuilder();  

                sbSQLQuery.AppendLine("select TBLCDSLCLMAST.nfirmnumber as nFirmnumber, TBLCDSLCLMAST.cclientboid as cClientBoId,  ");
                sbSQLQuery.AppendLine(" TBLCDSLCLMAST.cclientname as cClientName,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription  ");
                // Uses an implicit comma join. Every join condition below must stay in the WHERE
                // clause, or the four tables would form a cross product.
                sbSQLQuery.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCUSTNOMINEE, TBLCDSLCLDETAILS,TBLCDSLDPSTATUS ");
                sbSQLQuery.AppendLine(" where  ");
                sbSQLQuery.AppendLine(" TBLCDSLCUSTNOMINEE.cclientboid = TBLCDSLCLMAST.cclientboid ");
                sbSQLQuery.AppendLine(" and TBLCDSLCUSTNOMINEE.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                // The (+) makes this an Oracle outer join on the status table. A client whose
                // status code has no description row still appears, with a null
                // cdpstatusdescription.
                sbSQLQuery.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                // Only nominee rows whose name is not a single space are kept. In Oracle a null
                // name also fails a != comparison, so those rows are dropped as well.
                sbSQLQuery.AppendLine(" and TBLCDSLCUSTNOMINEE.cnomineename != ' ' ");
                sbSQLQuery.AppendLine(" and TBLCDSLCUSTNOMINEE.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                sbSQLQuery.AppendLine(" and TBLCDSLCUSTNOMINEE.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                // The .NET format dd/MM/yyyy and the Oracle mask dd/mm/yyyy both mean
                // day/month/year. For example, 5 March 2024 is sent as 05/03/2024 and read back as
                // the same date at midnight.
                sbSQLQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                sbSQLQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vToDate.ToString("dd/MM/yyyy"));
                // A firm number of zero or below adds no firm filter, so clients from every firm
                // are returned.
                if (vFirmnumber > 0)
                {
                    sbSQLQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                }
                // Prefix match on the client id. A vCode of 12 becomes like '12%', which matches
                // every id beginning with 12.
                if (!string.IsNullOrWhiteSpace(vCode))
                {
                    sbSQLQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid  like '{0}%' ", EscapeSql(vCode));
                }
                // For branch logins, only clients whose branch code comes from the operator's own
                // branch list or the operator's permitted sub-branches are kept.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    // This fragment opens the IN subquery parenthesis, and the next line closes it
                    // after the union. The two appends must stay together and in this order. The
                    // firm number is inlined here even when it is zero.
                    sbSQLQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSql(CurrUserObj.CFINANCIALYEAR), vFirmnumber, EscapeSql(CurrUserObj.LoginName));
                    // Sub-branches count only when Callowdplogin is 'Y' for this operator and
                    // firm.
                    sbSQLQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, EscapeSql(CurrUserObj.LoginName));
                }
                // Must be appended after every optional filter, since ORDER BY has to end the
                // statement.
                sbSQLQuery.AppendLine(" order by TBLCDSLCLDETAILS.cclientboid");

                // The finished text is sent as a plain SQL string command with no bound
                // parameters. All values are already inlined above.
                cCommand = currentDatabase.GetSqlStringCommand(sbSQLQuery.ToString());
                cDataSet = currentDatabase.ExecuteDataSet(cCommand);
            }
           
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // The command is disposed whether execution succeeded or threw. By this point the
                // DataSet is already filled and does not depend on the command.
                if (cCommand != null) cCommand.Dispose();
            }
            // Returns only the first table of the DataSet, which holds the single SELECT's rows.
            return cDataSet.Tables[0];
        }


        /// <summary>
        /// Passes every register parameter and the current user's branch flag, financial year and
        /// login name to MainReport.ReportNomineeRegData. The table is returned only when the
        /// reported status text starts with OK.
        /// </summary>
        public DataTable GetData(PoaAndNomineeRegisterParamSC vPoaAndNomineeRegisterParamSC)
        {
			
			string lsError =string.Empty;
			
            try
            {
                MainReport cMainReport=new MainReport();
                // The report object receives this DAL's currentDatabase before the call. This is
                // the only database handle visible in this method.
                cMainReport.OraConnection=currentDatabase;
			   
                  // lsError is passed by reference and read afterwards, so it starts as an empty
                  // string and holds whatever status text the report call leaves in it.
                  DataTable  dtOverview= cMainReport.ReportNomineeRegData(vPoaAndNomineeRegisterParamSC.NFIRMNUMBER,
                    vPoaAndNomineeRegisterParamSC.DFROMDATE,
                    vPoaAndNomineeRegisterParamSC.DTODATE,
                    vPoaAndNomineeRegisterParamSC.CFROMCLIENTNAME,
                    vPoaAndNomineeRegisterParamSC.CTOCLIENTNAME,
                    vPoaAndNomineeRegisterParamSC.ALPHA,
                    vPoaAndNomineeRegisterParamSC.CFROMCLIENTID,
                    vPoaAndNomineeRegisterParamSC.CTOCLIENTID,
                    vPoaAndNomineeRegisterParamSC.CODE,
                    vPoaAndNomineeRegisterParamSC.UDSClients,
                    vPoaAndNomineeRegisterParamSC.NONE,
                    vPoaAndNomineeRegisterParamSC.IsACOpenDate,
                    vPoaAndNomineeRegisterParamSC.CINCLUDENONOMINEE,
                    vPoaAndNomineeRegisterParamSC.NSORTORDER,
                    CurrUserObj.IsBranchLogin,CurrUserObj.CFINANCIALYEAR,
                    CurrUserObj.LoginName,
                    ref lsError,true);
                  // The status is trimmed and its first two characters are compared with OK. For
                  // example, " OK rows" becomes "OK rows", which passes and returns the table. Any
                  // other prefix returns null to the caller.
                  if(lsError.Trim().Substring(0,2)!="OK")
                  return null;
                 return dtOverview;
            }
            catch (Exception ex)
            {
                // Any exception from building or running the report is passed to
                // DALException.SendException, and the method then returns null.
                DALException.SendException(ex);  
                return null;
            }
        }
        /// <summary>
        /// Builds the full nominee register in SQL. It returns one row per named nominee, with
        /// guardian details, status and a computed date 18 years after the minor's birth date. When
        /// CINCLUDENONOMINEE is "Y", it also adds placeholder rows for clients whose nominee name
        /// is blank and for clients with no nominee row at all. The result is ordered by
        /// NSORTORDER.
        /// </summary>
        public DataTable GetDataold(PoaAndNomineeRegisterParamSC vPoaAndNomineeRegisterParamSC)
        {
            DataSet cDataSet = null;
            DbCommand cCommand = null;
            // Collects the optional client filters once. The same text is then appended to every
            // SELECT branch of the union, so each branch applies the same client selection. It
            // refers only to TBLCDSLCLMAST, which appears in all three branches.
            string lsWhereClause = string.Empty;
            StringBuilder sbSQLQuery = null;
            try
            {
                sbSQLQuery = new StringBuilder();

                // The client-name range applies only when both names are non-blank and ALPHA is
                // true. Names are compared after trimming, as strings, with both ends inclusive.
                if (!string.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.CFROMCLIENTNAME)
                   & !string.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.CTOCLIENTNAME)
                   && vPoaAndNomineeRegisterParamSC.ALPHA)
                {
                    lsWhereClause += string.Format(" And (trim(TBLCDSLCLMAST.cclientname) >= '{0}' ",
                                             EscapeSql(vPoaAndNomineeRegisterParamSC.CFROMCLIENTNAME));
                    lsWhereClause += string.Format(" And trim(TBLCDSLCLMAST.cclientname) <= '{0}' )",
                                             EscapeSql(vPoaAndNomineeRegisterParamSC.CTOCLIENTNAME));
                }

                // The client-id range applies only when both ids are non-blank and CODE is true.
                // Ids are compared as strings, so the bounds should have the same length for the
                // range to behave numerically.
                if (!string.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.CFROMCLIENTID)
                    & !string.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.CTOCLIENTID)
                    && vPoaAndNomineeRegisterParamSC.CODE)
                {
                    lsWhereClause += string.Format(" And (TBLCDSLCLMAST.cclientboid >= '{0}' ",
                                                       EscapeSql(vPoaAndNomineeRegisterParamSC.CFROMCLIENTID));
                    lsWhereClause += string.Format(" And TBLCDSLCLMAST.cclientboid <= '{0}' )",
                                                        EscapeSql(vPoaAndNomineeRegisterParamSC.CTOCLIENTID));
                }

                // With NONE set, the user-supplied UDSClients list is turned into a quoted IN list
                // through BuildInList.
                if (!string.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.UDSClients) 
                    && vPoaAndNomineeRegisterParamSC.NONE)
                {
                    lsWhereClause += string.Format(" And TBLCDSLCLMAST.cclientboid  in {0} ", BuildInList(vPoaAndNomineeRegisterParamSC.UDSClients));
                }


                // As in GetBoSingle, a firm number of zero or below leaves all firms in.
                if (vPoaAndNomineeRegisterParamSC.NFIRMNUMBER > 0)
                {
                    lsWhereClause += string.Format(" And TBLCDSLCLMAST.nfirmnumber  = {0} ", vPoaAndNomineeRegisterParamSC.NFIRMNUMBER);
                }
                
                 // Adds the same operator branch restriction as GetBoSingle, opening and closing
                 // the IN parenthesis across these two appends.
                 if (CurrUserObj.IsBranchLogin == "Y")
                {
                lsWhereClause += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ",EscapeSql(CurrUserObj.CFINANCIALYEAR), vPoaAndNomineeRegisterParamSC.NFIRMNUMBER, EscapeSql(CurrUserObj.LoginName));
                lsWhereClause += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vPoaAndNomineeRegisterParamSC.NFIRMNUMBER, EscapeSql(CurrUserObj.LoginName));
            
                }
                sbSQLQuery.AppendFormat(" with ");
                // The nomineegr1 CTE gathers one guardian row per firm, client and nominee number,
                // with its relationship text. The main SELECT then outer-joins to it on those
                // three keys.
                sbSQLQuery.AppendFormat(" nomineegr1 as (select TBLCDSLCUSTNMGUARDIAN.nfirmnumber,TBLCDSLCUSTNMGUARDIAN.cclientboid,TBLCDSLCUSTNMGUARDIAN.nnomineeno , ");
                
                // The inner trims remove padding from each name part, and the outer trim removes
                // leading and trailing spaces. For example, first name A, a null middle name and
                // last name B give "A  B", with two spaces in the middle, because Oracle treats a
                // null in || as empty.
                sbSQLQuery.AppendFormat("   trim(trim(TBLCDSLCUSTNMGUARDIAN.cnmguardianfirstname) || ' ' || " +
                                        "              trim(TBLCDSLCUSTNMGUARDIAN.cnmguardianmiddlename) || ' ' || " +                                       
                                        "              trim(TBLCDSLCUSTNMGUARDIAN.cnmguardianlastname)) as cnmguardianname, "+
                                        "        trim(TBLCDSLCUSTNMGUARDIAN.cnmguardianaddress1) as cnmguardianaddress1, "+
                                        "        trim(TBLCDSLCUSTNMGUARDIAN.cnmguardianaddress2) as cnmguardianaddress2, "+ 
                                        "        trim(TBLCDSLCUSTNMGUARDIAN.cnmguardianaddress3) as cnmguardianaddress3, "+ 
                                        "        trim(TBLCDSLCUSTNMGUARDIAN.cnmguardiancity) as cnmguardiancity, "+ 
                                        "        trim(TBLCDSLCUSTNMGUARDIAN.cnmguardianstate) as cnmguardianstate, "+ 
                                        "        trim(TBLCDSLCUSTNMGUARDIAN.cnmguardiancountry) as cnmguardiancountry, "+ 
                                        "        trim(TBLCDSLCUSTNMGUARDIAN.cnmguardianpin) as cnmguardianpin,  "+ 
                                        "        TBLCDSLCUSTNMGUARDIAN.cresidualcode as cnmgrresidualcode,  "+ 
                                        "        TBLCDSLCUSTNMGUARDIAN.nsharepercent as nnmgrsharepercent,  "+ 
                                        "        TBLCDSLNOMINEERELATION.crelationship as cnmgrrelation  "+ 
                                        "        from TBLCDSLCUSTNMGUARDIAN, TBLCDSLNOMINEERELATION ");
                // Guardian relation codes with no match in the relation table still return the
                // guardian, with a null cnmgrrelation.
                sbSQLQuery.AppendFormat("   where TBLCDSLCUSTNMGUARDIAN.nrelationcode  = TBLCDSLNOMINEERELATION.nrelationcode (+) ");
                // The firm filter is also applied inside the CTE, so guardians of other firms are
                // never read when a firm is chosen.
                if (vPoaAndNomineeRegisterParamSC.NFIRMNUMBER > 0)
                {
                    sbSQLQuery.AppendFormat("   and TBLCDSLCUSTNMGUARDIAN.nfirmnumber  = {0} ", vPoaAndNomineeRegisterParamSC.NFIRMNUMBER);
                }
                sbSQLQuery.AppendFormat(" ) ");
                // This first SELECT's column list fixes the column count, order and types. Both
                // placeholder branches below must match it exactly, or the union all fails.
                sbSQLQuery.AppendFormat(" select TBLCDSLCUSTNOMINEE.nfirmnumber as nfirmnumber, TBLCDSLCUSTNOMINEE.cclientboid as cclientboid, ");
                sbSQLQuery.AppendFormat(" TBLCDSLCUSTNOMINEE.cdpinternalreferenceno as cdpinternalreferenceno, tblcdslcustnominee.nnomineeno,TBLCDSLCUSTNOMINEE.cnomineename as cnomineename, ");
                sbSQLQuery.AppendFormat(" nvl(TBLCDSLCUSTNOMINEE.cnomineeaddress1, ' ') as cnomineeaddress1, ");
                sbSQLQuery.AppendFormat(" nvl(TBLCDSLCUSTNOMINEE.cnomineeaddress2, ' ') as cnomineeaddress2, TBLCDSLCUSTNOMINEE.cminor as cminor, ");
                // Prefixing chr(160) turns the date into text using the session's date format.
                // That keeps the column a string, matching the ' ' values the placeholder branches
                // put in the same position.
                sbSQLQuery.AppendFormat(" chr(160) || TBLCDSLCUSTNOMINEE.dminordateofbirth as dminordateofbirth, ");
                sbSQLQuery.AppendFormat(" nvl(TBLCDSLCUSTNOMINEE.cnomineemiddlename, ' ') as cnomineemiddlename, ");
                sbSQLQuery.AppendFormat(" nvl(TBLCDSLCUSTNOMINEE.cnomineelastname, ' ') as cnomineelastname, TBLCDSLCUSTNOMINEE.nregno as nregno, ");
                sbSQLQuery.AppendFormat(" nvl(TBLCDSLCUSTNOMINEE.cnomineeaddress3, ' ') as cnomineeaddress3, nvl(TBLCDSLCUSTNOMINEE.cnomineecity, ' ') as cnomineecity, ");
                sbSQLQuery.AppendFormat(" nvl(TBLCDSLCUSTNOMINEE.cnomineestate, ' ') as cnomineestate, nvl(TBLCDSLCUSTNOMINEE.cnomineecountry, ' ') as cnomineecountry, ");
                sbSQLQuery.AppendFormat(" nvl(TBLCDSLCUSTNOMINEE.cnomineepin, ' ') as cnomineepin,  TBLCDSLCUSTNOMINEE.dnomineesetupdate as dnomineesetupdate, ");
                sbSQLQuery.AppendFormat(" TBLCDSLCUSTNOMINEE.cnomineeemail as cnomineeemail, TBLCDSLCUSTNOMINEE.cnomineephone as cnomineephone, ");
                sbSQLQuery.AppendFormat(" TBLCDSLCLMAST.cclientname as cclientname, TBLCDSLDPSTATUS.cdpstatusdescription as cdpstatusdescription,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cldclientcode, ");
                // Adds 216 months to the minor's birth date. For example, 15/03/2010 gives
                // 15/03/2028, and 29/02/2008 gives 28/02/2026, because add_months maps a month-end
                // date to the last day of the result month.
                sbSQLQuery.AppendFormat(" to_char(add_months(TBLCDSLCUSTNOMINEE.dminordateofbirth, 18 * 12),'dd/mm/yyyy') as cpoaminordate, ");
                sbSQLQuery.AppendFormat(" TBLCDSLCUSTNOMINEE.nsharepercent,");
                sbSQLQuery.AppendFormat(" TBLCDSLCUSTNOMINEE.cresidualcode,");
                sbSQLQuery.AppendFormat(" TBLCDSLNOMINEERELATION.crelationship,");
                sbSQLQuery.AppendFormat(" nomineegr1.cnmguardianname, ");
                sbSQLQuery.AppendFormat("  nomineegr1.cnmguardianaddress1, nomineegr1.cnmguardianaddress2, nomineegr1.cnmguardianaddress3, ");
                sbSQLQuery.AppendFormat(" nomineegr1.cnmguardiancity, nomineegr1.cnmguardianstate, nomineegr1.cnmguardiancountry,  nomineegr1.cnmguardianpin, ");
                sbSQLQuery.AppendFormat(" nomineegr1.cnmgrresidualcode,nomineegr1.nnmgrsharepercent,nomineegr1.cnmgrrelation,");
                sbSQLQuery.AppendFormat(" TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cremark ");
                // The sub-status derived table is grouped by code and keeps max(ccustomerstatus).
                // This leaves one row per code, so joining it cannot duplicate client rows.
                sbSQLQuery.AppendFormat(" from TBLCDSLCUSTNOMINEE, TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLDPSTATUS, nomineegr1, TBLCDSLCUSTSTATUS, (select ccustomersubstatuscode,max(ccustomerstatus) as ccustomerstatus from tblcdslcustsubstatus group by ccustomersubstatuscode) TBLCDSLCUSTSUBSTATUS, TBLCDSLNOMINEERELATION ");
                sbSQLQuery.AppendFormat(" where TBLCDSLCUSTNOMINEE.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                sbSQLQuery.AppendFormat(" and TBLCDSLCUSTNOMINEE.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                // Unlike GetBoSingle, this status join has no (+). Clients whose status code has
                // no TBLCDSLDPSTATUS row are left out of every branch.
                sbSQLQuery.AppendFormat(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus  ");
                sbSQLQuery.AppendFormat(" and TBLCDSLCUSTNOMINEE.nrelationcode = TBLCDSLNOMINEERELATION.nrelationcode(+)");
                sbSQLQuery.AppendFormat(" and TBLCDSLCUSTNOMINEE.cnomineename != ' '  ");
                sbSQLQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid  ");
                sbSQLQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                // Outer join on firm, client and nominee number. A nominee without a guardian row
                // still appears, with null guardian columns.
                sbSQLQuery.AppendFormat(" and TBLCDSLCUSTNOMINEE.cclientboid = nomineegr1.cclientboid(+) ");
                sbSQLQuery.AppendFormat(" and TBLCDSLCUSTNOMINEE.nfirmnumber = nomineegr1.nfirmnumber(+) ");
                sbSQLQuery.AppendFormat(" and TBLCDSLCUSTNOMINEE.nnomineeno=nomineegr1.nnomineeno(+)  ");
                sbSQLQuery.AppendFormat(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+)  ");
                // Customer status and sub-status are outer joins, so a missing status leaves
                // cremark null instead of dropping the client.
                sbSQLQuery.AppendFormat(" and TBLCDSLCLDETAILS.CCUSTOMERSUBSTATUSCODE = ");
                sbSQLQuery.AppendFormat("      TBLCDSLCUSTSUBSTATUS.CCUSTOMERSUBSTATUSCODE(+)  ");
                sbSQLQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTNOMINEE.nfirmnumber  ");
                sbSQLQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTNOMINEE.cclientboid  ");

                
                // IsACOpenDate selects which date the range filters: the account opening date when
                // true, or the nominee setup date when false. Both bounds are inclusive, and the
                // same choice is repeated in the second branch.
                if (vPoaAndNomineeRegisterParamSC.IsACOpenDate)
                {
                    sbSQLQuery.AppendFormat(@" and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy')  ", vPoaAndNomineeRegisterParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                    sbSQLQuery.AppendFormat(@" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vPoaAndNomineeRegisterParamSC.DTODATE.ToString("dd/MM/yyyy"));
                }
                else
                {
                    sbSQLQuery.AppendFormat(@" and TBLCDSLCUSTNOMINEE.DNOMINEESETUPDATE >= to_date('{0}', 'dd/mm/yyyy')  ", vPoaAndNomineeRegisterParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                    sbSQLQuery.AppendFormat(@" and TBLCDSLCUSTNOMINEE.DNOMINEESETUPDATE <= to_date('{0}', 'dd/mm/yyyy') ", vPoaAndNomineeRegisterParamSC.DTODATE.ToString("dd/MM/yyyy"));
                }

                // The shared client filters go after the date filter, which already begins the
                // clause with "and".
                if (!string.IsNullOrWhiteSpace(lsWhereClause))
                {
                    sbSQLQuery.AppendFormat("{0}", lsWhereClause);
                }

                // With CINCLUDENONOMINEE set to "Y", two more branches are added by union all,
                // each returning the same columns filled with placeholders.
                if (vPoaAndNomineeRegisterParamSC.CINCLUDENONOMINEE == "Y")
                {
                    sbSQLQuery.AppendFormat(" union all ");
              // First placeholder branch: clients that have nominee rows but a null or
              // single-space nominee name. They are labelled 'No Nominee  ' with blank or zero
              // detail columns and a null setup date.
              sbSQLQuery.AppendFormat(" select TBLCDSLCLMAST.nfirmnumber as nfirmnumber, TBLCDSLCLMAST.cclientboid as cclientboid, ");
                            sbSQLQuery.AppendFormat("  TBLCDSLCLMAST.cdpinternalreferenceno as cdpinternalreferenceno,0 as nnomineeno, 'No Nominee  ' as cnomineename, ' ' as cnomineeaddress1, ");
                            sbSQLQuery.AppendFormat("  ' ' as cnomineeaddress2, ' ' as cminor, ' ' as dminordateofbirth, ' ' as cnomineemiddlename, ' ' as cnomineelastname, ");
                            sbSQLQuery.AppendFormat("  0 as nregno, ' ' as cnomineeaddress3, ' ' as cnomineecity, ' ' as cnomineestate, ' ' as cnomineecountry, ");
                            sbSQLQuery.AppendFormat("  ' ' as cnomineepin, null as dnomineesetupdate, ' ' as cnomineeemail, ' ' as cnomineephone, ");
                            sbSQLQuery.AppendFormat("  TBLCDSLCLMAST.cclientname as cclientname, TBLCDSLDPSTATUS.cdpstatusdescription as cdpstatusdescription,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cldclientcode, ");
                            sbSQLQuery.AppendFormat(" ' ' as cpoaminordate, ");
                            sbSQLQuery.AppendFormat(" 0 as nsharepercent,");
                            sbSQLQuery.AppendFormat(" ' ' as cresidualcode,");
                            sbSQLQuery.AppendFormat(" ' ' as crelationship,");
                             sbSQLQuery.AppendFormat(" ' ' as cnmguardianname, ");
                 sbSQLQuery.AppendFormat(" ' ' as cnmguardianaddress1, ' ' as cnmguardianaddress2, ' ' as cnmguardianaddress3, ");
                 sbSQLQuery.AppendFormat(" ' ' as cnmguardiancity,' ' as cnmguardianstate, ' '  as cnmguardiancountry,  ' ' as cnmguardianpin, ");
                 sbSQLQuery.AppendFormat(" ' ' as cnmgrresidualcode, 0 as nnmgrsharepercent,' ' as cnmgrrelation,");
                  
                            sbSQLQuery.AppendFormat("   TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cremark ");
                            // This branch does not join nomineegr1 or the relation table. All
                            // guardian and relationship columns are therefore constant
                            // placeholders.
                            sbSQLQuery.AppendFormat("  from TBLCDSLCUSTNOMINEE, TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLDPSTATUS, TBLCDSLCUSTSTATUS, (select ccustomersubstatuscode,max(ccustomerstatus) as ccustomerstatus from tblcdslcustsubstatus group by ccustomersubstatuscode)  TBLCDSLCUSTSUBSTATUS  ");
                            sbSQLQuery.AppendFormat("  where TBLCDSLCUSTNOMINEE.cclientboid = TBLCDSLCLMAST.cclientboid ");
                            sbSQLQuery.AppendFormat("  and TBLCDSLCUSTNOMINEE.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                            sbSQLQuery.AppendFormat("  and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");
                            sbSQLQuery.AppendFormat("  and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                            sbSQLQuery.AppendFormat(" and TBLCDSLCLDETAILS.CCUSTOMERSUBSTATUSCODE = ");
                            sbSQLQuery.AppendFormat("      TBLCDSLCUSTSUBSTATUS.CCUSTOMERSUBSTATUSCODE(+)  ");
                            // This is the exact opposite of the != ' ' test in the first branch.
                            // Together the two branches cover every nominee row once, whether its
                            // name is null, blank or filled.
                            sbSQLQuery.AppendFormat("  and nvl(TBLCDSLCUSTNOMINEE.cnomineename,' ') = ' ' ");
                            sbSQLQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                            sbSQLQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                            
                            // Uses the same date-column choice as the first branch. When
                            // IsACOpenDate is false, these blank-name rows are still filtered by
                            // their nominee setup date.
                            if (vPoaAndNomineeRegisterParamSC.IsACOpenDate)
                            {
                                sbSQLQuery.AppendFormat(@" and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy')  ", vPoaAndNomineeRegisterParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                                sbSQLQuery.AppendFormat(@" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vPoaAndNomineeRegisterParamSC.DTODATE.ToString("dd/MM/yyyy"));
                            }
                            else
                            {
                                sbSQLQuery.AppendFormat(@" and TBLCDSLCUSTNOMINEE.DNOMINEESETUPDATE >= to_date('{0}', 'dd/mm/yyyy')  ", vPoaAndNomineeRegisterParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                                sbSQLQuery.AppendFormat(@" and TBLCDSLCUSTNOMINEE.DNOMINEESETUPDATE <= to_date('{0}', 'dd/mm/yyyy') ", vPoaAndNomineeRegisterParamSC.DTODATE.ToString("dd/MM/yyyy"));
                            }
                            
                            if (!string.IsNullOrWhiteSpace(lsWhereClause))
                            {
                                sbSQLQuery.AppendFormat("{0}", lsWhereClause);
                            }
                    
                            // Second placeholder branch: clients with no nominee row at all for
                            // their firm.
                            sbSQLQuery.AppendFormat(" union all ");
                            sbSQLQuery.AppendFormat(" select TBLCDSLCLMAST.nfirmnumber as nfirmnumber, TBLCDSLCLMAST.cclientboid as cclientboid, ");
                            sbSQLQuery.AppendFormat("  TBLCDSLCLMAST.cdpinternalreferenceno as cdpinternalreferenceno,0 as nnomineeno, 'No Nominee  ' as cnomineename, ' ' as cnomineeaddress1, ");
                            sbSQLQuery.AppendFormat("  ' ' as cnomineeaddress2, ' ' as cminor, ' ' as dminordateofbirth, ' ' as cnomineemiddlename, ' ' as cnomineelastname, ");
                            sbSQLQuery.AppendFormat("  0 as nregno, ' ' as cnomineeaddress3, ' ' as cnomineecity, ' ' as cnomineestate, ' ' as cnomineecountry, ");
                            sbSQLQuery.AppendFormat("  ' ' as cnomineepin, null as dnomineesetupdate, ' ' as cnomineeemail, ' ' as cnomineephone, ");
                            sbSQLQuery.AppendFormat("  TBLCDSLCLMAST.cclientname as cclientname, TBLCDSLDPSTATUS.cdpstatusdescription as cdpstatusdescription,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cldclientcode, ");
                            sbSQLQuery.AppendFormat(" ' ' as cpoaminordate, ");
                            sbSQLQuery.AppendFormat(" 0 as nsharepercent,");
                            sbSQLQuery.AppendFormat(" ' ' as cresidualcode,");
                            sbSQLQuery.AppendFormat(" ' ' as crelationship,");
                             sbSQLQuery.AppendFormat(" ' ' as cnmguardianname, ");
                 sbSQLQuery.AppendFormat(" ' ' as cnmguardianaddress1, ' ' as cnmguardianaddress2, ' ' as cnmguardianaddress3, ");
                 sbSQLQuery.AppendFormat(" ' ' as cnmguardiancity,' ' as cnmguardianstate, ' '  as cnmguardiancountry,  ' ' as cnmguardianpin, ");
                 sbSQLQuery.AppendFormat(" ' ' as cnmgrresidualcode, 0 as nnmgrsharepercent,' ' as cnmgrrelation,");
                            sbSQLQuery.AppendFormat("  TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cremark ");
                            sbSQLQuery.AppendFormat("  from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLDPSTATUS, TBLCDSLCUSTSTATUS, (select ccustomersubstatuscode,max(ccustomerstatus) as ccustomerstatus from tblcdslcustsubstatus group by ccustomersubstatuscode) TBLCDSLCUSTSUBSTATUS  ");
                            // The NOT EXISTS correlates on both client id and firm number. A
                            // client that has nominee rows only under another firm still counts as
                            // having none here.
                            sbSQLQuery.AppendFormat("  where not exists (select 'X' ");
                            sbSQLQuery.AppendFormat("  from TBLCDSLCUSTNOMINEE ");
                            sbSQLQuery.AppendFormat("  where TBLCDSLCUSTNOMINEE.cclientboid = TBLCDSLCLMAST.cclientboid ");
                            sbSQLQuery.AppendFormat("  and TBLCDSLCUSTNOMINEE.nfirmnumber = TBLCDSLCLMAST.nfirmnumber) ");
                            sbSQLQuery.AppendFormat("  and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");
                            sbSQLQuery.AppendFormat("  and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                            sbSQLQuery.AppendFormat(" and TBLCDSLCLDETAILS.CCUSTOMERSUBSTATUSCODE = ");
                            sbSQLQuery.AppendFormat("      TBLCDSLCUSTSUBSTATUS.CCUSTOMERSUBSTATUSCODE(+)  ");
                            sbSQLQuery.AppendFormat("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                            sbSQLQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                            // There is no nominee setup date to test in this branch, so there is
                            // no else. When IsACOpenDate is false, these clients are filtered only
                            // by the shared client filters, not by any date.
                            if (vPoaAndNomineeRegisterParamSC.IsACOpenDate)
                            {
                                sbSQLQuery.AppendFormat(@" and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}','dd/mm/yyyy')  ", vPoaAndNomineeRegisterParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                                sbSQLQuery.AppendFormat(@" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}','dd/mm/yyyy') ", vPoaAndNomineeRegisterParamSC.DTODATE.ToString("dd/MM/yyyy"));
                            }
                            if (!string.IsNullOrWhiteSpace(lsWhereClause))
                            {
                                sbSQLQuery.AppendFormat("{0}", lsWhereClause);
                            }
                }

                // The ORDER BY applies to the whole union and uses the output column aliases.
                // Values 2 and 3 sort by nominee setup date, which is null for placeholder rows,
                // so Oracle puts them last in ascending order. Any NSORTORDER outside 0 to 4 adds
                // no ordering.
                switch (vPoaAndNomineeRegisterParamSC.NSORTORDER)
                {
                    case 0:
                        sbSQLQuery.AppendFormat(" order by cClientname");
                        break;
                    case 1:
                        sbSQLQuery.AppendFormat(" order by cclientboid ");
                        break;
                    case 2:
                        sbSQLQuery.AppendFormat(" order by dnomineesetupdate,cClientname");
                        break;
                    case 3:
                        sbSQLQuery.AppendFormat(" order by dnomineesetupdate,cclientboid ");
                        break;
                    case 4:
                        sbSQLQuery.AppendFormat(" order by nRegno");
                        break;
                }

                // The whole union, possibly with three SELECTs, is executed as one plain string
                // command.
                cCommand = currentDatabase.GetSqlStringCommand(sbSQLQuery.ToString());
                cDataSet = currentDatabase.ExecuteDataSet(cCommand);


            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cCommand != null) cCommand.Dispose();
            }
            // As in GetBoSingle, the command has already been disposed, and the first table of the
            // filled DataSet is returned.
            return cDataSet.Tables[0];
        }
    }
}
