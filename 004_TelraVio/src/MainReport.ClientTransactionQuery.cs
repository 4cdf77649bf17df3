/*
 * Builds the text of Oracle SQL statements for client transaction reports and appends it, piece by
 * piece, to the five StringBuilder arguments; it runs no query itself. vFormName picks the shape.
 * TranNew and TRANSTZoom give a union of transaction and opening-balance rows wrapped in client,
 * ledger and POA joins. BILL gives a WITH-based union of billable transactions, charge rows and
 * opening balances. TranMobile gives a WITH query that also computes a running quantity balance.
 * Each path leaves the builders it does not use untouched, so joining them in the order vAllTran1,
 * vAllTran2A, vAllTran2B, vAllTran3, vAllTran4 yields one statement on every path.
 */
using System;
using System.Text;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Generates SQL queries for client transaction reports.
        /// This method constructs complex SQL statements for fetching transaction history,
        /// holdings, and other client-related data for reporting purposes.
        /// </summary>
        public void ClientTranstquery(StringBuilder vAllTran1, StringBuilder vAllTran2A, StringBuilder vAllTran2B, StringBuilder vAllTran3, StringBuilder vAllTran4, bool vIspermenent, string vAllCond, string vCondQuery, string vDigitalBouncemailFile, int vfirmnumber, string vEndBillDate, string vStartBillDate, bool vAllHold, string vSqlisintrn, string vSqlisinbo, bool vPermenentaddr, string vFinancialyear, bool vIsFilteramt, double nFilteramt, string vBillFromDate, string vBillToDate, string vReportOutput, string vFormName, string vLoginName)
        {
            // Doubles each single quote so these values can sit inside the quoted to_date and
            // Cfinancialyear literals below without ending them early; 01'04 becomes 01''04. A
            // null stays null, and String.Format writes a null argument as nothing, which gives
            // to_date(''). vfirmnumber needs no such step because it is an int.
            vStartBillDate = vStartBillDate?.Replace("'", "''");
            vEndBillDate = vEndBillDate?.Replace("'", "''");
            vFinancialyear = vFinancialyear?.Replace("'", "''");
            // Exact, case-sensitive comparisons decide the path. TranNew, BILL and TRANSTZoom
            // enter this block and TranMobile enters the block after it. Any other vFormName
            // appends nothing to any builder.
            if (vFormName == "TranNew" || vFormName == "BILL" || vFormName == "TRANSTZoom")
            {
                if (vFormName != "BILL")
                {
                    vIsFilteramt = false;
                }
                // Builds one SELECT over an inline view a. vAllTran1 holds the outer column list
                // and the first union branch, vAllTran2A and vAllTran2B add two more branches, and
                // vAllTran4 adds the opening-balance branch, closes the view and appends the outer
                // joins and ORDER BY. vAllTran3 is not written on this path. Every fixed fragment
                // goes through AppendFormat, so a literal brace added to one would be parsed as a
                // format item and throw FormatException.
                if (vFormName == "TranNew" || vFormName == "TRANST" || vFormName == "TRANSTZoom")
                {
                    // The outer column list reads from the inline view a and from the client
                    // tables joined later in vAllTran4. initcap capitalises the first letter of
                    // each word and lower-cases the rest.
                    vAllTran1.AppendFormat(" select initcap(TBLCDSLCLMAST.cclientname) as cclientname, initcap(tblcdslbrmast.cbranchname) AS cbranchname, initcap(TBLCDSLFAMILY.cfamilyname) as cfamilyname, ");
                    vAllTran1.AppendFormat(" TBLCDSLCLMAST.cfamilycode AS CFAMILYCODE,  TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE,TBLCDSLCLDETAILS.CITPANNUMBER, ");
                    if (vPermenentaddr)
                    {
                        vAllTran1.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',(nvl(TBLCDSLCLDETAILS.cclientaddress1,'')),(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,'')) ) AS cclientaddress1, ");
                        vAllTran1.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',(nvl(TBLCDSLCLDETAILS.cclientaddress2,'')),(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS2,'')) ) AS cclientaddress2, ");
                        vAllTran1.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',(nvl(TBLCDSLCLDETAILS.cclientaddress3,'')),(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS3,'')) ) AS cclientaddress3, ");
                        vAllTran1.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,'')), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,''),'','', trim((nvl(TBLCDSLCLDETAILS.CPclientcity,''))) ||', ') || 'Pin : ' ||trim( nvl(TBLCDSLCLDETAILS.CPclientpincode,''))) AS cclientcityPin, ");
                        vAllTran1.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,''))) , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',trim((nvl(TBLCDSLCLDETAILS.CPclientstate,'')))||', ')||trim((nvl(TBLCDSLCLDETAILS.CPclientcountry,' ')))) AS cclientstatecountry, ");
                        // Joins the state-and-country text and the city-and-pin text with ', '. It
                        // repeats the decode tests of the two columns above, so both parts come
                        // from the same address set.
                        vAllTran1.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,''))) , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',trim((nvl(TBLCDSLCLDETAILS.CPclientstate,'')))||', ')||trim((nvl(TBLCDSLCLDETAILS.CPclientcountry,' '))))||', '||decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,' '),' ',' ', trim((nvl(TBLCDSLCLDETAILS.CPclientcity,' '))) ||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.CPclientpincode,' '))) AS cclientstatecountrypin, ");
                        // In permanent mode the correspondence branch yields 'Tel No. ' plus the
                        // telephone, followed by ' Fax :  ' plus the fax, each part only when
                        // non-blank. The permanent branch yields the permanent fax part alone.
                        vAllTran1.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ')) || decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')),'','',' Fax :  '||nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,' ')) , decode(trim(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,' ')))) as CCLIENTPHONEFAXNO , ");
                    }
                    else
                    {
                        // Without vPermenentaddr only the correspondence address columns are used,
                        // and each null becomes an empty value.
                        vAllTran1.AppendFormat("(nvl(TBLCDSLCLDETAILS.cclientaddress1,'')) AS cclientaddress1, ");
                        vAllTran1.AppendFormat("(nvl(TBLCDSLCLDETAILS.cclientaddress2,'')) AS cclientaddress2, ");
                        vAllTran1.AppendFormat("(nvl(TBLCDSLCLDETAILS.cclientaddress3,'')) AS cclientaddress3, ");
                        // A blank city is dropped, while 'Pin : ' is always present. A null pin
                        // becomes a space, trims to null and leaves just 'Pin : '.
                        vAllTran1.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.cclientcity,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,' ')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')) AS cclientcityPin, ");
                        vAllTran1.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,' ')))  AS cclientstatecountry, ");
                        vAllTran1.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,' ')))||', '||decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,' ')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' '))  AS cclientstatecountrypin, ");
                        // The telephone and fax parts are each emitted only when non-blank. A
                        // client with telephone 12345 and no fax gets 'Tel No. 12345'.
                        vAllTran1.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,''))) as CCLIENTPHONEFAXNO , ");
                    }
                    vAllTran1.AppendFormat("TBLCDSLCLMAST.CLDCLIENTCODE as CLDCLIENTCODE, ");
                    
                    // Second-holder name. The five parts are joined with single spaces and only
                    // the outer ends are trimmed, so a missing inner part leaves a double space:
                    // title Mr, first name A, no middle name and last name B give 'Mr A  B'. A
                    // client with no TBLCDSLCUSTSTHOLDER row, which is joined with (+) later, gets
                    // an empty name.
                    vAllTran1.AppendFormat("trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,''))||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,");
                    // Third-holder name, built the same way from the cth columns.
                    vAllTran1.AppendFormat("trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName, ");
                    vAllTran1.AppendFormat("TBLCDSLCUSTSTATUS.ccustomerstatus as ccustomerstatus, ");
                    vAllTran1.AppendFormat("TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cCustomerSubStatus, ");
                    // nbal comes from the tbltempled ledger subquery in vAllTran4. That subquery
                    // is outer-joined, so clients without a matching ledger row show 0.
                    vAllTran1.AppendFormat("TBLCDSLDPSTATUS.cdpstatusdescription ,nvl(tbltempled.nbal,0) as nbal, ");
                    // cClientPOA falls back to 'N' when no tbltemp row matches. cguardianname is
                    // always a single space.
                    vAllTran1.AppendFormat(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA ,' ' as cguardianname , TBLCDSLCUSTCATEGORY.ccustomercategory  as ccustomercategory,  ");
                    // translate swaps each comma for a semicolon, so a comma-separated list of
                    // e-mail addresses comes out semicolon-separated. A null address becomes a
                    // single space.
                    vAllTran1.AppendFormat(" nvl(translate(TBLCDSLCLDETAILS.CEMAILADDRESS,',',';'),' ') as CEMAILADDRESS,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC,',',';'),' ') as CEMAILADDRESSCC,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC,',',';'),' ') as CEMAILADDRESSBCC, ");
                    vAllTran1.AppendFormat(" a.cclientboid,a.nfirmnumber, ");
                    vAllTran1.AppendFormat(" a.dtransactiondate,a.CCOUNTERSETTLEMENTID, ");
                    // Splits nquantity by direction. A 'D' row of 50 gives nCrqty 0 and nDrqty 50,
                    // and a 'C' row of 50 gives nCrqty 50 and nDrqty 0. Any other cdrcr gives 0 in
                    // both.
                    vAllTran1.AppendFormat(" a.cdrcr,decode(a.cdrcr,'C',a.nquantity,0) as nCrqty,decode(a.cdrcr,'D',a.nquantity,0) as nDrqty, ");
                    vAllTran1.AppendFormat(" a.nquantity,a.cisincode,  ");
                    vAllTran1.AppendFormat(" a.cisinshortname,a.CCDSLDESCRIPTION, ");
                    vAllTran1.AppendFormat(" a.NCDSLTRANSACTIONNO, ");
                    vAllTran1.AppendFormat(" a.nflag ,a.ntransactiontype,a.ndrnnumber,a.mainflag, ");
                    // cfreeorder prefixes 1 to Free and 2 to every other type, so 'Free' becomes
                    // '1Free' and 'Pledge' becomes '2Pledge'. This puts Free rows ahead of the
                    // other types for the same security in the ORDER BY.
                    vAllTran1.AppendFormat(" a.ctransactiontype , decode(a.ctransactiontype,'Free',1,2)||trim(a.ctransactiontype) as cfreeorder, ");
                    // nBalqty is a constant 0 on this path; in this method only the TranMobile
                    // query computes a running balance, as NBALQTY. The FROM ( opens the inline
                    // view a, which vAllTran4 closes.
                    vAllTran1.AppendFormat(" 0  AS nBalqty FROM ( ");
                    // First branch: included history rows of the firm within the date range,
                    // joined to client master, ISIN and back-office rows. Every branch of the view
                    // must return the same columns in the same order, because the branches are
                    // combined with union all.
                    vAllTran1.AppendFormat(" Select TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                    // cdtransactiondate is the date as dd/mm/yyyy text. The settlement ID is
                    // prefixed with chr(160), so the column differs from the stored value by that
                    // leading character.
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nbillnumber as nbillnumber,TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE as dtransactiondate,to_char(TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE,'dd/mm/yyyy') as cdtransactiondate ,chr(160)||TBLCDSLTRNHISTORYNEW.CCOUNTERSETTLEMENTID AS CCOUNTERSETTLEMENTID, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ctransactionbilled as ctransactionbilled,TBLCDSLTRNHISTORYNEW.cdrcr as cdrcr, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nquantity as nquantity,TBLCDSLTRNHISTORYNEW.cisincode as cisincode,TBLCDSLTRNHISTORYNEW.NRATEAPPLIED as nrateapplied, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nmanualrate as nmanualrate,TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE as NCDSLRATEAPPLICABLE ,TBLCDSLISIN.cisinshortname as cisinshortname,TBLCDSLTRNHISTORYNEW.CCDSLDESCRIPTION as CCDSLDESCRIPTION, ");
                    // The transaction number is shown only when it is greater than 1, because only
                    // then is sign(n - 1) equal to 1. A value of 5 gives '5', while 1, 0, negative
                    // values and null give a single space.
                    vAllTran1.AppendFormat(" decode(sign(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO - 1),1,to_char(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO),' ') as NCDSLTRANSACTIONNO, ");
                    // Transaction rows carry nflag 2 and mainflag 2. The opening-balance branch
                    // uses nflag 1, so on the start date it sorts ahead of transactions, which are
                    // ordered by dtransactiondate and then nflag.
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfeescode as nfeescode,TBLCDSLDPCLFEES.CNEWFEESDESCRIPTION as cFeesDescription,2 as nflag ,TBLCDSLTRNHISTORYNEW.ntransactiontype as ntransactiontype,TBLCDSLTRNHISTORYNEW.ndrnnumber as ndrnnumber,2 as mainflag, ");
                    // Labels each row by ntransactiontype: 6 is Demat, 7 Remat, 8 to 11 Pledge,
                    // and 12 and 23 Lock-In. Types 21 and 22 are Lock-In only for the codes listed
                    // below. Every other value, including null, is Free. The label feeds
                    // ctransactiontype and cfreeorder.
                    vAllTran1.AppendFormat("                    case                                           ");
                    vAllTran1.AppendFormat("      when TBLCDSLTRNHISTORYNEW.ntransactiontype = 6 then                ");
                    vAllTran1.AppendFormat("       'Demat'                                                       ");
                    vAllTran1.AppendFormat("      when TBLCDSLTRNHISTORYNEW.ntransactiontype = 7 then                ");
                    vAllTran1.AppendFormat("       'Remat'                                                       ");
                    vAllTran1.AppendFormat("      when TBLCDSLTRNHISTORYNEW.ntransactiontype = 8 then                ");
                    vAllTran1.AppendFormat("       'Pledge'                                                      ");
                    vAllTran1.AppendFormat("      when TBLCDSLTRNHISTORYNEW.ntransactiontype = 9 then                ");
                    vAllTran1.AppendFormat("       'Pledge'                                                      ");
                    vAllTran1.AppendFormat("      when TBLCDSLTRNHISTORYNEW.ntransactiontype = 10 then               ");
                    vAllTran1.AppendFormat("       'Pledge'                                                      ");
                    vAllTran1.AppendFormat("      when TBLCDSLTRNHISTORYNEW.ntransactiontype = 11 then               ");
                    vAllTran1.AppendFormat("       'Pledge'                                                      ");
                    vAllTran1.AppendFormat("      when TBLCDSLTRNHISTORYNEW.ntransactiontype = 12 then               ");
                    vAllTran1.AppendFormat("       'Lock-In'                                                     ");
                    // For type 21 the decision rests on ntransactioncode, and for type 22 on
                    // ntransactionstatuscode. A type 21 row with code 2262 is Lock-In; one with
                    // any other code is Free.
                    vAllTran1.AppendFormat("      when TBLCDSLTRNHISTORYNEW.ntransactiontype = 21 then               ");
                    vAllTran1.AppendFormat("       (case                                                         ");
                    vAllTran1.AppendFormat("      when TBLCDSLTRNHISTORYNEW.ntransactioncode = 2262 then             ");
                    vAllTran1.AppendFormat("       'Lock-In'                                                     ");
                    vAllTran1.AppendFormat("      when TBLCDSLTRNHISTORYNEW.ntransactioncode = 2212 then             ");
                    vAllTran1.AppendFormat("       'Lock-In'                                                     ");
                    vAllTran1.AppendFormat("      else                                                           ");
                    vAllTran1.AppendFormat("       'Free'                                                        ");
                    vAllTran1.AppendFormat("  end) when TBLCDSLTRNHISTORYNEW.ntransactiontype = 22 then(case         ");
                    vAllTran1.AppendFormat("     when TBLCDSLTRNHISTORYNEW.ntransactionstatuscode = 2203 then        ");
                    vAllTran1.AppendFormat("      'Lock-In'                                                      ");
                    vAllTran1.AppendFormat("     when TBLCDSLTRNHISTORYNEW.ntransactionstatuscode = 2205 then        ");
                    vAllTran1.AppendFormat("      'Lock-In'                                                      ");
                    vAllTran1.AppendFormat("     else                                                            ");
                    vAllTran1.AppendFormat("      'Free'                                                         ");
                    vAllTran1.AppendFormat(" end) when TBLCDSLTRNHISTORYNEW.ntransactiontype = 23 then 'Lock-In' else 'Free' end as ctransactiontype  ");
                    // These are comma joins. The (+) on TBLCDSLDPCLFEES makes the fee table
                    // optional, so a row with an unknown fee code is kept with a null
                    // cFeesDescription. A missing client master, back-office or ISIN row drops the
                    // row.
                    vAllTran1.AppendFormat(" From   TBLCDSLTRNHISTORYNEW, ");
                    vAllTran1.AppendFormat(" TBLCDSLISIN,TBLCDSLDPCLFEES,  TBLCDSLCLMAST ,TBLCDSLCLBACKOFFDETAILS ");
                    vAllTran1.AppendFormat(" WHERE TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLTRNHISTORYNEW.nfeescode=TBLCDSLDPCLFEES.nfeescode(+)    ");
                    vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                    // Both date strings are read as dd/mm/yyyy and must be in that layout. The
                    // range is inclusive at both ends.
                    vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=  {0}  and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{1}', 'dd/mm/yyyy')  ", vfirmnumber, vStartBillDate);
                    vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vEndBillDate);
                    // Only history rows flagged 'Y' in CINCLUDETRANSACTION are used, here and in
                    // the other transaction branches.
                    vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION='Y' ");

                    // vAllCond is appended verbatim to each branch and to the outer WHERE. A
                    // non-empty value must therefore start with a connector such as and. It may
                    // only name tables that every one of those scopes lists, such as TBLCDSLCLMAST
                    // and TBLCDSLCLBACKOFFDETAILS. A null, empty or whitespace-only value adds
                    // nothing.
                    if (!string.IsNullOrWhiteSpace(vAllCond))
                    {
                        vAllTran1.AppendFormat("{0}", vAllCond);
                    }

                    if (vFormName == "TRANST" || vFormName == "TranNew")
                    {
                        // For TranNew this keeps types above 0 plus -1 and -99, and drops rows
                        // whose ncatype is -99; a null ncatype counts as 0 and is kept. Other
                        // types below 1 reach the view only through the fee-code branches in
                        // vAllTran2A and vAllTran2B.
                        vAllTran1.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.ntransactiontype>0 or TBLCDSLTRNHISTORYNEW.ntransactiontype=-99 or TBLCDSLTRNHISTORYNEW.ntransactiontype=-1)    ");
                        vAllTran1.AppendFormat(" and NVL(TBLCDSLTRNHISTORYNEW.ncatype,0)<>-99   ");
                        // vSqlisintrn is appended to the transaction branches as given.
                        // String.Format writes a null argument as nothing, so a null value adds no
                        // condition.
                        vAllTran1.AppendFormat("{0}", vSqlisintrn);
                    }
                    if (vFormName == "TRANSTZoom")
                    {
                        // For TRANSTZoom this keeps type -1 rows, plus types above 0 other than 6,
                        // plus type -99. Rows with ncatype -99 are dropped, as for TranNew.
                        vAllTran1.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.ntransactiontype = -1 or ");
                        vAllTran1.AppendFormat("(((TBLCDSLTRNHISTORYNEW.ntransactiontype > 0 and TBLCDSLTRNHISTORYNEW.ntransactiontype != 6) or ");
                        vAllTran1.AppendFormat("TBLCDSLTRNHISTORYNEW.ntransactiontype = -99) and TBLCDSLTRNHISTORYNEW.cincludetransaction = 'Y')) ");
                        vAllTran1.AppendFormat(" and NVL(TBLCDSLTRNHISTORYNEW.ncatype,0)<>-99   ");
                        vAllTran1.AppendFormat("{0}", vSqlisintrn);
                    }

                    // Second branch: rows of type below 1 with fee code 38 and a type other than
                    // -10, labelled Demat, with no transaction number. The text begins with union
                    // all, so it only forms valid SQL when appended after vAllTran1.
                    vAllTran2A.AppendFormat("  union all Select  TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                    vAllTran2A.AppendFormat(" TBLCDSLTRNHISTORYNEW.nbillnumber as nbillnumber,TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE as dtransactiondate,to_char(TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE,'dd/mm/yyyy') as cdtransactiondate ,chr(160)||TBLCDSLTRNHISTORYNEW.CCOUNTERSETTLEMENTID AS CCOUNTERSETTLEMENTID, ");
                    vAllTran2A.AppendFormat(" TBLCDSLTRNHISTORYNEW.ctransactionbilled as ctransactionbilled,TBLCDSLTRNHISTORYNEW.cdrcr as cdrcr, ");
                    vAllTran2A.AppendFormat(" TBLCDSLTRNHISTORYNEW.nquantity as nquantity,TBLCDSLTRNHISTORYNEW.cisincode as cisincode,TBLCDSLTRNHISTORYNEW.NRATEAPPLIED as nrateapplied, ");
                    vAllTran2A.AppendFormat(" TBLCDSLTRNHISTORYNEW.nmanualrate as nmanualrate,TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE as NCDSLRATEAPPLICABLE ,TBLCDSLISIN.cisinshortname as cisinshortname, ");
                    // The description is the trimmed CDSL description plus ' DRN : ' and
                    // ndrnnumber, so description D with DRN 42 reads 'D DRN : 42'. A null
                    // ndrnnumber leaves 'D DRN : '.
                    vAllTran2A.AppendFormat(" trim(TBLCDSLTRNHISTORYNEW.ccdsldescription) || ' DRN : ' || to_char(TBLCDSLTRNHISTORYNEW.ndrnnumber) as CCDSLDESCRIPTION, ");
                    vAllTran2A.AppendFormat(" ' ' as NCDSLTRANSACTIONNO, ");
                    vAllTran2A.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfeescode as nfeescode,TBLCDSLDPCLFEES.CNEWFEESDESCRIPTION as cFeesDescription,2 as nflag ,TBLCDSLTRNHISTORYNEW.ntransactiontype as ntransactiontype,TBLCDSLTRNHISTORYNEW.ndrnnumber as ndrnnumber,2 as mainflag, ");
                    vAllTran2A.AppendFormat(" 'Demat' as ctransactiontype  ");
                    vAllTran2A.AppendFormat(" From  TBLCDSLTRNHISTORYNEW,TBLCDSLISIN,TBLCDSLDPCLFEES, TBLCDSLCLMAST,TBLCDSLCLBACKOFFDETAILS ", vDigitalBouncemailFile);
                    vAllTran2A.AppendFormat(" WHERE TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLTRNHISTORYNEW.nfeescode=TBLCDSLDPCLFEES.nfeescode(+)    ");
                    vAllTran2A.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                    vAllTran2A.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=  {0}  and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{1}', 'dd/mm/yyyy')  ", vfirmnumber, vStartBillDate);
                    vAllTran2A.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vEndBillDate);
                    vAllTran2A.AppendFormat(" and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION='Y' ");
                    vAllTran2A.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.ntransactiontype < 1 and (TBLCDSLTRNHISTORYNEW.nfeescode = 38) and TBLCDSLTRNHISTORYNEW.ntransactiontype <> -10)");
                    if (!string.IsNullOrWhiteSpace(vAllCond))
                    {
                        vAllTran2A.AppendFormat("{0}", vAllCond);
                    }
                    vAllTran2A.AppendFormat("{0}", vSqlisintrn);

                    // Third branch: the same shape for fee code 27, with the description ending in
                    // ' Transfered DRN : ' and the number.
                    vAllTran2B.AppendFormat("  union all Select  TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                    vAllTran2B.AppendFormat(" TBLCDSLTRNHISTORYNEW.nbillnumber as nbillnumber,TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE as dtransactiondate,to_char(TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE,'dd/mm/yyyy') as cdtransactiondate ,chr(160)||TBLCDSLTRNHISTORYNEW.CCOUNTERSETTLEMENTID AS CCOUNTERSETTLEMENTID, ");
                    // cdrcr is forced to 'C', so these rows always count in nCrqty, whatever the
                    // stored direction.
                    vAllTran2B.AppendFormat(" TBLCDSLTRNHISTORYNEW.ctransactionbilled as ctransactionbilled,'C' as cdrcr, ");
                    vAllTran2B.AppendFormat(" TBLCDSLTRNHISTORYNEW.nquantity as nquantity,TBLCDSLTRNHISTORYNEW.cisincode as cisincode,TBLCDSLTRNHISTORYNEW.NRATEAPPLIED as nrateapplied, ");
                    vAllTran2B.AppendFormat(" TBLCDSLTRNHISTORYNEW.nmanualrate as nmanualrate,TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE as NCDSLRATEAPPLICABLE ,TBLCDSLISIN.cisinshortname as cisinshortname, ");
                    vAllTran2B.AppendFormat("  trim(TBLCDSLTRNHISTORYNEW.ccdsldescription) || ' Transfered DRN : ' || to_char(TBLCDSLTRNHISTORYNEW.ndrnnumber) as CCDSLDESCRIPTION, ");
                    vAllTran2B.AppendFormat(" ' ' as NCDSLTRANSACTIONNO, ");
                    vAllTran2B.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfeescode as nfeescode,TBLCDSLDPCLFEES.CNEWFEESDESCRIPTION as cFeesDescription,2 as nflag ,TBLCDSLTRNHISTORYNEW.ntransactiontype as ntransactiontype,TBLCDSLTRNHISTORYNEW.ndrnnumber as ndrnnumber,2 as mainflag, ");
                    vAllTran2B.AppendFormat(" 'Demat' as ctransactiontype  ");
                    vAllTran2B.AppendFormat(" From   TBLCDSLTRNHISTORYNEW,TBLCDSLISIN,TBLCDSLDPCLFEES, TBLCDSLCLMAST,TBLCDSLCLBACKOFFDETAILS  ");
                    vAllTran2B.AppendFormat(" WHERE TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLTRNHISTORYNEW.nfeescode=TBLCDSLDPCLFEES.nfeescode(+)    ");
                    vAllTran2B.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                    vAllTran2B.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=  {0}  and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{1}', 'dd/mm/yyyy')  ", vfirmnumber, vStartBillDate);
                    vAllTran2B.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vEndBillDate);
                    vAllTran2B.AppendFormat(" and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION='Y' ");
                    vAllTran2B.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.ntransactiontype < 1 and (TBLCDSLTRNHISTORYNEW.nfeescode = 27) and TBLCDSLTRNHISTORYNEW.ntransactiontype <> -10 )");

                    if (!string.IsNullOrWhiteSpace(vAllCond))
                    {
                        vAllTran2B.AppendFormat("{0}", vAllCond);
                    }
                    vAllTran2B.AppendFormat("{0}", vSqlisintrn);

                    // The opening-balance branch is added only for TranNew, so a TRANSTZoom query
                    // lists transactions alone and vSqlisinbo has no effect on it.
                    if (vFormName != "TRANSTZoom")
                    {
                        vAllTran4.AppendFormat(" union all Select TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                        // Opening-balance rows are dated at the start date, marked as credits with
                        // nflag 1, and carry zero rates and fee code 0. The start-date string is
                        // used both in to_date and as the cdtransactiondate text.
                        vAllTran4.AppendFormat(" 0 as nbillnumber,to_date('{0}', 'dd/mm/yyyy')  as dtransactiondate ,'{0}' as cdtransactiondate,' ' AS CCOUNTERSETTLEMENTID, ", vStartBillDate);
                        vAllTran4.AppendFormat(" 'N' as ctransactionbilled,'C' as cdrcr, ");
                        vAllTran4.AppendFormat(" TBLCDSLBOHOLDINGNEW.nholdingqty as nquantity,TBLCDSLBOHOLDINGNEW.cisincode as cisincode, ");
                        vAllTran4.AppendFormat(" 0 as nrateapplied,0 as nmanualrate,0 as NCDSLRATEAPPLICABLE ,TBLCDSLISIN.cisinshortname as cisinshortname,'Opening Balance' as CCDSLDESCRIPTION, ");
                        vAllTran4.AppendFormat(" ' ' as NCDSLTRANSACTIONNO, ");
                        vAllTran4.AppendFormat(" 0 as nfeescode,'Opening Balance' as cFeesDescription,1 as nflag,0 as ntransactiontype ,0  as ndrnnumber,2 as mainflag, ");
                        // Maps nholdingtype to the same labels the transaction branches use, so
                        // opening balances and transactions of one type group together. Types 10
                        // and 11 are Demat, 6 and 8 Remat, 3 Pledge and 2 Lock-In; anything else
                        // is Free.
                        vAllTran4.AppendFormat(" case when TBLCDSLBOHOLDINGNEW.nholdingtype =10 then 'Demat' when TBLCDSLBOHOLDINGNEW.nholdingtype =11 then 'Demat' when TBLCDSLBOHOLDINGNEW.nholdingtype = 6 then 'Remat' when TBLCDSLBOHOLDINGNEW.nholdingtype = 8 then 'Remat' when TBLCDSLBOHOLDINGNEW.nholdingtype =3 then 'Pledge' when TBLCDSLBOHOLDINGNEW.nholdingtype = 2 then'Lock-In' else 'Free' end  as ctransactiontype  ");
                        vAllTran4.AppendFormat(" From  TBLCDSLBOHOLDINGNEW,TBLCDSLISIN, TBLCDSLCLMAST,TBLCDSLCLBACKOFFDETAILS   ");
                        vAllTran4.AppendFormat(" where TBLCDSLBOHOLDINGNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLBOHOLDINGNEW.nfirmnumber= {0}   ", vfirmnumber);
                        vAllTran4.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLMAST.cclientboid   ");
                        vAllTran4.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLBOHOLDINGNEW.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                        // Zero and negative holdings produce no opening-balance row.
                        vAllTran4.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nholdingqty >0   ");
                        // Uses the holdings snapshot with the latest date strictly before the
                        // start date for this firm. With snapshots three days and one day before
                        // the start, the one-day-before snapshot is used. If none is earlier, nvl
                        // falls back to the start date itself.
                        vAllTran4.AppendFormat(" AND TBLCDSLBOHOLDINGNEW.dholdingdate= (select nvl(max(dholdingdate),to_date('{0}', 'dd/mm/yyyy'))  from TBLCDSLCLHOLDINGDATESNEW ", vStartBillDate);
                        vAllTran4.AppendFormat(" where dholdingdate<to_date('{0}', 'dd/mm/yyyy') and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber=  {1}  ) ", vStartBillDate, vfirmnumber);
                        // Unless vAllHold is set, an opening balance is kept only for a security
                        // in which the client also has included transactions within the date
                        // range. With vAllHold set, every positive holding is listed.
                        if (!vAllHold)
                        {
                            vAllTran4.AppendFormat("  and TBLCDSLBOHOLDINGNEW.CISINCODE IN   (select TBLCDSLTRNHISTORYNEW.cisincode from   TBLCDSLTRNHISTORYNEW  where TBLCDSLTRNHISTORYNEW.nfirmnumber= {0} and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLBOHOLDINGNEW.CCLIENTBOID  ", vfirmnumber);
                            vAllTran4.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLTRNHISTORYNEW.nfirmnumber ");
                            vAllTran4.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cisincode=TBLCDSLTRNHISTORYNEW.cisincode ");
                            vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                            vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate>=  to_date('{0}', 'dd/mm/yyyy') ", vStartBillDate);
                            vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') )   ", vEndBillDate);
                        }
                        if (!string.IsNullOrWhiteSpace(vAllCond))
                        {
                            vAllTran4.AppendFormat("{0}", vAllCond);
                        }
                        vAllTran4.AppendFormat("{0}", vSqlisinbo);
                    }

                    // Closes the inline view a and starts the outer FROM list.
                    // vDigitalBouncemailFile is inserted directly before TBLCDSLCLMAST, so a
                    // non-empty value has to end with a comma. Apart from fixed conditions,
                    // vAllCond is the only text added to this outer WHERE, so any join that value
                    // needs must come through vAllCond.
                    vAllTran4.AppendFormat(" ) a, ");
                    vAllTran4.AppendFormat("    TBLCDSLCLBACKOFFDETAILS,{0} TBLCDSLCLMAST, ", vDigitalBouncemailFile);
                    vAllTran4.AppendFormat(" TBLCDSLCLDETAILS,  ");
                    vAllTran4.AppendFormat(" tblcdslbrmast,TBLCDSLFAMILY,  ");
                    vAllTran4.AppendFormat(" TBLCDSLCUSTSTHOLDER, TBLCDSLCUSTSTATUS,TBLCDSLCUSTSUBSTATUS, TBLCDSLDPSTATUS, TBLCDSLCUSTPRODUCT,TBLCDSLCUSTCATEGORY, ");
                    // tbltempled sums debit minus credit per account for the firm: debits of 500
                    // and 200 with a credit of 300 give nbal 400. The result is matched to clients
                    // by comparing cAccountcode with cclientboid.
                    vAllTran4.AppendFormat(" (Select TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.cAccountcode,SUM(TBLCDSLLEDGER.Nledgerdebitamt - TBLCDSLLEDGER.Nledgercreditamt) as nbal      ");
                    vAllTran4.AppendFormat(" From TBLCDSLLEDGER where TBLCDSLLEDGER.nfirmnumber={0} ", vfirmnumber);
                    // vEndBillDate is a string, so String.Format inserts it unchanged and it must
                    // already be in dd/mm/yyyy form. Ledger rows are limited to that date and to
                    // the financial year in vFinancialyear.
                    vAllTran4.AppendFormat("  And TBLCDSLLEDGER.Dledgerdate <= To_Date('{0:dd/MM/yyyy}','dd/mm/yyyy') ", vEndBillDate);
                    vAllTran4.AppendFormat("  And TBLCDSLLEDGER.Cfinancialyear = '{0}' group by TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.cAccountcode   ", vFinancialyear);

                    // Screen output keeps every balance. For any other output, HAVING keeps only
                    // positive sums. A client with debits of 100 and credits of 300 shows -200 on
                    // screen but 0 elsewhere, because the outer join finds no row and nvl supplies
                    // 0.
                    if (vReportOutput == "Screen")
                    {
                        vAllTran4.AppendFormat(" )  tbltempled, ");
                    }
                    else
                    {
                        vAllTran4.AppendFormat(" having SUM(TBLCDSLLEDGER.Nledgerdebitamt - TBLCDSLLEDGER.Nledgercreditamt)>0)  tbltempled, ");
                    }

                    // tbltemp flags each client. The outer join yields a null holder BO ID when
                    // nothing matches; decode turns that into 'N' and a match into 'Y'. max then
                    // returns 'Y' whenever any row matched, because 'Y' sorts after 'N'.
                    vAllTran4.AppendFormat(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,max(decode(TBLCDSLBOPOAHOLDER.cclientboid,null,'N','Y')) as cClientPOA ");
                    vAllTran4.AppendFormat(" from TBLCDSLCLMAST,TBLCDSLBOPOAHOLDER,TBLCDSLCOMPANY");
                    vAllTran4.AppendFormat(" where TBLCDSLCLMAST.cclientboid=TBLCDSLBOPOAHOLDER.cclientboid(+)");
                    vAllTran4.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOPOAHOLDER.nfirmnumber(+)");
                    // With vfirmnumber of 0 or below, this subquery spans all firms, but the outer
                    // join to a on nfirmnumber still narrows it to each row's firm.
                    if (vfirmnumber > 0)
                    {
                        vAllTran4.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vfirmnumber);
                    }
                    // Putting (+) on these constant tests makes them part of the outer join. Only
                    // holder 1 with Cpoastatus 'N' counts as a match, and clients without such a
                    // row are still returned with 'N'. TBLCDSLCOMPANY is an inner join, so a
                    // client whose firm has no company row gets no tbltemp row and falls back to
                    // 'N'.
                    vAllTran4.AppendFormat(" and TBLCDSLBOPOAHOLDER.nholder(+)=1 and TBLCDSLBOPOAHOLDER.Cpoastatus(+)='N' ");
                    vAllTran4.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");
                    vAllTran4.AppendFormat(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid) tbltemp ");

                    // Links each view row to its client master, back-office and detail rows by
                    // firm and BO ID. These are inner joins, so a row missing any of them is
                    // dropped. The holder-name table is optional through (+).
                    vAllTran4.AppendFormat(" where a.cclientboid=TBLCDSLCLMAST.cclientboid ");
                    vAllTran4.AppendFormat("and a.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                    vAllTran4.AppendFormat("and a.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber  ");
                    vAllTran4.AppendFormat("and a.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid  ");
                    vAllTran4.AppendFormat("and a.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber  ");
                    vAllTran4.AppendFormat("and a.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                    vAllTran4.AppendFormat("and a.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                    vAllTran4.AppendFormat("and a.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                    // The branch, family, status, sub-status, TBLCDSLCUSTPRODUCT and
                    // TBLCDSLDPSTATUS lookups are inner joins, so a client missing any of these
                    // codes disappears from the report. Among the lookups, only the category table
                    // is optional.
                    vAllTran4.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                    vAllTran4.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                    vAllTran4.AppendFormat("and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode ");
                    vAllTran4.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber ");
                    // AppendLine adds a line break after this condition; the SQL parser treats it
                    // as whitespace.
                    vAllTran4.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                    vAllTran4.AppendFormat("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode ");
                    vAllTran4.AppendFormat("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode ");
                    vAllTran4.AppendFormat("and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode ");
                    vAllTran4.AppendFormat("and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                    vAllTran4.AppendFormat("and TBLCDSLCUSTSUBSTATUS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                    vAllTran4.AppendFormat("and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");
                    vAllTran4.AppendFormat("and TBLCDSLCLDETAILS.ncustomercategorycode = TBLCDSLCUSTCATEGORY.ncustomercategorycode(+) ");
                    // The ledger and POA subqueries are outer-joined, which is why nbal and
                    // cClientPOA are wrapped in nvl in the column list.
                    vAllTran4.AppendFormat("and a.nfirmnumber = tbltempled.nfirmnumber(+) ");
                    vAllTran4.AppendFormat("and a.cclientboid = tbltempled.caccountcode(+) ");
                    vAllTran4.AppendFormat("and a.nfirmnumber = tbltemp.nfirmnumber(+) ");
                    vAllTran4.AppendFormat("and a.cclientboid = tbltemp.cclientboid(+) ");
                    if (vIspermenent)
                    {
                        vAllTran4.AppendFormat(" and  (nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>' ' and nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,' '))");
                    }

                    // Digital output keeps only clients with a non-blank e-mail. A value of only
                    // spaces trims to null in Oracle, so length returns null and the test fails.
                    if (vReportOutput == "Digital")
                    {
                        vAllTran4.AppendFormat(" and (TBLCDSLCLDETAILS.CEMAILADDRESS is not null and length(trim(TBLCDSLCLDETAILS.CEMAILADDRESS)) > 0) ");
                    }

                    // Restricts the client master to the firm regardless of the vfirmnumber > 0
                    // test inside tbltemp.
                    vAllTran4.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber= {0} ", vfirmnumber);

                    if (!string.IsNullOrWhiteSpace(vAllCond))
                    {
                        vAllTran4.AppendFormat("{0}", vAllCond);
                    }

                    // Orders rows by firm, client, mainflag, security, Free before other types,
                    // type, date, nflag and direction. Within each security and type, the opening
                    // balance comes first, and on the same date credits 'C' precede debits 'D'.
                    vAllTran4.AppendFormat(" order by a.nfirmnumber,a.cclientboid,mainflag,cisinshortname,cisincode,cfreeorder,ctransactiontype,dtransactiondate ,nflag,cdrcr ");
                }
                // BILL path. vAllTran1 holds the WITH clause, the outer select and two union
                // branches. vAllTran3 adds charge rows, and vAllTran4 adds opening balances,
                // closes the view and sorts it. vAllTran2A and vAllTran2B are not written here,
                // and no client detail, ledger or POA columns are joined.
                if (vFormName == "BILL")
                {
                    vAllTran1.AppendFormat(" /* tran all */ ");
                    vAllTran1.AppendFormat(" with tranall as ( select  TBLCDSLTRNHISTORYNEW.cclientboid,TBLCDSLTRNHISTORYNEW.nfirmnumber, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.dtransactiondate,TBLCDSLTRNHISTORYNEW.CCOUNTERSETTLEMENTID, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.cdrcr,nvl(TBLCDSLTRNHISTORYNEW.nquantity,0) as nquantity, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.cisincode,  ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.CCDSLDESCRIPTION, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO,TBLCDSLTRNHISTORYNEW.nfeescode, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ntransactiontype,  ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ndrnnumber,TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ntransactionstatuscode,TBLCDSLTRNHISTORYNEW.ntransactioncode, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ncdslrateapplicable,TBLCDSLTRNHISTORYNEW.nmanualrate, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.NRATEAPPLIED, TBLCDSLTRNHISTORYNEW.ctransactionbilled, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nbillnumber,TBLCDSLTRNHISTORYNEW.Nreasonfortrade,TBLCDSLTRNHISTORYNEW.Ncatype ");
                    vAllTran1.AppendFormat("  from TBLCDSLTRNHISTORYNEW where TBLCDSLTRNHISTORYNEW.nfirmnumber={0} ", vfirmnumber);
                    vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y'  ");
                    vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{0}', 'dd/mm/yyyy')  ", vStartBillDate);
                    vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vEndBillDate);
                    vAllTran1.AppendFormat(" )  ");
                    // The outer select over view a adds only cfreeorder; the branches supply every
                    // other column.
                    vAllTran1.AppendFormat(" Select a.cclientboid,a.nfirmnumber, ");
                    vAllTran1.AppendFormat(" a.nbillnumber as nbillnumber,a.dtransactiondate,a.cdtransactiondate ,a.CCOUNTERSETTLEMENTID, ");
                    vAllTran1.AppendFormat(" a.ctransactionbilled,a.cdrcr, ");
                    vAllTran1.AppendFormat(" a.nquantity,a.cisincode,a.nrateapplied, ");
                    vAllTran1.AppendFormat(" a.nmanualrate,a.NCDSLRATEAPPLICABLE ,a.cisinshortname,a.CCDSLDESCRIPTION, ");
                    vAllTran1.AppendFormat(" a.NCDSLTRANSACTIONNO, ");
                    vAllTran1.AppendFormat(" a.nfeescode,a.cFeesDescription,a.nflag ,a.ntransactiontype,a.ndrnnumber,a.mainflag, ");
                    vAllTran1.AppendFormat(" a.ctransactiontype,decode(a.ctransactiontype,'Free',1,2)||trim(a.ctransactiontype) as cfreeorder from ( ");
                    vAllTran1.AppendFormat(" Select TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nbillnumber as nbillnumber,TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE as dtransactiondate,to_char(TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE,'dd/mm/yyyy') as cdtransactiondate ,chr(160)||TBLCDSLTRNHISTORYNEW.CCOUNTERSETTLEMENTID AS CCOUNTERSETTLEMENTID, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ctransactionbilled as ctransactionbilled,TBLCDSLTRNHISTORYNEW.cdrcr as cdrcr, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nquantity as nquantity,TBLCDSLTRNHISTORYNEW.cisincode as cisincode,TBLCDSLTRNHISTORYNEW.NRATEAPPLIED as nrateapplied, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nmanualrate as nmanualrate,TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE as NCDSLRATEAPPLICABLE ,TBLCDSLISIN.cisinshortname as cisinshortname,TBLCDSLTRNHISTORYNEW.CCDSLDESCRIPTION as CCDSLDESCRIPTION, ");
                    vAllTran1.AppendFormat(" decode(sign(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO - 1),1,to_char(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO),' ') as NCDSLTRANSACTIONNO, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfeescode as nfeescode,TBLCDSLDPCLFEES.CNEWFEESDESCRIPTION as cFeesDescription,2 as nflag ,TBLCDSLTRNHISTORYNEW.ntransactiontype as ntransactiontype,TBLCDSLTRNHISTORYNEW.ndrnnumber as ndrnnumber,2 as mainflag, ");
                    // A decode form of the type-to-label mapping that the CASE expression uses on
                    // the other paths: 6 Demat, 7 Remat, 8 to 11 Pledge, 12 and 23 Lock-In, 21 and
                    // 22 by code, otherwise Free.
                    vAllTran1.AppendFormat(" decode(TBLCDSLTRNHISTORYNEW.ntransactiontype,6,'Demat',7,'Remat',8,'Pledge',9,'Pledge',10,'Pledge',11,'Pledge',12,'Lock-In',21,decode(TBLCDSLTRNHISTORYNEW.ntransactioncode, 2262, 'Lock-In', 2212, 'Lock-In', 'Free'),22,decode(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode, 2203, 'Lock-In', 2205, 'Lock-In', 'Free'),23,'Lock-In','Free') as ctransactiontype ");
                    // vDigitalBouncemailFile sits before TBLCDSLCLMAST in this FROM list and in
                    // every other BILL branch, so a non-empty value must end with a comma.
                    vAllTran1.AppendFormat(" From  tranall TBLCDSLTRNHISTORYNEW,TBLCDSLISIN,TBLCDSLDPCLFEES,TBLCDSLCLBACKOFFDETAILS,{0} TBLCDSLCLMAST  ", vDigitalBouncemailFile);
                    vAllTran1.AppendFormat(" WHERE TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLTRNHISTORYNEW.nfeescode=TBLCDSLDPCLFEES.nfeescode(+)    ");
                    vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=  {0}  and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{1}', 'dd/mm/yyyy')  ", vfirmnumber, vStartBillDate);
                    vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vEndBillDate);
                    // This branch takes only rows whose ISIN code equals the literal
                    // 'XXXXXXXXXXXX' and whose fee code is outside the listed set. Rows with a
                    // listed fee code appear only through the charge branch in vAllTran3, and only
                    // when their rate is positive.
                    vAllTran1.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.nfeescode not in (1,2,40,48,55,62,63,64,65,66,67,68,69,70,71,72,73,74,75))    ");
                    vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cisincode = 'XXXXXXXXXXXX' ");
                    vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION='Y' ");
                    vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");

                    if (!string.IsNullOrWhiteSpace(vAllCond))
                    {
                        vAllTran1.AppendFormat("{0}", vAllCond);
                    }
                    // The second branch takes the remaining ISIN codes, with the same fee-code
                    // exclusion and with ncatype -99 dropped. Because the two branches split on
                    // the ISIN literal, one history row cannot appear in both.
                    vAllTran1.AppendFormat(" union all ");
                    vAllTran1.AppendFormat(" Select TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nbillnumber as nbillnumber,TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE as dtransactiondate,to_char(TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE,'dd/mm/yyyy') as cdtransactiondate ,chr(160)||TBLCDSLTRNHISTORYNEW.CCOUNTERSETTLEMENTID AS CCOUNTERSETTLEMENTID, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ctransactionbilled as ctransactionbilled,TBLCDSLTRNHISTORYNEW.cdrcr as cdrcr, ");
                    // Rows with fee code 32, 41, 58 or 61 are kept but carry quantity 0; any other
                    // fee code keeps its quantity.
                    vAllTran1.AppendFormat(" case when TBLCDSLTRNHISTORYNEW.nfeescode in (32,41,58,61) then 0 else  TBLCDSLTRNHISTORYNEW.nquantity end as nquantity,TBLCDSLTRNHISTORYNEW.cisincode as cisincode,TBLCDSLTRNHISTORYNEW.NRATEAPPLIED as nrateapplied, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nmanualrate as nmanualrate,TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE as NCDSLRATEAPPLICABLE ,TBLCDSLISIN.cisinshortname as cisinshortname,TBLCDSLTRNHISTORYNEW.CCDSLDESCRIPTION as CCDSLDESCRIPTION, ");
                    vAllTran1.AppendFormat(" decode(sign(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO - 1),1,to_char(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO),' ') as NCDSLTRANSACTIONNO, ");
                    vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfeescode as nfeescode,TBLCDSLDPCLFEES.CNEWFEESDESCRIPTION as cFeesDescription,2 as nflag ,TBLCDSLTRNHISTORYNEW.ntransactiontype as ntransactiontype,TBLCDSLTRNHISTORYNEW.ndrnnumber as ndrnnumber,2 as mainflag, ");
                    // Those four fee codes also fix the label ahead of the type-based mapping: 32
                    // Demat, 41 Remat, 58 Destat and 61 Restat. A fee code 32 row of type 12 is
                    // therefore Demat, not Lock-In.
                    vAllTran1.AppendFormat(" case when TBLCDSLTRNHISTORYNEW.nfeescode = 32 then 'Demat' when   TBLCDSLTRNHISTORYNEW.nfeescode = 41 then 'Remat' when  TBLCDSLTRNHISTORYNEW.nfeescode = 58 then  'Destat' ");
                    vAllTran1.AppendFormat(" when  TBLCDSLTRNHISTORYNEW.nfeescode = 61 then 'Restat' else  ");
                    vAllTran1.AppendFormat(" decode(TBLCDSLTRNHISTORYNEW.ntransactiontype,6,'Demat',7,'Remat',8,'Pledge',9,'Pledge',10,'Pledge',11,'Pledge',12,'Lock-In',21,decode(TBLCDSLTRNHISTORYNEW.ntransactioncode, 2262, 'Lock-In', 2212, 'Lock-In', 'Free'),22,decode(TBLCDSLTRNHISTORYNEW.ntransactionstatuscode, 2203, 'Lock-In', 2205, 'Lock-In', 'Free'),23,'Lock-In','Free') end as ctransactiontype ");
                    vAllTran1.AppendFormat(" From ");
                    vAllTran1.AppendFormat(" tranall TBLCDSLTRNHISTORYNEW, ");
                    vAllTran1.AppendFormat(" TBLCDSLISIN,TBLCDSLDPCLFEES,TBLCDSLCLBACKOFFDETAILS,{0} TBLCDSLCLMAST ", vDigitalBouncemailFile);
                    vAllTran1.AppendFormat(" WHERE TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLTRNHISTORYNEW.nfeescode=TBLCDSLDPCLFEES.nfeescode(+)    ");
                    vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=  {0}  and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{1}', 'dd/mm/yyyy')  ", vfirmnumber, vStartBillDate);
                    vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vEndBillDate);
                    vAllTran1.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.nfeescode not in (1,2,40,48,55,62,63,64,65,66,67,68,69,70,71,72,73,74,75))    ");
                    vAllTran1.AppendFormat(" and NVL(TBLCDSLTRNHISTORYNEW.ncatype,0)<>-99   ");
                    vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cisincode != 'XXXXXXXXXXXX' ");
                    vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION='Y' ");
                    vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                    if (!string.IsNullOrWhiteSpace(vAllCond))
                    {
                        vAllTran1.AppendFormat("{0}", vAllCond);
                    }

                    // Charge branch: rows with a listed fee code, or fee code 93 or 94, that
                    // belong to a bill in TBLCDSLBILLSUMMARY and have a positive combined rate.
                    // All are labelled Free with mainflag 1, so a client's charges sort ahead of
                    // that client's mainflag 2 security rows.
                    vAllTran3.AppendFormat(" union all Select  TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                    vAllTran3.AppendFormat(" TBLCDSLTRNHISTORYNEW.nbillnumber as nbillnumber,TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE as dtransactiondate,to_char(TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE,'dd/mm/yyyy') as cdtransactiondate ,chr(160)||TBLCDSLTRNHISTORYNEW.CCOUNTERSETTLEMENTID AS CCOUNTERSETTLEMENTID, ");
                    vAllTran3.AppendFormat(" TBLCDSLTRNHISTORYNEW.ctransactionbilled as ctransactionbilled,TBLCDSLTRNHISTORYNEW.cdrcr as cdrcr, ");
                    // Rows with fee code 93 or 94 are moved under the literal ISIN code with a
                    // blank short name, and their description gains ' For ' and the real ISIN
                    // code, so description D for code C reads 'D For C'. Other fee codes keep
                    // their ISIN, name and description.
                    vAllTran3.AppendFormat(" TBLCDSLTRNHISTORYNEW.nquantity as nquantity,case when TBLCDSLTRNHISTORYNEW.nfeescode in (93,94) then 'XXXXXXXXXXXX' else TBLCDSLTRNHISTORYNEW.cisincode end as cisincode,TBLCDSLTRNHISTORYNEW.NRATEAPPLIED as nrateapplied,TBLCDSLTRNHISTORYNEW.nmanualrate as nmanualrate,TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE as NCDSLRATEAPPLICABLE ,case when TBLCDSLTRNHISTORYNEW.nfeescode in (93,94) then '  ' else TBLCDSLISIN.cisinshortname end as cisinshortname,case when TBLCDSLTRNHISTORYNEW.nfeescode in (93,94) then trim(TBLCDSLTRNHISTORYNEW.CCDSLDESCRIPTION)||' For '||TBLCDSLTRNHISTORYNEW.cisincode else TBLCDSLTRNHISTORYNEW.CCDSLDESCRIPTION end  as CCDSLDESCRIPTION, ");
                    vAllTran3.AppendFormat(" ' ' as NCDSLTRANSACTIONNO, ");
                    vAllTran3.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfeescode as nfeescode,TBLCDSLDPCLFEES.CNEWFEESDESCRIPTION as cFeesDescription,2 as nflag,TBLCDSLTRNHISTORYNEW.ntransactiontype as ntransactiontype,TBLCDSLTRNHISTORYNEW.ndrnnumber as ndrnnumber,1 as mainflag, ");
                    vAllTran3.AppendFormat(" 'Free' as ctransactiontype  ");
                    vAllTran3.AppendFormat(" FROM tranall TBLCDSLTRNHISTORYNEW, TBLCDSLISIN,TBLCDSLDPCLFEES,TBLCDSLCLBACKOFFDETAILS,{0} TBLCDSLCLMAST,TBLCDSLBILLSUMMARY ", vDigitalBouncemailFile);
                    vAllTran3.AppendFormat(" WHERE TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLTRNHISTORYNEW.nfeescode=TBLCDSLDPCLFEES.nfeescode(+)   ");
                    // The bill join converts cbillnumber with to_number and matches it to
                    // nbillnumber for the same client and firm. A history row without a matching
                    // bill summary produces no charge row.
                    vAllTran3.AppendFormat(" and TBLCDSLBILLSUMMARY.cclientboid=TBLCDSLTRNHISTORYNEW.cclientboid and TBLCDSLBILLSUMMARY.nfirmnumber=TBLCDSLTRNHISTORYNEW.nfirmnumber and to_number(TBLCDSLBILLSUMMARY.cbillnumber)=TBLCDSLTRNHISTORYNEW.nbillnumber   ");
                    vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber= {0}  and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLTRNHISTORYNEW.dtransactiondate>=   to_date('{1}', 'dd/mm/yyyy')  ", vfirmnumber, vStartBillDate);
                    vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vEndBillDate);
                    vAllTran3.AppendFormat(" and ( TBLCDSLTRNHISTORYNEW.nfeescode in (1,2,40,48,55,62,63,64,65,66,67,68,69,70,71,72,73,74,75)  ");
                    vAllTran3.AppendFormat("  OR   TBLCDSLTRNHISTORYNEW.nfeescode in (93,94) )  ");
                    // Rate applied plus manual rate, each null read as 0, must exceed 0. Rates of
                    // 0 and 5 pass; 0 and 0, or null and null, do not.
                    vAllTran3.AppendFormat(" and (nvl(TBLCDSLTRNHISTORYNEW.NRATEAPPLIED,0)+nvl(TBLCDSLTRNHISTORYNEW.NMANUALRATE,0))>0 ");
                    vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION='Y' ");
                    vAllTran3.AppendFormat(" and (ccdsldescription != 'CDSL AMC FOR CORPORATE CLIENT' or ccdsldescription = 'CDSL AMC FOR CORPORATE CLIENT') ");
                    vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                    // Charges are emitted only for clients that have a row in the base history
                    // table, within the date range, with a fee code outside the listed set. This
                    // subquery reads the table itself, not tranall.
                    vAllTran3.AppendFormat(" and exists (select 'X' from TBLCDSLTRNHISTORYNEW where ");
                    vAllTran3.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid ");
                    vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber= {0} ", vfirmnumber);
                    vAllTran3.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{0}', 'dd/mm/yyyy') and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{1}', 'dd/mm/yyyy') ", vStartBillDate, vEndBillDate);
                    vAllTran3.AppendFormat(" and (nfeescode not in (1,2,40,48,55,62,63,64,65,66,67,68,69,70,71,72,73,74,75) ) ");
                    // vCondQuery is appended only inside the EXISTS subquery. It filters which
                    // clients qualify, not which charge rows are listed, and a non-empty value
                    // must begin with a connector such as and.
                    if (!string.IsNullOrWhiteSpace(vCondQuery))
                    {
                        vAllTran3.AppendFormat("{0}", vCondQuery);
                    }
                    vAllTran3.AppendFormat(" ) ");
                    if (!string.IsNullOrWhiteSpace(vAllCond))
                    {
                        vAllTran3.AppendFormat("{0}", vAllCond);
                    }

                    // BILL opening balances use the same snapshot-date rule as the TranNew path,
                    // dated at the start date with nflag 1 and mainflag 2.
                    vAllTran4.AppendFormat(" union all Select TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                    vAllTran4.AppendFormat(" 0 as nbillnumber,to_date('{0}', 'dd/mm/yyyy')  as dtransactiondate ,'{0}' as cdtransactiondate,' ' AS CCOUNTERSETTLEMENTID, ", vStartBillDate);
                    vAllTran4.AppendFormat(" 'N' as ctransactionbilled,'C' as cdrcr, ");
                    vAllTran4.AppendFormat(" TBLCDSLBOHOLDINGNEW.nholdingqty as nquantity,TBLCDSLBOHOLDINGNEW.cisincode as cisincode, ");
                    vAllTran4.AppendFormat(" 0 as nrateapplied,0 as nmanualrate,0 as NCDSLRATEAPPLICABLE ,TBLCDSLISIN.cisinshortname as cisinshortname,'Opening Balance' as CCDSLDESCRIPTION, ");
                    vAllTran4.AppendFormat(" ' ' as NCDSLTRANSACTIONNO, ");
                    vAllTran4.AppendFormat(" 0 as nfeescode,'Opening Balance' as cFeesDescription,1 as nflag,0 as ntransactiontype ,0  as ndrnnumber,2 as mainflag, ");
                    // The same holding-type labels as the CASE on the TranNew path, written with
                    // decode.
                    vAllTran4.AppendFormat(" decode(TBLCDSLBOHOLDINGNEW.nholdingtype,10,'Demat',11,'Demat',6,'Remat',8,'Remat',3,'Pledge',2,'Lock-In','Free') as ctransactiontype  ");
                    vAllTran4.AppendFormat(" From  TBLCDSLBOHOLDINGNEW,TBLCDSLISIN,TBLCDSLCLBACKOFFDETAILS,{0} TBLCDSLCLMAST  ", vDigitalBouncemailFile);
                    vAllTran4.AppendFormat(" where TBLCDSLBOHOLDINGNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLBOHOLDINGNEW.nfirmnumber= {0}   ", vfirmnumber);
                    vAllTran4.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                    vAllTran4.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLMAST.cclientboid   ");
                    vAllTran4.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nholdingqty >0   ");
                    vAllTran4.AppendFormat(" AND TBLCDSLBOHOLDINGNEW.dholdingdate= (select nvl(max(dholdingdate),to_date('{0}', 'dd/mm/yyyy'))  from TBLCDSLCLHOLDINGDATESNEW ", vStartBillDate);
                    vAllTran4.AppendFormat(" where dholdingdate<to_date('{0}', 'dd/mm/yyyy') and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber=  {1}  ) ", vStartBillDate, vfirmnumber);
                    if (!string.IsNullOrWhiteSpace(vAllCond))
                    {
                        vAllTran4.AppendFormat("{0}", vAllCond);
                    }
                    if (!vAllHold)
                    {
                        // The traded-security test reads tranall, so only included rows of the
                        // firm within the date range can satisfy it.
                        vAllTran4.AppendFormat("  and TBLCDSLBOHOLDINGNEW.CISINCODE IN   (select TBLCDSLTRNHISTORYNEW.cisincode from tranall TBLCDSLTRNHISTORYNEW  where TBLCDSLTRNHISTORYNEW.nfirmnumber= {0} and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLBOHOLDINGNEW.CCLIENTBOID  ", vfirmnumber);
                        vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLBOHOLDINGNEW.nfirmnumber ");
                        vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLBOHOLDINGNEW.cisincode ");
                        vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                        vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate>=  to_date('{0}', 'dd/mm/yyyy') ", vStartBillDate);
                        vAllTran4.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') )   ", vEndBillDate);
                    }

                    // vSqlisinbo ends the last branch. vAllCond came before the vAllHold test, and
                    // the order does not matter because every condition is joined by and.
                    vAllTran4.AppendFormat("{0}", vSqlisinbo);
                    // Closes the view and sorts by client, mainflag, security, Free first, type,
                    // date, nflag and direction. Every branch filters on vfirmnumber, so the view
                    // holds one firm and no firm column is needed in the sort.
                    vAllTran4.AppendFormat(" ) a order by cclientboid,mainflag,cisinshortname,cisincode,cfreeorder,ctransactiontype,dtransactiondate ,nflag,cdrcr ");
                }
                
            }
            // TranMobile path. vAllTran1 holds the Showdetails and tbltran factors, vAllTran2A the
            // tbldata factor, and vAllTran2B the final select with its running balance. vAllTran3
            // and vAllTran4 are not written.
            if(vFormName == "TranMobile")
            {
                // Showdetails aggregates without GROUP BY, so it always returns exactly one row.
                // When the operator has no menu rows for the firm, min gives null, the closing
                // join on nfirmnumber matches nothing, and the report comes back empty.
                vAllTran1.AppendFormat(" with Showdetails as (select min(TBLCDSLMENUDET.nfirmnumber) as nfirmnumber, min(TBLCDSLMENUDET.cisdisablemask) as cisdisablemask from TBLCDSLMENUDET ");
                // The login name is upper-cased, trimmed and quote-doubled in C#, and compared
                // again with trim(upper()) in SQL, so case and outer spaces do not matter. A null
                // vLoginName throws NullReferenceException before this line's text is appended,
                // leaving vAllTran1 with a partial statement.
                vAllTran1.AppendFormat(" where TBLCDSLMENUDET.nfirmnumber= {0} and trim(upper(TBLCDSLMENUDET.coperator))=trim(upper('{1}'))), ", vfirmnumber, vLoginName.ToUpper().Trim().Replace("'", "''"));
                // tbltran unions the same four kinds of rows as the TranNew view: filtered
                // transactions, fee code 38 rows, fee code 27 rows and opening balances.
                vAllTran1.AppendFormat(" tbltran as ");
                vAllTran1.AppendFormat(" ( Select TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nbillnumber as nbillnumber,TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE as dtransactiondate,to_char(TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE,'dd/mm/yyyy') as cdtransactiondate ,chr(160)||TBLCDSLTRNHISTORYNEW.CCOUNTERSETTLEMENTID AS CCOUNTERSETTLEMENTID, ");
                vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ctransactionbilled as ctransactionbilled,TBLCDSLTRNHISTORYNEW.cdrcr as cdrcr, ");
                vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nquantity as nquantity,TBLCDSLTRNHISTORYNEW.cisincode as cisincode,TBLCDSLTRNHISTORYNEW.NRATEAPPLIED as nrateapplied, ");
                vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nmanualrate as nmanualrate,TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE as NCDSLRATEAPPLICABLE ,TBLCDSLISIN.cisinshortname as cisinshortname,TBLCDSLTRNHISTORYNEW.CCDSLDESCRIPTION as CCDSLDESCRIPTION, ");
                vAllTran1.AppendFormat(" decode(sign(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO - 1),1,to_char(TBLCDSLTRNHISTORYNEW.NCDSLTRANSACTIONNO),' ') as NCDSLTRANSACTIONNO, ");
                vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfeescode as nfeescode,TBLCDSLDPCLFEES.CNEWFEESDESCRIPTION as cFeesDescription,2 as nflag ,TBLCDSLTRNHISTORYNEW.ntransactiontype as ntransactiontype,TBLCDSLTRNHISTORYNEW.ndrnnumber as ndrnnumber,2 as mainflag, ");
                vAllTran1.AppendFormat("                    case                                           ");
                vAllTran1.AppendFormat("      when TBLCDSLTRNHISTORYNEW.ntransactiontype = 6 then                ");
                vAllTran1.AppendFormat("       'Demat'                                                       ");
                vAllTran1.AppendFormat("      when TBLCDSLTRNHISTORYNEW.ntransactiontype = 7 then                ");
                vAllTran1.AppendFormat("       'Remat'                                                       ");
                vAllTran1.AppendFormat("      when TBLCDSLTRNHISTORYNEW.ntransactiontype = 8 then                ");
                vAllTran1.AppendFormat("       'Pledge'                                                      ");
                vAllTran1.AppendFormat("      when TBLCDSLTRNHISTORYNEW.ntransactiontype = 9 then                ");
                vAllTran1.AppendFormat("       'Pledge'                                                      ");
                vAllTran1.AppendFormat("      when TBLCDSLTRNHISTORYNEW.ntransactiontype = 10 then               ");
                vAllTran1.AppendFormat("       'Pledge'                                                      ");
                vAllTran1.AppendFormat("      when TBLCDSLTRNHISTORYNEW.ntransactiontype = 11 then               ");
                vAllTran1.AppendFormat("       'Pledge'                                                      ");
                vAllTran1.AppendFormat("      when TBLCDSLTRNHISTORYNEW.ntransactiontype = 12 then               ");
                vAllTran1.AppendFormat("       'Lock-In'                                                     ");
                vAllTran1.AppendFormat("      when TBLCDSLTRNHISTORYNEW.ntransactiontype = 21 then               ");
                vAllTran1.AppendFormat("       (case                                                         ");
                vAllTran1.AppendFormat("      when TBLCDSLTRNHISTORYNEW.ntransactioncode = 2262 then             ");
                vAllTran1.AppendFormat("       'Lock-In'                                                     ");
                vAllTran1.AppendFormat("      when TBLCDSLTRNHISTORYNEW.ntransactioncode = 2212 then             ");
                vAllTran1.AppendFormat("       'Lock-In'                                                     ");
                vAllTran1.AppendFormat("      else                                                           ");
                vAllTran1.AppendFormat("       'Free'                                                        ");
                vAllTran1.AppendFormat("  end) when TBLCDSLTRNHISTORYNEW.ntransactiontype = 22 then(case         ");
                vAllTran1.AppendFormat("     when TBLCDSLTRNHISTORYNEW.ntransactionstatuscode = 2203 then        ");
                vAllTran1.AppendFormat("      'Lock-In'                                                      ");
                vAllTran1.AppendFormat("     when TBLCDSLTRNHISTORYNEW.ntransactionstatuscode = 2205 then        ");
                vAllTran1.AppendFormat("      'Lock-In'                                                      ");
                vAllTran1.AppendFormat("     else                                                            ");
                vAllTran1.AppendFormat("      'Free'                                                         ");
                vAllTran1.AppendFormat(" end) when TBLCDSLTRNHISTORYNEW.ntransactiontype = 23 then 'Lock-In' else 'Free' end as ctransactiontype  ");
                vAllTran1.AppendFormat(" From   TBLCDSLTRNHISTORYNEW, ");
                vAllTran1.AppendFormat(" TBLCDSLISIN,TBLCDSLDPCLFEES,  TBLCDSLCLMAST ,TBLCDSLCLBACKOFFDETAILS ");
                vAllTran1.AppendFormat(" WHERE TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLTRNHISTORYNEW.nfeescode=TBLCDSLDPCLFEES.nfeescode(+)    ");
                vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=  {0}  and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{1}', 'dd/mm/yyyy')  ", vfirmnumber, vStartBillDate);
                vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vEndBillDate);
                vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION='Y' ");
                if (!string.IsNullOrWhiteSpace(vAllCond))
                {
                    vAllTran1.AppendFormat("{0}", vAllCond);
                }
                // These type conditions follow vAllCond here instead of preceding it. Everything
                // is joined by and, so the order does not change the rows.
                vAllTran1.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.ntransactiontype>0 or TBLCDSLTRNHISTORYNEW.ntransactiontype=-99 or TBLCDSLTRNHISTORYNEW.ntransactiontype=-1) ");
                vAllTran1.AppendFormat(" and NVL(TBLCDSLTRNHISTORYNEW.ncatype,0)<>-99   ");
                vAllTran1.AppendFormat("{0}", vSqlisintrn);
                // Fee code 38 branch, described with ' DRN : ' and the number and labelled Demat,
                // as on the TranNew path.
                vAllTran1.AppendFormat("  union all Select  TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nbillnumber as nbillnumber,TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE as dtransactiondate,to_char(TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE,'dd/mm/yyyy') as cdtransactiondate ,chr(160)||TBLCDSLTRNHISTORYNEW.CCOUNTERSETTLEMENTID AS CCOUNTERSETTLEMENTID, ");
                vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ctransactionbilled as ctransactionbilled,TBLCDSLTRNHISTORYNEW.cdrcr as cdrcr, ");
                vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nquantity as nquantity,TBLCDSLTRNHISTORYNEW.cisincode as cisincode,TBLCDSLTRNHISTORYNEW.NRATEAPPLIED as nrateapplied, ");
                vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nmanualrate as nmanualrate,TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE as NCDSLRATEAPPLICABLE ,TBLCDSLISIN.cisinshortname as cisinshortname, ");
                vAllTran1.AppendFormat(" trim(TBLCDSLTRNHISTORYNEW.ccdsldescription) || ' DRN : ' || to_char(TBLCDSLTRNHISTORYNEW.ndrnnumber) as CCDSLDESCRIPTION, ");
                vAllTran1.AppendFormat(" ' ' as NCDSLTRANSACTIONNO, ");
                vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfeescode as nfeescode,TBLCDSLDPCLFEES.CNEWFEESDESCRIPTION as cFeesDescription,2 as nflag ,TBLCDSLTRNHISTORYNEW.ntransactiontype as ntransactiontype,TBLCDSLTRNHISTORYNEW.ndrnnumber as ndrnnumber,2 as mainflag, ");
                vAllTran1.AppendFormat(" 'Demat' as ctransactiontype  ");
                vAllTran1.AppendFormat(" From  TBLCDSLTRNHISTORYNEW,TBLCDSLISIN,TBLCDSLDPCLFEES, TBLCDSLCLMAST,TBLCDSLCLBACKOFFDETAILS ", vDigitalBouncemailFile);
                vAllTran1.AppendFormat(" WHERE TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLTRNHISTORYNEW.nfeescode=TBLCDSLDPCLFEES.nfeescode(+)    ");
                vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=  {0}  and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{1}', 'dd/mm/yyyy')  ", vfirmnumber, vStartBillDate);
                vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vEndBillDate);
                vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION='Y' ");
                vAllTran1.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.ntransactiontype < 1 and (TBLCDSLTRNHISTORYNEW.nfeescode = 38))");
                if (!string.IsNullOrWhiteSpace(vAllCond))
                {
                    vAllTran1.AppendFormat("{0}", vAllCond);
                }
                vAllTran1.AppendFormat("{0}", vSqlisintrn);

                // Fee code 27 branch, with cdrcr forced to 'C' and ' Transfered DRN : ' in the
                // description.
                vAllTran1.AppendFormat("  union all Select  TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nbillnumber as nbillnumber,TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE as dtransactiondate,to_char(TBLCDSLTRNHISTORYNEW.dTRANSACTIONDATE,'dd/mm/yyyy') as cdtransactiondate ,chr(160)||TBLCDSLTRNHISTORYNEW.CCOUNTERSETTLEMENTID AS CCOUNTERSETTLEMENTID, ");
                vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.ctransactionbilled as ctransactionbilled,'C' as cdrcr, ");
                vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nquantity as nquantity,TBLCDSLTRNHISTORYNEW.cisincode as cisincode,TBLCDSLTRNHISTORYNEW.NRATEAPPLIED as nrateapplied, ");
                vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nmanualrate as nmanualrate,TBLCDSLTRNHISTORYNEW.NCDSLRATEAPPLICABLE as NCDSLRATEAPPLICABLE ,TBLCDSLISIN.cisinshortname as cisinshortname, ");
                vAllTran1.AppendFormat("  trim(TBLCDSLTRNHISTORYNEW.ccdsldescription) || ' Transfered DRN : ' || to_char(TBLCDSLTRNHISTORYNEW.ndrnnumber) as CCDSLDESCRIPTION, ");
                vAllTran1.AppendFormat(" ' ' as NCDSLTRANSACTIONNO, ");
                vAllTran1.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfeescode as nfeescode,TBLCDSLDPCLFEES.CNEWFEESDESCRIPTION as cFeesDescription,2 as nflag ,TBLCDSLTRNHISTORYNEW.ntransactiontype as ntransactiontype,TBLCDSLTRNHISTORYNEW.ndrnnumber as ndrnnumber,2 as mainflag, ");
                vAllTran1.AppendFormat(" 'Demat' as ctransactiontype  ");
                vAllTran1.AppendFormat(" From   TBLCDSLTRNHISTORYNEW,TBLCDSLISIN,TBLCDSLDPCLFEES, TBLCDSLCLMAST,TBLCDSLCLBACKOFFDETAILS  ");
                vAllTran1.AppendFormat(" WHERE TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLTRNHISTORYNEW.nfeescode=TBLCDSLDPCLFEES.nfeescode(+)    ");
                vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=  {0}  and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{1}', 'dd/mm/yyyy')  ", vfirmnumber, vStartBillDate);
                vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') ", vEndBillDate);
                vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.CINCLUDETRANSACTION='Y' ");
                vAllTran1.AppendFormat(" and (TBLCDSLTRNHISTORYNEW.ntransactiontype < 1 and (TBLCDSLTRNHISTORYNEW.nfeescode = 27))");
                if (!string.IsNullOrWhiteSpace(vAllCond))
                {
                    vAllTran1.AppendFormat("{0}", vAllCond);
                }
                vAllTran1.AppendFormat("{0}", vSqlisintrn);


                // Opening balances are always included on this path, under the same snapshot-date
                // and vAllHold rules as elsewhere.
                vAllTran1.AppendFormat(" union all Select TBLCDSLCLMAST.cclientboid as cclientboid,TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                vAllTran1.AppendFormat(" 0 as nbillnumber,to_date('{0}', 'dd/mm/yyyy')  as dtransactiondate ,'{0}' as cdtransactiondate,' ' AS CCOUNTERSETTLEMENTID, ", vStartBillDate);
                vAllTran1.AppendFormat(" 'N' as ctransactionbilled,'C' as cdrcr, ");
                vAllTran1.AppendFormat(" TBLCDSLBOHOLDINGNEW.nholdingqty as nquantity,TBLCDSLBOHOLDINGNEW.cisincode as cisincode, ");
                vAllTran1.AppendFormat(" 0 as nrateapplied,0 as nmanualrate,0 as NCDSLRATEAPPLICABLE ,TBLCDSLISIN.cisinshortname as cisinshortname,'Opening Balance' as CCDSLDESCRIPTION, ");
                vAllTran1.AppendFormat(" ' ' as NCDSLTRANSACTIONNO, ");
                vAllTran1.AppendFormat(" 0 as nfeescode,'Opening Balance' as cFeesDescription,1 as nflag,0 as ntransactiontype ,0  as ndrnnumber,2 as mainflag, ");
                vAllTran1.AppendFormat(" case when TBLCDSLBOHOLDINGNEW.nholdingtype =10 then 'Demat' when TBLCDSLBOHOLDINGNEW.nholdingtype =11 then 'Demat' when TBLCDSLBOHOLDINGNEW.nholdingtype = 6 then 'Remat' when TBLCDSLBOHOLDINGNEW.nholdingtype = 8 then 'Remat' when TBLCDSLBOHOLDINGNEW.nholdingtype =3 then 'Pledge' when TBLCDSLBOHOLDINGNEW.nholdingtype = 2 then'Lock-In' else 'Free' end  as ctransactiontype  ");
                vAllTran1.AppendFormat(" From  TBLCDSLBOHOLDINGNEW,TBLCDSLISIN, TBLCDSLCLMAST,TBLCDSLCLBACKOFFDETAILS   ");
                vAllTran1.AppendFormat(" where TBLCDSLBOHOLDINGNEW.cisincode=TBLCDSLISIN.cisincode and TBLCDSLBOHOLDINGNEW.nfirmnumber= {0}   ", vfirmnumber);
                vAllTran1.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLMAST.cclientboid   ");
                vAllTran1.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid and TBLCDSLBOHOLDINGNEW.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                vAllTran1.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nholdingqty >0   ");
                vAllTran1.AppendFormat(" AND TBLCDSLBOHOLDINGNEW.dholdingdate= (select nvl(max(dholdingdate),to_date('{0}', 'dd/mm/yyyy'))  from TBLCDSLCLHOLDINGDATESNEW ", vStartBillDate);
                vAllTran1.AppendFormat(" where dholdingdate<to_date('{0}', 'dd/mm/yyyy') and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber=  {1}  ) ", vStartBillDate, vfirmnumber);
                if (!vAllHold)
                {
                    vAllTran1.AppendFormat("  and TBLCDSLBOHOLDINGNEW.CISINCODE IN   (select TBLCDSLTRNHISTORYNEW.cisincode from   TBLCDSLTRNHISTORYNEW  where TBLCDSLTRNHISTORYNEW.nfirmnumber= {0} and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLBOHOLDINGNEW.CCLIENTBOID  ", vfirmnumber);
                    vAllTran1.AppendFormat(" and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLTRNHISTORYNEW.nfirmnumber ");
                    vAllTran1.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cisincode=TBLCDSLTRNHISTORYNEW.cisincode ");
                    vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                    vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate>=  to_date('{0}', 'dd/mm/yyyy') ", vStartBillDate);
                    vAllTran1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}', 'dd/mm/yyyy') )   ", vEndBillDate);
                }
                if (!string.IsNullOrWhiteSpace(vAllCond))
                {
                    vAllTran1.AppendFormat("{0}", vAllCond);
                }
                vAllTran1.AppendFormat("{0}", vSqlisinbo);
                // Closes tbltran and leaves a trailing comma, so the next factor, tbldata in
                // vAllTran2A, must follow directly.
                vAllTran1.AppendFormat(" )  , ");
                // tbldata repeats the TranNew outer select, reading from tbltran instead of an
                // inline view, with the same address, name, ledger and POA columns and joins.
                vAllTran2A.AppendFormat("  tbldata as ");
                vAllTran2A.AppendFormat(" ( select initcap(TBLCDSLCLMAST.cclientname) as cclientname, initcap(tblcdslbrmast.cbranchname) AS cbranchname, initcap(TBLCDSLFAMILY.cfamilyname) as cfamilyname, ");
                vAllTran2A.AppendFormat(" TBLCDSLCLMAST.cfamilycode AS CFAMILYCODE,  TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE,TBLCDSLCLDETAILS.CITPANNUMBER, ");
                if (vPermenentaddr)
                {
                    vAllTran2A.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',(nvl(TBLCDSLCLDETAILS.cclientaddress1,'')),(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,'')) ) AS cclientaddress1, ");
                    vAllTran2A.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',(nvl(TBLCDSLCLDETAILS.cclientaddress2,'')),(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS2,'')) ) AS cclientaddress2, ");
                    vAllTran2A.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',(nvl(TBLCDSLCLDETAILS.cclientaddress3,'')),(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS3,'')) ) AS cclientaddress3, ");
                    vAllTran2A.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,'')), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,''),'','', trim((nvl(TBLCDSLCLDETAILS.CPclientcity,''))) ||', ') || 'Pin : ' ||trim( nvl(TBLCDSLCLDETAILS.CPclientpincode,''))) AS cclientcityPin, ");
                    vAllTran2A.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,''))) , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',trim((nvl(TBLCDSLCLDETAILS.CPclientstate,'')))||', ')||trim((nvl(TBLCDSLCLDETAILS.CPclientcountry,' ')))) AS cclientstatecountry, ");
                    vAllTran2A.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,''))) , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',trim((nvl(TBLCDSLCLDETAILS.CPclientstate,'')))||', ')||trim((nvl(TBLCDSLCLDETAILS.CPclientcountry,' '))))||', '||decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,' '),' ',' ', trim((nvl(TBLCDSLCLDETAILS.CPclientcity,' '))) ||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.CPclientpincode,' '))) AS cclientstatecountrypin, ");
                    vAllTran2A.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ')) || decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')),'','',' Fax :  '||nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,' ')) , decode(trim(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,' ')))) as CCLIENTPHONEFAXNO , ");
                }
                else
                {
                    vAllTran2A.AppendFormat("(nvl(TBLCDSLCLDETAILS.cclientaddress1,'')) AS cclientaddress1, ");
                    vAllTran2A.AppendFormat("(nvl(TBLCDSLCLDETAILS.cclientaddress2,'')) AS cclientaddress2, ");
                    vAllTran2A.AppendFormat("(nvl(TBLCDSLCLDETAILS.cclientaddress3,'')) AS cclientaddress3, ");
                    vAllTran2A.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.cclientcity,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,' ')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')) AS cclientcityPin, ");
                    vAllTran2A.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,' ')))  AS cclientstatecountry, ");
                    vAllTran2A.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',trim((nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim((nvl(TBLCDSLCLDETAILS.cclientcountry,' ')))||', '||decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim((nvl(TBLCDSLCLDETAILS.cclientcity,' ')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' '))  AS cclientstatecountrypin, ");
                    vAllTran2A.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,''))) as CCLIENTPHONEFAXNO , ");
                }
                vAllTran2A.AppendFormat("TBLCDSLCLMAST.CLDCLIENTCODE as CLDCLIENTCODE, ");
                vAllTran2A.AppendFormat("trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,''))||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,'')) ||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,");
                vAllTran2A.AppendFormat("trim(trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName, ");
                vAllTran2A.AppendFormat("TBLCDSLCUSTSTATUS.ccustomerstatus as ccustomerstatus, ");
                vAllTran2A.AppendFormat("TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cCustomerSubStatus, ");
                vAllTran2A.AppendFormat("TBLCDSLDPSTATUS.cdpstatusdescription ,nvl(tbltempled.nbal,0) as nbal, ");
                vAllTran2A.AppendFormat(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA ,' ' as cguardianname , TBLCDSLCUSTCATEGORY.ccustomercategory  as ccustomercategory,  ");
                vAllTran2A.AppendFormat(" nvl(translate(TBLCDSLCLDETAILS.CEMAILADDRESS,',',';'),' ') as CEMAILADDRESS,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC,',',';'),' ') as CEMAILADDRESSCC,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC,',',';'),' ') as CEMAILADDRESSBCC, ");

                vAllTran2A.AppendFormat(" a.cclientboid,a.nfirmnumber, ");
                vAllTran2A.AppendFormat(" a.dtransactiondate,a.CCOUNTERSETTLEMENTID, ");
                vAllTran2A.AppendFormat(" a.cdrcr,decode(a.cdrcr,'C',a.nquantity,0) as nCrqty,decode(a.cdrcr,'D',a.nquantity,0) as nDrqty, ");
                vAllTran2A.AppendFormat(" a.nquantity,a.cisincode,  ");
                vAllTran2A.AppendFormat(" a.cisinshortname,a.CCDSLDESCRIPTION, ");
                vAllTran2A.AppendFormat(" a.NCDSLTRANSACTIONNO, ");
                vAllTran2A.AppendFormat(" a.nflag ,a.ntransactiontype,a.ndrnnumber,a.mainflag, ");
                vAllTran2A.AppendFormat(" a.ctransactiontype , decode(a.ctransactiontype,'Free',1,2)||trim(a.ctransactiontype) as cfreeorder  ");
                // Here vDigitalBouncemailFile is placed once, before TBLCDSLCLMAST in the FROM
                // list, so a non-empty value must end with a comma.
                vAllTran2A.AppendFormat(" from tbltran a,  TBLCDSLCLBACKOFFDETAILS,{0} TBLCDSLCLMAST, ",vDigitalBouncemailFile);
                vAllTran2A.AppendFormat(" TBLCDSLCLDETAILS,  ");
                vAllTran2A.AppendFormat(" tblcdslbrmast,TBLCDSLFAMILY,  ");
                vAllTran2A.AppendFormat(" TBLCDSLCUSTSTHOLDER, TBLCDSLCUSTSTATUS,TBLCDSLCUSTSUBSTATUS, TBLCDSLDPSTATUS, TBLCDSLCUSTPRODUCT,TBLCDSLCUSTCATEGORY, ");
                vAllTran2A.AppendFormat(" (Select TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.cAccountcode,SUM(TBLCDSLLEDGER.Nledgerdebitamt - TBLCDSLLEDGER.Nledgercreditamt) as nbal      ");
                vAllTran2A.AppendFormat(" From TBLCDSLLEDGER where TBLCDSLLEDGER.nfirmnumber={0} ", vfirmnumber);
                vAllTran2A.AppendFormat("  And TBLCDSLLEDGER.Dledgerdate <= To_Date('{0:dd/MM/yyyy}','dd/mm/yyyy') ", vEndBillDate);
                vAllTran2A.AppendFormat("  And TBLCDSLLEDGER.Cfinancialyear = '{0}' group by TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.cAccountcode   ", vFinancialyear);

                // The same Screen rule as on the TranNew path. Other outputs keep only positive
                // ledger sums; every other client falls back to nbal 0.
                if (vReportOutput == "Screen")
                {
                    vAllTran2A.AppendFormat(" )  tbltempled, ");
                }
                else
                {
                    vAllTran2A.AppendFormat(" having SUM(TBLCDSLLEDGER.Nledgerdebitamt - TBLCDSLLEDGER.Nledgercreditamt)>0)  tbltempled, ");
                }

                // The same POA flag as tbltemp on the TranNew path: max returns 'Y' when any
                // holder-1 row with Cpoastatus 'N' matches.
                vAllTran2A.AppendFormat(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,max(decode(TBLCDSLBOPOAHOLDER.cclientboid,null,'N','Y')) as cClientPOA ");
                vAllTran2A.AppendFormat(" from TBLCDSLCLMAST,TBLCDSLBOPOAHOLDER,TBLCDSLCOMPANY");
                vAllTran2A.AppendFormat(" where TBLCDSLCLMAST.cclientboid=TBLCDSLBOPOAHOLDER.cclientboid(+)");
                vAllTran2A.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOPOAHOLDER.nfirmnumber(+)");
                if (vfirmnumber > 0)
                {
                    vAllTran2A.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vfirmnumber);
                }
                vAllTran2A.AppendFormat(" and TBLCDSLBOPOAHOLDER.nholder(+)=1 and TBLCDSLBOPOAHOLDER.Cpoastatus(+)='N' ");
                vAllTran2A.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");
                vAllTran2A.AppendFormat(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid) tbltemp ");

                vAllTran2A.AppendFormat(" where a.cclientboid=TBLCDSLCLMAST.cclientboid ");
                vAllTran2A.AppendFormat("and a.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                vAllTran2A.AppendFormat("and a.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber  ");
                vAllTran2A.AppendFormat("and a.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid  ");
                vAllTran2A.AppendFormat("and a.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber  ");
                vAllTran2A.AppendFormat("and a.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                vAllTran2A.AppendFormat("and a.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                vAllTran2A.AppendFormat("and a.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                vAllTran2A.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                vAllTran2A.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                vAllTran2A.AppendFormat("and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode ");
                vAllTran2A.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber ");
                vAllTran2A.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                vAllTran2A.AppendFormat("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode ");
                vAllTran2A.AppendFormat("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode ");
                vAllTran2A.AppendFormat("and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode ");
                vAllTran2A.AppendFormat("and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                vAllTran2A.AppendFormat("and TBLCDSLCUSTSUBSTATUS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                vAllTran2A.AppendFormat("and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");
                vAllTran2A.AppendFormat("and TBLCDSLCLDETAILS.ncustomercategorycode = TBLCDSLCUSTCATEGORY.ncustomercategorycode(+) ");
                vAllTran2A.AppendFormat("and a.nfirmnumber = tbltempled.nfirmnumber(+) ");
                vAllTran2A.AppendFormat("and a.cclientboid = tbltempled.caccountcode(+) ");
                vAllTran2A.AppendFormat("and a.nfirmnumber = tbltemp.nfirmnumber(+) ");
                vAllTran2A.AppendFormat("and a.cclientboid = tbltemp.cclientboid(+) ");
                if (vIspermenent)
                {
                    vAllTran2A.AppendFormat(" and  (nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>' ' and nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,' '))");
                }

                // Digital output again keeps only clients whose e-mail is non-blank after
                // trimming.
                if (vReportOutput == "Digital")
                {
                    vAllTran2A.AppendFormat(" and (TBLCDSLCLDETAILS.CEMAILADDRESS is not null and length(trim(TBLCDSLCLDETAILS.CEMAILADDRESS)) > 0) ");
                }

                vAllTran2A.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber= {0} ", vfirmnumber);

                if (!string.IsNullOrWhiteSpace(vAllCond))
                {
                    vAllTran2A.AppendFormat("{0}", vAllCond);
                }

                // This ORDER BY sits inside the tbldata factor. The final select in vAllTran2B has
                // no ORDER BY of its own, and the running balance below defines its own order
                // within each partition.
                vAllTran2A.AppendFormat(" order by a.nfirmnumber,a.cclientboid,mainflag,cisinshortname,cisincode,cfreeorder,ctransactiontype,dtransactiondate ,nflag,cdrcr ");
                // Closes tbldata and starts the main query, whose rows all come from tbldata
                // joined to the single Showdetails row.
                vAllTran2B.AppendFormat("  ) ");
                // CISINSHORTNAMECODE joins the trimmed short name and code with a hyphen, so short
                // name N and code C give 'N-C'; a null short name gives '-C'.
                vAllTran2B.AppendFormat("select  tbldata.*,    trim(tbldata.CISINSHORTNAME )|| '-'|| trim(tbldata.CISINCODE) as CISINSHORTNAMECODE,");
                // NBALQTY is a running quantity per client, security and type: credits add and
                // debits subtract, in the listed sort order. An opening balance of 100, then a
                // debit of 30 and a credit of 10 on later dates, gives 100, 70 and 80. Under the
                // default window frame, rows that tie on every ordering key share one total, so
                // NCDSLTRANSACTIONNO ends the ordering to separate same-day rows. nvl turns a null
                // sum into 0.
                vAllTran2B.AppendFormat(" nvl(SUM(nCrqty - nDrqty)  ");
                vAllTran2B.AppendFormat(" Over(PARTITION BY  tbldata.cclientboid, tbldata.cisinshortname,tbldata.cisincode, tbldata.ctransactiontype ORDER BY ");
                vAllTran2B.AppendFormat(" tbldata.nfirmnumber,  tbldata.cclientboid, tbldata.mainflag, tbldata.cisinshortname,  tbldata.cisincode, tbldata.cfreeorder, tbldata.ctransactiontype, ");
                // Rows are kept only when their firm equals Showdetails.nfirmnumber, which ties
                // the output to the operator having menu rows for this firm.
                vAllTran2B.AppendFormat(" tbldata.dtransactiondate, tbldata.nflag, tbldata.cdrcr, tbldata.NCDSLTRANSACTIONNO ), 0) AS NBALQTY   from    tbldata,showdetails where tbldata.nfirmnumber=showdetails.nfirmnumber ");
            }
        }
    }
}
