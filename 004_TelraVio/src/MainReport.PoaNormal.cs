/*
 * Builds and runs one Oracle query for a POA instruction report, choosing the source table from
 * vFILETYPE and the column layout from vFormOption. It first reads the firm's two valuation flags
 * from TBLCDSLPARAMETER and doubles single quotes in the string inputs. For file type 3 or 10 it
 * reads TBLCDSLONMARKET, for 5 TBLCDSLOFFMARKET, and for 4 TBLCDSLINTERDEPOSITORY. It gathers the
 * optional filters into lWhereCond and appends them to the "POA-MARKET RESPONSE", "POA-MARKET" or
 * "POA-MARKET FAIL" query, and the FAIL query reads TBLCDSLRESPONS. The query text goes into
 * lcErrorMessage before the query runs; on failure the stack trace replaces it and the exception
 * is rethrown.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace TelraVio
{
	public partial class MainReport : ValidateConnection
	{
		/// <summary>
		/// vFROMDATE and vTODATE bound ddateofissue for the RESPONSE and MARKET layouts, and
		/// DEXECUTIONDATE for FAIL, with both ends inclusive. vREPORTOUTPUTTYPE "Screen" always
		/// adds the valuation column, while other output types add it only when vBVALUATION is
		/// true. vEXCHANGEID, vSETTLEMENTTYPE and vCMID filter only file types 3 and 10.
		/// </summary>
		public DataTable PoaNormalReportData(long vFirmnumber, DateTime vFROMDATE, DateTime vTODATE, int vFILETYPE
												, string vSLIPFROM, string vSLIPTO, long? vEXCHANGEID, string vSETTLEMENTTYPE, string vCMID
												, Boolean vBPOALIST, Boolean vBONLYINTREF, Boolean vBWITHOUTINTREF, Boolean vBCLOSURE
												, Boolean vBVALUATION, string vFormOption, string vREPORTOUTPUTTYPE
												, Boolean vIsBranch, string vCFINANCIALYEAR, string vUsername
												, ref string lcErrorMessage, bool lbReturnError = false)
		{
			// lQuery is declared outside the try block so the catch can append whatever text has
			// been built so far.
			StringBuilder lQuery = new StringBuilder();
			string lWhereCond = string.Empty;

			try
			{

				DataTable ldt;
				StringBuilder lsQuery = new StringBuilder();
				// nvl makes each flag 'N' when the column is null. The two flags are later passed
				// as text into the closing-rate call used for nvalue.
				lsQuery.AppendFormat("select nvl(TBLCDSLPARAMETER.cgetlastclrate,'N') as cgetlastclrate ,nvl(TBLCDSLPARAMETER.cgetfacevalue,'N') as cgetfacevalue from TBLCDSLPARAMETER where nfirmnumber= {0} ", vFirmnumber);
				ldt = ExecuteDataTable(lsQuery.ToString());
				// This needs at least one parameter row for the firm. With none, Rows[0] throws,
				// and the catch records the stack trace and rethrows.
				string vgetlastclrate = ldt.Rows[0]["cgetlastclrate"].ToString();
				string vgetfacevalue = ldt.Rows[0]["cgetfacevalue"].ToString();

				lWhereCond = string.Empty;

				// Doubling each single quote turns AB'C into AB''C, which Oracle reads back as
				// AB'C inside the quoted literals built below. A null stays null through the ?.
				// operator.
				vSLIPFROM = vSLIPFROM?.Replace("'", "''");
				vSLIPTO = vSLIPTO?.Replace("'", "''");
				vSETTLEMENTTYPE = vSETTLEMENTTYPE?.Replace("'", "''");
				vCMID = vCMID?.Replace("'", "''");
				vCFINANCIALYEAR = vCFINANCIALYEAR?.Replace("'", "''");
				vUsername = vUsername?.Replace("'", "''");

				// File types 3 and 10 share the on-market table. The RESPONSE and MARKET queries
				// then filter nfiletype by the value actually passed.
				if ((vFILETYPE == 3) || (vFILETYPE == 10))
				{
					// Both slip bounds are required; if either one is blank, no slip range is
					// applied.
					if ((!(string.IsNullOrWhiteSpace(vSLIPFROM))) && (!(string.IsNullOrWhiteSpace(vSLIPTO))))
					{
						// The slip number and serial are joined and compared as text, not as
						// numbers. For example, slip A with serial 10 gives "A10", which sorts
						// before "A9", so a range of "A1" to "A5" includes "A10".
						lWhereCond += string.Format(" and ( {0}.cslipno||to_char({0}.nserialno)>= '{1}' and {0}.cslipno||to_char({0}.nserialno)<= '{2}' ) ", "TBLCDSLONMARKET", vSLIPFROM, vSLIPTO);
					}

					// A nullable long compared with 0 is true when it is null, so the explicit
					// null check keeps a missing exchange id from adding a condition.
					if ((vEXCHANGEID != 0) && (vEXCHANGEID != null))
					{
						lWhereCond += string.Format(" and {0}.nexchangeid = {1} ", "TBLCDSLONMARKET", vEXCHANGEID);
					}

					if (!string.IsNullOrWhiteSpace(vSETTLEMENTTYPE))
					{
						lWhereCond += string.Format(" and {0}.csettlementtype = '{1}' ", "TBLCDSLONMARKET", vSETTLEMENTTYPE);
					}

					if (!string.IsNullOrWhiteSpace(vCMID))
					{
						lWhereCond += string.Format(" and {0}.ccmid = '{1}' ", "TBLCDSLONMARKET", vCMID);
					}

					if (vBPOALIST)
					{
						// Only instructions whose cpoainstruction is 'Y' or 'G' are kept.
						lWhereCond += string.Format(" and {0}.cpoainstruction in ('Y','G') ", "TBLCDSLONMARKET");
					}

					if (vBONLYINTREF)
					{
						// Both this flag and vBWITHOUTINTREF also require cstatusflag 'E'. If both
						// are set, the conditions "is not null" and "is null" contradict each
						// other and no rows match.
						lWhereCond += string.Format(" and {0}.CINSTRUCTIONREFERENCENO is not null and {0}.cstatusflag='E'", "TBLCDSLONMARKET");
					}

					if (vBWITHOUTINTREF)
					{
						lWhereCond += string.Format(" and {0}.CINSTRUCTIONREFERENCENO is null and {0}.cstatusflag='E'", "TBLCDSLONMARKET");
					}

					if (vBCLOSURE == false && vFormOption != "POA-MARKET FAIL")
					{
						// Negative serial numbers are left out unless vBCLOSURE is set. The
						// RESPONSE layout shows those negative-serial rows as 'Closure'.
						lWhereCond += string.Format(" and {0}.nserialno>=0 ", "TBLCDSLONMARKET");
					}

					if (vIsBranch == true)
					{
						// Format indexes {2} and {3} are used in both halves of the union, so the
						// firm and user go into each subquery. The filter reads
						// TBLCDSLCLMAST.cbranchcode, so it relies on the client master being in
						// the FROM list.
						lWhereCond += string.Format(" and {0}.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{1}' and tblCdslInetuser.nfirmnumber={2} and tblCdslInetuser.cOperator='{3}'"
													+ "   union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={2}  and TBLCDSLIESUBBRANCH.cOperator='{3}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", "TBLCDSLCLMAST", vCFINANCIALYEAR, vFirmnumber, vUsername);
					}

					if (vFormOption == "POA-MARKET RESPONSE")
					{
						// decode on sign(NSERIALNO) prints 'Closure' when the serial is negative,
						// and otherwise joins the slip and serial. For example, slip S with serial
						// 7 gives "S7", and serial -3 gives "Closure".
						lQuery.AppendFormat(" select TBLCDSLONMARKET.csettlementtype, decode(sign(TBLCDSLONMARKET.NSERIALNO), -1,'Closure', TBLCDSLONMARKET.cslipno||to_char(TBLCDSLONMARKET.NSERIALNO)) as cserialno, ");
						lQuery.AppendFormat("TBLCDSLONMARKET.ddateofissue,TBLCDSLONMARKET.dexecutiondate,TBLCDSLONMARKET.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLONMARKET.cisincode, ");
						// nqtydiff is the quantity not yet passed, with nulls taken as 0. For
						// example, quantity 100 with 60 passed gives 40, and quantity 100 with
						// nothing passed gives 100.
						lQuery.AppendFormat("TBLCDSLISIN.cisinshortname, TBLCDSLONMARKET.nquantity,  nvl(nquantitypassed, 0) as nqtypass,  nvl(nquantity, 0) - nvl(nquantitypassed, 0) as nqtydiff,   TBLCDSLONMARKET.cinstructionreferenceno, ");
						lQuery.AppendFormat("TBLCDSLONMARKET.nexchangeid,   TBLCDSLONMARKET.ccmid, TBLCDSLONMARKET.cmarkettype,TBLCDSLEXCH.cexctdesc ");
						// The inline view groups TBLCDSLEXCH by nexchangeid and keeps the smallest
						// short code. This gives one row per exchange id, so the outer join cannot
						// multiply instruction rows.
						lQuery.AppendFormat(" From TBLCDSLONMARKET, TBLCDSLISIN, TBLCDSLCLMAST, (select min(TBLCDSLEXCH.cexchshortcode)  as cexctdesc,TBLCDSLEXCH.nexchangeid from TBLCDSLEXCH group by TBLCDSLEXCH.nexchangeid ) TBLCDSLEXCH  ");
						lQuery.AppendFormat(" Where TBLCDSLONMARKET.cisincode = TBLCDSLISIN.cisincode ");
						lQuery.AppendFormat(" and TBLCDSLONMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber and  TBLCDSLONMARKET.cclientboid = TBLCDSLCLMAST.cclientboid ");
						// Here vFILETYPE itself is used, so both 3 and 10 work. The off-market and
						// inter-depository queries use a fixed 5 or 4 instead.
						lQuery.AppendFormat(" and TBLCDSLONMARKET.nfiletype = {0} ", vFILETYPE);
						lQuery.AppendFormat(" and TBLCDSLONMARKET.nexchangeid=TBLCDSLEXCH.nexchangeid(+) ");
						lQuery.AppendFormat(" and TBLCDSLONMARKET.nfirmnumber = {0} ", vFirmnumber);
						lQuery.AppendFormat(" and TBLCDSLONMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy"));
						lQuery.AppendFormat(" and TBLCDSLONMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTODATE.ToString("dd/MM/yyyy"));
						// Only instructions that have received an instruction reference number
						// appear in the RESPONSE layout.
						lQuery.AppendFormat(" and TBLCDSLONMARKET.cinstructionreferenceno is not null  ");
						if (!String.IsNullOrWhiteSpace(lWhereCond))
						{
							lQuery.AppendFormat("{0} ", lWhereCond);
						}
						// Rows are ordered by issue date, slip and serial, then by execution date.
						lQuery.AppendFormat(" order by TBLCDSLONMARKET.ddateofissue,TBLCDSLONMARKET.cslipno,TBLCDSLONMARKET.nserialno, TBLCDSLONMARKET.dexecutiondate ");
					}

					if (vFormOption == "POA-MARKET")
					{
						lQuery.AppendFormat(" select TBLCDSLONMARKET.csettlementtype, TBLCDSLONMARKET.cslipno||to_number(TBLCDSLONMARKET.nserialno) as cserialno, TBLCDSLONMARKET.ddateofissue, ");
						lQuery.AppendFormat(" TBLCDSLONMARKET.dexecutiondate, TBLCDSLONMARKET.cclientboid, TBLCDSLCLMAST.cclientname, ");
						lQuery.AppendFormat(" TBLCDSLONMARKET.cisincode, TBLCDSLISIN.cisinshortname, TBLCDSLONMARKET.nquantity, ");
						// Rejected instructions show the text 'Int Rejected' in place of their
						// reference number.
						lQuery.AppendFormat(" decode(TBLCDSLONMARKET.crejected, 'Y', 'Int Rejected', TBLCDSLONMARKET.cinstructionreferenceno) as cinstructionreferenceno, ");
						lQuery.AppendFormat(" TBLCDSLONMARKET.nexchangeid, TBLCDSLONMARKET.ccmid, TBLCDSLONMARKET.cmarkettype,TBLCDSLEXCH.cexctdesc, ");

						// nvalue is computed when the output is "Screen", or when another output
						// type has vBVALUATION set. Otherwise the column is a constant 0, so the
						// column set stays the same either way.
						if (vREPORTOUTPUTTYPE != "Screen")
						{
							if (vBVALUATION == true)
							{
								// nvalue is the quantity times the rate returned by
								// dpcdsl.closingrate(...).getrate(), called with the ISIN, the
								// execution date as dd/mm/yyyy text and the firm's face-value and
								// last-close flags.
								lQuery.AppendFormat("  (TBLCDSLONMARKET.nquantity*dpcdsl.closingrate(TBLCDSLONMARKET.cisincode,to_char(TBLCDSLONMARKET.dexecutiondate,'dd/mm/yyyy'),'{0}','{1}').getrate())  as nvalue, ", vgetfacevalue, vgetlastclrate);
							}
							else
							{
								lQuery.AppendFormat("  0 as nvalue, ");
							}

						}
						else
						{
							lQuery.AppendFormat("  (TBLCDSLONMARKET.nquantity*dpcdsl.closingrate(TBLCDSLONMARKET.cisincode,to_char(TBLCDSLONMARKET.dexecutiondate,'dd/mm/yyyy'),'{0}','{1}').getrate())  as nvalue, ", vgetfacevalue, vgetlastclrate);
						}

						// The on-market layout has no consideration table, so nconsiderationamt is
						// a constant 0. This keeps the column list aligned with the off-market and
						// inter-depository layouts.
						lQuery.AppendFormat("  TBLCDSLONMARKET.cmaker as cmaker,cpoainstruction,TBLCDSLONMARKET.cstatusflag, TBLCDSLERRORCDAS.cerrordescription as cerrorcode,TBLCDSLONMARKET.ntransaction,TBLCDSLONMARKET.nsubtransaction,0 as nconsiderationamt ");
						lQuery.AppendFormat("  from TBLCDSLONMARKET, TBLCDSLISIN, TBLCDSLCLMAST,TBLCDSLERRORCDAS,(select min(TBLCDSLEXCH.cexchshortcode)  as cexctdesc,TBLCDSLEXCH.nexchangeid from TBLCDSLEXCH group by TBLCDSLEXCH.nexchangeid ) TBLCDSLEXCH  ");
						lQuery.AppendFormat("  where (TBLCDSLONMARKET.cisincode = TBLCDSLISIN.cisincode) ");
						lQuery.AppendFormat("  and ((TBLCDSLONMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber) and ");
						lQuery.AppendFormat("  (TBLCDSLONMARKET.cclientboid = TBLCDSLCLMAST.cclientboid)) ");
						lQuery.AppendFormat("  and TBLCDSLONMARKET.nfiletype = {0} ", vFILETYPE);
						lQuery.AppendFormat("  and TBLCDSLONMARKET.nfirmnumber = {0} ", vFirmnumber);
						lQuery.AppendFormat("  and TBLCDSLONMARKET.nexchangeid=TBLCDSLEXCH.nexchangeid(+) ");
						// The error description is looked up through ccdslprobablestatus with an
						// outer join, so rows without a matching code keep a null cerrorcode.
						lQuery.AppendFormat("  and TBLCDSLONMARKET.ccdslprobablestatus = TBLCDSLERRORCDAS.cerrorcode(+) ");
						lQuery.AppendFormat("  and TBLCDSLONMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy"));
						lQuery.AppendFormat("  and TBLCDSLONMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTODATE.ToString("dd/MM/yyyy"));
						if (!String.IsNullOrWhiteSpace(lWhereCond))
						{
							lQuery.AppendFormat("{0} ", lWhereCond);
						}
						// Rows are ordered by issue date, slip and serial, then by transaction and
						// sub-transaction.
						lQuery.AppendFormat("  order by TBLCDSLONMARKET.ddateofissue, TBLCDSLONMARKET.cslipno,TBLCDSLONMARKET.nserialno,TBLCDSLONMARKET.ntransaction,TBLCDSLONMARKET.nsubtransaction  ");
					}

					if (vFormOption == "POA-MARKET FAIL")
					{
						// The FAIL layout reads response rows instead of the instruction table.
						// Its serial is turned into text with to_char, and there is no slip
						// prefix.
						lQuery.AppendFormat(" SELECT  TBLCDSLRESPONS.nfirmnumber,TBLCDSLRESPONS.cclientboid,to_char(TBLCDSLRESPONS.nserialno) as cserialno, ");
						lQuery.AppendFormat(" TBLCDSLRESPONS.ntransaction,TBLCDSLRESPONS.dexecutiondate,TBLCDSLRESPONS.cisincode,TBLCDSLRESPONS.nquantity, ");
						lQuery.AppendFormat("TBLCDSLRESPONS.csettlementtype ,TBLCDSLRESPONS.ccountercdslboid,TBLCDSLRESPONS.cinstructionreferenceno,TBLCDSLRESPONS.ccounterdpid, ");
						lQuery.AppendFormat("TBLCDSLRESPONS.nfiletype,TBLCDSLRESPONS.cerrorcode,TBLCDSLCLMAST.CCLIENTNAME, TBLCDSLISIN.CISINSHORTNAME ");
						lQuery.AppendFormat("  From TBLCDSLRESPONS, TBLCDSLISIN, TBLCDSLCLMAST ");
						// All three joins here are outer joins, so response rows with an unknown
						// ISIN or client still appear, with null names.
						lQuery.AppendFormat(" WHERE TBLCDSLRESPONS.CISINCODE = TBLCDSLISIN.CISINCODE(+) ");
						lQuery.AppendFormat("  AND TBLCDSLRESPONS.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER(+) ");
						lQuery.AppendFormat("  AND TBLCDSLRESPONS.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID(+) ");
						lQuery.AppendFormat("  AND TBLCDSLRESPONS.nfirmnumber = {0} ", vFirmnumber);
						// The date range here is on DEXECUTIONDATE, unlike the other layouts,
						// which use ddateofissue. nfiletype must equal vFILETYPE.
						lQuery.AppendFormat("  and (DEXECUTIONDATE >= to_date('{0}','dd/mm/yyyy')"
													+ "   and DEXECUTIONDATE <= to_date('{1}','dd/mm/yyyy'))"
													+ "    and NFILETYPE = {2} ", vFROMDATE.ToString("dd/MM/yyyy"), vTODATE.ToString("dd/MM/yyyy"), vFILETYPE);
						if (!String.IsNullOrWhiteSpace(lWhereCond))
						{
							lQuery.AppendFormat("{0} ", lWhereCond);
						}
						// cserialno is text, so serials sort character by character: "10" comes
						// before "9".
						lQuery.AppendFormat(" ORDER BY TBLCDSLRESPONS.nfiletype, cserialno ");
					}
				}

				// The off-market block builds the same slip, POA, reference, closure and branch
				// filters as the on-market block. It has no exchange, settlement-type or CMID
				// filters.
				if (vFILETYPE == 5) // Offmarket
				{
					if ((!(string.IsNullOrWhiteSpace(vSLIPFROM))) && (!(string.IsNullOrWhiteSpace(vSLIPTO))))
					{
						lWhereCond += string.Format(" and ( {0}.cslipno||to_char({0}.nserialno)>= '{1}' and {0}.cslipno||to_char({0}.nserialno)<= '{2}' ) ", "TBLCDSLOFFMARKET", vSLIPFROM, vSLIPTO);
					}

					if (vBPOALIST)
					{
						lWhereCond += string.Format(" and {0}.cpoainstruction in ('Y','G') ", "TBLCDSLOFFMARKET");
					}

					if (vBONLYINTREF)
					{
						lWhereCond += string.Format(" and {0}.CINSTRUCTIONREFERENCENO is not null and {0}.cstatusflag='E'", "TBLCDSLOFFMARKET");
					}

					if (vBWITHOUTINTREF)
					{
						lWhereCond += string.Format(" and {0}.CINSTRUCTIONREFERENCENO is null and {0}.cstatusflag='E'", "TBLCDSLOFFMARKET");
					}

					if (vBCLOSURE == false && vFormOption != "POA-MARKET FAIL")
					{
						lWhereCond += string.Format(" and {0}.nserialno>=0 ", "TBLCDSLOFFMARKET");
					}

					if (vIsBranch == true)
					{
						lWhereCond += string.Format(" and {0}.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{1}' and tblCdslInetuser.nfirmnumber={2} and tblCdslInetuser.cOperator='{3}'"
													+ "   union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={2}  and TBLCDSLIESUBBRANCH.cOperator='{3}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", "TBLCDSLCLMAST", vCFINANCIALYEAR, vFirmnumber, vUsername);
					}

					if (vFormOption == "POA-MARKET RESPONSE")
					{
						lQuery.AppendFormat(" select TBLCDSLOFFMARKET.csettlementtype, decode(sign(TBLCDSLOFFMARKET.NSERIALNO), -1,'Closure', TBLCDSLOFFMARKET.cslipno||to_char(TBLCDSLOFFMARKET.NSERIALNO)) as cserialno, ");
						lQuery.AppendFormat("TBLCDSLOFFMARKET.ddateofissue,TBLCDSLOFFMARKET.dexecutiondate,TBLCDSLOFFMARKET.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLOFFMARKET.cisincode, ");
						lQuery.AppendFormat("TBLCDSLISIN.cisinshortname, TBLCDSLOFFMARKET.nquantity,  nvl(nquantitypassed, 0) as nqtypass,  nvl(nquantity, 0) - nvl(nquantitypassed, 0) as nqtydiff,   TBLCDSLOFFMARKET.cinstructionreferenceno, ");
						// The counterparty BO id is aliased as ccmid, so callers find the same
						// column name as in the on-market layout.
						lQuery.AppendFormat("TBLCDSLOFFMARKET.nexchangeid,   TBLCDSLOFFMARKET.ccountercdslboid as ccmid, TBLCDSLOFFMARKET.cmarkettype,TBLCDSLEXCH.cexctdesc ");
						lQuery.AppendFormat(" From TBLCDSLOFFMARKET, TBLCDSLISIN, TBLCDSLCLMAST , (select min(TBLCDSLEXCH.cexchshortcode)  as cexctdesc,TBLCDSLEXCH.nexchangeid from TBLCDSLEXCH group by TBLCDSLEXCH.nexchangeid ) TBLCDSLEXCH ");
						lQuery.AppendFormat(" Where TBLCDSLOFFMARKET.cisincode = TBLCDSLISIN.cisincode ");
						lQuery.AppendFormat(" and TBLCDSLOFFMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber and  TBLCDSLOFFMARKET.cclientboid = TBLCDSLCLMAST.cclientboid ");
						// nfiletype is fixed at 5 here, matching the condition on this block.
						lQuery.AppendFormat(" and TBLCDSLOFFMARKET.nfiletype = 5 ");
						lQuery.AppendFormat(" and TBLCDSLOFFMARKET.nexchangeid=TBLCDSLEXCH.nexchangeid(+) ");
						lQuery.AppendFormat(" and TBLCDSLOFFMARKET.nfirmnumber = {0} ", vFirmnumber);
						lQuery.AppendFormat(" and TBLCDSLOFFMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy"));
						lQuery.AppendFormat(" and TBLCDSLOFFMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTODATE.ToString("dd/MM/yyyy"));
						lQuery.AppendFormat(" and TBLCDSLOFFMARKET.cinstructionreferenceno is not null  ");
						if (!String.IsNullOrWhiteSpace(lWhereCond))
						{
							lQuery.AppendFormat("{0} ", lWhereCond);
						}
						lQuery.AppendFormat(" order by TBLCDSLOFFMARKET.ddateofissue,TBLCDSLOFFMARKET.cslipno,TBLCDSLOFFMARKET.nserialno, TBLCDSLOFFMARKET.dexecutiondate ");
					}

					if (vFormOption == "POA-MARKET")
					{
						lQuery.AppendFormat("  select TBLCDSLOFFMARKET.csettlementtype, TBLCDSLOFFMARKET.cslipno||to_char(TBLCDSLOFFMARKET.nserialno) as cserialno, TBLCDSLOFFMARKET.ddateofissue, ");
						lQuery.AppendFormat("  TBLCDSLOFFMARKET.dexecutiondate, TBLCDSLOFFMARKET.cclientboid, TBLCDSLCLMAST.cclientname, ");
						lQuery.AppendFormat("  TBLCDSLOFFMARKET.cisincode, TBLCDSLISIN.cisinshortname, TBLCDSLOFFMARKET.nquantity, ");
						// As in the on-market layout, rejected instructions show 'Int Rejected'
						// instead of the reference number.
						lQuery.AppendFormat("  decode(TBLCDSLOFFMARKET.crejected, 'Y', 'Int Rejected', TBLCDSLOFFMARKET.cinstructionreferenceno) as cinstructionreferenceno, TBLCDSLOFFMARKET.nexchangeid, ");
						lQuery.AppendFormat("  ccountercdslboid as ccmid, TBLCDSLOFFMARKET.cmarkettype,TBLCDSLEXCH.cexctdesc, ");

						// The valuation choice is the same as in the on-market block: always
						// computed for "Screen", otherwise only when vBVALUATION is set.
						if (vREPORTOUTPUTTYPE != "Screen")
						{
							if (vBVALUATION == true)
							{
								lQuery.AppendFormat("  (TBLCDSLOFFMARKET.nquantity*dpcdsl.closingrate(TBLCDSLOFFMARKET.cisincode,to_char(TBLCDSLOFFMARKET.dexecutiondate,'dd/mm/yyyy'),'{0}','{1}').getrate())  as nvalue, ", vgetfacevalue, vgetlastclrate);
							}
							else
							{
								lQuery.AppendFormat("  0 as nvalue, ");
							}

						}
						else
						{
							lQuery.AppendFormat("  (TBLCDSLOFFMARKET.nquantity*dpcdsl.closingrate(TBLCDSLOFFMARKET.cisincode,to_char(TBLCDSLOFFMARKET.dexecutiondate,'dd/mm/yyyy'),'{0}','{1}').getrate())  as nvalue, ", vgetfacevalue, vgetlastclrate);
						}

						// nconsiderationamt comes from TBLCDSLOFFMARKETAMT. It is null when no
						// amount row matches.
						lQuery.AppendFormat("  TBLCDSLOFFMARKET.cmaker as cmaker,cpoainstruction,TBLCDSLOFFMARKET.cstatusflag,TBLCDSLERRORCDAS.cerrordescription as cerrorcode,TBLCDSLOFFMARKET.ntransaction,TBLCDSLOFFMARKET.nsubtransaction,TBLCDSLOFFMARKETAMT.nconsiderationamt  ");
						lQuery.AppendFormat("  from TBLCDSLOFFMARKET,TBLCDSLOFFMARKETAMT, TBLCDSLISIN, TBLCDSLCLMAST,TBLCDSLERRORCDAS,( select min(TBLCDSLEXCH.cexchshortcode)  as cexctdesc,TBLCDSLEXCH.nexchangeid from TBLCDSLEXCH group by TBLCDSLEXCH.nexchangeid ) TBLCDSLEXCH  ");
						lQuery.AppendFormat("  where (TBLCDSLOFFMARKET.cisincode = TBLCDSLISIN.cisincode) ");
						lQuery.AppendFormat("  and ((TBLCDSLOFFMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber) and  (TBLCDSLOFFMARKET.cclientboid = TBLCDSLCLMAST.cclientboid)) ");
						lQuery.AppendFormat("  and TBLCDSLOFFMARKET.nfirmnumber = {0} ", vFirmnumber);
						lQuery.AppendFormat("  and TBLCDSLOFFMARKET.nexchangeid=TBLCDSLEXCH.nexchangeid(+) ");
						// For off-market rows, the error description is looked up through
						// cerrorcode rather than ccdslprobablestatus.
						lQuery.AppendFormat("  and TBLCDSLOFFMARKET.cerrorcode = TBLCDSLERRORCDAS.cerrorcode(+) ");
						// The amount table is outer-joined on firm, slip and serial. All three
						// conditions carry (+), so it stays an outer join, and each instruction
						// row gets at most the amount rows matching that exact key.
						lQuery.AppendFormat("  and TBLCDSLOFFMARKET.nfirmnumber=TBLCDSLOFFMARKETAMT.nfirmnumber(+) ");
						lQuery.AppendFormat("  and TBLCDSLOFFMARKET.CSLIPNO=TBLCDSLOFFMARKETAMT.CSLIPNO(+) ");
						lQuery.AppendFormat("  and TBLCDSLOFFMARKET.NSERIALNO=TBLCDSLOFFMARKETAMT.NSERIALNO(+) ");
						lQuery.AppendFormat("  and TBLCDSLOFFMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy"));
						lQuery.AppendFormat("  and TBLCDSLOFFMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTODATE.ToString("dd/MM/yyyy"));
						if (!String.IsNullOrWhiteSpace(lWhereCond))
						{
							lQuery.AppendFormat("{0} ", lWhereCond);
						}
						lQuery.AppendFormat("  order by TBLCDSLOFFMARKET.ddateofissue,TBLCDSLOFFMARKET.cslipno, TBLCDSLOFFMARKET.nserialno,TBLCDSLOFFMARKET.ntransaction,TBLCDSLOFFMARKET.nsubtransaction   ");
					}

					if (vFormOption == "POA-MARKET FAIL")
					{
						// The FAIL query is the same as in the on-market block, and it is still
						// filtered by the caller's vFILETYPE.
						lQuery.AppendFormat(" SELECT  TBLCDSLRESPONS.nfirmnumber,TBLCDSLRESPONS.cclientboid,to_char(TBLCDSLRESPONS.nserialno) as cserialno, ");
						lQuery.AppendFormat(" TBLCDSLRESPONS.ntransaction,TBLCDSLRESPONS.dexecutiondate,TBLCDSLRESPONS.cisincode,TBLCDSLRESPONS.nquantity, ");
						lQuery.AppendFormat("TBLCDSLRESPONS.csettlementtype ,TBLCDSLRESPONS.ccountercdslboid,TBLCDSLRESPONS.cinstructionreferenceno,TBLCDSLRESPONS.ccounterdpid, ");
						lQuery.AppendFormat("TBLCDSLRESPONS.nfiletype,TBLCDSLRESPONS.cerrorcode,TBLCDSLCLMAST.CCLIENTNAME, TBLCDSLISIN.CISINSHORTNAME ");
						lQuery.AppendFormat("  From TBLCDSLRESPONS, TBLCDSLISIN, TBLCDSLCLMAST ");
						lQuery.AppendFormat(" WHERE TBLCDSLRESPONS.CISINCODE = TBLCDSLISIN.CISINCODE(+) ");
						lQuery.AppendFormat("  AND TBLCDSLRESPONS.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER(+) ");
						lQuery.AppendFormat("  AND TBLCDSLRESPONS.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID(+) ");
						lQuery.AppendFormat("  AND TBLCDSLRESPONS.nfirmnumber = {0} ", vFirmnumber);
						lQuery.AppendFormat("  and (DEXECUTIONDATE >= to_date('{0}','dd/mm/yyyy')"
													+ "   and DEXECUTIONDATE <= to_date('{1}','dd/mm/yyyy') )"
													+ "   and NFILETYPE = {2} ", vFROMDATE.ToString("dd/MM/yyyy"), vTODATE.ToString("dd/MM/yyyy"), vFILETYPE);
						if (!String.IsNullOrWhiteSpace(lWhereCond))
						{
							lQuery.AppendFormat("{0} ", lWhereCond);
						}
						// As in the on-market FAIL query, the text serial sorts "10" before "9".
						lQuery.AppendFormat(" ORDER BY TBLCDSLRESPONS.nfiletype, cSERIALNO ");
					}
				}

				// The inter-depository block uses the same filter set as the off-market block,
				// applied to TBLCDSLINTERDEPOSITORY.
				if (vFILETYPE == 4) // Inter
				{
					if ((!(string.IsNullOrWhiteSpace(vSLIPFROM))) && (!(string.IsNullOrWhiteSpace(vSLIPTO))))
					{
						lWhereCond += string.Format(" and ( {0}.cslipno||to_char({0}.nserialno)>= '{1}' and {0}.cslipno||to_char({0}.nserialno)<= '{2}' ) ", "TBLCDSLINTERDEPOSITORY", vSLIPFROM, vSLIPTO);
					}

					if (vBPOALIST)
					{
						lWhereCond += string.Format(" and {0}.cpoainstruction in ('Y','G') ", "TBLCDSLINTERDEPOSITORY");
					}

					if (vBONLYINTREF)
					{
						lWhereCond += string.Format(" and {0}.CINSTRUCTIONREFERENCENO is not null and {0}.cstatusflag='E'", "TBLCDSLINTERDEPOSITORY");
					}

					if (vBWITHOUTINTREF)
					{
						lWhereCond += string.Format(" and {0}.CINSTRUCTIONREFERENCENO is null and {0}.cstatusflag='E'", "TBLCDSLINTERDEPOSITORY");
					}

					if (vBCLOSURE == false && vFormOption != "POA-MARKET FAIL")
					{
						lWhereCond += string.Format(" and {0}.nserialno>=0 ", "TBLCDSLINTERDEPOSITORY");
					}

					if (vIsBranch == true)
					{
						lWhereCond += string.Format(" and {0}.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{1}' and tblCdslInetuser.nfirmnumber={2} and tblCdslInetuser.cOperator='{3}'"
													+ "   union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={2}  and TBLCDSLIESUBBRANCH.cOperator='{3}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", "TBLCDSLCLMAST", vCFINANCIALYEAR, vFirmnumber, vUsername);
					}

					if (vFormOption == "POA-MARKET RESPONSE")
					{
						lQuery.AppendFormat(" select TBLCDSLINTERDEPOSITORY.csettlementtype, decode(sign(TBLCDSLINTERDEPOSITORY.NSERIALNO), -1,'Closure', TBLCDSLINTERDEPOSITORY.cslipno||to_char(TBLCDSLINTERDEPOSITORY.NSERIALNO)) as cserialno, ");
						lQuery.AppendFormat("TBLCDSLINTERDEPOSITORY.ddateofissue,TBLCDSLINTERDEPOSITORY.dexecutiondate,TBLCDSLINTERDEPOSITORY.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLINTERDEPOSITORY.cisincode, ");
						lQuery.AppendFormat("TBLCDSLISIN.cisinshortname, TBLCDSLINTERDEPOSITORY.nquantity,  nvl(nquantitypassed, 0) as nqtypass,  nvl(nquantity, 0) - nvl(nquantitypassed, 0) as nqtydiff,   TBLCDSLINTERDEPOSITORY.cinstructionreferenceno, ");
						// ccmid joins the counter DP id and the counter BO id, with a missing part
						// replaced by a single space. For example, DP id X with no BO id gives "X
						// ".
						lQuery.AppendFormat("TBLCDSLINTERDEPOSITORY.nexchangeid,   nvl(TBLCDSLINTERDEPOSITORY.ccounterdpid, ' ') ||   nvl(TBLCDSLINTERDEPOSITORY.ccounterboid, ' ') as ccmid, TBLCDSLINTERDEPOSITORY.cmarkettype,TBLCDSLEXCH.cexctdesc  ");
						lQuery.AppendFormat(" From TBLCDSLINTERDEPOSITORY, TBLCDSLISIN, TBLCDSLCLMAST, (select min(TBLCDSLEXCH.cexchshortcode)  as cexctdesc,TBLCDSLEXCH.nexchangeid from TBLCDSLEXCH group by TBLCDSLEXCH.nexchangeid ) TBLCDSLEXCH  ");
						lQuery.AppendFormat(" Where TBLCDSLINTERDEPOSITORY.cisincode = TBLCDSLISIN.cisincode ");
						lQuery.AppendFormat(" and TBLCDSLINTERDEPOSITORY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber and  TBLCDSLINTERDEPOSITORY.cclientboid = TBLCDSLCLMAST.cclientboid ");
						// nfiletype is fixed at 4 for this table.
						lQuery.AppendFormat(" and TBLCDSLINTERDEPOSITORY.nfiletype = 4 ");
						lQuery.AppendFormat(" and TBLCDSLINTERDEPOSITORY.nexchangeid=TBLCDSLEXCH.nexchangeid(+) ");
						lQuery.AppendFormat(" and TBLCDSLINTERDEPOSITORY.nfirmnumber = {0} ", vFirmnumber);
						lQuery.AppendFormat(" and TBLCDSLINTERDEPOSITORY.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy"));
						lQuery.AppendFormat(" and TBLCDSLINTERDEPOSITORY.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTODATE.ToString("dd/MM/yyyy"));
						lQuery.AppendFormat(" and TBLCDSLINTERDEPOSITORY.cinstructionreferenceno is not null  ");
						if (!String.IsNullOrWhiteSpace(lWhereCond))
						{
							lQuery.AppendFormat("{0} ", lWhereCond);
						}
						lQuery.AppendFormat(" order by TBLCDSLINTERDEPOSITORY.ddateofissue,TBLCDSLINTERDEPOSITORY.cslipno,TBLCDSLINTERDEPOSITORY.nserialno, TBLCDSLINTERDEPOSITORY.dexecutiondate ");
					}

					if (vFormOption == "POA-MARKET")
					{
						lQuery.AppendFormat("  select TBLCDSLINTERDEPOSITORY.csettlementtype, TBLCDSLINTERDEPOSITORY.cslipno||to_char(TBLCDSLINTERDEPOSITORY.nserialno) as cserialno, TBLCDSLINTERDEPOSITORY.ddateofissue, TBLCDSLINTERDEPOSITORY.dexecutiondate, ");
						lQuery.AppendFormat("  TBLCDSLINTERDEPOSITORY.cclientboid, TBLCDSLCLMAST.cclientname, TBLCDSLINTERDEPOSITORY.cisincode,TBLCDSLISIN.cisinshortname, TBLCDSLINTERDEPOSITORY.nquantity, ");
						lQuery.AppendFormat("  decode(TBLCDSLINTERDEPOSITORY.crejected, 'Y', 'Int Rejected', TBLCDSLINTERDEPOSITORY.cinstructionreferenceno) as cinstructionreferenceno, TBLCDSLINTERDEPOSITORY.nexchangeid, ");
						// This is the same counterparty build as in the RESPONSE layout, so both
						// layouts return a ccmid column.
						lQuery.AppendFormat("  nvl(TBLCDSLINTERDEPOSITORY.ccounterdpid, ' ') ||   nvl(TBLCDSLINTERDEPOSITORY.ccounterboid, ' ') as ccmid, TBLCDSLINTERDEPOSITORY.cmarkettype,TBLCDSLEXCH.cexctdesc, ");

						if (vREPORTOUTPUTTYPE != "Screen")
						{
							if (vBVALUATION == true)
							{
								lQuery.AppendFormat("  (TBLCDSLINTERDEPOSITORY.nquantity*dpcdsl.closingrate(TBLCDSLINTERDEPOSITORY.cisincode,to_char(TBLCDSLINTERDEPOSITORY.dexecutiondate,'dd/mm/yyyy'),'{0}','{1}').getrate())  as nvalue, ", vgetfacevalue, vgetlastclrate);
							}
							else
							{
								lQuery.AppendFormat("  0 as nvalue, ");
							}

						}
						else
						{
							lQuery.AppendFormat("  (TBLCDSLINTERDEPOSITORY.nquantity*dpcdsl.closingrate(TBLCDSLINTERDEPOSITORY.cisincode,to_char(TBLCDSLINTERDEPOSITORY.dexecutiondate,'dd/mm/yyyy'),'{0}','{1}').getrate())  as nvalue, ", vgetfacevalue, vgetlastclrate);
						}

						// nconsiderationamt comes from TBLCDSLINTERDEPOSITORYAMT, which is
						// outer-joined below on firm, slip and serial. It is null when no amount
						// row matches.
						lQuery.AppendFormat("  TBLCDSLINTERDEPOSITORY.cmaker as cmaker,cpoainstruction,TBLCDSLINTERDEPOSITORY.cstatusflag, TBLCDSLERRORCDAS.cerrordescription as cerrorcode,TBLCDSLINTERDEPOSITORY.ntransaction,TBLCDSLINTERDEPOSITORY.nsubtransaction,TBLCDSLINTERDEPOSITORYAMT.nconsiderationamt  ");
						lQuery.AppendFormat("  from TBLCDSLINTERDEPOSITORY,TBLCDSLINTERDEPOSITORYAMT, TBLCDSLISIN, TBLCDSLCLMAST,TBLCDSLERRORCDAS,( select min(TBLCDSLEXCH.cexchshortcode)  as cexctdesc,TBLCDSLEXCH.nexchangeid from TBLCDSLEXCH group by TBLCDSLEXCH.nexchangeid ) TBLCDSLEXCH   ");
						lQuery.AppendFormat("  where (TBLCDSLINTERDEPOSITORY.cisincode = TBLCDSLISIN.cisincode) ");
						lQuery.AppendFormat("  and ((TBLCDSLINTERDEPOSITORY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber) ");
						lQuery.AppendFormat("  and (TBLCDSLINTERDEPOSITORY.cclientboid = TBLCDSLCLMAST.cclientboid)) ");
						lQuery.AppendFormat("  and TBLCDSLINTERDEPOSITORY.nfirmnumber = {0} ", vFirmnumber);
						lQuery.AppendFormat(" and TBLCDSLINTERDEPOSITORY.nexchangeid=TBLCDSLEXCH.nexchangeid(+) ");
						lQuery.AppendFormat("  and TBLCDSLINTERDEPOSITORY.nfirmnumber=TBLCDSLINTERDEPOSITORYAMT.nfirmnumber(+) ");
						lQuery.AppendFormat("  and TBLCDSLINTERDEPOSITORY.CSLIPNO=TBLCDSLINTERDEPOSITORYAMT.CSLIPNO(+) ");
						lQuery.AppendFormat("  and TBLCDSLINTERDEPOSITORY.NSERIALNO=TBLCDSLINTERDEPOSITORYAMT.NSERIALNO(+) ");
						lQuery.AppendFormat("  and TBLCDSLINTERDEPOSITORY.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy"));
						lQuery.AppendFormat("  and TBLCDSLINTERDEPOSITORY.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vTODATE.ToString("dd/MM/yyyy"));
						// For inter-depository rows, the error description is looked up through
						// cerrorcode1.
						lQuery.AppendFormat(" and TBLCDSLINTERDEPOSITORY.cerrorcode1 = TBLCDSLERRORCDAS.cerrorcode(+) ");
						if (!String.IsNullOrWhiteSpace(lWhereCond))
						{
							lQuery.AppendFormat("{0} ", lWhereCond);
						}
						lQuery.AppendFormat("  order by TBLCDSLINTERDEPOSITORY.ddateofissue,TBLCDSLINTERDEPOSITORY.cslipno, TBLCDSLINTERDEPOSITORY.nserialno,TBLCDSLINTERDEPOSITORY.ntransaction,TBLCDSLINTERDEPOSITORY.nsubtransaction ");
					}

					if (vFormOption == "POA-MARKET FAIL")
					{
						// This FAIL query matches the other two blocks. Only the nfiletype filter
						// varies, and it comes from vFILETYPE.
						lQuery.AppendFormat(" SELECT  TBLCDSLRESPONS.nfirmnumber,TBLCDSLRESPONS.cclientboid,to_char(TBLCDSLRESPONS.nserialno) as cserialno, ");
						lQuery.AppendFormat(" TBLCDSLRESPONS.ntransaction,TBLCDSLRESPONS.dexecutiondate,TBLCDSLRESPONS.cisincode,TBLCDSLRESPONS.nquantity, ");
						lQuery.AppendFormat("TBLCDSLRESPONS.csettlementtype ,TBLCDSLRESPONS.ccountercdslboid,TBLCDSLRESPONS.cinstructionreferenceno,TBLCDSLRESPONS.ccounterdpid, ");
						lQuery.AppendFormat("TBLCDSLRESPONS.nfiletype,TBLCDSLRESPONS.cerrorcode,TBLCDSLCLMAST.CCLIENTNAME, TBLCDSLISIN.CISINSHORTNAME ");
						lQuery.AppendFormat("  From TBLCDSLRESPONS, TBLCDSLISIN, TBLCDSLCLMAST ");
						lQuery.AppendFormat(" WHERE TBLCDSLRESPONS.CISINCODE = TBLCDSLISIN.CISINCODE(+) ");
						lQuery.AppendFormat("  AND TBLCDSLRESPONS.NFIRMNUMBER = TBLCDSLCLMAST.NFIRMNUMBER(+) ");
						lQuery.AppendFormat("  AND TBLCDSLRESPONS.CCLIENTBOID = TBLCDSLCLMAST.CCLIENTBOID(+) ");
						lQuery.AppendFormat("  AND TBLCDSLRESPONS.nfirmnumber = {0} ", vFirmnumber);
						lQuery.AppendFormat("  and (DEXECUTIONDATE >= to_date('{0}','dd/mm/yyyy')"
													+ "   and DEXECUTIONDATE <= to_date('{1}','dd/mm/yyyy'))"
													+ "    and NFILETYPE = {2} ", vFROMDATE.ToString("dd/MM/yyyy"), vTODATE.ToString("dd/MM/yyyy"), vFILETYPE);
						if (!String.IsNullOrWhiteSpace(lWhereCond))
						{
							lQuery.AppendFormat("{0} ", lWhereCond);
						}
						lQuery.AppendFormat(" ORDER BY TBLCDSLRESPONS.nfiletype, cSERIALNO ");
					}
				}

				// The full query text is stored before it runs, so a successful call leaves "OK"
				// followed by the query in lcErrorMessage.
				lcErrorMessage = "OK" + lQuery.ToString();
				return ExecuteDataTable(lQuery.ToString());
			}
			catch (Exception exp)
			{
				// The caller gets the stack trace through the ref parameter, plus the partial
				// query text when lbReturnError is true. It then still receives the original
				// exception through the rethrow.
				lcErrorMessage = "Error : " + exp.StackTrace.ToString();
				if (lbReturnError == true)
				{
					lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lQuery.ToString();
				}
				throw;
			}
		}
	}
}
