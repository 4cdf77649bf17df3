/*
 * Builds Oracle SQL for rejection letters on physical-to-destat requests and for two picker lists,
 * then runs it through the inherited query helpers. GetDataClientDestatRejectionData gathers
 * optional " And" clauses and an ORDER BY, appends them after a fixed join over client, ISIN, RTA
 * master, rejection-code, holder, branch and back-office tables, and hands that query plus a
 * signatory query to ExecuteQueryUsingThread under the names TblMain and TblAuthSign. The two
 * lookup methods each build a single statement for status 'S' details in an entry-date window and
 * return the DataTable from ExecuteDataTable. Every method reports through the ref message: "OK"
 * on success, or the exception's stack trace with a null result.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {
        /// <summary>
        /// GetDataClientDestat
        /// 
        /// </summary>
            public DataSet GetDataClientDestatRejectionData(
               int lnFirmNumber,   // FirmNumber for crystalreport
               bool lbCode,           //this is for bo id filter
               string lcClientBoIdFrom, //Client BO id from
               string lcClientBoIdTo, //Client BO id to
               bool lbAlpha, //this is for alpha client filter
               string lcClientNameFrom, //Client Named from
               string lcClientNameTo, //Client Named to
               bool lbNone, //this is for client list
               string lcUdsClients, //string for client list
               string lcDRNNoFrom, //string for drn range
               string lcDRNNoTo, //string for drn range
               int lnSortOption, //0 - Group , otherwise Client
               DateTime ldDateFrom, //From Date
               DateTime ldDateTo, //To Date
               string vDrfNo,
               bool vIsrejectiondate,
               bool vIsBranchlogin, //login by branch
               string vFinancialyear,
               string vUsername,
                  ref string lcErrorMessage, //Error Message if any 
                  bool lbReturnError = false  //for show the error messagebox from 
               )
        {
            // Collects the optional clauses; they are appended after the fixed WHERE conditions,
            // so each one must start with " And".
            string lcFilter = string.Empty;
            string lcOrderBy = string.Empty;
            System.Text.StringBuilder loSb = null;  // Stringbuilder for Sql text
            // Holds the signatory query that becomes the TblAuthSign table.
            System.Text.StringBuilder loSbSignQuery = null;  // Stringbuilder for Sql text

            try
            {
                loSb = new System.Text.StringBuilder();
                loSbSignQuery = new System.Text.StringBuilder();
                //Apply Required Filter 
                if (!string.IsNullOrWhiteSpace(lcClientNameFrom) & !string.IsNullOrWhiteSpace(lcClientNameTo) & lbAlpha == true)
                {
                    //Filter By Client Name
                    lcFilter = lcFilter + string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", lcClientNameFrom.Replace("'", "''"));
                    // The name range applies only when lbAlpha is set and both bounds are
                    // non-blank. It compares the trimmed name as text and includes both bounds, so
                    // From "A" To "C" keeps "ABC" and "C" but drops "CAT", which sorts after "C".
                    // Single quotes are doubled so a name with an apostrophe stays inside the
                    // literal.
                    lcFilter = lcFilter + string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", lcClientNameTo.Replace("'", "''"));
                }

                if (!string.IsNullOrWhiteSpace(lcClientBoIdFrom) & !string.IsNullOrWhiteSpace(lcClientBoIdTo) & lbCode == true)
                {
                    //Filter By Client BoId
                    lcFilter = lcFilter + string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", lcClientBoIdFrom.Replace("'", "''"));
                    // Same rule as the name range, with lbCode as the switch: both BO id bounds
                    // are required and they are compared as text.
                    lcFilter = lcFilter + string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", lcClientBoIdTo.Replace("'", "''"));
                }

                // With lbNone and a non-blank list, only the listed BO ids are kept; the text from
                // BuildSqlTextList is placed directly after IN.
                if (!string.IsNullOrWhiteSpace(lcUdsClients) & lbNone == true)
                {
                    // Filter By UDS/None
                    lcFilter = lcFilter + string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildSqlTextList(lcUdsClients));
                }

                if (!string.IsNullOrWhiteSpace(lcDRNNoFrom) && !string.IsNullOrWhiteSpace(lcDRNNoTo))
                {
                    // now Apply Filter Of DRN Number Range
                    lcFilter = lcFilter + string.Format(" And ( TBLCDSLPHYSICALTODESTATDET.ndrnnumber  >= '{0}' ", lcDRNNoFrom.Trim().Replace("'", "''"));
                    // Unlike the name and BO id ranges, no flag switches this on: two non-blank
                    // bounds are enough. Each bound is trimmed and quoted.
                    lcFilter = lcFilter + string.Format(" And  TBLCDSLPHYSICALTODESTATDET.ndrnnumber  <= '{0}' )", lcDRNNoTo.Trim().Replace("'", "''"));
                }

                if (!string.IsNullOrWhiteSpace(vDrfNo))
                {
                    // A non-blank vDrfNo also disables the date-window conditions further down, so
                    // selecting DRF numbers replaces the date filter instead of narrowing it.
                    lcFilter = lcFilter + string.Format(" And TBLCDSLPHYSICALTODESTATDET.cdrfnumber in {0}  ", BuildSqlTextList(vDrfNo));
                }

                if(vIsBranchlogin)
                {
                    // For a branch login, clients are limited to branches listed for this operator
                    // and financial year in tblCdslInetuser. A null year or user name becomes an
                    // empty literal.
                    lcFilter = lcFilter + string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", (vFinancialyear ?? string.Empty).Replace("'", "''"), lnFirmNumber, (vUsername ?? string.Empty).Replace("'", "''"));
                    // Adds the operator's sub-branches that allow DP login to the same IN list.
                    // The parenthesis opened on the previous line closes here, so the two appends
                    // must stay together.
                    lcFilter = lcFilter + string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, (vUsername ?? string.Empty).Replace("'", "''"));
                
                }

                // Option 0 sorts by nrtaid and then client name before BO id; any other value puts
                // BO id before the name. Both orders end with close date and ISIN.
                if (lnSortOption == 0)
                {
                    // Sort by Group, Client
                    lcOrderBy = " order by TBLCDSLPHYSICALTODESTATDET.nrtaid,cclientname, cclientboid, TBLCDSLPHYSICALTODESTATDET.dclosedate, TBLCDSLPHYSICALTODESTATDET.cisincode ";
                }
                else
                {
                    // The unqualified cclientname and cclientboid resolve to the single table that
                    // has them, TBLCDSLCLMAST.
                    lcOrderBy = " order by  TBLCDSLPHYSICALTODESTATDET.nrtaid,cclientboid,cclientname, TBLCDSLPHYSICALTODESTATDET.dclosedate, TBLCDSLPHYSICALTODESTATDET.cisincode ";
                }

                loSb.AppendLine(" select TBLCDSLCLMAST.nfirmnumber, TBLCDSLPHYSICALTODESTATDET.nrtaid,TBLCDSLPHYSICALTODESTAT.cdrfnumber, TBLCDSLPHYSICALTODESTATDET.cisincode, TBLCDSLPHYSICALTODESTATDET.ndematrejectedqty, ");
                // The alias dclosedate holds the rejection remark date when one exists and the
                // close date otherwise. ORDER BY uses the qualified column, so the rows are sorted
                // by the raw close date and not by this alias.
                loSb.AppendLine(" case when TBLCDSLPHYSICALTODESTATDET.drejremarkdate is not null then TBLCDSLPHYSICALTODESTATDET.drejremarkdate else  TBLCDSLPHYSICALTODESTATDET.dclosedate end as dclosedate, ");
                loSb.AppendLine(" TBLCDSLPHYSICALTODESTATDET.cdrnstatus, TBLCDSLPHYSICALTODESTAT.cclientboid, ");
                loSb.AppendLine(" TBLCDSLPHYTODEMATREJCODE.crejectionreason,TBLCDSLPHYSICALTODESTATDET.cdpremarks,TBLCDSLCLMAST.cclientname,TBLCDSLISIN.cisinshortname, ");
                loSb.AppendLine(" TBLCDSLRTAMAST.crtafirstname, TBLCDSLPHYSICALTODESTATDET.cdpremarks, TBLCDSLPHYSICALTODESTATDET.nrejectioncode, ");
                loSb.AppendLine(" TBLCDSLPHYSICALTODESTATDET.ndrnnumber, ");
                loSb.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                // cclientcityPin gives "City, " only when a city exists and always adds "Pin : "
                // and the pincode. A city of "north town" with pin "100200" gives "North Town, Pin
                // : 100200"; with no city the result is "Pin : 100200".
                loSb.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                loSb.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                loSb.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  ");
                loSb.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,");
                loSb.AppendLine(" tblcdslbrmast.cbranchcode,tblcdslbrmast.cbranchname, ");
                // Joins suffix, title, first, middle and last name with single spaces and trims
                // only the ends. With only a first name "A" and last name "B", the empty middle
                // leaves "A  B" with two spaces. AppendFormat adds no newline, so each fragment
                // starts with a space to keep the tokens apart.
                loSb.AppendFormat("  trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,''))||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,  ");
                loSb.AppendFormat(" trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName,   ");

                // No trailing comma here: this is the last select column, and the FROM on the next
                // line begins with a space.
                loSb.AppendFormat(" tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc,tblcdslcldetails.citpannumber ");

                // Old-style comma joins; the join and filter conditions all live in the WHERE
                // clause below.
                loSb.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLPHYSICALTODESTAT, TBLCDSLPHYSICALTODESTATDET,  TBLCDSLRTAMAST, ");
                loSb.AppendLine(" TBLCDSLPHYTODEMATREJCODE,tblcdslbrmast,TBLCDSLCUSTSTHOLDER,tblcdslclbackoffdetails ");
                loSb.AppendLine(" where TBLCDSLPHYSICALTODESTAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                loSb.AppendLine(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber ");
                // The rejection code is outer-joined, so a detail whose code has no row in the
                // code table keeps a null crejectionreason instead of being dropped.
                loSb.AppendLine(" and TBLCDSLPHYSICALTODESTATDET.nrejectioncode = TBLCDSLPHYTODEMATREJCODE.nrejectioncode(+) ");
                loSb.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                loSb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid ");
                loSb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                loSb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLPHYSICALTODESTATDET.nrtaid = TBLCDSLRTAMAST.nrtaid(+) ");
                // Only details that carry a positive rejection code are kept.
                loSb.AppendLine(" and (TBLCDSLPHYSICALTODESTATDET.nrejectioncode >  0) ");
                loSb.AppendLine(" and TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode ");
                // The ISIN's RTA must exist and be active with status 'A', so each row needs an
                // active RTA through its ISIN.
                loSb.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                loSb.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                // The firm number goes straight into the text; with no newline, the next
                // fragment's leading space separates the tokens.
                loSb.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = {0} ", lnFirmNumber);
                // Only details with status 'R' are reported.
                loSb.AppendLine(" and TBLCDSLPHYSICALTODESTATDET.cdrnstatus = 'R' ");
                // Holder rows are outer-joined, so clients with no holder row still appear with
                // empty holder names.
                loSb.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                loSb.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");

                // The date window is applied only when no DRF list was given.
                if (string.IsNullOrWhiteSpace(vDrfNo))
                {

                    // vIsrejectiondate picks DREJREMARKDATE; otherwise the raw close date is
                    // filtered. Both bounds are inclusive and are written as dd/MM/yyyy to match
                    // the to_date mask. to_date yields midnight, so the upper bound is the start
                    // of ldDateTo's day.
                    if(vIsrejectiondate)
                    {
                        loSb.AppendFormat(" and TBLCDSLPHYSICALTODESTATDET.DREJREMARKDATE >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                        loSb.AppendFormat(" and TBLCDSLPHYSICALTODESTATDET.DREJREMARKDATE <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                    }
                    else
                    {
                        loSb.AppendFormat(" and TBLCDSLPHYSICALTODESTATDET.dclosedate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                        loSb.AppendFormat(" and TBLCDSLPHYSICALTODESTATDET.dclosedate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                    }
                }

                // Optional filters go after the fixed conditions and the date window, and before
                // ORDER BY.
                if (!string.IsNullOrWhiteSpace(lcFilter))
                {
                    loSb.AppendLine(lcFilter);
                }

                loSb.AppendLine(lcOrderBy);

                // Signatory rows for the firm are paired with TBLCDSLREPORT rows for report code
                // 4; the setup letter uses code 5.
                loSbSignQuery.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                loSbSignQuery.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                loSbSignQuery.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                loSbSignQuery.AppendFormat(" and TBLCDSLREPORT.nreportcode=4 ");

                // Each entry pairs a SQL text with the table name it is given in the result set.
                List<lcQueryList> loQryList = new List<lcQueryList>();
                lcQueryList loQuery;
                lcQueryList loQuery2;
                loQuery = new lcQueryList();
                loQuery2 = new lcQueryList();

                loQuery.lcQuery = loSb.ToString();
                loQuery.lcTableName = "TblMain";

                loQuery2.lcQuery = loSbSignQuery.ToString();
                loQuery2.lcTableName = "TblAuthSign";

                loQryList.Add(loQuery);
                loQryList.Add(loQuery2);

                // Both queries are handed over together, and the result is read afterwards from
                // loDataSet instead of from this call.
                ExecuteQueryUsingThread(loQryList);



                lcErrorMessage = "OK";
                if (lbReturnError == true)
                {
                    // With lbReturnError the message still starts with "OK" but also holds both
                    // SQL texts, so it no longer equals "OK".
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + loSb.ToString() + System.Environment.NewLine + loSbSignQuery.ToString();
                }
                // Returns the instance field loDataSet, which every call on this object shares; it
                // is not a new DataSet per call.
                return loDataSet;

            }
            catch (Exception ex)
            {
                
                // Only the stack trace is kept, not the exception message, and null is returned,
                // so callers must check the result for null.
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// GetDataClientDestat
        /// 
        /// </summary>
        public DataTable GetBoSingleClientDestatSetup(
           long lnFirmNumber,
           DateTime ldDateFrom,//From Date
           DateTime ldToDate,//To Date
           bool vIsBranchlogin, //login by branch
               string vFinancialyear,
               string vUsername,
              ref string lcErrorMessage //Error Message if any 
           )
        {
            System.Text.StringBuilder loSb = null;  // Stringbuilder for Sql text

            try
            {
                loSb = new System.Text.StringBuilder();

                // Returns one row per client that has a status 'S' detail entered in the window,
                // with its branch, family and group codes and DP status description, ordered by
                // name.
                loSb.AppendLine(" select distinct  TBLCDSLPHYSICALTODESTAT.nfirmnumber as nfirmnumber, ");
                loSb.AppendLine(" TBLCDSLCLMAST.cclientname as cClientName, TBLCDSLCLMAST.cclientboid as cClientBoId ,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription ");
                loSb.AppendLine(" from TBLCDSLCLMAST, TBLCDSLPHYSICALTODESTAT, TBLCDSLPHYSICALTODESTATDET, TBLCDSLISIN, TBLCDSLDPSTATUS   ");
                // The inner join to TBLCDSLISIN drops details whose ISIN has no master row.
                loSb.AppendLine(" where TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode ");
                loSb.AppendLine(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber ");
                loSb.AppendLine(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loSb.AppendLine(" and TBLCDSLPHYSICALTODESTAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                // The DP status is outer-joined, so clients whose status has no description still
                // appear, with a null description.
                loSb.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                loSb.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber =  {0} ", lnFirmNumber);
                // Same branch restriction as the rejection query, with the parenthesis opened on
                // the first line and closed on the second.
                if (vIsBranchlogin)
                {
                    loSb.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", (vFinancialyear ?? string.Empty).Replace("'", "''"), lnFirmNumber, (vUsername ?? string.Empty).Replace("'", "''"));
                    loSb.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, (vUsername ?? string.Empty).Replace("'", "''"));

                }
                loSb.AppendLine(" and (TBLCDSLPHYSICALTODESTATDET.cdrnstatus = 'S')  ");
                // The window is tested on the header's entry date, inclusive at both ends, and not
                // on the detail close date.
                loSb.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.dentrydate >=to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSb.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.dentrydate <=  to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                loSb.AppendLine(" order by TBLCDSLCLMAST.cclientname ");

               



                // "OK" is set before the query runs; if ExecuteDataTable throws, the catch
                // overwrites it.
                lcErrorMessage = "OK";
                return ExecuteDataTable(loSb.ToString());

            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }
        /// <summary>
        /// GetDataClientDestat
        /// 
        /// </summary>
        public DataTable GetSingleDrnClientDestatSetup(
           long lnFirmNumber,
           DateTime ldDateFrom,//From Date
           DateTime ldToDate,//To Date
           long? lnDRNNo,//DRN Number
           bool vIsBranchlogin, //login by branch
               string vFinancialyear,
               string vUsername,
              ref string lcErrorMessage //Error Message if any 
           )
        {
            // Built by string concatenation, so each fragment starts or ends with a space to keep
            // tokens apart.
            string lcSqlPhysicalToDematDetll = string.Empty;  // Stringbuilder for Sql text

            try
            {

                // Lists each DRN with its client for status 'S' details whose header entry date
                // falls in the window.
                lcSqlPhysicalToDematDetll = " select distinct TBLCDSLPHYSICALTODESTAT.nfirmnumber as nfirmnumber, ";
                lcSqlPhysicalToDematDetll = lcSqlPhysicalToDematDetll + " TBLCDSLPHYSICALTODESTATDET.ndrnnumber as ndrnnumber, ";
                lcSqlPhysicalToDematDetll = lcSqlPhysicalToDematDetll + " TBLCDSLCLMAST.Cclientboid,TBLCDSLCLMAST.cclientname as cclientname ";
                lcSqlPhysicalToDematDetll = lcSqlPhysicalToDematDetll + " from TBLCDSLCLMAST, TBLCDSLPHYSICALTODESTAT, TBLCDSLPHYSICALTODESTATDET ";
                lcSqlPhysicalToDematDetll = lcSqlPhysicalToDematDetll + " where TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ";
                lcSqlPhysicalToDematDetll = lcSqlPhysicalToDematDetll + " and TBLCDSLPHYSICALTODESTAT.cclientboid = TBLCDSLCLMAST.cclientboid  ";
                lcSqlPhysicalToDematDetll = lcSqlPhysicalToDematDetll + string.Format(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber =  {0} ", lnFirmNumber);
                lcSqlPhysicalToDematDetll = lcSqlPhysicalToDematDetll + " and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber  ";
                lcSqlPhysicalToDematDetll = lcSqlPhysicalToDematDetll + " and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber  ";
                lcSqlPhysicalToDematDetll = lcSqlPhysicalToDematDetll + " and (TBLCDSLPHYSICALTODESTATDET.cdrnstatus = 'S')  ";
                lcSqlPhysicalToDematDetll = lcSqlPhysicalToDematDetll + string.Format(" and TBLCDSLPHYSICALTODESTAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSqlPhysicalToDematDetll = lcSqlPhysicalToDematDetll + string.Format(" and TBLCDSLPHYSICALTODESTAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                if (vIsBranchlogin)
                {
                    lcSqlPhysicalToDematDetll = lcSqlPhysicalToDematDetll + string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", (vFinancialyear ?? string.Empty).Replace("'", "''"), lnFirmNumber, (vUsername ?? string.Empty).Replace("'", "''"));
                    lcSqlPhysicalToDematDetll = lcSqlPhysicalToDematDetll + string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, (vUsername ?? string.Empty).Replace("'", "''"));

                }
                // A null or zero lnDRNNo returns every DRN in the window; a value such as 1234
                // adds "ndrnnumber = 1234".
                if ((lnDRNNo != null))
                {
                    if (lnDRNNo != 0)
                    {
                        lcSqlPhysicalToDematDetll = lcSqlPhysicalToDematDetll + string.Format(" and  TBLCDSLPHYSICALTODESTATDET.ndrnnumber = {0} ", lnDRNNo);
                    }
                }
                lcErrorMessage = "OK";
                // Calling ToString on a string returns the same text.
                return ExecuteDataTable(lcSqlPhysicalToDematDetll.ToString());

            }
            catch (Exception ex)
            {
                // Same failure contract as the other methods: stack trace in the message and a
                // null table.
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }



    }
}
