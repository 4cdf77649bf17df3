/*
 * Builds Oracle SQL text over TBLCDSLRESTAT rows, joined to client master, client details, ISIN,
 * RTA and branch tables and filtered by firm number and a date range, to feed restat setup and
 * rejection letters. The single-table methods return short selection lists (clients, DRN values,
 * RTAs) through ExecuteDataTable. The two data methods build a main query plus an
 * authorised-signatory query, run both through ExecuteQueryUsingThread under the names TblMain and
 * TblAuthSign, and return the loDataSet member. Every public method reports through the ref
 * lcErrorMessage: "OK" on success, exception text plus a null return on failure. ToSqlValueList
 * rewrites comma-separated user lists into IN-clause contents.
 */
using Ionic.Zip;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.XPath;



namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {
        /// <summary>
        /// Returns one row per distinct firm, nrrnnumber (exposed as ndrnnumber), client BO id and
        /// client name for TBLCDSLRESTAT rows flagged 'E' whose entry date lies in the range;
        /// GetSingleDrnClientRestatSetup builds the same list without the status filter.
        /// </summary>
        public DataTable GetSingleDrnClientRestatRejection(long lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate, long? lnDRNNo, ref string lcErrorMessage)
        {
            string lcSqlscript = string.Empty;
            try
            {

                // The query is assembled by string concatenation, and each fragment starts or ends
                // with a space so that adjacent keywords and names never run together.
                lcSqlscript = @" select distinct TBLCDSLRESTAT.nfirmnumber as nfirmnumber, ";
                lcSqlscript += @" TBLCDSLRESTAT.nrrnnumber as ndrnnumber,  ";
                lcSqlscript += @" TBLCDSLCLMAST.Cclientboid,TBLCDSLCLMAST.cclientname as cclientname  ";
                lcSqlscript += @" from TBLCDSLCLMAST, TBLCDSLRESTAT ";
                lcSqlscript += @" where TBLCDSLRESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber    ";
                lcSqlscript += @" and TBLCDSLRESTAT.cclientboid = TBLCDSLCLMAST.cclientboid  ";
                // The firm number is a long, so it is formatted as plain digits and lands in the
                // SQL as a numeric literal.
                lcSqlscript += string.Format(" and TBLCDSLRESTAT.nfirmnumber =  {0} ", lnFirmNumber);
                lcSqlscript += @" and TBLCDSLRESTAT.Cstatusflag = 'E' ";
                // Dates are rendered as two-digit day, two-digit month and four-digit year to
                // match the 'dd/mm/yyyy' mask that to_date reads. to_date yields midnight, so the
                // upper bound takes in the To day only for stored values with no later time of
                // day.
                lcSqlscript += string.Format(" and TBLCDSLRESTAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSqlscript += string.Format(" and TBLCDSLRESTAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                // Both null and zero mean "no DRN filter"; any other value, negative ones
                // included, narrows the list to that single number.
                if (lnDRNNo.HasValue && lnDRNNo != 0)
                {
                    lcSqlscript += string.Format(" and  TBLCDSLRESTAT.nrrnnumber = {0} ", lnDRNNo);

                }
                // "OK" is set before the query runs; if ExecuteDataTable throws, the catch
                // overwrites it.
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcSqlscript.ToString());
            }
            catch (Exception loEx)
            {
                // Only the stack trace is passed back, not the exception message, and the caller
                // gets null rather than an empty table, so it must check for null or read
                // lcErrorMessage.
                lcErrorMessage = loEx.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Collects the rows for rejection letters. lbAlpha enables the client-name range, lbCode
        /// the BO id range and lbNone an explicit client list; each takes effect only with its
        /// values present, and any that apply are ANDed together. Returns loDataSet, or null after
        /// an exception.
        /// </summary>
        public DataSet GetDataClientRestatRejectionData(int lnFirmNumber, bool lbCode, string lcClientBoIdFrom, string
                                            lcClientBoIdTo, bool lbAlpha, string lcClientNameFrom, string lcClientNameTo, bool lbNone,
                                            string lcUdsClients, string lcDRNNoFrom, string lcDRNNoTo, int lnSortOption, DateTime ldDateFrom, DateTime ldDateTo,
                                            string vDrfNo, bool vIsrejectiondate, ref string lcErrorMessage, bool lbReturnError = false)
        {
            string lcWhere = string.Empty;
            string lcSort = string.Empty;
            StringBuilder lcQuery = null;
            StringBuilder lcAuthSignQry = null;
            try
            {
                lcQuery = new StringBuilder();
                lcAuthSignQry = new StringBuilder();
                // The & operator evaluates all three operands, and the range is added only when
                // both ends are non-blank and lbAlpha is true. Single quotes are doubled so a name
                // containing an apostrophe stays inside its literal. The comparison is string
                // ordering, so a range 'A' to 'C' takes 'BROWN' but not 'COX', because 'COX' sorts
                // after 'C'.
                if (!string.IsNullOrWhiteSpace(lcClientNameFrom) & !string.IsNullOrWhiteSpace(lcClientNameTo) & lbAlpha)
                {
                    lcWhere += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", lcClientNameFrom.Replace("'", "''"));
                    lcWhere += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", lcClientNameTo.Replace("'", "''"));
                }

                if (!string.IsNullOrWhiteSpace(lcClientBoIdFrom) & !string.IsNullOrWhiteSpace(lcClientBoIdTo) & lbCode)
                {
                    lcWhere += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", lcClientBoIdFrom.Replace("'", "''"));
                    lcWhere += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", lcClientBoIdTo.Replace("'", "''"));
                }

                // ToSqlValueList turns lcUdsClients into the IN contents; a malformed item throws
                // there and ends in the catch below.
                if (!string.IsNullOrWhiteSpace(lcUdsClients) & lbNone)
                {
                    lcWhere += string.Format(" And  TBLCDSLCLMAST.Cclientboid in ({0}) ", ToSqlValueList(lcUdsClients));
                }

                // The DRN range applies only when both ends are given. long.Parse with the
                // invariant culture accepts surrounding whitespace and a leading sign, and throws
                // on non-numeric or out-of-range text, which the catch turns into a null result.
                // The parsed value is formatted back as a number, so only digits and a sign reach
                // the SQL.
                if (!string.IsNullOrWhiteSpace(lcDRNNoFrom) && !string.IsNullOrWhiteSpace(lcDRNNoTo))
                {
                    lcWhere += string.Format(" And ( TBLCDSLRESTAT.nrrnnumber  >= {0} ", long.Parse(lcDRNNoFrom, NumberStyles.Integer, CultureInfo.InvariantCulture));
                    lcWhere += string.Format(" And  TBLCDSLRESTAT.nrrnnumber  <= {0} )", long.Parse(lcDRNNoTo, NumberStyles.Integer, CultureInfo.InvariantCulture));
                }

                // A non-blank vDrfNo also switches off the date range further down, so these DRF
                // numbers select rows regardless of date.
                if (!string.IsNullOrWhiteSpace(vDrfNo))
                {
                    lcWhere += string.Format(" And TBLCDSLRESTAT.cmfrrfnumber in ({0})  ", ToSqlValueList(vDrfNo));
                }

                // Zero sorts by client name first; any other value sorts by BO id first. Both then
                // order by entry date and ISIN code.
                if (lnSortOption == 0)
                {
                    lcSort = " order by  cclientname, cclientboid, TBLCDSLRESTAT.dentrydate, TBLCDSLRESTAT.cisincode ";
                }
                else
                {
                    lcSort = " order by   cclientboid,cclientname, TBLCDSLRESTAT.dentrydate, TBLCDSLRESTAT.cisincode ";
                }

                // Several columns are constants (0, a single blank, TRUNC(SYSDATE)) rather than
                // table values, so the result always carries those column names with fixed
                // contents. dclosedate is the database's current date with the time cut off.
                lcQuery.AppendLine(" select TBLCDSLCLMAST.nfirmnumber, 0 AS nrtaid,TBLCDSLRESTAT.CMFRRFNUMBER AS cdrfnumber, TBLCDSLRESTAT.cisincode, 0 AS ndematrejectedqty,  ");
                lcQuery.AppendLine("  TRUNC(SYSDATE) AS dclosedate, ' ' AS cdrnstatus, TBLCDSLRESTAT.cclientboid,  ");
                lcQuery.AppendLine("   ' ' AS crejectionreason,TBLCDSLRESTAT.CREMARKS AS cdpremarks,TBLCDSLCLMAST.cclientname,TBLCDSLISIN.cisinshortname,  ");
                lcQuery.AppendLine("  TBLCDSLRTAMAST.crtafirstname,   0 AS nrejectioncode,  ");
                lcQuery.AppendLine("  TBLCDSLRESTAT.NRRNNUMBER AS ndrnnumber,  ");
                lcQuery.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                // cclientcityPin adds the city and a comma only when a city exists; a city of
                // 'NORTH TOWN' with pin '123456' gives 'North Town, Pin : 123456', and with no
                // city just 'Pin : 123456'.
                lcQuery.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,''))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                lcQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                lcQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  ");
                lcQuery.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,");

                lcQuery.AppendLine(" tblcdslbrmast.cbranchcode,tblcdslbrmast.cbranchname ");
                // These are comma joins with all conditions in WHERE and no (+) markers, so a
                // restat row appears only when the client master, details, branch, ISIN and an RTA
                // with status 'A' all match.
                lcQuery.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLRESTAT,    TBLCDSLRTAMAST, ");
                lcQuery.AppendLine(" tblcdslbrmast ");
                lcQuery.AppendLine(" where TBLCDSLRESTAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcQuery.AppendLine(" and TBLCDSLRESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                lcQuery.AppendLine(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                lcQuery.AppendLine(" and TBLCDSLRESTAT.cisincode = TBLCDSLISIN.cisincode ");
                lcQuery.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                lcQuery.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                lcQuery.AppendFormat(" and TBLCDSLRESTAT.nfirmnumber = {0} ", lnFirmNumber);
                // The date range is applied only when no DRF numbers were given.
                if (string.IsNullOrWhiteSpace(vDrfNo))
                {
                    // vIsrejectiondate chooses DREJREMARKDATE as the filtered date; otherwise the
                    // entry date is used.
                    if (vIsrejectiondate)
                    {
                        lcQuery.AppendFormat(" and TBLCDSLRESTAT.DREJREMARKDATE >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                        lcQuery.AppendFormat(" and TBLCDSLRESTAT.DREJREMARKDATE <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                    }
                    else
                    {
                        lcQuery.AppendFormat(" and TBLCDSLRESTAT.DENTRYDATE >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                        lcQuery.AppendFormat(" and TBLCDSLRESTAT.DENTRYDATE <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                    }
                }

                // Every fragment in lcWhere begins with " And", so it can only extend the WHERE
                // conditions already present and must be appended before the ORDER BY.
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    lcQuery.AppendLine(lcWhere);
                }
                lcQuery.AppendLine(lcSort);

                // AppendFormat with no placeholders appends the text unchanged, but the text must
                // contain no braces or it will throw. This query fetches the firm's
                // print-signature setting and authorised signatory for report code 4; the setup
                // method uses 5.
                lcAuthSignQry.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                lcAuthSignQry.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                lcAuthSignQry.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                lcAuthSignQry.AppendFormat(" and TBLCDSLREPORT.nreportcode=4 ");

                // Each query is paired with the table name its results go under, with the main
                // query first and the signatory query second.
                List<lcQueryList> lcQueryLists = new List<lcQueryList>();
                lcQueryList lcList;
                lcList = new lcQueryList();
                lcQueryList lcList2;
                lcList2 = new lcQueryList();
                lcList.lcQuery = lcQuery.ToString();
                lcList.lcTableName = "TblMain";
                lcList2.lcQuery = lcAuthSignQry.ToString();
                lcList2.lcTableName = "TblAuthSign";

                lcQueryLists.Add(lcList);
                lcQueryLists.Add(lcList2);
                // Both queries are handed over together; nothing is returned from this call, and
                // the results are read back through loDataSet below.
                ExecuteQueryUsingThread(lcQueryLists);


                lcErrorMessage = "OK";
                // With lbReturnError, the message becomes "OK" followed by both SQL texts on
                // separate lines, so a caller testing for exactly "OK" will not match.
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString() +
                                                Environment.NewLine + lcAuthSignQry.ToString();
                }

                // Returns the loDataSet member rather than anything built in this method, so the
                // result is whatever that member holds once ExecuteQueryUsingThread returns.
                return loDataSet;

            }
            catch (Exception Ex)
            {
                // Unlike the other methods here, this one passes back both the exception message
                // and the stack trace.
                lcErrorMessage = Ex.Message + Environment.NewLine + Ex.StackTrace;
                return null;
            }
        }

        /// <summary>
        /// Lists each distinct client with branch, family and group codes for restat entries in the
        /// range, sorted by name. The (+) on TBLCDSLDPSTATUS keeps clients without a matching
        /// status, with a null description, while the plain join to TBLCDSLISIN drops rows whose
        /// ISIN is absent there.
        /// </summary>
        public DataTable GetBoSingleClientRestatSetup(long lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate, ref string lcErrorMessage)
        {
            StringBuilder lcBoDematSetup = null;
            try
            {
                lcBoDematSetup = new StringBuilder();
                lcBoDematSetup.AppendLine(" select distinct  TBLCDSLRESTAT.nfirmnumber as nfirmnumber,  ");
                lcBoDematSetup.AppendLine(" TBLCDSLCLMAST.cclientname as cClientName, TBLCDSLCLMAST.cclientboid as cClientBoId ,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription  ");
                lcBoDematSetup.AppendLine(" from TBLCDSLCLMAST, TBLCDSLRESTAT,   TBLCDSLISIN, TBLCDSLDPSTATUS     ");
                lcBoDematSetup.AppendLine(" where TBLCDSLRESTAT.cisincode = TBLCDSLISIN.cisincode ");
                lcBoDematSetup.AppendLine(" and TBLCDSLRESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcBoDematSetup.AppendLine(" and TBLCDSLRESTAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcBoDematSetup.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                lcBoDematSetup.AppendFormat(" and TBLCDSLRESTAT.nfirmnumber =  {0} ", lnFirmNumber);
                lcBoDematSetup.AppendFormat(" and TBLCDSLRESTAT.dentrydate >=to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcBoDematSetup.AppendFormat(" and TBLCDSLRESTAT.dentrydate <=  to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                lcBoDematSetup.AppendLine(" order by TBLCDSLCLMAST.cclientname ");
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcBoDematSetup.ToString());
            }
            catch (Exception Ex)
            {
                lcErrorMessage = Ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Same as GetSingleDrnClientRestatRejection, but without the 'E' status filter, so entries
        /// of every status are listed.
        /// </summary>
        public DataTable GetSingleDrnClientRestatSetup(long lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate, long? lnDRNNo, ref string lcErrorMessage)
        {
            string lcSqlscript = string.Empty;
            try
            {

                lcSqlscript = @"  select distinct TBLCDSLRESTAT.nfirmnumber as nfirmnumber,  ";
                lcSqlscript += @" TBLCDSLRESTAT.NRRNNUMBER  as ndrnnumber, ";
                lcSqlscript += @"  TBLCDSLCLMAST.Cclientboid,TBLCDSLCLMAST.cclientname as cclientname  ";
                lcSqlscript += @" from TBLCDSLCLMAST, TBLCDSLRESTAT ";
                lcSqlscript += @" where TBLCDSLRESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ";
                lcSqlscript += @" and TBLCDSLRESTAT.cclientboid = TBLCDSLCLMAST.cclientboid  ";
                lcSqlscript += string.Format(" and TBLCDSLRESTAT.nfirmnumber =  {0} ", lnFirmNumber);
                lcSqlscript += string.Format(" and TBLCDSLRESTAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSqlscript += string.Format(" and TBLCDSLRESTAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                if (lnDRNNo.HasValue && lnDRNNo != 0)
                {
                    lcSqlscript += string.Format(" and  TBLCDSLRESTAT.NRRNNUMBER = {0} ", lnDRNNo);

                }
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcSqlscript.ToString());
            }
            catch (Exception loEx)
            {
                lcErrorMessage = loEx.StackTrace.ToString();
                return null;
            }
        }


        /// <summary>
        /// Collects the rows for setup letters. The client and DRN switches behave as in
        /// GetDataClientRestatRejectionData, but there is no DRF list and no choice of date: the
        /// entry-date range is always applied.
        /// </summary>
        public DataSet GetDataClientRestatSetupData(int lnFirmNumber, bool lbCode, string lcClientBoIdFrom, string
                                            lcClientBoIdTo, bool lbAlpha, string lcClientNameFrom, string lcClientNameTo, bool lbNone,
                                            string lcUdsClients, string lcDRNNoFrom, string lcDRNNoTo, int lnSortOption, DateTime ldDateFrom, DateTime ldDateTo, ref string lcErrorMessage, bool lbReturnError = false)
        {
            string lcWhere = string.Empty;
            string lcSort = string.Empty;
            StringBuilder lcQuery = null;
            StringBuilder lcAuthSignQry = null;
            try
            {
                lcQuery = new StringBuilder();
                lcAuthSignQry = new StringBuilder();
                if (!string.IsNullOrWhiteSpace(lcClientNameFrom) & !string.IsNullOrWhiteSpace(lcClientNameTo) & lbAlpha)
                {
                    lcWhere += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", lcClientNameFrom.Replace("'", "''"));
                    lcWhere += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", lcClientNameTo.Replace("'", "''"));
                }

                if (!string.IsNullOrWhiteSpace(lcClientBoIdFrom) & !string.IsNullOrWhiteSpace(lcClientBoIdTo) & lbCode)
                {
                    lcWhere += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", lcClientBoIdFrom.Replace("'", "''"));
                    lcWhere += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", lcClientBoIdTo.Replace("'", "''"));
                }

                if (!string.IsNullOrWhiteSpace(lcUdsClients) & lbNone)
                {
                    lcWhere += string.Format(" And  TBLCDSLCLMAST.Cclientboid in ({0}) ", ToSqlValueList(lcUdsClients));
                }

                if (!string.IsNullOrWhiteSpace(lcDRNNoFrom) && !string.IsNullOrWhiteSpace(lcDRNNoTo))
                {
                    lcWhere += string.Format(" And ( TBLCDSLRESTAT.NRRNNUMBER   >= {0} ", long.Parse(lcDRNNoFrom, NumberStyles.Integer, CultureInfo.InvariantCulture));
                    lcWhere += string.Format(" And  TBLCDSLRESTAT.NRRNNUMBER   <= {0} )", long.Parse(lcDRNNoTo, NumberStyles.Integer, CultureInfo.InvariantCulture));
                }

                // The sort continues down through DRF, ISIN, DRN and transaction number, so the
                // rows for one client come out in a stable, grouped order.
                if (lnSortOption == 0)
                {
                    lcSort = " order by  TBLCDSLCLMAST.cclientname, TBLCDSLRESTAT.cclientboid, TBLCDSLRESTAT.CMFRRFNUMBER, ";
                    lcSort += " TBLCDSLRESTAT.cisincode, TBLCDSLRESTAT.NRRNNUMBER, TBLCDSLRESTAT.NTRANSACTION ";
                }
                else
                {
                    lcSort = " order by    TBLCDSLRESTAT.cclientboid,TBLCDSLCLMAST.cclientname, TBLCDSLRESTAT.CMFRRFNUMBER, ";
                    lcSort += " TBLCDSLRESTAT.cisincode,  TBLCDSLRESTAT.NRRNNUMBER, TBLCDSLRESTAT.NTRANSACTION ";
                }


                // DISTINCT drops fully identical rows that the joins can repeat. NTRANSACTION is
                // returned twice, once as ntransaction and once as nsubtransaction.
                lcQuery.AppendLine("    select distinct TBLCDSLRESTAT.nfirmnumber, TBLCDSLRESTAT.NRRNNUMBER as ndrnnumber,  ");
                lcQuery.AppendLine(" 0 AS nrtaid, TBLCDSLRESTAT.nquantity, ' ' AS cfolionumber,  ");
                lcQuery.AppendLine("TBLCDSLRESTAT.NTRANSACTION as ntransaction,TBLCDSLRESTAT.NTRANSACTION AS nsubtransaction, TBLCDSLRESTAT.DLOCKINRELEASEDATE AS  dlockinexpirydate,  ");
                lcQuery.AppendLine("  TBLCDSLRESTAT.cisincode, TBLCDSLRESTAT.cclientboid,  ");
                lcQuery.AppendLine(" TBLCDSLRESTAT.CMFRRFNUMBER   as cdrfnumber,      ");
                lcQuery.AppendLine(" TBLCDSLRESTAT.dentrydate, 0 AS nnoofcertificates,  ");
                lcQuery.AppendLine(" TBLCDSLCLMAST.cclientname, TBLCDSLISIN.cisinshortname,  TBLCDSLRTAMAST.crtafirstname,  ");
                lcQuery.AppendLine("  TBLCDSLRESTAT.clockinstatus as clockinstatus, tblcdslisinsectype.csecuritytypedescription as csecuritydescription,  ");
                lcQuery.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                lcQuery.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,''))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                lcQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                lcQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  ");
                lcQuery.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,");
                // Each holder name joins five parts with single spaces and trims only the ends.
                // Title 'MR', first name 'A' and last name 'B', with the rest null, give 'MR A
                // B', keeping an inner double space where the middle name is missing.
                lcQuery.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                lcQuery.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                lcQuery.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                lcQuery.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                lcQuery.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                lcQuery.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName, ");
                lcQuery.AppendLine(" tblcdslbrmast.cbranchcode,tblcdslbrmast.cbranchname ");
                // TBLCDSLCUSTSTHOLDER and tblcdslisinsectype are outer-joined with (+), so clients
                // without a holder row or a known security type still appear, with null names or a
                // null description.
                lcQuery.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLCUSTSTHOLDER, TBLCDSLISIN, TBLCDSLRESTAT, TBLCDSLRTAMAST,tblcdslbrmast,tblcdslisinsectype ");
                lcQuery.AppendLine(" where TBLCDSLRESTAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcQuery.AppendLine("  and TBLCDSLRESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcQuery.AppendLine("  and TBLCDSLRESTAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                lcQuery.AppendLine("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                lcQuery.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                lcQuery.AppendLine("  and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                lcQuery.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                lcQuery.AppendLine("  and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                lcQuery.AppendLine("  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                lcQuery.AppendLine("  and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                lcQuery.AppendLine("  and TBLCDSLRTAMAST.crtastatus = 'A' ");
                lcQuery.AppendFormat("  and TBLCDSLRESTAT.nfirmnumber = {0} ", lnFirmNumber);
                lcQuery.AppendLine("  and TBLCDSLRESTAT.cisincode = TBLCDSLISIN.cisincode ");
                lcQuery.AppendLine(" and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)  ");
                lcQuery.AppendLine("  and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                lcQuery.AppendLine("  and TBLCDSLRTAMAST.crtastatus = 'A' ");
                // The entry-date range is always applied here, whatever filters are chosen.
                lcQuery.AppendFormat(" and TBLCDSLRESTAT.dentrydate >=to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat(" and TBLCDSLRESTAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    lcQuery.AppendLine(lcWhere);
                }
                lcQuery.AppendLine(lcSort);

                // Same signatory query as in the rejection method, except that it reads report
                // code 5.
                lcAuthSignQry.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                lcAuthSignQry.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                lcAuthSignQry.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                lcAuthSignQry.AppendFormat(" and TBLCDSLREPORT.nreportcode=5 ");


                List<lcQueryList> lcQueryLists = new List<lcQueryList>();
                lcQueryList lcList;
                lcList = new lcQueryList();
                lcQueryList lcList2;
                lcList2 = new lcQueryList();
                lcList.lcQuery = lcQuery.ToString();
                lcList.lcTableName = "TblMain";
                lcList2.lcQuery = lcAuthSignQry.ToString();
                lcList2.lcTableName = "TblAuthSign";

                lcQueryLists.Add(lcList);
                lcQueryLists.Add(lcList2);
                ExecuteQueryUsingThread(lcQueryLists);


                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString() +
                                                Environment.NewLine + lcAuthSignQry.ToString();
                }

                return loDataSet;

            }
            catch (Exception Ex)
            {
                // Only the stack trace is passed back here, without the exception message.
                lcErrorMessage = Ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Lists each distinct active RTA (status 'A') reached through the ISIN of restat entries
        /// in the range, with the id and name aliased to NRTACODE and CRTANAME. No ORDER BY is
        /// added, so row order is left to the database.
        /// </summary>
        public DataTable GetRTARestatSetupListSingleData(long lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, ref string lcErrorMessage)
        {
            StringBuilder lcRtaDemetSetup = null;
            try
            {
                lcRtaDemetSetup = new StringBuilder();
                lcRtaDemetSetup.AppendLine(" select distinct TBLCDSLRESTAT.nfirmnumber as nfirmnumber,   ");
                lcRtaDemetSetup.AppendLine("TBLCDSLRTAMAST.nrtaid as NRTACODE,TBLCDSLRTAMAST.crtafirstname as CRTANAME  ");
                lcRtaDemetSetup.AppendLine(" from TBLCDSLRTAMAST, TBLCDSLRESTAT, TBLCDSLISIN ");
                lcRtaDemetSetup.AppendLine("where TBLCDSLRESTAT.cisincode = TBLCDSLISIN.cisincode ");
                lcRtaDemetSetup.AppendLine("  and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                lcRtaDemetSetup.AppendLine("  and TBLCDSLRTAMAST.crtastatus = 'A' ");
                lcRtaDemetSetup.AppendFormat("  and TBLCDSLRESTAT.nfirmnumber= {0} ", lnFirmNumber);
                lcRtaDemetSetup.AppendFormat("  and TBLCDSLRESTAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcRtaDemetSetup.AppendFormat("  and TBLCDSLRESTAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcRtaDemetSetup.ToString());
            }
            catch (Exception Ex)
            {
                lcErrorMessage = Ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Pairs each active RTA with the DRN values of restat entries in the range, for the given
        /// firm.
        /// </summary>
        public DataTable GetDrnSingleRTARestateSetupLetter(int lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, long? lnDrnNo, ref string lcErrorMessage)
        {
            StringBuilder lcRTADemetsetup = null;
            try
            {
                lcRTADemetsetup = new StringBuilder();
                lcRTADemetsetup.AppendLine(" select distinct TBLCDSLRESTAT.nfirmnumber as nfirmnumber, ");
                lcRTADemetsetup.AppendLine("  TBLCDSLRESTAT.NRRNNUMBER as ndrnnumber, ");
                lcRTADemetsetup.AppendLine(" TBLCDSLRTAMAST.nrtaid, TBLCDSLRTAMAST.crtafirstname ");
                lcRTADemetsetup.AppendLine(" from TBLCDSLRTAMAST, TBLCDSLRESTAT ,TBLCDSLISIN ");
                lcRTADemetsetup.AppendLine("where TBLCDSLRESTAT.cisincode = TBLCDSLISIN.cisincode ");
                lcRTADemetsetup.AppendLine("  and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                lcRTADemetsetup.AppendLine("  and TBLCDSLRTAMAST.crtastatus = 'A' ");
                lcRTADemetsetup.AppendFormat(" and TBLCDSLRESTAT.nfirmnumber = {0} ", lnFirmNumber);
                lcRTADemetsetup.AppendFormat(" and TBLCDSLRESTAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcRTADemetsetup.AppendFormat(" and TBLCDSLRESTAT.dentrydate <=  to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));

                // Only a positive value filters, so null, zero and negative numbers all return
                // every DRN in the range, unlike the client methods, where a negative value still
                // filters.
                if (lnDrnNo.HasValue && lnDrnNo > 0)
                {
                    lcRTADemetsetup.AppendFormat(" and  TBLCDSLRESTAT.NRRNNUMBER  = {0} ", lnDrnNo);
                }

                lcErrorMessage = "OK";
                return ExecuteDataTable(lcRTADemetsetup.ToString());
            }
            catch (Exception Ex)
            {
                lcErrorMessage = Ex.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Turns a comma-separated list into IN-clause contents. "('A1', 'O''B', 12)" loses its
        /// outer parentheses, then each item is rebuilt, giving "'A1','O''B',12". A null list
        /// throws on Trim, which is why callers test for blanks first.
        /// </summary>
        private static string ToSqlValueList(string lcList)
        {
            string lcItems = lcList.Trim();
            // Only one outer pair of parentheses is removed, and only when the text both starts
            // and ends with one.
            if (lcItems.StartsWith("(") && lcItems.EndsWith(")"))
            {
                lcItems = lcItems.Substring(1, lcItems.Length - 2);
            }
            List<string> loValues = new List<string>();
            foreach (string lcItem in lcItems.Split(','))
            {
                string lcValue = lcItem.Trim();
                // A quoted item is unwrapped, doubled quotes are collapsed, then every quote is
                // doubled again and the item rewrapped, so "'O''B'" and "'O'B'" both come out as
                // 'O''B'.
                if (lcValue.Length >= 2 && lcValue.StartsWith("'") && lcValue.EndsWith("'"))
                {
                    loValues.Add("'" + lcValue.Substring(1, lcValue.Length - 2).Replace("''", "'").Replace("'", "''") + "'");
                }
                else
                {
                    // An unquoted item must parse as a decimal, allowing only digits, a leading
                    // sign and a decimal point, so thousands separators, exponents and blank items
                    // such as the gap in "1,,2" throw FormatException. The parsed value is
                    // discarded and the trimmed text is kept as written.
                    decimal.Parse(lcValue, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
                    loValues.Add(lcValue);
                }
            }
            // Items are rejoined with bare commas and no surrounding parentheses; the callers
            // supply those around the result.
            return string.Join(",", loValues);
        }
    }

}
