/*
 * Builds Oracle SQL text for nominee register reports, runs it through the inherited
 * currentDatabase and returns the first table of the result. GetBoSingle lists clients that have a
 * non-blank nominee and whose account opening date falls in a range, optionally narrowed by firm
 * and by a client-id prefix. GetData builds a fuller register: a WITH clause gathers guardian
 * details, the main select joins nominees to client, status and sub-status tables, and an optional
 * UNION ALL adds "No Nominee" rows. Both methods add a branch restriction for branch logins, and
 * text bounds supplied by the caller are passed through EscapeSqlLiteral before being quoted.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Linq;
using Model.Authentication;
using Model.Reports;

namespace DAL.Reports.Master
{
    /// <summary>
    /// The methods keep their SQL in local builders and read CurrUserObj and currentDatabase from
    /// DALBase, so separate calls share no query text.
    /// </summary>
    public sealed class ReportNomineeRegDAL : DALBase
    {
        /// <summary>
        /// The user object handed to DALBase supplies IsBranchLogin, CFINANCIALYEAR and LoginName,
        /// which the methods read to build the branch filter.
        /// </summary>
        public ReportNomineeRegDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        /// <summary>
        /// Escape a value for use inside a quoted SQL literal
        /// </summary>
        private static string EscapeSqlLiteral(string vValue)
        {
            // Doubles each single quote so that a value such as A'B is sent as 'A''B' and stays
            // one literal; null comes back as null, which string.Format renders as empty text.
            return vValue == null ? null : vValue.Replace("'", "''");
        }
        
        /// <summary>
        /// Get Data as a table according to parameters
        /// </summary>
        public DataTable GetBoSingle(long vFirmnumber, DateTime vFromDate, DateTime vToDate, string vCode)
        {
            // These start as null so the finally block can tell whether a command was created
            // before disposing it.
            DataSet dataSet = null;
            DbCommand dbCommand = null;
            StringBuilder stringBuilder = null;

            try
            {
                stringBuilder = new StringBuilder();

                // Select final columns
                stringBuilder.AppendLine("select tblclmast.nfirmnumber as nFirmnumber, tblclmast.cclientboid as cClientBoId,  ");
                // initcap returns the status description with only the first letter of each word
                // in capitals, so a stored "ACTIVE" comes back as "Active".
                stringBuilder.AppendLine(" tblclmast.cclientname as cClientName,tblclmast.cbranchcode,tblclmast.cfamilycode,tblclmast.cgroupcode,initcap(tbldpstatus.cdpstatusdescription) as cdpstatusdescription  ");
                // The tables are listed with commas, so every join rule lives in the where clause
                // below.
                stringBuilder.AppendLine(" from tblclmast, tblcustnominee, tblcldetails,tbldpstatus ");
                stringBuilder.AppendLine(" where  ");
                stringBuilder.AppendLine(" tblcustnominee.cclientboid = tblclmast.cclientboid ");
                stringBuilder.AppendLine(" and tblcustnominee.nfirmnumber = tblclmast.nfirmnumber ");
                // The (+) marks tbldpstatus as the optional side of an Oracle outer join, so a
                // client whose status has no description row still appears, with a null
                // description.
                stringBuilder.AppendLine(" and tblclmast.cclientstatus = tbldpstatus.cdpstatus(+) ");
                // Drops nominee rows whose name is a single space; a null name also fails != in
                // SQL, so those rows drop out as well.
                stringBuilder.AppendLine(" and tblcustnominee.cnomineename != ' ' ");
                stringBuilder.AppendLine(" and tblcustnominee.cclientboid = tblcldetails.cclientboid ");
                stringBuilder.AppendLine(" and tblcustnominee.nfirmnumber = tblcldetails.nfirmnumber ");
                // Dates are written with .NET's dd/MM/yyyy and read back with the matching Oracle
                // mask; only the date part is sent, so each bound is midnight of that day and both
                // bounds are inclusive.
                stringBuilder.AppendFormat(" and tblcldetails.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                stringBuilder.AppendFormat(" and tblcldetails.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vToDate.ToString("dd/MM/yyyy"));
                
                // A firm number of zero or less adds no firm condition, so clients of any firm in
                // the date range are returned.
                if (vFirmnumber > 0)
                    stringBuilder.AppendFormat(" and tblclmast.nfirmnumber={0} ", vFirmnumber);

                // Builds a prefix match: a code of 1201 becomes like '1201%', matching any client
                // id that begins with those characters. Only quotes are doubled, so a % or _ in
                // the code still acts as a wildcard.
                if (!string.IsNullOrWhiteSpace(vCode))
                {
                    stringBuilder.AppendFormat(" and tblclmast.cclientboid  like '{0}%' ", EscapeSqlLiteral(vCode));
                }
                // For branch logins, clients are limited to branches listed for this operator in
                // tblInternetUser for the current financial year, plus sub-branches in
                // tbliesubbranch with Callowdplogin = 'Y'. The subquery's opening parenthesis is
                // closed at the end of the next append, so the two lines must stay together.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    stringBuilder.AppendFormat(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", CurrUserObj.CFINANCIALYEAR, vFirmnumber, CurrUserObj.LoginName);
                    stringBuilder.AppendFormat(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y' ) ", vFirmnumber, CurrUserObj.LoginName);
                }

                // Sort order
                stringBuilder.AppendLine(" order by tblcldetails.cclientboid");

                // Create Command Object
                dbCommand = currentDatabase.GetSqlStringCommand(stringBuilder.ToString());

                // Execute the Query
                dataSet = currentDatabase.ExecuteDataSet(dbCommand);

            }
            catch (Exception ex)
            {
                // Any failure while building or running the query is passed to
                // DALException.SendException.
                DALException.SendException(ex);
            }
            finally
            {
                // Dispose all the Objects
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            // The single select produces one table, which is returned as the report data.
            return dataSet.Tables[0];
        }


         /// <summary>
        /// Get Data as a table according to parameters
        /// </summary>
        public DataTable GetData(PoaAndNomineeRegisterParamSC vPoaAndNomineeRegisterParamSC)
        {
            // These start as null so the finally block disposes the command only when one was
            // created.
            DataSet dataSet = null;
            DbCommand dbCommand = null;
            // Client filters are collected here once as text so the same conditions can be
            // appended to the main select and to each no-nominee select; it stays empty when no
            // filter applies.
            string clientsWhereCondition = string.Empty;
            StringBuilder stringBuilder = null;

            try
            {
                stringBuilder = new StringBuilder();

                // The name range applies only when ALPHA is set and both bounds are non-blank; the
                // single & still evaluates both checks, with the same result as &&. Bounds are
                // inclusive and compared with trimmed names, so a range from A to C keeps Alpha
                // and Bravo but drops Charlie, because Charlie sorts after C.
                if (!string.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.CFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.CTOCLIENTNAME) && vPoaAndNomineeRegisterParamSC.ALPHA)
                {
                    clientsWhereCondition += string.Format(" And (trim(tblclmast.cclientname) >= '{0}' ", EscapeSqlLiteral(vPoaAndNomineeRegisterParamSC.CFROMCLIENTNAME));
                    clientsWhereCondition += string.Format(" And trim(tblclmast.cclientname) <= '{0}' )", EscapeSqlLiteral(vPoaAndNomineeRegisterParamSC.CTOCLIENTNAME));
                }
                // The client-id range works the same way under CODE, with inclusive bounds on the
                // untrimmed cclientboid.
                if (!string.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.CFROMCLIENTID) & !string.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.CTOCLIENTID) && vPoaAndNomineeRegisterParamSC.CODE)
                {
                    clientsWhereCondition += string.Format(" And (tblclmast.cclientboid >= '{0}' ", EscapeSqlLiteral(vPoaAndNomineeRegisterParamSC.CFROMCLIENTID));
                    clientsWhereCondition += string.Format(" And tblclmast.cclientboid <= '{0}' )", EscapeSqlLiteral(vPoaAndNomineeRegisterParamSC.CTOCLIENTID));
                }
                // With NONE set and a non-blank UDSClients, the text from ToSqlInList is placed
                // after "in" to restrict the report to an explicit client list.
                if (!string.IsNullOrWhiteSpace(vPoaAndNomineeRegisterParamSC.UDSClients) && vPoaAndNomineeRegisterParamSC.NONE)
                {
                    clientsWhereCondition += string.Format(" And tblclmast.cclientboid  in {0} ", ToSqlInList(vPoaAndNomineeRegisterParamSC.UDSClients));
                }
                // A firm condition is added only for a positive firm number; zero or less leaves
                // the firm open.
                if (vPoaAndNomineeRegisterParamSC.NFIRMNUMBER > 0)
                {
                    clientsWhereCondition += string.Format(" And tblclmast.nfirmnumber  = {0} ", vPoaAndNomineeRegisterParamSC.NFIRMNUMBER);
                }

                // This branch restriction matches the one in GetBoSingle; it is held in
                // clientsWhereCondition, so the no-nominee selects get it too.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    clientsWhereCondition += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", CurrUserObj.CFINANCIALYEAR, vPoaAndNomineeRegisterParamSC.NFIRMNUMBER, CurrUserObj.LoginName);
                    clientsWhereCondition += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y'  ) ", vPoaAndNomineeRegisterParamSC.NFIRMNUMBER, CurrUserObj.LoginName);
                }


                //Get Nominee and Guardian Data In with clause
                stringBuilder.AppendFormat(" with ");
                // nomineegr1 gives one row per guardian record, keyed by firm, client id and
                // nominee number. Name parts are trimmed and joined with single spaces and only
                // the ends are trimmed again, so A, null, B becomes "A  B" with two inner spaces.
                // The fixed text is written with AppendFormat, so any brace added to these strings
                // would need doubling.
                stringBuilder.AppendFormat(" nomineegr1 as (select tblcustnmguardian.nfirmnumber,tblcustnmguardian.cclientboid,tblcustnmguardian.nnomineeno , ");
                stringBuilder.AppendFormat("   trim(trim(tblcustnmguardian.cnmguardianfirstname) || ' ' ||                     ");
                stringBuilder.AppendFormat("              trim(tblcustnmguardian.cnmguardianmiddlename) || ' ' ||              ");
                stringBuilder.AppendFormat("              trim(tblcustnmguardian.cnmguardianlastname)) as cnmguardianname,     ");
                stringBuilder.AppendFormat("        trim(tblcustnmguardian.cnmguardianaddress1) as cnmguardianaddress1,        ");
                stringBuilder.AppendFormat("        trim(tblcustnmguardian.cnmguardianaddress2) as cnmguardianaddress2,        ");
                stringBuilder.AppendFormat("        trim(tblcustnmguardian.cnmguardianaddress3) as cnmguardianaddress3,        ");
                stringBuilder.AppendFormat("        trim(tblcustnmguardian.cnmguardiancity) as cnmguardiancity,                ");
                stringBuilder.AppendFormat("        trim(tblcustnmguardian.cnmguardianstate) as cnmguardianstate,              ");
                stringBuilder.AppendFormat("        trim(tblcustnmguardian.cnmguardiancountry) as cnmguardiancountry,          ");
                stringBuilder.AppendFormat("        trim(tblcustnmguardian.cnmguardianpin) as cnmguardianpin,                   ");
                stringBuilder.AppendFormat("        tblcustnmguardian.cresidualcode as cnmgrresidualcode,                   ");
                stringBuilder.AppendFormat("        tblcustnmguardian.nsharepercent as nnmgrsharepercent,                   ");
                stringBuilder.AppendFormat("        tblnomineerelation.crelationship as cnmgrrelation                   ");
                stringBuilder.AppendFormat("        from tblcustnmguardian, tblnomineerelation                                       ");
                // The relation lookup is an outer join, so a guardian whose relation code has no
                // match keeps a null cnmgrrelation.
                stringBuilder.AppendFormat("   where tblcustnmguardian.nrelationcode  = tblnomineerelation.nrelationcode (+) ");
                // For a positive firm number the guardian rows are narrowed to that firm before
                // the main query joins them.
                if (vPoaAndNomineeRegisterParamSC.NFIRMNUMBER > 0)
                {
                    stringBuilder.AppendFormat("   and tblcustnmguardian.nfirmnumber  = {0} ", vPoaAndNomineeRegisterParamSC.NFIRMNUMBER);
                }
                // This parenthesis closes the WITH subquery; the main select follows directly
                // after it.
                stringBuilder.AppendFormat(" ) ");

                // Select part
                stringBuilder.AppendFormat(" select tblcustnominee.nfirmnumber as nfirmnumber, tblcustnominee.cclientboid as cclientboid, ");
                // Nominee text columns are wrapped in nvl(..., ' ') so they come back as a single
                // space instead of null, matching the ' ' placeholders in the no-nominee selects.
                stringBuilder.AppendFormat(" tblcustnominee.cdpinternalreferenceno as cdpinternalreferenceno, tblcustnominee.cnomineename as cnomineename, ");
                stringBuilder.AppendFormat(" nvl(tblcustnominee.cnomineeaddress1, ' ') as cnomineeaddress1, ");
                stringBuilder.AppendFormat(" nvl(tblcustnominee.cnomineeaddress2, ' ') as cnomineeaddress2, tblcustnominee.cminor as cminor, ");
                // Prefixing chr(160), a non-breaking space, to the minor's birth date turns the
                // column into text; the no-nominee selects put ' ' in this slot, so the UNION ALL
                // gets a character column at this position in each select.
                stringBuilder.AppendFormat(" chr(160) || tblcustnominee.dminordateofbirth as dminordateofbirth, ");
                stringBuilder.AppendFormat(" nvl(tblcustnominee.cnomineemiddlename, ' ') as cnomineemiddlename, ");
                stringBuilder.AppendFormat(" nvl(tblcustnominee.cnomineelastname, ' ') as cnomineelastname, tblcustnominee.nregno as nregno, ");
                stringBuilder.AppendFormat(" nvl(tblcustnominee.cnomineeaddress3, ' ') as cnomineeaddress3, nvl(tblcustnominee.cnomineecity, ' ') as cnomineecity, ");
                stringBuilder.AppendFormat(" nvl(tblcustnominee.cnomineestate, ' ') as cnomineestate, nvl(tblcustnominee.cnomineecountry, ' ') as cnomineecountry, ");
                stringBuilder.AppendFormat(" nvl(tblcustnominee.cnomineepin, ' ') as cnomineepin,  tblcustnominee.dnomineesetupdate as dnomineesetupdate, ");
                stringBuilder.AppendFormat(" tblcustnominee.cnomineeemail as cnomineeemail, tblcustnominee.cnomineephone as cnomineephone, ");
                stringBuilder.AppendFormat(" tblclmast.cclientname as cclientname, tbldpstatus.cdpstatusdescription as cdpstatusdescription,tblclmast.cbranchcode,tblclmast.cfamilycode,tblclmast.cldclientcode, ");
                // Adds 18 × 12 = 216 months to the minor's birth date, giving the same day and
                // month 18 years later, formatted as dd/mm/yyyy; a null birth date gives null.
                stringBuilder.AppendFormat(" to_char(add_months(tblcustnominee.dminordateofbirth, 18 * 12),'dd/mm/yyyy') as cpoaminordate, ");
                stringBuilder.AppendFormat(" tblcustnominee.nsharepercent,");
                stringBuilder.AppendFormat(" tblcustnominee.cresidualcode,");
                stringBuilder.AppendFormat(" tblnomineerelation.crelationship,");
                stringBuilder.AppendFormat(" nomineegr1.cnmguardianname, ");
                stringBuilder.AppendFormat("  nomineegr1.cnmguardianaddress1, nomineegr1.cnmguardianaddress2, nomineegr1.cnmguardianaddress3, ");
                stringBuilder.AppendFormat(" nomineegr1.cnmguardiancity, nomineegr1.cnmguardianstate, nomineegr1.cnmguardiancountry,  nomineegr1.cnmguardianpin, ");
                stringBuilder.AppendFormat(" nomineegr1.cnmgrresidualcode,nomineegr1.nnmgrsharepercent,nomineegr1.cnmgrrelation,");
                // cremark is the customer sub-status found by matching status code, sub-status
                // code and product number from tblcldetails.
                stringBuilder.AppendFormat(" tblcustsubstatus.ccustomerstatus as cremark ");
                // nomineegr1, tblnomineerelation, tblcuststatus and tblcustsubstatus are outer
                // joined below, so nominees without a guardian, relation or sub-status still
                // appear. tbldpstatus is an inner join here, unlike in GetBoSingle, so a client
                // whose status has no row is left out.
                stringBuilder.AppendFormat(" from tblcustnominee, tblclmast, tblcldetails, tbldpstatus, nomineegr1, tblcuststatus, tblcustsubstatus,tblnomineerelation ");
                stringBuilder.AppendFormat(" where tblcustnominee.cclientboid = tblclmast.cclientboid  ");
                stringBuilder.AppendFormat(" and tblcustnominee.nfirmnumber = tblclmast.nfirmnumber  ");
                stringBuilder.AppendFormat(" and tblclmast.cclientstatus = tbldpstatus.cdpstatus  ");
                stringBuilder.AppendFormat(" and tblcustnominee.nrelationcode = tblnomineerelation.nrelationcode(+)");
                stringBuilder.AppendFormat(" and tblcustnominee.cnomineename != ' '  ");
                stringBuilder.AppendFormat(" and tblclmast.cclientboid = tblcldetails.cclientboid  ");
                stringBuilder.AppendFormat(" and tblclmast.nfirmnumber = tblcldetails.nfirmnumber ");
                // The guardian join uses firm, client id and nominee number, so a nominee picks up
                // only its own guardian rows and appears once per matching guardian row.
                stringBuilder.AppendFormat(" and tblcustnominee.cclientboid = nomineegr1.cclientboid(+) ");
                stringBuilder.AppendFormat(" and tblcustnominee.nfirmnumber = nomineegr1.nfirmnumber(+) ");
                stringBuilder.AppendFormat(" and tblcustnominee.nnomineeno=nomineegr1.nnomineeno(+)  ");
                stringBuilder.AppendFormat(" and tblcldetails.ncustomerstatuscode = tblcuststatus.ncustomerstatuscode(+)  ");
                stringBuilder.AppendFormat(" and tblcldetails.ncustomerstatuscode = tblcustsubstatus.ncustomerstatuscode(+)  ");
                stringBuilder.AppendFormat(" and tblcldetails.nbosubstatus = tblcustsubstatus.ncustomersubstatuscode(+)  ");
                stringBuilder.AppendFormat(" and tblcldetails.ncustomerproductno = tblcustsubstatus.ncustomerproductno(+)  ");
                stringBuilder.AppendFormat(" and tblclmast.nfirmnumber = tblcustnominee.nfirmnumber  ");
                stringBuilder.AppendFormat(" and tblclmast.cclientboid = tblcustnominee.cclientboid  ");
                

                // Check whether the query has included the Date Filter
                if (vPoaAndNomineeRegisterParamSC.IsACOpenDate)
                {
                    // IsACOpenDate chooses which date is ranged: the account opening date in
                    // tblcldetails when true, the nominee setup date otherwise; both bounds are
                    // inclusive.
                    stringBuilder.AppendFormat(" and tblcldetails.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy')  ", vPoaAndNomineeRegisterParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                    stringBuilder.AppendFormat(" and tblcldetails.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vPoaAndNomineeRegisterParamSC.DTODATE.ToString("dd/MM/yyyy"));
                }
                else
                {
                    stringBuilder.AppendFormat(" and tblcustnominee.DNOMINEESETUPDATE >= to_date('{0}', 'dd/mm/yyyy')  ", vPoaAndNomineeRegisterParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                    stringBuilder.AppendFormat(" and tblcustnominee.DNOMINEESETUPDATE <= to_date('{0}', 'dd/mm/yyyy') ", vPoaAndNomineeRegisterParamSC.DTODATE.ToString("dd/MM/yyyy"));
                }


                // The shared client filters are appended after the date range; each begins with
                // And, so it joins onto the existing where clause.
                if (!string.IsNullOrWhiteSpace(clientsWhereCondition))
                {
                    stringBuilder.AppendFormat("{0}", clientsWhereCondition);
                }

                // Including no nominees
                if (vPoaAndNomineeRegisterParamSC.CINCLUDENONOMINEE == "Y")
                {
                    // First added select: clients that have tblcustnominee rows whose name is null
                    // or blank, shown as "No Nominee" with placeholder values. UNION ALL matches
                    // columns by position, so this list must keep the same order and count as the
                    // main select.
                    stringBuilder.AppendFormat(" union all ");
                    stringBuilder.AppendFormat(" select tblclmast.nfirmnumber as nfirmnumber, tblclmast.cclientboid as cclientboid, ");
                    stringBuilder.AppendFormat("  tblclmast.cdpinternalreferenceno as cdpinternalreferenceno, 'No Nominee  ' as cnomineename, ' ' as cnomineeaddress1, ");
                    stringBuilder.AppendFormat("  ' ' as cnomineeaddress2, ' ' as cminor, ' ' as dminordateofbirth, ' ' as cnomineemiddlename, ' ' as cnomineelastname, ");
                    stringBuilder.AppendFormat("  0 as nregno, ' ' as cnomineeaddress3, ' ' as cnomineecity, ' ' as cnomineestate, ' ' as cnomineecountry, ");
                    // A typed null keeps dnomineesetupdate a date column, so sort options 2 and 3
                    // can order the combined rows; Oracle puts nulls last in ascending order by
                    // default.
                    stringBuilder.AppendFormat("  ' ' as cnomineepin, null as dnomineesetupdate, ' ' as cnomineeemail, ' ' as cnomineephone, ");
                    stringBuilder.AppendFormat("  tblclmast.cclientname as cclientname, tbldpstatus.cdpstatusdescription as cdpstatusdescription,tblclmast.cbranchcode,tblclmast.cfamilycode,tblclmast.cldclientcode, ");
                    stringBuilder.AppendFormat(" ' ' as cpoaminordate, ");
                    stringBuilder.AppendFormat(" 0 as nsharepercent,");
                    stringBuilder.AppendFormat(" ' ' as cresidualcode,");
                    stringBuilder.AppendFormat(" ' ' as crelationship,");
                    stringBuilder.AppendFormat(" ' ' as cnmguardianname, ");
                    stringBuilder.AppendFormat(" ' ' as cnmguardianaddress1, ' ' as cnmguardianaddress2, ' ' as cnmguardianaddress3, ");
                    stringBuilder.AppendFormat(" ' ' as cnmguardiancity,' ' as cnmguardianstate, ' '  as cnmguardiancountry,  ' ' as cnmguardianpin, ");
                    stringBuilder.AppendFormat(" ' ' as cnmgrresidualcode, 0 as nnmgrsharepercent,' ' as cnmgrrelation,");
                    stringBuilder.AppendFormat("   tblcustsubstatus.ccustomerstatus as cremark ");
                    stringBuilder.AppendFormat("  from tblcustnominee, tblclmast, tblcldetails, tbldpstatus, tblcuststatus, tblcustsubstatus ");
                    stringBuilder.AppendFormat("  where tblcustnominee.cclientboid = tblclmast.cclientboid ");
                    stringBuilder.AppendFormat("  and tblcustnominee.nfirmnumber = tblclmast.nfirmnumber ");
                    stringBuilder.AppendFormat("  and tblclmast.cclientstatus = tbldpstatus.cdpstatus ");
                    stringBuilder.AppendFormat("  and tblcldetails.ncustomerstatuscode = tblcuststatus.ncustomerstatuscode(+) ");
                    stringBuilder.AppendFormat("  and tblcldetails.ncustomerstatuscode = tblcustsubstatus.ncustomerstatuscode(+) ");
                    stringBuilder.AppendFormat("  and tblcldetails.nbosubstatus = tblcustsubstatus.ncustomersubstatuscode(+) ");
                    stringBuilder.AppendFormat("  and tblcldetails.ncustomerproductno = tblcustsubstatus.ncustomerproductno(+) ");
                    // nvl(..., ' ') = ' ' catches both null and single-space names, the rows the
                    // main select dropped with != ' '. A client with both a named and a blank
                    // nominee row appears in both selects.
                    stringBuilder.AppendFormat("  and nvl(tblcustnominee.cnomineename,' ') = ' ' ");
                    stringBuilder.AppendFormat("  and tblclmast.cclientboid = tblcldetails.cclientboid ");
                    stringBuilder.AppendFormat("  and tblclmast.nfirmnumber = tblcldetails.nfirmnumber ");


                    // Check whether the query has included the Date Filter
                    if (vPoaAndNomineeRegisterParamSC.IsACOpenDate)
                    {
                        // The same date choice as the main select; under the setup-date option a
                        // blank nominee row is listed only if its own setup date is in range.
                        stringBuilder.AppendFormat(" and tblcldetails.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy')  ", vPoaAndNomineeRegisterParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                        stringBuilder.AppendFormat(" and tblcldetails.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vPoaAndNomineeRegisterParamSC.DTODATE.ToString("dd/MM/yyyy"));
                    }
                    else
                    {
                        stringBuilder.AppendFormat(" and tblcustnominee.DNOMINEESETUPDATE >= to_date('{0}', 'dd/mm/yyyy')  ", vPoaAndNomineeRegisterParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                        stringBuilder.AppendFormat(" and tblcustnominee.DNOMINEESETUPDATE <= to_date('{0}', 'dd/mm/yyyy') ", vPoaAndNomineeRegisterParamSC.DTODATE.ToString("dd/MM/yyyy"));
                    }

                    // The shared client filters apply to this select as well, so the filters
                    // narrow the no-nominee rows just as they narrow the named ones.
                    if (!string.IsNullOrWhiteSpace(clientsWhereCondition))
                    {
                        stringBuilder.AppendFormat("{0}", clientsWhereCondition);
                    }

                    // Second added select: clients with no tblcustnominee row at all, found with
                    // NOT EXISTS on firm and client id.
                    stringBuilder.AppendFormat(" union all ");
                    stringBuilder.AppendFormat(" select tblclmast.nfirmnumber as nfirmnumber, tblclmast.cclientboid as cclientboid, ");
                    stringBuilder.AppendFormat("  tblclmast.cdpinternalreferenceno as cdpinternalreferenceno, 'No Nominee  ' as cnomineename, ' ' as cnomineeaddress1, ");
                    stringBuilder.AppendFormat("  ' ' as cnomineeaddress2, ' ' as cminor, ' ' as dminordateofbirth, ' ' as cnomineemiddlename, ' ' as cnomineelastname, ");
                    stringBuilder.AppendFormat("  0 as nregno, ' ' as cnomineeaddress3, ' ' as cnomineecity, ' ' as cnomineestate, ' ' as cnomineecountry, ");
                    stringBuilder.AppendFormat("  ' ' as cnomineepin, null as dnomineesetupdate, ' ' as cnomineeemail, ' ' as cnomineephone, ");
                    stringBuilder.AppendFormat("  tblclmast.cclientname as cclientname, tbldpstatus.cdpstatusdescription as cdpstatusdescription,tblclmast.cbranchcode,tblclmast.cfamilycode,tblclmast.cldclientcode, ");
                    stringBuilder.AppendFormat(" ' ' as cpoaminordate, ");
                    stringBuilder.AppendFormat(" 0 as nsharepercent,");
                    stringBuilder.AppendFormat(" ' ' as cresidualcode,");
                    stringBuilder.AppendFormat(" ' ' as crelationship,");
                    stringBuilder.AppendFormat(" ' ' as cnmguardianname, ");
                    stringBuilder.AppendFormat(" ' ' as cnmguardianaddress1, ' ' as cnmguardianaddress2, ' ' as cnmguardianaddress3, ");
                    stringBuilder.AppendFormat(" ' ' as cnmguardiancity,' ' as cnmguardianstate, ' '  as cnmguardiancountry,  ' ' as cnmguardianpin, ");
                    stringBuilder.AppendFormat(" ' ' as cnmgrresidualcode, 0 as nnmgrsharepercent,' ' as cnmgrrelation,");
                    stringBuilder.AppendFormat("  tblcustsubstatus.ccustomerstatus as cremark ");
                    stringBuilder.AppendFormat("  from tblclmast, tblcldetails, tbldpstatus, tblcuststatus, tblcustsubstatus ");
                    // NOT EXISTS takes the place of the nominee join here, so these rows have no
                    // nominee setup date to range.
                    stringBuilder.AppendFormat("  where not exists (select 'X' ");
                    stringBuilder.AppendFormat("  from tblcustnominee ");
                    stringBuilder.AppendFormat("  where tblcustnominee.cclientboid = tblclmast.cclientboid ");
                    stringBuilder.AppendFormat("  and tblcustnominee.nfirmnumber = tblclmast.nfirmnumber) ");
                    stringBuilder.AppendFormat("  and tblclmast.cclientstatus = tbldpstatus.cdpstatus ");
                    stringBuilder.AppendFormat("  and tblcldetails.ncustomerstatuscode = tblcuststatus.ncustomerstatuscode(+) ");
                    stringBuilder.AppendFormat("  and tblcldetails.ncustomerstatuscode = tblcustsubstatus.ncustomerstatuscode(+) ");
                    stringBuilder.AppendFormat("  and tblcldetails.nbosubstatus = tblcustsubstatus.ncustomersubstatuscode(+) ");
                    stringBuilder.AppendFormat("  and tblcldetails.ncustomerproductno = tblcustsubstatus.ncustomerproductno(+) ");
                    stringBuilder.AppendFormat("  and tblclmast.cclientboid = tblcldetails.cclientboid ");
                    stringBuilder.AppendFormat("  and tblclmast.nfirmnumber = tblcldetails.nfirmnumber ");

                    // Check whether the query has included the Date Filter
                    if (vPoaAndNomineeRegisterParamSC.IsACOpenDate)
                    {
                        // Only the account opening date can limit these clients; when IsACOpenDate
                        // is false they are listed with no date limit.
                        stringBuilder.AppendFormat(" and tblcldetails.daccountopeningdate >= to_date('{0}','dd/mm/yyyy')  ", vPoaAndNomineeRegisterParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                        stringBuilder.AppendFormat(" and tblcldetails.daccountopeningdate <= to_date('{0}','dd/mm/yyyy') ", vPoaAndNomineeRegisterParamSC.DTODATE.ToString("dd/MM/yyyy"));
                    }

                    // Appending the same client filters keeps this select within the chosen
                    // client, firm and branch limits.
                    if (!string.IsNullOrWhiteSpace(clientsWhereCondition))
                    {
                        stringBuilder.AppendFormat("{0}", clientsWhereCondition);
                    }
                }

                // NSORTORDER sets the order of the whole result: 0 by client name, 1 by client id,
                // 2 and 3 by nominee setup date and then name or id, 4 by registration number; any
                // other value adds no order by clause.
                switch (vPoaAndNomineeRegisterParamSC.NSORTORDER)
                {
                    case 0:
                        // The order by follows the last select, so it sorts the combined union and
                        // names output columns; unquoted Oracle names ignore case, so cClientname
                        // matches cclientname.
                        stringBuilder.AppendFormat(" order by cClientname");
                        break;
                    case 1:
                        stringBuilder.AppendFormat(" order by cclientboid ");
                        break;
                    case 2:
                        stringBuilder.AppendFormat(" order by dnomineesetupdate,cClientname");
                        break;
                    case 3:
                        stringBuilder.AppendFormat(" order by dnomineesetupdate,cclientboid ");
                        break;
                    case 4:
                        // No-nominee rows carry nregno 0, so under this option they sort before
                        // any positive registration number.
                        stringBuilder.AppendFormat(" order by nRegno");
                        break;
                    default:
                        break;
                }



                // Create Command Object
                dbCommand = currentDatabase.GetSqlStringCommand(stringBuilder.ToString());

                // Execute the Query
                dataSet = currentDatabase.ExecuteDataSet(dbCommand);

            }
            catch (Exception ex)
            {
                // Any failure while building or running the query is passed to
                // DALException.SendException.
                DALException.SendException(ex);
            }
            finally
            {
                // Dispose all the Objects
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            // The main select and any union selects form one result, returned as its first table.
            return dataSet.Tables[0];
        }
        
    }
}
