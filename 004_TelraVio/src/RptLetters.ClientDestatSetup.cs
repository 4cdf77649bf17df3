/*
 * Builds Oracle SQL for destat setup letters and for pickers over closed requests, then runs it
 * through the inherited helpers. GetDataClientDestatSetupData joins status 'S' details entered in
 * a date window with client, address, holder, ISIN, security-type, RTA master and branch data,
 * adds optional filters and a sort, and hands this query plus a signatory query for report code 5
 * to ExecuteQueryUsingThread, returning loDataSet. QuoteClientList rewrites a comma-separated
 * client list as a quoted IN list for that filter. GetBoSingleClientDestatClose and
 * GetSingleDrnClientDestatClose list clients or DRNs with status 'C' whose close date falls in a
 * window, using ExecuteDataTable and the ref message "OK" or an error text.
 */
namespace TelraVio
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Text;
    using Oracle.ManagedDataAccess.Client;

    public partial class RptLetters : ValidateConnection
    {
        /// <summary>
        /// Returns loDataSet with TblMain (setup details) and TblAuthSign. Unlike the rejection
        /// report, it takes no DRF list or date-type switch: the header entry-date window is always
        /// applied.
        /// </summary>
        public DataSet GetDataClientDestatSetupData(int lnFirmNumber, bool lbCode, string lcClientBoIdFrom, string lcClientBoIdTo, bool lbAlpha, string lcClientNameFrom, string lcClientNameTo, bool lbNone, string lcUdsClients, string lcDRNNoFrom, string lcDRNNoTo, int lnSortOption, DateTime ldDateFrom, DateTime ldDateTo, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // sql gathers optional " And" clauses that are appended after the fixed conditions and
            // the date window.
            string sql = string.Empty, lcOrderBy = string.Empty;
            StringBuilder lcSqlStatement = null;
            StringBuilder lcSqlStatement1 = null;

            try
            {
                lcSqlStatement = new StringBuilder();
                lcSqlStatement1 = new StringBuilder();

                // Inclusive text range on the trimmed client name, used only with lbAlpha and two
                // non-blank bounds; apostrophes are doubled.
                if ((!string.IsNullOrWhiteSpace(lcClientNameFrom)) & (!string.IsNullOrWhiteSpace(lcClientNameTo)) & lbAlpha)
                {
                    sql += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", lcClientNameFrom.Replace("'", "''"));
                    sql += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", lcClientNameTo.Replace("'", "''"));
                }

                // Inclusive text range on BO id, used only with lbCode and two non-blank bounds.
                if ((!string.IsNullOrWhiteSpace(lcClientBoIdFrom)) & (!string.IsNullOrWhiteSpace(lcClientBoIdTo)) & lbCode)
                {
                    sql += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", lcClientBoIdFrom.Replace("'", "''"));
                    sql += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", lcClientBoIdTo.Replace("'", "''"));
                }

                if ((!string.IsNullOrWhiteSpace(lcUdsClients)) & lbNone)
                {
                    // QuoteClientList turns a list such as "A1, B2" into "('A1','B2')" before it
                    // is placed after IN.
                    sql += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", QuoteClientList(lcUdsClients));
                }

                if ((!string.IsNullOrWhiteSpace(lcDRNNoFrom)) && (!string.IsNullOrWhiteSpace(lcDRNNoTo)))
                {
                    // DRN bounds are parsed as decimals with the invariant culture and written
                    // unquoted, so "1,000" becomes 1000 and "12.50" stays 12.50. A non-numeric
                    // bound throws FormatException, and the catch returns null.
                    sql += string.Format(" And ( TBLCDSLPHYSICALTODESTATDET.ndrnnumber  >= {0} ", decimal.Parse(lcDRNNoFrom, NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
                    sql += string.Format(" And  TBLCDSLPHYSICALTODESTATDET.ndrnnumber  <= {0} )", decimal.Parse(lcDRNNoTo, NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
                }

                if (vIsBranchlogin)
                {
                    // Restricts to the operator's branches for the financial year, unioned with
                    // sub-branches that allow DP login. A null year or user formats as an empty
                    // literal, and the parenthesis closes on the next line.
                    sql += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear?.Replace("'", "''"), lnFirmNumber, vUsername?.Replace("'", "''"));
                    sql += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, vUsername?.Replace("'", "''"));
                }

                // Option 0 puts client name before BO id and any other value puts BO id first.
                // Ties are broken by DRF number, ISIN, DRN and nsubtransaction, so the row order
                // within a client is fixed.
                if (lnSortOption == 0)
                {
                    lcOrderBy = " order by TBLCDSLPHYSICALTODESTATDET.nrtaid, TBLCDSLCLMAST.cclientname, cclientboid, TBLCDSLPHYSICALTODESTAT.cdrfnumber, ";
                    lcOrderBy += " TBLCDSLPHYSICALTODESTATDET.cisincode, TBLCDSLPHYSICALTODESTATDET.ndrnnumber, TBLCDSLPHYSICALTODESTATDET.nsubtransaction ";
                }
                else
                {
                    lcOrderBy = " order by TBLCDSLPHYSICALTODESTATDET.nrtaid,  cclientboid,TBLCDSLCLMAST.cclientname, TBLCDSLPHYSICALTODESTAT.cdrfnumber, ";
                    lcOrderBy += " TBLCDSLPHYSICALTODESTATDET.cisincode, TBLCDSLPHYSICALTODESTATDET.ndrnnumber, TBLCDSLPHYSICALTODESTATDET.nsubtransaction ";
                }

                lcSqlStatement.AppendLine(" select distinct TBLCDSLPHYSICALTODESTAT.nfirmnumber, TBLCDSLPHYSICALTODESTATDET.ndrnnumber as ndrnnumber, ");
                lcSqlStatement.AppendLine(" TBLCDSLPHYSICALTODESTATDET.nrtaid, TBLCDSLPHYSICALTODESTATDET.nquantity, TBLCDSLPHYSICALTODESTATDET.cfolionumber, ");
                // ntransaction is a constant 0 column, so every row carries the same value.
                lcSqlStatement.AppendLine(" 0 as ntransaction, TBLCDSLPHYSICALTODESTATDET.nsubtransaction, TBLCDSLPHYSICALTODESTAT.dlockinexpirydate, ");
                lcSqlStatement.AppendLine(" TBLCDSLPHYSICALTODESTATDET.cisincode, TBLCDSLPHYSICALTODESTAT.cclientboid, ");
                lcSqlStatement.AppendLine(" TBLCDSLPHYSICALTODESTAT.cdrfnumber as cdrfnumber,   ");
                lcSqlStatement.AppendLine(" TBLCDSLPHYSICALTODESTAT.dentrydate, TBLCDSLPHYSICALTODESTATDET.nnoofcertificates, ");
                lcSqlStatement.AppendLine(" TBLCDSLCLMAST.cclientname, TBLCDSLISIN.cisinshortname,  TBLCDSLRTAMAST.crtafirstname, ");
                lcSqlStatement.AppendLine(" TBLCDSLPHYSICALTODESTAT.clockinstatus as clockinstatus, tblcdslisinsectype.csecuritytypedescription as csecuritydescription, ");
                lcSqlStatement.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                lcSqlStatement.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                lcSqlStatement.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                lcSqlStatement.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  ");
                lcSqlStatement.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,");
                // Unlike the rejection query, the name parts are not trimmed one by one; only the
                // joined result is trimmed at the ends.
                lcSqlStatement.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                lcSqlStatement.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                lcSqlStatement.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                lcSqlStatement.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                lcSqlStatement.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                lcSqlStatement.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName, ");
                lcSqlStatement.AppendLine(" tblcdslbrmast.cbranchcode,tblcdslbrmast.cbranchname,tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc,tblcdslcldetails.citpannumber ");
                lcSqlStatement.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLCUSTSTHOLDER, TBLCDSLISIN, TBLCDSLPHYSICALTODESTAT, TBLCDSLPHYSICALTODESTATDET, TBLCDSLRTAMAST,tblcdslbrmast,tblcdslclbackoffdetails,tblcdslisinsectype  ");
                lcSqlStatement.AppendLine(" where TBLCDSLPHYSICALTODESTAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcSqlStatement.AppendLine("  and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                // These outer joins still require a matching status 'S' detail and ISIN, because
                // later conditions test those columns without (+).
                lcSqlStatement.AppendLine("  and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber(+) ");
                lcSqlStatement.AppendLine("  and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber(+) ");
                lcSqlStatement.AppendLine("  and TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode(+) ");
                // The security type is outer-joined, so an ISIN without a type row gives a null
                // csecuritydescription.
                lcSqlStatement.AppendLine("  and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)   ");
                lcSqlStatement.AppendLine("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                lcSqlStatement.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                lcSqlStatement.AppendLine("  and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid ");
                lcSqlStatement.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber ");

                lcSqlStatement.AppendLine("  and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                lcSqlStatement.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");


                // Clients without a holder row still appear, with empty holder names.
                lcSqlStatement.AppendLine("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                lcSqlStatement.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                // Each row needs an active RTA, with status 'A', reached through its ISIN.
                lcSqlStatement.AppendLine("  and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                lcSqlStatement.AppendLine("  and TBLCDSLRTAMAST.crtastatus = 'A' ");
                // AppendFormat adds no newline; the next fragment's leading space separates the
                // tokens.
                lcSqlStatement.AppendFormat("  and TBLCDSLPHYSICALTODESTATDET.nfirmnumber = {0} ", lnFirmNumber);
                lcSqlStatement.AppendLine("  and (TBLCDSLPHYSICALTODESTATDET.cdrnstatus = 'S') ");
                lcSqlStatement.AppendLine("  and TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode ");
                lcSqlStatement.AppendLine("  and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                lcSqlStatement.AppendLine("  and TBLCDSLRTAMAST.crtastatus = 'A' ");
                lcSqlStatement.AppendFormat("  and TBLCDSLPHYSICALTODESTAT.nfirmnumber =  {0} ", lnFirmNumber);
                lcSqlStatement.AppendLine("  and TBLCDSLPHYSICALTODESTATDET.cdrnstatus = 'S' ");
                lcSqlStatement.AppendLine(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber ");
                lcSqlStatement.AppendLine(" and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber ");
                // Inclusive window on the header entry date, written as dd/MM/yyyy to match the
                // to_date mask.
                lcSqlStatement.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.dentrydate >=to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSqlStatement.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(sql))
                {
                    lcSqlStatement.AppendLine(sql);
                }

                lcSqlStatement.AppendLine(lcOrderBy);

                // Signatory rows for the firm paired with report code 5 rows.
                lcSqlStatement1.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                lcSqlStatement1.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                lcSqlStatement1.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                lcSqlStatement1.AppendFormat(" and TBLCDSLREPORT.nreportcode=5 ");

                List<lcQueryList> lcQueryListList = new List<lcQueryList>();

                // Each entry pairs a SQL text with the table name it is given in the result set.
                lcQueryList lcQueryList = new lcQueryList();
                lcQueryList lcQueryList1 = new lcQueryList();

                lcQueryList.lcQuery = lcSqlStatement.ToString();
                lcQueryList.lcTableName = "TblMain";

                lcQueryList1.lcQuery = lcSqlStatement1.ToString();
                lcQueryList1.lcTableName = "TblAuthSign";

                lcQueryListList.Add(lcQueryList);
                lcQueryListList.Add(lcQueryList1);

                // Both queries are handed over, and the result is then read from the shared
                // loDataSet field.
                this.ExecuteQueryUsingThread(lcQueryListList);


                lcErrorMessage = "OK";

                if (lbReturnError)
                {
                    // With lbReturnError the message starts with "OK" and then holds both SQL
                    // texts.
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcSqlStatement.ToString() + Environment.NewLine + lcSqlStatement1.ToString();
                }

                return this.loDataSet;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this keeps the whole exception text, including message
                // and stack trace.
                lcErrorMessage = ex.ToString();
                return null;
            }
        }

        /// <summary>
        /// Accepts a list with or without outer parentheses and with or without quotes around each
        /// item, and returns a parenthesised, quoted IN list. For example, "('A1', B2 , 'C''D')"
        /// becomes "('A1','B2','C''D')". The input must not be null.
        /// </summary>
        private static string QuoteClientList(string lcList)
        {
            string lcItems = lcList.Trim();
            if (lcItems.StartsWith("(") && lcItems.EndsWith(")"))
            {
                // Strips one pair of outer parentheses so they are not treated as part of the
                // first and last items.
                lcItems = lcItems.Substring(1, lcItems.Length - 2);
            }

            List<string> loItems = new List<string>();
            // Splits on every comma, including commas inside quotes. An empty item such as the
            // middle of "A,,B" becomes the literal ''.
            foreach (string lcItem in lcItems.Split(','))
            {
                string lcValue = lcItem.Trim();
                // The length check keeps a lone quote from counting as a quoted item. A wrapped
                // item is unquoted and its doubled quotes are undone, so it is not escaped twice
                // below.
                if (lcValue.Length >= 2 && lcValue.StartsWith("'") && lcValue.EndsWith("'"))
                {
                    lcValue = lcValue.Substring(1, lcValue.Length - 2).Replace("''", "'");
                }

                // Every item is re-escaped and wrapped, so quoted and bare input give the same
                // literal.
                loItems.Add("'" + lcValue.Replace("'", "''") + "'");
            }

            return "(" + string.Join(",", loItems) + ")";
        }

        /// <summary>
        /// Returns one row per client with a status 'C' detail whose close date falls in the
        /// window, ordered by name.
        /// </summary>
        public DataTable GetBoSingleClientDestatClose(long lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            StringBuilder lcSqlStatement = null;

            try
            {
                lcSqlStatement = new StringBuilder();
                lcSqlStatement.AppendLine(" select distinct  TBLCDSLPHYSICALTODESTAT.nfirmnumber as nfirmnumber, ");
                lcSqlStatement.AppendLine(" TBLCDSLCLMAST.cclientname as cClientName, TBLCDSLCLMAST.cclientboid as cClientBoId ,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription ");
                lcSqlStatement.AppendLine(" from TBLCDSLCLMAST, TBLCDSLPHYSICALTODESTAT, TBLCDSLPHYSICALTODESTATDET, TBLCDSLISIN, TBLCDSLDPSTATUS   ");
                lcSqlStatement.AppendLine(" where TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode ");
                lcSqlStatement.AppendLine(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber ");
                lcSqlStatement.AppendLine(" and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber ");
                lcSqlStatement.AppendLine(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcSqlStatement.AppendLine(" and TBLCDSLPHYSICALTODESTAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                // The status description is outer-joined, so a client with no matching status row
                // is still listed.
                lcSqlStatement.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                lcSqlStatement.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber =  {0} ", lnFirmNumber);

                // Same two-part branch restriction as in the setup query.
                if (vIsBranchlogin)
                {
                    lcSqlStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear?.Replace("'", "''"), lnFirmNumber, vUsername?.Replace("'", "''"));
                    lcSqlStatement.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, vUsername?.Replace("'", "''"));
                }

                lcSqlStatement.AppendLine(" and (TBLCDSLPHYSICALTODESTATDET.cdrnstatus = 'C')  ");
                // The window is tested on the detail close date, unlike the setup pickers, which
                // use the header entry date; both bounds are inclusive.
                lcSqlStatement.AppendFormat(" and TBLCDSLPHYSICALTODESTATDET.DCLOSEDATE >=to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSqlStatement.AppendFormat(" and TBLCDSLPHYSICALTODESTATDET.DCLOSEDATE <=  to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                lcSqlStatement.AppendLine(" order by TBLCDSLCLMAST.cclientname ");

                lcErrorMessage = "OK";
                return this.ExecuteDataTable(lcSqlStatement.ToString());
            }
            catch (Exception ex)
            {
                // Only the stack trace is kept, and a null table is returned.
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        public DataTable GetSingleDrnClientDestatClose(long lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate, long? lnDRNNo, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            string lcSqlStatement = string.Empty;

            try
            {
                // Lists each DRN with its client for status 'C' details closed within the window.
                lcSqlStatement = " select distinct TBLCDSLPHYSICALTODESTAT.nfirmnumber as nfirmnumber, ";
                lcSqlStatement += " TBLCDSLPHYSICALTODESTATDET.ndrnnumber as ndrnnumber, ";
                lcSqlStatement += " TBLCDSLCLMAST.Cclientboid,TBLCDSLCLMAST.cclientname as cclientname ";
                lcSqlStatement += " from TBLCDSLCLMAST, TBLCDSLPHYSICALTODESTAT, TBLCDSLPHYSICALTODESTATDET ";
                lcSqlStatement += " where TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ";
                lcSqlStatement += " and TBLCDSLPHYSICALTODESTAT.cclientboid = TBLCDSLCLMAST.cclientboid  ";
                lcSqlStatement += string.Format(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber =  {0} ", lnFirmNumber);
                lcSqlStatement += " and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber  ";
                lcSqlStatement += " and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber  ";
                lcSqlStatement += " and (TBLCDSLPHYSICALTODESTATDET.cdrnstatus = 'C')  ";
                lcSqlStatement += string.Format(" and TBLCDSLPHYSICALTODESTATDET.DCLOSEDATE >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSqlStatement += string.Format(" and TBLCDSLPHYSICALTODESTATDET.DCLOSEDATE <= to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));

                if (vIsBranchlogin)
                {
                    lcSqlStatement += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear?.Replace("'", "''"), lnFirmNumber, vUsername?.Replace("'", "''"));
                    lcSqlStatement += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, vUsername?.Replace("'", "''"));
                }

                // A null or zero lnDRNNo keeps every DRN; any other value keeps only that DRN.
                if (lnDRNNo != null && lnDRNNo != 0)
                {
                    lcSqlStatement += string.Format(" and  TBLCDSLPHYSICALTODESTATDET.ndrnnumber = {0} ", lnDRNNo);
                }

                lcErrorMessage = "OK";
                // "OK" is set before the query runs, so a failure in ExecuteDataTable replaces it
                // in the catch.
                return this.ExecuteDataTable(lcSqlStatement.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }
    }
}
