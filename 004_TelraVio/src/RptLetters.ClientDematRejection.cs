/*
 * Builds Oracle SQL text for demat rejection letters and for a branch-filtered list of clients
 * with requests in setup state, then runs it through inherited helpers.
 * GetDematClientRejectionData assembles an optional filter clause, an ORDER BY and one of two base
 * queries. One base query reads rejected or pending requests; the other reads rejections received
 * directly. It pairs the chosen query with a signatory query, names the two TblMain and
 * TblAuthSign, and passes both to ExecuteQueryUsingThread before returning loDataSet. Both methods
 * set the ref message to "OK" on success, and on any exception store the stack trace there and
 * return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Ionic.Zip;

namespace TelraVio
{
   public partial class RptLetters: ValidateConnection
    {
        /// <summary>
        /// Returns a DataSet whose main table has one row per matching demat request, with client
        /// address, holder names and e-mail fields, and whose second table holds the firm's
        /// signatory settings. Isrejectedbycdsl picks the source: false reads rejected or still
        /// pending requests, true reads rejections received directly. Filters collected in
        /// lcCndCond are appended after either base query, so the same client, DRN, DRF, digital
        /// and branch options apply to both.
        /// </summary>
        public DataSet GetDematClientRejectionData(
            long lnFirmNumber, bool lbAlpha, string lcFromClientName, string lcToClientName, 
            bool lbCode, string lcFromClientCode, string lcToClientCode, 
            bool lbNone, string lcUdsClient, DateTime ldDateFrom, DateTime ldToDate,
            string lcDrnFrom, string lcDrnTo,
            int lnSortOrder, string vDrfNo,
            bool vIsrejectiondate, bool Isrejectedbycdsl,
            bool vIsBranchlogin,
            string vFinancialyear, string vUsername, string vReportoutput,
            ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Every fragment added here begins with " And", so the whole string can be pasted
            // after the last condition of either base WHERE clause; empty means no extra
            // filtering.
            string lcCndCond = string.Empty;
            string lcOrderBy = string.Empty;
            StringBuilder lcQuery = null;
            StringBuilder lcQueryAuth = null;
            try
            {
                lcQuery = new StringBuilder();
                lcQueryAuth = new StringBuilder();

                #region lcCndCond
                // The name range applies only when lbAlpha is set and both bounds are non-blank; a
                // single bound is ignored. Stored names are trimmed before comparing. Quotes in
                // each bound are doubled, so a'b is written as a''b inside the literal.
                if ((!string.IsNullOrWhiteSpace(lcFromClientName)) && (!string.IsNullOrWhiteSpace(lcToClientName)) && lbAlpha)
                {
                    lcCndCond += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", lcFromClientName.Replace("'", "''"));
                    lcCndCond += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", lcToClientName.Replace("'", "''"));
                }
                // The client code range works like the name range and is gated by lbCode; codes
                // compare as text, so '9' sorts after '10'.
                if ((!string.IsNullOrWhiteSpace(lcFromClientCode)) && (!string.IsNullOrWhiteSpace(lcToClientCode)) && lbCode)
                {
                    lcCndCond += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", lcFromClientCode.Replace("'", "''"));
                    lcCndCond += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", lcToClientCode.Replace("'", "''"));
                }
                // With lbNone, the text BuildSqlTextList returns is placed right after IN, so it
                // has to be a parenthesized list of literals.
                if ((!string.IsNullOrWhiteSpace(lcUdsClient)) && lbNone)
                {
                    lcCndCond += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ",  BuildSqlTextList(lcUdsClient));
                }
                // Both DRN bounds must be present. Each is trimmed and parsed as a long, then
                // written as a bare number; a non-numeric bound throws FormatException, which the
                // catch turns into a null result with the stack trace in lcErrorMessage.
                if ((!string.IsNullOrWhiteSpace(lcDrnFrom)) && (!string.IsNullOrWhiteSpace(lcDrnTo)))
                {
                    lcCndCond += string.Format(" And (Rtrim(ltrim(TBLCDSLPHYSICALTODEMAT.NDEMATREQUESTNUMBER)) >= {0} ", long.Parse(lcDrnFrom.Trim()));
                    lcCndCond += string.Format(" And Rtrim(ltrim(TBLCDSLPHYSICALTODEMAT.NDEMATREQUESTNUMBER)) <= {0} )", long.Parse(lcDrnTo.Trim()));
                }
                // DRF numbers go through BuildSqlTextList like the client list. When they are
                // given, the pending/rejected query below skips its date range, so the DRF list
                // alone selects the requests.
                if (!string.IsNullOrWhiteSpace(vDrfNo)) {                   
                    lcCndCond += string.Format(" And TBLCDSLPHYSICALTODEMAT.cdrfnumber in {0}  ", BuildSqlTextList(vDrfNo));
                }
                // Only the exact, case-sensitive text "Digital" adds this. The back-office table
                // is outer joined in the pending/rejected query, so this test also drops clients
                // with no back-office row, because their cDigitalStatus is null.
                if (vReportoutput == "Digital")
                {
                    lcCndCond += string.Format(" And tblcdslclbackoffdetails.cDigitalStatus = 'Y' ");
                }
                // Branch users see only clients in branches listed for them in tblCdslInetuser for
                // the year and firm, plus sub-branches where DP login is allowed. The IN subquery
                // opens its parenthesis in this fragment and closes it in the next, so the two
                // Format calls must stay together. A null year or user formats as an empty
                // literal, which Oracle treats as null, so that half of the union matches nothing.
                if (vIsBranchlogin) {
                    lcCndCond += string.Format(" and TBLCDSLCLMAST.cbranchcode in " +
                                                " (select cbranchcode from tblCdslInetuser " +
                                                " where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} " +
                                                " and tblCdslInetuser.cOperator='{2}'  ", 
                                                vFinancialyear?.Replace("'", "''"), lnFirmNumber, vUsername?.Replace("'", "''"));
                    lcCndCond += string.Format(" union " +
                                                " select cbranchcode from TBLCDSLIESUBBRANCH " +
                                                " where TBLCDSLIESUBBRANCH.nfirmnumber={0} " +
                                                " and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ",
                                                lnFirmNumber, vUsername?.Replace("'", "''"));
                }
                #endregion
                #region lcOrderBy 
                // The ORDER BY must name the date and ISIN columns of whichever table the chosen
                // query reads. lnSortOrder 0 sorts by name then code; any other value sorts by
                // code then name.
                if (!Isrejectedbycdsl)
                {
                    if (lnSortOrder == 0)
                    {
                        // This names the table column, not the select alias, so rows sort by the
                        // stored close date even when the selected dclosedate value is the
                        // rejection-remark date.
                        lcOrderBy = string.Format(" order by TBLCDSLCLMAST.cClientname,TBLCDSLCLMAST.cClientboid,TBLCDSLPHYSICALTODEMAT.dclosedate,TBLCDSLPHYSICALTODEMAT.cisincode ");
                    }
                    else
                    {
                        lcOrderBy = string.Format(" order by TBLCDSLCLMAST.cClientboid,TBLCDSLCLMAST.cClientname,TBLCDSLPHYSICALTODEMAT.dclosedate,TBLCDSLPHYSICALTODEMAT.cisincode ");
                    }
                }
                else
                {
                    if (lnSortOrder == 0)
                    {
                        lcOrderBy = string.Format(" order by TBLCDSLCLMAST.cClientname,TBLCDSLCLMAST.cClientboid,TBLCDSLDEMATREJECT.dentrydate,TBLCDSLDEMATREJECT.cisincode ");
                    }
                    else
                    {
                        lcOrderBy = string.Format(" order by TBLCDSLCLMAST.cClientboid,TBLCDSLCLMAST.cClientname,TBLCDSLDEMATREJECT.dentrydate,TBLCDSLDEMATREJECT.cisincode ");
                    }
                }
                #endregion
                #region lcQuery
                // Requests come from the physical-to-demat table and are kept if they have a
                // positive rejection code or a pending status that, trimmed and upper-cased, is
                // neither SETUP nor CLOSED.
                if (!Isrejectedbycdsl) {
                    #region Rejected or Pending
                    lcQuery.AppendLine(" select TBLCDSLCOMPANY.ndpid,TBLCDSLPHYSICALTODEMAT.ndematrequestnumber,TBLCDSLPHYSICALTODEMAT.nrtaid, ");
                    // The rejected quantity shows the received quantity when that is non-zero,
                    // otherwise the recorded rejected quantity; a null Nrecdqty counts as 0, so
                    // Ndematrejectedqty is returned.
                    lcQuery.AppendLine(" TBLCDSLPHYSICALTODEMAT.ndematreqqty,TBLCDSLPHYSICALTODEMAT.ndematacceptedqty,case when nvl(TBLCDSLPHYSICALTODEMAT.Nrecdqty,0)=0 then TBLCDSLPHYSICALTODEMAT.Ndematrejectedqty else TBLCDSLPHYSICALTODEMAT.Nrecdqty end as ndematrejectedqty, ");
                    lcQuery.AppendLine(" TBLCDSLPHYSICALTODEMAT.cisincode,TBLCDSLPHYSICALTODEMAT.nageingperiod,  ");
                    lcQuery.AppendLine(" TBLCDSLPHYSICALTODEMAT.cdrfnumber,TBLCDSLPHYSICALTODEMAT.cdematpendingstatus,TBLCDSLPHYSICALTODEMAT.cdrnstatus, ");
                    lcQuery.AppendLine(" TBLCDSLPHYSICALTODEMAT.nrejectioncode,TBLCDSLPHYSICALTODEMAT.dlastupdate,TBLCDSLPHYSICALTODEMAT.ddrnsetupdate, ");
                    lcQuery.AppendLine(" TBLCDSLPHYSICALTODEMAT.nnoofcertificates,TBLCDSLPHYSICALTODEMAT.csecuritydescription, ");
                    // With vIsrejectiondate, the output dclosedate carries the rejection-remark
                    // date when there is one and falls back to the close date. The same flag moves
                    // the date-range filter below onto the remark date.
                    if (vIsrejectiondate)
                    {
                        lcQuery.AppendLine(" case when TBLCDSLPHYSICALTODEMAT.Drejremarkdate is null then  TBLCDSLPHYSICALTODEMAT.dclosedate else TBLCDSLPHYSICALTODEMAT.Drejremarkdate end as dclosedate, ");
                    }
                    else
                    {
                        lcQuery.AppendLine(" TBLCDSLPHYSICALTODEMAT.dclosedate  as dclosedate, ");
                    }
                    // Log remarks are appended after " , " only when the log has a non-blank
                    // remark; otherwise the CASE yields null, which Oracle's || treats as empty.
                    // Remarks 'A' and log 'B' give 'A , B '; with no log remark the result is just
                    // 'A'.
                    lcQuery.AppendLine(" trim(TBLCDSLPHYSICALTODEMAT.cremarks)||(case when nvl(TBLCDSLDEMATREJECTLOG.Cremarks,' ')<>' ' then  ' , '||trim(TBLCDSLDEMATREJECTLOG.Cremarks) ||' ' end ) as cremarks, ");
                    lcQuery.AppendLine(" TBLCDSLPHYTODEMATREJCODE.cRejectionReason,TBLCDSLCLMAST.cClientboid,TBLCDSLCLMAST.cDpInternalreferenceno,TBLCDSLCLMAST.cClientname,TBLCDSLCLMAST.cClientstatus,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1, ");
                    // cclientcityPin starts with the city in initial capitals followed by ", "
                    // when a city exists; with no city the DECODE returns empty and the value
                    // starts directly with "Pin : ".
                    lcQuery.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3,initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                    lcQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                    lcQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno,   initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry, TBLCDSLISIN.CISINSHORTNAME, ");
                    lcQuery.AppendLine(" TBLCDSLCUSTSTATUS.ccustomerstatus,TBLCDSLCLMAST.nFirmnumber,TBLCDSLRTAMAST.cRtafirstname,tblcdslbrmast.cbranchcode,tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.cemailaddress,  ");
                    // Holder names join suffix, title, first, middle and last names with single
                    // spaces and trim only the ends, so missing inner parts leave runs of spaces.
                    // A holder with only a first and a last name gives the first name, two spaces,
                    // then the last name.
                    lcQuery.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                    lcQuery.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                    lcQuery.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                    lcQuery.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                    lcQuery.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                    lcQuery.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName,  ");
                    lcQuery.AppendLine(" tblcdslcldetails.citpannumber,tblcdslclbackoffdetails.CEMAILADDRESSCC,tblcdslclbackoffdetails.CEMAILADDRESSBCC,tblcdslcldetails.cemailaddress ");
                    // These are old-style comma joins: every pairing is in the WHERE clause, and
                    // "(+)" marks the side that may be missing, keeping the request row with nulls
                    // for that table.
                    lcQuery.AppendLine(" from TBLCDSLCOMPANY,TBLCDSLCLMAST,tblcdslbrmast,TBLCDSLCLDETAILS,TBLCDSLISIN,TBLCDSLPHYSICALTODEMAT,TBLCDSLCUSTSTATUS, TBLCDSLRTAMAST,TBLCDSLPHYTODEMATREJCODE,TBLCDSLCUSTSTHOLDER ,TBLCDSLDEMATREJECTLOG,tblcdslclbackoffdetails ");
                    lcQuery.AppendLine(" WHERE   TBLCDSLPHYSICALTODEMAT.cclientboid=TBLCDSLCLMAST.cclientboid ");
                    lcQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber=TBLCDSLCLMAST.nfirmnumber  ");
                    lcQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber  ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=tblcdslbrmast.nfirmnumber  ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.cbranchcode=tblcdslbrmast.cbranchcode  ");
                    // The rejection-code lookup is outer joined, so pending requests without a
                    // code still appear, with a null reason.
                    lcQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.NREJECTIONCODE=TBLCDSLPHYTODEMATREJCODE.NREJECTIONCODE(+)  ");
                    
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid  ");
                    lcQuery.AppendLine(" And TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber  ");
                    lcQuery.AppendLine(" And TBLCDSLCLDETAILS.ncustomerstatuscode=TBLCDSLCUSTSTATUS.ncustomerstatuscode (+)  ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCUSTSTHOLDER.cclientboid(+)  ");
                    lcQuery.AppendLine(" And TBLCDSLCLMAST.nfirmnumber=TBLCDSLCUSTSTHOLDER.nfirmnumber(+)  ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid(+)                               ");
                    lcQuery.AppendLine(" And TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber(+)                               ");
                    
                    lcQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cisincode=TBLCDSLISIN.cisincode(+)  ");

                    lcQuery.AppendLine(" AND  TBLCDSLPHYSICALTODEMAT.NRTAID=TBLCDSLRTAMAST.NRTAID(+)  ");
                    // A null pending status makes both inequality tests unknown, so such a row is
                    // kept only if its rejection code is above zero.
                    lcQuery.AppendLine(" and (TBLCDSLPHYSICALTODEMAT.NREJECTIONCODE >0 or (trim(upper(TBLCDSLPHYSICALTODEMAT.cdematpendingstatus))<>'SETUP' and trim(upper(TBLCDSLPHYSICALTODEMAT.cdematpendingstatus))<>'CLOSED' ) )  ");
                    // This plain join on the RTA id, together with the active-status test, means a
                    // request appears only when its RTA master row exists with status 'A',
                    // whatever the outer join above allows.
                    lcQuery.AppendLine(" and  TBLCDSLPHYSICALTODEMAT.NRTAID=TBLCDSLRTAMAST.NRTAID  ");
                    lcQuery.AppendLine(" AND TBLCDSLRTAMAST.CRTASTATUS='A'  ");

                    // AppendFormat adds no line break, so the next fragment relies on its own
                    // leading space to stay separate.
                    lcQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                    lcQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cclientboid=TBLCDSLCLMAST.cclientboid  ");
                    lcQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                    // The reject log is matched on client, firm and DRN number and outer joined,
                    // so requests without a log row get null log remarks.
                    lcQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLDEMATREJECTLOG.cclientboid(+)  ");
                    lcQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLDEMATREJECTLOG.nfirmnumber(+) ");
                    lcQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.Ndematrequestnumber = TBLCDSLDEMATREJECTLOG.Ndrnnumber(+) ");
                    // Dates are written as dd/MM/yyyy and read back by to_date with the matching
                    // mask; both bounds are inclusive.
                    if (string.IsNullOrWhiteSpace(vDrfNo))
                    {
                        if (vIsrejectiondate)
                        {
                            lcQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.DREJREMARKDATE >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.DREJREMARKDATE <= to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                        }
                        else
                        {
                            lcQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.dclosedate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.dclosedate <= to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                        }
                    }
                    #endregion
                }
                else
                {
                    #region Reject Directly Received By Cdsl
                    // Rows come from the reject table joined to the physical share record by firm,
                    // client and DRF number. They carry the same column names as the other query,
                    // so one letter layout serves both. Accepted quantity is fixed at 0, both
                    // statuses at 'R', and the whole share quantity counts as both requested and
                    // rejected.
                    lcQuery.AppendLine("select TBLCDSLCOMPANY.ndpid,TBLCDSLDEMATREJECT.ndrnnumber as ndematrequestnumber,TBLCDSLISIN.nrtaid, ");
                    lcQuery.AppendLine(" TBLCDSLPHYSHARE.nquantity as ndematreqqty,0 as ndematacceptedqty,TBLCDSLPHYSHARE.nquantity as ndematrejectedqty, ");
                    // The ageing period is the reject entry date minus the share entry date, which
                    // Oracle returns in days. Dates 12 days apart give 12, plus a fraction if
                    // either date carries a time.
                    lcQuery.AppendLine("TBLCDSLPHYSHARE.cisincode,(TBLCDSLDEMATREJECT.dentrydate-TBLCDSLPHYSHARE.dentrydate)  as nageingperiod,TBLCDSLPHYSHARE.cdrfnumber, ");
                    lcQuery.AppendLine("'R' as cdematpendingstatus,'R' as cdrnstatus,TBLCDSLDEMATREJECT.nrejectioncode,TBLCDSLDEMATREJECT.dentrydate as dlastupdate, ");
                    lcQuery.AppendLine("TBLCDSLPHYSHARE.dentrydate as ddrnsetupdate,TBLCDSLPHYSHARE.nnoofcertificates,tblcdslisinsectype.csecuritytypedescription as  csecuritydescription, ");
                    lcQuery.AppendLine("TBLCDSLDEMATREJECT.dentrydate as dclosedate,TBLCDSLDEMATREJECT.cremarks,TBLCDSLDEMATREJECT.cerrorcode as cRejectionReason,TBLCDSLCLMAST.cClientboid, ");
                    lcQuery.AppendLine("TBLCDSLCLMAST.cDpInternalreferenceno,TBLCDSLCLMAST.cClientname,TBLCDSLCLMAST.cClientstatus,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1, '')) as CCLIENTADDRESS1, ");
                    lcQuery.AppendLine("initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2, '')) as CCLIENTADDRESS2,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3, '')) as CCLIENTADDRESS3,initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY, ");
                    lcQuery.AppendLine("initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,decode(nvl(TBLCDSLCLDETAILS.cclientcity, ''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity, ''))) || ', ') ||'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode, '') AS cclientcityPin, ");
                    lcQuery.AppendLine("nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO, ' ') as CCLIENTTELEPHONENO,nvl(TBLCDSLCLDETAILS.cclientfaxno, ' ') as cclientfaxno,initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry, ");
                    lcQuery.AppendLine("TBLCDSLISIN.CISINSHORTNAME,TBLCDSLCUSTSTATUS.ccustomerstatus,TBLCDSLCLMAST.nFirmnumber,TBLCDSLRTAMAST.cRtafirstname,tblcdslbrmast.cbranchcode, ");
                    lcQuery.AppendLine("tblcdslbrmast.cbranchname,TBLCDSLCLDETAILS.cemailaddress,trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' || nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                    lcQuery.AppendLine("trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' || nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName, ");
                    lcQuery.AppendLine(" tblcdslcldetails.citpannumber,tblcdslclbackoffdetails.CEMAILADDRESSCC,tblcdslclbackoffdetails.CEMAILADDRESSBCC,tblcdslcldetails.cemailaddress ");
                    lcQuery.AppendLine(" from TBLCDSLCOMPANY,TBLCDSLCLMAST,tblcdslbrmast,TBLCDSLCLDETAILS,TBLCDSLISIN,TBLCDSLPHYSHARE,TBLCDSLDEMATREJECT,TBLCDSLCUSTSTATUS,TBLCDSLRTAMAST,TBLCDSLPHYTODEMATREJCODE,TBLCDSLCUSTSTHOLDER,tblcdslclbackoffdetails,tblcdslisinsectype ");
                    lcQuery.AppendLine(" WHERE TBLCDSLDEMATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid                               ");
                    lcQuery.AppendLine(" and TBLCDSLDEMATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                                ");
                    lcQuery.AppendLine(" and TBLCDSLDEMATREJECT.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                               ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber                                     ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode                                     ");
                    lcQuery.AppendLine(" and TBLCDSLDEMATREJECT.NREJECTIONCODE =  TBLCDSLPHYTODEMATREJCODE.NREJECTIONCODE(+)       ");

                    lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid(+)                               ");
                    lcQuery.AppendLine(" And TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber(+)                               ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = tblcdslclbackoffdetails.cclientboid(+)                               ");
                    lcQuery.AppendLine(" And TBLCDSLCLMAST.nfirmnumber = tblcdslclbackoffdetails.nfirmnumber(+)                               ");
                    lcQuery.AppendLine(" And TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+)           ");
                    lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+)                            ");
                    lcQuery.AppendLine(" And TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+)                            ");

                    lcQuery.AppendLine(" and TBLCDSLDEMATREJECT.nfirmnumber=TBLCDSLPHYSHARE.nfirmnumber                                ");
                    lcQuery.AppendLine(" and TBLCDSLDEMATREJECT.cclientboid=TBLCDSLPHYSHARE.cclientboid                                ");
                    lcQuery.AppendLine(" and TBLCDSLDEMATREJECT.cdrfnumber=TBLCDSLPHYSHARE.cdrfnumber                                  ");
                    // These lines are SQL comments inside the text. AppendLine ends each with a
                    // line break, and that break stops the "--" from hiding the conditions
                    // appended after it.
                    lcQuery.AppendLine(" -- and TBLCDSLDEMATREJECT.ndrnnumber>0                                                     ");
                    lcQuery.AppendLine(" and TBLCDSLDEMATREJECT.cisincode = TBLCDSLISIN.cisincode(+)                                   ");
                    // ISIN, security type and RTA are all outer joined here with no RTA status
                    // test, so a direct rejection still appears when those lookups are missing.
                    lcQuery.AppendLine(" and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)                    ");
                    lcQuery.AppendLine(" AND TBLCDSLISIN.NRTAID = TBLCDSLRTAMAST.NRTAID(+)                                             ");
                    lcQuery.AppendLine(" --AND TBLCDSLRTAMAST.CRTASTATUS = 'A'                                                     ");
                    lcQuery.AppendFormat(" and TBLCDSLDEMATREJECT.nfirmnumber = {0} ", lnFirmNumber);
                    // This branch always filters on the reject entry date, even when DRF numbers
                    // are given.
                    lcQuery.AppendFormat(" and TBLCDSLDEMATREJECT.dentrydate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    lcQuery.AppendFormat(" and TBLCDSLDEMATREJECT.dentrydate <= to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                    #endregion
                }
               
                // The shared filters go after the base WHERE and before the ORDER BY, which must
                // end the statement.
                if (!string.IsNullOrWhiteSpace(lcCndCond))
                {
                    lcQuery.AppendLine(lcCndCond);
                }

                lcQuery.AppendLine(lcOrderBy);
                #endregion
                #region lcQueryAuth
                // The signatory query is limited to the firm and to report row code 2 and joins
                // only on firm number, so each signatory row of the firm comes back paired with
                // that report row's print-signature flag.
                lcQueryAuth.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                lcQueryAuth.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                lcQueryAuth.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                lcQueryAuth.AppendFormat(" and TBLCDSLREPORT.nreportcode=2 ");
                #endregion
                #region List
                // Both queries go into one list under the table names TblMain and TblAuthSign; the
                // setup-letter data method in this class uses the same two names.
                List<lcQueryList> loQueryList = new List<lcQueryList>();
                lcQueryList lcList1 = new lcQueryList();
                lcQueryList lcList2 = new lcQueryList();

                lcList1.lcQuery = lcQuery.ToString();
                lcList1.lcTableName = "TblMain";
                lcList2.lcQuery = lcQueryAuth.ToString();
                lcList2.lcTableName = "TblAuthSign";

                loQueryList.Add(lcList1);
                loQueryList.Add(lcList2);
                #endregion
                // The method returns the class's loDataSet member once ExecuteQueryUsingThread has
                // run both entries.
                ExecuteQueryUsingThread(loQueryList);                
                lcErrorMessage = "OK";
                // With lbReturnError, the success text also carries both SQL statements, each on
                // its own line after "Query : ", so the caller can inspect them.
                if (lbReturnError)
                {
                    lcErrorMessage += Environment.NewLine + "Query : " + lcQuery.ToString() + Environment.NewLine + lcQueryAuth.ToString();
                }
                return loDataSet;
            }
            catch (Exception lcEx)
            {
                // Any failure, including a bad DRN bound, ends here: lcErrorMessage gets the stack
                // trace instead of "OK" and null is returned, so callers must check one or the
                // other.
                lcErrorMessage = lcEx.StackTrace.ToString();
                return null;
            }
        }


        /// <summary>
        /// Lists the distinct clients of the firm that have a demat request in setup state (DRN
        /// status 'S' or pending status 'Setup') with a setup date inside the inclusive range. The
        /// ISIN master is inner joined, so requests without an ISIN row are left out; the DP status
        /// description is outer joined and may be null. Returns the table from ExecuteDataTable, or
        /// null with the stack trace in lcErrorMessage.
        /// </summary>
        public DataTable GetBoSingleClientDematSetupLetter(
            long lnFirmNumber, DateTime ldDateFrom, DateTime ldToDate, 
            bool vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            StringBuilder lcQuery = null;

            try
            {
                lcQuery = new StringBuilder();

                lcQuery.AppendLine(" select distinct TBLCDSLPHYSICALTODEMAT.nfirmnumber as nfirmnumber, ");
                lcQuery.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName, ");
                lcQuery.AppendLine(" TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription ");
                lcQuery.AppendLine(" from TBLCDSLCLMAST, TBLCDSLPHYSICALTODEMAT, TBLCDSLISIN,TBLCDSLDPSTATUS ");
                lcQuery.AppendLine(" where TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode ");
                lcQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcQuery.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                lcQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                lcQuery.AppendLine(" and (TBLCDSLPHYSICALTODEMAT.cdrnstatus = 'S' or TBLCDSLPHYSICALTODEMAT.cdematpendingstatus = 'Setup') ");
                lcQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.ddrnsetupdate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.ddrnsetupdate <= to_date('{0}', 'dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                if (vIsBranchlogin)
                {

                    // This is the same branch restriction as in the rejection query: the IN
                    // subquery's parenthesis opens here and closes after the union in the next
                    // fragment.
                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser " +
                                                     " where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1}    " +
                                                     " and tblCdslInetuser.cOperator='{2}'  ",
                                                     vFinancialyear?.Replace("'", "''"), lnFirmNumber, vUsername?.Replace("'", "''"));
                    lcQuery.AppendFormat(" union                                    " +
                                         " select cbranchcode from TBLCDSLIESUBBRANCH                                    " +
                                         " where TBLCDSLIESUBBRANCH.nfirmnumber={0}                                    " +
                                         " and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ",
                                          lnFirmNumber, vUsername?.Replace("'", "''"));
                }
                // "OK" is set before the query runs; if ExecuteDataTable throws, the catch
                // overwrites it.
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception lcEx)
            {
                lcErrorMessage = lcEx.StackTrace.ToString();
                return null;
            }
        }


    }
}
