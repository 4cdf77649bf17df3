/*
 * Builds SQL report queries as text from the caller's firm number, dates and flags, runs each
 * through ExecuteDataTable from ValidateConnection, and returns the resulting DataTable. Numbers
 * and dates are formatted straight into the text, while the financial year and user name go
 * through EscapeSql first. One query values every holding of a firm on a holding date at a
 * per-ISIN closing rate. The other lists holdings of clients that hold at least one ISIN not
 * marked 'A' and none marked 'A', with optional valuation and ledger balance. Both share the
 * branch-login filter and report through the ref lcErrorMessage: the SQL text on success, or a
 * stack trace (plus the SQL on request) before rethrowing.
 */
using System;
using System.Text;

namespace TelraVio
{
public partial class MISReports : ValidateConnection
{
	/// <summary>
	/// Prepares a string to sit between single quotes in the generated SQL by doubling each quote,
	/// so O'Neil becomes O''Neil; null is passed through as null.
	/// </summary>
	private static string EscapeSql(string value)
	{
		// A null result formats into the SQL as an empty string, so a null user name becomes the
		// literal ''.
		return value == null ? null : value.Replace("'", "''");
	}

	/// <summary>
	/// Returns one row per client holding for the firm on vHoldingdate, valued with closing rates
	/// as of vDMARKETDATE. The query chains four CTEs (parameter, isindetails, tblclosingrate,
	/// isinholding) and then joins the last one to the client, branch, family, group, ISIN and
	/// holding-type masters.
	/// </summary>
	public System.Data.DataTable GetDataForAmuReport(long vFirmnumber, DateTime vHoldingdate, DateTime vDMARKETDATE, string vCFINANCIALYEAR, bool vIsBranchLogin, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
	{
		// Declared outside the try so that the catch block can still append whatever SQL was built
		// before a failure.
		StringBuilder loSQl = new StringBuilder();

		try
		{
			loSQl.AppendLine("   with parameter as                                                                         ");
			// The parameter CTE reads the firm's settings row, which supplies the rate flags
			// passed to the rate function and the pledgee-holding switch used further down. The
			// literal ends in "), " with no newline, so the next fragment continues on the same
			// line after the trailing spaces.
			loSQl.AppendFormat("   (select CGETLASTCLRATE,CGETFACEVALUE,nfirmnumber,TBLCDSLPARAMETER.Cshowpledgeeholding from  TBLCDSLPARAMETER where  nfirmnumber = {0} ), ", vFirmnumber);
			loSQl.AppendLine("    isindetails as                          ");
			// isindetails groups the holding rows by ISIN so that each ISIN held on the date
			// appears once. The closing rate is then worked out once per ISIN, not once per client
			// holding.
			loSQl.AppendLine("   (select TBLCDSLBOHOLDINGNEW.cisincode,TBLCDSLBOHOLDINGNEW.nfirmnumber           ");
			loSQl.AppendLine("      from TBLCDSLBOHOLDINGNEW                     ");
			loSQl.AppendFormat("     where TBLCDSLBOHOLDINGNEW.nfirmnumber =  {0} ", vFirmnumber);
			// AppendFormat adds no newline, and only the padding spaces keep this condition apart
			// from the "group by" that follows.
			loSQl.AppendFormat("      and TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy')  ", vHoldingdate.ToString("dd/MM/yyyy"));
			loSQl.AppendLine("     group by TBLCDSLBOHOLDINGNEW.cisincode,TBLCDSLBOHOLDINGNEW.nfirmnumber         ");
			loSQl.AppendLine(" ), ");
			loSQl.AppendLine("  tblclosingrate as                             ");
			loSQl.AppendLine("   (select isindetails.cisincode,               ");
			// For each distinct ISIN, the database rate function is called with the market date
			// and the firm's face-value and last-rate flags, and .getrate() on its result yields
			// nclosingrate.
			loSQl.AppendFormat("           dpcdsl.newclosingrate(isindetails.cisincode, to_date('{0}', 'dd/mm/yyyy'),parameter.CGETFACEVALUE,parameter.CGETLASTCLRATE)  ", vDMARKETDATE.ToString("dd/MM/yyyy"));
			loSQl.AppendLine("           .getrate() as nclosingrate            ");
			loSQl.AppendLine("      from isindetails,parameter where isindetails.nfirmnumber=parameter.nfirmnumber ),                         ");
			// isinholding attaches the rate to each client holding row. The join to parameter
			// repeats the firm match, and the join to TBLCDSLCLMAST drops holdings whose BO id has
			// no client master row.
			loSQl.AppendLine("       isinholding as                                                                                   ");
			loSQl.AppendLine("      (select TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                          ");
			loSQl.AppendLine("              isindetails.cisincode,                                                                    ");
			loSQl.AppendLine("              TBLCDSLBOHOLDINGNEW.cclientboid,                                                          ");
			loSQl.AppendLine("              TBLCDSLBOHOLDINGNEW.nholdingtype,                                                         ");
			loSQl.AppendLine("              TBLCDSLBOHOLDINGNEW.csettlementid,                                                        ");
			loSQl.AppendLine("               TBLCDSLBOHOLDINGNEW.nholdingqty,                                                         ");
			loSQl.AppendLine("               tblclosingrate.nclosingrate as NRATE,                                                    ");
			// The value is quantity times rate: 100 shares at a rate of 25.5 give an NAMT of 2550.
			// A null rate makes NAMT null.
			loSQl.AppendLine("              (TBLCDSLBOHOLDINGNEW.nholdingqty * tblclosingrate.nclosingrate) as NAMT                   ");
			loSQl.AppendLine("         from TBLCDSLBOHOLDINGNEW,                                                                      ");
			loSQl.AppendLine("              tblclosingrate,                                                                           ");
			loSQl.AppendLine("              isindetails,                                                                              ");
			loSQl.AppendLine("              TBLCDSLCLMAST  ,parameter                                                                           ");
			loSQl.AppendFormat("     where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmnumber);
			loSQl.AppendFormat("     and TBLCDSLBOHOLDINGNEW.dholdingdate =TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingdate.ToString("dd/MM/yyyy"));
			loSQl.AppendLine("          and TBLCDSLBOHOLDINGNEW.nfirmnumber = parameter.nfirmnumber                                  ");
			loSQl.AppendLine("          and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode                                  ");
            loSQl.AppendLine("          and TBLCDSLBOHOLDINGNEW.cisincode = isindetails.cisincode                                     ");
            loSQl.AppendLine("          and TBLCDSLBOHOLDINGNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                               ");
            loSQl.AppendLine("          and TBLCDSLBOHOLDINGNEW.cclientboid = TBLCDSLCLMAST.cclientboid                            ");

            // For branch logins, only clients whose branch code is tied to this operator are kept.
            // That set is the union of the operator's branch in tblCdslInetuser for the financial
            // year and every sub-branch in TBLCDSLIESUBBRANCH with Callowdplogin 'Y'.
            if (vIsBranchLogin)
            {

                // This fragment opens the IN subquery, and the union on the next statement closes
                // it with ")". The two must stay together.
                loSQl.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    "
                        ,EscapeSql(vCFINANCIALYEAR),vFirmnumber,EscapeSql(vUsername));

                loSQl.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) "
                , vFirmnumber, EscapeSql(vUsername));


            }

            // The CASE filter keeps all holding types when Cshowpledgeeholding is 'Y', and leaves
            // out holding type 13 when it is 'N'. For any other value, including null, the CASE
            // yields null, so 1 = null fails and every row is dropped.
            loSQl.AppendLine(" and 1 = (case ");

			loSQl.AppendLine("        when parameter.Cshowpledgeeholding = 'Y'    then  ");
            loSQl.AppendLine("         1                                               ");
            loSQl.AppendLine("       when parameter.Cshowpledgeeholding = 'N' and TBLCDSLBOHOLDINGNEW.nholdingtype !=13 then                 ");
            loSQl.AppendLine("         1                                               ");
            loSQl.AppendLine("    end)                                                 ");
            // This closes the isinholding CTE, so the branch filter and the pledgee filter above
            // apply inside the CTE, before the joins to the master tables.
            loSQl.AppendLine("   ) ");

            // The final select adds names and descriptions from the master tables. It uses inner
            // joins, so a holding is dropped if its client lacks a branch, group, family, details,
            // ISIN or holding-type row.
            loSQl.AppendLine("     select TBLCDSLCLMAST.nfirmnumber,                                                                  ");
            loSQl.AppendLine("            TBLCDSLCLMAST.cclientboid,                                                                  ");
            loSQl.AppendLine("            TBLCDSLCLMAST.cclientname,                                                                  ");
            loSQl.AppendLine("            tblcdslbrmast.CBRANCHNAME,                                                                  ");
            loSQl.AppendLine("            TBLCDSLCLMAST.cfamilycode,                                                                  ");
            loSQl.AppendLine("            TBLCDSLFAMILY.cfamilyname,                                                                  ");
            loSQl.AppendLine("            TBLCDSLCLMAST.cbranchcode,                                                                  ");
            loSQl.AppendLine("            TBLCDSLCLMAST.cldclientcode,                                                                ");
            loSQl.AppendLine("            TBLCDSLCLMAST.CGROUPCODE,                                                                   ");
            loSQl.AppendLine("            tblcdslgrmast.cgroupname,                                                                   ");
            loSQl.AppendLine("            TBLCDSLCLDETAILS.Citpannumber,                                                              ");
            loSQl.AppendLine("            isinholding.cisincode,                                                                      ");
            loSQl.AppendLine("            TBLCDSLISIN.cisinshortname,                                                                 ");
            loSQl.AppendLine("            isinholding.csettlementid,                                                                  ");
            loSQl.AppendLine("            TBLCDSLHOLDINGTYPE.choldingtypedescription,                                                 ");
            loSQl.AppendLine("            isinholding.NHOLDINGQTY,                                                                    ");
            loSQl.AppendLine("            isinholding.NRATE,                                                                          ");
            loSQl.AppendLine("            isinholding.NAMT,                                                                           ");
            // Both report dates are returned as constant columns, DMRKDATE and DHOLDINGDATE, so
            // every row carries the parameters it was built with.
            loSQl.AppendFormat("         to_date('{0}', 'dd/mm/yyyy') as DMRKDATE,    ", vDMARKETDATE.ToString("dd/MM/yyyy"));
            loSQl.AppendLine("             isinholding.nholdingtype,                                                                  ");
            loSQl.AppendFormat("         to_date('{0}', 'dd/mm/yyyy') as DHOLDINGDATE ", vHoldingdate.ToString("dd/MM/yyyy"));
            loSQl.AppendLine("       from tblcdslbrmast,TBLCDSLFAMILY, TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLISIN,TBLCDSLHOLDINGTYPE, ");
            loSQl.AppendLine("       isinholding  ,tblcdslgrmast                                                                      ");
            // The firm number is formatted in here without a newline, and the padding spaces keep
            // it apart from the following "and".
            loSQl.AppendFormat("       where isinholding.nfirmnumber = {0}                                                                ", vFirmnumber);
            loSQl.AppendLine("       and isinholding.cisincode = TBLCDSLISIN.cisincode                                                ");
            loSQl.AppendLine("       and isinholding.nholdingtype = TBLCDSLHOLDINGTYPE.nholdingtype                                   ");
            loSQl.AppendLine("        and isinholding.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                                         ");
            loSQl.AppendLine("        and isinholding.cclientboid = TBLCDSLCLMAST.cclientboid                                         ");
            loSQl.AppendLine("       and isinholding.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber                                       ");
            loSQl.AppendLine("        and isinholding.cclientboid = TBLCDSLCLDETAILS.cclientboid                                      ");
            loSQl.AppendLine("        and TBLCDSLCLMAST.nfirmnumber=tblcdslbrmast.nfirmnumber                                         ");
            loSQl.AppendLine("        and TBLCDSLCLMAST.cbranchcode=tblcdslbrmast.cbranchcode                                         ");
             loSQl.AppendLine("        and TBLCDSLCLMAST.nfirmnumber=tblcdslgrmast.nfirmnumber                                         ");
            loSQl.AppendLine("        and TBLCDSLCLMAST.cgroupcode=tblcdslgrmast.cgroupcode                                           ");
            loSQl.AppendLine("        and TBLCDSLCLMAST.nfirmnumber=TBLCDSLFAMILY.nfirmnumber                                         ");
            loSQl.AppendLine("        and TBLCDSLCLMAST.cbranchcode=TBLCDSLFAMILY.cbranchcode                                         ");
            loSQl.AppendLine("        and TBLCDSLCLMAST.cfamilycode=TBLCDSLFAMILY.cfamilycode                                         ");

            // The output is grouped by client BO id, then by holding type, then alphabetically by
            // ISIN short name, with the ISIN code as tie-breaker.
            loSQl.AppendLine("     order by cclientboid,nholdingtype, CISINSHORTNAME, CISINCODE                                       ");


            // Before execution, the out message holds "OK " followed by the full SQL, whatever the
            // value of lbReturnError. A failure replaces it in the catch block.
            lcErrorMessage = "OK " + loSQl.ToString();
			if (lbReturnError)
			{
				lcErrorMessage = "OK " + loSQl.ToString();
			}

			// ExecuteDataTable comes from ValidateConnection and runs the assembled text as a
			// single statement.
			return ExecuteDataTable(loSQl.ToString());


		}
		catch (Exception ex)
		{
			// The message carries only the stack trace text, not ex.Message. The query is appended
			// only when the caller asked for it through lbReturnError.
			lcErrorMessage =  "Error : " + ex.StackTrace.ToString();
			if (lbReturnError)
			{
				lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loSQl.ToString();
			}

			// Rethrows the original exception with its stack intact, so the caller sees the
			// failure and also gets lcErrorMessage through the ref parameter.
			throw;
		}
	}

	/// <summary>
	/// Lists the holdings on vFromdate for clients that hold at least one ISIN with a status other
	/// than 'A' and none with 'A'. Valuation and a ledger balance can be added. vIsNewRate chooses
	/// between two builds: the rate function called inline, or a precomputed per-ISIN rate CTE.
	/// </summary>
	public System.Data.DataTable GetDataForAmcIsinActiveInactive(long vFirmnumber, DateTime vFromdate, bool vSHOWVALUATION, DateTime vDMARKETDATE, string vCFINANCIALYEAR, bool vSHOWVALUATIONLEDGER, DateTime vDLedgerDATE, bool vIsNewRate, bool vIsBranchLogin, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
	{
		StringBuilder loSQl = new StringBuilder();

		try
		{


         // The older build calls the closingrate function in the select list, and only when
         // vSHOWVALUATION is set. It groups only when a valuation or ledger column needs
         // aggregation.
         if (!vIsNewRate)
		  {


			// Tbltblactinact counts, per client, the holding rows whose ISIN status differs from
			// 'A' (Ninactive) and those equal to 'A' (Nactive). A null status counts in neither,
			// because both comparisons are unknown.
			loSQl.AppendLine(" With Tbltblactinact As                                 ");
			loSQl.AppendLine("  (Select h.Cclientboid,                                ");
			loSQl.AppendLine("          Sum(Case                                      ");
			loSQl.AppendLine("                  When i.CISINSTATUS != 'A' Then        ");
			loSQl.AppendLine("                   1                                    ");
			loSQl.AppendLine("                  Else                                  ");
			loSQl.AppendLine("                   0                                    ");
			loSQl.AppendLine("              End) As Ninactive,                        ");
			loSQl.AppendLine("          Sum(Case                                      ");
			loSQl.AppendLine("                  When i.CISINSTATUS = 'A' Then         ");
			loSQl.AppendLine("                   1                                    ");
			loSQl.AppendLine("                  Else                                  ");
			loSQl.AppendLine("                   0                                    ");
			loSQl.AppendLine("              End) As Nactive                           ");
			loSQl.AppendLine("     From TBLCDSLBOHOLDINGNEW h, TBLCDSLISIN i                  ");
			loSQl.AppendLine("    Where h.Cisincode = i.Cisincode                     ");
			loSQl.AppendFormat("      And h.Nfirmnumber = {0}                  ",vFirmnumber);
			loSQl.AppendFormat("      And h.Dholdingdate = to_date('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy"));
			loSQl.AppendLine("    Group By Cclientboid                                ");
			// HAVING keeps clients with Ninactive > 0 and Nactive = 0. Statuses S, S give 2 and 0,
			// so the client is kept. Statuses S, S, A give 2 and 1, so the client is dropped. A
			// client whose ISINs all have null status gives 0 and 0 and is dropped.
			loSQl.AppendLine("   Having Sum(Case                                      ");
			loSQl.AppendLine("       When i.CISINSTATUS != 'A' Then                   ");
			loSQl.AppendLine("        1                                               ");
			loSQl.AppendLine("       Else                                             ");
			loSQl.AppendLine("        0                                               ");
			loSQl.AppendLine("   End) > 0 And Sum(Case                                ");
			loSQl.AppendLine("       When i.CISINSTATUS = 'A' Then                    ");
			loSQl.AppendLine("        1                                               ");
			loSQl.AppendLine("       Else                                             ");
			loSQl.AppendLine("        0                                               ");
			loSQl.AppendLine("   End) = 0)                                            ");
			// In the output, column 2 is the trimmed client name and column 4 is the ISIN code,
			// which the ordinal ORDER BY at the end relies on.
			loSQl.AppendLine(" Select h.Cclientboid, Trim(c.Cclientname) As Cclientname,c.cbranchcode, h.Cisincode,  ");
			loSQl.AppendLine("        i.cisinshortname, s.Cdpstatusdescription,  ");
			if (vSHOWVALUATION)
			{
				// The summed quantity for the group is multiplied by the rate from
				// closingrate.getrate(). The market date is passed as a dd/MM/yyyy text literal,
				// not through to_date.
				loSQl.AppendFormat("sum(nvl(h.NHOLDINGQTY,0))*dpcdsl.closingrate(h.cisincode,'{0}', TBLCDSLPARAMETER.CGETFACEVALUE,TBLCDSLPARAMETER.cgetlastclrate).getrate()  as namt, ", vDMARKETDATE.ToString("dd/MM/yyyy"));
			}
			else
			{
				loSQl.AppendFormat("0 as namt,  ");
			}

			// max() is used because the ledger subquery gives one balance per firm, account and
			// year. The aggregate lets the balance sit beside the grouped holding columns.
			if (vSHOWVALUATIONLEDGER)
			{
				loSQl.AppendFormat("max(TBLCDSLLEDGER.nledgerbalamt) as nledgerbalamt, ");
			}
			else
			{
				loSQl.AppendFormat(" 0 as nledgerbalamt,   ");
			}


			loSQl.AppendLine(" TBLCDSLPARAMETER.CGETFACEVALUE,TBLCDSLPARAMETER.cgetlastclrate ");
			loSQl.AppendLine("   From TBLCDSLBOHOLDINGNEW h, TBLCDSLISIN i,  TBLCDSLDPSTATUS s, Tbltblactinact a, TBLCDSLCLMAST c   ,TBLCDSLPARAMETER ");
			if (vSHOWVALUATIONLEDGER)
			{
				// The derived table sums debit minus credit for each firm, account and financial
				// year up to the ledger date. For example, debits of 500 and credits of 200 give a
				// balance of 300.
				loSQl.AppendFormat("  ,(select nfirmnumber, caccountcode, cfinancialyear, max(dledgerdate) as dledgerdate, sum(nledgerdebitamt - nledgercreditamt) as nledgerbalamt from TBLCDSLLEDGER where dledgerdate <= to_date('{0}','dd/mm/yyyy') group by nfirmnumber, caccountcode, cfinancialyear) TBLCDSLLEDGER ", vDLedgerDATE.ToString("dd/MM/yyyy"));
			}

			loSQl.AppendLine("  Where h.Nfirmnumber = c.Nfirmnumber   ");
			loSQl.AppendLine("    And h.Cclientboid = c.Cclientboid   ");
			loSQl.AppendLine("    And h.Cisincode = i.Cisincode       ");
			loSQl.AppendLine("    And i.cisinstatus = s.Cdpstatus     ");
			loSQl.AppendLine("    And h.Cclientboid = a.Cclientboid   ");
			loSQl.AppendLine("    And h.Nfirmnumber = TBLCDSLPARAMETER.Nfirmnumber   ");


			// The ledger is matched on the client BO id as account code and on the given financial
			// year. Clients with no ledger row for that year drop out of the report completely.
			if (vSHOWVALUATIONLEDGER)
			{

				loSQl.AppendLine("    and c.nfirmnumber = TBLCDSLLEDGER.nfirmnumber ");
				loSQl.AppendLine("    and c.cclientboid = TBLCDSLLEDGER.caccountcode ");
				loSQl.AppendFormat("  and TBLCDSLLEDGER.cfinancialyear = '{0}'  and TBLCDSLLEDGER.dledgerdate <= to_date('{1}','dd/mm/yyyy') ", EscapeSql(vCFINANCIALYEAR), vDLedgerDATE.ToString("dd/MM/yyyy"));
			}

			// This is the same operator branch restriction as in the AMU report, applied here to
			// the client master alias c.
			if (vIsBranchLogin)
			{

				loSQl.AppendFormat(" and c.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    "
						, EscapeSql(vCFINANCIALYEAR), vFirmnumber, EscapeSql(vUsername));

				loSQl.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) "
				, vFirmnumber, EscapeSql(vUsername));

			}

			// The firm and date are applied again here after the CTE, because Tbltblactinact only
			// chose the clients, and these conditions limit the holding rows themselves to the
			// same snapshot.
			loSQl.AppendFormat("    And h.Nfirmnumber = {0}    ",vFirmnumber);
			loSQl.AppendFormat("    And h.Dholdingdate = to_date('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy"));
			

			// GROUP BY is emitted only when an aggregate column is present. With both flags off,
			// the select has no aggregates, and each holding row comes back unsummed with namt and
			// nledgerbalamt both 0.
			if (vSHOWVALUATION | vSHOWVALUATIONLEDGER)
			{
				loSQl.AppendLine(" group by  h.Cclientboid,  c.Cclientname ,c.cbranchcode, h.Cisincode,  ");
				loSQl.AppendLine("        i.cisinshortname, s.Cdpstatusdescription,TBLCDSLPARAMETER.CGETFACEVALUE,TBLCDSLPARAMETER.cgetlastclrate  ");
			}

			// Sorts by client name and then by ISIN code, as the column positions in the select
			// list give them.
			loSQl.AppendLine("  Order By 2, 4                         ");

		  }
         else
		  {
                 // In the new-rate build every fragment is added with AppendFormat and no newline,
                 // so the whole statement ends up on one line. Each fragment depends on its
                 // trailing spaces to keep words apart.
                 loSQl.AppendFormat("   With Tbltblactinact As                                  ");
                 loSQl.AppendFormat("    (Select h.Cclientboid,                                 ");
                 loSQl.AppendFormat("            Sum(Case                                       ");
                 loSQl.AppendFormat("                  When i.CISINSTATUS != 'A' Then           ");
                 loSQl.AppendFormat("                   1                                       ");
                 loSQl.AppendFormat("                  Else                                     ");
                 loSQl.AppendFormat("                   0                                       ");
                 loSQl.AppendFormat("                End) As Ninactive,                         ");
                 loSQl.AppendFormat("            Sum(Case                                       ");
                 loSQl.AppendFormat("                  When i.CISINSTATUS = 'A' Then            ");
                 loSQl.AppendFormat("                   1                                       ");
                 loSQl.AppendFormat("                  Else                                     ");
                 loSQl.AppendFormat("                   0                                       ");
                 loSQl.AppendFormat("                End) As Nactive                            ");
                 loSQl.AppendFormat("       From TBLCDSLBOHOLDINGNEW h, TBLCDSLISIN i                   ");
                 loSQl.AppendFormat("      Where h.Cisincode = i.Cisincode                      ");
                 loSQl.AppendFormat("        And h.Nfirmnumber = {0} ",vFirmnumber);
                 loSQl.AppendFormat("        And h.Dholdingdate = to_date('{0}','dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy"));
                 loSQl.AppendFormat("      Group By Cclientboid                                 ");
                 loSQl.AppendFormat("     Having Sum(Case                                       ");
                 loSQl.AppendFormat("       When i.CISINSTATUS != 'A' Then                      ");
                 loSQl.AppendFormat("        1                                                  ");
                 loSQl.AppendFormat("       Else                                                ");
                 loSQl.AppendFormat("        0                                                  ");
                 loSQl.AppendFormat("     End) > 0 And Sum(Case                                 ");
                 loSQl.AppendFormat("       When i.CISINSTATUS = 'A' Then                       ");
                 loSQl.AppendFormat("        1                                                  ");
                 loSQl.AppendFormat("       Else                                                ");
                 loSQl.AppendFormat("        0                                                  ");
                 loSQl.AppendFormat("     End) = 0),                                            ");
                 // This parameter CTE holds the firm's face-value and last-rate flags for the rate
                 // CTE. The main query still joins TBLCDSLPARAMETER directly to output the same
                 // two columns.
                 loSQl.AppendFormat("   parameter as                                            ");
                 loSQl.AppendFormat("    (select CGETLASTCLRATE, CGETFACEVALUE, nfirmnumber     ");
                 loSQl.AppendFormat("       from TBLCDSLPARAMETER                                   ");
                 loSQl.AppendFormat("      where nfirmnumber = {0} ), ", vFirmnumber);
                 // DISTINCT gives one row per ISIN held by the firm on the date, so the rate
                 // function runs once per ISIN.
                 loSQl.AppendFormat("       isindetails as                                      ");
                 loSQl.AppendFormat("    (select distinct  TBLCDSLBOHOLDINGNEW.cisincode,           ");
                 loSQl.AppendFormat("            TBLCDSLBOHOLDINGNEW.nfirmnumber                  ");
                 loSQl.AppendFormat("       from TBLCDSLBOHOLDINGNEW                                ");
                 loSQl.AppendFormat("      where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmnumber);
                 loSQl.AppendFormat("        and TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}','dd/mm/yyyy') ),  ", vFromdate.ToString("dd/MM/yyyy"));
                 // The rate is computed here with newclosingrate and a real to_date market date.
                 // The main query picks it up by joining on the ISIN code.
                 loSQl.AppendFormat("   tblclosingrate as                                          ");
                 loSQl.AppendFormat("    (select isindetails.cisincode,                            ");
                 loSQl.AppendFormat("            dpcdsl.newclosingrate(isindetails.cisincode, to_date('{0}','dd/mm/yyyy'), parameter.cgetfacevalue, parameter.cgetlastclrate)  ", vDMARKETDATE.ToString("dd/MM/yyyy"));
                 loSQl.AppendFormat("            .getrate() as nclosingrate                                                   ");
                 loSQl.AppendFormat("       from isindetails, parameter                                                       ");
                 loSQl.AppendFormat("      where isindetails.nfirmnumber = parameter.nfirmnumber)                             ");
                 loSQl.AppendFormat("   Select h.Cclientboid,                                                                 ");
                 loSQl.AppendFormat("          Trim(c.Cclientname) As Cclientname,                                            ");
                 loSQl.AppendFormat("          c.cbranchcode,                                                                 ");
                 loSQl.AppendFormat("          h.Cisincode,                                                                   ");
                 loSQl.AppendFormat("          i.cisinshortname,                                                              ");
                 loSQl.AppendFormat("          s.Cdpstatusdescription,                                                        ");
                 // In this build valuation is always computed, whatever vSHOWVALUATION says. A
                 // holding whose ISIN has no row in tblclosingrate is lost through the inner join.
                 loSQl.AppendFormat("          sum(nvl(h.NHOLDINGQTY, 0)) * tblclosingrate.nclosingrate as namt,              ");

			// This ledger column works the same way as in the older build: it is a max over the
			// single per-account balance, or the constant 0.
			if (vSHOWVALUATIONLEDGER)
			{
				loSQl.AppendFormat("max(TBLCDSLLEDGER.nledgerbalamt) as nledgerbalamt, ");
			}
			else
			{
				loSQl.AppendFormat(" 0 as nledgerbalamt,   ");
			}
           
			loSQl.AppendFormat("          TBLCDSLPARAMETER.CGETFACEVALUE,                                                    ");
			loSQl.AppendFormat("          TBLCDSLPARAMETER.cgetlastclrate                                                    ");
            loSQl.AppendFormat("     From TBLCDSLBOHOLDINGNEW h,                                                             ");
            loSQl.AppendFormat("          TBLCDSLISIN         i,                                                             ");
            loSQl.AppendFormat("          TBLCDSLDPSTATUS     s,                                                             ");
            loSQl.AppendFormat("          Tbltblactinact  a,                                                             ");
			loSQl.AppendFormat("          TBLCDSLCLMAST       c,                                                             ");
		    loSQl.AppendFormat("          TBLCDSLPARAMETER,                                                                  ");
            // tblclosingrate closes the FROM list without a trailing comma. The optional ledger
            // derived table below starts with its own leading comma.
            loSQl.AppendFormat("          tblclosingrate                                                                 ");

            if (vSHOWVALUATIONLEDGER)
            {
                loSQl.AppendFormat("  ,(select nfirmnumber, caccountcode, cfinancialyear, max(dledgerdate) as dledgerdate, sum(nledgerdebitamt - nledgercreditamt) as nledgerbalamt from TBLCDSLLEDGER where dledgerdate <= to_date('{0}','dd/mm/yyyy') group by nfirmnumber, caccountcode, cfinancialyear) TBLCDSLLEDGER ", vDLedgerDATE.ToString("dd/MM/yyyy"));
            }

            loSQl.AppendFormat("    Where h.Nfirmnumber = c.Nfirmnumber                                                  ");
            loSQl.AppendFormat("      And h.Cclientboid = c.Cclientboid                                                  ");
            loSQl.AppendFormat("      And h.Cisincode = i.Cisincode                                                      ");
            loSQl.AppendFormat("      And i.cisinstatus = s.Cdpstatus                                                    ");
            loSQl.AppendFormat("      And h.Cclientboid = a.Cclientboid                                                  ");
            loSQl.AppendFormat("      And h.Nfirmnumber = TBLCDSLPARAMETER.Nfirmnumber                                       ");
            

            // AppendLine is used here in the middle of otherwise single-line text, so these
            // conditions add line breaks, which the SQL ignores.
            if (vSHOWVALUATIONLEDGER)
            {

                loSQl.AppendLine("    and c.nfirmnumber = TBLCDSLLEDGER.nfirmnumber ");
                loSQl.AppendLine("    and c.cclientboid = TBLCDSLLEDGER.caccountcode ");
                loSQl.AppendFormat("  and TBLCDSLLEDGER.cfinancialyear = '{0}'  and TBLCDSLLEDGER.dledgerdate <= to_date('{1}','dd/mm/yyyy') ", EscapeSql(vCFINANCIALYEAR), vDLedgerDATE.ToString("dd/MM/yyyy"));
            }

            if (vIsBranchLogin)
            {

                loSQl.AppendFormat(" and c.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    "
                        , EscapeSql(vCFINANCIALYEAR), vFirmnumber, EscapeSql(vUsername));

                loSQl.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) "
                , vFirmnumber, EscapeSql(vUsername));

            }

            // The firm, date and ISIN rate join follow the optional ledger and branch conditions.
            // That keeps the WHERE clause valid whichever flags are set.
            loSQl.AppendFormat("      And h.Nfirmnumber = {0}  ", vFirmnumber);
                 loSQl.AppendFormat("      And h.Dholdingdate = to_date('{0}','dd/mm/yyyy')   ", vFromdate.ToString("dd/MM/yyyy"));
                 loSQl.AppendFormat("      and h.cisincode = tblclosingrate.cisincode                                         ");
                 // The grouping here always applies, unlike in the older build. nclosingrate has
                 // to be grouped because it is used outside an aggregate, in the namt product.
                 loSQl.AppendFormat("    group by h.Cclientboid,                                                              ");
                 loSQl.AppendFormat("             c.Cclientname,                                                              ");
                 loSQl.AppendFormat("             c.cbranchcode,                                                              ");
                 loSQl.AppendFormat("             h.Cisincode,                                                                ");
                 loSQl.AppendFormat("             i.cisinshortname,                                                           ");
                 loSQl.AppendFormat("             s.Cdpstatusdescription,                                                     ");
                 loSQl.AppendFormat("             TBLCDSLPARAMETER.CGETFACEVALUE,                                                 ");
                 loSQl.AppendFormat("             TBLCDSLPARAMETER.cgetlastclrate,tblclosingrate.nclosingrate                     ");
                 // This ordinal ordering is the same as in the older build, by client name and
                 // then ISIN code.
                 loSQl.AppendFormat("    Order By 2, 4                                                                        ");
             }

                 // This covers both builds. The SQL text is stored with an "OK " prefix before
                 // execution, and the branch that follows sets the same value again.
                 lcErrorMessage = "OK " + loSQl.ToString();
			if (lbReturnError)
			{
				lcErrorMessage = "OK " + loSQl.ToString();
			}

			// Runs whichever of the two statements was built and returns its table.
			return ExecuteDataTable(loSQl.ToString());


		}
		catch (Exception ex)
		{
			// As in the AMU report, on failure the stack trace replaces the OK message, and the
			// SQL is appended when lbReturnError is true.
			lcErrorMessage =  "Error : " + ex.StackTrace.ToString();
			if (lbReturnError)
			{
				lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loSQl.ToString();
			}

			// Rethrows after setting the message, so callers must catch the exception even when
			// they read lcErrorMessage.
			throw;
		}


	}
}
}
