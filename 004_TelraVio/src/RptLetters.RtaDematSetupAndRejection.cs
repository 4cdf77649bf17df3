/*
 * Builds Oracle SQL text for RTA demat letter reports and runs it through helpers of RptLetters.
 * GetRTADematSetupDataset first checks an optional RTA id range. It then gathers the optional
 * filters into one WHERE fragment and picks one of two address layouts. It hands the main query
 * and an authorised-signatory query, named TblMain and TblAuthSign, to ExecuteQueryUsingThread and
 * returns the class-level loDataSet. The two rejection methods each return one DataTable of
 * rejected demat requests closed in a date range: one lists RTAs, the other lists request numbers
 * and can narrow to a single request. Each method reports through the ref error string, with OK on
 * success and a null result on failure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.IO.Compression;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.OleDb;
using System.Security.AccessControl;
using Ionic.Zip;
namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {
        /// <summary>
        /// Returns null with a message in lcErrorMessage when the RTA id range fails its checks;
        /// otherwise it builds and runs both queries. The id, name and UDS filters apply only when
        /// lbCode, lbAlpha or lbNone is set, while the DRN range applies whenever both ends have
        /// text. lcRtaAddress picks the address layout, Digital output keeps only RTAs with an
        /// email, and the Alpha sort option puts the RTA name first.
        /// </summary>
        public DataSet GetRTADematSetupDataset(int lnFirmNumber, bool lbCode, long? lnRtaIdFrom, long? lnRtaIdTo, bool lbAlpha, string lcRtaNameFrom, string lcRtaNameTo, string lcDrnFrom, string lcDrnTo, bool lbNone, string lcUdsRtas,
                             string lcSortOption, string lcRtaAddress, bool lbRtaList, string lcPrintPhyshareTranno, DateTime ldDateFrom, DateTime ldDateTo, string vReportoutput, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder loSql = null;
            string lcWhere = string.Empty;
            string lcSort = string.Empty;
            // Holds the second query, built after the main one, which fetches the firm's
            // authorised signatory and print-signature setting.
            StringBuilder loSqlAuthSign = new StringBuilder();

            try
            {
                // The catch block reads loSql.ToString(), so loSql is created as the first step
                // inside the try.
                loSql = new StringBuilder();
                if (lbCode)
                {
                    // These are lifted comparisons on nullable longs, so when either id is null
                    // the < test is false. The check therefore fires only for two real values,
                    // e.g. From 5 with To 3, and nulls fall through to the blank check below.
                    if (lnRtaIdTo < lnRtaIdFrom && (lnRtaIdTo != null && lnRtaIdFrom != null))
                    {
                        lcErrorMessage = "From RTA Id Can not be less than To RTA Id";
                        return null;
                    }
                    // A null or zero id counts as blank, and the From side is tested first. For
                    // example, From 0 with To 0 gives "From RTA Id Can not be Blank", while From 7
                    // with To null gives "To RTA Id Can not be Blank".
                    if ((lnRtaIdFrom ?? 0) == 0 || (lnRtaIdTo ?? 0) == 0)
                    {
                        lcErrorMessage = ((lnRtaIdFrom ?? 0) == 0 ? "From " : "To ") + "RTA Id Can not be Blank";
                        return null;
                    }
                    // Both bounds are inclusive and share one parenthesised group, so the fragment
                    // can follow the other AND conditions unchanged.
                    lcWhere += string.Format(" And (TBLCDSLPHYSICALTODEMAT.nrtaid >= {0} ", lnRtaIdFrom);
                    lcWhere += string.Format(" And TBLCDSLPHYSICALTODEMAT.nrtaid <= {0} )", lnRtaIdTo);
                }
                // Applies only when both ends have text and lbAlpha is set; a single filled end is
                // ignored. Single quotes are doubled so a name with an apostrophe stays inside its
                // SQL literal. The range uses Oracle string ordering on crtafirstname.
                if ((!string.IsNullOrWhiteSpace(lcRtaNameFrom) && !string.IsNullOrWhiteSpace(lcRtaNameTo)) && lbAlpha == true)
                {
                    lcWhere += string.Format(" And (TBLCDSLRTAMAST.crtafirstname >= '{0}' ", lcRtaNameFrom.Replace("'", "''"));
                    lcWhere += string.Format(" And TBLCDSLRTAMAST.crtafirstname <= '{0}' )", lcRtaNameTo.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(lcDrnFrom) && !string.IsNullOrWhiteSpace(lcDrnTo))
                {
                    // DRN bounds arrive as text and are trimmed and converted by Oracle's
                    // to_number when the query runs, so a non-numeric value fails in Oracle rather
                    // than here.
                    lcWhere += string.Format(" And (TBLCDSLPHYSICALTODEMAT.NDEMATREQUESTNUMBER >= to_number(trim('{0}')) ", lcDrnFrom.Replace("'", "''"));
                    lcWhere += string.Format(" And TBLCDSLPHYSICALTODEMAT.NDEMATREQUESTNUMBER <= to_number(trim('{0}')) )", lcDrnTo.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(lcUdsRtas) && lbNone == true)
                {
                    // BuildRtaIdList turns lcUdsRtas into the list that follows IN; this filter is
                    // used only when lbNone is set.
                    lcWhere += string.Format(" And  TBLCDSLRTAMAST.nrtaid  in {0} ", BuildRtaIdList(lcUdsRtas));
                }
                if (vReportoutput == "Digital")
                {
                    // Keeps only RTAs whose email is non-null and at least two characters long; a
                    // one-character value has length 1 and is dropped.
                    lcWhere += string.Format(" and TBLCDSLRTADET.crtaemail is not null and length(nvl(TBLCDSLRTADET.crtaemail,' '))>1 ");
                }

                // Any value other than Alpha, including null, gets the id-first order. Both orders
                // then break ties on ISIN, client BO id and DRF number.
                if (lcSortOption == "Alpha")
                {
                    lcSort = string.Format(" order by crtafirstname, TBLCDSLPHYSICALTODEMAT.nrtaid, cisincode,cclientboid, cdrfnumber ");
                }
                else
                {
                    lcSort = string.Format(" order by TBLCDSLPHYSICALTODEMAT.nrtaid, crtafirstname,cisincode, cclientboid, cdrfnumber ");
                }

                // The value N selects the layout that reads the RTA's own address from
                // TBLCDSLRTADET. Any other value uses the ISIN-level address view built in the
                // else branch.
                if (lcRtaAddress == "N" || (lcRtaAddress == "N" && lbRtaList == true))
                {
                    // distinct collapses identical rows produced by the many-table join.
                    loSql.AppendLine(" select distinct TBLCDSLPHYSICALTODEMAT.nfirmnumber, TBLCDSLPHYSICALTODEMAT.ndematrequestnumber, TBLCDSLPHYSICALTODEMAT.nrtaid, ");
                    loSql.AppendLine(" TBLCDSLPHYSICALTODEMAT.ndematreqqty, TBLCDSLPHYSICALTODEMAT.cisincode, TBLCDSLPHYSICALTODEMAT.cclientboid, ");
                    loSql.AppendLine(" TBLCDSLPHYSICALTODEMAT.cdrfnumber, TBLCDSLPHYSICALTODEMAT.cdematpendingstatus, TBLCDSLPHYSICALTODEMAT.ddrnsetupdate, ");
                    loSql.AppendLine(" TBLCDSLPHYSICALTODEMAT.nnoofcertificates, TBLCDSLPHYSHARE.ndrnnumber, ");
                    loSql.AppendLine(" TBLCDSLCLMAST.cdpinternalreferenceno, TBLCDSLCLMAST.cclientname, TBLCDSLISIN.cisinshortname, ");
                    loSql.AppendLine(" tblcdslisinsectype.csecuritytypedescription as isindesc, TBLCDSLCLMAST.nfirmnumber, TBLCDSLRTAMAST.crtafirstname as crtafirstname, ");
                    loSql.AppendLine(" TBLCDSLPHYSHARE.clockinstatus as clockinstatus, nvl(TBLCDSLPHYSHARE.nlotno, 0) as nlotno, ");
                    loSql.AppendLine(" TBLCDSLPHYSICALTODEMAT.csecuritydescription as csecuritydescription, ");
                    // With Y the share record's transaction numbers are selected. Otherwise
                    // constant zeros under the same aliases keep the column set identical for the
                    // report.
                    if (lcPrintPhyshareTranno == "Y")
                    {
                        loSql.AppendLine("TBLCDSLPHYSHARE.NTRANSACTION as NTRANSACTION ,TBLCDSLPHYSHARE.NSUBTRANSACTION as NSUBTRANSACTION, ");
                    }
                    else
                    {
                        loSql.AppendLine("0 as ntransaction, 0 as nsubtransaction, ");
                    }
                    // Client and RTA address parts go through initcap, which capitalises the first
                    // letter of each word; pincode, phone numbers and zip are returned as stored.
                    loSql.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientaddress1) as cclientaddress1, initcap(TBLCDSLCLDETAILS.cclientaddress2) as cclientaddress2, initcap(TBLCDSLCLDETAILS.cclientaddress3) as cclientaddress3, ");
                    loSql.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcity) as cclientcity, initcap(TBLCDSLCLDETAILS.cclientstate) as cclientstate, initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry, TBLCDSLCLDETAILS.cclientpincode, ");
                    loSql.AppendLine(" initcap(TBLCDSLRTADET.crtaaddress1) as crtaaddress1, initcap(TBLCDSLRTADET.crtaaddress2) as crtaaddress2, initcap(TBLCDSLRTADET.crtaaddress3) as crtaaddress3, initcap(TBLCDSLRTADET.crtacity) as crtacity, ");
                    loSql.AppendLine(" initcap(TBLCDSLRTADET.crtastate) as crtastate, initcap(TBLCDSLRTADET.crtacountry) as crtacountry, TBLCDSLRTADET.crtaphone1, TBLCDSLRTADET.crtaphone2, TBLCDSLRTADET.crtazip, ");
                    loSql.AppendLine(" TBLCDSLISIN.cisinshortname, TBLCDSLCUSTSTATUS.ccustomerstatus, TBLCDSLCLMAST.nfirmnumber,  ");
                    loSql.AppendLine(" TBLCDSLCUSTSTHOLDER.cshfirstname, TBLCDSLCUSTSTHOLDER.cshmiddlename, TBLCDSLCUSTSTHOLDER.cshlastname, ");
                    loSql.AppendLine(" TBLCDSLCUSTSTHOLDER.cshtitle, TBLCDSLCUSTSTHOLDER.cthfirstname, TBLCDSLCUSTSTHOLDER.cthmiddlename, ");
                    loSql.AppendLine(" TBLCDSLCUSTSTHOLDER.cthlastname, TBLCDSLCUSTSTHOLDER.cthtitle,TBLCDSLRTADET.crtaemail ");
                    // Uses Oracle's comma join with conditions in WHERE, where (+) marks the
                    // optional side of an outer join. A request is kept without a matching share,
                    // security type, customer status, holder or RTA detail row, and those columns
                    // come back null, except nlotno, which nvl turns into 0.
                    loSql.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLPHYSICALTODEMAT, TBLCDSLPHYSHARE, TBLCDSLRTAMAST, TBLCDSLRTADET, TBLCDSLCUSTSTATUS, ");
                    loSql.AppendLine(" TBLCDSLCUSTSTHOLDER,tblcdslisinsectype ");
                    loSql.AppendLine(" where TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLPHYSHARE.cclientboid(+) ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLPHYSHARE.nfirmnumber(+) ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cdrfnumber = TBLCDSLPHYSHARE.cdrfnumber(+) ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                    loSql.AppendLine(" and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)  ");
                    loSql.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                    loSql.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                    loSql.AppendLine(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                    loSql.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                    loSql.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                    // This is an inner join, so only requests whose ISIN maps to an RTA with
                    // status A are kept.
                    loSql.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    loSql.AppendLine(" and TBLCDSLRTAMAST.nrtaid = TBLCDSLRTADET.nrtaid(+) ");
                    loSql.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                    // A request qualifies when its DRN status is S or its pending status is Setup;
                    // the is-not-null test further down still requires some pending status.
                    loSql.AppendLine(" and (TBLCDSLPHYSICALTODEMAT.cdrnstatus = 'S' or TBLCDSLPHYSICALTODEMAT.cdematpendingstatus = 'Setup') ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                    loSql.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    // AppendFormat adds no newline, so the leading space in each fragment keeps
                    // consecutive conditions apart.
                    loSql.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cdematpendingstatus is not null ");
                    // The date is written as two-digit day, two-digit month and four-digit year to
                    // match the to_date mask, and both ends of the range are inclusive.
                    loSql.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.ddrnsetupdate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    loSql.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.ddrnsetupdate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                    // lcWhere begins with And, so it can follow the fixed conditions directly;
                    // ORDER BY is appended after it.
                    if (!string.IsNullOrWhiteSpace(lcWhere))
                    {
                        loSql.AppendLine(lcWhere);
                    }
                    loSql.AppendLine(lcSort);
                }
                else
                {
                    // This layout takes the RTA name, address and phone columns from the inline
                    // view tbltemp rather than directly from TBLCDSLRTADET.
                    loSql.AppendLine(" select distinct  TBLCDSLPHYSICALTODEMAT.ndematrequestnumber, TBLCDSLPHYSICALTODEMAT.nrtaid, ");
                    loSql.AppendLine(" TBLCDSLPHYSICALTODEMAT.ndematreqqty, TBLCDSLPHYSICALTODEMAT.cisincode,   ");
                    loSql.AppendLine(" TBLCDSLPHYSICALTODEMAT.cdrfnumber, TBLCDSLPHYSICALTODEMAT.cdematpendingstatus, TBLCDSLPHYSICALTODEMAT.ddrnsetupdate, ");
                    loSql.AppendLine(" TBLCDSLPHYSICALTODEMAT.nnoofcertificates, TBLCDSLPHYSHARE.ndrnnumber, TBLCDSLCLMAST.cclientboid, ");
                    loSql.AppendLine(" TBLCDSLCLMAST.cdpinternalreferenceno, TBLCDSLCLMAST.cclientname, TBLCDSLISIN.cisinshortname, ");
                    loSql.AppendLine(" tblcdslisinsectype.csecuritytypedescription as isindesc,   tbltemp.crtafirstname as crtafirstname, ");
                    loSql.AppendLine(" TBLCDSLPHYSHARE.clockinstatus as clockinstatus, nvl(TBLCDSLPHYSHARE.nlotno, 0) as nlotno, ");
                    loSql.AppendLine(" TBLCDSLPHYSICALTODEMAT.csecuritydescription as csecuritydescription, ");
                    if (lcPrintPhyshareTranno == "Y")
                    {
                        loSql.AppendLine("TBLCDSLPHYSHARE.NTRANSACTION as NTRANSACTION ,TBLCDSLPHYSHARE.NSUBTRANSACTION as NSUBTRANSACTION, ");
                    }
                    else
                    {
                        loSql.AppendLine("0 as ntransaction, 0 as nsubtransaction, ");
                    }
                    loSql.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientaddress1) as cclientaddress1, initcap(TBLCDSLCLDETAILS.cclientaddress2) as cclientaddress2, initcap(TBLCDSLCLDETAILS.cclientaddress3) as cclientaddress3, ");
                    // In this layout the client country is returned without initcap, unlike the
                    // other layout.
                    loSql.AppendLine(" initcap(TBLCDSLCLDETAILS.cclientcity) as cclientcity , initcap(TBLCDSLCLDETAILS.cclientstate) as cclientstate, TBLCDSLCLDETAILS.cclientcountry, TBLCDSLCLDETAILS.cclientpincode, ");
                    loSql.AppendLine(" initcap(tbltemp.crtaaddress1) as crtaaddress1, initcap(tbltemp.crtaaddress2) as crtaaddress2, initcap(tbltemp.crtaaddress3) as crtaaddress3, initcap(tbltemp.crtacity) as crtacity, initcap(tbltemp.crtastate) as crtastate, ");
                    loSql.AppendLine(" initcap(tbltemp.crtacountry) as crtacountry, tbltemp.crtaphone1, tbltemp.crtaphone2, tbltemp.crtazip, TBLCDSLISIN.cisinshortname, ");
                    loSql.AppendLine(" TBLCDSLCUSTSTATUS.ccustomerstatus, TBLCDSLCLMAST.nfirmnumber, TBLCDSLCUSTSTHOLDER.cshfirstname, ");
                    loSql.AppendLine(" TBLCDSLCUSTSTHOLDER.cshmiddlename, TBLCDSLCUSTSTHOLDER.cshlastname, TBLCDSLCUSTSTHOLDER.cshtitle, ");
                    loSql.AppendLine(" TBLCDSLCUSTSTHOLDER.cthfirstname, TBLCDSLCUSTSTHOLDER.cthmiddlename, TBLCDSLCUSTSTHOLDER.cthlastname, ");
                    loSql.AppendLine(" TBLCDSLCUSTSTHOLDER.cthtitle,TBLCDSLRTADET.crtaemail ");                  
                    loSql.AppendLine(" from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLISIN, TBLCDSLPHYSICALTODEMAT, TBLCDSLPHYSHARE, TBLCDSLRTAMAST, TBLCDSLRTADET, TBLCDSLCUSTSTATUS, ");
                    loSql.AppendLine(" TBLCDSLCUSTSTHOLDER,tblcdslisinsectype, ");
                    // For each ISIN, tbltemp uses the ISIN's own address, city, state, country,
                    // phones and zip when cisinaddress1 is non-null, and otherwise falls back to
                    // the RTA detail columns. The single cisinaddress1 test decides every column,
                    // so when address1 is set a blank ISIN city still comes back blank.
                    loSql.AppendLine(" (select decode(TBLCDSLISIN.cisinaddress1, null, TBLCDSLRTAMAST.crtafirstname, TBLCDSLRTAMAST.crtafirstname) as crtafirstname, ");
                    loSql.AppendLine("         decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress1, cisinaddress1) as crtaaddress1, ");
                    loSql.AppendLine("         decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress2, cisinaddress2) as crtaaddress2, ");
                    loSql.AppendLine("         decode(TBLCDSLISIN.cisinaddress1, null, crtaaddress3, cisinaddress3) as crtaaddress3, ");
                    loSql.AppendLine("         decode(TBLCDSLISIN.cisinaddress1, null, crtacity, cisincity) as crtacity, ");
                    loSql.AppendLine("         decode(TBLCDSLISIN.cisinaddress1, null, crtastate, cisinstate) as crtastate, ");
                    loSql.AppendLine("         decode(TBLCDSLISIN.cisinaddress1, null, crtacountry, cisincountry) as crtacountry, ");
                    loSql.AppendLine("         decode(TBLCDSLISIN.cisinaddress1, null, crtaphone1, cisinphone1) as crtaphone1, ");
                    loSql.AppendLine("         decode(TBLCDSLISIN.cisinaddress1, null, crtaphone2, cisinphone2) as crtaphone2, ");
                    loSql.AppendLine("         decode(TBLCDSLISIN.cisinaddress1, null, crtazip, cisinzip) as crtazip, TBLCDSLISIN.cisincode, TBLCDSLISIN.nrtaid ");
                    loSql.AppendLine("    from TBLCDSLISIN, TBLCDSLRTADET, TBLCDSLRTAMAST ");
                    loSql.AppendLine("    where TBLCDSLISIN.nrtaid = TBLCDSLRTADET.nrtaid ");
                    loSql.AppendLine("    and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid) tbltemp ");
                    loSql.AppendLine(" where TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLPHYSHARE.cclientboid(+) ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLPHYSHARE.nfirmnumber(+) ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cdrfnumber = TBLCDSLPHYSHARE.cdrfnumber(+) ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                    loSql.AppendLine(" and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)  ");
                    loSql.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                    loSql.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                    loSql.AppendLine(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                    loSql.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                    loSql.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                    // tbltemp is tied to each request by ISIN code and RTA id.
                    loSql.AppendLine(" and TBLCDSLISIN.cisincode = tbltemp.cisincode ");
                    loSql.AppendLine(" and TBLCDSLRTADET.nrtaid = tbltemp.nrtaid ");
                    loSql.AppendLine(" and TBLCDSLRTADET.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    loSql.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    loSql.AppendLine(" and TBLCDSLRTAMAST.nrtaid = TBLCDSLRTADET.nrtaid(+) ");
                    loSql.AppendLine(" and (TBLCDSLPHYSICALTODEMAT.cdrnstatus = 'S' or TBLCDSLPHYSICALTODEMAT.cdematpendingstatus = 'Setup') ");
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode(+) ");
                    loSql.AppendLine(" and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ");
                    loSql.AppendLine(" and TBLCDSLRTAMAST.crtastatus = 'A' ");
                    loSql.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                    loSql.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cdematpendingstatus is not null ");
                    loSql.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.ddrnsetupdate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                    loSql.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.ddrnsetupdate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                    if (!string.IsNullOrWhiteSpace(lcWhere))
                    {
                        loSql.AppendLine(lcWhere);
                    }
                    loSql.AppendLine(lcSort);
                }

                // Filters signatory rows by the same firm number as the main query and joins them
                // to that firm's TBLCDSLREPORT row with report code 24.
                loSqlAuthSign.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                loSqlAuthSign.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                loSqlAuthSign.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ",lnFirmNumber);
                loSqlAuthSign.AppendFormat(" and TBLCDSLREPORT.nreportcode=24 ");

                // Each lcQueryList pairs SQL text with a table name: TblMain for the letter rows
                // and TblAuthSign for the signatory rows.
                List<lcQueryList> loDataList = new List<lcQueryList>();
                lcQueryList loquery = new lcQueryList();
                lcQueryList loquery2 = new lcQueryList();

                loquery.lcQuery = loSql.ToString();
                loquery.lcTableName = "TblMain";

                loquery2.lcQuery = loSqlAuthSign.ToString();
                loquery2.lcTableName = "TblAuthSign";

                loDataList.Add(loquery);
                loDataList.Add(loquery2);

                // Both queries go to ExecuteQueryUsingThread as one list. The method then returns
                // the class-level loDataSet, not a value from this call.
                ExecuteQueryUsingThread(loDataList);

                lcErrorMessage = "OK";
                // With lbReturnError, the success message also carries both SQL texts on separate
                // lines for inspection.
                if (lbReturnError == true)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loSql.ToString() + Environment.NewLine+ loSqlAuthSign.ToString();
                }
                return loDataSet;
            }
            catch (Exception loEx)
            {
                // The failure message starts with ERROR and carries the main SQL text and the
                // stack trace, and the caller gets null.
                lcErrorMessage = "ERROR" + "  " + loSql.ToString() + "  " + loEx.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Lists each distinct firm, RTA id and RTA name with at least one rejected demat request
        /// for the firm, meaning a rejection code above zero and a pending status present. The
        /// request must be closed within the inclusive date range. The RTA is reached through the
        /// request's ISIN, and the columns come back aliased NRTACODE and CRTANAME.
        /// </summary>
        public DataTable GetRTADematRejectionListSingleData(long lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo, ref string lcErrorMessage)
        {
            string lcSQL = string.Empty;
            try
            {
                lcSQL = "  select distinct TBLCDSLPHYSICALTODEMAT.nfirmnumber, ";
                lcSQL += " TBLCDSLRTAMAST.nrtaid as NRTACODE,TBLCDSLRTAMAST.crtafirstname as CRTANAME  ";
                lcSQL += " from TBLCDSLRTAMAST, TBLCDSLPHYSICALTODEMAT, TBLCDSLISIN ";
                lcSQL += " where TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode ";
                lcSQL += " and TBLCDSLISIN.nrtaid = TBLCDSLRTAMAST.nrtaid ";
                lcSQL += "  and TBLCDSLPHYSICALTODEMAT.nrejectioncode > 0 ";
                lcSQL += "  and TBLCDSLPHYSICALTODEMAT.cdematpendingstatus is not null ";
                // Rejections are filtered by the close date dclosedate, not by the DRN setup date
                // that the setup report uses.
                lcSQL += string.Format(" and TBLCDSLPHYSICALTODEMAT.dclosedate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSQL += string.Format(" and TBLCDSLPHYSICALTODEMAT.dclosedate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                lcSQL += string.Format(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                lcSQL += string.Format(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);
                // OK is set before the query runs; if ExecuteDataTable throws, the catch replaces
                // it with the stack trace and null is returned.
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcSQL.ToString());
            }
            catch (Exception loEx)
            {
                lcErrorMessage = loEx.StackTrace.ToString();
                return null;
            }
        }

        /// <summary>
        /// Uses the same rejection filters but returns one row per demat request number. The
        /// request is joined to its RTA directly by its own nrtaid, and only RTAs with status A are
        /// kept.
        /// </summary>
        public DataTable GetRTADematRejectionListSingleDrnData(int lnFirmNumber, DateTime ldDateFrom, DateTime ldDateTo,long? lnSrNo, ref string lcErrorMessage)
        {
            string lcSQL = string.Empty;
            string lcWhere = string.Empty;
            try
            {
                lcSQL = "select distinct TBLCDSLPHYSICALTODEMAT.nfirmnumber as nfirmnumber, ";
                    lcSQL += "  TBLCDSLPHYSICALTODEMAT.ndematrequestnumber as NDEMATREQUESTNUMBER,TBLCDSLRTAMAST.nrtaid as NRTACODE, ";
                    lcSQL += "  TBLCDSLRTAMAST.crtafirstname as CRTANAME ";
                lcSQL += "  from TBLCDSLRTAMAST, TBLCDSLPHYSICALTODEMAT ";
                lcSQL += "  where TBLCDSLPHYSICALTODEMAT.nrtaid = TBLCDSLRTAMAST.nrtaid ";
                lcSQL += "  and TBLCDSLRTAMAST.crtastatus = 'A' ";
                lcSQL += "  and TBLCDSLPHYSICALTODEMAT.nrejectioncode > 0 ";
                lcSQL += "  and TBLCDSLPHYSICALTODEMAT.cdematpendingstatus is not null ";
                lcSQL += string.Format(" and TBLCDSLPHYSICALTODEMAT.dclosedate >= to_date('{0}', 'dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                lcSQL += string.Format(" and TBLCDSLPHYSICALTODEMAT.dclosedate <= to_date('{0}', 'dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                lcSQL += string.Format(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", lnFirmNumber);

                // A null lnSrNo fails the first test and zero fails the second. Only a real
                // non-zero value, e.g. 1234, adds an exact filter on ndematrequestnumber.
                if (lnSrNo != null & lnSrNo != 0)
                {
                    lcSQL += string.Format(" and  TBLCDSLPHYSICALTODEMAT.ndematrequestnumber = {0} ", lnSrNo);
                }

                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    lcSQL += lcWhere;
                }
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcSQL.ToString());
            }
            catch (Exception loEx)
            {
                // On failure, only the stack trace is kept as the message and null is returned.
                lcErrorMessage = loEx.StackTrace.ToString();
                return null;
            }
        }

    }
}
