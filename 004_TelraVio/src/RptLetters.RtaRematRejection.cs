/*
 * Builds Oracle SQL text for remat rejection letters and runs it through members of the partial
 * RptLetters class. The first method assembles a filtered main query and an authorised-signatory
 * query, tags them TblMain and TblAuthSign, passes both to ExecuteQueryUsingThread, and then
 * returns the class's loDataSet. The other two methods each build one query and return the
 * DataTable from ExecuteDataTable: one lists clients and the other lists RRN rows, both limited to
 * records with a non-zero rejected quantity in a close-date range. All three report through the
 * ref error string, setting "OK" on success; on an exception they set the stack trace and return
 * null. The first method also returns null with a message when its input checks fail.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {
        /// <summary>
        ///  Get the Rrfnumber Details by passing the parameter
        /// </summary>
        public DataSet GetDataForRTARematRejectionLetterData(int lnFirmNumber, Boolean lbCode, long? lnRtaIdFrom, long? lnRtaIdTo, Boolean lbAlpha,
                                                                       String lcRtaNameFrom, String lcRtaNameTo, String lcRrnFrom, String lcRrnTo, Boolean lbNode,
                                                                       String lcUdsRtas, int lnSortOrder, String lcRtaAddress, Boolean lbRtaList, DateTime ldDateFrom,
                                                                       DateTime ldDateTo, string vReportoutput, ref String lcErrorMessage, Boolean lbReturnError = false)
        {
            // Collects optional filter clauses. Each one starts with " And", so it can be appended
            // straight after the fixed WHERE conditions of whichever main query is built.
            string lcWhere = string.Empty;
            // Holds the ORDER BY clause, which is appended last to the main query.
            string lorder = string.Empty;
            StringBuilder lcQueryBuilder = null;

            // Separate builder for the signatory query, which uses no filter parameter except the
            // firm number.
            StringBuilder lStrQueryBuilder = new StringBuilder();
            try
            {

                lcQueryBuilder = new StringBuilder();

                // The RTA id range applies only when lbCode is set, and both ends are then
                // required.
                if (lbCode)
                {

                    // A lifted comparison on nullable longs is false when either side is null, so
                    // this branch fires only for a real reversed range, e.g. from 500 to 100. The
                    // non-short-circuit & evaluates every operand, which has no side effects here.
                    if (lnRtaIdTo < lnRtaIdFrom & (lnRtaIdTo != null & lnRtaIdFrom != null))
                    {
                        lcErrorMessage = "From RTA Id Can not be less than To RTA Id";
                        return null;
                    }
                    else if ((lnRtaIdTo ?? 0) == 0 || (lnRtaIdFrom ?? 0) == 0)
                    {
                        // A null or zero end counts as blank. The message names "From" whenever
                        // the from end is missing, so with both ends missing it reads "From RTA Id
                        // Can not be Blank".
                        lcErrorMessage = ((lnRtaIdFrom ?? 0) == 0 ? "From " : "To ") + "RTA Id Can not be Blank";
                        return null;
                    }
                    else
                    {
                        // Both bounds are inclusive and share one parenthesised group. For 100 to
                        // 200 the clause becomes " And (TBLCDSLRTAMAST.nrtaid >= 100  And
                        // TBLCDSLRTAMAST.nrtaid <= 200 )".
                        lcWhere += string.Format(" And (TBLCDSLRTAMAST.nrtaid >= {0} ", lnRtaIdFrom);
                        lcWhere += string.Format(" And TBLCDSLRTAMAST.nrtaid <= {0} )", lnRtaIdTo);
                    }
                }
                // The name range is used only when lbAlpha is set and both names are non-blank. If
                // one end is blank, the filter is dropped without an error. The comparison uses
                // the database's string ordering and is inclusive at both ends.
                if ((!string.IsNullOrWhiteSpace(lcRtaNameFrom) && !string.IsNullOrWhiteSpace(lcRtaNameTo)) & lbAlpha == true)
                {
                    // Both names pass through EscapeSqlLiteral before being placed inside the
                    // quotes.
                    lcWhere += string.Format(" And (TBLCDSLRTAMAST.crtafirstname >= '{0}' ", EscapeSqlLiteral(lcRtaNameFrom));
                    lcWhere += string.Format(" And TBLCDSLRTAMAST.crtafirstname <= '{0}' )", EscapeSqlLiteral(lcRtaNameTo));
                }
                // Both RRN ends must be non-blank for the range to apply.
                if (!string.IsNullOrWhiteSpace(lcRrnFrom) && !string.IsNullOrWhiteSpace(lcRrnTo))
                {
                    // Convert.ToUInt64 throws FormatException on non-numeric text and
                    // OverflowException on negatives or values beyond ulong; the catch below turns
                    // either into a null result. If either end parses to 0, e.g. "0" and "500", no
                    // RRN filter is added at all.
                    if ((Convert.ToUInt64(lcRrnFrom) > 0 && Convert.ToUInt64(lcRrnTo) > 0))
                    {
                        // The values are parsed again and written as plain numbers, so leading
                        // zeros or surrounding spaces in the input do not reach the SQL.
                        lcWhere += string.Format(" And ( TBLCDSLREMAT.nrrnnumber >= {0} ", Convert.ToUInt64(lcRrnFrom));
                        lcWhere += string.Format(" And TBLCDSLREMAT.nrrnnumber <= {0} )", Convert.ToUInt64(lcRrnTo));
                    }
                }

                // Only the exact, case-sensitive string "Digital" triggers this filter. Rows are
                // then limited to RTAs whose email is present and longer than one character; nvl
                // maps null to a single space, whose length of 1 fails the test.
                if (vReportoutput == "Digital")
                {
                    lcWhere += string.Format(" and TBLCDSLRTADET.crtaemail is not null and length(nvl(TBLCDSLRTADET.crtaemail,' '))>1 ");
                }

                // The raw RTA list is used only when lbNode is set and the list is non-blank.
                if (!string.IsNullOrWhiteSpace(lcUdsRtas) && lbNode)
                {
                    // The pattern admits only digits, whitespace, commas, parentheses and single
                    // quotes. Anything else returns null with "Invalid RTA list".
                    if (!Regex.IsMatch(lcUdsRtas, @"^[\d\s,()']*$"))
                    {
                        lcErrorMessage = "Invalid RTA list";
                        return null;
                    }
                    // The text follows "in" unchanged, so the caller must supply the parentheses.
                    // For example, "(101, 102)" yields " And  TBLCDSLRTAMAST.nrtaid  in (101, 102)
                    // ".
                    lcWhere += string.Format(" And  TBLCDSLRTAMAST.nrtaid  in {0} ", lcUdsRtas.ToString());
                }

                // Sort order 0 groups by RTA name first, and any other value groups by RTA id
                // first. Both variants then order by client name, BO id and first address line.
                if (lnSortOrder == 0)
                {
                    lorder = string.Format("order by TBLCDSLRTAMAST.crtafirstname, TBLCDSLISIN.nrtaid, TBLCDSLCLMAST.cclientname, TBLCDSLCLMAST.cclientboid, crtaaddress1      ");
                }
                else
                {
                    lorder = string.Format("order by  TBLCDSLISIN.nrtaid,TBLCDSLRTAMAST.crtafirstname, TBLCDSLCLMAST.cclientname, TBLCDSLCLMAST.cclientboid, crtaaddress1       ");
                }

                // "N" takes the address straight from the RTA details. Any other value, including
                // null, takes the branch below, which prefers an address stored on the ISIN.
                if (lcRtaAddress == "N")
                {
                    // Rows are kept only when the rejected quantity is above zero, the RTA status
                    // is "A", the record belongs to the given firm, and the close date lies in the
                    // inclusive range. (+) is Oracle's outer-join marker, and initcap title-cases
                    // the address parts.
                    lcQueryBuilder.AppendLine("  select  TBLCDSLCLMAST.nfirmnumber, TBLCDSLREMAT.crrfnumber, TBLCDSLREMAT.cisincode, TBLCDSLREMAT.ndematrejectedqty, TBLCDSLREMAT.dclosedate,               ");
                    lcQueryBuilder.AppendLine("  TBLCDSLREMAT.cclientboid,  TBLCDSLCLMAST.cclientname,TBLCDSLREMAT.nrrnnumber,                                 ");
                    lcQueryBuilder.AppendLine("    initcap(TBLCDSLRTADET.crtaaddress1) as crtaaddress1, initcap(TBLCDSLRTADET.crtaaddress2) as crtaaddress2, initcap(TBLCDSLRTADET.crtaaddress3) as crtaaddress3, initcap(TBLCDSLRTADET.crtacity) as crtacity,  ");
                    lcQueryBuilder.AppendLine("  initcap(TBLCDSLRTADET.crtastate) as crtastate, initcap(TBLCDSLRTADET.crtacountry) as crtacountry, TBLCDSLRTADET.crtaphone1, TBLCDSLRTADET.crtaphone2, TBLCDSLRTADET.crtazip,                             ");
                    lcQueryBuilder.AppendLine("  TBLCDSLISIN.nrtaid, TBLCDSLISIN.cisinshortname,  TBLCDSLRTAMAST.crtafirstname,TBLCDSLRTADET.Crtaemail                 ");
                    lcQueryBuilder.AppendLine("  from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLREMAT, TBLCDSLCUSTSTATUS, TBLCDSLRTADET, TBLCDSLRTAMAST                                                  ");
                    lcQueryBuilder.AppendLine("  where TBLCDSLREMAT.cclientboid = TBLCDSLCLMAST.cclientboid                                                                                     ");
                    lcQueryBuilder.AppendLine("  and TBLCDSLREMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                                                                                        ");
                    lcQueryBuilder.AppendLine("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid                                                                                    ");
                    lcQueryBuilder.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber                                                                                    ");
                    lcQueryBuilder.AppendLine("  and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+)                                                             ");
                    lcQueryBuilder.AppendLine("  and TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode(+)                                                                                           ");
                    lcQueryBuilder.AppendLine("  and TBLCDSLISIN.nrtaid = TBLCDSLRTADET.nrtaid(+)                                                                                                ");
                    lcQueryBuilder.AppendLine("  and TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode                                                                                              ");
                    lcQueryBuilder.AppendLine("  and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid                                                                                                  ");
                    lcQueryBuilder.AppendLine("  and TBLCDSLREMAT.ndematrejectedqty > 0                                                                                                      ");
                    lcQueryBuilder.AppendLine("  and TBLCDSLRTAMAST.crtastatus = 'A'                                                                                                            ");
                    lcQueryBuilder.AppendFormat("  and TBLCDSLREMAT.nfirmnumber = {0} ", lnFirmNumber);
                    // Dates are sent as dd/MM/yyyy text and parsed back by TO_DATE, so the time
                    // part of ldDateFrom and ldDateTo is dropped.
                    lcQueryBuilder.AppendFormat(" and TBLCDSLREMAT.dclosedate>=TO_DATE('{0}', 'dd/mm/yyyy') and TBLCDSLREMAT.dclosedate<=TO_DATE('{1}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"), ldDateTo.ToString("dd/MM/yyyy"));
                }
                else
                {
                    // AppendFormat adds no line breaks, so these fragments are joined end to end,
                    // and the trailing spaces in each literal keep the tokens apart.
                    lcQueryBuilder.AppendFormat("  select  TBLCDSLCLMAST.nfirmnumber, TBLCDSLREMAT.crrfnumber, TBLCDSLREMAT.cisincode, TBLCDSLREMAT.ndematrejectedqty, TBLCDSLREMAT.dclosedate,                 ");
                    lcQueryBuilder.AppendFormat("  TBLCDSLREMAT.cclientboid, TBLCDSLCLMAST.cclientname,                                    ");
                    lcQueryBuilder.AppendFormat("    TBLCDSLREMAT.nrrnnumber, initcap(tbltemp.crtaaddress1) as crtaaddress1, initcap(tbltemp.crtaaddress2) as crtaaddress2,                             ");
                    lcQueryBuilder.AppendFormat("  initcap(tbltemp.crtaaddress3) as crtaaddress3, initcap(tbltemp.crtacity) as crtacity, initcap(tbltemp.crtastate) as crtastate, initcap(tbltemp.crtacountry) as crtacountry, tbltemp.crtaphone1, tbltemp.crtaphone2,                  ");
                    lcQueryBuilder.AppendFormat("  tbltemp.crtazip, TBLCDSLISIN.nrtaid, TBLCDSLISIN.cisinshortname,                                                  ");
                    lcQueryBuilder.AppendFormat("  TBLCDSLRTAMAST.crtafirstname ,TBLCDSLRTADET.Crtaemail                                                                                                                ");
                    lcQueryBuilder.AppendFormat("  from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLREMAT, TBLCDSLCUSTSTATUS, TBLCDSLRTADET, TBLCDSLRTAMAST,                                                        ");
                    // For each ISIN, tbltemp picks the ISIN's own address when cisinaddress1 is
                    // present and the RTA's address otherwise; decode(x, null, a, b) yields a when
                    // x is null. Every field tests cisinaddress1 alone, so all the address fields
                    // come from the same source.
                    lcQueryBuilder.AppendFormat("  (select decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress1, cisinaddress1) as crtaaddress1,                                                ");
                    lcQueryBuilder.AppendFormat("            decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress2, cisinaddress2) as crtaaddress2,                                               ");
                    lcQueryBuilder.AppendFormat("            decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress3, cisinaddress3) as crtaaddress3,                                               ");
                    lcQueryBuilder.AppendFormat("            decode(TBLCDSLISIN.cisinaddress1, null, crtacity, cisincity) as crtacity,                                                           ");
                    lcQueryBuilder.AppendFormat("            decode(TBLCDSLISIN.cisinaddress1, null, crtastate, cisinstate) as crtastate,                                                        ");
                    lcQueryBuilder.AppendFormat("            decode(TBLCDSLISIN.cisinaddress1, null, crtacountry, cisincountry) as crtacountry,                                                  ");
                    lcQueryBuilder.AppendFormat("            decode(TBLCDSLISIN.cisinaddress1, null, crtaphone1, cisinphone1) as crtaphone1,                                                     ");
                    lcQueryBuilder.AppendFormat("            decode(TBLCDSLISIN.cisinaddress1, null, crtaphone2, cisinphone2) as crtaphone2,                                                     ");
                    lcQueryBuilder.AppendFormat("            decode(TBLCDSLISIN.cisinaddress1, null, crtazip, cisinzip) as crtazip, TBLCDSLISIN.cisincode, TBLCDSLISIN.nrtaid                            ");
                    lcQueryBuilder.AppendFormat("  from TBLCDSLISIN, TBLCDSLRTADET                                                                                                                   ");
                    lcQueryBuilder.AppendFormat("  where TBLCDSLISIN.nrtaid = TBLCDSLRTADET.nrtaid) tbltemp                                                                                          ");
                    lcQueryBuilder.AppendFormat("  where TBLCDSLREMAT.cclientboid = TBLCDSLCLMAST.cclientboid                                                                                        ");
                    lcQueryBuilder.AppendFormat("   and TBLCDSLREMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                                                                                         ");
                    lcQueryBuilder.AppendFormat("   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid                                                                                     ");
                    lcQueryBuilder.AppendFormat("   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber                                                                                     ");
                    lcQueryBuilder.AppendFormat("   and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+)                                                              ");
                    lcQueryBuilder.AppendFormat("   and TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode(+)                                                                                            ");
                    // tbltemp is joined back to the outer rows on both nrtaid and cisincode,
                    // giving one address row per ISIN and RTA pair.
                    lcQueryBuilder.AppendFormat("   and TBLCDSLRTADET.nrtaid = tbltemp.nrtaid                                                                                                    ");
                    lcQueryBuilder.AppendFormat("   and TBLCDSLISIN.cisincode = tbltemp.cisincode                                                                                                ");
                    lcQueryBuilder.AppendFormat("   and TBLCDSLISIN.nrtaid = TBLCDSLRTADET.nrtaid(+)                                                                                                 ");
                    lcQueryBuilder.AppendFormat("   and TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode                                                                                               ");
                    lcQueryBuilder.AppendFormat("   and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid                                                                                                   ");
                    lcQueryBuilder.AppendFormat("   and TBLCDSLREMAT.ndematrejectedqty > 0                                                                                                       ");
                    lcQueryBuilder.AppendFormat("   and TBLCDSLRTAMAST.crtastatus = 'A'                                                                                                          ");
                    lcQueryBuilder.AppendFormat("   and TBLCDSLREMAT.nfirmnumber = {0} ", lnFirmNumber);
                    lcQueryBuilder.AppendFormat("   and TBLCDSLREMAT.dclosedate>=TO_DATE('{0}', 'dd/mm/yyyy') and TBLCDSLREMAT.dclosedate<=TO_DATE('{1}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"), ldDateTo.ToString("dd/MM/yyyy"));
                }

                // Filters go after the fixed conditions and before ORDER BY. Their leading " And"
                // relies on the WHERE that both query variants already contain.
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    lcQueryBuilder.AppendLine(lcWhere);
                }
                lcQueryBuilder.AppendLine(lorder);

                // Fetches the firm's authorised signatory and the print-signature setting for
                // report code 29, joined on firm number.
                lStrQueryBuilder.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                lStrQueryBuilder.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                lStrQueryBuilder.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                lStrQueryBuilder.AppendFormat(" and TBLCDSLREPORT.nreportcode=29 ");

                //C# Threaded Method  Data Bunching..                                     
                List<lcQueryList> llcQueryList = new List<lcQueryList>();
                // Each query is paired with a table name: TblMain for the letter rows and
                // TblAuthSign for the signatory.
                lcQueryList loQueryMain = new lcQueryList();
                lcQueryList loQry = new lcQueryList();
                loQueryMain.lcQuery = lcQueryBuilder.ToString();
                loQueryMain.lcTableName = "TblMain";

                loQry.lcQuery = lStrQueryBuilder.ToString();
                loQry.lcTableName = "TblAuthSign";

                llcQueryList.Add(loQueryMain);
                llcQueryList.Add(loQry);

                // This method reads nothing back itself; after this call it returns the class's
                // loDataSet.
                ExecuteQueryUsingThread(llcQueryList);
                // "OK" is set only after the call returns without throwing.
                lcErrorMessage = "OK";

                if (lbReturnError)
                {
                    // For diagnosis, both SQL texts are appended after "OK" on separate lines.
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQueryBuilder.ToString() + Environment.NewLine + lStrQueryBuilder.ToString();
                }

                return loDataSet;
            }
            catch (Exception Ex)
            {
                // Failures report the stack trace rather than the exception message, and the
                // method returns null.
                lcErrorMessage = Ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        ///  Get the Client Account Details by passing the Firm number and Date wise details
        /// </summary>
        public DataTable GetBoSingleClientRematRejectionLetter(Int64 lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate, Boolean vIsBranchlogin, String vFinancialyear,
                                                               String vUsername, ref String lcErrorMessage)
        {
            // Lists the distinct clients of one firm that have a remat record with a non-zero
            // rejected quantity, closed inside an inclusive date range. Each row carries the
            // branch, family and group codes and a title-cased DP status description, and the list
            // is ordered by client name.
            StringBuilder lcQueryBuilder = null;

            try
            {
                lcQueryBuilder = new StringBuilder();

                lcQueryBuilder.AppendFormat("  select distinct TBLCDSLREMAT.nfirmnumber as nfirmnumber, TBLCDSLCLMAST.cclientname as cClientName,   ");
                lcQueryBuilder.AppendFormat("  TBLCDSLCLMAST.cclientboid as cClientBoId ,                                                       ");
                // This line and the status join use AppendLine, which adds a line break; the other
                // fragments rely on their trailing spaces as separators.
                lcQueryBuilder.AppendLine("    TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription ");
                lcQueryBuilder.AppendFormat("  from TBLCDSLCLMAST, TBLCDSLREMAT, TBLCDSLISIN,TBLCDSLDPSTATUS                                                ");
                lcQueryBuilder.AppendFormat("  where TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode                                                 ");
                lcQueryBuilder.AppendFormat("  and TBLCDSLREMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                                             ");
                lcQueryBuilder.AppendFormat("  and TBLCDSLREMAT.cclientboid = TBLCDSLCLMAST.cclientboid                                             ");
                lcQueryBuilder.AppendFormat("  and TBLCDSLREMAT.nfirmnumber = {0} ", lnFirmNumber);
                // The <> 0 test also keeps negative quantities, unlike the > 0 test in the main
                // letter query.
                lcQueryBuilder.AppendFormat("  and TBLCDSLREMAT.ndematrejectedqty <> 0                                                          ");
                // The outer join keeps clients whose status code has no TBLCDSLDPSTATUS row; their
                // description is null.
                lcQueryBuilder.AppendLine("  and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+)                                       ");
                lcQueryBuilder.AppendFormat("  and TBLCDSLREMAT.dclosedate >= to_date('{0}', 'dd/mm/yyyy')  ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcQueryBuilder.AppendFormat("  and TBLCDSLREMAT.dclosedate <= to_date('{0}', 'dd/mm/yyyy')  ", ldToDate.ToString("dd/MM/yyyy"));

                // For a branch login, clients are limited to branch codes granted to the operator.
                // These are the codes in tblCdslInetuser for the financial year and firm, united
                // with sub-branches in TBLCDSLIESUBBRANCH flagged Callowdplogin = 'Y'. The
                // parenthesis opened on the first line is closed at the end of the second.
                if (vIsBranchlogin)
                {
                    lcQueryBuilder.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), lnFirmNumber, EscapeSqlLiteral(vUsername));
                    lcQueryBuilder.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlLiteral(vUsername));
                }

                lcQueryBuilder.AppendFormat("  order by TBLCDSLCLMAST.cclientname                                                               ");

                // "OK" is set before execution; if ExecuteDataTable throws, the catch overwrites
                // it with the stack trace.
                lcErrorMessage = "OK";

                return ExecuteDataTable(lcQueryBuilder.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        ///  Get the RRN Details by passing the Firm number and Rrn Number and Date wise details
        /// </summary>
        public DataTable GetRRNForClientRematRejectionLetter(Int64 lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate, Int64? lnRNNNo, Boolean vIsBranchlogin,
                                                             String vFinancialyear, String vUsername, ref String lcErrorMessage)
        {
            // Returns distinct combinations of firm, RRN, client BO id and name with a non-zero
            // rejected quantity, closed in the inclusive date range. The result can be narrowed to
            // one RRN and to the operator's branches. No ORDER BY is added, so the database
            // decides the row order.
            string ldQuery = string.Empty;
            try
            {
                ldQuery = " select distinct TBLCDSLREMAT.nfirmnumber as nfirmnumber, TBLCDSLREMAT.nrrnnumber as nrrnnumber, ";
                ldQuery += " TBLCDSLCLMAST.Cclientboid,TBLCDSLCLMAST.cclientname as cclientname ";
                ldQuery += " from TBLCDSLCLMAST, TBLCDSLREMAT ";
                ldQuery += " where TBLCDSLREMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ";
                ldQuery += " and TBLCDSLREMAT.cclientboid = TBLCDSLCLMAST.cclientboid ";
                ldQuery += string.Format(" and TBLCDSLREMAT.nfirmnumber =  {0} ", lnFirmNumber);
                ldQuery += " and TBLCDSLREMAT.ndematrejectedqty <> 0     ";
                ldQuery += string.Format(" and TBLCDSLREMAT.dclosedate >= to_date('{0}', 'dd/mm/yyyy')  ", ldDateFrom.ToString("dd/MM/yyyy"));
                ldQuery += string.Format(" and TBLCDSLREMAT.dclosedate <= to_date('{0}', 'dd/mm/yyyy')  ", ldToDate.ToString("dd/MM/yyyy"));

                // A null or zero RRN adds no RRN filter. Any other value, e.g. 12345, adds an
                // exact match on nrrnnumber.
                if (lnRNNNo != null)
                {
                    if (lnRNNNo != 0)
                    {
                        ldQuery += string.Format("and  TBLCDSLREMAT.nrrnnumber = {0} ", lnRNNNo);
                    }
                }

                // Same branch restriction as the client list: the operator's branches for the
                // financial year and firm, plus sub-branches that allow DP login.
                if (vIsBranchlogin)
                {
                    ldQuery += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), lnFirmNumber, EscapeSqlLiteral(vUsername));
                    ldQuery += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, EscapeSqlLiteral(vUsername));
                }


                // As above, "OK" stands only if ExecuteDataTable completes.
                lcErrorMessage = "OK";

                return ExecuteDataTable(ldQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

    }
}
