/*
 * Builds Oracle queries for two letter runs: the follow-up list of rejected physical-to-demat
 * requests, and welcome letters for client accounts opened within a date range. Each public method
 * escapes its filters into a WHERE fragment and adds that fragment and an ORDER BY to a fixed
 * SELECT. It then pairs that main query with a signatory query and passes both to
 * ExecuteQueryUsingThread under the names TblMain and TblAuthSign. Finally it returns the shared
 * loDataSet. EscapeLetterSqlValue doubles single quotes for values placed inside SQL literals.
 * BuildLetterInList turns a typed list into a parenthesised IN list of bare integers and quoted
 * strings. The outcome comes back through ref lcErrorMessage as "OK", a validation message, or an
 * exception stack trace with a null return.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Oracle.ManagedDataAccess.Client;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Net.Mail;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Ionic.Zip;


namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {
        //Function added for 'RtaPhyDematRejectionFollowup Report'.
        public DataSet GetRTADematRejectionFollowDataset(int lnFirmNumber, bool lbCode, long? lnRtaIdFrom, long? lnRtaIdTo, bool lbRtaAlpha, string lcRtaNameFrom
                                                    , string lcRtaNameTo, string lcDrnFrom, string lcDrnTo, bool lbRtaNone, string lcUdsRtas, string lcSortOption
                                                    , string lcRtaAddress, bool lbRtaList, string lcPrintPhyshareTranno, DateTime ldDateFrom, DateTime ldDateTo, string vReportoutput, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Takes the same filters and sort as the rejection dataset. The main query also
            // computes an age in days (nage) and substitutes the received quantity for the
            // rejected quantity whenever one is recorded. It joins tblcdslcompany so that an
            // ndpid-based gate can apply, and every text filter passes through
            // EscapeLetterSqlValue or BuildLetterInList.
            StringBuilder lcSqlStrOrder = null;
            string lcSqlStrWhere = string.Empty;
            string lcSqlStrOrderby = string.Empty;
            StringBuilder lcSqlStrAuthSign = new StringBuilder();

            try
            {

                lcSqlStrOrder = new StringBuilder();

                if (lbCode)
                {
                    // The non-short-circuit & still evaluates every comparison. Any comparison
                    // involving a null bound is false, so the error fires only when both ids are
                    // present and To is below From, for example From 50 and To 20.
                    if ((lnRtaIdTo < lnRtaIdFrom) & (lnRtaIdTo != null) & (lnRtaIdFrom != null))
                    {
                        lcErrorMessage = "From RTA Id Can not be less than To RTA Id";
                        return null;
                    }

                    // ?? 0 folds null into zero, so a bound that is missing or 0 stops the method.
                    // When both bounds are blank, the message names the From side.
                    if ((lnRtaIdFrom ?? 0) == 0 || (lnRtaIdTo ?? 0) == 0)
                    {
                        lcErrorMessage = ((lnRtaIdFrom ?? 0) == 0 ? "From " : "To ") + "RTA Id Blank/Zero";
                        return null;
                    }

                    lcSqlStrWhere += string.Format(" And (TBLCDSLRTAMAST.nrtaid >= {0} ", lnRtaIdFrom);
                    lcSqlStrWhere += string.Format(" And TBLCDSLRTAMAST.nrtaid <= {0} )", lnRtaIdTo);
                }

                if (((!string.IsNullOrWhiteSpace(lcRtaNameFrom)) && (!string.IsNullOrWhiteSpace(lcRtaNameTo))) & (lbRtaAlpha))
                {
                    lcSqlStrWhere += string.Format(" And (TBLCDSLRTAMAST.crtafirstname >= '{0}' ", EscapeLetterSqlValue(lcRtaNameFrom));
                    lcSqlStrWhere += string.Format(" And TBLCDSLRTAMAST.crtafirstname <= '{0}' )", EscapeLetterSqlValue(lcRtaNameTo));
                }

                if ((!string.IsNullOrWhiteSpace(lcDrnFrom)) && (!string.IsNullOrWhiteSpace(lcDrnTo)))
                {
                    // The request number is trimmed and compared as text against the quoted
                    // bounds, so the range follows string comparison rather than numeric value. It
                    // applies only when both bounds are given.
                    lcSqlStrWhere += string.Format(" And (Rtrim(ltrim(TBLCDSLPHYSICALTODEMAT.NDEMATREQUESTNUMBER)) >= '{0}' ", EscapeLetterSqlValue(lcDrnFrom));
                    lcSqlStrWhere += string.Format(" And Rtrim(ltrim(TBLCDSLPHYSICALTODEMAT.NDEMATREQUESTNUMBER)) <= '{0}' )", EscapeLetterSqlValue(lcDrnTo));
                }

                // lcUdsRtas.ToString() throws on null, and the catch turns that into a null return
                // carrying the stack trace. A non-blank list is used only with lbRtaNone.
                // BuildLetterInList keeps digit-only ids bare and quotes the rest, so "(101, 'X')"
                // becomes "(101,'X')".
                if (!string.IsNullOrWhiteSpace(lcUdsRtas.ToString()) & lbRtaNone)
                {
                    lcSqlStrWhere += string.Format(" And  TBLCDSLRTAMAST.nrtaid  in {0} ", BuildLetterInList(lcUdsRtas.ToString()));
                }

                // Digital output keeps only rows whose RTA email is longer than one character. nvl
                // maps a null email to one space, which fails the length test.
                if (vReportoutput == "Digital")
                {
                    lcSqlStrWhere += string.Format(" and TBLCDSLRTADET.crtaemail is not null and length(nvl(TBLCDSLRTADET.crtaemail,' '))>1 ");
                }


                // Only the exact value "Alpha" sorts by RTA name and then id; anything else puts
                // RTA id first. crtaaddress1 here refers to the selected alias, so it sorts by
                // whichever address column the chosen SELECT below produces.
                if (lcSortOption == "Alpha")
                {
                    lcSqlStrOrderby = string.Format(" order by TBLCDSLRTAMAST.crtafirstname, TBLCDSLRTAMAST.nrtaid,TBLCDSLCLMAST.cClientname,TBLCDSLCLMAST.cClientboid, crtaaddress1,TBLCDSLPHYSICALTODEMAT.NDEMATREQUESTNUMBER ");
                }
                else
                {
                    lcSqlStrOrderby = string.Format(" order by TBLCDSLRTAMAST.nrtaid,TBLCDSLRTAMAST.crtafirstname,TBLCDSLCLMAST.cClientname,TBLCDSLCLMAST.cClientboid,  crtaaddress1,TBLCDSLPHYSICALTODEMAT.NDEMATREQUESTNUMBER ");
                }

                // "N" takes the RTA's own address from TBLCDSLRTADET. Any other value uses
                // tbltemp, where the ISIN's address replaces the RTA's when the ISIN has a first
                // address line.
                if (lcRtaAddress == "N")
                {

                    lcSqlStrOrder.AppendLine(" select TBLCDSLPHYSICALTODEMAT.ndematrequestnumber, TBLCDSLPHYSICALTODEMAT.nrtaid, ");
                    lcSqlStrOrder.AppendLine("    TBLCDSLPHYSICALTODEMAT.cisincode,TBLCDSLPHYSICALTODEMAT.ndematreqqty,TBLCDSLPHYSICALTODEMAT.Ndematacceptedqty, ");
                    // nage is the number of whole days from the DRN setup date to today, minus
                    // one: a DRN set up nine days ago gives 9 - 1 = 8. Today's date comes from the
                    // application clock, written with the dd/MM/yyyy pattern and read by to_date.
                    // ROUND absorbs any time of day stored in ddrnsetupdate.
                    lcSqlStrOrder.AppendFormat(" ROUND((to_date('{0}', 'dd/MM/yyyy') - TBLCDSLPHYSICALTODEMAT.ddrnsetupdate))-1 as nage,TBLCDSLPHYSICALTODEMAT.ddrnsetupdate, ", DateTime.Now.ToString("dd/MM/yyyy"));
                    // The reported rejected quantity is Nrecdqty whenever that is non-zero,
                    // otherwise Ndematrejectedqty. With nothing received and 40 rejected it
                    // reports 40; with 15 received it reports 15.
                    lcSqlStrOrder.AppendLine(" TBLCDSLPHYSICALTODEMAT.cdrfnumber,case when nvl(TBLCDSLPHYSICALTODEMAT.Nrecdqty,0)=0 then TBLCDSLPHYSICALTODEMAT.Ndematrejectedqty else TBLCDSLPHYSICALTODEMAT.Nrecdqty end as ndematrejectedqty,TBLCDSLPHYTODEMATREJCODE.crejectionreason, TBLCDSLPHYSICALTODEMAT.Nrejectioncode, ");
                    lcSqlStrOrder.AppendLine(" TBLCDSLPHYSICALTODEMAT.dclosedate, TBLCDSLCLMAST.cclientboid,  ");
                    lcSqlStrOrder.AppendLine(" TBLCDSLCLMAST.cclientname,  initcap(TBLCDSLRTADET.crtaaddress1) as crtaaddress1, ");
                    lcSqlStrOrder.AppendLine(" initcap(TBLCDSLRTADET.crtaaddress2) as crtaaddress2, initcap(TBLCDSLRTADET.crtaaddress3) as crtaaddress3, initcap(TBLCDSLRTADET.crtacity) as crtacity, initcap(TBLCDSLRTADET.crtastate) as crtastate, initcap(TBLCDSLRTADET.crtacountry) as crtacountry, ");
                    lcSqlStrOrder.AppendLine(" TBLCDSLRTADET.crtaphone1, TBLCDSLRTADET.crtaphone2, TBLCDSLRTADET.crtazip, TBLCDSLISIN.cisinshortname, TBLCDSLCUSTSTATUS.ccustomerstatus, ");
                    lcSqlStrOrder.AppendLine(" TBLCDSLCLMAST.nfirmnumber, TBLCDSLRTAMAST.crtafirstname,TBLCDSLRTADET.crtaemail ");
                    // tblcdslcompany is joined on the client's firm so that the CASE below can
                    // test the firm's ndpid.
                    lcSqlStrOrder.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLPHYSICALTODEMAT, TBLCDSLCUSTSTATUS, TBLCDSLRTADET, TBLCDSLRTAMAST, TBLCDSLPHYTODEMATREJCODE,tblcdslcompany ");
                    lcSqlStrOrder.AppendLine(" where TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                    // (+) makes outer joins to the rejection-code, customer-status and RTA-detail
                    // rows. A missing reason, status or RTA detail therefore leaves those columns
                    // null instead of removing the request.
                    lcSqlStrOrder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nrejectioncode = TBLCDSLPHYTODEMATREJCODE.nrejectioncode(+) ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nrtaid = TBLCDSLRTADET.nrtaid(+) ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nrejectioncode > 0 ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslcompany.nfirmnumber ");
                    // The CASE returns 1 when ndpid is 33300 and the received quantity (null read
                    // as 0) is below the total received, or when ndpid is any other value. A null
                    // result removes the row. Under 33300, 3 received out of 5 stays and 5 out of
                    // 5 is dropped; a null ndpid matches neither branch.
                    lcSqlStrOrder.AppendLine("  and 1 = (case  when tblcdslcompany.ndpid = 33300   ");
                    lcSqlStrOrder.AppendLine("  and nvl(TBLCDSLPHYSICALTODEMAT.nrecdqty,0)< nvl(TBLCDSLPHYSICALTODEMAT.ntotalrecdqty, 0) then  ");
                    lcSqlStrOrder.AppendLine("  1    ");
                    lcSqlStrOrder.AppendLine("  when tblcdslcompany.ndpid != 33300  then   ");
                    lcSqlStrOrder.AppendLine("  1  ");
                    lcSqlStrOrder.AppendLine("  end) ");
                    /* end CDSL suggested fix*/
                    lcSqlStrOrder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                    // The RTA master row is reached through the request's ISIN and must be active
                    // ('A'). The close date must fall inside the inclusive ldDateFrom to ldDateTo
                    // range, with the dates written in dd/MM/yyyy form for to_date.
                    lcSqlStrOrder.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                    lcSqlStrOrder.AppendFormat("and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                    lcSqlStrOrder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cdematpendingstatus is not null ");
                    lcSqlStrOrder.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.dclosedate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    lcSqlStrOrder.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.dclosedate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));

                    // The optional filters begin with "And", so they must follow the fixed
                    // conditions, and the ORDER BY has to come last.
                    if (!string.IsNullOrWhiteSpace(lcSqlStrWhere))
                    {
                        lcSqlStrOrder.AppendLine(lcSqlStrWhere);
                    }
                    lcSqlStrOrder.AppendLine(lcSqlStrOrderby);
                }
                else
                {

                    // The address branch selects the fuller request detail (ageing period,
                    // statuses, remarks, certificates) and reads every address and contact column
                    // from tbltemp.
                    lcSqlStrOrder.AppendLine(" select TBLCDSLPHYSICALTODEMAT.ndematrequestnumber, TBLCDSLPHYSICALTODEMAT.nrtaid, TBLCDSLPHYSICALTODEMAT.ndematreqqty, ");
                    lcSqlStrOrder.AppendLine(" TBLCDSLPHYSICALTODEMAT.ndematacceptedqty, case when nvl(TBLCDSLPHYSICALTODEMAT.Nrecdqty,0)=0 then TBLCDSLPHYSICALTODEMAT.Ndematrejectedqty else TBLCDSLPHYSICALTODEMAT.Nrecdqty end as ndematrejectedqty,  TBLCDSLPHYSICALTODEMAT.cisincode, ");
                    lcSqlStrOrder.AppendFormat(" ROUND((to_date('{0}', 'dd/MM/yyyy') - TBLCDSLPHYSICALTODEMAT.ddrnsetupdate))-1 as nage, ", DateTime.Now.ToString("dd/MM/yyyy"));
                    lcSqlStrOrder.AppendLine(" TBLCDSLPHYSICALTODEMAT.nageingperiod, TBLCDSLPHYSICALTODEMAT.cdrfnumber, TBLCDSLPHYSICALTODEMAT.cdematpendingstatus, ");
                    lcSqlStrOrder.AppendLine(" TBLCDSLPHYSICALTODEMAT.cdrnstatus, TBLCDSLPHYSICALTODEMAT.nrejectioncode, TBLCDSLPHYSICALTODEMAT.dlastupdate, ");
                    lcSqlStrOrder.AppendLine(" TBLCDSLPHYSICALTODEMAT.ddrnsetupdate, TBLCDSLPHYSICALTODEMAT.nnoofcertificates, TBLCDSLPHYSICALTODEMAT.csecuritydescription, ");
                    lcSqlStrOrder.AppendLine(" TBLCDSLPHYSICALTODEMAT.dclosedate, TBLCDSLPHYSICALTODEMAT.cremarks, TBLCDSLCLMAST.cclientboid, TBLCDSLCLMAST.cdpinternalreferenceno, TBLCDSLCLMAST.cclientname, ");
                    lcSqlStrOrder.AppendLine(" TBLCDSLCLMAST.cclientstatus, TBLCDSLPHYTODEMATREJCODE.crejectionreason, initcap(tbltemp.crtaaddress1) as crtaaddress1, initcap(tbltemp.crtaaddress2) as crtaaddress2, ");
                    lcSqlStrOrder.AppendLine(" initcap(tbltemp.crtaaddress3) as crtaaddress3, initcap(tbltemp.crtacity) as crtacity, initcap(tbltemp.crtastate) as crtastate, initcap(tbltemp.crtacountry) as crtacountry, tbltemp.crtaphone1, tbltemp.crtaphone2, ");
                    lcSqlStrOrder.AppendLine(" tbltemp.crtazip, TBLCDSLISIN.cisinshortname, TBLCDSLCUSTSTATUS.ccustomerstatus, TBLCDSLCLMAST.nfirmnumber, ");
                    lcSqlStrOrder.AppendLine(" TBLCDSLRTAMAST.crtafirstname,tbltemp.crtaemail ");
                    lcSqlStrOrder.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLPHYSICALTODEMAT, TBLCDSLCUSTSTATUS, TBLCDSLRTADET, TBLCDSLRTAMAST, TBLCDSLPHYTODEMATREJCODE,tblcdslcompany, ");
                    // tbltemp gives one row per ISIN. If cisinaddress1 is non-null, all ten
                    // address and contact columns come from the ISIN; otherwise all come from the
                    // RTA detail. The choice depends only on that first address line.
                    lcSqlStrOrder.AppendLine("  (select decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress1, cisinaddress1) as crtaaddress1, ");
                    lcSqlStrOrder.AppendLine("          decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress2, cisinaddress2) as crtaaddress2, ");
                    lcSqlStrOrder.AppendLine("          decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress3, cisinaddress3) as crtaaddress3, ");
                    lcSqlStrOrder.AppendLine("          decode(TBLCDSLISIN.cisinaddress1, null, crtacity, cisincity) as crtacity, ");
                    lcSqlStrOrder.AppendLine("          decode(TBLCDSLISIN.cisinaddress1, null, crtastate, cisinstate) as crtastate, ");
                    lcSqlStrOrder.AppendLine("          decode(TBLCDSLISIN.cisinaddress1, null, crtacountry, cisincountry) as crtacountry, ");
                    lcSqlStrOrder.AppendLine("          decode(TBLCDSLISIN.cisinaddress1, null, crtaphone1, cisinphone1) as crtaphone1, ");
                    lcSqlStrOrder.AppendLine("          decode(TBLCDSLISIN.cisinaddress1, null, crtaphone2, cisinphone2) as crtaphone2, ");
                    lcSqlStrOrder.AppendLine("          decode(TBLCDSLISIN.cisinaddress1, null, crtazip, cisinzip) as crtazip, ");
                    lcSqlStrOrder.AppendLine("          decode(TBLCDSLISIN.cisinaddress1, null, TBLCDSLRTADET.crtaemail, TBLCDSLISIN.cisinemail) as crtaemail, ");
                    lcSqlStrOrder.AppendLine("         TBLCDSLISIN.cisincode, TBLCDSLISIN.nrtaid ");
                    lcSqlStrOrder.AppendLine("   from TBLCDSLISIN, TBLCDSLRTADET ");
                    lcSqlStrOrder.AppendLine("   where TBLCDSLISIN.nrtaid = TBLCDSLRTADET.nrtaid) tbltemp ");
                    lcSqlStrOrder.AppendLine(" where TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nrejectioncode = TBLCDSLPHYTODEMATREJCODE.nrejectioncode(+) ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                    // Matching tbltemp on both RTA id and ISIN code picks the address row for the
                    // request's own ISIN.
                    lcSqlStrOrder.AppendLine(" and TBLCDSLRTADET.nrtaid = tbltemp.nrtaid ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLISIN.cisincode = tbltemp.cisincode ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nrtaid = TBLCDSLRTADET.nrtaid(+) ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslcompany.nfirmnumber ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nrejectioncode > 0 ");
                    /* start CDSL suggested fix*/
                    lcSqlStrOrder.AppendLine("  and 1 = (case  when tblcdslcompany.ndpid = 33300   ");
                    lcSqlStrOrder.AppendLine("  and nvl(TBLCDSLPHYSICALTODEMAT.nrecdqty,0)< nvl(TBLCDSLPHYSICALTODEMAT.ntotalrecdqty, 0) then  ");
                    lcSqlStrOrder.AppendLine("  1    ");
                    lcSqlStrOrder.AppendLine("  when tblcdslcompany.ndpid != 33300  then   ");
                    lcSqlStrOrder.AppendLine("  1  ");
                    lcSqlStrOrder.AppendLine("  end) ");
                    /* end CDSL suggested fix*/
                    lcSqlStrOrder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    lcSqlStrOrder.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                    lcSqlStrOrder.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                    lcSqlStrOrder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cdematpendingstatus is not null ");
                    lcSqlStrOrder.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.dclosedate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    lcSqlStrOrder.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.dclosedate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                    if (!string.IsNullOrWhiteSpace(lcSqlStrWhere))
                    {
                        lcSqlStrOrder.AppendLine(lcSqlStrWhere);
                    }
                    lcSqlStrOrder.AppendLine(lcSqlStrOrderby);

                }


                // The signatory query returns the firm's authorised signatory joined to its report
                // settings for report code 25, which supplies the print-signature flag. None of
                // the letter filters apply to it.
                lcSqlStrAuthSign.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                lcSqlStrAuthSign.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                lcSqlStrAuthSign.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                lcSqlStrAuthSign.AppendFormat(" and TBLCDSLREPORT.nreportcode=25 ");

                // Both queries are queued together under the table names TblMain and TblAuthSign.
                // The method then returns the loDataSet member, so its contents depend on
                // ExecuteQueryUsingThread.
                List<lcQueryList> llcQueryCol = new List<lcQueryList>();
                lcQueryList lcQryLst = new lcQueryList();
                lcQueryList lcQryLstSign = new lcQueryList();
                lcQryLst.lcQuery = lcSqlStrOrder.ToString();
                lcQryLst.lcTableName = "TblMain";

                lcQryLstSign.lcQuery = lcSqlStrAuthSign.ToString();
                lcQryLstSign.lcTableName = "TblAuthSign";

                llcQueryCol.Add(lcQryLst);
                llcQueryCol.Add(lcQryLstSign);
                ExecuteQueryUsingThread(llcQueryCol);

                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    // With lbReturnError set, the message becomes "OK" followed by both generated
                    // SQL statements on separate lines.
                    lcErrorMessage += Environment.NewLine + "Query : " + lcSqlStrOrder.ToString() + Environment.NewLine + lcSqlStrAuthSign.ToString();
                }
                return loDataSet;
            }
            catch (Exception lcEx)
            {
                // The null return marks the failure, and lcErrorMessage receives the stack trace
                // rather than the exception message.
                lcErrorMessage = lcEx.StackTrace.ToString();
                return null;

            }

        }


        /// <summary>
        /// Returns active clients of the firm with their address details and branch name for
        /// welcome letters. The client filters are name, BO id, typed list, branch, group and
        /// family-code range, plus optionally the branches the operator may log in to. The
        /// account-opening date range applies only when both BO id bounds are blank, and the
        /// signatory query uses report code 15. On an exception it returns null with the stack
        /// trace.
        /// </summary>
        public DataSet GetReportDataForWelcomeLetterData(int lnFirmNumber, string vBRANCHCODE, string vGROUPCODE, string vFROMFAMILYCODE, string vTOFAMILYCODE, string lcUdsClients, bool lbCodeWise, string lcClientBoIdFrom, string lcClientBoIdTo, bool lbAlpha, string lcClientNameFrom, string lcClientNameTo, bool lbNone, DateTime ldDateFrom, DateTime ldDateTo, int vSortorder, bool vIsbranchlog, string vFiancialyear, string vUser, ref string lcErrorMessage, bool lbReturnError = false)
        {
            string lcSqlStrWhere = string.Empty;
            StringBuilder lcSqlStr = null;
            StringBuilder lcSqlStrAuthSign = null;
            string lcSqlOrder = null;

            try
            {
                lcSqlStr = new StringBuilder();
                lcSqlStrAuthSign = new StringBuilder();

                // Any non-zero vSortorder sorts by BO id alone; 0 sorts by client name and then BO
                // id.
                if (vSortorder == 0)            //0=Alpha,1=Client
                {
                    lcSqlOrder = " order by TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ";
                }
                else
                {
                    lcSqlOrder = " order by TBLCDSLCLMAST.cclientboid ";
                }

                // The name, BO id and family-code ranges each need both bounds, so a single bound
                // is ignored. Names are compared after trim, with quotes doubled, so O'Brien is
                // sent as 'O''Brien'.
                if ((!string.IsNullOrWhiteSpace(lcClientNameFrom)) & (!string.IsNullOrWhiteSpace(lcClientNameTo)) & (lbAlpha))
                {
                    lcSqlStrWhere += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", EscapeLetterSqlValue(lcClientNameFrom));
                    lcSqlStrWhere += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", EscapeLetterSqlValue(lcClientNameTo));
                }

                // The BO id range also needs lbCodeWise. Its bounds are quoted text, so the range
                // follows string order.
                if (!string.IsNullOrWhiteSpace(lcClientBoIdFrom) & !string.IsNullOrWhiteSpace(lcClientBoIdTo) & lbCodeWise)
                {
                    lcSqlStrWhere += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeLetterSqlValue(lcClientBoIdFrom));
                    lcSqlStrWhere += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeLetterSqlValue(lcClientBoIdTo));
                }

                // The typed client list is used only with lbNone. BuildLetterInList re-quotes
                // quoted ids and leaves digit-only ones bare, so "('AB1', 456)" gives
                // "('AB1',456)".
                if (!string.IsNullOrWhiteSpace(lcUdsClients) & lbNone)
                {
                    lcSqlStrWhere += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildLetterInList(lcUdsClients));
                }

                if (!string.IsNullOrWhiteSpace(vBRANCHCODE))
                {
                    lcSqlStrWhere += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeLetterSqlValue(vBRANCHCODE));
                }

                if (!string.IsNullOrWhiteSpace(vGROUPCODE))
                {
                    lcSqlStrWhere += string.Format(" And TBLCDSLCLMAST.cgroupcode = '{0}' ", EscapeLetterSqlValue(vGROUPCODE));
                }

                if (!string.IsNullOrWhiteSpace(vFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vTOFAMILYCODE))
                {
                    lcSqlStrWhere += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeLetterSqlValue(vFROMFAMILYCODE));
                    lcSqlStrWhere += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeLetterSqlValue(vTOFAMILYCODE));
                }


                // Branch login limits clients to the branches the operator holds for the given
                // financial year and firm in tblCdslInetuser. These are united with the
                // sub-branches in TBLCDSLIESUBBRANCH where the operator has Callowdplogin 'Y'. The
                // user name and year are quote-escaped.
                if (vIsbranchlog)
                {
                    lcSqlStrWhere += string.Format(" and TBLCDSLCLMAST.cbranchcode in ");
                    lcSqlStrWhere += string.Format(" (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}' ", EscapeLetterSqlValue(vFiancialyear), lnFirmNumber, EscapeLetterSqlValue(vUser));
                    lcSqlStrWhere += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0} ", lnFirmNumber);
                    lcSqlStrWhere += string.Format(" and TBLCDSLIESUBBRANCH.cOperator='{0}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ", EscapeLetterSqlValue(vUser));
                    lcSqlStrWhere += string.Format(" ) ");
                }

                lcSqlStr.AppendLine("select TBLCDSLCLMAST.cclientboid,  TBLCDSLCLMAST.cclientname, ");
                lcSqlStr.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                // cclientcityPin puts the title-cased city and ", " before "Pin : " and the
                // pincode, so city ABC NAGAR with pin 123456 gives "Abc Nagar, Pin : 123456". When
                // the city is missing, only "Pin : " and the pincode remain.
                lcSqlStr.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,''))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                lcSqlStr.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                lcSqlStr.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,TBLCDSLCLMAST.cbranchcode,tblcdslbrmast.cbranchname  ");
                lcSqlStr.AppendLine("from TBLCDSLCOMPANY, TBLCDSLCLDETAILS, TBLCDSLCLMAST,tblcdslbrmast ");
                lcSqlStr.AppendFormat("where TBLCDSLCOMPANY.nfirmnumber = {0} ", lnFirmNumber);
                lcSqlStr.AppendLine("and TBLCDSLCLDETAILS.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                lcSqlStr.AppendLine("and TBLCDSLCLDETAILS.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcSqlStr.AppendLine("and TBLCDSLCLDETAILS.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcSqlStr.AppendLine("and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                lcSqlStr.AppendLine("and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                // Both BO bounds must be blank for the opening-date range to apply, so any BO
                // bound disables it. If only one bound is given, the BO range above is skipped as
                // well, leaving neither filter in place.
                if ((string.IsNullOrWhiteSpace(lcClientBoIdFrom)) & (string.IsNullOrWhiteSpace(lcClientBoIdTo)))
                {
                    lcSqlStr.AppendFormat("and ( TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    lcSqlStr.AppendFormat("and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ) ", ldDateTo.ToString("dd/MM/yyyy"));
                }

                // Only active clients ('A') are listed. The filter fragment follows so that its
                // leading "And" clauses join on, and the chosen ORDER BY ends the statement.
                lcSqlStr.AppendLine("and TBLCDSLCLMAST.cclientstatus = 'A' ");
                if (!string.IsNullOrWhiteSpace(lcSqlStrWhere))
                {
                    lcSqlStr.AppendLine(lcSqlStrWhere);
                }
                lcSqlStr.AppendLine(lcSqlOrder);
                lcErrorMessage = "OK";

                // This signatory query is built the same way as for the rejection letters but uses
                // report code 15.
                lcSqlStrAuthSign.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                lcSqlStrAuthSign.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                lcSqlStrAuthSign.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                lcSqlStrAuthSign.AppendFormat(" and TBLCDSLREPORT.nreportcode=15 ");

                List<lcQueryList> llcQueryCol = new List<lcQueryList>();
                lcQueryList lcQryLst = new lcQueryList();
                lcQueryList lcQryLstSign = new lcQueryList();
                lcQryLst.lcQuery = lcSqlStr.ToString();
                lcQryLst.lcTableName = "TblMain";

                lcQryLstSign.lcQuery = lcSqlStrAuthSign.ToString();
                lcQryLstSign.lcTableName = "TblAuthSign";

                llcQueryCol.Add(lcQryLst);
                llcQueryCol.Add(lcQryLstSign);
                ExecuteQueryUsingThread(llcQueryCol);
                lcErrorMessage = "OK";

                if (lbReturnError)
                {
                    lcErrorMessage += Environment.NewLine + "Query : " + lcSqlStr.ToString() + Environment.NewLine + lcSqlStrAuthSign.ToString();
                }
                return loDataSet;
            }
            catch (Exception lcEx)
            {
                lcErrorMessage = lcEx.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a SQL string literal, turning
        /// D'Souza into D''Souza. Null stays null, which string.Format then renders as nothing.
        /// </summary>
        private static string EscapeLetterSqlValue(string lcValue)
        {
            return lcValue == null ? null : lcValue.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated list, with or without one surrounding pair of parentheses, into
        /// an IN list. Each entry is trimmed. A quoted entry is unwrapped, with doubled quotes
        /// collapsed, and then re-quoted; a digit-only entry is emitted bare; anything else is
        /// quoted and escaped. "(12, 'A''B', C D)" gives "(12,'A''B','C D')". A blank entry becomes
        /// a quoted empty item rather than being dropped.
        /// </summary>
        private static string BuildLetterInList(string lcList)
        {
            string lcItems = lcList.Trim();
            // A parenthesis is stripped only when both the opening and closing one are present.
            // "(1,2" keeps its parenthesis, which ends up inside the quoted item '(1'.
            if (lcItems.StartsWith("(") && lcItems.EndsWith(")"))
            {
                lcItems = lcItems.Substring(1, lcItems.Length - 2);
            }

            List<string> llcItems = new List<string>();
            foreach (string lcPart in lcItems.Split(','))
            {
                string lcItem = lcPart.Trim();
                long lnItem;
                // The Length >= 2 check stops a lone quote from counting as an empty quoted item.
                // After unwrapping, the item falls through to the quoting step below, so '7' goes
                // out as '7' rather than bare.
                if (lcItem.Length >= 2 && lcItem.StartsWith("'") && lcItem.EndsWith("'"))
                {
                    lcItem = lcItem.Substring(1, lcItem.Length - 2).Replace("''", "'");
                }
                else if (long.TryParse(lcItem, NumberStyles.None, CultureInfo.InvariantCulture, out lnItem))
                {
                    // This is reached only for digit-only items, because NumberStyles.None rejects
                    // signs, spaces and separators; "-5" is therefore quoted as '-5'. continue
                    // skips the quoting step.
                    llcItems.Add(lnItem.ToString(CultureInfo.InvariantCulture));
                    continue;
                }
                llcItems.Add("'" + EscapeLetterSqlValue(lcItem) + "'");
            }
            return "(" + string.Join(",", llcItems) + ")";
        }
    }
}
