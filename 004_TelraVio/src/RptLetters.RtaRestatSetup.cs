/*
 * Builds Oracle SQL text for restate and reject letter reports and runs it through
 * ExecuteDataTable, returning the rows as a DataTable. One method returns the full letter detail,
 * with optional range filters, a choice of sort order and a choice of address source. The other
 * two return narrower column sets over the same restate, ISIN and RTA joins, limited to one firm
 * and an entry-date range. Every method reports its outcome through the ref lcErrorMessage. It is
 * set to "OK" with the table on success, or to the exception's stack trace with a null return.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;


namespace TelraVio
{
    public partial class RptLetters: ValidateConnection
    {

      #region regarding restate and reject letter
    /// <summary>
    /// Collects optional filters into lcCondition and the sort clause into lcOrderBy, then builds
    /// one of two SELECT statements that differ only in where the address columns come from. The
    /// filters are appended after the base WHERE clause, and ORDER BY goes last.
    /// lcPrintPhyshareTranno and lbRtaList do not affect the query text.
    /// </summary>
    public DataTable GetDataRTARestateSetupLetter(int lnFirmNumber, Boolean lbCode, long? lnRtaIdFrom, Nullable<long> lnRtaIdTo,
  Boolean lbAlpha, string lcRtaNameFrom, string lcRtaNameTo,
   string lcRrnFrom, string lcRrnTo, Boolean lbNode, string lcUdsRtas, int lnSortOrder, string lcRtaAddress, string lcPrintPhyshareTranno, 
   Boolean lbRtaList, DateTime ldDateFrom, DateTime ldDateTo, ref string lcErrorMessage)
        {
            // Each filter fragment starts with " And", so fragments can be concatenated in any
            // order and attached directly after the fixed WHERE conditions.
            string lcCondition = string.Empty;
            string lcOrderBy = string.Empty;
            var loStrBuilder = new StringBuilder();
            try
            {

                // The RTA id range applies only when both bounds are given and lbCode is true. If
                // one bound is null, the whole range is skipped rather than treated as open-ended.
                if (lnRtaIdFrom != null && lnRtaIdTo != null && lbCode == true)
                {
                    lcCondition += string.Format(" And (TBLCDSLRTAMAST.nrtaid >= {0} ", lnRtaIdFrom);
                    lcCondition += string.Format(" And TBLCDSLRTAMAST.nrtaid <= {0} )", lnRtaIdTo);
                }

                // The name range needs both names non-blank and lbAlpha true. Single quotes are
                // doubled, so O'Neil becomes 'O''Neil'. The comparison is on text, so the range
                // "A" to "C" includes "Bank" but excludes "Capital", because "Capital" sorts after
                // "C".
                if ((!string.IsNullOrWhiteSpace(lcRtaNameFrom) &&
                  !string.IsNullOrWhiteSpace(lcRtaNameTo)) && lbAlpha == true)
                {
                    lcCondition += string.Format(" And (TBLCDSLRTAMAST.crtafirstname >= '{0}' ", lcRtaNameFrom.Replace("'", "''"));
                    lcCondition += string.Format(" And TBLCDSLRTAMAST.crtafirstname <= '{0}' )", lcRtaNameTo.Replace("'", "''"));
                }

                // The RRN range has no enabling flag; it applies whenever both bounds are
                // non-blank. The bounds are trimmed and quoted before comparison.
                if (!string.IsNullOrWhiteSpace(lcRrnFrom) && !string.IsNullOrWhiteSpace(lcRrnTo))
                {
                    lcCondition += string.Format(" And ( TBLCDSLRESTAT.NRRNNUMBER >= '{0}' ", lcRrnFrom.Trim().Replace("'", "''"));
                    lcCondition += string.Format(" And TBLCDSLRESTAT.NRRNNUMBER <= '{0}' )", lcRrnTo.Trim().Replace("'", "''"));
                }

                // The text returned by BuildRtaIdList is placed directly after IN, so it has to be
                // a complete parenthesised list for the statement to parse. This filter needs
                // lbNode true and a non-blank lcUdsRtas.
                if (!string.IsNullOrWhiteSpace(lcUdsRtas) && lbNode == true)
                {
                    lcCondition = lcCondition + string.Format(" And  TBLCDSLRTAMAST.nrtaid  in {0} ", BuildRtaIdList(lcUdsRtas.ToString()));
                }


                // A sort order of 0 groups rows by RTA name first and then id. Any other value,
                // such as 1 or -1, puts the id first. Both orders then sort by client, RRN, ISIN
                // and transaction.
                if (lnSortOrder == 0)
                {
                    lcOrderBy = string.Format(" order by TBLCDSLRTAMAST.crtafirstname, TBLCDSLRTAMAST.nrtaid, cclientname,  TBLCDSLRESTAT.NRRNNUMBER, ");
                    lcOrderBy += string.Format("         TBLCDSLRESTAT.cisincode,  TBLCDSLRESTAT.NTRANSACTION ");
                }
                else
                {
                    lcOrderBy = string.Format(" order by  TBLCDSLRTAMAST.nrtaid,TBLCDSLRTAMAST.crtafirstname, cclientname,  TBLCDSLRESTAT.NRRNNUMBER, ");
                    lcOrderBy += string.Format("         TBLCDSLRESTAT.cisincode,   TBLCDSLRESTAT.NTRANSACTION ");
                }

                // Only the exact, case-sensitive value "N" takes the RTA-detail address branch.
                // Any other value, including null or "n", uses the ISIN-preferred address in the
                // else branch.
                if (lcRtaAddress == "N")
                {
                    // DISTINCT removes repeats produced by the multi-table join. NRRNNUMBER and
                    // CMFRRFNUMBER are returned under the names ndrnnumber and cdrfnumber.
                    loStrBuilder.AppendLine(" select distinct TBLCDSLRESTAT.nfirmnumber, TBLCDSLRESTAT.NRRNNUMBER AS ndrnnumber,  TBLCDSLRTAMAST.nrtaid, ");
                    loStrBuilder.AppendLine(" TBLCDSLRESTAT.nquantity, TBLCDSLRESTAT.cisincode, TBLCDSLRESTAT.cclientboid, ");
                    loStrBuilder.AppendLine(" TBLCDSLRESTAT.CMFRRFNUMBER AS cdrfnumber,TBLCDSLRESTAT.dentrydate,");
                    // Constant columns such as nnoofcertificates, cfolionumber, ntransaction and
                    // csecuritydescription give the result a fixed set of column names. The real
                    // transaction number is returned as nsubtransaction, while ntransaction is
                    // always 0.
                    loStrBuilder.AppendLine("  0 AS nnoofcertificates, TBLCDSLRESTAT.DLOCKINRELEASEDATE AS dlockinexpirydate,  ");
                    loStrBuilder.AppendLine(" ' ' AS cfolionumber, ");
                    loStrBuilder.AppendLine("0 as ntransaction ,TBLCDSLRESTAT.NTRANSACTION as nsubtransaction, ");
                    loStrBuilder.AppendLine(" TBLCDSLCLMAST.cclientname, TBLCDSLISIN.cisinshortname, ");
                    loStrBuilder.AppendLine(" tblcdslisinsectype.csecuritytypedescription as cisindesc,   TBLCDSLRTAMAST.crtafirstname, ");
                    loStrBuilder.AppendLine(" TBLCDSLRESTAT.clockinstatus as clockinstatus, ");
                    loStrBuilder.AppendLine(" ' ' as csecuritydescription,   ");
                    // Oracle initcap capitalises the first letter of each word and lowercases the
                    // rest, so "MAIN ROAD" becomes "Main Road". Phone numbers, zip code and email
                    // are returned unchanged.
                    loStrBuilder.AppendLine(" initcap(TBLCDSLRTADET.crtaaddress1) as crtaaddress1, initcap(TBLCDSLRTADET.crtaaddress2) as crtaaddress2, initcap(TBLCDSLRTADET.crtaaddress3) as crtaaddress3, ");
                    loStrBuilder.AppendLine(" initcap(TBLCDSLRTADET.crtacity) as crtacity, initcap(TBLCDSLRTADET.crtastate) as crtastate, initcap(TBLCDSLRTADET.crtacountry) as crtacountry, TBLCDSLRTADET.crtaphone1, TBLCDSLRTADET.crtaphone2, ");
                    loStrBuilder.AppendLine(" TBLCDSLRTADET.crtazip,    ");
                    // In Oracle an empty string is NULL and || treats NULL as empty, so missing
                    // name parts add nothing. The separating spaces stay, though: first "A", no
                    // middle name and last "B" give "A  B" with two spaces. trim removes only the
                    // leading and trailing spaces.
                    loStrBuilder.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                    loStrBuilder.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                    loStrBuilder.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                    loStrBuilder.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                    loStrBuilder.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                    loStrBuilder.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName,TBLCDSLRTADET.Crtaemail  ");
                    // Joins use Oracle's old comma syntax. A (+) marks the optional side, so a
                    // client without a holder record or an RTA without a detail row still produces
                    // a row with nulls in those columns.
                    loStrBuilder.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLRESTAT, TBLCDSLRTAMAST, TBLCDSLRTADET,   ");
                    loStrBuilder.AppendLine(" TBLCDSLCUSTSTHOLDER,tblcdslisinsectype ");
                    loStrBuilder.AppendLine(" where TBLCDSLRESTAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    loStrBuilder.AppendLine(" and TBLCDSLRESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    loStrBuilder.AppendLine(" and TBLCDSLRESTAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                    loStrBuilder.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                    loStrBuilder.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                    loStrBuilder.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                    loStrBuilder.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                    loStrBuilder.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    loStrBuilder.AppendLine(" and TBLCDSLRTAMAST.nrtaid = TBLCDSLRTADET.nrtaid(+) ");
                    // Only RTAs whose status is 'A' are reported.
                    loStrBuilder.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                    // AppendFormat adds no line break, so the leading space on the next fragment
                    // is what keeps the SQL tokens apart.
                    loStrBuilder.AppendFormat(" and TBLCDSLRESTAT.nfirmnumber =   {0} ", lnFirmNumber);
                    loStrBuilder.AppendLine(" and TBLCDSLRESTAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                    loStrBuilder.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    loStrBuilder.AppendLine("  and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)  ");
                    // Both dates are rendered day/month/year to match the 'dd/mm/yyyy' mask. The
                    // time of day is dropped, so each bound compares against midnight of the given
                    // day.
                    loStrBuilder.AppendFormat(" and TBLCDSLRESTAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    loStrBuilder.AppendFormat(" and TBLCDSLRESTAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));

                }
                else
                {
                    loStrBuilder.AppendLine(" select distinct TBLCDSLRESTAT.nfirmnumber, TBLCDSLRESTAT.NRRNNUMBER AS ndrnnumber,  TBLCDSLRTAMAST.nrtaid, ");
                    loStrBuilder.AppendLine(" TBLCDSLRESTAT.nquantity, TBLCDSLRESTAT.cisincode, TBLCDSLRESTAT.cclientboid, ");
                    loStrBuilder.AppendLine(" TBLCDSLRESTAT.CMFRRFNUMBER AS cdrfnumber, TBLCDSLRESTAT.dentrydate,   ");
                    loStrBuilder.AppendLine("  0 AS nnoofcertificates, TBLCDSLRESTAT.DLOCKINRELEASEDATE AS dlockinexpirydate,  ");
                    loStrBuilder.AppendLine(" ' ' AS cfolionumber, ");
                    loStrBuilder.AppendLine("0 as ntransaction , TBLCDSLRESTAT.NTRANSACTION as nsubtransaction, ");
                    loStrBuilder.AppendLine("  TBLCDSLCLMAST.cclientname, TBLCDSLISIN.cisinshortname, ");
                    loStrBuilder.AppendLine(" tblcdslisinsectype.csecuritytypedescription as cisindesc,  TBLCDSLRTAMAST.crtafirstname, ");
                    loStrBuilder.AppendLine(" TBLCDSLRESTAT.clockinstatus as clockinstatus, ");
                    loStrBuilder.AppendLine(" ' ' as csecuritydescription,  ");
                    loStrBuilder.AppendLine(" initcap(tbltemp.crtaaddress1) as crtaaddress1, initcap(tbltemp.crtaaddress2) as crtaaddress2, initcap(tbltemp.crtaaddress3) as crtaaddress3, ");
                    loStrBuilder.AppendLine(" initcap(tbltemp.crtacity) as crtacity, initcap(tbltemp.crtastate) as crtastate, initcap(tbltemp.crtacountry) as crtacountry, tbltemp.crtaphone1, tbltemp.crtaphone2, ");
                    loStrBuilder.AppendLine(" tbltemp.crtazip, ");
                    loStrBuilder.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                    loStrBuilder.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                    loStrBuilder.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                    loStrBuilder.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                    loStrBuilder.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                    loStrBuilder.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName,TBLCDSLRTADET.Crtaemail  ");
                    loStrBuilder.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLRESTAT,   TBLCDSLRTAMAST, TBLCDSLRTADET, ");
                    loStrBuilder.AppendLine(" TBLCDSLCUSTSTHOLDER,tblcdslisinsectype, ");
                    // The inline view tbltemp pairs each ISIN with its RTA detail row. decode
                    // tests only cisinaddress1: when it is null, every address field comes from
                    // the RTA; otherwise every field comes from the ISIN. An ISIN with address1
                    // set but no city therefore yields a null city rather than the RTA's city.
                    loStrBuilder.AppendLine(" (select decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress1, cisinaddress1) as crtaaddress1, ");
                    loStrBuilder.AppendLine("  decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress2, cisinaddress2) as crtaaddress2, ");
                    loStrBuilder.AppendLine("  decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress3, cisinaddress3) as crtaaddress3, ");
                    loStrBuilder.AppendLine("  decode(TBLCDSLISIN.cisinaddress1, null, crtacity, cisincity) as crtacity, ");
                    loStrBuilder.AppendLine("  decode(TBLCDSLISIN.cisinaddress1, null, crtastate, cisinstate) as crtastate, ");
                    loStrBuilder.AppendLine("  decode(TBLCDSLISIN.cisinaddress1, null, crtacountry, cisincountry) as crtacountry, ");
                    loStrBuilder.AppendLine("  decode(TBLCDSLISIN.cisinaddress1, null, crtaphone1, cisinphone1) as crtaphone1, ");
                    loStrBuilder.AppendLine("  decode(TBLCDSLISIN.cisinaddress1, null, crtaphone2, cisinphone2) as crtaphone2, ");
                    loStrBuilder.AppendLine("  decode(TBLCDSLISIN.cisinaddress1, null, crtazip, cisinzip) as crtazip, TBLCDSLISIN.cisincode, TBLCDSLISIN.nrtaid ");
                    loStrBuilder.AppendLine("  from TBLCDSLISIN, TBLCDSLRTADET ");
                    loStrBuilder.AppendLine("  where TBLCDSLISIN.nrtaid = TBLCDSLRTADET.nrtaid) tbltemp ");
                    loStrBuilder.AppendLine(" where TBLCDSLRESTAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    loStrBuilder.AppendLine(" and TBLCDSLRESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    loStrBuilder.AppendLine(" and TBLCDSLRESTAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                    loStrBuilder.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                    loStrBuilder.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                    loStrBuilder.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                    loStrBuilder.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                    // tbltemp is joined back on both ISIN code and RTA id, so each restate row
                    // picks up the address chosen for its own ISIN. The email in this branch still
                    // comes straight from TBLCDSLRTADET.
                    loStrBuilder.AppendLine(" and TBLCDSLISIN.cisincode = tbltemp.cisincode ");
                    loStrBuilder.AppendLine("  and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)   ");
                    loStrBuilder.AppendLine(" and TBLCDSLRTADET.nrtaid = tbltemp.nrtaid ");
                    loStrBuilder.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    loStrBuilder.AppendLine(" and TBLCDSLRTAMAST.nrtaid = TBLCDSLRTADET.nrtaid(+) ");
                    loStrBuilder.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                    loStrBuilder.AppendFormat(" and TBLCDSLRESTAT.nfirmnumber =  {0} ", lnFirmNumber);
                    loStrBuilder.AppendLine(" and TBLCDSLRESTAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                    loStrBuilder.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    loStrBuilder.AppendFormat(" and TBLCDSLRESTAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    loStrBuilder.AppendFormat(" and TBLCDSLRESTAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                }

                // The optional filters are appended after the fixed conditions and before ORDER
                // BY, so they narrow the same WHERE clause.
                if (!string.IsNullOrWhiteSpace(lcCondition))
                {
                    loStrBuilder.AppendLine(lcCondition);
                }

                loStrBuilder.AppendLine(lcOrderBy);


                // "OK" is set before the query runs. If ExecuteDataTable throws, the catch block
                // overwrites it, so callers see "OK" only when a table is returned.
                lcErrorMessage = "OK";
                return this.ExecuteDataTable(loStrBuilder.ToString());

            }
            catch (Exception ex)
            {
                // The caller receives the stack trace, not the exception message, and gets null
                // instead of an empty table.
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

    /// <summary>
    /// Function Used for Single RTA Restate Reject Letter: includes ISIN database.
    /// </summary>
    /// <param name="lnFirmNumber"> Firm Number</param>
    /// <param name="ldDateFrom">From Date</param>
    /// <param name="ldDateTo">To Date</param>
    /// <param name="lcErrorMessage">Error if occured</param>
    /// <returns>Datatable of restate reject data</returns>
    public DataTable GetRTARestatRejectListSingleData(long lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, ref string lcErrorMessage)
        {
            StringBuilder objStrBldrSQL = null;

            try
            {

                objStrBldrSQL = new StringBuilder();

                // Returns one row per distinct firm and RTA pair that has restate entries in the
                // date range. The columns are renamed CRTANAME and NRTACODE for the caller.
                objStrBldrSQL.AppendLine(" select distinct TBLCDSLRESTAT.nfirmnumber as nfirmnumber, ");
                objStrBldrSQL.AppendLine(" TBLCDSLRTAMAST.crtafirstname as CRTANAME, TBLCDSLRTAMAST.nrtaid as NRTACODE ");
                objStrBldrSQL.AppendLine(" from TBLCDSLRTAMAST, TBLCDSLRESTAT, TBLCDSLISIN ");
                // These are plain inner joins with no (+). Restate rows whose ISIN is missing, or
                // whose RTA is not active, drop out entirely.
                objStrBldrSQL.AppendLine(" where TBLCDSLRESTAT.cisincode = TBLCDSLISIN.cisincode ");
                objStrBldrSQL.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                objStrBldrSQL.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                objStrBldrSQL.AppendFormat(" and TBLCDSLRESTAT.nfirmnumber = {0} ", lnFirmNumber);
                // The same day/month/year rendering as the detail query is used, so both bounds
                // are whole days at midnight.
                objStrBldrSQL.AppendFormat(" and TBLCDSLRESTAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                objStrBldrSQL.AppendFormat(" and TBLCDSLRESTAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                // The list is ordered by RTA name only. Two RTAs with the same name can come back
                // in either order.
                objStrBldrSQL.AppendFormat(" order by TBLCDSLRTAMAST.crtafirstname ");

                lcErrorMessage = "OK";
                return this.ExecuteDataTable(objStrBldrSQL.ToString());

            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

    /// <summary>
    /// Function of drn restate reject letter : includes ISIN database.
    /// </summary>
    /// <param name="lnFirmNumber:">Firm Number</param>
    /// <param name="ldDateFrom">From Date</param>
    /// <param name="ldDateTo">To Date</param>
    /// <param name="lnDrnNo">DRN No</param>
    /// <param name="lcErrorMessage">Error if occured</param>
    /// <returns>Fetches Restate Reject DRN Data</returns>
    public DataTable GetDrnSingleRTARestateRejectLetter(int lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, 
            Nullable<long> lnDrnNo, ref string lcErrorMessage)
        {

            StringBuilder objStrBldrSQL = null;
            string lcCondition = string.Empty;
            
            try
            {
                
                objStrBldrSQL = new StringBuilder();

                // Returns distinct RRN numbers per firm and RTA, with NRRNNUMBER returned as
                // ndrnnumber so it carries the same name as in the detail query.
                objStrBldrSQL.AppendLine(" select distinct TBLCDSLRESTAT.nfirmnumber as nfirmnumber, ");          
                objStrBldrSQL.AppendLine("  TBLCDSLRESTAT.NRRNNUMBER as ndrnnumber, "); 
                objStrBldrSQL.AppendLine(" TBLCDSLRTAMAST.nrtaid, TBLCDSLRTAMAST.crtafirstname ");
                objStrBldrSQL.AppendLine(" from TBLCDSLRTAMAST, TBLCDSLRESTAT,TBLCDSLISIN ");
                objStrBldrSQL.AppendLine(" where TBLCDSLRESTAT.cisincode = TBLCDSLISIN.cisincode ");
                objStrBldrSQL.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                objStrBldrSQL.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                objStrBldrSQL.AppendFormat(" and TBLCDSLRESTAT.nfirmnumber = {0} ", lnFirmNumber);
                objStrBldrSQL.AppendFormat(" and TBLCDSLRESTAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                objStrBldrSQL.AppendFormat(" and TBLCDSLRESTAT.dentrydate <=  to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
            
                
                // The RRN filter applies only to a positive value. Null, 0 or a negative number
                // returns every RRN in the date range.
                if (lnDrnNo != null && lnDrnNo > 0)
                {
                    objStrBldrSQL.AppendFormat(" and  TBLCDSLRESTAT.NRRNNUMBER  = {0} ", lnDrnNo);
                }

                // This query has no ORDER BY, so row order is whatever the database returns. The
                // outcome is reported through lcErrorMessage in the same way as the other two
                // methods.
                lcErrorMessage = "OK";
                return this.ExecuteDataTable(objStrBldrSQL.ToString());


            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }
        #endregion
   }
}
