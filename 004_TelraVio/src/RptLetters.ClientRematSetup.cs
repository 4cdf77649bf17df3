/*
 * Builds Oracle SQL for remat setup letters and remat close letters, then runs it through the
 * class's query helpers. GetDataForClientRematSetupLetterData gathers optional filters into a
 * where fragment and appends it after fixed joins and entry-date bounds. It queues a detail query
 * and a signatory query for ExecuteQueryUsingThread, then returns the shared loDataSet field. The
 * two close-letter methods each build one statement for ExecuteDataTable. Client names, BO ids,
 * the financial year and the username are embedded after doubling single quotes, and each method
 * reports through the ref lcErrorMessage: "OK", or a stack trace with a null return.
 */
#region GenerateBODematAcknowledgements

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Text;

namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {
        /// <summary>
        /// Dis : function to get data for Client Remat Request letters
        /// </summary>
        /// <param name="lcErrorMessage"> Error</param>
        /// <returns> a DataSet</returns>
        public DataSet GetDataForClientRematSetupLetterData(int lnFirmNumber, bool lbCode, string lcClientBoIdFrom, string lcClientBoIdTo, bool lbAlpha, string lcClientNameFrom, string lcClientNameTo,
                                        bool lbNone, string lcUdsClients, string lcRNNNoFrom, string lcRNNNoTo, int lnSortOption, DateTime ldDateFrom, DateTime ldDateTo, bool vIsBranchlogin, string vFinancialyear, string vUsername, string vReportoutput, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Optional filters collect here, each starting with And, so they can follow the fixed
            // conditions directly. Parameters that are blank, or whose flag is off, add nothing.
            string lcSqlWhere = string.Empty;
            string lcSqlOrderBy = string.Empty;
            StringBuilder lcSqlString = null;
            StringBuilder lcSqlString2 = null;

            try
            {
                lcSqlString = new StringBuilder();
                lcSqlString2 = new StringBuilder();
                // Doubling quotes keeps a name like A'B inside the literal as A''B. The range
                // applies only when both ends are non-blank and lbAlpha is set, and both bounds
                // are inclusive on the trimmed name.
                if ((!string.IsNullOrWhiteSpace(lcClientNameFrom)) & (!string.IsNullOrWhiteSpace(lcClientNameTo)) & lbAlpha)
                {
                    lcSqlWhere += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", lcClientNameFrom.Replace("'", "''"));
                    lcSqlWhere += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", lcClientNameTo.Replace("'", "''"));
                }
                // The BO id range needs lbCode and both ends. It compares text, so bounds must
                // match the stored format.
                if ((!string.IsNullOrWhiteSpace(lcClientBoIdFrom)) & (!string.IsNullOrWhiteSpace(lcClientBoIdTo)) & (lbCode))
                {
                    lcSqlWhere += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", lcClientBoIdFrom.Replace("'", "''"));
                    lcSqlWhere += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", lcClientBoIdTo.Replace("'", "''"));
                }
                // The user-defined client list is used only with lbNone. BuildSqlTextList supplies
                // the text after in.
                if ((!string.IsNullOrWhiteSpace(lcUdsClients)) & lbNone)
                {
                    lcSqlWhere += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildSqlTextList(lcUdsClients));
                }
                if ((!string.IsNullOrWhiteSpace(lcRNNNoFrom)) & (!string.IsNullOrWhiteSpace(lcRNNNoTo)) && (Convert.ToDouble(lcRNNNoFrom) > 0 && (Convert.ToDouble(lcRNNNoTo) > 0)))
                {
                    lcSqlWhere += string.Format(" And ( TBLCDSLREMAT.nrrnnumber >= {0} ", Convert.ToDouble(lcRNNNoFrom));
                    lcSqlWhere += string.Format(" And  TBLCDSLREMAT.nrrnnumber <= {0} )", Convert.ToDouble(lcRNNNoTo));
                }

                // A null financial year or username becomes empty text before quoting. The
                // subquery's "in (" is closed by the union line, so the two appends must stay
                // paired and ordered.
                if (vIsBranchlogin)
                {
                    lcSqlWhere += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", (vFinancialyear ?? string.Empty).Replace("'", "''"), lnFirmNumber, (vUsername ?? string.Empty).Replace("'", "''"));
                    lcSqlWhere += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, (vUsername ?? string.Empty).Replace("'", "''"));
                }

                // Only the exact value "Digital" restricts the query to clients whose
                // cDigitalStatus is 'Y'.
                if (vReportoutput == "Digital")
                {
                    lcSqlWhere += string.Format(" And tblcdslclbackoffdetails.cDigitalStatus = 'Y' ");
                }
                // Option 0 groups by RTA id before client name, and every other value sorts by
                // client name first. Every sort column is also selected, which Oracle requires
                // once SELECT DISTINCT is used.
                if (lnSortOption == 0)
                {
                    lcSqlOrderBy = " order by TBLCDSLISIN.nrtaid, TBLCDSLCLMAST.cclientname, TBLCDSLREMAT.cclientboid, TBLCDSLREMAT.nrrnnumber, TBLCDSLREMAT.cisincode,  ";
                    lcSqlOrderBy += " TBLCDSLREMAT.crrfnumber  ";
                }
                else
                {
                    lcSqlOrderBy = " order by  TBLCDSLCLMAST.cclientname, TBLCDSLISIN.nrtaid,TBLCDSLREMAT.cclientboid, TBLCDSLREMAT.nrrnnumber, TBLCDSLREMAT.cisincode,  ";
                    lcSqlOrderBy += " TBLCDSLREMAT.crrfnumber  ";
                }

                // DISTINCT collapses rows that come out identical across all selected columns,
                // such as those repeated by the joins.
                lcSqlString.AppendLine("select distinct TBLCDSLREMAT.nfirmnumber, TBLCDSLREMAT.nrrnnumber as nrrnnumber, TBLCDSLISIN.nrtaid, TBLCDSLREMAT.nquantity, ");
                // clottype 'M' prints as 'Market Lot'. Every other value, null included, prints as
                // 'Jumbo'.
                lcSqlString.AppendLine(" case  ");
                lcSqlString.AppendLine(" when TBLCDSLREMAT.clottype = 'M' then  ");
                lcSqlString.AppendLine(" 'Market Lot'  ");
                lcSqlString.AppendLine(" else  ");
                lcSqlString.AppendLine(" 'Jumbo'  ");
                lcSqlString.AppendLine(" end as clottype, TBLCDSLREMAT.ntransaction as ntransaction, TBLCDSLREMAT.dlockinreleasedate, TBLCDSLREMAT.cisincode,  ");
                lcSqlString.AppendLine(" TBLCDSLREMAT.cclientboid, TBLCDSLREMAT.crrfnumber as crrfnumber, TBLCDSLREMAT.crrnstatus, TBLCDSLREMAT.dentrydate,  ");
                lcSqlString.AppendLine(" TBLCDSLREMAT.nlockincode, TBLCDSLCLMAST.cdpinternalreferenceno, TBLCDSLCLMAST.cclientname, TBLCDSLISIN.cisinshortname,  ");
                lcSqlString.AppendLine(" TBLCDSLCLMAST.nfirmnumber, TBLCDSLRTAMAST.crtafirstname,  ");
                // clockinstatus 'F' prints as 'Free'. Anything else, null included, prints as
                // 'Lock-In'.
                lcSqlString.AppendLine(" case  ");
                lcSqlString.AppendLine(" when TBLCDSLREMAT.clockinstatus = 'F' then  ");
                lcSqlString.AppendLine(" 'Free'  ");
                lcSqlString.AppendLine(" else  ");
                lcSqlString.AppendLine(" 'Lock-In'  ");
                lcSqlString.AppendLine(" end as clockinstatus, tblcdslisinsectype.csecuritytypedescription as csecuritydescription,    ");
                lcSqlString.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                // A missing city yields just 'Pin : ' plus the pin code. Otherwise the initcapped
                // city and a comma come first.
                lcSqlString.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                lcSqlString.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                lcSqlString.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,  ");
                lcSqlString.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry ,");
                // Parts are not trimmed one by one, only the joined result. Empty parts therefore
                // leave inner double spaces, so first 'RAM' and last 'DAS' alone give 'RAM  DAS'.
                lcSqlString.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                lcSqlString.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                lcSqlString.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                lcSqlString.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                lcSqlString.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                lcSqlString.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName, ");
                lcSqlString.AppendLine(" tblcdslbrmast.cbranchcode,tblcdslbrmast.cbranchname, ");
                lcSqlString.AppendLine(" tblcdslclbackoffdetails.cemailaddresscc,tblcdslclbackoffdetails.cemailaddressbcc,tblcdslcldetails.citpannumber ");
                // Security type, ISIN and second holder are outer-joined with (+), while client
                // details, branch and back-office details must exist for a row to appear.
                lcSqlString.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLCUSTSTHOLDER, TBLCDSLISIN, TBLCDSLREMAT, TBLCDSLRTAMAST,tblcdslbrmast,tblcdslclbackoffdetails,tblcdslisinsectype  ");
                lcSqlString.AppendLine(" where TBLCDSLREMAT.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                lcSqlString.AppendLine(" and TBLCDSLREMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                lcSqlString.AppendLine("  and TBLCDSLREMAT.cclientboid = tblcdslclbackoffdetails.cclientboid ");
                lcSqlString.AppendLine("  and TBLCDSLREMAT.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber  ");
                lcSqlString.AppendLine(" and TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode(+)  ");
                lcSqlString.AppendLine(" and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)  ");
                lcSqlString.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid  ");
                lcSqlString.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber  ");
                lcSqlString.AppendLine(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode  ");
                lcSqlString.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber  ");
                lcSqlString.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+)  ");
                lcSqlString.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+)  ");
                // This plain RTA join with crtastatus 'A' means an entry appears only when its
                // ISIN row exists and maps to an active-status RTA, despite the outer ISIN join.
                lcSqlString.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid  ");
                lcSqlString.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A'  ");
                lcSqlString.AppendFormat(" and TBLCDSLREMAT.nfirmnumber = {0}  ", lnFirmNumber);
                // nvl turns a null status into a space, so null, space and 'S' statuses all
                // qualify.
                lcSqlString.AppendLine(" and (TBLCDSLREMAT.crrnstatus = 'S' or nvl(TBLCDSLREMAT.crrnstatus, ' ') = ' ')  ");
                lcSqlString.AppendLine(" and TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode(+)  ");
                lcSqlString.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid  ");
                lcSqlString.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A'  ");
                lcSqlString.AppendLine(" and (TBLCDSLREMAT.crrnstatus = 'S' or nvl(TBLCDSLREMAT.crrnstatus, ' ') = ' ')  ");
                lcSqlString.AppendLine(" and TBLCDSLREMAT.cclientboid = TBLCDSLCLMAST.cclientboid  ");
                lcSqlString.AppendLine(" and TBLCDSLREMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ");
                // The entry-date range is always applied here, with both ends inclusive. Dates are
                // written as day/month/year to match the to_date mask.
                lcSqlString.AppendFormat(" and TBLCDSLREMAT.dentrydate >= to_date('{0}', 'dd/mm/yyyy')  ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSqlString.AppendFormat(" and TBLCDSLREMAT.dentrydate <= to_date('{0}', 'dd/mm/yyyy')  ", ldDateTo.ToString("dd/MM/yyyy"));
                // Filters must land before the order by, which closes the statement.
                if (!string.IsNullOrWhiteSpace(lcSqlWhere))
                {
                    lcSqlString.AppendLine(lcSqlWhere);
                }
                lcSqlString.AppendLine(lcSqlOrderBy);
                lcSqlString2.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                lcSqlString2.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                // Fetches the firm's authorised signatory alongside the TBLCDSLREPORT
                // print-signature setting for nreportcode 7.
                lcSqlString2.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                lcSqlString2.AppendFormat(" and TBLCDSLREPORT.nreportcode=7 ");
                // The detail query is queued as TblMain and the signatory query as TblAuthSign,
                // then both go to ExecuteQueryUsingThread together.
                List<lcQueryList> loList = new List<lcQueryList>();
                lcQueryList lcQueryTable;
                lcQueryTable = new lcQueryList();
                lcQueryList lcQueryTable2;
                lcQueryTable2 = new lcQueryList();
                lcQueryTable.lcQuery = lcSqlString.ToString();
                lcQueryTable.lcTableName = "TblMain";
                lcQueryTable2.lcQuery = lcSqlString2.ToString();
                lcQueryTable2.lcTableName = "TblAuthSign";
                loList.Add(lcQueryTable);
                loList.Add(lcQueryTable2);
                // The result is not taken from this call. The method returns the loDataSet field
                // as it stands afterwards.
                ExecuteQueryUsingThread(loList);
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    // With lbReturnError, both SQL texts follow "OK" on new lines for inspection.
                    lcErrorMessage += Environment.NewLine + "Query : " + lcSqlString.ToString() + Environment.NewLine + lcSqlString2.ToString();
                }
                return loDataSet;
            }
            catch (Exception err)
            {
                // On any failure, including a non-numeric RRN bound, the caller gets null and the
                // stack trace.
                lcErrorMessage = err.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Dis : function to get clients with closed Remat Requests
        /// </summary>
        /// <param name="lcErrorMessage"> Error</param>
        /// <returns> a DataTable</returns>
        public DataTable GetBoSingleClientRematCloseLetter(long lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            StringBuilder lcSqlString = null;
            try
            {
                // Differs from the setup client list only in its filter: status 'C' or blank, with
                // DCLOSEDATE inside the inclusive range instead of the entry date. Results are
                // distinct clients sorted by name.
                lcSqlString = new StringBuilder();
                lcSqlString.AppendLine(" select distinct TBLCDSLREMAT.nfirmnumber as nfirmnumber, TBLCDSLCLMAST.cclientname as cClientName, ");
                lcSqlString.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId, ");
                lcSqlString.AppendLine(" TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription ");
                lcSqlString.AppendLine(" from TBLCDSLCLMAST, TBLCDSLREMAT, TBLCDSLISIN,TBLCDSLDPSTATUS ");
                // This inner ISIN join drops entries whose ISIN has no row in TBLCDSLISIN. The DP
                // status join is outer, so a missing status leaves the description null.
                lcSqlString.AppendLine(" where TBLCDSLREMAT.cisincode = TBLCDSLISIN.cisincode ");
                lcSqlString.AppendLine(" and TBLCDSLREMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcSqlString.AppendLine(" and TBLCDSLREMAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcSqlString.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                lcSqlString.AppendFormat(" and TBLCDSLREMAT.nfirmnumber ={0} ", lnFirmNumber);
                // A null status counts as blank through nvl, so it qualifies alongside 'C'.
                lcSqlString.AppendLine(" and (TBLCDSLREMAT.crrnstatus = 'C' or nvl(TBLCDSLREMAT.crrnstatus, ' ') = ' ') ");
                lcSqlString.AppendFormat(" and TBLCDSLREMAT.DCLOSEDATE >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSqlString.AppendFormat(" and TBLCDSLREMAT.DCLOSEDATE <= to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));

                // Limits clients to the operator's branches and permitted sub-branches. Both
                // appended halves are needed to balance the parentheses.
                if (vIsBranchlogin)
                {
                    lcSqlString.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", (vFinancialyear ?? string.Empty).Replace("'", "''"), lnFirmNumber, (vUsername ?? string.Empty).Replace("'", "''"));
                    lcSqlString.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, (vUsername ?? string.Empty).Replace("'", "''"));
                }

                lcSqlString.AppendLine(" order by TBLCDSLCLMAST.cclientname ");

                // "OK" is set before running the query. A failure in ExecuteDataTable replaces it
                // through the catch.
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcSqlString.ToString());
            }

            catch (Exception err)
            {
                lcErrorMessage = err.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Dis : function to get Remat Request numbers with their clients
        /// </summary>
        /// <param name="lcErrorMessage"> Error</param>
        /// <returns> a DataTable</returns>
        public DataTable GetRRNForClientRematCloseLetter(long lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate, long? lnRNNNo, bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            string lcSqlString = string.Empty;
            try
            {
                // Lists distinct close-letter request numbers with their client, for entries in
                // status 'C' or blank that closed within the inclusive range.
                lcSqlString = "   select distinct TBLCDSLREMAT.nfirmnumber as nfirmnumber, TBLCDSLREMAT.nrrnnumber as nrrnnumber, ";
                lcSqlString += "  TBLCDSLCLMAST.Cclientboid,TBLCDSLCLMAST.cclientname as cclientname ";
                lcSqlString += " from TBLCDSLCLMAST, TBLCDSLREMAT ";
                lcSqlString += " where TBLCDSLREMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ";
                lcSqlString += "  and TBLCDSLREMAT.cclientboid = TBLCDSLCLMAST.cclientboid ";
                lcSqlString += string.Format(" and TBLCDSLREMAT.nfirmnumber =  {0} ", lnFirmNumber);
                lcSqlString += "  and (TBLCDSLREMAT.crrnstatus = 'C' or nvl(TBLCDSLREMAT.crrnstatus, ' ') = ' ') ";
                lcSqlString += string.Format(" and TBLCDSLREMAT.DCLOSEDATE >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSqlString += string.Format(" and TBLCDSLREMAT.DCLOSEDATE <= to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                // A null or zero lnRNNNo keeps every request number. Any other value, such as
                // 1024, adds an exact nrrnnumber match.
                if (lnRNNNo.HasValue && lnRNNNo != 0)
                {
                    lcSqlString += string.Format(" and  TBLCDSLREMAT.nrrnnumber = {0} ", lnRNNNo);
                }
                // The branch restriction is identical to the other queries, with null year or
                // username treated as empty text.
                if (vIsBranchlogin)
                {
                    lcSqlString += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", (vFinancialyear ?? string.Empty).Replace("'", "''"), lnFirmNumber, (vUsername ?? string.Empty).Replace("'", "''"));
                    lcSqlString += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmNumber, (vUsername ?? string.Empty).Replace("'", "''"));
                }
                lcErrorMessage = "OK";
                // No order by is added, so the rows come back in whatever order the database
                // returns them.
                return ExecuteDataTable(lcSqlString.ToString());
            }

            catch (Exception err)
            {
                lcErrorMessage = err.StackTrace.ToString();
                return null;
            }
        }
    }
}

#endregion
