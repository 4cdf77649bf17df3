/*
 * Builds Oracle-style report SQL as text and runs it through ExecuteDataTable or
 * ExecuteQueryUsingThread. There are three reports: obligatory bill charges per client over a date
 * range, counts of active clients by occupation and risk flag category, and family-wise holdings
 * on a date with optional valuation. Each method appends fixed clauses and embeds the firm number
 * and dates, formatted dd/MM/yyyy, directly in the text. It can also add a branch restriction
 * built from the login user's branches and sub-branches. The holding report reads rate settings
 * from TBLCDSLPARAMETER first, picks one of two query shapes on vIsnewrate, and sends the holding
 * query together with a notes query. ToSqlStringList turns a comma-separated family code list into
 * a quoted SQL IN list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Returns one row per client, transaction date, fee code and bill number, with the summed
        /// bill amount and the four GST tax columns, for bills dated from vFromdate to vTodate
        /// inclusive. On any exception lcErrorMessage holds the stack trace, plus the SQL when
        /// lbReturnError is true, and the exception is rethrown.
        /// </summary>
        public DataTable GetClientBillFeesChgData(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string IsBranchLogin, string UserName, string Financialyear, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Declared outside the try so the catch block can still append the partly or fully
            // built SQL to the error message.
            var lcSQLStatement = new StringBuilder();
            try
            {
                #region OBLIGETARY CHARGE QUERY

                lcSQLStatement.AppendLine("   select t.cclientboid,tblcdslclmast.cclientname,tblcdslclmast.cbranchcode,tblcdslclmast.cfamilycode,t.dtransactiondate,t.nfeescode,tblcdsldpclfees.cnewfeesdescription, ");
                // The manual rate wins whenever it is positive. A row with nmanualrate 30 and
                // nrateapplied 25 adds 30, while nmanualrate 0 or below falls back to 25; the
                // chosen values are then summed per group.
                lcSQLStatement.AppendLine(" t.nbillnumber,sum(case when t.nmanualrate>0 then t.nmanualrate else t.nrateapplied end) as nbillamount, ");
                lcSQLStatement.AppendLine(" sum(t.ncgststax) as ncgststax,sum(t.nsgststax) as nsgststax,sum(t.nigststax) as nigststax,sum(t.nugststax) as nugststax ");
                // Comma joins with the where conditions below act as inner joins, so a bill whose
                // client or fee code has no master row is dropped.
                lcSQLStatement.AppendLine("  from tblcdslobligetorybill t,tblcdslclmast,tblcdsldpclfees ");
                lcSQLStatement.AppendLine(" where ");
                lcSQLStatement.AppendLine("  t.cclientboid=tblcdslclmast.cclientboid  ");
                lcSQLStatement.AppendLine(" and t.nfirmnumber=tblcdslclmast.nfirmnumber ");
                lcSQLStatement.AppendLine(" and t.nfeescode=tblcdsldpclfees.nfeescode ");
                // AppendFormat adds no line break, so each fragment starts with a space to keep it
                // apart from the previous clause.
                lcSQLStatement.AppendFormat("  and t.nfirmnumber = {0} ", vFirmnumber);
                // The C# dates are rendered as dd/MM/yyyy text and parsed back by to_date with the
                // matching mask; both bounds use inclusive comparisons.
                lcSQLStatement.AppendFormat("  and t.dtransactiondate >= to_date('{0}', 'dd/mm/yyyy')", vFromdate.ToString("dd/MM/yyyy"));
                lcSQLStatement.AppendFormat("  and t.dtransactiondate <= to_date('{0}', 'dd/mm/yyyy')", vTodate.ToString("dd/MM/yyyy"));
                // Only the exact string "Y" turns on the branch restriction; any other value,
                // including lowercase y or null, reports over all branches of the firm.
                if (IsBranchLogin == "Y")
                {
                    // Opens a parenthesised subquery listing the branches assigned to this
                    // operator for the financial year. The next append supplies the union and the
                    // closing parenthesis, so the two must stay together and in this order. Single
                    // quotes in the year and user name are doubled so they stay inside the SQL
                    // literals, and a null value formats as empty text.
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    "
                                                 , Financialyear?.Replace("'", "''"), vFirmnumber, UserName?.Replace("'", "''"));
                    // Adds the sub-branches the operator may log into, marked by Callowdplogin
                    // 'Y'; union also removes branch codes that appear in both sources.
                    lcSQLStatement.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, UserName?.Replace("'", "''"));
                }
                // The group by must list every selected non-aggregated column, so a column added
                // to the select above needs a matching entry here.
                lcSQLStatement.AppendFormat(" group by  t.cclientboid,tblcdslclmast.cclientname,tblcdslclmast.cbranchcode,tblcdslclmast.cfamilycode,t.dtransactiondate,t.nfeescode,tblcdsldpclfees.cnewfeesdescription,  t.nbillnumber ");
                // Rows come back ordered by client and then transaction date.
                lcSQLStatement.AppendLine("   order by  t.cclientboid ,t.dtransactiondate ");

                #endregion OBLIGETARY CHARGE QUERY

                lcErrorMessage = "OK";
                return ExecuteDataTable(lcSQLStatement.ToString());
            }
            catch (Exception ex)
            {
                // Stores the stack trace rather than the exception message. Because lcErrorMessage
                // is a ref parameter, the caller's variable keeps this text after the rethrow
                // below.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " +
                                     lcSQLStatement.ToString();
                }
                // A bare throw rethrows the same exception with its original stack trace, so the
                // caller must still handle it.
                throw;
            }
        }

        /// <summary>
        /// Counts active clients per customer occupation and splits the counts by flag category.
        /// The inner query pivots tblcdslclflagdetails into one row per client with counts for
        /// categories L, M, H and S. The CTE clrecords sums these per occupation, and the final
        /// select replaces the occupation number with its type text. There is no try/catch, so
        /// failures from ExecuteDataTable reach the caller directly, and lcErrorMessage already
        /// reads OK at that point.
        /// </summary>
        public DataTable GetDataForClientRisk(long vFirmnumber, bool vIsBranch, string vFinancialyear, string vUsername, ref string lcErrorMessage, bool lbReturnError = false)
        {
            var lcSQLStatement = string.Empty;

            lcSQLStatement = "   with clrecords as  ";
            // nrecs counts the joined rows with a non-null occupation in each occupation group.
            lcSQLStatement += "  (select tblcdslcldetails.ncustomeroccupation, count(tblcdslcldetails.ncustomeroccupation) as nrecs,   ";
            lcSQLStatement += "          sum(clcategory.lowrisk) as lowrisk, sum(clcategory.mediumrisk) as mediumrisk, sum(clcategory.highrisk) as highrisk, sum(clcategory.spcategory) as spcategory  ";
            lcSQLStatement += "     from tblcdslcldetails,                                                                                    ";
            lcSQLStatement += "          (select *                                                                                            ";
            lcSQLStatement += "              from (select nfirmnumber, cclientboid, ccategory                                                 ";
            lcSQLStatement += "                       from tblcdslclflagdetails                                                               ";
            // Flags are taken only for the requested firm before pivoting, so the category counts
            // never mix firms.
            lcSQLStatement += string.Format("   where nfirmnumber={0} ) ", vFirmnumber);
            // pivot(count(*)) turns category values into columns. For example, a client with two H
            // rows and one L row yields lowrisk 1, mediumrisk 0, highrisk 2 and spcategory 0.
            // Category values other than these four add to no column.
            lcSQLStatement += "            pivot(count(*)                                                                                     ";
            lcSQLStatement += "               for ccategory in('L' lowrisk, 'M' mediumrisk, 'H' highrisk, 'S' spcategory))) clcategory,tblcdslclmast        ";
            lcSQLStatement += string.Format("     where tblcdslcldetails.nfirmnumber ={0}  ", vFirmnumber);
            // Joining on clcategory is an inner join, so clients with no flag rows at all are left
            // out of every count.
            lcSQLStatement += "      and tblcdslcldetails.nfirmnumber = clcategory.nfirmnumber                                                ";
            lcSQLStatement += "      and tblcdslcldetails.cclientboid = clcategory.cclientboid                                                ";
            lcSQLStatement += "      and tblcdslcldetails.nfirmnumber = tblcdslclmast.nfirmnumber                                                ";
            lcSQLStatement += "      and tblcdslcldetails.cclientboid = tblcdslclmast.cclientboid                                                ";
            // Only clients whose master status is 'A' are counted.
            lcSQLStatement += "      and tblcdslclmast.cclientstatus='A'                                             ";
            // The branch restriction sits inside the CTE, before the group by, so it limits which
            // clients are summed rather than filtering finished occupation rows. The first
            // fragment opens the parenthesis that the second closes.
            if (vIsBranch)
            {
                lcSQLStatement += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}' ", vFinancialyear?.Replace("'", "''"), vFirmnumber, vUsername?.Replace("'", "''"));
                lcSQLStatement += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, vUsername?.Replace("'", "''"));
            }
            // Closes the clrecords CTE. Every fragment above must keep its leading and trailing
            // spaces so the concatenated text stays valid.
            lcSQLStatement += "    group by tblcdslcldetails.ncustomeroccupation)                                                             ";
            lcSQLStatement += " select tblcdslcustoccupation.ccustomeroccupationtype, clrecords.nrecs, clrecords.lowrisk,                     ";
            lcSQLStatement += "        clrecords.mediumrisk, clrecords.highrisk, clrecords.spcategory                                         ";
            lcSQLStatement += "   from tblcdslcustoccupation, clrecords                                                                       ";
            // This is an inner join, so an occupation number with no row in tblcdslcustoccupation
            // is dropped from the result even when clients carry it.
            lcSQLStatement += "  where tblcdslcustoccupation.ncustomeroccupation = clrecords.ncustomeroccupation                              ";
            lcErrorMessage = "OK";
            return ExecuteDataTable(lcSQLStatement.ToString());
        }

        /// <summary>
        /// Builds a holdings report grouped by family for one holding date, optionally at client
        /// level (vIsDetails) and with market value (vShowValue), and queues it with a notes query.
        /// Filters come from the family name range (vAlpha), the family code range (vCode), an
        /// explicit family code list (vNone), the holding types in vType and the branch login. With
        /// vIsnewrate false it builds one grouped select with a per-row rate function; with true it
        /// builds a chain of CTEs that compute one closing rate per ISIN.
        /// </summary>
        public DataSet GetDataForFamilyClientholdingquery(int vFirmNumber, DateTime vHoldingdate, bool vAlpha, string vFromFamilyName, string vToFamilyName, bool vCode, string vFromFamilyCode, string vToFamilyCode, bool vNone, string vFamilyUds, bool vIsDetails, bool vShowValue, DateTime vClosingDate, int vExchangeId, int vSortorder, string vBranchLogin, string vUsername, string vFinancialyear, bool vIsnewrate, string vType, ref string lcErrorMessage, bool lbReturnError = false)
        {
            var lcSQLStatement = new StringBuilder();
            var lcSQLStatement1 = new StringBuilder();
            var lcwhere = string.Empty;
            var lcorderby = string.Empty;
            try
            {
                // Firm settings are read first because the first query shape passes their two
                // values as text into its rate function calls.
                var strquery = string.Format("select TBLCDSLPARAMETER.cgetfacevalue,TBLCDSLPARAMETER.cGetlastclrate from TBLCDSLPARAMETER where nfirmnumber= {0} ", vFirmNumber);
                var dtupdatepara = new DataTable();
                dtupdatepara = ExecuteDataTable(strquery.ToString());




                // Rows[0] requires a parameter row for the firm; with none, an
                // IndexOutOfRangeException goes to the catch and is rethrown.
                var InNainProceeds = dtupdatepara.Rows[0]["cgetfacevalue"].ToString();
                var InNainAmt = dtupdatepara.Rows[0]["cGetlastclrate"].ToString();
                // vSortorder 1 sorts by family code and any other value by family name. The
                // vIsnewrate true branch replaces this with its own column names.
                if (vSortorder == 1)
                {
                    lcorderby = " TBLCDSLCLMAST.cfamilycode ";
                }
                else
                {
                    lcorderby = " TBLCDSLFAMILY.cfamilyname ";
                }


                // The name range applies only when vAlpha is set and both ends are non-blank.
                // Names are trimmed and compared as strings with inclusive bounds, so 'A' to 'C'
                // keeps 'Brown' but not 'Carter', which sorts after 'C'.
                if (!string.IsNullOrWhiteSpace(vFromFamilyName) & !string.IsNullOrWhiteSpace(vToFamilyName)
                    & vAlpha == true)
                {
                    lcwhere += string.Format(" And (trim(TBLCDSLFAMILY.cfamilyname) >= '{0}' ", vFromFamilyName?.Replace("'", "''"));
                    lcwhere += string.Format(" And trim(TBLCDSLFAMILY.cfamilyname) <= '{0}' )", vToFamilyName?.Replace("'", "''"));
                }

                // Uses the same inclusive range rule for family codes, gated by vCode; codes are
                // compared without trimming.
                if (!string.IsNullOrWhiteSpace(vFromFamilyCode) & !string.IsNullOrWhiteSpace(vToFamilyCode)
                    & vCode == true)
                {
                    lcwhere += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", vFromFamilyCode?.Replace("'", "''"));
                    lcwhere += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", vToFamilyCode?.Replace("'", "''"));
                }
                // With vNone set, ToSqlStringList rewrites vFamilyUds into a quoted IN list, for
                // example "A1, B2" becomes ('A1','B2').
                if (!string.IsNullOrWhiteSpace(vFamilyUds) & vNone == true)
                {
                    lcwhere += string.Format(" And  TBLCDSLCLMAST.Cfamilycode in {0} ", ToSqlStringList(vFamilyUds));
                }
                // A vType of "0" means all holding types. Otherwise each comma-separated entry is
                // parsed as a long and rejoined, so " 1, 3" becomes in (1,3). Any non-numeric
                // entry raises a FormatException, which the catch rethrows.
                if (vType != "0")
                {
                    lcwhere += string.Format(" And TBLCDSLBOHOLDINGNEW.nholdingtype in ({0}) ", string.Join(",", vType.Split(',').Select(t => long.Parse(t.Trim()))));
                }

                #region NEW QUERY
                // The clauses in lcwhere name TBLCDSLBOHOLDINGNEW, TBLCDSLCLMAST and
                // TBLCDSLFAMILY, so each query shape must append it where those tables are in
                // scope.
                if (vIsnewrate == false)
                {
                    lcSQLStatement.AppendLine("select TBLCDSLBOHOLDINGNEW.nfirmnumber, ");
                    // Client columns appear only in the detail report. The group by and order by
                    // further down add the same columns under the same flag so the select stays
                    // valid.
                    if (vIsDetails == true)
                    {
                        lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cclientboid,initcap(TBLCDSLCLMAST.cclientname) as cclientname, ");
                    }
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.Cfamilycode AS Cfamilycode,initcap(TBLCDSLFAMILY.cfamilyname) AS cfamilyname,  ");
                    lcSQLStatement.AppendLine("TBLCDSLBOHOLDINGNEW.cisincode AS CISINCODE, ");
                    lcSQLStatement.AppendLine("TBLCDSLISIN.CISINSHORTNAME AS CISINSHORTNAME, ");
                    lcSQLStatement.AppendLine("TBLCDSLBOHOLDINGNEW.CSETTLEMENTID as CSETTLEMENTID, ");
                    lcSQLStatement.AppendLine("TBLCDSLHOLDINGTYPE.CHOLDINGTYPEDESCRIPTION, ");
                    lcSQLStatement.AppendLine("sum(TBLCDSLBOHOLDINGNEW.NHOLDINGQTY) as NHOLDINGQTY, ");
                    if (vShowValue == true)
                    {
                        // The database function closingrate computes the rate for each grouped row
                        // from the closing date and the two parameter values read above. namt
                        // multiplies the summed quantity, with nulls counted as 0, by that same
                        // rate. For example, quantities 40 and 60 at rate 12.5 give NHOLDINGQTY
                        // 100 and namt 1250.
                        lcSQLStatement.AppendFormat("dpcdsl.closingrate(TBLCDSLBOHOLDINGNEW.cisincode,'{0}','{1}','{2}').getrate() as nrate, ", vClosingDate.ToString("dd/MM/yyyy"), InNainProceeds, InNainAmt);
                        lcSQLStatement.AppendFormat("sum(nvl(TBLCDSLBOHOLDINGNEW.NHOLDINGQTY,0))*dpcdsl.closingrate(TBLCDSLBOHOLDINGNEW.cisincode,'{0}','{1}','{2}').getrate()  as namt, ", vClosingDate.ToString("dd/MM/yyyy"), InNainProceeds, InNainAmt);
                        lcSQLStatement.AppendFormat(" TO_DATE('{0}','dd/mm/yyyy') as dmrkdate, ", vClosingDate.ToString("dd/MM/yyyy"));
                    }
                    else
                    {
                        // Without valuation, the rate and amount are fixed at 0 and dmrkdate shows
                        // the holding date instead of the closing date, so the result has the same
                        // column set either way.
                        lcSQLStatement.AppendFormat("0 as nRATE,0 as nAmt,TO_DATE('{0}','dd/mm/yyyy') as dmrkdate, ", vHoldingdate.ToString("dd/MM/yyyy"));
                    }
                    lcSQLStatement.AppendLine(" TBLCDSLBOHOLDINGNEW.NHOLDINGTYPE as NHOLDINGTYPE , ");
                    lcSQLStatement.AppendLine(" TBLCDSLBOHOLDINGNEW.dholdingdate as dholdingdate ,   ");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.CBRANCHCODE,tblcdslbrmast.CBRANCHNAME,  ");
                    lcSQLStatement.AppendLine(" TBLCDSLFAMILY.caddress1,TBLCDSLFAMILY.caddress2,TBLCDSLFAMILY.caddress3,TBLCDSLFAMILY.ccountry,TBLCDSLFAMILY.cstate,TBLCDSLFAMILY.ccity,TBLCDSLFAMILY.cpin ");
                    // The comma-separated tables are joined by the where conditions below; the
                    // trailing spaces matter because AppendFormat adds no line break.
                    lcSQLStatement.AppendFormat(" From TBLCDSLBOHOLDINGNEW,TBLCDSLHOLDINGTYPE,TBLCDSLISIN,TBLCDSLCLMAST,TBLCDSLFAMILY,   ");
                    lcSQLStatement.AppendLine(" tblcdslbrmast  ");
                    if (vShowValue == true && vIsnewrate == false)
                    {
                        // market keeps one row per ISIN for the closing date, with the lowest
                        // exchange id and the highest closing rate across exchanges. isinmaster
                        // exposes each ISIN's paid-up value under the name nclosingrate. Both are
                        // joined only when holdings are valued.
                        lcSQLStatement.AppendLine(",(select TBLCDSLMARKEThistory.cisincode, min(TBLCDSLMARKEThistory.nexchangeid) as nexchangeid, max(TBLCDSLMARKEThistory.nclosingrate) as nclosingrate");
                        lcSQLStatement.AppendLine("   From TBLCDSLMARKEThistory");
                        lcSQLStatement.AppendFormat(" where TBLCDSLMARKEThistory.dmarketrateason=TO_DATE('{0:dd/MM/yyyy}','dd/mm/yyyy') ", vClosingDate.ToString("dd/MM/yyyy"));
                        lcSQLStatement.AppendLine("  group by TBLCDSLMARKEThistory.cisincode");
                        lcSQLStatement.AppendLine("  order by cisincode) market,");
                        lcSQLStatement.AppendLine("  (select TBLCDSLISIN.cisincode, TBLCDSLISIN.nisinpaidupval as nclosingrate from TBLCDSLISIN) isinmaster  ");
                    }
                    lcSQLStatement.AppendLine(" Where TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISIN.cisincode ");
                    lcSQLStatement.AppendLine(" and TBLCDSLBOHOLDINGNEW.NHOLDINGTYPE=TBLCDSLHOLDINGTYPE.NHOLDINGTYPE ");
                    lcSQLStatement.AppendLine(" and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                    lcSQLStatement.AppendLine(" and TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLMAST.cclientboid ");
                    lcSQLStatement.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmNumber);
                    // Only the snapshot stored for the exact holding date is read.
                    lcSQLStatement.AppendFormat(" and TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingdate.ToString("dd/MM/yyyy"));

                    // Clients are tied to their branch and to a family of the same firm and branch
                    // code, so a client whose family sits under another branch code drops out.
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode=tblcdslbrmast.cbranchcode ", vFirmNumber);
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=tblcdslbrmast.nfirmnumber ", vFirmNumber);
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode  ", vFirmNumber);
                    lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber  ", vFirmNumber);
                    lcSQLStatement.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                    // Holdings with zero or negative quantity are excluded before summing.
                    lcSQLStatement.AppendLine(" and TBLCDSLBOHOLDINGNEW.NHOLDINGQTY > 0 ");
                    if (vShowValue == true && vIsnewrate == false)
                    {
                        // (+) makes market an outer join, so holdings with no market row for the
                        // closing date still appear. isinmaster is joined without (+).
                        lcSQLStatement.AppendLine(" and TBLCDSLBOHOLDINGNEW.cisincode = market.cisincode (+)");
                        lcSQLStatement.AppendLine(" and TBLCDSLBOHOLDINGNEW.cisincode = isinmaster.cisincode");
                    }
                    // Uses the same two-part branch subquery as the fee report against the
                    // client's branch; the first append opens the parenthesis that the second
                    // closes.
                    if (vBranchLogin == "Y")
                    {
                        lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    "
                                                 , vFinancialyear?.Replace("'", "''"), vFirmNumber, vUsername?.Replace("'", "''"));
                        lcSQLStatement.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmNumber, vUsername?.Replace("'", "''"));
                    }
                    // Appended after all fixed conditions. Each piece of lcwhere starts with And,
                    // so at least one condition must come before it.
                    if (!string.IsNullOrWhiteSpace(lcwhere))
                    {
                        lcSQLStatement.AppendLine(lcwhere);
                    }
                    // Every selected non-aggregated column, including the family address columns,
                    // must appear in this group by.
                    lcSQLStatement.AppendLine(" group by TBLCDSLBOHOLDINGNEW.nfirmnumber,TBLCDSLBOHOLDINGNEW.cisincode,CISINSHORTNAME,TBLCDSLBOHOLDINGNEW.csettlementid,TBLCDSLHOLDINGTYPE.CHOLDINGTYPEDESCRIPTION,TBLCDSLBOHOLDINGNEW.NHOLDINGTYPE, dholdingdate, ");
                    lcSQLStatement.AppendLine(" tblcdslbrmast.cbranchname,");
                    lcSQLStatement.AppendLine(" TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.Cfamilycode,TBLCDSLFAMILY.cfamilyname,  ");
                    lcSQLStatement.AppendLine(" tblcdslbrmast.CBRANCHNAME,  ");
                    lcSQLStatement.AppendLine(" TBLCDSLFAMILY.caddress1,TBLCDSLFAMILY.caddress2,TBLCDSLFAMILY.caddress3,TBLCDSLFAMILY.ccountry,TBLCDSLFAMILY.cstate,TBLCDSLFAMILY.ccity,TBLCDSLFAMILY.cpin ");
                    // Detail mode adds the client columns, so each family, ISIN and type group
                    // splits into one row per client.
                    if (vIsDetails == true)
                    {
                        lcSQLStatement.AppendLine(" ,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname  ");
                    }
                    if (vShowValue == true && vIsnewrate == false)
                    {
                        lcSQLStatement.AppendLine(" ,market.nclosingrate,isinmaster.nclosingrate ");
                    }
                    // After the family code or name, rows sort by holding type and ISIN short
                    // name, then by client in detail mode or by ISIN code otherwise.
                    lcSQLStatement.AppendFormat(" order by  {0} ", lcorderby);
                    if (vIsDetails == true)
                    {
                        lcSQLStatement.AppendLine(",NHOLDINGTYPE,CISINSHORTNAME, TBLCDSLCLMAST.cClientBOid");
                    }
                    else
                    {
                        lcSQLStatement.AppendLine(",NHOLDINGTYPE,CISINSHORTNAME, CISINCODE ");
                    }
                }
                #endregion NEW QUERY
                #region OLD QUERY
                else
                {
                    // Replaces the sort chosen earlier with names that resolve against this
                    // shape's final select.
                    if (vSortorder == 1)
                    {
                        lcorderby = " cfamilycode ";
                    }
                    else
                    {
                        lcorderby = " TBLCDSLFAMILY.cfamilyname ";
                    }

                    #region NEW QUERY
                    // parameter holds the firm's two rate values as a CTE, so this shape reads
                    // them inside the statement instead of embedding them as text.
                    lcSQLStatement.AppendLine("   with parameter as                                                                         ");
                    lcSQLStatement.AppendFormat("   (select CGETLASTCLRATE,CGETFACEVALUE,nfirmnumber from  TBLCDSLPARAMETER where  nfirmnumber = {0} ), ", vFirmNumber);
                    // isindetails lists each ISIN the firm holds on the holding date once, so the
                    // closing rate function runs once per ISIN rather than once per holding row.
                    lcSQLStatement.AppendLine("   isindetails as               ");
                    lcSQLStatement.AppendLine("  (select TBLCDSLBOHOLDINGNEW.cisincode ,TBLCDSLBOHOLDINGNEW.nfirmnumber                   ");
                    lcSQLStatement.AppendLine("     from TBLCDSLBOHOLDINGNEW                              ");
                    lcSQLStatement.AppendFormat("    where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmNumber);
                    lcSQLStatement.AppendFormat("      and TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingdate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendLine("    group by TBLCDSLBOHOLDINGNEW.cisincode,TBLCDSLBOHOLDINGNEW.nfirmnumber),        ");
                    lcSQLStatement.AppendLine(" tblclosingrate as                              ");
                    lcSQLStatement.AppendLine("  (select isindetails.cisincode,                ");
                    // newclosingrate receives the ISIN, the closing date and the two parameter
                    // values; the join on nfirmnumber pairs each ISIN with the parameter row of
                    // the same firm.
                    lcSQLStatement.AppendFormat("          dpcdsl.newclosingrate(isindetails.cisincode, to_date('{0}','dd/mm/yyyy'),parameter.CGETFACEVALUE,parameter.CGETLASTCLRATE ) ", vClosingDate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendLine("          .getrate() as nclosingrate            ");
                    lcSQLStatement.AppendLine("     from isindetails,parameter where isindetails.nfirmnumber=parameter.nfirmnumber ),                         ");
                    // isinfamily attaches client, branch and family to each holding row along with
                    // its value; for example, nholdingqty 200 at nclosingrate 3.5 gives
                    // nholdingvalue 700. The branch filter and lcwhere are appended inside this
                    // CTE because the tables they name are in scope only here.
                    lcSQLStatement.AppendLine(" isinfamily as                                  ");
                    lcSQLStatement.AppendLine("  (select TBLCDSLBOHOLDINGNEW.nfirmnumber,          ");
                    lcSQLStatement.AppendLine("          isindetails.cisincode,                ");
                    lcSQLStatement.AppendLine("          TBLCDSLBOHOLDINGNEW.cclientboid,          ");
                    // The client name is carried only in detail mode; fmholding and the final
                    // select add it under the same flag.
                    if (vIsDetails == true)
                    {
                        lcSQLStatement.AppendLine("      initcap(TBLCDSLCLMAST.cclientname) as cclientname,                                                                ");
                    }
                    lcSQLStatement.AppendLine("          TBLCDSLCLMAST.cbranchcode,                ");
                    lcSQLStatement.AppendLine("          TBLCDSLCLMAST.cfamilycode,                ");
                    lcSQLStatement.AppendLine("          TBLCDSLBOHOLDINGNEW.nholdingqty,          ");
                    lcSQLStatement.AppendLine("          TBLCDSLBOHOLDINGNEW.nholdingtype,         ");
                    lcSQLStatement.AppendLine("          TBLCDSLBOHOLDINGNEW.csettlementid,        ");
                    lcSQLStatement.AppendLine("          (TBLCDSLBOHOLDINGNEW.nholdingqty * tblclosingrate.nclosingrate) as nholdingvalue ");
                    lcSQLStatement.AppendLine("     from TBLCDSLBOHOLDINGNEW, tblclosingrate, isindetails, TBLCDSLCLMAST, TBLCDSLFAMILY,tblcdslbrmast ");
                    lcSQLStatement.AppendFormat("    where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmNumber);
                    lcSQLStatement.AppendFormat("      and TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingdate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendLine("      and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode                         ");
                    lcSQLStatement.AppendLine("      and TBLCDSLBOHOLDINGNEW.cisincode = isindetails.cisincode                            ");
                    lcSQLStatement.AppendLine("      and TBLCDSLBOHOLDINGNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                          ");
                    lcSQLStatement.AppendLine("      and TBLCDSLBOHOLDINGNEW.cclientboid = TBLCDSLCLMAST.cclientboid                          ");

                    lcSQLStatement.AppendLine("      and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber                                ");
                    lcSQLStatement.AppendLine("      and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode                                ");
                    lcSQLStatement.AppendLine("      and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber                                ");
                    lcSQLStatement.AppendLine("      and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode                                ");
                    // The family is matched on firm, branch and code, as in the other shape.
                    lcSQLStatement.AppendLine("      and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode                                ");
                    if (vBranchLogin == "Y")
                    {
                        lcSQLStatement.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    "
                                                 , vFinancialyear?.Replace("'", "''"), vFirmNumber, vUsername?.Replace("'", "''"));
                        lcSQLStatement.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmNumber, vUsername?.Replace("'", "''"));
                    }
                    if (!string.IsNullOrWhiteSpace(lcwhere))
                    {
                        lcSQLStatement.AppendLine(lcwhere);
                    }
                    // Closes isinfamily after the optional filters; filters placed after this
                    // point would fall outside the CTE.
                    lcSQLStatement.AppendLine("    ) ");
                    // The final select joins each family to its aggregated holdings and its branch
                    // name. DMRKDATE and DHOLDINGDATE are the requested dates written as
                    // constants, not values read from rows.
                    lcSQLStatement.AppendLine(" select TBLCDSLFAMILY.nfirmnumber,                                                         ");
                    lcSQLStatement.AppendLine("        TBLCDSLFAMILY.cfamilycode,                                                         ");
                    lcSQLStatement.AppendLine("        initcap(TBLCDSLFAMILY.cfamilyname) AS cfamilyname,                                 ");
                    if (vIsDetails == true)
                    {
                        lcSQLStatement.AppendLine("            fmholding.cclientboid,fmholding.cclientname, ");
                    }
                    lcSQLStatement.AppendLine("        fmholding.cisincode,                                                           ");
                    lcSQLStatement.AppendLine("        fmholding.cisinshortname,                                                      ");
                    lcSQLStatement.AppendLine("        fmholding.csettlementid,                                                       ");
                    lcSQLStatement.AppendLine("        fmholding.choldingtypedescription,                                             ");
                    lcSQLStatement.AppendLine("        fmholding.NHOLDINGQTY,                                                         ");
                    lcSQLStatement.AppendLine("        fmholding.NRATE,                                                               ");
                    lcSQLStatement.AppendLine("        fmholding.NAMT,                                                                ");
                    lcSQLStatement.AppendFormat("        to_date('{0}', 'dd/mm/yyyy') as DMRKDATE,     ", vClosingDate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendLine("        fmholding.nholdingtype,                                                        ");
                    lcSQLStatement.AppendFormat("        to_date('{0}', 'dd/mm/yyyy') as DHOLDINGDATE, ", vHoldingdate.ToString("dd/MM/yyyy"));
                    lcSQLStatement.AppendLine("          TBLCDSLFAMILY.cbranchcode,                                                       ");
                    lcSQLStatement.AppendLine("          tblcdslbrmast.cbranchname,                                                       ");
                    lcSQLStatement.AppendLine("        TBLCDSLFAMILY.caddress1,                                                           ");
                    lcSQLStatement.AppendLine("        TBLCDSLFAMILY.caddress2,                                                           ");
                    lcSQLStatement.AppendLine("        TBLCDSLFAMILY.caddress3,                                                           ");
                    lcSQLStatement.AppendLine("        TBLCDSLFAMILY.ccountry,                                                            ");
                    lcSQLStatement.AppendLine("        TBLCDSLFAMILY.cstate,                                                              ");
                    lcSQLStatement.AppendLine("        TBLCDSLFAMILY.ccity,                                                               ");
                    lcSQLStatement.AppendLine("        TBLCDSLFAMILY.cpin                                                                 ");
                    lcSQLStatement.AppendLine("   from TBLCDSLFAMILY,tblcdslbrmast,                                                           ");
                    // fmholding sums quantity and value per family, ISIN, settlement, holding type
                    // and rate, plus client in detail mode. Because NRATE is the single rate for
                    // the ISIN, NAMT equals NHOLDINGQTY times NRATE: holdings of 200 and 300 at
                    // 3.5 give 500 and 1750.
                    lcSQLStatement.AppendLine("        (select isinfamily.nfirmnumber,                                                ");
                    lcSQLStatement.AppendLine("                isinfamily.cbranchcode,                                                ");
                    lcSQLStatement.AppendLine("                isinfamily.cfamilycode,                                                ");
                    lcSQLStatement.AppendLine("                isinfamily.cisincode,                                                  ");
                    if (vIsDetails == true)
                    {
                        lcSQLStatement.AppendLine("            isinfamily.cclientboid,isinfamily.cclientname,                                                                ");
                    }
                    lcSQLStatement.AppendLine("                TBLCDSLISIN.cisinshortname,                                                ");
                    lcSQLStatement.AppendLine("                isinfamily.csettlementid,                                              ");
                    lcSQLStatement.AppendLine("                isinfamily.nholdingtype,                                               ");
                    lcSQLStatement.AppendLine("                TBLCDSLHOLDINGTYPE.choldingtypedescription,                                ");
                    lcSQLStatement.AppendLine("                sum(isinfamily.nholdingqty) as NHOLDINGQTY,                            ");
                    lcSQLStatement.AppendLine("                tblclosingrate.nclosingrate  as NRATE,                             ");
                    lcSQLStatement.AppendLine("                sum(isinfamily.nholdingqty * tblclosingrate.nclosingrate) as NAMT      ");
                    // Inner joins to TBLCDSLISIN and TBLCDSLHOLDINGTYPE drop holdings whose ISIN
                    // or holding type has no master row.
                    lcSQLStatement.AppendLine("           from isinfamily, tblclosingrate, TBLCDSLISIN, TBLCDSLHOLDINGTYPE                    ");
                    lcSQLStatement.AppendLine("          where isinfamily.cisincode = tblclosingrate.cisincode                        ");
                    lcSQLStatement.AppendLine("            and isinfamily.cisincode = TBLCDSLISIN.cisincode                               ");
                    lcSQLStatement.AppendLine("            and isinfamily.nholdingtype = TBLCDSLHOLDINGTYPE.nholdingtype                  ");
                    lcSQLStatement.AppendLine("          group by isinfamily.nfirmnumber,                                             ");
                    lcSQLStatement.AppendLine("                   isinfamily.cbranchcode,                                             ");
                    lcSQLStatement.AppendLine("                   isinfamily.cfamilycode,                                             ");
                    if (vIsDetails == true)
                    {
                        lcSQLStatement.AppendLine("               isinfamily.cclientboid,isinfamily.cclientname,                                                                ");
                    }
                    lcSQLStatement.AppendLine("                   isinfamily.cisincode,                                               ");
                    lcSQLStatement.AppendLine("                   isinfamily.csettlementid,                                           ");
                    lcSQLStatement.AppendLine("                  isinfamily.nholdingtype,                                             ");
                    lcSQLStatement.AppendLine("                   TBLCDSLISIN.cisinshortname,                                             ");
                    lcSQLStatement.AppendLine("                  TBLCDSLHOLDINGTYPE.choldingtypedescription,tblclosingrate.nclosingrate) fmholding                    ");
                    // The final join on firm, branch and family code keeps each aggregated row
                    // under the family it was computed for.
                    lcSQLStatement.AppendFormat("  where TBLCDSLFAMILY.nfirmnumber = {0} ", vFirmNumber);
                    lcSQLStatement.AppendLine("    and TBLCDSLFAMILY.nfirmnumber = fmholding.nfirmnumber                                  ");
                    lcSQLStatement.AppendLine("    and TBLCDSLFAMILY.cbranchcode = fmholding.cbranchcode                                  ");
                    lcSQLStatement.AppendLine("    and TBLCDSLFAMILY.cfamilycode = fmholding.cfamilycode                                  ");
                    lcSQLStatement.AppendLine("    and TBLCDSLFAMILY.cbranchcode=tblcdslbrmast.cbranchcode                                    ");
                    lcSQLStatement.AppendLine("    and TBLCDSLFAMILY.nfirmnumber=tblcdslbrmast.nfirmnumber                                    ");

                    // The sort mirrors the other shape: family key, then holding type, short name,
                    // and client or ISIN code.
                    lcSQLStatement.AppendFormat(" order by  {0} ", lcorderby);
                    if (vIsDetails == true)
                    {
                        lcSQLStatement.AppendLine(",NHOLDINGTYPE,CISINSHORTNAME, cClientBOid");
                    }
                    else
                    {
                        lcSQLStatement.AppendLine(",NHOLDINGTYPE,CISINSHORTNAME, CISINCODE ");
                    }


                    #endregion
                }
                #endregion OLD QUERY


                // A second query, independent of the holding query, fetching the report note rows
                // for the firm.
                lcSQLStatement1.AppendFormat("select * from tblcdslnotes where ncode=1 and nfirmnumber={0} ", vFirmNumber);

                #region threading
                // Each lcQueryList pairs SQL text with a table name, TBLCDSLFAMILYHold for
                // holdings and TBLCDSLREPORTNote for the note; ExecuteQueryUsingThread receives
                // both pairs, holdings first.
                var qList = new List<lcQueryList>();
                var pair = new lcQueryList();
                var pair2 = new lcQueryList();
                pair.lcQuery = lcSQLStatement.ToString();
                pair.lcTableName = "TBLCDSLFAMILYHold";
                pair2.lcQuery = lcSQLStatement1.ToString();
                pair2.lcTableName = "TBLCDSLREPORTNote";


                qList.Add(pair);
                qList.Add(pair2);


                ExecuteQueryUsingThread(qList);

                #endregion

                // On success the message carries the full holding SQL after the OK prefix and
                // three spaces.
                lcErrorMessage = "OK   " + lcSQLStatement.ToString();
                // Returns the class member loDataSet rather than a local; this method itself never
                // assigns it.
                return loDataSet;
            }
            catch (Exception ex)
            {
                // Handles errors the same way as the fee report: stack trace, the SQL when
                // lbReturnError is true, then rethrow.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " +
                                     lcSQLStatement.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// Converts a family code list into an SQL IN list. Optional outer parentheses are removed,
        /// items are split on commas outside single quotes, unquoted whitespace is dropped, and
        /// each item is rewrapped in quotes with embedded quotes doubled. For example, ('A','B''C',
        /// D ) becomes ('A','B''C','D'), and an empty input yields ('').
        /// </summary>
        private static string ToSqlStringList(string list)
        {
            var text = list.Trim();
            if (text.StartsWith("(") && text.EndsWith(")"))
            {
                text = text.Substring(1, text.Length - 2);
            }
            var items = new List<string>();
            var current = new StringBuilder();
            // inQuote tracks whether the scan is inside a quoted item; commas and whitespace
            // inside quotes are kept as data.
            var inQuote = false;
            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                // Two quotes in a row inside a quoted item are an escaped quote, so one quote is
                // kept and the second skipped. Any other quote only toggles inQuote and is not
                // copied: an unquoted O'Neil becomes ONeil, and an unclosed quote keeps the rest
                // of the text, commas included, as one item.
                if (c == '\'')
                {
                    if (inQuote && i + 1 < text.Length && text[i + 1] == '\'')
                    {
                        current.Append('\'');
                        i++;
                    }
                    else
                    {
                        inQuote = !inQuote;
                    }
                }
                else if (c == ',' && !inQuote)
                {
                    // An unquoted comma ends the current item; two commas in a row produce an
                    // empty item, which becomes '' in the output.
                    items.Add(current.ToString());
                    current.Clear();
                }
                else if (inQuote || !char.IsWhiteSpace(c))
                {
                    current.Append(c);
                }
            }
            // The last item is added after the loop because no comma follows it, which is also why
            // an empty input still yields one item.
            items.Add(current.ToString());
            // Quotes were consumed while parsing, so any quote left in an item came from an
            // escaped pair and is doubled again here: B'C becomes 'B''C'.
            return "(" + string.Join(",", items.Select(s => "'" + s.Replace("'", "''") + "'")) + ")";
        }
    }
}
