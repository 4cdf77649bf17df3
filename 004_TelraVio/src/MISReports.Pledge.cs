/*
 * Builds Oracle SQL text for pledge, unpledge and confiscation reports, runs it through
 * ExecuteDataTable and returns the rows as a DataTable. GetDataForPledge builds a client-level
 * listing. One form-name string switches its joins, extra columns, date filter and group-by, and
 * optional branch, family-range and operator filters are gathered in a separate fragment.
 * GetDataForPledgeZoom returns per-ISIN totals for one pledgor BO id. Both methods write "OK" into
 * the ref message before running the query, optionally followed by the query text. On failure they
 * replace it with the stack trace and rethrow.
 */
#region NameSpaces
using System;
using System.Data;

#endregion NameSpaces

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        #region GetPledge For PLedge,Unpledge,Confiscate Zoom
        /// <summary>
        /// Description:Get Data For Pledge
        // </summary> 
        // <returns>
        public DataTable GetDataForPledge(long vFirmnumber, string vBranchcode, string vFamilyFromcode, string vFamilyTocode, DateTime vFromdate, DateTime vTodate,
                                          Boolean IsMarketrate, DateTime vDmarketdate, string vFormname, bool vIsBranchlogin, string vUsername, string vFinancialyear,
                                          ref string lcErrorMessage, Boolean lbReturnError = false)
        {
            // The query is built up here line by line. The catch block reads it too, so a failure
            // can report the query as far as it was built.
            System.Text.StringBuilder lcSqlStrSb = new System.Text.StringBuilder();
            String by = string.Empty;
            string lcOrderBy = string.Empty;
            try
            {
                // Filters collect in by and are appended after the fixed joins. The branch code
                // goes through EscapeSqlLiteral because it is placed inside single quotes.
                if (!string.IsNullOrWhiteSpace(vBranchcode))
                {
                    by = string.Format(" and tblcdslbrmast.cbranchcode = '{0}' ", EscapeSqlLiteral(vBranchcode));
                }

                // The family range is inclusive at both ends and compares codes as strings. If
                // either bound is blank, no family filter is added, so a single bound on its own
                // is ignored.
                if (!string.IsNullOrWhiteSpace(vFamilyFromcode) && !string.IsNullOrWhiteSpace(vFamilyTocode))
                {
                    by = by + string.Format(" and (TBLCDSLFAMILY.cfamilycode >= '{0}' and TBLCDSLFAMILY.cfamilycode <= '{1}' )  ", EscapeSqlLiteral(vFamilyFromcode), EscapeSqlLiteral(vFamilyTocode));
                }

                // For branch logins, the client's branch must be listed for this operator and
                // financial year, or be a sub-branch with Callowdplogin 'Y'. The IN subquery's
                // opening parenthesis is written by the first format and closed by the second, so
                // these two appends must stay together and in this order.
                if (vIsBranchlogin)
                {
                    by = by + string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), vFirmnumber, EscapeSqlLiteral(vUsername));
                    by = by + string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlLiteral(vUsername));
                }

                // distinct is combined with the group by below. nquantity is a grouping column, so
                // each row shows one pledge line's quantity rather than a sum.
                lcSqlStrSb.AppendLine("  select distinct TBLCDSLPLEDGEDTL.ddateofpledge,TBLCDSLPLEDGEDTL.npledgesequenceno, ");
                lcSqlStrSb.AppendLine("  TBLCDSLPLEDGEDTL.cpledgorboid,TBLCDSLCLMAST.cclientname, ");
                lcSqlStrSb.AppendLine("  TBLCDSLPLEDGEDTL.cisincode,TBLCDSLISIN.cisinshortname, ");
                lcSqlStrSb.AppendLine("  TBLCDSLPLEDGEDTL.nquantity  as nquantity, ");
                // When a group's stored pledge values sum to zero or null, decode falls back to
                // quantity times the closing rate from fn_marketclrate. For example, 100 shares at
                // a rate of 25 give 2500. Any non-zero stored sum is returned as it is.
                lcSqlStrSb.AppendLine("  decode(nvl(sum(TBLCDSLPLEDGEDTL.npledgevalue), 0),0, ");
                lcSqlStrSb.AppendLine("  sum(TBLCDSLPLEDGEDTL.nquantity *  ");
                // With IsMarketrate, every row is priced at the single supplied market date.
                // Otherwise each row is priced at its own pledge date.
                if (IsMarketrate == true)
                    lcSqlStrSb.AppendLine(string.Format(" dpcdsl.fn_marketclrate({0},to_date('{1}','dd/mm/yyyy'),TBLCDSLPLEDGEDTL.cisincode,11)), ", vFirmnumber, vDmarketdate.ToString("dd/MM/yyyy")));
                else
                    lcSqlStrSb.AppendLine(string.Format(" dpcdsl.fn_marketclrate({0},to_date(TBLCDSLPLEDGEDTL.ddateofpledge,'dd/mm/yyyy'),TBLCDSLPLEDGEDTL.cisincode,11)), ", vFirmnumber));


                lcSqlStrSb.AppendLine("  sum(TBLCDSLPLEDGEDTL.npledgevalue)) as npledgevalue, ");
                // Form names are compared exactly and case-sensitively. Only "UnPledge" and
                // "Confiscate" add a transaction date and a summed quantity, and both use the
                // aliases DUNPLEDGEDATE and NUNPLEDGEQTY, so both forms return the same column
                // names.
                if (vFormname == "UnPledge")
                {
                    lcSqlStrSb.AppendLine("  TBLCDSLUNPLEDGEDTL.DTRANSACTIONDATE as DUNPLEDGEDATE,sum(TBLCDSLUNPLEDGEDTL.NQUANTITY) as NUNPLEDGEQTY,  ");
                }
                if (vFormname == "Confiscate")
                {
                    lcSqlStrSb.AppendLine("  TBLCDSLCONFISCATE.DTRANSACTIONDATE as DUNPLEDGEDATE,sum(TBLCDSLCONFISCATE.NQUANTITY) as NUNPLEDGEQTY,  ");
                }
                lcSqlStrSb.AppendLine("  TBLCDSLPLEDGEDTL.cpledgeeboid,TBLCDSLPLEDGEDTL.dpledgeexpdate, ");
                lcSqlStrSb.AppendLine("  TBLCDSLPLSUBTYPEBACKOFF.cpledgesubtype,TBLCDSLPLEDGEDTL.CMAKER,TBLCDSLPLEDGEDTL.CCHECKER ");
                // Tables are joined in comma style, with every join condition in the WHERE clause
                // below. Dropping one of those conditions would pair rows from the two tables
                // unrestricted.
                lcSqlStrSb.AppendLine(" From TBLCDSLPLEDGEDTL TBLCDSLPLEDGEDTL,TBLCDSLISIN TBLCDSLISIN,TBLCDSLCLMAST TBLCDSLCLMAST, ");
                lcSqlStrSb.AppendLine(" tblcdslbrmast tblcdslbrmast,TBLCDSLFAMILY TBLCDSLFAMILY,TBLCDSLPLSUBTYPEBACKOFF TBLCDSLPLSUBTYPEBACKOFF, ");
                lcSqlStrSb.AppendLine(" TBLCDSLPLTYPEBACKOFF TBLCDSLPLTYPEBACKOFF ");
                // The extra table is added only for its matching form. Its join and date
                // conditions are added further down under the same test.
                if (vFormname == "UnPledge")
                {
                    lcSqlStrSb.AppendLine(" ,TBLCDSLUNPLEDGEDTL ");
                }
                if (vFormname == "Confiscate")
                {
                    lcSqlStrSb.AppendLine(" ,TBLCDSLCONFISCATE ");
                }
                lcSqlStrSb.AppendLine(" Where TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                lcSqlStrSb.AppendLine(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                lcSqlStrSb.AppendLine(" and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode ");
                lcSqlStrSb.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                lcSqlStrSb.AppendLine(" and tblcdslbrmast.nfirmnumber = TBLCDSLFAMILY.nfirmnumber ");
                lcSqlStrSb.AppendLine(" and TBLCDSLPLEDGEDTL.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcSqlStrSb.AppendLine(" and TBLCDSLPLEDGEDTL.cpledgorboid = TBLCDSLCLMAST.cclientboid ");
                // Only pledge lines with a positive sequence number are reported.
                lcSqlStrSb.AppendLine(" and TBLCDSLPLEDGEDTL.npledgesequenceno > 0 ");
                lcSqlStrSb.AppendLine(" and TBLCDSLPLEDGEDTL.cpledgecode = TBLCDSLPLTYPEBACKOFF.cpledgecode ");
                lcSqlStrSb.AppendLine(" and TBLCDSLPLEDGEDTL.cpledgecode = TBLCDSLPLSUBTYPEBACKOFF.cpledgecode ");
                lcSqlStrSb.AppendLine(" and TBLCDSLPLEDGEDTL.cpledgesubcode = TBLCDSLPLSUBTYPEBACKOFF.cpledgeSubcode ");
                // The firm number is a long and is written into the SQL without quotes.
                lcSqlStrSb.AppendLine(string.Format(" and TBLCDSLPLEDGEDTL.nfirmnumber = {0} ", vFirmnumber));
                lcSqlStrSb.AppendLine("   and TBLCDSLISIN.cisincode = TBLCDSLPLEDGEDTL.cisincode ");
                // Only "Pledge" filters on the pledge date, and any name outside the three tested
                // values gets no date filter at all. Dates are formatted dd/MM/yyyy to match the
                // to_date mask.
                if (vFormname == "Pledge")
                {
                    lcSqlStrSb.AppendLine(string.Format(" and TBLCDSLPLEDGEDTL.ddateofpledge >= to_date('{0}','dd/mm/yyyy') and TBLCDSLPLEDGEDTL.ddateofpledge <= to_date('{1}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy")));
                }
                // Each unpledge row is matched to its pledge by serial number and sequence number.
                // The date range then applies to the unpledge transaction date, not the pledge
                // date.
                if (vFormname == "UnPledge")
                {
                    lcSqlStrSb.AppendLine(" and TBLCDSLPLEDGEDTL.NSERIALNO = TBLCDSLUNPLEDGEDTL.NSERIALNO ");
                    lcSqlStrSb.AppendLine(" and TBLCDSLPLEDGEDTL.npledgesequenceno = TBLCDSLUNPLEDGEDTL.npledgesequenceno ");
                    lcSqlStrSb.AppendLine(string.Format(" and TBLCDSLUNPLEDGEDTL.dtransactiondate >= to_date('{0}','dd/mm/yyyy') and TBLCDSLUNPLEDGEDTL.dtransactiondate <= to_date('{1}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy")));
                }
                // Confiscation uses the same matching and date rule, applied to the confiscation
                // table.
                if (vFormname == "Confiscate")
                {
                    lcSqlStrSb.AppendLine(" and TBLCDSLPLEDGEDTL.NSERIALNO = TBLCDSLCONFISCATE.NSERIALNO ");
                    lcSqlStrSb.AppendLine(" and TBLCDSLPLEDGEDTL.npledgesequenceno = TBLCDSLCONFISCATE.npledgesequenceno ");
                    lcSqlStrSb.AppendLine(string.Format(" and TBLCDSLCONFISCATE.dtransactiondate >= to_date('{0}','dd/mm/yyyy') and TBLCDSLCONFISCATE.dtransactiondate <= to_date('{1}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy")));
                }
                // Every condition in by begins with "and", so the fragment can only follow the
                // existing WHERE conditions and must come before the group by.
                if (!string.IsNullOrWhiteSpace(by))
                {
                    lcSqlStrSb.AppendLine(string.Format("{0}", by));
                }

                // Every non-aggregated column in the select list must appear here. A column added
                // to the select needs adding here too, including the per-form transaction date
                // below.
                lcSqlStrSb.AppendLine(" group by TBLCDSLPLEDGEDTL.ddateofpledge,TBLCDSLPLEDGEDTL.npledgesequenceno,TBLCDSLPLEDGEDTL.cpledgorboid, ");
                lcSqlStrSb.AppendLine(" TBLCDSLCLMAST.cclientname,TBLCDSLPLEDGEDTL.cpledgeeboid,TBLCDSLPLEDGEDTL.dpledgeexpdate, ");
                lcSqlStrSb.AppendLine(" TBLCDSLPLSUBTYPEBACKOFF.cpledgesubtype,TBLCDSLPLEDGEDTL.cisincode,TBLCDSLISIN.cisinshortname, ");
                lcSqlStrSb.AppendLine(" TBLCDSLPLEDGEDTL.CMAKER,TBLCDSLPLEDGEDTL.CCHECKER , TBLCDSLPLEDGEDTL.nquantity ");
                if (vFormname == "UnPledge")
                {
                    lcSqlStrSb.AppendLine(" ,TBLCDSLUNPLEDGEDTL.DTRANSACTIONDATE     ");
                }
                if (vFormname == "Confiscate")
                {
                    lcSqlStrSb.AppendLine(" ,TBLCDSLCONFISCATE.DTRANSACTIONDATE     ");
                }
                // Rows are ordered by client name only, so rows for the same client come in no
                // defined order among themselves.
                lcSqlStrSb.AppendLine(" Order by TBLCDSLCLMAST.cClientname  ");
                // The message is set before the query runs, so "OK" does not yet mean success. A
                // failure overwrites it in the catch block.
                lcErrorMessage = "OK";
                // With lbReturnError, the full query text follows "OK" on a new line so it can be
                // inspected.
                if (lbReturnError == true)
                {
                    lcErrorMessage = "OK" + System.Environment.NewLine
                                                       + "Query : " + lcSqlStrSb.ToString();
                }
                // Running the query and producing the DataTable are left entirely to
                // ExecuteDataTable.
                return this.ExecuteDataTable(lcSqlStrSb.ToString());

            }
            catch (Exception ex)
            {
                // lcErrorMessage is a ref parameter, so the caller still receives this message
                // even though the exception is rethrown.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine
                                          + "Query : " + lcSqlStrSb.ToString();
                }
                // throw without an argument keeps the original stack trace. Callers need to catch
                // the exception and can then read lcErrorMessage for detail.
                throw;
            }
            finally
            {

            }

        }
        /// </summary> 
        /// <returns>
        public DataTable GetDataForPledgeZoom(long vFirmnumber, string vClientId, DateTime vFromdate, DateTime vTodate,
                                         Boolean IsMarketrate, DateTime vDmarketdate,
                                         ref string lcErrorMessage, Boolean lbReturnError = false)
        {
            // The zoom query lists one pledgor's holdings per security and is built in the same
            // StringBuilder pattern.
            System.Text.StringBuilder lcSqlStrSb = new System.Text.StringBuilder();
            String by = string.Empty;
            string lcOrderBy = string.Empty;
            try
            {
                // Both branches return the same set of columns but compute the value columns
                // differently.
                if (IsMarketrate == true)
                {
                    lcSqlStrSb.AppendLine("select TBLCDSLPLEDGEDTL.cisincode,  ");
                    lcSqlStrSb.AppendLine(" TBLCDSLISIN.cisinshortname,  ");
                    lcSqlStrSb.AppendLine(" sum(TBLCDSLPLEDGEDTL.nquantity) as nquantity,  ");
                    // In this branch nPledgevalue is the closing rate itself for the given market
                    // date, not a quantity times the rate.
                    lcSqlStrSb.AppendLine(string.Format("  dpcdsl.fn_marketclrate({0},to_date('{1}', 'dd/mm/yyyy'),TBLCDSLPLEDGEDTL.cisincode,11) as nPledgevalue,  ", vFirmnumber, vDmarketdate.ToString("dd/MM/yyyy")));
                    lcSqlStrSb.AppendLine(" sum(TBLCDSLPLEDGEDTL.nUnpledgequantity) as nUnpledgequantity,  ");
                    lcSqlStrSb.AppendLine(" sum(TBLCDSLPLEDGEDTL.nUnpledgevalue) as nUnpledgevalue,  ");
                    // The balance quantity is total pledged minus total unpledged for the ISIN.
                    lcSqlStrSb.AppendLine(" Sum(TBLCDSLPLEDGEDTL.nquantity) - sum(TBLCDSLPLEDGEDTL.nUnpledgequantity) as nBalQty,  ");
                    // The balance value multiplies that balance by the same rate. For 500 pledged
                    // and 200 unpledged at a rate of 10, nBalQty is 300 and nBalValue is 3000.
                    lcSqlStrSb.AppendLine(string.Format(" (Sum(TBLCDSLPLEDGEDTL.nquantity) - sum(TBLCDSLPLEDGEDTL.nUnpledgequantity)) * dpcdsl.fn_marketclrate({0},to_date('{1}', 'dd/mm/yyyy'),TBLCDSLPLEDGEDTL.cisincode,11) as nBalValue ", vFirmnumber, vDmarketdate.ToString("dd/MM/yyyy")));
                    lcSqlStrSb.AppendLine("  From TBLCDSLISIN, TBLCDSLPLEDGEDTL  ");
                    lcSqlStrSb.AppendLine(" Where TBLCDSLPLEDGEDTL.cisincode = TBLCDSLISIN.cisincode  ");
                    // Rows are limited to one pledgor BO id within the firm. Neither branch
                    // applies a date range.
                    lcSqlStrSb.AppendLine(string.Format("    and TBLCDSLPLEDGEDTL.cpledgorboid = '{0}' ", EscapeSqlLiteral(vClientId)));
                    lcSqlStrSb.AppendLine(string.Format("    and TBLCDSLPLEDGEDTL.nfirmnumber = {0} ", vFirmnumber));
                    lcSqlStrSb.AppendLine(" Group by TBLCDSLPLEDGEDTL.cisincode,  ");
                    lcSqlStrSb.AppendLine("          TBLCDSLISIN.cisinshortname  ");
                    lcSqlStrSb.AppendLine(" Order by TBLCDSLISIN.cisinshortname  ");
                }
                else
                {
                    // Without a market rate, pledge value uses the same decode fallback as
                    // GetDataForPledge, pricing each line at its own pledge date.
                    lcSqlStrSb.AppendLine(" select TBLCDSLPLEDGEDTL.cisincode, ");
                    lcSqlStrSb.AppendLine(" TBLCDSLISIN.cisinshortname, ");
                    lcSqlStrSb.AppendLine(" sum(TBLCDSLPLEDGEDTL.nquantity) as nquantity, ");
                    lcSqlStrSb.AppendLine(string.Format(" decode(nvl(sum(TBLCDSLPLEDGEDTL.npledgevalue), 0),0,sum(TBLCDSLPLEDGEDTL.nquantity * dpcdsl.fn_marketclrate({0}, to_date(TBLCDSLPLEDGEDTL.ddateofpledge,'dd/mm/yyyy'), TBLCDSLPLEDGEDTL.cisincode,11)), ", vFirmnumber));
                    lcSqlStrSb.AppendLine("        sum(TBLCDSLPLEDGEDTL.npledgevalue)) as npledgevalue, ");
                    lcSqlStrSb.AppendLine(" sum(TBLCDSLPLEDGEDTL.nUnpledgequantity) as nUnpledgequantity, ");
                    lcSqlStrSb.AppendLine(" sum(TBLCDSLPLEDGEDTL.nUnpledgevalue) as nUnpledgevalue , ");
                    lcSqlStrSb.AppendLine(" Sum(TBLCDSLPLEDGEDTL.nquantity) - sum(TBLCDSLPLEDGEDTL.nUnpledgequantity) as NBalQty, ");
                    // The balance value is a constant 0 here, so only the market-rate branch
                    // reports a real balance value.
                    lcSqlStrSb.AppendLine(" 0 as NBalValue ");
                    lcSqlStrSb.AppendLine(" From TBLCDSLISIN, TBLCDSLPLEDGEDTL ");
                    lcSqlStrSb.AppendLine(" Where TBLCDSLPLEDGEDTL.cisincode = TBLCDSLISIN.cisincode ");
                    lcSqlStrSb.AppendLine(string.Format(" and TBLCDSLPLEDGEDTL.cpledgorboid = '{0}' ", EscapeSqlLiteral(vClientId)));
                    lcSqlStrSb.AppendLine(string.Format(" and TBLCDSLPLEDGEDTL.nfirmnumber = {0} ", vFirmnumber));
                    // Grouping by ISIN and short name gives one row per security, ordered by short
                    // name.
                    lcSqlStrSb.AppendLine("  group by TBLCDSLPLEDGEDTL.cisincode, TBLCDSLISIN.cisinshortname ");
                    lcSqlStrSb.AppendLine("  Order by TBLCDSLISIN.cisinshortname ");
                }
                // The message follows the same rule as GetDataForPledge: "OK" is set before the
                // query runs, with the query text appended on request.
                lcErrorMessage = "OK";
                if (lbReturnError == true)
                {
                    lcErrorMessage = "OK" + System.Environment.NewLine
                                                       + "Query : " + lcSqlStrSb.ToString();
                }
                return this.ExecuteDataTable(lcSqlStrSb.ToString());
            }
            catch (Exception ex)
            {
                // lcErrorMessage is passed by ref, so the caller sees this stack-trace message
                // even though the exception is rethrown below.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine
                                          + "Query : " + lcSqlStrSb.ToString();
                }
                throw;
            }
            finally
            {
            }
        }

        #endregion
    }
}
