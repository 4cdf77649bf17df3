/*
 * Builds three Oracle SQL texts for a closing-account letter into builders the caller supplies,
 * and runs none of them. The main text is a WITH query with eight CTEs: SMS presence, current fee
 * code, three nominees and three nominee guardians. These are outer-joined to one row per client
 * that carries master, details, address, status, bank, POA and lookup columns. The second text
 * selects TBLCDSLBOASNAMES rows for the same clients, and the third selects the firm's signatory
 * and print-signature settings. The caller's filter lcQueryCondition is spliced into every
 * client-scoped part, and a branch restriction is added to the main text only for branch logins.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// The method appends to the three builders in place and clears nothing first, so any
        /// existing content stays ahead of the new SQL. lnFirmNumber is written as a bare numeric
        /// literal. lcQueryCondition is inserted verbatim at each client-scoped WHERE, so it must
        /// be a complete run of conditions that starts with a connective such as "and" and leaves
        /// parentheses balanced. vLoginName and vFINANCIALYEAR are read only when vBranchLogin is
        /// exactly "Y".
        /// </summary>
        public void GetClosongACDataForLetter(StringBuilder mCloseACDetailsQuery, StringBuilder lcAuthQuery, StringBuilder lcAuthSignQuery, long lnFirmNumber, string lcQueryCondition, string vBranchLogin, string vLoginName ,string vFINANCIALYEAR)
        {
            // tblsms lists each firm/client pair that has at least one TBLCDSLCLSMS row. distinct
            // keeps it to one row per client, so the later outer join does not repeat the client's
            // main row.
            mCloseACDetailsQuery.AppendLine("with tblsms  as (select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, TBLCDSLCLMAST.cclientboid as cclientboid   ");
            // AppendFormat adds no line break, so each fragment carries its own leading and
            // trailing spaces to keep SQL tokens apart.
            mCloseACDetailsQuery.AppendFormat(" from TBLCDSLCLSMS, TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS where TBLCDSLCLMAST.nfirmnumber = {0}", lnFirmNumber);
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLSMS.nfirmnumber and TBLCDSLCLMAST.cclientboid = TBLCDSLCLSMS.cclientboid  ");
            // The joins to TBLCDSLCLDETAILS and TBLCDSLCLBACKOFFDETAILS add no columns here. They
            // bring those tables, alongside TBLCDSLCLMAST, into scope for the caller condition
            // appended below, and every CTE repeats the same three-table join.
            mCloseACDetailsQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid                                            ");
            mCloseACDetailsQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid                                            ");
            // A null or blank condition adds nothing, so the CTE is then limited by firm only.
            if (!string.IsNullOrWhiteSpace(lcQueryCondition))
            {
                mCloseACDetailsQuery.AppendLine(lcQueryCondition);
            }
            // This closes tblsms, and the trailing comma opens the next CTE. The comma chain must
            // stay intact, with the last CTE closing without a comma before the main select.
            mCloseACDetailsQuery.AppendLine(" ) , ");
            // tblfeedet yields the fee main code per client from TBLCDSLCUSTFEE.
            mCloseACDetailsQuery.AppendLine("   tblfeedet as (select TBLCDSLCUSTFEE.nfirmnumber,TBLCDSLCUSTFEE.cclientboid,TBLCDSLCUSTFEE.cfeesmaincode from TBLCDSLCUSTFEE,TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS ");
            // Only fee rows whose dtodate equals the literal written here qualify. A client with
            // several such rows gets one main-query row per fee code, because the final join is on
            // firm and client only.
            mCloseACDetailsQuery.AppendFormat(" where dtodate='31-dec-2999' and TBLCDSLCUSTFEE.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCUSTFEE.cclientboid=TBLCDSLCLMAST.cclientboid ");
            mCloseACDetailsQuery.AppendFormat(" and TBLCDSLCUSTFEE.nfirmnumber = {0} ", lnFirmNumber);
            mCloseACDetailsQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid                                            ");
            mCloseACDetailsQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid                                            ");
            if (!string.IsNullOrWhiteSpace(lcQueryCondition))
            {
                mCloseACDetailsQuery.AppendLine(lcQueryCondition);
            }
            mCloseACDetailsQuery.AppendLine(" ),  ");
            // nm1 builds the first nominee's full name from first, middle and last parts, each
            // turned from null into a space and then trimmed. In Oracle a trimmed lone space
            // becomes null, so a missing middle name leaves two spaces: first "A", middle null and
            // last "B" give "A  B".
            mCloseACDetailsQuery.AppendFormat(" nm1 as  (select trim(nvl(TBLCDSLCUSTNOMINEE.cnomineename,' '))||' '||trim(nvl(TBLCDSLCUSTNOMINEE.CNOMINEEMIDDLENAME,' '))||' '||trim(nvl(TBLCDSLCUSTNOMINEE.CNOMINEELASTNAME,' ')) as cnomineenm,   ");
            mCloseACDetailsQuery.AppendFormat("  TBLCDSLCUSTNOMINEE.cresidualcode,TBLCDSLCUSTNOMINEE.nsharepercent,TBLCDSLCUSTNOMINEE.nfirmnumber,TBLCDSLCUSTNOMINEE.cclientboid,TBLCDSLCUSTNOMINEE.nnomineeno from TBLCDSLCUSTNOMINEE,TBLCDSLCLMAST ,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS                 ");
            mCloseACDetailsQuery.AppendFormat("  where TBLCDSLCUSTNOMINEE.nfirmnumber  = {0} ", lnFirmNumber);
            // nnomineeno=1 is the only thing that separates nm1 from nm2 and nm3, which repeat
            // this CTE with 2 and 3.
            mCloseACDetailsQuery.AppendFormat("  and TBLCDSLCUSTNOMINEE.nnomineeno=1 and TBLCDSLCUSTNOMINEE.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCUSTNOMINEE.cclientboid=TBLCDSLCLMAST.cclientboid                                            ");
            mCloseACDetailsQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid                                            ");
            mCloseACDetailsQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid                                            ");
            if (!string.IsNullOrWhiteSpace(lcQueryCondition))
            {
                mCloseACDetailsQuery.AppendLine(lcQueryCondition);
            }
            // This fragment closes nm1 and opens nm2.
            mCloseACDetailsQuery.AppendFormat(" ), nm2 as  (select trim(nvl(TBLCDSLCUSTNOMINEE.cnomineename,' '))||' '||trim(nvl(TBLCDSLCUSTNOMINEE.CNOMINEEMIDDLENAME,' '))||' '||trim(nvl(TBLCDSLCUSTNOMINEE.CNOMINEELASTNAME,' ')) as cnomineenm,                ");
            mCloseACDetailsQuery.AppendFormat("  TBLCDSLCUSTNOMINEE.cresidualcode,TBLCDSLCUSTNOMINEE.nsharepercent,TBLCDSLCUSTNOMINEE.nfirmnumber,TBLCDSLCUSTNOMINEE.cclientboid,TBLCDSLCUSTNOMINEE.nnomineeno from TBLCDSLCUSTNOMINEE ,TBLCDSLCLMAST ,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS                ");
            mCloseACDetailsQuery.AppendFormat("  where TBLCDSLCUSTNOMINEE.nfirmnumber  = {0} ", lnFirmNumber);
            mCloseACDetailsQuery.AppendFormat("  and TBLCDSLCUSTNOMINEE.nnomineeno=2 and TBLCDSLCUSTNOMINEE.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCUSTNOMINEE.cclientboid=TBLCDSLCLMAST.cclientboid                                          ");
            mCloseACDetailsQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid                                            ");
            mCloseACDetailsQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid                                            ");
            if (!string.IsNullOrWhiteSpace(lcQueryCondition))
            {
                mCloseACDetailsQuery.AppendLine(lcQueryCondition);
            }
            // nm3 is the last nominee slot, so the letter carries nominees 1 to 3 only.
            mCloseACDetailsQuery.AppendFormat(" ), nm3 as  (select trim(nvl(TBLCDSLCUSTNOMINEE.cnomineename,' '))||' '||trim(nvl(TBLCDSLCUSTNOMINEE.CNOMINEEMIDDLENAME,' '))||' '||trim(nvl(TBLCDSLCUSTNOMINEE.CNOMINEELASTNAME,' ')) as cnomineenm,                ");
            mCloseACDetailsQuery.AppendFormat("  TBLCDSLCUSTNOMINEE.cresidualcode,TBLCDSLCUSTNOMINEE.nsharepercent,TBLCDSLCUSTNOMINEE.nfirmnumber,TBLCDSLCUSTNOMINEE.cclientboid,TBLCDSLCUSTNOMINEE.nnomineeno from TBLCDSLCUSTNOMINEE ,TBLCDSLCLMAST  ,TBLCDSLCLDETAILS ,TBLCDSLCLBACKOFFDETAILS              ");
            mCloseACDetailsQuery.AppendFormat("  where TBLCDSLCUSTNOMINEE.nfirmnumber  = {0} ", lnFirmNumber);
            mCloseACDetailsQuery.AppendFormat("  and TBLCDSLCUSTNOMINEE.nnomineeno=3 and TBLCDSLCUSTNOMINEE.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCUSTNOMINEE.cclientboid=TBLCDSLCLMAST.cclientboid                                            ");
            mCloseACDetailsQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid                                            ");
            mCloseACDetailsQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid                                            ");
            if (!string.IsNullOrWhiteSpace(lcQueryCondition))
            {
                mCloseACDetailsQuery.AppendLine(lcQueryCondition);
            }
            // nmgr1 builds the guardian name for nominee 1. Unlike the nominee CTEs it also trims
            // the whole result, which removes only leading and trailing spaces, so a guardian with
            // all three parts null yields null.
            mCloseACDetailsQuery.AppendFormat(" ), nmgr1 as  ( select trim(trim(nvl(TBLCDSLCUSTNMGUARDIAN.cnmguardianfirstname,' '))||' '||trim(nvl(TBLCDSLCUSTNMGUARDIAN.cnmguardianmiddlename,' '))||' '||trim(nvl(TBLCDSLCUSTNMGUARDIAN.cnmguardianlastname,' '))) as cnmgrname,  ");
            mCloseACDetailsQuery.AppendFormat("          TBLCDSLCUSTNMGUARDIAN.nfirmnumber,TBLCDSLCUSTNMGUARDIAN.cclientboid,TBLCDSLCUSTNMGUARDIAN.nnomineeno         ");
            mCloseACDetailsQuery.AppendFormat("           From TBLCDSLCUSTNMGUARDIAN,TBLCDSLCLMAST ,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS where TBLCDSLCUSTNMGUARDIAN.nfirmnumber  = {0} ", lnFirmNumber);
            // The guardian CTEs are told apart by nnomineeno 1, 2 and 3, matching the nominee
            // CTEs.
            mCloseACDetailsQuery.AppendFormat("         and  TBLCDSLCUSTNMGUARDIAN.nnomineeno=1 and TBLCDSLCUSTNMGUARDIAN.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCUSTNMGUARDIAN.cclientboid=TBLCDSLCLMAST.cclientboid        ");
            mCloseACDetailsQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid                                            ");
            mCloseACDetailsQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid                                            ");
            if (!string.IsNullOrWhiteSpace(lcQueryCondition))
            {
                mCloseACDetailsQuery.AppendLine(lcQueryCondition);
            }
            mCloseACDetailsQuery.AppendFormat(" ), nmgr2 as  ( select trim(trim(nvl(TBLCDSLCUSTNMGUARDIAN.cnmguardianfirstname,' '))||' '||trim(nvl(TBLCDSLCUSTNMGUARDIAN.cnmguardianmiddlename,' '))||' '||trim(nvl(TBLCDSLCUSTNMGUARDIAN.cnmguardianlastname,' '))) as cnmgrname,  ");
            mCloseACDetailsQuery.AppendFormat("          TBLCDSLCUSTNMGUARDIAN.nfirmnumber,TBLCDSLCUSTNMGUARDIAN.cclientboid,TBLCDSLCUSTNMGUARDIAN.nnomineeno  ");
            mCloseACDetailsQuery.AppendFormat("           From TBLCDSLCUSTNMGUARDIAN ,TBLCDSLCLMAST ,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS where TBLCDSLCUSTNMGUARDIAN.nfirmnumber  = {0} ", lnFirmNumber);
            mCloseACDetailsQuery.AppendFormat("         and  TBLCDSLCUSTNMGUARDIAN.nnomineeno=2 and TBLCDSLCUSTNMGUARDIAN.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCUSTNMGUARDIAN.cclientboid=TBLCDSLCLMAST.cclientboid     ");
            mCloseACDetailsQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid                                            ");
            mCloseACDetailsQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid                                            ");
            if (!string.IsNullOrWhiteSpace(lcQueryCondition))
            {
                mCloseACDetailsQuery.AppendLine(lcQueryCondition);
            }
            mCloseACDetailsQuery.AppendFormat(" ), nmgr3 as  ( select trim(trim(nvl(TBLCDSLCUSTNMGUARDIAN.cnmguardianfirstname,' '))||' '||trim(nvl(TBLCDSLCUSTNMGUARDIAN.cnmguardianmiddlename,' '))||' '||trim(nvl(TBLCDSLCUSTNMGUARDIAN.cnmguardianlastname,' '))) as cnmgrname,  ");
            mCloseACDetailsQuery.AppendFormat("          TBLCDSLCUSTNMGUARDIAN.nfirmnumber,TBLCDSLCUSTNMGUARDIAN.cclientboid,TBLCDSLCUSTNMGUARDIAN.nnomineeno  ");
            mCloseACDetailsQuery.AppendFormat("           From TBLCDSLCUSTNMGUARDIAN ,TBLCDSLCLMAST ,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS where TBLCDSLCUSTNMGUARDIAN.nfirmnumber  = {0} ", lnFirmNumber);
            mCloseACDetailsQuery.AppendFormat("         and  TBLCDSLCUSTNMGUARDIAN.nnomineeno=3 and TBLCDSLCUSTNMGUARDIAN.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCUSTNMGUARDIAN.cclientboid=TBLCDSLCLMAST.cclientboid      ");
            mCloseACDetailsQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid                                            ");
            mCloseACDetailsQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid                                            ");
            if (!string.IsNullOrWhiteSpace(lcQueryCondition))
            {
                mCloseACDetailsQuery.AppendLine(lcQueryCondition);
            }
            // The last CTE closes without a comma, and the main select follows directly.
            mCloseACDetailsQuery.AppendLine(" )   ");
            // Most text columns pass through initcap, which uppercases the first letter of each
            // word and lowercases the rest. nvl(x,null) returns x unchanged.
            mCloseACDetailsQuery.AppendLine("select TBLCDSLCLMAST.nfirmnumber, TBLCDSLCLMAST.cdpinternalreferenceno, TBLCDSLCLMAST.cclientboid,TBLCDSLCLDETAILS.csex, TBLCDSLCLMAST.cbranchcode,initcap(nvl(TBLCDSLCLMAST.cclientname,null)) as cclientname,initcap(nvl(TBLCDSLFAMILY.cfamilyname,null)) as cfamilyname,TBLCDSLCLBACKOFFDETAILS.CPASSWORD, TBLCDSLCLDETAILS.cdpinternalreferenceno, TBLCDSLCLDETAILS.cpurchasewaiver, ");
            mCloseACDetailsQuery.AppendLine("TBLCDSLCLDETAILS.ncustomercategorycode, TBLCDSLCLDETAILS.ncustomerstatuscode, TBLCDSLCLDETAILS.nbosubstatus, TBLCDSLBOPOAHOLDER.cpoaid,TBLCDSLBOPOAHOLDER.nholder,TBLCDSLBOPOAHOLDER.cmasterpoaid, initcap(nvl(TBLCDSLPOAASSIGNMENT.caccountname,null)) as caccountname, TBLCDSLCLDETAILS.daccountopeningdate, ");
            mCloseACDetailsQuery.AppendLine("initcap(nvl(TBLCDSLCLDETAILS.cclientaddress1,null)) as cclientaddress1, initcap(nvl(TBLCDSLCLDETAILS.cclientaddress2,null)) as cclientaddress2, initcap(nvl(TBLCDSLCLDETAILS.cclientaddress3,null)) as cclientaddress3, initcap(nvl(TBLCDSLCLDETAILS.cclientcity,null)) as cclientcity,initcap(nvl(TBLCDSLCLDETAILS.cclientstate,null)) as cclientstate, initcap(nvl(TBLCDSLCLDETAILS.cclientcountry,null)) as cclientcountry, nvl(TBLCDSLCLDETAILS.cclientpincode,null) as cclientpincode, nvl(TBLCDSLCLDETAILS.cclienttelephoneno,null) as cclienttelephoneno, ");
            // cclientcityPin puts the city and ", " first only when the trimmed city is non-empty,
            // because Oracle treats '' as null and decode matches null with null. City "abc" with
            // pin "123456" gives "Abc, Pin : 123456", and no city gives "Pin : 123456". With no
            // pin the value ends "Pin :  " with a trailing space.
            mCloseACDetailsQuery.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.cclientcity,'')),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,' '))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,' ') AS cclientcityPin, ");
            mCloseACDetailsQuery.AppendLine("nvl(TBLCDSLCLDETAILS.cclientfaxno,null) as cclientfaxno, TBLCDSLCLDETAILS.citpannumber, TBLCDSLCLDETAILS.citcirclewarddistrict, nvl(TBLCDSLCLDETAILS.cemailaddress,' ') as cemailaddress,nvl(TBLCDSLCLBACKOFFDETAILS.cemailaddresscc,' ') as cemailaddresscc,nvl(TBLCDSLCLBACKOFFDETAILS.cemailaddressbcc,' ') as cemailaddressbcc, TBLCDSLCLDETAILS.ddateofbirth,  ");
            mCloseACDetailsQuery.AppendLine("TBLCDSLCLDETAILS.crbireferenceno,TBLCDSLCLDETAILS.ddateofincorporation, TBLCDSLCLDETAILS.csebirocregistrationno, TBLCDSLCLDETAILS.daccountclosingdate,TBLCDSLCLDETAILS.csebirocregistrationdate, TBLCDSLCLDETAILS.cecs, TBLCDSLCLDETAILS.ctaxdeductionstatus, ");
            mCloseACDetailsQuery.AppendLine("TBLCDSLCLDETAILS.crbiapprovaldate, initcap(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,null)) as cshfirstname, initcap(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,null)) as cshmiddlename,initcap(nvl( TBLCDSLCUSTSTHOLDER.cshlastname,null)) as cshlastname, initcap(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,null)) as cshtitle, initcap(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,null)) as cshsuffix, initcap(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,null)) as cthfirstname, initcap(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,null)) as cthmiddlename,initcap(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,null)) as cthlastname, initcap(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,null)) as cthtitle, initcap(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,null)) as cthsuffix , initcap(TBLCDSLCUSTFOREIGN.cforeignaddress1) as cforeignaddress1, ");
            mCloseACDetailsQuery.AppendLine("initcap(TBLCDSLCUSTFOREIGN.cforeignaddress2) as cforeignaddress2, initcap(TBLCDSLCUSTFOREIGN.cforeignaddress3) as cforeignaddress3, initcap(TBLCDSLCUSTFOREIGN.cforeigncity) as cforeigncity,initcap(TBLCDSLCUSTFOREIGN.cforeignstate) as cforeignstate, initcap(TBLCDSLCUSTFOREIGN.cforeigncountry) as cforeigncountry, TBLCDSLCUSTFOREIGN.cforeignzip, TBLCDSLCUSTFOREIGN.cforeignphone, TBLCDSLCUSTFOREIGN.cforeignfax, initcap(TBLCDSLCUSTSTATUS.ccustomerstatus) as ccustomerstatus, ");
            mCloseACDetailsQuery.AppendLine("initcap(TBLCDSLCUSTSUBSTATUS.ccustomerstatus) as csubstatus, initcap(TBLCDSLCUSTCATEGORY.ccustomercategory) as ccustomercategory, initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription, ");
            mCloseACDetailsQuery.AppendLine("initcap(nvl(TBLCDSLBANKACCOUNTTYPE.cbankaccounttypedesc,null)) as cbankaccounttypedesc, initcap(nvl(TBLCDSLBANKdet.cdpbankaddress1,null)) as cdpbankaddress1, initcap(nvl(TBLCDSLBANKdet.cdpbankaddress2,null)) as cdpbankaddress2 , initcap(nvl(TBLCDSLBANKdet.cdpbankaddress3,null)) as cdpbankaddress3, initcap(nvl(TBLCDSLBANKdet.cdpbankcity,null)) as cdpbankcity, initcap(nvl(TBLCDSLBANKdet.cdpbankstate,null)) as cdpbankstate, initcap(nvl(cdpbankcountry,null)) as cdpbankcountry, TBLCDSLBANKdet.cdpbankzip, ");
            // cptelindicator is a constant single space. cpclienttelephoneno and cpemailaddress on
            // the next line are constant '', which Oracle returns as null, so none of these three
            // reads a table.
            mCloseACDetailsQuery.AppendLine("initcap(nvl(TBLCDSLBANK.cdpbankname,null)) as cdpbankname,TBLCDSLCLDETAILS.cdividendbankbranch, TBLCDSLCLDETAILS.cdividendbankcode, TBLCDSLCLDETAILS.cdividendbankacno, initcap(tblcdslbrmast.cbranchname) as cbranchname,initcap(nvl(TBLCDSLCLDETAILS.cpclientaddress1,null)) as cpclientaddress1, initcap(nvl(TBLCDSLCLDETAILS.cpclientaddress2,null)) as cpclientaddress2, initcap(nvl(TBLCDSLCLDETAILS.cpclientaddress3,null)) as cpclientaddress3, initcap(nvl(TBLCDSLCLDETAILS.cpclientcity,null)) as cpclientcity,initcap(nvl(TBLCDSLCLDETAILS.cpclientstate,null)) as cpclientstate, initcap(nvl(TBLCDSLCLDETAILS.cpclientcountry,null)) as cpclientcountry, nvl(TBLCDSLCLDETAILS.cpclientpincode,null) as cpclientpincode, ' ' as cptelindicator, ");
            mCloseACDetailsQuery.AppendLine(" '' as cpclienttelephoneno, nvl(TBLCDSLCLDETAILS.cpclientfaxno,null) as cpclientfaxno, '' as cpemailaddress,nvl(TBLCDSLCUSTSTHOLDER.cshitpannumber,' ') as cshitpannumber, nvl(TBLCDSLCUSTSTHOLDER.cthitpannumber,' ') as cthitpannumber,nvl(TBLCDSLCUSTSTHOLDER.cshuid,' ') as cshuid, nvl(TBLCDSLCUSTSTHOLDER.cthuid,' ') as cthuid, ");
            mCloseACDetailsQuery.AppendLine("TBLCDSLCLFLAGDETAILS.NARTYPE,TBLCDSLCLFLAGDETAILS.CUID,TBLCDSLCLFLAGDETAILS.CDOWNLOADEMAILIDTORTA,TBLCDSLCLFLAGDETAILS.CPLPROCESSINGSTANDINST,TBLCDSLCLFLAGDETAILS.CRGESS,TBLCDSLCLFLAGDETAILS.CBSDAACCOUNT,TBLCDSLCLFLAGDETAILS.CREASONCODE,TBLCDSLCLFLAGDETAILS.DBSDAESTDDATE,TBLCDSLCLFLAGDETAILS.CTRUST,TBLCDSLCLFLAGDETAILS.NDISFLAG,TBLCDSLCLFLAGDETAILS.CCATEGORY , ");
            mCloseACDetailsQuery.AppendLine("TBLCDSLCLBACKOFFDETAILS.ceasifacility,TBLCDSLCLBACKOFFDETAILS.ceasiestfacility, TBLCDSLCUSTNATIONLOOKUP.cnationdescription as cnationdescription,TBLCDSLSTMTFREQUENCY.ccdslstatementfrequenct as cstdesc,TBLCDSLCUSTOCCUPATION.ccustomeroccupationtype as coccupation,TBLCDSLCLBACKOFFDETAILS.ninitiatedbydp,TBLCDSLCLMAST.cclientstatus , TBLCDSLCLBACKOFFDETAILS.cmobilenumber1,   ");
            // csms is 'Yes' when the outer join to tblsms found the client and 'No' when it did
            // not, since decode matches the null client id against null.
            mCloseACDetailsQuery.AppendLine("decode(tblsms.cclientboid,null,'No','Yes') as csms,initcap(nvl (TBLCDSLARTYPE.cannualreport,null)) as cartype ,TBLCDSLCLMAST.cldclientcode,tblfeedet.cfeesmaincode,   ");
            mCloseACDetailsQuery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.CDIGITALSTATUS,TBLCDSLCLFLAGDETAILS.ccasflag,TBLCDSLAILOOKUP.caidescription,  ");
            mCloseACDetailsQuery.AppendLine(" nm1.cnomineenm as nm1cnomineenm,nm1.cresidualcode as nm1cresidualcode,nm1.nsharepercent as nm1nsharepercent, ");
            mCloseACDetailsQuery.AppendLine(" nm2.cnomineenm as nm2cnomineenm,nm2.cresidualcode as nm2cresidualcode,nm2.nsharepercent as nm2nsharepercent,   ");
            mCloseACDetailsQuery.AppendLine(" nm3.cnomineenm as nm3cnomineenm,nm3.cresidualcode as nm3cresidualcode,nm3.nsharepercent as nm3nsharepercent,   ");
            mCloseACDetailsQuery.AppendLine(" nmgr1.cnmgrname as nmgr1cnmgrname,nmgr2.cnmgrname as nmgr2cnmgrname,nmgr3.cnmgrname as nmgr3cnmgrname          ");
            // These are comma joins, so the WHERE below decides which tables are inner-joined and
            // which outer-joined; "(+)" marks the side that may be missing.
            mCloseACDetailsQuery.AppendLine("from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLCUSTSTHOLDER, TBLCDSLCUSTSTATUS, TBLCDSLCUSTSUBSTATUS, TBLCDSLCUSTCATEGORY,TBLCDSLFAMILY, TBLCDSLDPSTATUS,TBLCDSLCUSTFOREIGN, TBLCDSLBANKACCOUNTTYPE, TBLCDSLBANKdet, TBLCDSLBANK, tblcdslbrmast, TBLCDSLCOMPANY, TBLCDSLCLFLAGDETAILS,TBLCDSLPOAASSIGNMENT,TBLCDSLCLBACKOFFDETAILS, TBLCDSLBOPOAHOLDER,TBLCDSLCUSTNATIONLOOKUP,TBLCDSLSTMTFREQUENCY,TBLCDSLCUSTOCCUPATION,TBLCDSLARTYPE,tblsms,tblfeedet,TBLCDSLAILOOKUP ,nm1,nm2,nm3,nmgr1,nmgr2,nmgr3  ");
            // Conditions without "(+)" are inner joins. A client lacking a row in TBLCDSLCOMPANY,
            // TBLCDSLCLDETAILS, TBLCDSLCLBACKOFFDETAILS, tblcdslbrmast or TBLCDSLFAMILY is dropped
            // from the letter. Missing lookup, flag, holder, foreign, bank, POA, SMS, fee or
            // nominee rows only leave nulls.
            mCloseACDetailsQuery.AppendLine(" where TBLCDSLCLMAST.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLFLAGDETAILS.cclientboid(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLFLAGDETAILS.nfirmnumber(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLDETAILS.naicode = TBLCDSLAILOOKUP.naicode(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLAILOOKUP.ncustomerproductno(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cdpinternalreferenceno = TBLCDSLCLDETAILS.cdpinternalreferenceno ");
            // Status is looked up by status code alone, while substatus needs status, substatus
            // and product number to match together.
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTSUBSTATUS.ncustomerproductno(+) ");
            // rpad pads the client's nationality code to three characters with spaces before the
            // lookup, so "AB" is compared as "AB ".
            mCloseACDetailsQuery.AppendLine(" and rpad(TBLCDSLCLDETAILS.cnationality,3,' ')=TBLCDSLCUSTNATIONLOOKUP.cnationalitycode (+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLDETAILS.nstatementfrequency = TBLCDSLSTMTFREQUENCY.nstatementfrequency(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLDETAILS.ncustomeroccupation=TBLCDSLCUSTOCCUPATION.ncustomeroccupation(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cdpinternalreferenceno = TBLCDSLCUSTSTHOLDER.cdpinternalreferenceno(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLDETAILS.ncustomercategorycode = TBLCDSLCUSTCATEGORY.ncustomercategorycode(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
            // This outer join hangs off TBLCDSLCLFLAGDETAILS, which is itself outer-joined, so
            // cartype stays null when either the flag row or its annual-report type is missing.
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLFLAGDETAILS.nartype = TBLCDSLARTYPE.nartype(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTFOREIGN.nfirmnumber(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTFOREIGN.cclientboid(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cdpinternalreferenceno = TBLCDSLCUSTFOREIGN.cdpinternalreferenceno(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLDETAILS.ndividendbankactype = TBLCDSLBANKACCOUNTTYPE.nbankaccounttype(+) ");
            // Both sides are trimmed, so surrounding spaces do not block the match. TBLCDSLBANKdet
            // and TBLCDSLBANK are each matched on MICR code and branch together.
            mCloseACDetailsQuery.AppendLine(" and rtrim(ltrim(TBLCDSLCLDETAILS.cdividendbankcode)) = rtrim(ltrim(TBLCDSLBANKdet.cdpbankmicrcode(+))) ");
            mCloseACDetailsQuery.AppendLine(" and rtrim(ltrim(TBLCDSLCLDETAILS.cdividendbankbranch)) = rtrim(ltrim(TBLCDSLBANKdet.cdpbranch(+))) ");
            mCloseACDetailsQuery.AppendLine(" and rtrim(ltrim(TBLCDSLCLDETAILS.cdividendbankcode)) = rtrim(ltrim(TBLCDSLBANK.cdpbankmicrcode(+))) ");
            mCloseACDetailsQuery.AppendLine(" and rtrim(ltrim(TBLCDSLCLDETAILS.cdividendbankbranch)) = rtrim(ltrim(TBLCDSLBANK.cdpbranch(+))) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
            // The family is matched on firm, branch and family code together.
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLBOPOAHOLDER.cclientboid(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLBOPOAHOLDER.nfirmnumber(+) ");
            // The POA account name is reached through the holder row's master POA id, so
            // caccountname is null whenever no qualifying BOPOAHOLDER row is found.
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLBOPOAHOLDER.nfirmnumber = TBLCDSLPOAASSIGNMENT.nfirmnumber(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLBOPOAHOLDER.cmasterpoaid = TBLCDSLPOAASSIGNMENT.cmasterpoaid(+) ");
            // Putting "(+)" on these filters keeps them inside the outer join. Only POA rows with
            // status 'N' and holder 1 are considered, and a client without one still appears with
            // null POA columns instead of being removed.
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLBOPOAHOLDER.cpoastatus(+) = 'N' ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLBOPOAHOLDER.nholder(+) = 1 ");
            // The caller condition lands here, in the middle of the WHERE chain, so it must
            // neither close nor open a parenthesis.
            if (!string.IsNullOrWhiteSpace(lcQueryCondition))
            {
                mCloseACDetailsQuery.AppendLine(lcQueryCondition);
            }
            // The firm is fixed here as well as in each CTE, so the CTE outer joins below only
            // meet rows of the same firm.
            mCloseACDetailsQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", lnFirmNumber);
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=tblsms.nfirmnumber(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid =tblsms.cclientboid(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=tblfeedet.nfirmnumber(+) ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid =tblfeedet.cclientboid(+) ");
            // Outer joins to nm1 through nmgr3 keep clients who have no nominees or guardians.
            // Each CTE adds at most one row per client only if the nominee tables hold one row per
            // client and nominee number.
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=nm1.cclientboid(+) and TBLCDSLCLMAST.nfirmnumber=nm1.nfirmnumber(+)   ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=nm2.cclientboid(+) and TBLCDSLCLMAST.nfirmnumber=nm2.nfirmnumber(+)    ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=nm3.cclientboid(+) and TBLCDSLCLMAST.nfirmnumber=nm3.nfirmnumber(+)    ");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=nmgr1.cclientboid(+) and TBLCDSLCLMAST.nfirmnumber=nmgr1.nfirmnumber(+)");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=nmgr2.cclientboid(+) and TBLCDSLCLMAST.nfirmnumber=nmgr2.nfirmnumber(+)");
            mCloseACDetailsQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=nmgr3.cclientboid(+) and TBLCDSLCLMAST.nfirmnumber=nmgr3.nfirmnumber(+)");
            // For a branch login, only clients whose branch code is in the operator's allowed set
            // are returned. The test is an exact, case-sensitive match on "Y".
            if (vBranchLogin == "Y")
            {
                // Single quotes are doubled so the values can sit inside SQL string literals. A
                // null value becomes '', which Oracle reads as null, so the comparison then
                // matches no row.
                string lcSafeFinancialYear = (vFINANCIALYEAR ?? string.Empty).Replace("'", "''");
                string lcSafeLoginName = (vLoginName ?? string.Empty).Replace("'", "''");
                // The allowed set starts with the branch codes listed for this operator and
                // financial year in tblCdslInetuser. The parenthesis opened here closes at the end
                // of the next fragment.
                mCloseACDetailsQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", lcSafeFinancialYear , lnFirmNumber, lcSafeLoginName);
                // The union adds the sub-branches the operator may log into (Callowdplogin 'Y')
                // and removes duplicate codes. This sub-branch part does not look at the financial
                // year.
                mCloseACDetailsQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", lnFirmNumber, lcSafeLoginName);
            }
            // The authorised-names query returns every TBLCDSLBOASNAMES column for clients of the
            // firm that pass the caller condition. The branch restriction above is not applied to
            // it.
            lcAuthQuery.AppendFormat(" select TBLCDSLBOASNAMES.* from TBLCDSLBOASNAMES,TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS where TBLCDSLBOASNAMES.nfirmnumber = {0}  ", lnFirmNumber);
            lcAuthQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOASNAMES.nfirmnumber and  TBLCDSLCLMAST.cclientboid=TBLCDSLBOASNAMES.cclientboid   ");
            lcAuthQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid                                            ");
            lcAuthQuery.AppendFormat("  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid                                            ");
            // The same caller condition used in the main query limits these rows, so both texts
            // cover the same clients apart from the branch restriction.
            if (!string.IsNullOrWhiteSpace(lcQueryCondition))
            {
                lcAuthQuery.AppendLine(lcQueryCondition);
            }

            // The signatory query is firm-wide, not per client. Each TBLCDSLSIGNATORY row of the
            // firm is paired with the firm's TBLCDSLREPORT row for report code 1, which supplies
            // cprintsignature.
            lcAuthSignQuery.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
            lcAuthSignQuery.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
            lcAuthSignQuery.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
            lcAuthSignQuery.AppendFormat(" and TBLCDSLREPORT.nreportcode=1 ");
        }
    }
}
