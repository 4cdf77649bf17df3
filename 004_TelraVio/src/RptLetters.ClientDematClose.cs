/*
 * Builds Oracle SQL for closure letters on physical-to-demat requests and for internal pledge
 * rejection letters. The demat close letter runs its queries through ExecuteQueryUsingThread; the
 * other methods use ExecuteDataTable. Text values from the caller pass through EscapeSqlValue
 * before being placed inside quoted literals, and a caller-supplied list of client ids is rebuilt
 * item by item by BuildSqlInList. Every public method sets the ref message to "OK", optionally
 * followed by its SQL. On exception each one returns null with the stack trace in that message.
 * The two pledge methods share the same firm, date range and not-revoked filters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Oracle.ManagedDataAccess.Client;
using System.Security.Policy;

namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {

        /// <summary>
        /// Doubles each single quote in the same way as SqlQuote, so the value stays one literal
        /// inside quotes; null stays null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated list, with or without outer parentheses and per-item single
        /// quotes, into a parenthesized list of quoted, escaped literals. Trace for "('A1', B2)":
        /// trimming and unwrapping gives "'A1', B2". Splitting gives "'A1'" and " B2". The first
        /// item loses its quotes, and the result is "('A1','B2')". Empty items become '' and are
        /// not dropped. A null list would throw at Trim, but the caller only calls this after a
        /// whitespace check.
        /// </summary>
        private static string BuildSqlInList(string list)
        {
            string lcInner = list.Trim();
            if (lcInner.StartsWith("(") && lcInner.EndsWith(")"))
            {
                lcInner = lcInner.Substring(1, lcInner.Length - 2);
            }
            List<string> loItems = new List<string>();
            foreach (string lcItem in lcInner.Split(','))
            {
                string lcValue = lcItem.Trim();
                // The length check stops a lone quote character from being stripped. It is escaped
                // instead and ends up as ''''.
                if (lcValue.Length >= 2 && lcValue.StartsWith("'") && lcValue.EndsWith("'"))
                {
                    lcValue = lcValue.Substring(1, lcValue.Length - 2);
                }
                loItems.Add("'" + EscapeSqlValue(lcValue) + "'");
            }
            return "(" + string.Join(",", loItems) + ")";
        }

        /// <summary>
        /// Collects closed demat requests for one firm, meaning DRN status C or pending status
        /// Close, with close dates in the inclusive range. They are joined to client, address,
        /// holder, ISIN, RTA and branch data, and paired with the firm's signatory rows for report
        /// code 23. Optional filters follow the flags: a name range for lbAlpha, a BO id range for
        /// lbCode, an explicit id list for lbNone, and a DRN range. A branch check is added for
        /// vIsBranchlogin, and a digital-only filter is added for Digital output. lnSortOrder 0
        /// sorts by RTA then name; any other value sorts by RTA then BO id.
        /// </summary>
        public DataSet GetDataForClientDematCloseLetterData(long lnFirmNumber, bool lbAlpha, string lcFromClientName, string lcToClientName, bool lbCode, string lcFromClientCode, string lcToClientCode, bool lbNone, string lcUdsClient, DateTime ldDateFrom, DateTime ldToDate, string lcDrnFrom, string lcDrnTo, int lnSortOrder, bool vIsBranchlogin, string vFinancialyear, string vUsername, string vReportoutput, ref string lcErrorMessage, bool lbReturnError = false)
        {
            string lcWhereClause = string.Empty;
            string lcOrderBy = string.Empty;
            StringBuilder lcSql = null;
            StringBuilder lcSql1 = null;

            try
            {
                lcSql = new StringBuilder();
                lcSql1 = new StringBuilder();

                // A range filter applies only when its flag is set and both bounds are non-blank;
                // a single bound is ignored. Names compare as trimmed strings in the database
                // ordering, and both ends are inclusive.
                if (!string.IsNullOrWhiteSpace(lcFromClientName) & !string.IsNullOrWhiteSpace(lcToClientName) & lbAlpha)
                {
                    lcWhereClause += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", EscapeSqlValue(lcFromClientName));
                    lcWhereClause += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", EscapeSqlValue(lcToClientName));
                }

                if (!string.IsNullOrWhiteSpace(lcFromClientCode) & !string.IsNullOrWhiteSpace(lcToClientCode) & lbCode)
                {
                    lcWhereClause += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlValue(lcFromClientCode));
                    lcWhereClause += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlValue(lcToClientCode));
                }

                // The id list is used only when lbNone is set. It is rebuilt so that each item
                // becomes its own quoted literal.
                if (!string.IsNullOrWhiteSpace(lcUdsClient) & lbNone)
                {
                    lcWhereClause += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildSqlInList(lcUdsClient));
                }
                // No flag gates the DRN range; it only needs both bounds. The bounds are trimmed
                // and converted with to_number in SQL, so numeric order applies, e.g. 9 to 100
                // includes 10.
                if (!string.IsNullOrWhiteSpace(lcDrnFrom) && !string.IsNullOrWhiteSpace(lcDrnTo))
                {
                    lcWhereClause += string.Format(" And (TBLCDSLPHYSICALTODEMAT.NDEMATREQUESTNUMBER >= to_number(trim('{0}')) ", EscapeSqlValue(lcDrnFrom));
                    lcWhereClause += string.Format(" And TBLCDSLPHYSICALTODEMAT.NDEMATREQUESTNUMBER <= to_number(trim('{0}')) )", EscapeSqlValue(lcDrnTo));
                }
                if (vIsBranchlogin)
                {
                    // Same two-part branch subquery as in the account opening lists. The
                    // parenthesis opened here closes at the end of the next fragment.
                    lcWhereClause += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlValue(vFinancialyear), lnFirmNumber, EscapeSqlValue(vUsername));
                    lcWhereClause += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlValue(vUsername));
                }

                // Only the exact value "Digital" adds this filter; any other output value keeps
                // all clients.
                if (vReportoutput == "Digital")
                {
                    lcWhereClause += string.Format(" And tblcdslclbackoffdetails.cDigitalStatus = 'Y' ");
                }

                // Both orders begin with the RTA id, so rows for the same RTA stay together
                // whatever sort is chosen.
                if (lnSortOrder == 0)
                {
                    lcOrderBy = string.Format(" order by TBLCDSLPHYSICALTODEMAT.nrtaid, TBLCDSLCLMAST.cclientname, TBLCDSLCLMAST.cclientboid, TBLCDSLPHYSICALTODEMAT.ndematrequestnumber ");
                }
                else
                {
                    lcOrderBy = string.Format(" order by TBLCDSLPHYSICALTODEMAT.nrtaid, TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,  TBLCDSLPHYSICALTODEMAT.ndematrequestnumber ");
                }

                // ndpid is characters 3 to 7 of the BO id read as a number, e.g.
                // '1234567890123456' gives 34567. cclientcityPin adds the city and a comma only
                // when a city exists, because decode treats the null from nvl(x,'') as equal to
                // ''. The holder names join suffix, title and name parts with spaces and trim only
                // the ends, so missing middle parts leave doubled inner spaces.
                lcSql.AppendLine(" select distinct TBLCDSLPHYSICALTODEMAT.nfirmnumber, TBLCDSLPHYSICALTODEMAT.ndematrequestnumber, TBLCDSLPHYSICALTODEMAT.nrtaid, "
                + " TBLCDSLPHYSICALTODEMAT.ndematreqqty, TBLCDSLPHYSICALTODEMAT.cisincode,to_number(substr(TBLCDSLPHYSICALTODEMAT.cclientboid,3,5)) as ndpid, TBLCDSLPHYSICALTODEMAT.cclientboid, "
                + " TBLCDSLPHYSICALTODEMAT.cdrfnumber, TBLCDSLPHYSICALTODEMAT.cdematpendingstatus, TBLCDSLPHYSICALTODEMAT.DCLOSEDATE, "
                + " TBLCDSLPHYSICALTODEMAT.nnoofcertificates, TBLCDSLPHYSHARE.ndrnnumber, TBLCDSLCLMAST.cclientboid, "
                + " TBLCDSLCLMAST.cdpinternalreferenceno, TBLCDSLCLMAST.cclientname, TBLCDSLISIN.cisinshortname, TBLCDSLCLMAST.nfirmnumber, "
                + " TBLCDSLRTAMAST.crtafirstname, TBLCDSLPHYSHARE.clockinstatus as clockinstatus, "
                + " tblcdslisinsectype.csecuritytypedescription as csecuritydescription, "
                + " initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,"
                + "initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, "
                + "initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY ,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  "
                + "decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'') "
                + " AS cclientcityPin,nvl(TBLCDSLCLDETAILS.cclientpincode,'') as cclientpincode, "
                + " nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, "
                + " nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  "
                + "initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,"
                + " trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||" +
                  " nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || " +
                  "      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||" +
                  "nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || " +
                  "       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, "
                + " trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||" +
                  " nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || " +
                  "      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||" +
                  "nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || " +
                  "       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName, "
                + " tblcdslbrmast.cbranchcode,tblcdslbrmast.cbranchname, "
                + " tblcdslcldetails.citpannumber,tblcdslclbackoffdetails.CEMAILADDRESSCC,tblcdslclbackoffdetails.CEMAILADDRESSBCC,tblcdslcldetails.cemailaddress ");

                lcSql.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN,TBLCDSLCUSTSTHOLDER, "
                + " TBLCDSLPHYSICALTODEMAT, TBLCDSLPHYSHARE, TBLCDSLRTAMAST,tblcdslbrmast,tblcdslclbackoffdetails,tblcdslisinsectype ");

                // The (+) joins keep requests that have no share row, security type or holder row.
                // The plain equality from TBLCDSLISIN.nrtaid to an active RTA still needs a
                // matching ISIN row. The optional filters, each starting with And, are added last.
                lcSql.AppendLine(" where TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid "
                                 + " and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber "
                                 + " and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber "
                                 + " and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode "
                                 + " and TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLPHYSHARE.cclientboid(+) "
                                 + " and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLPHYSHARE.nfirmnumber(+) "
                                 + " and TBLCDSLPHYSICALTODEMAT.cdrfnumber = TBLCDSLPHYSHARE.cdrfnumber(+) "
                                 + " and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+) "
                 + " and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)   "
                                 + " and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid "
                                 + " and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber "
                                 + " and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid "
                                 + " and TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber "
                                 + " and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) "
                                 + " and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) "
                                 + " and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid "
                                 + " and (TBLCDSLPHYSICALTODEMAT.cdrnstatus = 'C' or TBLCDSLPHYSICALTODEMAT.cdematpendingstatus = 'Close') "
                                 + " and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+) "
                                 + " and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid " + " and TBLCDSLRTAMAST.crtastatus = 'A' "
                                 + " and TBLCDSLPHYSICALTODEMAT.nfirmnumber = " + lnFirmNumber
                                 + " and TBLCDSLPHYSICALTODEMAT.cdematpendingstatus is not null "
                                 + " and TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid "
                                 + " and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber "
                                 + " and TBLCDSLPHYSICALTODEMAT.DCLOSEDATE >= to_date('" + ldDateFrom.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') "
                                 + " and TBLCDSLPHYSICALTODEMAT.DCLOSEDATE <= to_date('" + ldToDate.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') "
                                 + ((string.IsNullOrWhiteSpace(lcWhereClause) == false)
                                     ? lcWhereClause : string.Empty));

                // The order clause must come after the optional filters, because it closes the
                // statement.
                lcSql.AppendLine(lcOrderBy);

                // The signatory query joins the firm's signatories to its report settings for
                // report code 23. Its result is returned as TblAuthSign next to TblMain.
                lcSql1.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                lcSql1.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                lcSql1.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                lcSql1.AppendFormat(" and TBLCDSLREPORT.nreportcode=23 ");


                // Both queries go to ExecuteQueryUsingThread as one list, each tagged with the
                // table name it is requested under.
                List<lcQueryList> Query = new List<lcQueryList>();

                lcQueryList q1 = new lcQueryList() { lcQuery = lcSql.ToString(), lcTableName = "TblMain" };
                lcQueryList q2 = new lcQueryList() { lcQuery = lcSql1.ToString(), lcTableName = "TblAuthSign" };

                Query.Add(q1);
                Query.Add(q2);

                ExecuteQueryUsingThread(Query);

                lcErrorMessage = "OK";

                // The diagnostic text puts "Query :" and the two SQL strings on separate lines.
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : "
                     + lcSql.ToString() + Environment.NewLine + lcSql1.ToString();
                }
                // The value returned is the loDataSet member, not a local result, so it holds
                // whatever ExecuteQueryUsingThread left there for the two named tables.
                return loDataSet;

            }
            catch (Exception Ex)
            {
                lcErrorMessage = Ex.StackTrace.ToString();
                return null;
            }
        }
        /// <summary>
        /// Lists distinct clients of one firm with pledge rejections that are not revoked and fall
        /// in the inclusive reject date range. The status description is title-cased and
        /// outer-joined, so an unmatched status still gives a row. There is no order clause, so row
        /// order is left to the database.
        /// </summary>
        public DataTable GetClientListForInternalRejectionPledgeLetter(long lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcSql = null;
            try
            {
                lcSql = new StringBuilder();

                lcSql.AppendLine(" select distinct TBLCDSLPLEDGEREJECT.nfirmnumber as nfirmnumber, ");
                lcSql.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName, ");
                lcSql.AppendLine(" TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription ");
                lcSql.AppendLine(" from TBLCDSLCLMAST, TBLCDSLPLEDGEREJECT,TBLCDSLDPSTATUS  ");

                lcSql.AppendLine(" where   ");
                lcSql.AppendLine(" TBLCDSLPLEDGEREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcSql.AppendLine(" and TBLCDSLPLEDGEREJECT.cclientboid = TBLCDSLCLMAST.cclientboid");
                lcSql.AppendLine(" and TBLCDSLPLEDGEREJECT.nfirmnumber = " + lnFirmNumber);
                lcSql.AppendLine(" and TBLCDSLPLEDGEREJECT.drevokeddate is null ");
                lcSql.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                lcSql.AppendLine(" and (TBLCDSLPLEDGEREJECT.drejectdate  >= to_date('" + ldDateFrom.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy')  ");
                lcSql.AppendLine(" and  TBLCDSLPLEDGEREJECT.drejectdate  <=  to_date('" + ldDateTo.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy')) ");

                // Same branch subquery pattern as the other methods; the parenthesis spans both
                // appends.
                if (vIsBranchlogin)
                {
                    lcSql.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlValue(vFinancialyear), lnFirmNumber, EscapeSqlValue(vUsername));
                    lcSql.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlValue(vUsername));
                }
                lcErrorMessage = "OK";

                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + lcSql.ToString();
                }

                return ExecuteDataTable(lcSql.ToString());

            }
            catch (Exception Ex)
            {
                // The catch reports the stack trace followed by the SQL built so far, but not the
                // exception message.
                lcErrorMessage = (Ex.StackTrace.ToString() + " " + lcSql.ToString());
                return null;
            }

        }
        /// <summary>
        /// Returns distinct PRF numbers with client id and name for one firm's unrevoked rejections
        /// in the date range. When LnPrfNumber has a value, the result is narrowed to that single
        /// PRF; a null value lists every PRF in range.
        /// </summary>
        public DataTable GetPledgeNoDetailsForInternalRejectionPledgeLetter(int lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, int lnInstType, int? LnPrfNumber, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {

            StringBuilder lcSql = null;
            try
            {
                lcSql = new StringBuilder();
                lcSql.AppendLine(" select distinct TBLCDSLPLEDGEREJECT.nfirmnumber as nfirmnumber, ");
                lcSql.AppendLine("  TBLCDSLPLEDGEREJECT.cprfnumber  ,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname ");
                lcSql.AppendLine(" from TBLCDSLCLMAST, TBLCDSLPLEDGEREJECT ");
                lcSql.AppendLine("  where TBLCDSLPLEDGEREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcSql.AppendLine("  and TBLCDSLPLEDGEREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcSql.AppendLine(" and TBLCDSLPLEDGEREJECT.nfirmnumber = " + lnFirmNumber);
                lcSql.AppendLine(" and (TBLCDSLPLEDGEREJECT.drevokeddate is null) ");

                lcSql.AppendLine(" and (TBLCDSLPLEDGEREJECT.drejectdate >=  to_date('" + ldDateFrom.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ");
                lcSql.AppendLine(" and  TBLCDSLPLEDGEREJECT.drejectdate <=  to_date('" + ldDateTo.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy')) ");

                if (LnPrfNumber.HasValue)
                {
                    // The number is written as quoted text and compared with the trimmed column,
                    // so a stored value padded with spaces still matches.
                    lcSql.AppendLine(string.Format(" and trim(TBLCDSLPLEDGEREJECT.cprfnumber) = '{0}' ", LnPrfNumber));
                }

                if (vIsBranchlogin)
                {
                    lcSql.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlValue(vFinancialyear), lnFirmNumber, EscapeSqlValue(vUsername));
                    lcSql.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlValue(vUsername));
                }

                lcErrorMessage = "OK";

                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + lcSql.ToString();
                }

                return ExecuteDataTable(lcSql.ToString());
            }
            catch (Exception Ex)
            {
                // Only the stack trace is reported here, without the SQL or the exception message.
                lcErrorMessage = Ex.StackTrace.ToString();
                return null;
            }
        }
    }
}
