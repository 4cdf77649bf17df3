/*
 * Builds and runs three Oracle report queries over depository client data: power-of-attorney
 * holders whose effective-from date falls in a date range, unique client code (UCC) links by
 * account opening date, and transaction rows with their stamp duty and obligatory bill amounts.
 * Each public method assembles SQL text in a StringBuilder, appends optional filter fragments
 * after the fixed joins, and passes the finished text to ExecuteDataTable. Their only shared piece
 * is the static BuildInList helper, which turns a user-typed list into a quoted SQL IN list.
 * Results and errors come back through a ref message string, with "OK" meaning the query was built
 * and run.
 */
using System;
using System.Data;
using System.Text;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Returns POA register rows for one firm, keeping only holders with status 'N' whose
        /// effective-from date lies between vFromdate and vTodate inclusive. The name range, BO id
        /// range, client list and branch restriction are each applied only when their flag and
        /// values are supplied. On success lcErrorMessage is "OK", followed by the SQL when
        /// lbReturnError is true. On any exception the method returns null and puts the stack trace
        /// and the SQL built so far in lcErrorMessage, so callers must check for null.
        /// </summary>
        public DataTable ReportPOARegData(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vCFROMCLIENTNAME, string vCTOCLIENTNAME, Boolean vALPHA,
                                                            string vCFROMCLIENTID, string vCTOCLIENTID, Boolean vCODE, string vUDSClients, Boolean vNONE, int vNSORTORDER, string vIsBranch, string vFinancialyear, string vUsername,
                                                            ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Declared outside the try so the catch block can report whatever SQL had been built
            // before the failure.
            StringBuilder lcStr = new StringBuilder();
            StringBuilder lcStrQuery = new StringBuilder();
            // Collects optional WHERE fragments. Each one starts with "And", so they chain onto
            // the fixed conditions in any combination.
            string strQueryBuilder = string.Empty;

            try
            {
                lcStrQuery = new StringBuilder();

                // Used only when both bounds are non-blank and vALPHA is set. A single blank bound
                // drops the whole name filter rather than leaving it open-ended.
                if ((!string.IsNullOrWhiteSpace(vCFROMCLIENTNAME)) & (!string.IsNullOrWhiteSpace(vCTOCLIENTNAME)) & vALPHA)
                {
                    // Single quotes are doubled, so a bound such as O'Neil becomes 'O''Neil' in
                    // the SQL. The comparison is on the trimmed name and includes both bounds.
                    strQueryBuilder += string.Format(" And (trim(TBLCDSLCLMAST.cclientname) >= '{0}' ", vCFROMCLIENTNAME.Replace("'", "''"));
                    strQueryBuilder += string.Format(" And trim(TBLCDSLCLMAST.cclientname) <= '{0}' )", vCTOCLIENTNAME.Replace("'", "''"));
                }
                // Same pattern as the name range, applied to the BO id, which is compared as text,
                // not as a number.
                if ((!string.IsNullOrWhiteSpace(vCFROMCLIENTID)) & (!string.IsNullOrWhiteSpace(vCTOCLIENTID)) & vCODE)
                {
                    strQueryBuilder += string.Format(" And (TBLCDSLCLMAST.cclientboid >= '{0}' ", vCFROMCLIENTID.Replace("'", "''"));
                    strQueryBuilder += string.Format(" And TBLCDSLCLMAST.cclientboid <= '{0}' )", vCTOCLIENTID.Replace("'", "''"));
                }
                // Restricts to an explicit client list when vNONE is set. BuildInList re-quotes
                // each id, so "A1, A2" becomes ('A1','A2').
                if ((!string.IsNullOrWhiteSpace(vUDSClients)) & vNONE)
                {
                    strQueryBuilder += string.Format(" And TBLCDSLCLMAST.cclientboid  in {0} ", BuildInList(vUDSClients));
                }
                // Added only for a positive firm number. The fixed WHERE below applies the firm
                // number unconditionally as well.
                if (vFirmnumber > 0)
                {
                    strQueryBuilder += string.Format(" And TBLCDSLCLMAST.nfirmnumber  = {0} ", vFirmnumber);
                }
                // Limits clients to branches tied to vUsername: branch codes from tblCdslInetuser
                // for the financial year and firm, plus sub-branches where Callowdplogin is 'Y'.
                // Null year or user values are treated as empty text.
                if (vIsBranch == "Y")
                {
                    // Opens a parenthesised subquery that is only closed at the end of the next
                    // fragment, so the two appends must stay together and in this order.
                    strQueryBuilder += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", (vFinancialyear ?? string.Empty).Replace("'", "''"), vFirmnumber, (vUsername ?? string.Empty).Replace("'", "''"));
                    strQueryBuilder += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, (vUsername ?? string.Empty).Replace("'", "''"));
                }
                lcStr.AppendFormat(" select TBLCDSLCLMAST.cclientboid, initcap(TBLCDSLCLMAST.cclientname) as cfirstholder, ");
                // Each tbltemp row has one nholder value, so a row fills at most one of the second
                // and third holder names. The other column gets a single space.
                lcStr.AppendFormat("  case when tbltemp.nholder= 2 then initcap(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,' ') || ' ' || nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,' ') || ' ' || nvl(TBLCDSLCUSTSTHOLDER.cshlastname,' ')) else ' ' end as csecondholder, ");
                lcStr.AppendFormat("  case when tbltemp.nholder = 3 then initcap(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,' ') || ' ' || nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,' ') || ' ' || nvl(TBLCDSLCUSTSTHOLDER.cthlastname,' ')) else ' ' end  as cthirdholder, ");
                lcStr.AppendFormat("  tbltemp.dsetupdate as dpoasetupdate,tbltemp.deffectivefromdate,tbltemp.deffectiveenddate, tbltemp.cpoaid as cpoaid, ");
                // Prefixes the master POA id with the character whose code is 160, so the value
                // always starts with that character.
                lcStr.AppendFormat("  TBLCDSLDPSTATUS.cdpstatusdescription, chr(160) || tbltemp.cmasterpoaid as cmasterpoaid, initcap(TBLCDSLPOAASSIGNMENT.caccountname) as caccountname, ");
                lcStr.AppendFormat("  tbltemp.cpoatooperateaccount, tbltemp.cgpabpaflag, TBLCDSLCLMAST.cbranchcode,TBLCDSLBRMAST.cbranchname,TBLCDSLCLMAST.cfamilycode,TBLCDSLFAMILY.cfamilyname, initcap(nvl(TBLCDSLPOAASSIGNMENT.caddress1,' ')) as cpoaaddress1, ");
                lcStr.AppendFormat("  initcap(nvl(TBLCDSLPOAASSIGNMENT.caddress2,' ')) as cpoaaddress2, initcap(nvl(TBLCDSLPOAASSIGNMENT.caddress3,' ')) as cpoaaddress3, ");
                lcStr.AppendFormat("  initcap(nvl(TBLCDSLPOAASSIGNMENT.ccity,' ')) as cpoacity, initcap(nvl(TBLCDSLPOAASSIGNMENT.cstate,' ')) as cpoastate, initcap(nvl(TBLCDSLPOAASSIGNMENT.ccountry,' ')) as cpoacountry, ");
                lcStr.AppendFormat("  TBLCDSLPOAASSIGNMENT.cpin as cpoapin,  case when nvl(tbltemp.cremarks, ' ') = ' ' then  ' ' else  tbltemp.cremarks end as cremarks, ");
                lcStr.AppendFormat("  TBLCDSLCLMAST.cmaker, TBLCDSLCLMAST.cchecker,TBLCDSLCLMAST.cldclientcode ");
                lcStr.AppendFormat("  from TBLCDSLCLMAST TBLCDSLCLMAST, ");
                // The inline view tbltemp holds POA holder rows with status 'N' and an
                // effective-from date inside the requested range, inclusive at both ends.
                lcStr.AppendFormat("  ( select nfirmnumber, cclientboid, cpoaid, nholder, cmasterpoaid, dsetupdate, deffectivefromdate, deffectiveenddate, ");
                lcStr.AppendFormat("  cpoastatus, cpoatooperateaccount, cgpabpaflag, initcap(nvl(cremarks,' ')) as cremarks ");
                lcStr.AppendFormat(" from TBLCDSLBOPOAHOLDER where ");
                lcStr.AppendFormat("  TBLCDSLBOPOAHOLDER.cpoastatus = 'N' ");
                // Both dates are sent as day/month/year text and parsed back with to_date, so only
                // the date part of vFromdate and vTodate is used.
                lcStr.AppendFormat(" and (TBLCDSLBOPOAHOLDER.deffectivefromdate >= to_date('{0}', 'dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                lcStr.AppendFormat("  and TBLCDSLBOPOAHOLDER.deffectivefromdate <= to_date('{0}', 'dd/mm/yyyy'))) tbltemp, ", vTodate.ToString("dd/MM/yyyy"));
                lcStr.AppendFormat("  TBLCDSLPOAASSIGNMENT TBLCDSLPOAASSIGNMENT, TBLCDSLCUSTSTHOLDER TBLCDSLCUSTSTHOLDER, TBLCDSLDPSTATUS TBLCDSLDPSTATUS,TBLCDSLFAMILY,TBLCDSLBRMAST");
                // The firm number is always applied here, even when it is zero.
                lcStr.AppendFormat("  where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                // The Oracle (+) marks an outer join. A client with no joint-holder row is kept,
                // and the holder columns come back null and are turned into spaces by nvl.
                lcStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                lcStr.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                // Family and branch are joined without (+). A client whose family or branch master
                // row is missing is left out of the report.
                lcStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLFAMILY.nfirmnumber ");
                lcStr.AppendFormat(" and TBLCDSLCLMAST.cfamilycode=TBLCDSLFAMILY.cfamilycode ");
                lcStr.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                lcStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBRMAST.nfirmnumber ");
                lcStr.AppendFormat(" and TBLCDSLCLMAST.cbranchcode=TBLCDSLBRMAST.cbranchcode ");
                // These are outer joins to tbltemp, but the later tbltemp.cpoastatus = 'N'
                // condition has no (+). Oracle therefore drops clients with no matching POA row,
                // and the report lists only clients with a POA in the range.
                lcStr.AppendFormat(" and TBLCDSLCLMAST.cclientboid = tbltemp.cclientboid(+) ");
                lcStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = tbltemp.nfirmnumber(+) ");
                // A POA with no assignment row still appears, with empty account name and address
                // columns.
                lcStr.AppendFormat(" and tbltemp.cmasterpoaid = TBLCDSLPOAASSIGNMENT.cmasterpoaid(+) ");
                lcStr.AppendFormat(" and tbltemp.nfirmnumber = TBLCDSLPOAASSIGNMENT.nfirmnumber(+) ");
                lcStr.AppendFormat(" and tbltemp.cpoastatus = 'N' ");
                lcStr.AppendFormat(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                // Optional filters go after every fixed condition and before ORDER BY. Anything
                // added after the sort switch would produce invalid SQL.
                if (!string.IsNullOrWhiteSpace(strQueryBuilder))
                {
                    lcStr.AppendFormat("{0}", strQueryBuilder);
                }
                // Sort codes outside 0 to 3 add no ORDER BY, so the database returns rows in no
                // defined order.
                switch (vNSORTORDER)
                {
                    case 0:
                        lcStr.AppendFormat(" order by cClientname ");
                        break;
                    case 1:
                        lcStr.AppendFormat(" order by cclientboid ");
                        break;
                    case 2:
                        // Codes 2 and 3 sort by POA setup date first, then by name or BO id.
                        lcStr.AppendFormat(" order by to_date(tbltemp.dsetupdate,'dd/mm/yyyy'),cClientname ");
                        break;
                    case 3:
                        lcStr.AppendFormat(" order by to_date(tbltemp.dsetupdate,'dd/mm/yyyy'),cclientboid ");
                        break;
                }

                // Set before execution. If ExecuteDataTable throws, the catch block overwrites it.
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + lcStr.ToString();
                }
                return ExecuteDataTable(lcStr.ToString());
            }
            catch (Exception ex)
            {
                // Returns null instead of rethrowing. The message carries the stack trace, not
                // ex.Message, plus the SQL text.
                lcErrorMessage = ex.StackTrace.ToString() + " " + lcStr.ToString();
                return null;
            }
        }



        /// <summary>
        /// Returns UCC register rows, or the clearing member list when vISFirst is "Y". In the
        /// normal path, active clients (status 'A') with UCC rows and an account opening date in
        /// range are listed. When vCINCLUDENONOMINEE is "Y", active clients with no UCC row are
        /// added with a 'No UCC' marker. Error handling matches ReportPOARegData: null plus the
        /// stack trace and SQL on failure.
        /// </summary>
        public DataTable ReportUCCRegData(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vISFirst, string vCFROMCLIENTNAME, string vCTOCLIENTNAME, Boolean vALPHA
                                                        , string vCFROMCLIENTID, string vCTOCLIENTID, Boolean vCODE, string vUDSClients, Boolean vNONE, string vCMID, Boolean vIsACOpenDate, string vCINCLUDENONOMINEE
                                                        , int vNSORTORDER, string vIsBranch, string vFinancialyear, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcStr = new StringBuilder();
            StringBuilder lcStrQuery = new StringBuilder();
            string strQueryBuilder = string.Empty;

            try
            {
                lcStrQuery = new StringBuilder();
                // This path ignores every filter and sort argument except the firm number.
                if (vISFirst == "Y")
                {
                    // Grouping by ccmid with min(ccmname) gives one row per clearing member id,
                    // even when several DP rows share that id.
                    lcStr.AppendFormat(" select   tblcdslcmmast.ccmid,min(tblcdslcmmast.ccmname) as ccmname from tblcdslcmmast,tblcdslcompany where tblcdslcmmast.ndpid=tblcdslcompany.ndpid ");
                    lcStr.AppendFormat(" and tblcdslcompany.nfirmnumber = {0} ", vFirmnumber);

                    lcStr.AppendFormat(" group by tblcdslcmmast.ccmid");
                }
                else
                {
                    // These filter fragments match those in ReportPOARegData. They reference only
                    // TBLCDSLCLMAST, so the same text can be appended to both halves of the union
                    // below.
                    if ((!string.IsNullOrWhiteSpace(vCFROMCLIENTNAME)) & (!string.IsNullOrWhiteSpace(vCTOCLIENTNAME)) & vALPHA)
                    {
                        strQueryBuilder += string.Format(" And (trim(TBLCDSLCLMAST.cclientname) >= '{0}' ", vCFROMCLIENTNAME.Replace("'", "''"));
                        strQueryBuilder += string.Format(" And trim(TBLCDSLCLMAST.cclientname) <= '{0}' )", vCTOCLIENTNAME.Replace("'", "''"));
                    }
                    if ((!string.IsNullOrWhiteSpace(vCFROMCLIENTID)) & (!string.IsNullOrWhiteSpace(vCTOCLIENTID)) & vCODE)
                    {
                        strQueryBuilder += string.Format(" And (TBLCDSLCLMAST.cclientboid >= '{0}' ", vCFROMCLIENTID.Replace("'", "''"));
                        strQueryBuilder += string.Format(" And TBLCDSLCLMAST.cclientboid <= '{0}' )", vCTOCLIENTID.Replace("'", "''"));
                    }
                    if ((!string.IsNullOrWhiteSpace(vUDSClients)) & vNONE)
                    {
                        strQueryBuilder += string.Format(" And TBLCDSLCLMAST.cclientboid  in {0} ", BuildInList(vUDSClients));
                    }
                    if (vFirmnumber > 0)
                    {
                        strQueryBuilder += string.Format(" And TBLCDSLCLMAST.nfirmnumber  = {0} ", vFirmnumber);
                    }
                    if (vIsBranch == "Y")
                    {
                        strQueryBuilder += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", (vFinancialyear ?? string.Empty).Replace("'", "''"), vFirmnumber, (vUsername ?? string.Empty).Replace("'", "''"));
                        strQueryBuilder += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, (vUsername ?? string.Empty).Replace("'", "''"));
                    }
                    // The first half lists each UCC row of an active client, joined to details,
                    // branch, family, segment, exchange and consent descriptions. All of these are
                    // inner joins, so a missing lookup row drops the UCC row.
                    lcStr.AppendFormat("select tblcdslclucc.NFIRMNUMBER, ");
                    lcStr.AppendFormat("tblcdslclucc.CCLIENTBOID,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLMAST.cldclientcode ,TBLCDSLCLMAST.CCLIENTNAME,TBLCDSLCLMAST.cbranchcode,TBLCDSLBRMAST.cbranchname,TBLCDSLCLMAST.cfamilycode,TBLCDSLFAMILY.cfamilyname, ");
                    lcStr.AppendFormat("tblcdslclucc.CUCC,tblcdslclucc.NEXCHANGEID,TBLCDSLEXCH1.cexchshortcode ,tblcdslclucc.CSEGMENTCODE  , ");
                    lcStr.AppendFormat("tblcdslsegment.csegmentdesc,tblcdslclucc.CCMID  ,tblcdslclucc.CTMID  ,tblcdslclucc.NCONSENTFLAG  , ");
                    lcStr.AppendFormat("tblcdslconsentflag.cconsentdesc,tblcdslclucc.CLINKSTATUS from tblcdslclucc,TBLCDSLCLMAST,TBLCDSLCLDETAILS,tblcdslsegment,tblcdslconsentflag,TBLCDSLBRMAST,TBLCDSLFAMILY, ");
                    // TBLCDSLEXCH1 collapses TBLCDSLEXCH to one short code per exchange id. The
                    // join therefore cannot repeat a UCC row when an exchange id has several rows.
                    lcStr.AppendFormat(" (select TBLCDSLEXCH.nexchangeid,min(TBLCDSLEXCH.cexchshortcode) as cexchshortcode from TBLCDSLEXCH group by TBLCDSLEXCH.nexchangeid ) TBLCDSLEXCH1  ");
                    lcStr.AppendFormat(" where tblcdslclucc.nfirmnumber=TBLCDSLCLMAST.nfirmnumber      ");
                    lcStr.AppendFormat(" and tblcdslclucc.CCLIENTBOID=TBLCDSLCLMAST.CCLIENTBOID         ");
                    lcStr.AppendFormat(" and TBLCDSLCLMAST.cclientstatus='A' ");
                    lcStr.AppendFormat(" and tblcdslclucc.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber      ");
                    lcStr.AppendFormat(" and tblcdslclucc.CCLIENTBOID=TBLCDSLCLDETAILS.CCLIENTBOID      ");
                    lcStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBRMAST.nfirmnumber      ");
                    lcStr.AppendFormat(" and TBLCDSLCLMAST.cbranchcode=TBLCDSLBRMAST.cbranchcode      ");
                    lcStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLFAMILY.nfirmnumber      ");
                    lcStr.AppendFormat(" and TBLCDSLCLMAST.cfamilycode=TBLCDSLFAMILY.cfamilycode      ");
                    lcStr.AppendFormat(" and TBLCDSLCLMAST.cbranchcode=TBLCDSLFAMILY.cbranchcode      ");
                    lcStr.AppendFormat(" and tblcdslclucc.csegmentcode=tblcdslsegment.csegmentcode  ");
                    lcStr.AppendFormat(" and tblcdslclucc.nexchangeid=TBLCDSLEXCH1.nexchangeid          ");
                    lcStr.AppendFormat(" and tblcdslclucc.NCONSENTFLAG= tblcdslconsentflag.NCONSENTFLAG    ");
                    if (vFirmnumber > 0)
                    {
                        lcStr.AppendFormat("   and tblcdslclucc.nfirmnumber  = {0} ", vFirmnumber);
                    }
                    // In the first half the opening-date range always applies. vIsACOpenDate
                    // affects only the second half.
                    lcStr.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                    lcStr.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    if (!string.IsNullOrWhiteSpace(strQueryBuilder))
                    {
                        lcStr.AppendFormat("{0}", strQueryBuilder);
                    }
                    // Restricts the first half to the given clearing member ids, compared after
                    // trimming the stored value.
                    if (!string.IsNullOrWhiteSpace(vCMID))
                    {
                        lcStr.AppendFormat("  And trim(tblcdslclucc.CCMID) in {0}  ", BuildInList(vCMID));
                    }
                    // The second half is added only for "Y" and joins with UNION ALL, so rows are
                    // not de-duplicated.
                    if (vCINCLUDENONOMINEE == "Y")
                    {
                        lcStr.AppendFormat(" union all ");
                        // The column list must match the first select's 19 columns in count and
                        // order, because UNION ALL pairs columns by position. The UCC-specific
                        // columns are filled with 'No UCC', zeros or spaces.
                        lcStr.AppendFormat(" select TBLCDSLCLMAST.NFIRMNUMBER  ,TBLCDSLCLMAST.CCLIENTBOID  ,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLMAST.cldclientcode , ");
                        lcStr.AppendFormat(" TBLCDSLCLMAST.CCLIENTNAME,  TBLCDSLCLMAST.cbranchcode,TBLCDSLBRMAST.cbranchname,TBLCDSLCLMAST.cfamilycode,TBLCDSLFAMILY.cfamilyname,'No UCC' as  CUCC  ,0 as NEXCHANGEID,' ' as cexchshortcode , ");
                        lcStr.AppendFormat(" ' ' as CSEGMENTCODE  ,' ' as csegmentdesc,' ' as CCMID  ,' ' as CTMID  ,0 as  NCONSENTFLAG  , ");
                        lcStr.AppendFormat(" ' ' as cconsentdesc,' ' as CLINKSTATUS from  TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLBRMAST,TBLCDSLFAMILY ");
                        lcStr.AppendFormat(" where  TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                        lcStr.AppendFormat(" and TBLCDSLCLMAST.CCLIENTBOID=TBLCDSLCLDETAILS.CCLIENTBOID ");
                        lcStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBRMAST.nfirmnumber      ");
                        lcStr.AppendFormat(" and TBLCDSLCLMAST.cbranchcode=TBLCDSLBRMAST.cbranchcode      ");
                        lcStr.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLFAMILY.nfirmnumber      ");
                        lcStr.AppendFormat(" and TBLCDSLCLMAST.cfamilycode=TBLCDSLFAMILY.cfamilycode      ");
                        lcStr.AppendFormat(" and TBLCDSLCLMAST.cbranchcode=TBLCDSLFAMILY.cbranchcode      ");
                        lcStr.AppendFormat(" and TBLCDSLCLMAST.cclientstatus='A' ");
                        // A client is left out here if it has any UCC row within the firm and,
                        // when vCMID is given, within those clearing members. A client whose UCC
                        // rows all belong to other clearing members therefore appears as 'No UCC'.
                        lcStr.AppendFormat("and not exists (select 'x' from tblcdslclucc where   ");
                        lcStr.AppendFormat("tblcdslclucc.nfirmnumber=TBLCDSLCLMAST.nfirmnumber       ");
                        lcStr.AppendFormat("and tblcdslclucc.CCLIENTBOID=TBLCDSLCLMAST.CCLIENTBOID   ");
                        if (!string.IsNullOrWhiteSpace(vCMID))
                        {
                            lcStr.AppendFormat("  And trim(tblcdslclucc.CCMID) in {0}  ", BuildInList(vCMID));
                        }
                        if (vFirmnumber > 0)
                        {
                            lcStr.AppendFormat("   and tblcdslclucc.nfirmnumber  = {0} ", vFirmnumber);
                        }
                        // Closes the NOT EXISTS subquery. Conditions that follow apply to the
                        // outer TBLCDSLCLMAST rows.
                        lcStr.AppendFormat(" ) ");
                        // Without vIsACOpenDate, clients without UCC are listed whatever their
                        // account opening date.
                        if (vIsACOpenDate)
                        {
                            lcStr.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                            lcStr.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                        }
                        if (vFirmnumber > 0)
                        {
                            lcStr.AppendFormat("   AND  TBLCDSLCLMAST.nfirmnumber  = {0} ", vFirmnumber);
                        }
                        // Reuses the shared filters, so the name, id, client list and branch
                        // limits apply to both halves alike.
                        if (!string.IsNullOrWhiteSpace(strQueryBuilder))
                        {
                            lcStr.AppendFormat("{0}", strQueryBuilder);
                        }
                    }
                    // ORDER BY follows the whole UNION ALL and sorts the combined result. Codes
                    // other than 0 and 1 leave it unsorted.
                    switch (vNSORTORDER)
                    {
                        case 0:
                            lcStr.AppendFormat(" order by cClientname");
                            break;
                        case 1:
                            lcStr.AppendFormat(" order by cclientboid ");
                            break;

                    }
                }
                // When vISFirst is "Y", this also reports the clearing member query on success.
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + lcStr.ToString();
                }
                return ExecuteDataTable(lcStr.ToString());
            }
            catch (Exception ex)
            {
                // Same error contract as the POA register: a null return, with the stack trace and
                // SQL in the message.
                lcErrorMessage = ex.StackTrace.ToString() + " " + lcStr.ToString();
                return null;
            }
        }

        /// <summary>
        /// Returns transaction rows for one firm within the date range, with their other-history
        /// consideration amount, fee description, obligatory bill amounts and stamp duty values.
        /// The query uses only the firm number and the two dates. On failure it sets lcErrorMessage
        /// and then rethrows instead of returning null.
        /// </summary>
        public DataTable GetDataForStampDutyReg(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vBranchCode, int nInstoption, int vEntrymode, Boolean vIsPendingQty,
                                                     ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcStr = new StringBuilder();
            string strQueryBuilder = string.Empty;

            try
            {

                // Bill and stamp duty columns are aliased (NBACKbill…, ncdsl…), so the two sources
                // of consideration amount and stamp duty can be told apart in the DataTable.
                lcStr.AppendLine("  select t.nfirmnumber,T.dtransactiondate,t.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLTRANTYPE.Ctrantypedescription, ");
                lcStr.AppendLine(" TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.cldclientcode,t.cisincode, ");
                lcStr.AppendLine(" TBLCDSLISIN.cisinshortname,tblcdslisinsectype.csecuritytypedescription, o.nconsiderationamt as nbackcondamt, ");
                lcStr.AppendLine(" t.ctransactionbilled,TBLCDSLDPCLFEES.cnewfeesdescription,TBLCDSLOBLIGETORYBILL.nbillnumber as nbillnumber, ");
                lcStr.AppendLine(" TBLCDSLOBLIGETORYBILL.NCONSIDERATIONAMT as NBACKbillCONDAMT,TBLCDSLOBLIGETORYBILL.NSTAMPDUTY as NBACKbillSTAMPDUTY, ");
                lcStr.AppendLine(" TBLCDSLOBLIGETORYBILL.NSTAMPDUTYPERCENTAGE as NBACKbillSTPERT,t.ncdsltransactionno, ");
                lcStr.AppendLine(" t.ntransactiontype,rpad(t.ccountersettlementid, 13, ' ') as ccountersettlementid,t.ncdsltradeno,t.ntransactionstatuscode, ");
                lcStr.AppendLine(" t.ntransactioncode,t.nfeescode,TBLCDSLSTAMPDUTYTRAN.CTRANTYPE as CcdslTRANTYPE,TBLCDSLSTAMPDUTYTRAN.Nconsiderationamt as ncdslcondamt, ");
                lcStr.AppendLine(" TBLCDSLSTAMPDUTYTRAN.Nstampduty as ncdslstamduty,TBLCDSLSTAMPDUTYTRAN.nstampdutyrate as Ncdslstampdutyrate ");
                lcStr.AppendLine(" from TBLCDSLTRNHISTORYNEW  t,TBLCDSLCLMAST,tblcdsltrnhistoryothers o,TBLCDSLTRANTYPE, TBLCDSLISIN, TBLCDSLDPCLFEES,TBLCDSLOBLIGETORYBILL,TBLCDSLSTAMPDUTYTRAN ,tblcdslisinsectype  ");
                // History row t and its other-history row o are matched on all ten key columns, so
                // each transaction pairs only with its own o row. This is an inner join: a
                // transaction without an o row is not reported.
                lcStr.AppendLine(" where t.nfirmnumber = o.nfirmnumber                  ");
                lcStr.AppendLine("  and t.dtransactiondate = o.dtransactiondate         ");
                lcStr.AppendLine("  and t.cclientboid = o.cclientboid                   ");
                lcStr.AppendLine("  and t.ntransactiontype = o.ntransactiontype         ");
                lcStr.AppendLine("  and t.cisincode = o.cisincode                       ");
                lcStr.AppendLine("  and t.ncdsltransactionno = o.ncdsltransactionno     ");
                // rpad makes both settlement ids exactly 13 characters, padding shorter ones with
                // spaces and cutting longer ones. Values that differ only in trailing spaces or
                // length therefore still match.
                lcStr.AppendLine("  and rpad(t.ccountersettlementid, 13, ' ') =  rpad(o.ccountersettlementid, 13, ' ')  ");
                lcStr.AppendLine(" and t.ncdsltradeno = o.ncdsltradeno");
                lcStr.AppendLine(" and t.ntransactionstatuscode = o.ntransactionstatuscode");
                lcStr.AppendLine(" and t.ntransactioncode = o.ntransactioncode");
                lcStr.AppendLine("  and  t.ntransactiontype=TBLCDSLTRANTYPE.ntransactiontype ");

                lcStr.AppendLine("  and  t.cclientboid=TBLCDSLCLMAST.cclientboid ");
                lcStr.AppendLine("  and  t.NFIRMNUMBER=TBLCDSLCLMAST.NFIRMNUMBER ");
                // Only transactions flagged 'Y' for inclusion are reported.
                lcStr.AppendLine(" and t.cincludetransaction = 'Y'");
                lcStr.AppendLine(" and t.cisincode = TBLCDSLISIN.cisincode");
                // Outer join: an ISIN without a security type row is kept with a null type
                // description.
                lcStr.AppendLine(" and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)   ");
                // Inner join on fee code. A transaction whose fee code has no TBLCDSLDPCLFEES row
                // is dropped.
                lcStr.AppendLine(" and t.nfeescode = TBLCDSLDPCLFEES.nfeescode");
                // The obligatory bill is outer-joined on the same ten-column key through o.
                // Transactions with no bill row still appear, with null bill number, amount and
                // stamp duty.
                lcStr.AppendLine(" and o.nfirmnumber = TBLCDSLOBLIGETORYBILL.nfirmnumber(+)");
                lcStr.AppendLine(" and o.dtransactiondate = TBLCDSLOBLIGETORYBILL.dtransactiondate(+)");
                lcStr.AppendLine(" and o.cclientboid = TBLCDSLOBLIGETORYBILL.cclientboid(+)");
                lcStr.AppendLine(" and o.ntransactiontype = TBLCDSLOBLIGETORYBILL.ntransactiontype(+)");
                lcStr.AppendLine(" and o.cisincode = TBLCDSLOBLIGETORYBILL.cisincode(+)");
                lcStr.AppendLine(" and o.ncdsltransactionno = TBLCDSLOBLIGETORYBILL.ncdsltransactionno(+)");
                // Here (+) sits on the bill column inside rpad, which keeps this padded comparison
                // part of the outer join.
                lcStr.AppendLine(" and rpad(o.ccountersettlementid, 13, ' ') =  rpad(TBLCDSLOBLIGETORYBILL.ccountersettlementid(+), 13, ' ')");
                lcStr.AppendLine("  and o.ncdsltradeno = TBLCDSLOBLIGETORYBILL.ncdsltradeno(+)");
                lcStr.AppendLine("  and o.ntransactionstatuscode =  TBLCDSLOBLIGETORYBILL.ntransactionstatuscode(+)");
                lcStr.AppendLine("  and o.ntransactioncode = TBLCDSLOBLIGETORYBILL.ntransactioncode(+)");
                // These AppendFormat lines add no newline, but each fragment begins with spaces,
                // so its keywords do not run into the previous text.
                lcStr.AppendFormat("  and t.nfirmnumber = {0} ", vFirmnumber);
                lcStr.AppendFormat("  and t.dtransactiondate >= to_date('{0}', 'dd/mm/yyyy')", vFromdate.ToString("dd/MM/yyyy"));
                lcStr.AppendFormat("  and t.dtransactiondate <= to_date('{0}', 'dd/mm/yyyy')", vTodate.ToString("dd/MM/yyyy"));
                // Stamp duty rows are outer-joined by firm, client, date, transaction number and
                // ISIN, with DTRANDATE matched to the transaction date. Transactions without stamp
                // duty show nulls in the ncdsl… columns.
                lcStr.AppendLine(" and t.NFIRMNUMBER = TBLCDSLSTAMPDUTYTRAN.NFIRMNUMBER(+)");
                lcStr.AppendLine(" and t.cCLIENTBOID = TBLCDSLSTAMPDUTYTRAN.cCLIENTBOID(+)");
                lcStr.AppendLine(" and t.dtransactiondate = TBLCDSLSTAMPDUTYTRAN.DTRANDATE(+)");
                lcStr.AppendLine(" and t.NCDSLTRANSACTIONNO = TBLCDSLSTAMPDUTYTRAN.NCDSLTRANSACTIONNO(+)");
                lcStr.AppendLine(" and t.CISINCODE = TBLCDSLSTAMPDUTYTRAN.CISINCODE(+)");
                // Sorting by firm, date, client and transaction number keeps each client's
                // transactions for a day together in CDSL transaction order.
                lcStr.AppendLine("   order by t.nfirmnumber,t.dtransactiondate, t.cclientboid, t.ncdsltransactionno ");




                // Unlike the two register methods, the SQL is never added to the success message,
                // even when lbReturnError is true.
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcStr.ToString());
            }
            catch (Exception ex)
            {
                // The message is set before the rethrow, so a caller that catches the exception
                // can still read it through the ref argument.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + lcStr.ToString();
                }
                // A bare throw rethrows the original exception with its stack trace.
                throw;
            }
        }

        /// <summary>
        /// Turns a typed list such as "(A1, 'O''Brien',,'')" into ('A1','O''Brien',''). Outer
        /// parentheses are removed and items are split on commas outside quotes. Whitespace outside
        /// quotes is dropped, '' inside quotes becomes one quote, and empty unquoted items are
        /// skipped. Every surviving item is re-quoted with its quotes doubled. The input must not
        /// be null, because Trim is called on it. The callers in this file check for blank input
        /// first.
        /// </summary>
        private static string BuildInList(string vList)
        {
            string lcList = vList.Trim();
            // Parentheses are stripped only when both are present. "()" becomes empty and ends as
            // ('').
            if (lcList.StartsWith("(") && lcList.EndsWith(")"))
            {
                lcList = lcList.Substring(1, lcList.Length - 2);
            }
            StringBuilder lcResult = new StringBuilder();
            StringBuilder lcItem = new StringBuilder();
            bool lbInQuote = false;
            bool lbQuoted = false;
            // The loop runs one position past the end and treats that position as a comma, so the
            // last item is flushed without a separate step after the loop.
            for (int i = 0; i <= lcList.Length; i++)
            {
                bool lbEnd = i == lcList.Length;
                char c = lbEnd ? ',' : lcList[i];
                // Inside quotes every character is kept, including commas and spaces. A quote left
                // open at the end is closed by the final comma.
                if (lbInQuote && !lbEnd)
                {
                    if (c == '\'')
                    {
                        // Two quotes in a row inside a quoted item stand for one literal quote.
                        // i++ skips the second quote so it does not end the item.
                        if (i + 1 < lcList.Length && lcList[i + 1] == '\'')
                        {
                            lcItem.Append('\'');
                            i++;
                        }
                        else
                        {
                            lbInQuote = false;
                        }
                    }
                    else
                    {
                        lcItem.Append(c);
                    }
                }
                else if (c == '\'')
                {
                    lbInQuote = true;
                    // lbQuoted records that the item was quoted, so an empty quoted item '' still
                    // produces an entry at the next comma.
                    lbQuoted = true;
                }
                else if (c == ',')
                {
                    // Empty unquoted items, such as those from ",," or a trailing comma, are
                    // skipped.
                    if (lcItem.Length > 0 || lbQuoted)
                    {
                        lcResult.Append(lcResult.Length > 0 ? "," : string.Empty);
                        // The item's quotes are doubled again for SQL, so O'Brien is emitted as
                        // 'O''Brien'.
                        lcResult.Append("'").Append(lcItem.ToString().Replace("'", "''")).Append("'");
                    }
                    lcItem.Clear();
                    // Both flags are reset at each separator, so quoting state never carries into
                    // the next item.
                    lbQuoted = false;
                    lbInQuote = false;
                }
                else if (!char.IsWhiteSpace(c))
                {
                    lcItem.Append(c);
                }
            }
            // When no item survives, ('') is returned so the IN clause is still valid SQL.
            if (lcResult.Length == 0)
            {
                lcResult.Append("''");
            }
            return "(" + lcResult.ToString() + ")";
        }



    }
}
