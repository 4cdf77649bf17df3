/*
 * Report queries over bill summaries: per-client bill lists with optional holding value and ledger
 * balance, per-family bill lists, and the fee schemes of billed clients. Each public method builds
 * Oracle SQL text in a StringBuilder and passes it to ExecuteDataTable, which returns the
 * DataTable. Values placed inside quoted literals go through EscapeSqlText first. All three
 * methods handle errors the same way. The ref lcErrorMessage is set on success. On failure it
 * receives the stack trace, plus the SQL text when lbReturnError is true, and the exception is
 * then rethrown, so the caller sees both the message and the exception.
 */
namespace TelraVio
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Data;


    public partial class MainReport : ValidateConnection
    {

        /// <summary>
        /// Doubles each single quote, so "O'Neil" becomes "O''Neil" and stays one Oracle string
        /// literal once wrapped in quotes. A null input is returned as null, which AppendFormat
        /// writes as empty text, giving ''.
        /// </summary>
        private static string EscapeSqlText(string vValue)
        {
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        /// <summary>
        /// Returns one row per bill in the firm. vReportOption chooses between two query shapes,
        /// and vShowValue chooses whether each client's holding value is computed. Only the
        /// "Screen" branch reads vBilldate and vClientId; only the other branch reads vLedgerdate.
        /// </summary>
        public DataTable GetDataForClientBillSummary(long vFirmnumber, DateTime? vBilldate, DateTime vFromdate, DateTime vTodate, DateTime? vLedgerdate,
          string vFinancialYear, string vReportOption, string vBranchCode, string vClientId, string IsBranch,string vShowValue , DateTime vHoldDate,DateTime vMrkDate, string vUser,  ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcCommand = new System.Text.StringBuilder();
            try
            {
                // The comparison is exact and case-sensitive, so any other value, including null,
                // takes the second shape.
                if (vReportOption == "Screen")
                {

                    #region Folio Closing Value Block

                    // clparameter reads the firm's two pricing flags and defaults each to 'Y' when
                    // it is null. If the firm has no parameter row, clparameter is empty, the
                    // cross join below yields nothing, and every closing value comes back null.
                    lcCommand.AppendLine("   with clparameter as                                                  ");
                    lcCommand.AppendLine("   (select nvl(TBLCDSLPARAMETER.cgetfacevalue, 'Y') as cgetfacevalue,       ");
                    lcCommand.AppendLine("           nvl(TBLCDSLPARAMETER.cgetlastclrate, 'Y') as cgetlastclrate      ");
                    lcCommand.AppendLine("    from TBLCDSLPARAMETER     ");
                    lcCommand.AppendFormat("  where TBLCDSLPARAMETER.nfirmnumber = {0} ), ", vFirmnumber);
                    // isindetails totals the holding quantity per client and ISIN on vHoldDate
                    // alone.
                    if (vShowValue == "Y")
                    {
                        lcCommand.AppendLine("    isindetails as             ");
                        lcCommand.AppendLine("    (select TBLCDSLBOHOLDINGNEW.cclientboid ,TBLCDSLBOHOLDINGNEW.cisincode,sum(TBLCDSLBOHOLDINGNEW.nholdingqty) as nholdqty      ");
                        lcCommand.AppendLine("      from TBLCDSLBOHOLDINGNEW                 ");
                        lcCommand.AppendFormat("    where TBLCDSLBOHOLDINGNEW.nfirmnumber =  {0} ", vFirmnumber);
                        lcCommand.AppendFormat("    and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}', 'dd/MM/yyyy') ", vHoldDate.ToString("dd/MM/yyyy"));
                        lcCommand.AppendLine("      group by TBLCDSLBOHOLDINGNEW.cclientboid,TBLCDSLBOHOLDINGNEW.cisincode),  ");
                        lcCommand.AppendLine("   tblclosingrate as                ");
                        lcCommand.AppendLine("   (select isindetails.cclientboid,  ");
                        // Each client's value is the sum over its ISINs of quantity times the rate
                        // object returned by dpcdsl.newclosingrate for vMrkDate. The firm's two
                        // flags are passed through to that call. For example, 100 shares at 12.5
                        // plus 40 at 50 give 3250.
                        lcCommand.AppendFormat("  sum(isindetails.nholdqty* dpcdsl.newclosingrate(isindetails.cisincode, to_date('{0}', 'dd/MM/yyyy'), clparameter.cgetfacevalue, clparameter.cgetlastclrate)  ", vMrkDate.ToString("dd/MM/yyyy"));
                        lcCommand.AppendLine("    .getrate()) as nclosingvalue        ");
                        lcCommand.AppendLine("    from isindetails, clparameter group by isindetails.cclientboid )         ");
                    }
                    else
                    {
                        // With values turned off, tblclosingrate is a single placeholder row whose
                        // client is ' '. It keeps the same column names, so the main select needs
                        // no change, and the outer join usually finds no match.
                        lcCommand.AppendLine("   tblclosingrate as                ");
                        lcCommand.AppendLine("   (select ' ' as cclientboid,  ");
                        lcCommand.AppendFormat("  0 as nclosingvalue from dual ) ");
                    }
                    #endregion


                    // cbillnumber is converted with to_number for the output, so every bill number
                    // in range must be numeric text or Oracle raises an error.
                    lcCommand.AppendFormat("select to_number(TBLCDSLBILLSUMMARY.cbillnumber) as nBillnumber,TBLCDSLBILLSUMMARY.dstarttransactiondate , TBLCDSLBILLSUMMARY.dendtransactiondate , ");
                    lcCommand.AppendFormat("TBLCDSLBILLSUMMARY.cclientboid, TBLCDSLCLMAST.cclientname,TBLCDSLCLFLAGDETAILS.cbsdaaccount,TBLCDSLCLMAST.cbranchcode,tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cfamilycode,TBLCDSLFAMILY.cfamilyname, nvl(TBLCDSLBILLSUMMARY.nbillamount, 0) as nbillamount, ");
                    // ndiff is the bill amount minus the depository amount. Because the grouping
                    // is by bill, it is normally that one bill's difference.
                    lcCommand.AppendFormat("nvl(TBLCDSLBILLSUMMARY.ncdslamount, 0) as ncdslamount,Sum(NVL(TBLCDSLBILLSUMMARY.NBILLAMOUNT, 0) -  NVL(TBLCDSLBILLSUMMARY.NCDSLAMOUNT, 0)) as ndiff, ");
                    lcCommand.AppendFormat("TBLCDSLBILLSUMMARY.dbilldate,0 as nledgeramt,TBLCDSLCLMAST.cldclientcode,sum(tblclosingrate.nclosingvalue) as nclosingvalue  from TBLCDSLBILLSUMMARY, TBLCDSLCLMAST,tblcdslbrmast,TBLCDSLCLFLAGDETAILS,TBLCDSLFAMILY,tblclosingrate ");
                    lcCommand.AppendFormat(" where TBLCDSLBILLSUMMARY.nfirmnumber = {0} ", vFirmnumber);
                    // A given bill date gives an exact-day match and the from/to dates are
                    // ignored. Without one, the bill's whole transaction period must fall inside
                    // vFromdate..vTodate.
                    if (vBilldate != null)
                    {
                        lcCommand.AppendFormat(" and TBLCDSLBILLSUMMARY.dbilldate = TO_DATE('{0}', 'dd/mm/yyyy') ", vBilldate.Value.ToString("dd/MM/yyyy"));
                    }
                    else
                    {
                        lcCommand.AppendFormat(" and TBLCDSLBILLSUMMARY.dstarttransactiondate >=TO_DATE('{0}', 'dd/mm/yyyy') and TBLCDSLBILLSUMMARY.dendtransactiondate <= TO_DATE('{1}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy"));
                    }
                    if (!string.IsNullOrWhiteSpace(vClientId))
                    {
                        // The client filter is applied only when a non-blank id is passed;
                        // otherwise all clients of the firm are returned.
                        lcCommand.AppendFormat(" and TBLCDSLBILLSUMMARY.cclientboid ='{0}' ", EscapeSqlText(vClientId));
                    }
                    lcCommand.AppendFormat(" and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    lcCommand.AppendFormat(" and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lcCommand.AppendFormat(" and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLFLAGDETAILS.nfirmnumber ");
                    lcCommand.AppendFormat(" and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLFLAGDETAILS.cclientboid ");
                    lcCommand.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode  ");
                    lcCommand.AppendFormat(" And TBLCDSLCLMAST.nFirmnumber = TBLCDSLFAMILY.nFirmnumber ");
                    lcCommand.AppendFormat(" And TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode ");
                    lcCommand.AppendFormat(" And TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                    // The (+) makes this an Oracle outer join, so bills are kept when the client
                    // has no closing value. Those bills get a null nclosingvalue, not 0.
                    lcCommand.AppendFormat(" And TBLCDSLBILLSUMMARY.cclientboid = tblclosingrate.cclientboid(+) ");

                    // When IsBranch is exactly "Y", only branches linked to vUser are allowed.
                    // These are the user's branches for the financial year, together with the
                    // sub-branches flagged callowdplogin = 'Y'.
                    if (IsBranch == "Y")
                    {
                        lcCommand.AppendLine("   and TBLCDSLCLMAST.cbranchcode in                                                   ");
                        lcCommand.AppendLine("       (select cbranchcode                                                        ");
                        lcCommand.AppendLine("          from tblCdslInetuser                                   ");
                        lcCommand.AppendFormat("         where tblCdslInetuser.cfinancialyear = '{0}' ", EscapeSqlText(vFinancialYear));
                        lcCommand.AppendFormat("           and tblCdslInetuser.nfirmnumber = {0} ", vFirmnumber);
                        lcCommand.AppendFormat("           and tblCdslInetuser.coperator = '{0}' ", EscapeSqlText(vUser));
                        lcCommand.AppendLine("        union                                                                     ");
                        lcCommand.AppendLine("        select cbranchcode                                                        ");
                        lcCommand.AppendLine("          from TBLCDSLIESUBBRANCH                                         ");
                        lcCommand.AppendFormat("         where TBLCDSLIESUBBRANCH.nfirmnumber = {0} ", vFirmnumber);
                        lcCommand.AppendFormat("           and TBLCDSLIESUBBRANCH.coperator = '{0}' ", EscapeSqlText(vUser));
                        lcCommand.AppendLine("           and TBLCDSLIESUBBRANCH.callowdplogin = 'Y')                                ");
                    }

                    // The grouping list must name every non-aggregated select column. A column
                    // added to the select above without being added here makes Oracle reject the
                    // query.
                    lcCommand.AppendFormat(" GROUP BY TBLCDSLBILLSUMMARY.CBILLNUMBER, TBLCDSLBILLSUMMARY.DBILLDATE, TBLCDSLBILLSUMMARY.DSTARTTRANSACTIONDATE, ");
                    lcCommand.AppendFormat(" TBLCDSLBILLSUMMARY.DENDTRANSACTIONDATE, TBLCDSLBILLSUMMARY.NBILLAMOUNT, TBLCDSLBILLSUMMARY.CCLIENTBOID, ");
                    lcCommand.AppendFormat(" TBLCDSLCLMAST.CCLIENTNAME,TBLCDSLCLMAST.cbranchcode,  TBLCDSLBILLSUMMARY.NCDSLAMOUNT,tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cfamilycode,TBLCDSLFAMILY.cfamilyname,TBLCDSLCLFLAGDETAILS.cbsdaaccount,TBLCDSLCLMAST.cldclientcode  ");

                }
                else
                {
                    #region Folio Closing Value Block

                    // This repeats the closing-value block of the "Screen" branch; a change to one
                    // copy does not reach the other.
                    lcCommand.AppendLine("   with clparameter as                                                  ");
                    lcCommand.AppendLine("   (select nvl(TBLCDSLPARAMETER.cgetfacevalue, 'Y') as cgetfacevalue,       ");
                    lcCommand.AppendLine("           nvl(TBLCDSLPARAMETER.cgetlastclrate, 'Y') as cgetlastclrate      ");
                    lcCommand.AppendLine("    from TBLCDSLPARAMETER     ");
                    lcCommand.AppendFormat("  where TBLCDSLPARAMETER.nfirmnumber = {0} ), ", vFirmnumber);
                    if (vShowValue == "Y")
                    {
                        lcCommand.AppendLine("    isindetails as             ");
                        lcCommand.AppendLine("    (select TBLCDSLBOHOLDINGNEW.cclientboid ,TBLCDSLBOHOLDINGNEW.cisincode,sum(TBLCDSLBOHOLDINGNEW.nholdingqty) as nholdqty      ");
                        lcCommand.AppendLine("      from TBLCDSLBOHOLDINGNEW                 ");
                        lcCommand.AppendFormat("    where TBLCDSLBOHOLDINGNEW.nfirmnumber =  {0} ", vFirmnumber);
                        lcCommand.AppendFormat("    and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}', 'dd/MM/yyyy') ", vHoldDate.ToString("dd/MM/yyyy"));
                        lcCommand.AppendLine("      group by TBLCDSLBOHOLDINGNEW.cclientboid,TBLCDSLBOHOLDINGNEW.cisincode),  ");
                        lcCommand.AppendLine("   tblclosingrate as                ");
                        lcCommand.AppendLine("   (select isindetails.cclientboid,  ");
                        lcCommand.AppendFormat("  sum(isindetails.nholdqty* dpcdsl.newclosingrate(isindetails.cisincode, to_date('{0}', 'dd/MM/yyyy'), clparameter.cgetfacevalue, clparameter.cgetlastclrate)  ", vMrkDate.ToString("dd/MM/yyyy"));
                        lcCommand.AppendLine("    .getrate()) as nclosingvalue        ");
                        lcCommand.AppendLine("    from isindetails, clparameter group by isindetails.cclientboid )         ");
                    }
                    else
                    {
                        lcCommand.AppendLine("   tblclosingrate as                ");
                        lcCommand.AppendLine("   (select ' ' as cclientboid,  ");
                        lcCommand.AppendFormat("  0 as nclosingvalue from dual ) ");
                    }
                    #endregion

                    lcCommand.AppendFormat("select to_number(TBLCDSLBILLSUMMARY.cbillnumber) as nBillnumber,TBLCDSLBILLSUMMARY.dstarttransactiondate , TBLCDSLBILLSUMMARY.dendtransactiondate , ");
                    lcCommand.AppendFormat(" TBLCDSLBILLSUMMARY.cclientboid, TBLCDSLCLMAST.cclientname,TBLCDSLCLFLAGDETAILS.cbsdaaccount,TBLCDSLCLMAST.cbranchcode, nvl(TBLCDSLBILLSUMMARY.nbillamount, 0) as nbillamount, ");
                    lcCommand.AppendFormat(" nvl(TBLCDSLBILLSUMMARY.ncdslamount, 0) as ncdslamount,Sum(NVL(TBLCDSLBILLSUMMARY.NBILLAMOUNT, 0) -  NVL(TBLCDSLBILLSUMMARY.NCDSLAMOUNT, 0)) as ndiff, ");
                    // Here nledgeramt comes from the temp subquery, summed per bill. The "Screen"
                    // branch returns a constant 0 in this column instead.
                    lcCommand.AppendFormat(" TBLCDSLBILLSUMMARY.dbilldate,sum(temp.nledgeramt) as nledgeramt,tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cfamilycode,TBLCDSLFAMILY.cfamilyname,sum(tblclosingrate.nclosingvalue) as nclosingvalue   from TBLCDSLBILLSUMMARY,TBLCDSLCLFLAGDETAILS, TBLCDSLCLMAST,tblcdslbrmast,TBLCDSLFAMILY,tblclosingrate, ");
               
                    // temp holds each account's net ledger balance, debits minus credits, for the
                    // financial year, counting only entries dated strictly before vLedgerdate.
                    lcCommand.AppendFormat("  (select Sum(TBLCDSLLEDGER.NLEDGERDEBITAMT-TBLCDSLLEDGER.NLEDGERCREDITAMT) as nledgeramt, ");
                    lcCommand.AppendFormat(" caccountcode,nfirmnumber  from TBLCDSLLEDGER   where nfirmnumber={0} ", vFirmnumber);
                    // vLedgerdate must be non-null in this branch; a null makes .Value throw, and
                    // the exception is recorded in lcErrorMessage and rethrown like any other.
                    lcCommand.AppendFormat(" and  DLEDGERDATE < to_date('{0}' ,'dd/mm/yyyy') ", vLedgerdate.Value.ToString("dd/MM/yyyy"));
                    lcCommand.AppendFormat(" and cfinancialyear='{0}' group by caccountcode,nfirmnumber )  temp ", EscapeSqlText(vFinancialYear));
                    
                    lcCommand.AppendFormat(" where TBLCDSLBILLSUMMARY.nfirmnumber = {0} ", vFirmnumber);
                    // This branch filters on the bill date itself, inclusive at both ends, not on
                    // the transaction period.
                    lcCommand.AppendFormat(" and TBLCDSLBILLSUMMARY.dbilldate >=TO_DATE('{0}', 'dd/mm/yyyy') and TBLCDSLBILLSUMMARY.dbilldate <= TO_DATE('{1}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy"));
                    lcCommand.AppendFormat(" and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    lcCommand.AppendFormat(" and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lcCommand.AppendFormat(" and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLFLAGDETAILS.nfirmnumber ");
                    lcCommand.AppendFormat(" and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLFLAGDETAILS.cclientboid ");

                    // Clients with no ledger entries before vLedgerdate keep their rows through
                    // this outer join, with a null nledgeramt.
                    lcCommand.AppendFormat(" and TBLCDSLCLMAST.cclientboid=temp.caccountcode(+) ");
                    lcCommand.AppendFormat(" and TBLCDSLCLMAST.NFIRMNUMBER=temp.NFIRMNUMBER(+) ");
                    lcCommand.AppendFormat(" And TBLCDSLCLMAST.nFirmnumber = tblcdslbrmast.nFirmnumber ");
                    lcCommand.AppendFormat(" And TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                    lcCommand.AppendFormat(" And TBLCDSLCLMAST.nFirmnumber = TBLCDSLFAMILY.nFirmnumber ");
                    lcCommand.AppendFormat(" And TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode ");
                    lcCommand.AppendFormat(" And TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                    lcCommand.AppendFormat(" And TBLCDSLBILLSUMMARY.cclientboid = tblclosingrate.cclientboid(+) ");

                    if (IsBranch == "Y")
                    {
                        lcCommand.AppendLine("   and TBLCDSLCLMAST.cbranchcode in                                                   ");
                        lcCommand.AppendLine("       (select cbranchcode                                                        ");
                        lcCommand.AppendLine("          from tblCdslInetuser                                   ");
                        lcCommand.AppendFormat("         where tblCdslInetuser.cfinancialyear = '{0}' ", EscapeSqlText(vFinancialYear));
                        lcCommand.AppendFormat("           and tblCdslInetuser.nfirmnumber = {0} ", vFirmnumber);
                        lcCommand.AppendFormat("           and tblCdslInetuser.coperator = '{0}' ", EscapeSqlText(vUser));
                        lcCommand.AppendLine("        union                                                                     ");
                        lcCommand.AppendLine("        select cbranchcode                                                        ");
                        lcCommand.AppendLine("          from TBLCDSLIESUBBRANCH                                         ");
                        lcCommand.AppendFormat("         where TBLCDSLIESUBBRANCH.nfirmnumber = {0} ", vFirmnumber);
                        lcCommand.AppendFormat("           and TBLCDSLIESUBBRANCH.coperator = '{0}' ", EscapeSqlText(vUser));
                        lcCommand.AppendLine("           and TBLCDSLIESUBBRANCH.callowdplogin = 'Y')                                ");
                    }

                    lcCommand.AppendFormat(" GROUP BY TBLCDSLBILLSUMMARY.CBILLNUMBER, TBLCDSLBILLSUMMARY.DBILLDATE, TBLCDSLBILLSUMMARY.DSTARTTRANSACTIONDATE, ");
                    lcCommand.AppendFormat("  TBLCDSLBILLSUMMARY.DENDTRANSACTIONDATE, TBLCDSLBILLSUMMARY.NBILLAMOUNT, TBLCDSLBILLSUMMARY.CCLIENTBOID,TBLCDSLCLMAST.cbranchcode, ");
                    lcCommand.AppendFormat(" TBLCDSLCLMAST.CCLIENTNAME,TBLCDSLBILLSUMMARY.NCDSLAMOUNT ,TBLCDSLCLFLAGDETAILS.cbsdaaccount,tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cfamilycode,TBLCDSLFAMILY.cfamilyname ");
                    // Only this branch sorts its result. Rows from the "Screen" branch come back
                    // in whatever order Oracle produces.
                    lcCommand.AppendFormat(" Order by TBLCDSLBILLSUMMARY.dbilldate, DSTARTTRANSACTIONDATE, DendTRANSACTIONDATE, TBLCDSLBILLSUMMARY.cclientboid,  TBLCDSLBILLSUMMARY.cbillnumber ");

                }
                // On success the message is "OK" followed directly by the SQL text, so it begins
                // with "OK" but is not equal to it.
                lcErrorMessage = "OK" + lcCommand.ToString();
                return ExecuteDataTable(lcCommand.ToString());
            }
            catch (Exception Ex)
            {
                // The message holds only the stack trace, not the exception text. The SQL built so
                // far is added only when lbReturnError is true.
                lcErrorMessage = "Error : " + Ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcCommand;
                }

                // The ref message is set before the rethrow, so a caller that catches the
                // exception can still read it.
                throw;
            }
        }

        /// <summary>
        /// Lists bills with a positive amount whose transaction period lies inside
        /// vFromdate..vTodate. The list can be narrowed to one family and to the branches linked to
        /// vUsername.
        /// </summary>
        public DataTable GetDataForFamilyBillSummary(long vFirmnumber, string vFamilycode, DateTime vFromdate, DateTime vTodate,
           bool vIsBranch, string vFinancialyear, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcCommand = new System.Text.StringBuilder();
            try
            {
                lcCommand.AppendFormat(" Select TBLCDSLCLMAST.cfamilycode,TBLCDSLBILLSUMMARY.cClientboid,TBLCDSLCLMAST.cClientname, TBLCDSLCLFLAGDETAILS.cbsdaaccount ,TBLCDSLBILLSUMMARY.dBilldate, to_number(TBLCDSLBILLSUMMARY.cBillnumber) as nbillnumber, ");
                lcCommand.AppendFormat(" TBLCDSLBILLSUMMARY.dStarttransactiondate,TBLCDSLBILLSUMMARY.dEndtransactiondate, TBLCDSLBILLSUMMARY.nBillAmount,TBLCDSLFAMILY.cfamilyname,TBLCDSLCLMAST.cbranchcode,tblcdslbrmast.cbranchname ");
                lcCommand.AppendFormat(" From TBLCDSLBILLSUMMARY TBLCDSLBILLSUMMARY, TBLCDSLCLMAST TBLCDSLCLMAST,TBLCDSLCLFLAGDETAILS,tblcdslbrmast,TBLCDSLFAMILY ");
                lcCommand.AppendFormat(" Where TBLCDSLBILLSUMMARY.nFirmnumber = {0} ", vFirmnumber);
                lcCommand.AppendFormat(" And TBLCDSLBILLSUMMARY.dStarttransactiondate >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                lcCommand.AppendFormat(" And TBLCDSLBILLSUMMARY.dEndtransactiondate <= to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                // Bills with a zero or negative amount are left out.
                lcCommand.AppendFormat("  And TBLCDSLBILLSUMMARY.nBillAmount > 0 ");
                lcCommand.AppendFormat("  And TBLCDSLBILLSUMMARY.nFirmnumber = TBLCDSLCLMAST.nFirmnumber ");
                lcCommand.AppendFormat("  And TBLCDSLBILLSUMMARY.cClientboid = TBLCDSLCLMAST.cClientboid ");
                lcCommand.AppendFormat("  And TBLCDSLBILLSUMMARY.nFirmnumber = TBLCDSLCLFLAGDETAILS.nFirmnumber ");
                lcCommand.AppendFormat("  And TBLCDSLBILLSUMMARY.cClientboid = TBLCDSLCLFLAGDETAILS.cClientboid ");
                lcCommand.AppendFormat("  And TBLCDSLCLMAST.nFirmnumber = tblcdslbrmast.nFirmnumber ");
                lcCommand.AppendFormat("  And TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                lcCommand.AppendFormat("  And TBLCDSLCLMAST.nFirmnumber = TBLCDSLFAMILY.nFirmnumber ");
                lcCommand.AppendFormat("  And TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode ");
                lcCommand.AppendFormat("  And TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                if (!string.IsNullOrWhiteSpace(vFamilycode))
                {
                    // A blank family code leaves all families in the result.
                    lcCommand.AppendFormat("  And TBLCDSLCLMAST.cfamilycode = '{0}' ", EscapeSqlText(vFamilycode));
                }
                if (vIsBranch)
                {
                    // This branch filter has the same shape as the one in
                    // GetDataForClientBillSummary, but it is driven by a bool rather than the "Y"
                    // string.
                    lcCommand.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}' ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vUsername));
                    lcCommand.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, EscapeSqlText(vUsername));
                }
                // "Order by 3" sorts on the third select column, the client name. Reordering the
                // select list changes the sort key.
                lcCommand.AppendFormat(" Order by 3 ");
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcCommand.ToString());
            }
            catch (Exception Ex)
            {
                lcErrorMessage = "Error : " + Ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcCommand;
                }

                throw;
            }
        }


        /// <summary>
        /// Returns the distinct fee main codes and their descriptions for clients who have a
        /// positive bill in the period. The list can be narrowed to one fee code and to the user's
        /// branches. The rows come back unsorted.
        /// </summary>
        public DataTable GetFeesSchemCodeListBillSummary(long vFirmnumber, string vFeesCode, DateTime vFromdate, DateTime vTodate,
           bool vIsBranch, string vFinancialyear, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcCommand = new System.Text.StringBuilder();
            try
            {

                // DISTINCT is needed because each client can have several bills and several fee
                // rows, and the joins repeat the same code once for each pair.
                lcCommand.AppendFormat("select distinct TBLCDSLCUSTFEE.cfeesmaincode, TBLCDSLCLFEES.cfeesdescription  from TBLCDSLBILLSUMMARY TBLCDSLBILLSUMMARY, ");
                lcCommand.AppendFormat(" TBLCDSLCLMAST TBLCDSLCLMAST,TBLCDSLCUSTFEE,TBLCDSLCLFEES ");
                lcCommand.AppendFormat("  Where TBLCDSLBILLSUMMARY.nfirmnumber = {0} ", vFirmnumber);
                if (!string.IsNullOrWhiteSpace(vFeesCode))
                {
                    lcCommand.AppendFormat(" and TBLCDSLCUSTFEE.cfeesmaincode = '{0}'", EscapeSqlText(vFeesCode));

                }
                lcCommand.AppendFormat(" and TBLCDSLBILLSUMMARY.dstarttransactiondate >=to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                lcCommand.AppendFormat(" and TBLCDSLBILLSUMMARY.dendtransactiondate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                lcCommand.AppendFormat(" and TBLCDSLBILLSUMMARY.nbillamount > 0 ");
                lcCommand.AppendFormat(" and TBLCDSLBILLSUMMARY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcCommand.AppendFormat(" and TBLCDSLBILLSUMMARY.cclientboid = TBLCDSLCLMAST.cclientboid ");
                // Fees are linked through the client, not the bill, so every fee code on a billed
                // client is listed, not just the fee that produced a given bill.
                lcCommand.AppendFormat(" and TBLCDSLCUSTFEE.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcCommand.AppendFormat(" and TBLCDSLCUSTFEE.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcCommand.AppendFormat(" and TBLCDSLCUSTFEE.nfirmnumber = TBLCDSLCLFEES.nfirmnumber ");
                lcCommand.AppendFormat(" and TBLCDSLCUSTFEE.cfeesmaincode = TBLCDSLCLFEES.cfeesmaincode ");

                if (vIsBranch)
                {
                    lcCommand.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}' ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vUsername));
                    lcCommand.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, EscapeSqlText(vUsername));
                }
                // Unlike the client bill summary, this method and the family one set the message
                // to plain "OK" without the SQL text.
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcCommand.ToString());
            }
            catch (Exception Ex)
            {
                lcErrorMessage = "Error : " + Ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcCommand;
                }

                throw;
            }
        }
    }
}
