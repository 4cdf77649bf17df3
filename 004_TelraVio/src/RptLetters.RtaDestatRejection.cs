/*
 * Builds Oracle SQL text for rejection letter reports and runs it through members of the partial
 * RptLetters class. The main method first assembles an optional filter fragment and an ORDER BY
 * clause. It then picks one of two SELECT bodies by address source, appends the fragment and the
 * ordering, passes the result with a signatory query to ExecuteQueryUsingThread, and returns
 * loDataSet. The two lookup methods each build one query over RTA master rows and detail rows with
 * status 'S' for a firm and return the ExecuteDataTable result. Every method reports "OK" or error
 * text through its ref lcErrorMessage and returns null on any exception.
 */
using System;
using System.Data;
using System.Text;
using Oracle.ManagedDataAccess.Client;
using System.Collections.Generic;
using System.Linq;

namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {
        /// <summary>
        /// Returns detail rows for one firm whose close date falls in the given range, plus the
        /// firm's signatory row. The optional ranges and the RTA list narrow the main rows, and
        /// each applies only when its switch and both of its values are supplied.
        /// </summary>
        public DataSet GetDataRTADestateRejectLetterdata(int lnFirmNumber, bool lbCode, long? lnRtaIdFrom, long? lnRtaIdTo, bool lbAlpha, string lcRtaNameFrom, string lcRtaNameTo, string lcDrnFrom, string lcDrnTo, bool lbNode, string lcUdsRtas, int lnSortOrder, string lcRtaAddress, string lcPrintPhyshareTranno, bool lbRtaList, DateTime ldDateFrom, DateTime ldDateTo, ref string lcErrorMessage, bool lbReturnError = false)
        {

            // Collects the optional filter conditions; every piece opens with " And" so it can be
            // appended straight after the fixed WHERE clause.
            string RTA = string.Empty;
            string OrderBy = string.Empty;
            StringBuilder lcQuery = new StringBuilder();
            StringBuilder lcQuerySignatory = new StringBuilder();

            try {
                     // The id range applies only when lbCode is true and both bounds are present;
                     // with a single bound no condition is added. Bounds are inclusive, so 10 and
                     // 20 give nrtaid >= 10 And nrtaid <= 20.
                     if (lnRtaIdFrom != null && lnRtaIdTo != null && lbCode)
                {
                     RTA += string.Format(" And (TBLCDSLRTAMAST.nrtaid >= {0} ", lnRtaIdFrom);
                     RTA += string.Format(" And TBLCDSLRTAMAST.nrtaid <= {0} )", lnRtaIdTo);
                }

                // Names compare as strings, inclusive at both ends. Each quote is doubled, so a
                // name such as O'B is placed as 'O''B' and stays one literal.
                if (!string.IsNullOrWhiteSpace(lcRtaNameFrom) && !string.IsNullOrWhiteSpace(lcRtaNameTo) && lbAlpha )
                {
                    RTA += string.Format(" And (TBLCDSLRTAMAST.crtafirstname >= '{0}' ", lcRtaNameFrom.Replace("'", "''"));
                    RTA += string.Format(" And TBLCDSLRTAMAST.crtafirstname <= '{0}' )", lcRtaNameTo.Replace("'", "''"));
                }

                // No switch guards the DRN range; both strings must be non-blank. Convert.ToInt64
                // throws on text such as "12a", which lands in the catch and returns null.
                if (!string.IsNullOrWhiteSpace(lcDrnFrom) && !string.IsNullOrWhiteSpace(lcDrnTo))
                {
                    RTA += string.Format(" And (TBLCDSLPHYSICALTODESTATDET.ndrnnumber  >= {0} ", Convert.ToInt64(lcDrnFrom));
                    RTA += string.Format(" And TBLCDSLPHYSICALTODESTATDET.ndrnnumber <= {0} )", Convert.ToInt64(lcDrnTo));
                }


                // ToNumericInList turns lcUdsRtas into a parenthesised list of bare numbers, so
                // "(5, 7)" becomes "(5,7)"; a blank item throws and ends in the catch.
                if (!string.IsNullOrWhiteSpace(lcUdsRtas) && lbNode)
                {
                    RTA += string.Format(" And  TBLCDSLRTAMAST.nrtaid  in {0} ", ToNumericInList(lcUdsRtas));
                }

                // A value of 1 sorts by RTA name first; any other value, 0 included, sorts by RTA
                // id first.
                if (lnSortOrder == 1)
                {
                    OrderBy = string.Format(" order by TBLCDSLRTAMAST.crtafirstname, TBLCDSLPHYSICALTODESTATDET.nrtaid, TBLCDSLCLMAST.cclientname, TBLCDSLCLMAST.cclientboid, crtaaddress1  ");
                }
                else
                {
                    OrderBy = string.Format(" order by TBLCDSLPHYSICALTODESTATDET.nrtaid, TBLCDSLRTAMAST.crtafirstname, TBLCDSLCLMAST.cclientname, TBLCDSLCLMAST.cclientboid, crtaaddress1  ");
                }


                // "N" takes the address fields straight from the RTA detail row. Any other value,
                // including null or lower-case "n", uses the per-ISIN address from the tbltemp
                // subquery.
                if (lcRtaAddress == "N")
                {
                    lcQuery.AppendLine("select TBLCDSLCLMAST.nfirmnumber, TBLCDSLPHYSICALTODESTAT.cdrfnumber, TBLCDSLPHYSICALTODESTATDET.cisincode, TBLCDSLPHYSICALTODESTATDET.ndematrejectedqty, ");
                    lcQuery.AppendLine("       TBLCDSLPHYSICALTODESTATDET.dclosedate, TBLCDSLPHYSICALTODESTATDET.cdrnstatus, TBLCDSLPHYSICALTODESTAT.cclientboid, ");
                    lcQuery.AppendLine("       TBLCDSLCLMAST.cclientname,  ");
                    lcQuery.AppendLine("       TBLCDSLPHYSICALTODESTATDET.nrtaid, TBLCDSLPHYSICALTODESTATDET.ndrnnumber, ");
                    lcQuery.AppendLine("       initcap(TBLCDSLRTADET.crtaaddress1) as crtaaddress1, initcap(TBLCDSLRTADET.crtaaddress2) as crtaaddress2, initcap(TBLCDSLRTADET.crtaaddress3) as crtaaddress3, initcap(TBLCDSLRTADET.crtacity) as crtacity, initcap(TBLCDSLRTADET.crtastate) as crtastate, ");
                    lcQuery.AppendLine("       initcap(TBLCDSLRTADET.crtacountry) as crtacountry, TBLCDSLRTADET.crtaphone1, TBLCDSLRTADET.crtaphone2, TBLCDSLRTADET.crtazip, TBLCDSLPHYSICALTODESTATDET.nrtaid, ");
                    lcQuery.AppendLine("       TBLCDSLISIN.cisinshortname,  TBLCDSLRTAMAST.crtafirstname, TBLCDSLRTADET.CRTAEMAIL  ");
                    lcQuery.AppendLine("  from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLPHYSICALTODESTAT, TBLCDSLPHYSICALTODESTATDET,   TBLCDSLRTADET, TBLCDSLRTAMAST, ");
                    lcQuery.AppendLine("       TBLCDSLPHYTODEMATREJCODE ");
                    lcQuery.AppendLine(" where TBLCDSLPHYSICALTODESTAT.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                    lcQuery.AppendLine("   and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                    lcQuery.AppendLine("   and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber  ");
                    lcQuery.AppendLine("   and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber  ");
                    lcQuery.AppendLine("   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid  ");
                    // (+) marks an Oracle outer join, so a detail row with no matching rejection
                    // code row is still kept.
                    lcQuery.AppendLine("   and TBLCDSLPHYSICALTODESTATDET.nrejectioncode = TBLCDSLPHYTODEMATREJCODE.nrejectioncode(+)  ");
                    lcQuery.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber  ");
                    lcQuery.AppendLine("   and TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode(+)  ");
                    lcQuery.AppendLine("   and TBLCDSLPHYSICALTODESTATDET.nrtaid = TBLCDSLRTADET.nrtaid(+)  ");
                    lcQuery.AppendLine("   and TBLCDSLPHYSICALTODESTATDET.nrejectioncode >=  0  ");
                    lcQuery.AppendLine("   and TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode(+)  ");
                    lcQuery.AppendLine("   and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid  ");
                    lcQuery.AppendLine("   and TBLCDSLRTAMAST.crtastatus = 'A'  ");
                    // AppendFormat adds no line break, so this condition shares a text line with
                    // the next one; the leading spaces keep the tokens apart.
                    lcQuery.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber =  {0} ", lnFirmNumber);
                    lcQuery.AppendLine("   and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber  ");
                    lcQuery.AppendLine("   and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber  ");
                     // The date is sent as dd/MM/yyyy text and read back by to_date as midnight,
                     // so the time of day in both arguments is dropped and the upper bound is the
                     // start of ldDateTo's day.
                     lcQuery.AppendFormat(" and TBLCDSLPHYSICALTODESTATDET.dclosedate >=  to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                     lcQuery.AppendFormat(" and TBLCDSLPHYSICALTODESTATDET.dclosedate <=  to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                }
                else 
                {
                    lcQuery.AppendLine(" select TBLCDSLCLMAST.nfirmnumber, TBLCDSLPHYSICALTODESTAT.cdrfnumber, TBLCDSLPHYSICALTODESTATDET.cisincode, TBLCDSLPHYSICALTODESTATDET.ndematrejectedqty,  ");
                    lcQuery.AppendLine(" TBLCDSLPHYSICALTODESTATDET.dclosedate, TBLCDSLPHYSICALTODESTATDET.cdrnstatus, TBLCDSLPHYSICALTODESTAT.cclientboid,  ");
                    lcQuery.AppendLine(" TBLCDSLCLMAST.cclientname,   ");
                    lcQuery.AppendLine(" TBLCDSLPHYSICALTODESTATDET.nrtaid, TBLCDSLPHYSICALTODESTATDET.ndrnnumber,  ");
                    lcQuery.AppendLine(" initcap(tbltemp.crtaaddress1) as crtaaddress1, initcap(tbltemp.crtaaddress2) as crtaaddress2, initcap(tbltemp.crtaaddress3) as crtaaddress3,initcap(tbltemp.crtacity) as crtacity, initcap(tbltemp.crtastate) as crtastate,  ");
                    lcQuery.AppendLine(" initcap(tbltemp.crtacountry) as crtacountry, tbltemp.crtaphone1, tbltemp.crtaphone2, tbltemp.crtazip, TBLCDSLISIN.cisinshortname,  ");
                    lcQuery.AppendLine("     TBLCDSLRTAMAST.crtafirstname,TBLCDSLRTADET.CRTAEMAIL   ");
                    lcQuery.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLPHYSICALTODESTAT, TBLCDSLPHYSICALTODESTATDET,   TBLCDSLRTADET, TBLCDSLRTAMAST,  ");
                    lcQuery.AppendLine(" TBLCDSLPHYTODEMATREJCODE,  ");
                    // For each ISIN, the ISIN's own address replaces the RTA address only when
                    // cisinaddress1 is not null. In that case every field, even an empty one,
                    // comes from the ISIN row.
                    lcQuery.AppendLine(" (select decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress1, cisinaddress1) as crtaaddress1,  ");
                    lcQuery.AppendLine("           decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress2, cisinaddress2) as crtaaddress2,  ");
                    lcQuery.AppendLine("           decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress3, cisinaddress3) as crtaaddress3,  ");
                    lcQuery.AppendLine("           decode(TBLCDSLISIN.cisinaddress1, null, crtacity, cisincity) as crtacity,  ");
                    lcQuery.AppendLine("           decode(TBLCDSLISIN.cisinaddress1, null, crtastate, cisinstate) as crtastate,  ");
                    lcQuery.AppendLine("           decode(TBLCDSLISIN.cisinaddress1, null, crtacountry, cisincountry) as crtacountry,  ");
                    lcQuery.AppendLine("           decode(TBLCDSLISIN.cisinaddress1, null, crtaphone1, cisinphone1) as crtaphone1,  ");
                    lcQuery.AppendLine("           decode(TBLCDSLISIN.cisinaddress1, null, crtaphone2, cisinphone2) as crtaphone2,  ");
                    lcQuery.AppendLine("           decode(TBLCDSLISIN.cisinaddress1, null, crtazip, cisinzip) as crtazip, TBLCDSLISIN.cisincode, TBLCDSLISIN.nrtaid  ");
                    lcQuery.AppendLine("      from TBLCDSLISIN, TBLCDSLRTADET  ");
                    lcQuery.AppendLine("      where TBLCDSLISIN.nrtaid = TBLCDSLRTADET.nrtaid) tbltemp  ");
                    lcQuery.AppendLine(" where TBLCDSLPHYSICALTODESTAT.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                    lcQuery.AppendLine(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                    lcQuery.AppendLine(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber  ");
                    lcQuery.AppendLine(" and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber  ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid  ");
                    lcQuery.AppendLine(" and TBLCDSLPHYSICALTODESTATDET.nrejectioncode = TBLCDSLPHYTODEMATREJCODE.nrejectioncode(+)  ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber  ");
                    lcQuery.AppendLine(" and TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode(+)  ");
                    lcQuery.AppendLine(" and TBLCDSLRTADET.nrtaid = tbltemp.nrtaid  ");
                    lcQuery.AppendLine(" and TBLCDSLISIN.cisincode = tbltemp.cisincode  ");
                    lcQuery.AppendLine(" and TBLCDSLPHYSICALTODESTATDET.nrtaid = TBLCDSLRTADET.nrtaid(+)  ");
                    lcQuery.AppendLine(" and TBLCDSLPHYSICALTODESTATDET.nrejectioncode >= 0  ");
                    lcQuery.AppendLine(" and TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode(+)  ");
                    lcQuery.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid  ");
                    lcQuery.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A'  ");
                    lcQuery.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = {0} ", lnFirmNumber);
                    lcQuery.AppendLine(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber  ");
                    lcQuery.AppendLine(" and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber  ");
                    lcQuery.AppendFormat(" and TBLCDSLPHYSICALTODESTATDET.dclosedate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat(" and TBLCDSLPHYSICALTODESTATDET.dclosedate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                }

                // The filter fragment must come after the date conditions and before ORDER BY,
                // because it only extends the WHERE clause.
                if (!string.IsNullOrWhiteSpace(RTA))
                {
                    lcQuery.AppendLine(RTA);
                }

                lcQuery.AppendLine(OrderBy);

                // The second query fetches the firm's authorised signatory together with the
                // print-signature setting of the report row whose nreportcode is 27.
                lcQuerySignatory.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                    lcQuerySignatory.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                lcQuerySignatory.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                lcQuerySignatory.AppendFormat(" and TBLCDSLREPORT.nreportcode=27 ");

                // The table names tag each query's result: the main rows go under TblMain and the
                // signatory row under TblAuthSign.
                var lcQueryList = new List<lcQueryList>() {
                    new lcQueryList(){lcQuery = lcQuery.ToString(),lcTableName="TblMain" },
                    new lcQueryList(){lcQuery = lcQuerySignatory.ToString(),lcTableName="TblAuthSign" }
            };

                // The method returns the loDataSet member after this call rather than a local
                // result.
                ExecuteQueryUsingThread(lcQueryList);

                lcErrorMessage = "OK";

                // When lbReturnError is set, both SQL texts follow "OK" so a caller can see
                // exactly what was sent.
                if (lbReturnError)
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString() + Environment.NewLine + lcQuerySignatory.ToString();

                return loDataSet;
            }
            catch (Exception ex) {
                // Only this method includes ex.Message; the other methods put just the stack trace
                // into lcErrorMessage.
                lcErrorMessage = ex.Message + Environment.NewLine + ex.StackTrace;
                return null;
            }
         
        }



        /// <summary>
        /// Returns each distinct active RTA id and name reached through an ISIN from a detail row
        /// with status 'S' belonging to the firm.
        /// </summary>
        public DataTable GetRTADestatPendingListSingleData(long lnFirmNumber, ref string lcErrorMessage)
        {
            string lcQuery = string.Empty;

            try
            {
                lcQuery = " select distinct TBLCDSLRTAMAST.nrtaid as NRTACODE,  ";
                lcQuery += " TBLCDSLRTAMAST.crtafirstname as CRTANAME  ";
                lcQuery += " from TBLCDSLRTAMAST, tblcdslphysicaltodestatdet, TBLCDSLISIN  ";
                lcQuery += " where tblcdslphysicaltodestatdet.cisincode = TBLCDSLISIN.cisincode ";
                lcQuery += "  and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid   ";
                lcQuery += "  and TBLCDSLRTAMAST.crtastatus = 'A'    ";
                lcQuery += "  and(tblcdslphysicaltodestatdet.cdrnstatus = 'S')   ";
                lcQuery += "  and tblcdslphysicaltodestatdet.cdrnstatus is not null    ";
                lcQuery += string.Format(" and tblcdslphysicaltodestatdet.nfirmnumber = {0} ", lnFirmNumber);




                // "OK" is set before the query runs; if ExecuteDataTable throws, the catch
                // replaces it with the stack trace.
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Returns distinct DRNs with their RTA for a firm. Detail rows join to the RTA master by
        /// the detail's own nrtaid, not through the ISIN.
        /// </summary>
        public DataTable GetRTADestatPendListSingleDrnData(int lnFirNumber, long? lnSrNo, ref string lcErrorMessage)
        {
            string lcQuery = string.Empty;


            try
            {
                lcQuery = "  select distinct tblcdslphysicaltodestatdet.nfirmnumber as nfirmnumber,  ";
                lcQuery += "   tblcdslphysicaltodestatdet.ndrnnumber as NDEMATREQUESTNUMBER,   ";
                lcQuery += "   TBLCDSLRTAMAST.nrtaid as NRTACODE,                              ";
                lcQuery += "   TBLCDSLRTAMAST.crtafirstname as CRTANAME                        ";
                lcQuery += "  from TBLCDSLRTAMAST, tblcdslphysicaltodestatdet                                ";
                lcQuery += " where tblcdslphysicaltodestatdet.nrtaid = TBLCDSLRTAMAST.nrtaid                 ";
                lcQuery += "   and TBLCDSLRTAMAST.crtastatus = 'A'                                           ";
                lcQuery += "   and tblcdslphysicaltodestatdet.cdrnstatus = 'S'                               ";

                lcQuery += string.Format(" and tblcdslphysicaltodestatdet.nfirmnumber = {0} ", lnFirNumber);
                

                lcQuery += "   and tblcdslphysicaltodestatdet.cdrnstatus is not null          ";
                

                // A null or zero lnSrNo leaves every DRN in. Any other value, even a negative one,
                // keeps only that DRN; for example, 1234 adds ndrnnumber = 1234.
                if (lnSrNo != null)
                {
                    if (lnSrNo != 0)
                    {
                        lcQuery += string.Format("  and  tblcdslphysicaltodestatdet.ndrnnumber =  {0} ", lnSrNo);
                    }
                }

                lcErrorMessage = "OK";
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }
    }
}
