/*
 * Builds Oracle SQL for setup letters and two rejection lookups within the partial RptLetters
 * class, and supplies two static helpers that turn user text into bare numeric literals.
 * GetDataRTADestateSetupLetterdata follows the same path as the rejection letter method: it builds
 * the filter fragment and ORDER BY first, chooses one of two SELECT bodies by address source, and
 * joins the pieces. It then passes the main and signatory queries together to
 * ExecuteQueryUsingThread and returns loDataSet. The rejection letter method also uses
 * ToNumericInList for its RTA list. The lookup methods each run one query through
 * ExecuteDataTable, and every method returns null on an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using Ionic.Zip;

namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {
        /// <summary>
        /// Returns rows whose detail status is 'S' and whose header entry date falls in range, with
        /// client, ISIN, security type, RTA and holder names, plus the firm's signatory row. Each
        /// optional filter applies only when its switch and both of its values are given.
        /// </summary>
        public DataSet GetDataRTADestateSetupLetterdata(int lnFirmNumber, bool lbCode, long? lnRtaIdFrom, long? lnRtaIdTo, bool lbAlpha, string lcRtaNameFrom, string lcRtaNameTo, string lcRrnFrom, string lcRrnTo, bool lbNode, string lcUdsRtas, int lnSortOrder, string lcRtaAddress, string lcPrintPhyshareTranno, bool lbRtaList, DateTime ldDateFrom, DateTime ldDateTo, ref string lcErrorMessage, bool lbReturnError = false)
        {
            string lcQry = string.Empty;
            string lcOrderBy = string.Empty;
            StringBuilder sb,sb1;
            sb = new StringBuilder();
            sb1 = new StringBuilder();
            try
            {

                // The id range is inclusive and applies only with lbCode and both bounds; for
                // example, 3 and 9 keep nrtaid 3 through 9.
                if (lnRtaIdFrom != null && lnRtaIdTo != null && lbCode == true)
                {
                    lcQry += string.Format(" And (TBLCDSLRTAMAST.nrtaid >= {0} ", lnRtaIdFrom);
                    lcQry += string.Format(" And TBLCDSLRTAMAST.nrtaid <= {0} )", lnRtaIdTo);
                }
                // Quotes in the names are doubled before being placed in the literal, so each
                // bound stays a single string literal.
                if (!string.IsNullOrWhiteSpace(lcRtaNameFrom) && !string.IsNullOrWhiteSpace(lcRtaNameTo) && lbAlpha == true)
                {
                    lcQry += string.Format(" And (TBLCDSLRTAMAST.crtafirstname >= '{0}' ", lcRtaNameFrom.Replace("'", "''"));
                    lcQry += string.Format(" And TBLCDSLRTAMAST.crtafirstname <= '{0}' )", lcRtaNameTo.Replace("'", "''"));
                }
                // Both DRN bounds go through ToNumericLiteral, so " '0042' " becomes 42. Text that
                // is not an integer throws and ends in the catch.
                if (!string.IsNullOrWhiteSpace(lcRrnFrom) && !string.IsNullOrWhiteSpace(lcRrnTo))
                {
                    lcQry += string.Format(" And ( TBLCDSLPHYSICALTODESTATDET.ndrnnumber >= {0} ", ToNumericLiteral(lcRrnFrom));
                    lcQry += string.Format(" And TBLCDSLPHYSICALTODESTATDET.ndrnnumber <= {0} )", ToNumericLiteral(lcRrnTo));
                }
                // The list goes through ToNumericInList, so "(5, 7)" becomes "(5,7)"; a blank item
                // between commas throws.
                if (lbNode == true && !string.IsNullOrWhiteSpace(lcUdsRtas))
                {
                    lcQry += string.Format(" And  TBLCDSLRTAMAST.nrtaid  in {0} ", ToNumericInList(lcUdsRtas.ToString()));
                }
                // Here 0 sorts by RTA name first and any other value by RTA id first, whereas the
                // rejection letter method uses 1 for name order. Ties break by client name, DRN,
                // ISIN and sub-transaction.
                if (lnSortOrder == 0)
                {
                    lcOrderBy = string.Format(" order by TBLCDSLRTAMAST.crtafirstname, TBLCDSLPHYSICALTODESTATDET.nrtaid, cclientname, TBLCDSLPHYSICALTODESTATDET.ndrnnumber, ");
                    lcOrderBy += string.Format("         TBLCDSLPHYSICALTODESTATDET.cisincode,  nsubtransaction ");
                }
                else
                {
                    lcOrderBy = string.Format(" order by  TBLCDSLPHYSICALTODESTATDET.nrtaid,TBLCDSLRTAMAST.crtafirstname, cclientname, TBLCDSLPHYSICALTODESTATDET.ndrnnumber, ");
                    lcOrderBy += string.Format("         TBLCDSLPHYSICALTODESTATDET.cisincode,  nsubtransaction ");
                }

                // "N" reads the RTA detail address; any other value, null included, reads the
                // per-ISIN address from tbltemp.
                if (lcRtaAddress == "N")
                {
                    sb.AppendLine(" select distinct TBLCDSLPHYSICALTODESTAT.nfirmnumber, TBLCDSLPHYSICALTODESTATDET.ndrnnumber, TBLCDSLPHYSICALTODESTATDET.nrtaid, ");
                    sb.AppendLine(" TBLCDSLPHYSICALTODESTATDET.nquantity, TBLCDSLPHYSICALTODESTATDET.cisincode, TBLCDSLPHYSICALTODESTAT.cclientboid, ");
                    sb.AppendLine(" TBLCDSLPHYSICALTODESTAT.cdrfnumber,TBLCDSLPHYSICALTODESTAT.dentrydate,");
                    sb.AppendLine(" TBLCDSLPHYSICALTODESTATDET.nnoofcertificates, TBLCDSLPHYSICALTODESTAT.dlockinexpirydate, ");
                    sb.AppendLine(" TBLCDSLPHYSICALTODESTATDET.cfolionumber, ");
                    // Every row gets ntransaction 0; only nsubtransaction comes from the detail
                    // row.
                    sb.AppendLine("0 as ntransaction ,TBLCDSLPHYSICALTODESTATDET.nsubtransaction as nsubtransaction, ");
                    sb.AppendLine(" TBLCDSLCLMAST.cclientname, TBLCDSLISIN.cisinshortname, ");
                    sb.AppendLine(" tblcdslisinsectype.csecuritytypedescription as cisindesc,   TBLCDSLRTAMAST.crtafirstname, ");
                    sb.AppendLine(" TBLCDSLPHYSICALTODESTAT.clockinstatus as clockinstatus, ");
                    sb.AppendLine(" TBLCDSLPHYSICALTODESTAT.CSECURITYTYPE as csecuritydescription,   ");
                    sb.AppendLine(" initcap(TBLCDSLRTADET.crtaaddress1) as crtaaddress1, initcap(TBLCDSLRTADET.crtaaddress2) as crtaaddress2, initcap(TBLCDSLRTADET.crtaaddress3) as crtaaddress3, ");
                    sb.AppendLine(" initcap(TBLCDSLRTADET.crtacity) as crtacity, initcap(TBLCDSLRTADET.crtastate) as crtastate, initcap(TBLCDSLRTADET.crtacountry) as crtacountry, TBLCDSLRTADET.crtaphone1, TBLCDSLRTADET.crtaphone2, ");
                    sb.AppendLine(" TBLCDSLRTADET.crtazip, TBLCDSLRTADET.CRTAEMAIL,   ");
                    // The name parts are joined with single spaces and then trimmed. With title X,
                    // first name Y and the rest null, " X Y  " trims to "X Y". A missing middle
                    // name with a last name present leaves a double space inside, as in "X Y  Z".
                    sb.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                    sb.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                    sb.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                    sb.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                    sb.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                    sb.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName  ");
                    sb.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLPHYSICALTODESTAT, TBLCDSLPHYSICALTODESTATDET, TBLCDSLRTAMAST, TBLCDSLRTADET,   ");
                    sb.AppendLine(" TBLCDSLCUSTSTHOLDER,tblcdslisinsectype ");

                    sb.AppendLine(" where TBLCDSLPHYSICALTODESTAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    sb.AppendLine(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");

                    // The status test cdrnstatus = 'S' further down is a plain condition on the
                    // detail row, so only headers with such a detail row are returned.
                    sb.AppendLine(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber(+) ");
                    sb.AppendLine(" and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber(+) ");

                    sb.AppendLine(" and TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode(+) ");
                    sb.AppendLine(" and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)  ");

                    sb.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                    sb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");

                    // Holder rows are outer-joined. A client with no holder row still appears, and
                    // its combined holder name trims to an empty string, which Oracle treats as
                    // null.
                    sb.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                    sb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");

                    sb.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    sb.AppendLine(" and TBLCDSLRTAMAST.nrtaid = TBLCDSLRTADET.nrtaid(+) ");
                    // Only RTAs with status 'A' are reported.
                    sb.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                   
                    sb.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber =   {0} ", lnFirmNumber);
                    sb.AppendLine(" and (TBLCDSLPHYSICALTODESTATDET.cdrnstatus = 'S') ");
                    sb.AppendLine(" and TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode(+) ");
                    sb.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    // Unlike the rejection letter, the range applies to the header's dentrydate.
                    // to_date yields midnight, so the upper bound is the start of ldDateTo's day.
                    sb.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    sb.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                }
                else
                {
                    sb.AppendLine(" select distinct TBLCDSLPHYSICALTODESTAT.nfirmnumber, TBLCDSLPHYSICALTODESTATDET.ndrnnumber, TBLCDSLPHYSICALTODESTATDET.nrtaid, ");
                    sb.AppendLine(" TBLCDSLPHYSICALTODESTATDET.nquantity, TBLCDSLPHYSICALTODESTATDET.cisincode, TBLCDSLPHYSICALTODESTAT.cclientboid, ");
                    sb.AppendLine(" TBLCDSLPHYSICALTODESTAT.cdrfnumber, TBLCDSLPHYSICALTODESTAT.dentrydate,   ");
                    sb.AppendLine(" TBLCDSLPHYSICALTODESTATDET.nnoofcertificates, TBLCDSLPHYSICALTODESTAT.dlockinexpirydate, ");
                    sb.AppendLine(" TBLCDSLPHYSICALTODESTATDET.cfolionumber, ");
                    sb.AppendLine("0 as ntransaction ,TBLCDSLPHYSICALTODESTATDET.nsubtransaction as nsubtransaction, ");
                    sb.AppendLine("  TBLCDSLCLMAST.cclientname, TBLCDSLISIN.cisinshortname, ");
                    sb.AppendLine(" tblcdslisinsectype.csecuritytypedescription as cisindesc,  TBLCDSLRTAMAST.crtafirstname, ");
                    sb.AppendLine(" TBLCDSLPHYSICALTODESTAT.clockinstatus as clockinstatus, ");
                    sb.AppendLine(" TBLCDSLPHYSICALTODESTAT.CSECURITYTYPE as csecuritydescription,  ");
                    sb.AppendLine(" initcap(tbltemp.crtaaddress1) as crtaaddress1, initcap(tbltemp.crtaaddress2) as crtaaddress2, initcap(tbltemp.crtaaddress3) as crtaaddress3, ");
                    sb.AppendLine(" initcap(tbltemp.crtacity) as crtacity, initcap(tbltemp.crtastate) as crtastate, initcap(tbltemp.crtacountry) as crtacountry, tbltemp.crtaphone1, tbltemp.crtaphone2, ");
                    sb.AppendLine(" tbltemp.crtazip,TBLCDSLRTADET.CRTAEMAIL, ");
                    sb.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                    sb.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                    sb.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                    sb.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                    sb.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                    sb.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName  ");
                    sb.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLPHYSICALTODESTAT, TBLCDSLPHYSICALTODESTATDET, TBLCDSLRTAMAST, TBLCDSLRTADET, ");
                    sb.AppendLine(" TBLCDSLCUSTSTHOLDER,tblcdslisinsectype, ");
                    // For each ISIN, cisinaddress1 alone decides the source. When it is null every
                    // field comes from the RTA detail; otherwise every field comes from the ISIN
                    // row, even fields that are null there.
                    sb.AppendLine(" (select decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress1, cisinaddress1) as crtaaddress1, ");
                    sb.AppendLine("  decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress2, cisinaddress2) as crtaaddress2, ");
                    sb.AppendLine("  decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress3, cisinaddress3) as crtaaddress3, ");
                    sb.AppendLine("  decode(TBLCDSLISIN.cisinaddress1, null, crtacity, cisincity) as crtacity, ");
                    sb.AppendLine("  decode(TBLCDSLISIN.cisinaddress1, null, crtastate, cisinstate) as crtastate, ");
                    sb.AppendLine("  decode(TBLCDSLISIN.cisinaddress1, null, crtacountry, cisincountry) as crtacountry, ");
                    sb.AppendLine("  decode(TBLCDSLISIN.cisinaddress1, null, crtaphone1, cisinphone1) as crtaphone1, ");
                    sb.AppendLine("  decode(TBLCDSLISIN.cisinaddress1, null, crtaphone2, cisinphone2) as crtaphone2, ");
                    sb.AppendLine("  decode(TBLCDSLISIN.cisinaddress1, null, crtazip, cisinzip) as crtazip, TBLCDSLISIN.cisincode, TBLCDSLISIN.nrtaid ");
                    sb.AppendLine("  from TBLCDSLISIN, TBLCDSLRTADET ");
                    sb.AppendLine("  where TBLCDSLISIN.nrtaid = TBLCDSLRTADET.nrtaid) tbltemp ");

                    sb.AppendLine(" where TBLCDSLPHYSICALTODESTAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    sb.AppendLine(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");

                    sb.AppendLine(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber(+) ");
                    sb.AppendLine(" and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber(+) ");

                    sb.AppendLine(" and TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode(+) ");

                    sb.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                    sb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");

                    sb.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                    sb.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");

                    // tbltemp is matched on both ISIN code and RTA id, which ties the chosen
                    // address to this row's ISIN.
                    sb.AppendLine(" and TBLCDSLISIN.cisincode = tbltemp.cisincode ");
                    sb.AppendLine(" and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)   ");
                    sb.AppendLine(" and TBLCDSLRTADET.nrtaid = tbltemp.nrtaid ");

                    sb.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    sb.AppendLine(" and TBLCDSLRTAMAST.nrtaid = TBLCDSLRTADET.nrtaid(+) ");
                    sb.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A' ");                
                    sb.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber =  {0} ", lnFirmNumber);
                    sb.AppendLine(" and (TBLCDSLPHYSICALTODESTATDET.cdrnstatus = 'S') ");
                    sb.AppendLine(" and TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode(+) ");
                    sb.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    sb.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    sb.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                }

                // The filter fragment goes after the fixed conditions and before ORDER BY, because
                // it only extends the WHERE clause.
                if (!string.IsNullOrWhiteSpace(lcQry))
                {
                    sb.AppendLine(lcQry);
                }

                sb.AppendLine(lcOrderBy);

                // The signatory query reads the report row whose nreportcode is 26, paired with
                // the firm's authorised signatory.
                sb1.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                sb1.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                sb1.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                sb1.AppendFormat(" and TBLCDSLREPORT.nreportcode=26 ");

                

                // The results are tagged TblMain and TblAuthSign, and the method returns the
                // loDataSet member once ExecuteQueryUsingThread has run.
                List<lcQueryList> loDbList = new List<lcQueryList>();
                lcQueryList loObj, loObj1;
                loObj = new lcQueryList();
                loObj1 = new lcQueryList();
                loObj.lcQuery = sb.ToString();
                loObj.lcTableName = "TblMain";

                loObj1.lcQuery = sb1.ToString();
                loObj1.lcTableName = "TblAuthSign";

                


                loDbList.Add(loObj);
                loDbList.Add(loObj1);
                ExecuteQueryUsingThread(loDbList);

                lcErrorMessage = "OK";
                // When lbReturnError is set, both SQL texts follow "OK" for inspection.
                if (lbReturnError)
                {
                    lcErrorMessage += Environment.NewLine + "Query : " + sb.ToString() + Environment.NewLine + sb1.ToString();
                }
                return loDataSet;

            }
            catch (Exception ex)
            {
                // Only the stack trace is kept here; the exception message is not included.
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Strips surrounding spaces and single quotes, parses the rest as an integer in the
        /// invariant culture, and prints it back, so the result holds only digits with an optional
        /// leading minus. For example, " '007' " gives "7". Input such as "1.5", "" or "abc" throws
        /// FormatException, a value beyond decimal's range throws OverflowException, and null
        /// throws on Trim.
        /// </summary>
        private static string ToNumericLiteral(string lcValue)
        {
            return decimal.Parse(lcValue.Trim().Trim('\'').Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Accepts "(1,2)" or "1,2", removes one outer pair of parentheses, and rebuilds the list
        /// from the parsed items. For example, "( 5, '7' )" becomes " 5, '7' ", splits into " 5"
        /// and " '7' ", and returns "(5,7)". An empty item, as in "1,,2", or an unmatched "("
        /// throws from ToNumericLiteral.
        /// </summary>
        private static string ToNumericInList(string lcList)
        {
            string lcItems = lcList.Trim();
            if (lcItems.StartsWith("(") && lcItems.EndsWith(")"))
            {
                lcItems = lcItems.Substring(1, lcItems.Length - 2);
            }
            return "(" + string.Join(",", lcItems.Split(',').Select(ToNumericLiteral)) + ")";
        }

        /// <summary>
        /// Returns each distinct active RTA, with its firm number, that has a detail row with
        /// rejection code 0 or above closed within the date range, ordered by RTA name. The RTA is
        /// reached through the detail row's ISIN.
        /// </summary>
        public DataTable GetRTADestatRejectListSingleData(long lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, ref string lcErrorMessage)
        {
            StringBuilder lcQry = null;

            try
            {
                lcQry = new StringBuilder();
                lcQry.AppendLine(" select distinct TBLCDSLPHYSICALTODESTAT.nfirmnumber as nfirmnumber, ");
                lcQry.AppendLine(" TBLCDSLRTAMAST.crtafirstname as CRTANAME, TBLCDSLRTAMAST.nrtaid as NRTACODE ");
                lcQry.AppendLine(" from TBLCDSLRTAMAST, TBLCDSLPHYSICALTODESTAT, TBLCDSLPHYSICALTODESTATDET, TBLCDSLISIN ");
                lcQry.AppendLine(" where TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode ");
                lcQry.AppendLine(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber ");
                lcQry.AppendLine(" and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber ");
                lcQry.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                lcQry.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                lcQry.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = {0} ", lnFirmNumber);
                // The condition nrejectioncode >= 0 excludes null codes as well as negative ones.
                lcQry.AppendLine(" and TBLCDSLPHYSICALTODESTATDET.nrejectioncode >= 0 ");
                lcQry.AppendFormat(" and TBLCDSLPHYSICALTODESTATDET.dclosedate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcQry.AppendFormat(" and TBLCDSLPHYSICALTODESTATDET.dclosedate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                lcQry.AppendFormat(" order by TBLCDSLRTAMAST.crtafirstname ");
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcQry.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Returns distinct DRNs with their RTA for a firm where the rejection code is 0 or above
        /// and the close date is in range. The RTA comes from the detail row's own nrtaid.
        /// </summary>
        public DataTable GetDrnSingleRTADestateRejectLetter(int lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, long? lnDrnNo, ref string lcErrorMessage)
        {
            StringBuilder lcQry = null;
            string lcOrderBy = string.Empty;
            try
            {
                lcQry = new StringBuilder();
                lcQry.AppendLine(" select distinct TBLCDSLPHYSICALTODESTAT.nfirmnumber as nfirmnumber, ");
                lcQry.AppendLine("  TBLCDSLPHYSICALTODESTATDET.ndrnnumber as ndrnnumber, ");
                lcQry.AppendLine(" TBLCDSLRTAMAST.nrtaid, TBLCDSLRTAMAST.crtafirstname ");
                lcQry.AppendLine(" from TBLCDSLRTAMAST, TBLCDSLPHYSICALTODESTAT, TBLCDSLPHYSICALTODESTATDET ");
                lcQry.AppendLine(" where TBLCDSLPHYSICALTODESTATDET.nrtaid = TBLCDSLRTAMAST.nrtaid");
                lcQry.AppendLine(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber ");
                lcQry.AppendLine(" and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber ");
                lcQry.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                lcQry.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = {0} ", lnFirmNumber);
                lcQry.AppendLine("  and TBLCDSLPHYSICALTODESTATDET.nrejectioncode >=  0  ");
                lcQry.AppendFormat(" and TBLCDSLPHYSICALTODESTATDET.dclosedate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcQry.AppendFormat(" and TBLCDSLPHYSICALTODESTATDET.dclosedate <=  to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                // Only a positive lnDrnNo narrows the result to one DRN; null, zero or negative
                // values return every DRN in the range.
                if (lnDrnNo != null)
                {
                    if (lnDrnNo > 0)
                    {
                        lcQry.AppendFormat(" and  TBLCDSLPHYSICALTODESTATDET.ndrnnumber  = {0} ", lnDrnNo);
                    }
                }
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcQry.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = ex.StackTrace.ToString();
                return null;
            }
        }

    }

}
