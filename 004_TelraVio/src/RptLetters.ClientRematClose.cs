/*
 * Builds Oracle SQL text for client letter and rejection reports and runs it through the base
 * class's query helpers. The close-letter method collects optional filters into a WHERE fragment,
 * appends it to a fixed join query, and runs that query together with a signatory query as a named
 * pair. The two rejection methods select rejected physical-to-demat requests by firm and date
 * range, with an optional branch restriction and, in the second, an optional DRN number. Every
 * text value placed inside quotes passes through QuoteLiteral, and the comma list passes through
 * QuoteInList. Each public method reports "OK" or a stack trace through its ref error message and
 * returns null on any exception.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;

namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {
     
        /// <summary>
        /// Returns the close-letter rows plus signatory rows, or null on failure. Each filter
        /// applies only when its flag is set and both bounds are non-blank; with lbReturnError the
        /// generated SQL is appended to the "OK" message.
        /// </summary>
        public DataSet GetDataForClientRematCloseLetterData(int lnFirmNumber, bool lbCode, string lcClientBoIdFrom, string lcClientBoIdTo, bool lbAlpha, string lcClientNameFrom, string lcClientNameTo, bool lbNone, string lcUdsClients, string lcRNNNoFrom, string lcRNNNoTo, int lnSortOption, DateTime ldDateFrom, DateTime ldDateTo, bool vIsBranchlogin, string vFinancialyear, string vUsername, string vReportoutput, ref string lcErrorMessage, bool lbReturnError = false)
        {
            String lcOrderBy = String.Empty;
            String lcWhere = String.Empty;
            StringBuilder loSelect = null;
            StringBuilder loSelect1 = null;
            try
            {
                loSelect = new StringBuilder();
                loSelect1 = new StringBuilder();

                // Non-short-circuit & is harmless here because every operand is a plain boolean
                // with no side effects.
                if (!string.IsNullOrWhiteSpace(lcClientNameFrom) & !string.IsNullOrWhiteSpace(lcClientNameTo) & lbAlpha)
                {
                    // Names are trimmed before comparison and both bounds are inclusive, so "A" to
                    // "C" keeps "A..." and "C" but not "Cx", under the database's string ordering.
                    lcWhere += " And (trim(TBLCDSLCLMAST.cClientname) >= '" + QuoteLiteral(lcClientNameFrom) + "' ";
                    lcWhere += " And trim(TBLCDSLCLMAST.cClientname) <= '" + QuoteLiteral(lcClientNameTo) + "' )";
                }
                if (!string.IsNullOrWhiteSpace(lcClientBoIdFrom) & !string.IsNullOrWhiteSpace(lcClientBoIdTo) & lbCode)
                {
                    // Inclusive BO id range; both ends must be given, otherwise no BO id filter is
                    // added.
                    lcWhere += " And (TBLCDSLCLMAST.Cclientboid >= '" + QuoteLiteral(lcClientBoIdFrom) + "' ";
                    lcWhere += " And TBLCDSLCLMAST.Cclientboid <= '" + QuoteLiteral(lcClientBoIdTo) + "' )";
                }
                if (!string.IsNullOrWhiteSpace(lcUdsClients) & lbNone)
                {
                    // lbNone selects an explicit client list; QuoteInList turns input such as "A1,
                    // B2" into ('A1','B2') before it is placed after IN.
                    lcWhere += " And  TBLCDSLCLMAST.Cclientboid in " + QuoteInList(lcUdsClients) + " ";
                }
                if (!string.IsNullOrWhiteSpace(lcRNNNoFrom) & !string.IsNullOrWhiteSpace(lcRNNNoTo))
                {
                    if (Convert.ToDouble(lcRNNNoFrom) > 0 && Convert.ToDouble(lcRNNNoTo) > 0)
                    {
                        lcWhere += " And ( TBLCDSLREMAT.nrrnnumber >= " + Convert.ToDouble(lcRNNNoFrom) + " ";
                        lcWhere += " And  TBLCDSLREMAT.nrrnnumber <= " + Convert.ToDouble(lcRNNNoTo) + " )";
                    }
                }
                if (vIsBranchlogin)
                {
                    // Restricts clients to branches the operator may see: branches from the user
                    // table for this year and firm, united with sub-branches marked Callowdplogin
                    // = 'Y'. The closing parenthesis of the IN list comes at the end of the next
                    // line, so the two appends must stay together.
                    lcWhere += " and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='" + QuoteLiteral(vFinancialyear) + "' and tblCdslInetuser.nfirmnumber=" + lnFirmNumber + " and tblCdslInetuser.cOperator='" + QuoteLiteral(vUsername) + "'    ";
                    lcWhere += " union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber=" + lnFirmNumber + "  and TBLCDSLIESUBBRANCH.cOperator='" + QuoteLiteral(vUsername) + "' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ";
                }

                // Exact, case-sensitive match; any other output value, including null, leaves
                // digital status unfiltered.
                if (vReportoutput == "Digital")
                {
                    lcWhere += String.Format(" And tblcdslclbackoffdetails.cDigitalStatus = 'Y' ");
                }

                // Sort option 0 groups by RTA id first, then client name. Every other value puts
                // client name first, so letters run alphabetically by client.
                if (lnSortOption == 0)
                {
                    lcOrderBy = " order by TBLCDSLISIN.nrtaid, TBLCDSLCLMAST.cclientname, TBLCDSLREMAT.cclientboid, TBLCDSLREMAT.nrrnnumber, TBLCDSLREMAT.cisincode,  ";
                    lcOrderBy += " TBLCDSLREMAT.crrfnumber  ";
                }
                else
                {
                    lcOrderBy = " order by  TBLCDSLCLMAST.cclientname, TBLCDSLISIN.nrtaid,TBLCDSLREMAT.cclientboid, TBLCDSLREMAT.nrrnnumber, TBLCDSLREMAT.cisincode,  ";
                    lcOrderBy += " TBLCDSLREMAT.crrfnumber  ";
                }

                // DISTINCT removes repeated rows that the multi-table join can produce for the
                // same remat record.
                loSelect.AppendLine("select distinct TBLCDSLREMAT.nfirmnumber, TBLCDSLREMAT.nrrnnumber as nrrnnumber, TBLCDSLISIN.nrtaid, TBLCDSLREMAT.nquantity, ");
                loSelect.AppendLine(" case  ");
                // Lot type 'M' is shown as "Market Lot"; every other value, including null,
                // becomes "Jumbo".
                loSelect.AppendLine(" when TBLCDSLREMAT.clottype = 'M' then  ");
                loSelect.AppendLine(" 'Market Lot'  ");
                loSelect.AppendLine(" else  ");
                loSelect.AppendLine(" 'Jumbo'  ");
                loSelect.AppendLine(" end as clottype, TBLCDSLREMAT.ntransaction as ntransaction, TBLCDSLREMAT.dlockinreleasedate, TBLCDSLREMAT.cisincode,  ");
                loSelect.AppendLine(" TBLCDSLREMAT.cclientboid, TBLCDSLREMAT.crrfnumber as crrfnumber, TBLCDSLREMAT.crrnstatus, TBLCDSLREMAT.dentrydate,  ");
                loSelect.AppendLine(" TBLCDSLREMAT.nlockincode, TBLCDSLCLMAST.cdpinternalreferenceno, TBLCDSLCLMAST.cclientname, TBLCDSLISIN.cisinshortname,  ");
                loSelect.AppendLine(" TBLCDSLCLMAST.nfirmnumber, TBLCDSLRTAMAST.crtafirstname,  ");
                loSelect.AppendLine(" case  ");
                // Lock-in status 'F' reads "Free"; any other value reads "Lock-In".
                loSelect.AppendLine(" when TBLCDSLREMAT.clockinstatus = 'F' then  ");
                loSelect.AppendLine(" 'Free'  ");
                loSelect.AppendLine(" else  ");
                loSelect.AppendLine(" 'Lock-In'  ");
                loSelect.AppendLine(" end as clockinstatus, tblcdslisinsectype.csecuritytypedescription as csecuritydescription,    ");
                loSelect.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                // Builds the city and pin line. With city "abc" and pin "123456" it gives "Abc,
                // Pin : 123456"; with no city the comma part is dropped, giving "Pin : 123456".
                loSelect.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                loSelect.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                loSelect.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  ");
                loSelect.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry ,");
                // Joins the second holder's name parts with spaces; nvl turns missing parts into
                // empty text, and trim removes only leading and trailing spaces.
                loSelect.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                loSelect.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                loSelect.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                loSelect.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                loSelect.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                loSelect.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName, ");
                loSelect.AppendLine(" tblcdslbrmast.cbranchcode,tblcdslbrmast.cbranchname, ");
                loSelect.AppendLine(" tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc,tblcdslcldetails.citpannumber ");

                // Old-style comma joins: every join condition lives in the WHERE clause below, so
                // removing one turns that pair into a cross product.
                loSelect.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLCUSTSTHOLDER, TBLCDSLISIN, TBLCDSLREMAT, TBLCDSLRTAMAST,tblcdslbrmast,tblcdslclbackoffdetails,tblcdslisinsectype  ");
                loSelect.AppendLine(" where TBLCDSLREMAT.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                loSelect.AppendLine(" and TBLCDSLREMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                loSelect.AppendLine("  and TBLCDSLREMAT.cclientboid = tblcdslclbackoffdetails.cclientboid ");
                loSelect.AppendLine("  and TBLCDSLREMAT.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber  ");
                // The (+) marks Oracle outer joins, so a remat row is kept even without a matching
                // ISIN or security type row.
                loSelect.AppendLine(" and TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode(+)  ");
                loSelect.AppendLine(" and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)  ");

                loSelect.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid  ");
                loSelect.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber  ");
                loSelect.AppendLine(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode  ");
                loSelect.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber  ");

                // Outer join on joint holders so clients without a holder record still get a
                // letter with blank holder names.
                loSelect.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+)  ");
                loSelect.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+)  ");
                loSelect.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid  ");
                // Only RTAs with status 'A' are joined.
                loSelect.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A'  ");
                // AppendFormat adds no line break, so the leading space in each fragment is what
                // keeps the SQL tokens apart.
                loSelect.AppendFormat(" and TBLCDSLREMAT.nfirmnumber = {0}  ", lnFirmNumber);
                // Keeps requests with status 'S' or no status; nvl maps null to a space so blank
                // and null both pass.
                loSelect.AppendLine(" and (TBLCDSLREMAT.crrnstatus = 'S' or nvl(TBLCDSLREMAT.crrnstatus, ' ') = ' ')  ");
                loSelect.AppendLine(" and TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode(+)  ");
                loSelect.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid  ");
                loSelect.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A'  ");
                loSelect.AppendLine(" and (TBLCDSLREMAT.crrnstatus = 'S' or nvl(TBLCDSLREMAT.crrnstatus, ' ') = ' ')  ");
                loSelect.AppendLine(" and TBLCDSLREMAT.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                loSelect.AppendLine(" and TBLCDSLREMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                // Dates are formatted day/month/year to match the to_date mask; both ends are
                // inclusive.
                loSelect.AppendFormat(" and TBLCDSLREMAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy')  ", ldDateFrom.ToString("dd/MM/yyyy"));
                loSelect.AppendFormat(" and TBLCDSLREMAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy')  ", ldDateTo.ToString("dd/MM/yyyy"));
             
                // lcWhere starts every clause with "And", so it can only follow the fixed WHERE
                // conditions; an empty fragment is skipped.
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    loSelect.AppendLine(lcWhere);
                }
                // ORDER BY must come last, after the optional filters.
                loSelect.AppendLine(lcOrderBy);



                // Second query fetches the authorised signatory and the print-signature flag for
                // report code 7 of the same firm.
                loSelect1.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                loSelect1.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                loSelect1.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                loSelect1.AppendFormat(" and TBLCDSLREPORT.nreportcode=7 ");

                // Each query is paired with a table name, "TblMain" for letter rows and
                // "TblAuthSign" for signatory rows, and both are run by ExecuteQueryUsingThread.
                List<lcQueryList> lcSQLQuery = new List<lcQueryList>();
                lcQueryList lcQuery1 = new lcQueryList() { lcQuery = loSelect.ToString(), lcTableName = "TblMain" };
                lcQueryList lcQuery2 = new lcQueryList() { lcQuery = loSelect1.ToString(), lcTableName = "TblAuthSign" };
                lcSQLQuery.Add(lcQuery1);
                lcSQLQuery.Add(lcQuery2);
                ExecuteQueryUsingThread(lcSQLQuery);
                // "OK" is set before the optional query text is appended, so with lbReturnError
                // the message still begins with "OK".
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage += Environment.NewLine + "Query : " + loSelect.ToString() + Environment.NewLine +
                                      loSelect1.ToString();
                }

                // Returns loDataSet after ExecuteQueryUsingThread has run the two queries.
                return loDataSet;
            }
            catch (Exception loException)
            {
                // The stack trace, not the exception message, is what the caller receives, and the
                // null return is the failure signal.
                lcErrorMessage = loException.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Lists each client, once, that has a rejected ('R') physical-to-demat detail row in the
        /// date range, with branch, group, family and status description, ordered by client name.
        /// </summary>
        public DataTable GetBoSingleClientDestatRejection(long lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate,bool vIsRejectionDate, bool vIsBranchlogin,string vFinancialyear,string vUsername,ref string lcErrorMessage)
        {
            StringBuilder loSQL = null;
            try
            {
                loSQL = new StringBuilder();
                loSQL.AppendLine(" select distinct TBLCDSLPHYSICALTODESTAT.nfirmnumber as nfirmnumber, ");
                loSQL.AppendLine(" TBLCDSLCLMAST.cclientname as cClientName, TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cgroupcode,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.cfamilycode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription ");
                loSQL.AppendLine(" from TBLCDSLCLMAST, TBLCDSLPHYSICALTODESTAT, TBLCDSLPHYSICALTODESTATDET, TBLCDSLISIN, TBLCDSLDPSTATUS ");
                loSQL.AppendLine(" where TBLCDSLPHYSICALTODESTATDET.cisincode = TBLCDSLISIN.cisincode ");
                loSQL.AppendLine(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                loSQL.AppendLine(" and TBLCDSLPHYSICALTODESTAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                // Outer join so a client whose status code has no description row is still listed,
                // with a null description.
                loSQL.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                loSQL.AppendLine(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber ");
                loSQL.AppendLine(" and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber ");
                loSQL.AppendFormat(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber =  {0} ", lnFirmNumber);
                loSQL.AppendLine(" and TBLCDSLPHYSICALTODESTATDET.cdrnstatus = 'R' ");
                // Rejection code must be zero or more, so rows with a null code are excluded.
                loSQL.AppendLine(" and TBLCDSLPHYSICALTODESTATDET.nrejectioncode >= 0 ");
                // vIsRejectionDate picks which date the range applies to: the rejection remark
                // date when true, the close date otherwise.
                if (vIsRejectionDate)
                {
                    loSQL.AppendFormat(" and TBLCDSLPHYSICALTODESTATDET.DREJREMARKDATE  >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    loSQL.AppendFormat(" and TBLCDSLPHYSICALTODESTATDET.DREJREMARKDATE  <= to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                }
                else
                {
                    loSQL.AppendFormat(" and TBLCDSLPHYSICALTODESTATDET.dclosedate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    loSQL.AppendFormat(" and TBLCDSLPHYSICALTODESTATDET.dclosedate <= to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                }
      
                if (vIsBranchlogin)
                {
                    // Same branch restriction as the close-letter query; the IN list's closing
                    // parenthesis sits at the end of the union line.
                    loSQL.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ",QuoteLiteral(vFinancialyear),lnFirmNumber,QuoteLiteral(vUsername));
                    loSQL.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ",lnFirmNumber,QuoteLiteral(vUsername));
                }
                loSQL.AppendLine(" order by TBLCDSLCLMAST.cclientname ");

                // "OK" is set before the query runs; if ExecuteDataTable throws, the catch
                // replaces it with the stack trace.
                lcErrorMessage = "OK";
                return this.ExecuteDataTable(loSQL.ToString()); ;
            }
            catch (Exception loException)
            {
                lcErrorMessage = loException.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Lists rejected DRN numbers with their client for the firm and date range, one row per
        /// distinct DRN and client, optionally narrowed to one DRN.
        /// </summary>
        public DataTable GetSingleDrnClientDestatRejection(long lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate, long? lnDRNNo,bool vIsRejectionDate, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            String lcSQL = string.Empty;
            try
            {
                // Built by plain string concatenation; each fragment starts with a space so
                // adjacent fragments do not merge.
                lcSQL = " select distinct TBLCDSLPHYSICALTODESTAT.nfirmnumber as nfirmnumber, ";
                lcSQL += " TBLCDSLPHYSICALTODESTATDET.ndrnnumber as ndrnnumber, ";
                lcSQL += " TBLCDSLCLMAST.Cclientboid,TBLCDSLCLMAST.cclientname as cclientname ";
                lcSQL += " from TBLCDSLCLMAST, TBLCDSLPHYSICALTODESTAT, TBLCDSLPHYSICALTODESTATDET ";
                lcSQL += " where TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ";
                lcSQL += " and TBLCDSLPHYSICALTODESTAT.cclientboid = TBLCDSLCLMAST.cclientboid  ";
                lcSQL += string.Format(" and TBLCDSLPHYSICALTODESTAT.nfirmnumber =  {0} ", lnFirmNumber);
                lcSQL += " and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLPHYSICALTODESTATDET.nfirmnumber  ";
                lcSQL += " and TBLCDSLPHYSICALTODESTAT.cdrfnumber = TBLCDSLPHYSICALTODESTATDET.cdrfnumber  ";
                // Status 'R' and a non-negative rejection code select rejected detail rows, as in
                // GetBoSingleClientDestatRejection.
                lcSQL += " and TBLCDSLPHYSICALTODESTATDET.cdrnstatus = 'R'";
                lcSQL += " and TBLCDSLPHYSICALTODESTATDET.nrejectioncode >= 0  ";

                // Rejection remark date when true, close date when false; both bounds inclusive.
                if (vIsRejectionDate)
                {
                    lcSQL += string.Format(" and TBLCDSLPHYSICALTODESTATDET.DREJREMARKDATE >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    lcSQL += string.Format(" and TBLCDSLPHYSICALTODESTATDET.DREJREMARKDATE <= to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                }
                else
                {
                    lcSQL += string.Format(" and TBLCDSLPHYSICALTODESTATDET.dclosedate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    lcSQL += string.Format(" and TBLCDSLPHYSICALTODESTATDET.dclosedate <= to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                }
         
                if (vIsBranchlogin)
                {
                    lcSQL += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", QuoteLiteral(vFinancialyear), lnFirmNumber, QuoteLiteral(vUsername));
                    lcSQL += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, QuoteLiteral(vUsername));
                }

                // A null or zero DRN number adds no filter, so every rejected DRN in the range is
                // returned.
                if(lnDRNNo.HasValue)
                {
                    if(lnDRNNo != 0)
                    {
                        lcSQL += string.Format(" and  TBLCDSLPHYSICALTODESTATDET.ndrnnumber = {0} ", lnDRNNo);
                    }
                }

                lcErrorMessage = "OK";
                return this.ExecuteDataTable(lcSQL.ToString()); ;
            }
            catch (Exception loException)
            {
                lcErrorMessage = loException.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside '...' in SQL, for example O'Neil
        /// becomes O''Neil. Null stays null, which concatenates as empty text.
        /// </summary>
        private static string QuoteLiteral(string lcValue)
        {
            return lcValue == null ? null : lcValue.Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds a comma list as a quoted SQL IN list. Outer parentheses are removed, each item
        /// is trimmed, one surrounding pair of quotes is stripped and doubled quotes are undone,
        /// then the item is re-quoted through QuoteLiteral. Example: "('A1','B''2')" yields items
        /// A1 and B'2 and returns ('A1','B''2') again. Input must not be null; the caller only
        /// passes non-blank text.
        /// </summary>
        private static string QuoteInList(string lcList)
        {
            string lcItems = lcList.Trim();
            if (lcItems.StartsWith("(") && lcItems.EndsWith(")"))
            {
                lcItems = lcItems.Substring(1, lcItems.Length - 2);
            }
            List<string> loValues = new List<string>();
            // Empty items survive, so "A1,,B2" gives ('A1','','B2').
            foreach (string lcItem in lcItems.Split(','))
            {
                string lcValue = lcItem.Trim();
                // Length of at least 2 stops a lone quote character from being treated as both the
                // opening and the closing quote.
                if (lcValue.Length >= 2 && lcValue.StartsWith("'") && lcValue.EndsWith("'"))
                {
                    lcValue = lcValue.Substring(1, lcValue.Length - 2).Replace("''", "'");
                }
                loValues.Add("'" + QuoteLiteral(lcValue) + "'");
            }
            return "(" + string.Join(",", loValues) + ")";
        }

    }
}
