/*
 * Appends to two caller-supplied builders, without clearing them, the text of an Oracle holding
 * report query. vStringHold gets a WITH clause, a SELECT of positive holdings per client, ISIN,
 * settlement and holding type with client, address and status columns, and its GROUP BY.
 * vStringNoHold gets an optional UNION ALL branch for clients with no holding on the date, then
 * the ORDER BY for the whole text. Nothing is written unless vFormName is HoldingNew, BILL,
 * havingTransactionHolding, havingSpcPeriodTranHolding or AccountClosedTranHolding. Dates go as
 * dd/MM/yyyy text into to_date, and vDigitalBouncemailFile, vStringCond and vAddrQuery are spliced
 * in verbatim.
 */
using System.Text;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Each call appends, so reusing the same builders for a second call doubles the text.
        /// vClosingDate, vHoldingdate, vStartDate, vEndDate and the bill dates must already be
        /// dd/MM/yyyy text, because they are placed inside to_date unchanged; the {0:dd/MM/yyyy}
        /// specifiers used below have no effect on string arguments.
        /// </summary>
        public void Clientholdingquery(StringBuilder vStringHold, StringBuilder vStringNoHold, bool vShowValue, string vDigitalBouncemailFile,
           long vFirmNumber, string vClosingDate, string vHoldingdate, int vExchangeId, string vReportDestination, bool vShowPledgeeHolding, bool vNohold, bool vPermAddr,
           string vStringCond, string vAddrQuery, string vFormName, string vFinancialyear, string vLedgerDate, bool vExcludeAmc
           , string vStartDate, string vEndDate, bool vIsFilteramt, double vFilteramt, string vdBillFromdate, string vdBillTodate,
            string vGetfacevalue, string vcGetlastclrate)
        {
            // Any other form name leaves both builders untouched.
            if (vFormName == "HoldingNew" || vFormName == "BILL" || vFormName == "havingTransactionHolding" || vFormName == "havingSpcPeriodTranHolding" || vFormName == "AccountClosedTranHolding")
            {
                // The parameter view reads the firm's face-value and last-closing-rate switches
                // from TBLCDSLPARAMETER; it ends with a comma because tblclosingrate always
                // follows it in both branches.
                vStringHold.AppendLine("  with parameter as ");
                vStringHold.AppendLine("   (select CGETLASTCLRATE, CGETFACEVALUE, nfirmnumber ");
                vStringHold.AppendLine("      from TBLCDSLPARAMETER ");
                vStringHold.AppendFormat("     where nfirmnumber = {0}), ", vFirmNumber);
                // With values shown, isindetails collects each distinct ISIN the firm holds on the
                // closing date, and tblclosingrate asks dpcdsl.newclosingrate for a rate as of
                // that date with the two parameter switches, calling getrate on the object it
                // builds.
                if (vShowValue == true)
                {
                    vStringHold.AppendLine("  isindetails as ");
                    vStringHold.AppendLine("   (select TBLCDSLBOHOLDINGNEW.cisincode, TBLCDSLBOHOLDINGNEW.nfirmnumber ");
                    vStringHold.AppendLine("      from TBLCDSLBOHOLDINGNEW ");
                    vStringHold.AppendFormat("     where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmNumber);
                    // The ISIN list uses the closing date, not the holding date, so an ISIN held
                    // only on the holding date gets no rate row.
                    vStringHold.AppendFormat("       and TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vClosingDate);
                    vStringHold.AppendLine("     group by TBLCDSLBOHOLDINGNEW.cisincode, TBLCDSLBOHOLDINGNEW.nfirmnumber), ");
                    vStringHold.AppendLine("  tblclosingrate as  ");
                    vStringHold.AppendLine("   (select isindetails.cisincode,  ");
                    vStringHold.AppendFormat("           dpcdsl.newclosingrate(isindetails.cisincode, to_date('{0}', 'dd/mm/yyyy'), parameter.CGETFACEVALUE, parameter.CGETLASTCLRATE) ", vClosingDate);
                    vStringHold.AppendLine("           .getrate() as nclosingrate ");
                    vStringHold.AppendLine("      from isindetails, parameter  ");
                    vStringHold.AppendLine("     where isindetails.nfirmnumber = parameter.nfirmnumber) ");
                }
                else
                {
                    // Without values, tblclosingrate is a single row with a blank ISIN and rate 0;
                    // the rate columns below are then literals.
                    vStringHold.AppendLine("  tblclosingrate as  ");
                    vStringHold.AppendLine("   (select ' ' as cisincode,  ");
                    vStringHold.AppendFormat("           {0} as nclosingrate ", 0);
                    vStringHold.AppendLine("      from dual )  ");
                }
                // The condition holds for every accepted form name except
                // havingTransactionHolding, which alone skips the client column block.
                if (vFormName != "havingTransactionHolding" || vFormName == "havingSpcPeriodTranHolding" || vFormName == "AccountClosedTranHolding")
                {
                    vStringHold.AppendLine("select TBLCDSLBOHOLDINGNEW.nfirmnumber,TBLCDSLCLMAST.cclientboid,initcap(TBLCDSLCLMAST.cclientname) as cclientname, initcap(tblcdslbrmast.cbranchname) AS cbranchname,  ");
                    vStringHold.AppendLine(" TBLCDSLCLMAST.cfamilycode AS CFAMILYCODE, initcap(TBLCDSLFAMILY.cfamilyname) AS CFAMILYNAME, TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE,TBLCDSLCLDETAILS.citpannumber, ");
                    // Only HoldingNew and BILL get address, joint holder and status columns;
                    // havingSpcPeriodTranHolding and AccountClosedTranHolding go straight to the
                    // POA, guardian, category and e-mail columns.
                    if (vFormName == "HoldingNew" || vFormName == "BILL")
                    {
                        if (vPermAddr == true)
                        {
                            // Each column tests CPCLIENTADDRESS1: nvl turns null into a space,
                            // trim turns a blank into null, and DECODE matches that null against
                            // the empty string, so a blank permanent first address field falls
                            // back to the correspondence field and any other value takes the
                            // permanent one.
                            vStringHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',initcap(nvl(TBLCDSLCLDETAILS.cclientaddress1,'')),initcap(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,'')) ) AS cclientaddress1, ");
                            vStringHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',initcap(nvl(TBLCDSLCLDETAILS.cclientaddress2,'')),initcap(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS2,'')) ) AS cclientaddress2, ");
                            vStringHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',initcap(nvl(TBLCDSLCLDETAILS.cclientaddress3,'')),initcap(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS3,'')) ) AS cclientaddress3, ");

                            // City and pin render as the city, a comma and Pin : with the pin,
                            // e.g. city C and pin P give "C, Pin : P"; an empty city leaves only
                            // "Pin : P".
                            vStringHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,'')), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,''),'','', trim(initcap(nvl(TBLCDSLCLDETAILS.CPclientcity,''))) ||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.CPclientpincode,'')) AS cclientcityPin, ");
                            vStringHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcountry,''))) , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.CPclientstate,'')))||', ')||trim(initcap(nvl(TBLCDSLCLDETAILS.CPclientcountry,' ')))) AS cclientstatecountry, ");

                            // Joins the state-country text and the city-pin text with a comma,
                            // each chosen from the permanent or correspondence side by the same
                            // CPCLIENTADDRESS1 test.
                            vStringHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcountry,''))) , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.CPclientstate,'')))||', ')||trim(initcap(nvl(TBLCDSLCLDETAILS.CPclientcountry,' '))))||', '||decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,'')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,' '),' ',' ', trim(initcap(nvl(TBLCDSLCLDETAILS.CPclientcity,' '))) ||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.CPclientpincode,' '))) AS cclientstatecountrypin, ");
                            // When the permanent side is used, this column holds only the
                            // permanent fax, since no permanent telephone is read; the
                            // correspondence side gives Tel No. and Fax parts, each dropped when
                            // blank.
                            vStringHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,' '))) ,   decode(trim(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,' ')))) as CCLIENTPHONEFAXNO , ");

                        }
                        else
                        {
                            // The correspondence-only columns use the same city, state and phone
                            // formatting without the permanent-address choice.
                            vStringHold.AppendLine("initcap(nvl(TBLCDSLCLDETAILS.cclientaddress1,'')) AS cclientaddress1, ");
                            vStringHold.AppendLine("initcap(nvl(TBLCDSLCLDETAILS.cclientaddress2,'')) AS cclientaddress2, ");
                            vStringHold.AppendLine("initcap(nvl(TBLCDSLCLDETAILS.cclientaddress3,'')) AS cclientaddress3, ");

                            vStringHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.cclientcity,'')),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,' ')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')) AS cclientcityPin, ");
                            vStringHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcountry,' ')))  AS cclientstatecountry, ");
                            vStringHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientstate,' ')))||', ')||trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcountry,' ')))||', '||decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(initcap(nvl(TBLCDSLCLDETAILS.cclientcity,' ')))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' '))  AS cclientstatecountrypin, ");
                            vStringHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,''))) as CCLIENTPHONEFAXNO , ");
                        }
                        vStringHold.AppendLine("TBLCDSLCLMAST.CLDCLIENTCODE as CLDCLIENTCODE, ");
                        // Second and third holder names join suffix, title, first, middle and last
                        // with single spaces and trim only the outer ends, so an empty middle part
                        // leaves two spaces inside; a client with no holder row gets an empty name
                        // through the outer join.
                        vStringHold.AppendLine("trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,'')||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,''))||' '|| trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,'')) ||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')))  as cClientShName,");
                        vStringHold.AppendLine("trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,'')||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||' '||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,''))) as cClientThName, ");

                        vStringHold.AppendLine("TBLCDSLCUSTSTATUS.ccustomerstatus as ccustomerstatus, ");
                        vStringHold.AppendLine("TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cCustomerSubStatus, ");
                        vStringHold.AppendLine("TBLCDSLDPSTATUS.cdpstatusdescription ,0 as nbal, ");
                    }
                    // POA and guardian are blank literals; e-mail, CC and BCC have commas turned
                    // into semicolons, and a null becomes a single space.
                    vStringHold.AppendLine(" ' ' as  cClientPOA ,' ' as cguardianname , TBLCDSLCUSTCATEGORY.ccustomercategory  as ccustomercategory,  ");
                    vStringHold.AppendLine(" nvl(translate(TBLCDSLCLDETAILS.CEMAILADDRESS,',',';'),' ') as CEMAILADDRESS,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC,',',';'),' ') as CEMAILADDRESSCC,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC,',',';'),' ') as CEMAILADDRESSBCC, ");
                }

                // The ISIN-level columns from here on are written for every accepted form name;
                // the no-holding branch must produce the same number and order of columns, because
                // UNION ALL pairs them by position.
                vStringHold.AppendLine("  TBLCDSLBOHOLDINGNEW.cisincode AS CISINCODE, ");
                vStringHold.AppendLine("TBLCDSLISIN.CISINSHORTNAME AS CISINSHORTNAME, ");
                vStringHold.AppendLine("TBLCDSLBOHOLDINGNEW.CSETTLEMENTID as CSETTLEMENTID, ");
                vStringHold.AppendLine("TBLCDSLHOLDINGTYPE.CHOLDINGTYPEDESCRIPTION, ");
                vStringHold.AppendLine("sum(TBLCDSLBOHOLDINGNEW.NHOLDINGQTY) as NHOLDINGQTY, ");

                if (vShowValue == true)
                {
                    // With values, the rate is the ISIN's closing rate and the amount is the
                    // summed quantity times that rate, e.g. 150 units at 42.5 give 6375; an ISIN
                    // without a rate row gets a null rate and amount through the outer join, and
                    // the market date is the closing date.
                    vStringHold.AppendFormat(" tblclosingrate.nclosingrate as nrate, (sum(TBLCDSLBOHOLDINGNEW.nholdingqty) * tblclosingrate.nclosingrate) as namt, ");
                    vStringHold.AppendFormat(" TO_DATE('{0}','dd/mm/yyyy') as dmrkdate, ", vClosingDate);

                }
                else
                {
                    // Without values, rate and amount are 0 and the market date is the holding
                    // date.
                    vStringHold.AppendFormat("0 as nRATE,0 as nAmt,TO_DATE('{0}','dd/mm/yyyy') as dmrkdate, ", vHoldingdate);
                }
                vStringHold.AppendLine(" TBLCDSLBOHOLDINGNEW.NHOLDINGTYPE as NHOLDINGTYPE , ");
                vStringHold.AppendLine(" TBLCDSLBOHOLDINGNEW.dholdingdate as dholdingdate    ");

                // vDigitalBouncemailFile is placed verbatim in the FROM list right before
                // TBLCDSLCLBACKOFFDETAILS, so a non-empty value must end with its own comma; an
                // empty string adds nothing.
                vStringHold.AppendFormat(" From TBLCDSLBOHOLDINGNEW,TBLCDSLHOLDINGTYPE,TBLCDSLISIN,TBLCDSLCLMAST,{0} TBLCDSLCLBACKOFFDETAILS,TBLCDSLCLDETAILS,  ", vDigitalBouncemailFile);
                vStringHold.AppendLine(" tblcdslbrmast,TBLCDSLFAMILY,tblclosingrate ,  ");
                vStringHold.AppendLine(" TBLCDSLCUSTSTHOLDER, TBLCDSLCUSTSTATUS,TBLCDSLCUSTSUBSTATUS, TBLCDSLDPSTATUS, TBLCDSLCUSTPRODUCT,TBLCDSLCUSTCATEGORY  ");
                vStringHold.AppendLine("Where TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISIN.cisincode ");
                vStringHold.AppendLine("and TBLCDSLBOHOLDINGNEW.NHOLDINGTYPE=TBLCDSLHOLDINGTYPE.NHOLDINGTYPE ");
                vStringHold.AppendLine("and TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                vStringHold.AppendLine("and TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLMAST.cclientboid ");
                // The (+) outer join keeps holdings whose ISIN has no closing rate row.
                vStringHold.AppendLine("and TBLCDSLBOHOLDINGNEW.cisincode=tblclosingrate.cisincode(+) ");
                vStringHold.AppendFormat("and TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmNumber);
                if (vFormName == "BILL")
                {
                    // For BILL the holding date is the latest date in TBLCDSLCLHOLDINGDATESNEW for
                    // the firm on or before vHoldingdate, or vHoldingdate itself when there is
                    // none; other forms match vHoldingdate exactly.
                    vStringHold.AppendFormat(" and TBLCDSLBOHOLDINGNEW.dholdingdate=(select nvl(max(dholdingdate),to_date('{0}', 'dd/mm/yyyy')) from TBLCDSLCLHOLDINGDATESNEW where TBLCDSLCLHOLDINGDATESNEW.nfirmnumber= {1}   ", vHoldingdate, vFirmNumber);
                    vStringHold.AppendFormat(" and dholdingdate<= to_date('{0}', 'dd/mm/yyyy')) ", vHoldingdate);
                }
                else
                {
                    vStringHold.AppendFormat("and TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingdate);
                }

                if (vPermAddr == true)
                {
                    // With the permanent address chosen, only clients whose permanent first
                    // address field is set and differs from the correspondence one are kept.
                    vStringHold.AppendLine(" and  (nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>' ' and nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,' '))");
                }
                vStringHold.AppendFormat(" and TBLCDSLCLMAST.cbranchcode=tblcdslbrmast.cbranchcode ");
                vStringHold.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=tblcdslbrmast.nfirmnumber ");
                vStringHold.AppendFormat(" and TBLCDSLCLMAST.cfamilycode=TBLCDSLFAMILY.cfamilycode ");
                vStringHold.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLFAMILY.nfirmnumber ");
                vStringHold.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                // Zero and negative quantities are left out before the sums are taken.
                vStringHold.AppendLine("and TBLCDSLBOHOLDINGNEW.NHOLDINGQTY > 0 ");
                vStringHold.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber  ");
                vStringHold.AppendLine("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid   ");
                vStringHold.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber   ");
                vStringHold.AppendLine("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid   ");
                vStringHold.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber (+) ");
                vStringHold.AppendLine("and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid (+) ");
                // The status, sub-status, product and DP status joins are inner joins, so a client
                // missing any of these lookups drops out; only the holder and category joins use
                // (+).
                vStringHold.AppendLine("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode ");
                vStringHold.AppendLine("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode ");
                vStringHold.AppendLine("and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode ");
                vStringHold.AppendLine("and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                vStringHold.AppendLine("and TBLCDSLCUSTSUBSTATUS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                vStringHold.AppendLine("and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");
                vStringHold.AppendLine("and TBLCDSLCLDETAILS.ncustomercategorycode = TBLCDSLCUSTCATEGORY.ncustomercategorycode(+) ");
                if (vExcludeAmc == true)
                {
                    // With vExcludeAmc a client stays only if it has a transaction between
                    // vStartDate and vEndDate whose fee code qualifies: a code outside the first
                    // list qualifies outright, a code in the second list only with nrateapplied
                    // above 0, and code 48 never. E.g. code 3 qualifies, code 1 at rate 0 does
                    // not, code 1 at rate 2 does.
                    vStringHold.AppendFormat(" and exists (select 'X' from TBLCDSLTRNHISTORYNEW where ");
                    vStringHold.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    vStringHold.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid ");

                    vStringHold.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber={0}  ", vFirmNumber);
                    vStringHold.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{0:dd/MM/yyyy}','dd/mm/yyyy') and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{1:dd/MM/yyyy}','dd/mm/yyyy')", vStartDate, vEndDate);
                    vStringHold.AppendFormat(" and ((nfeescode not in (1,2,40,48,55,62,63,64,65,66,67,68,69,70,71,72,73,74,75) ) or (nfeescode in (1,2,40,55,62,63,64,65,66,67,68,69,70,71,72,73,74,75) and nrateapplied>0 ))) ");

                }
                if (vFormName == "havingTransactionHolding")
                {
                    // For havingTransactionHolding the client needs a TBLCDSLBODATESNEW row with a
                    // holding date between vStartDate and vEndDate.
                    vStringHold.AppendFormat(" and   exists ( select 'X' from TBLCDSLBODATESNEW Where TBLCDSLBODATESNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    vStringHold.AppendFormat(" and TBLCDSLBODATESNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    vStringHold.AppendFormat(" And TBLCDSLBODATESNEW.dholdingdate>= to_date('{0:dd/MM/yyyy}','dd/mm/yyyy')  ", vStartDate);
                    vStringHold.AppendFormat(" And TBLCDSLBODATESNEW.dholdingdate<= to_date('{0:dd/MM/yyyy}','dd/mm/yyyy') and TBLCDSLBODATESNEW.nfirmnumber={1}  ) ", vEndDate, vFirmNumber);
                }


                if (vFormName == "BILL")
                {
                    // The repeated BILL test always holds inside this block. With vIsFilteramt the
                    // client needs a bill summary dated from vdBillFromdate to vdBillTodate with
                    // an amount strictly above vFilteramt; e.g. with 500 a client whose only bill
                    // is 500 drops out.
                    if (vIsFilteramt == true && vFormName == "BILL")
                    {

                        vStringHold.AppendFormat(" and TBLCDSLBOHOLDINGNEW.cclientboid in ");
                        vStringHold.AppendFormat(" (select TBLCDSLBILLSUMMARY.cclientboid ");
                        vStringHold.AppendFormat(" from TBLCDSLBILLSUMMARY  where (TBLCDSLBILLSUMMARY.dbilldate >= to_date('{0}', 'dd/mm/yyyy') and TBLCDSLBILLSUMMARY.dbilldate <= to_date('{1}', 'dd/mm/yyyy') ) ", vdBillFromdate, vdBillTodate);
                        vStringHold.AppendFormat(" and TBLCDSLBILLSUMMARY.nfirmnumber = {0} and nbillamount > {1})", vFirmNumber, vFilteramt);
                    }
                }

                // Rows of holding type 13 are removed unless vShowPledgeeHolding is true.
                if (vShowPledgeeHolding == false)
                { vStringHold.AppendLine("and TBLCDSLBOHOLDINGNEW.nholdingtype !=13 "); }

                // vStringCond is appended as it stands after the other AND conditions, so it must
                // begin with its own and; null or blank text adds nothing.
                if (!string.IsNullOrWhiteSpace(vStringCond))
                { vStringHold.AppendLine(vStringCond); }

                // Every non-aggregated select column and each field the address expressions read
                // must be listed here; a select column added without a matching entry makes Oracle
                // reject the query as not a GROUP BY expression. Some columns appear twice, which
                // Oracle accepts.
                vStringHold.AppendLine("group by TBLCDSLBOHOLDINGNEW.nfirmnumber,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLBOHOLDINGNEW.cisincode,CISINSHORTNAME,TBLCDSLBOHOLDINGNEW.csettlementid,TBLCDSLHOLDINGTYPE.CHOLDINGTYPEDESCRIPTION,TBLCDSLBOHOLDINGNEW.NHOLDINGTYPE,dholdingdate, ");
                vStringHold.AppendLine(" TBLCDSLCLDETAILS.cclientpincode,TBLCDSLCLMAST.cldclientcode,tblcdslbrmast.cbranchname,TBLCDSLFAMILY.cfamilyname ,");
                vStringHold.AppendLine("TBLCDSLCLMAST.cfamilycode,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLDETAILS.citpannumber,TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC,TBLCDSLCLDETAILS.CEMAILADDRESS,TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC,CLDCLIENTCODE,  ");
                vStringHold.AppendLine("TBLCDSLCUSTSTHOLDER.cshsuffix,TBLCDSLCUSTSTHOLDER.cshtitle,TBLCDSLCUSTSTHOLDER.cshfirstname, ");
                vStringHold.AppendLine("TBLCDSLCUSTSTHOLDER.cshmiddlename,TBLCDSLCUSTSTHOLDER.cshlastname, ");
                vStringHold.AppendLine("TBLCDSLCUSTSTHOLDER.cthsuffix, TBLCDSLCUSTSTHOLDER.cthtitle,TBLCDSLCUSTSTHOLDER.cthfirstname, ");
                vStringHold.AppendLine("TBLCDSLCUSTSTHOLDER.cthmiddlename,TBLCDSLCUSTSTHOLDER.cthlastname,TBLCDSLCUSTSTATUS.ccustomerstatus ,TBLCDSLCUSTSUBSTATUS.ccustomerstatus , TBLCDSLDPSTATUS.cdpstatusdescription,TBLCDSLCUSTCATEGORY.ccustomercategory, ");
                vStringHold.AppendLine("cclientaddress1,cclientaddress2,cclientaddress3,TBLCDSLCLDETAILS.cclientcity, TBLCDSLCLDETAILS.cclientpincode , ");
                vStringHold.AppendLine("TBLCDSLCLDETAILS.cclientstate,TBLCDSLCLDETAILS.cclientcountry, TBLCDSLCLDETAILS.cclientcity, TBLCDSLCLDETAILS.cclientpincode, ");
                vStringHold.AppendLine(" TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,   TBLCDSLCLDETAILS.CCLIENTFAXNO,  ");
                vStringHold.AppendLine(" TBLCDSLCLDETAILS.CPCLIENTADDRESS1,TBLCDSLCLDETAILS.CPCLIENTADDRESS1,TBLCDSLCLDETAILS.CPCLIENTADDRESS2 ,TBLCDSLCLDETAILS.CPCLIENTADDRESS3 , ");
                vStringHold.AppendLine("TBLCDSLCLDETAILS.CPclientcity, TBLCDSLCLDETAILS.CPclientpincode , TBLCDSLCLDETAILS.CPclientstate,TBLCDSLCLDETAILS.CPclientstate,TBLCDSLCLDETAILS.CPclientcountry , ");
                vStringHold.AppendLine("TBLCDSLCLDETAILS.CPclientstate , TBLCDSLCLDETAILS.CPclientcountry,   TBLCDSLCLDETAILS.CPclientcity,  TBLCDSLCLDETAILS.CPclientpincode , ");
                vStringHold.AppendLine(" TBLCDSLCLDETAILS.cpCLIENTFAXNO, tblclosingrate.nclosingrate ");


                // With vNohold a UNION ALL branch adds one row per client without a holding on
                // vHoldingdate; for the three transaction-based form names it has no client
                // columns, only the fixed ISIN columns.
                if (vNohold == true)
                {
                    if (vFormName != "havingTransactionHolding" && vFormName != "havingSpcPeriodTranHolding" && vFormName != "AccountClosedTranHolding")
                    {
                        vStringNoHold.AppendLine(" union all  select  TBLCDSLCLMAST.nfirmnumber as nfirmnumber,TBLCDSLCLMAST.cclientboid,initcap(TBLCDSLCLMAST.cclientname) as cclientname, initcap(tblcdslbrmast.cbranchname) AS cbranchname,  ");
                        vStringNoHold.AppendLine(" TBLCDSLCLMAST.cfamilycode AS CFAMILYCODE, initcap(TBLCDSLFAMILY.cfamilyname) AS CFAMILYNAME, TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE,TBLCDSLCLDETAILS.citpannumber, ");
                        if (vPermAddr == true)
                        {
                            vStringNoHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',initcap(nvl(TBLCDSLCLDETAILS.cclientaddress1,'')),initcap(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,'')) ) AS cclientaddress1, ");
                            vStringNoHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',initcap(nvl(TBLCDSLCLDETAILS.cclientaddress2,'')),initcap(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS2,'')) ) AS cclientaddress2, ");
                            vStringNoHold.AppendLine(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',initcap(nvl(TBLCDSLCLDETAILS.cclientaddress3,'')),initcap(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS3,'')) ) AS cclientaddress3, ");

                            vStringNoHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,''))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,''), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,''),'','', initcap(nvl(TBLCDSLCLDETAILS.CPclientcity,'')) ||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.CPclientpincode,'')) AS cclientcityPin, ");
                            vStringNoHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientstate,' '))||', ')||initcap(nvl(TBLCDSLCLDETAILS.cclientcountry,'')) , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',initcap(nvl(TBLCDSLCLDETAILS.CPclientstate,''))||', ')||initcap(nvl(TBLCDSLCLDETAILS.CPclientcountry,' '))) AS cclientstatecountry, ");

                            vStringNoHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientstate,' '))||', ')||initcap(nvl(TBLCDSLCLDETAILS.cclientcountry,'')) , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',initcap(nvl(TBLCDSLCLDETAILS.CPclientstate,''))||', ')||initcap(nvl(TBLCDSLCLDETAILS.CPclientcountry,' ')))||', '||decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,''))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,' '), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,' '),' ',' ', initcap(nvl(TBLCDSLCLDETAILS.CPclientcity,' ')) ||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.CPclientpincode,' ')) AS cclientstatecountrypin, ");
                            vStringNoHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ')) || decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')),'','',' Fax :  '||nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,' ')) ,   decode(trim(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,'')),'','',' Fax :  '||nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,' '))) as CCLIENTPHONEFAXNO , ");

                        }
                        else
                        {
                            vStringNoHold.AppendLine("initcap(nvl(TBLCDSLCLDETAILS.cclientaddress1,'')) AS cclientaddress1, ");
                            vStringNoHold.AppendLine("initcap(nvl(TBLCDSLCLDETAILS.cclientaddress2,'')) AS cclientaddress2, ");
                            vStringNoHold.AppendLine("initcap(nvl(TBLCDSLCLDETAILS.cclientaddress3,'')) AS cclientaddress3, ");
                            vStringNoHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.cclientcity,'')),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,' '))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,' ') AS cclientcityPin, ");
                            vStringNoHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientstate,' '))||', ')||initcap(nvl(TBLCDSLCLDETAILS.cclientcountry,' '))  AS cclientstatecountry, ");
                            vStringNoHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.cclientstate,'')),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientstate,' '))||', ')||initcap(nvl(TBLCDSLCLDETAILS.cclientcountry,' '))||', '||decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,' '))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,' ')  AS cclientstatecountrypin, ");
                            vStringNoHold.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,'')),'','','Tel No. '||nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ')) || decode(trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')),'','',' Fax :  '||nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,'')) as CCLIENTPHONEFAXNO , ");
                        }
                        vStringNoHold.AppendLine("TBLCDSLCLMAST.CLDCLIENTCODE as CLDCLIENTCODE, ");
                        vStringNoHold.AppendLine("trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,'')||' '||nvl(TBLCDSLCUSTSTHOLDER.cshtitle,'')||' '||nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,'')||' '|| nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,'') ||' '|| nvl(TBLCDSLCUSTSTHOLDER.cshlastname,''))  as cClientShName,");
                        vStringNoHold.AppendLine("trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,'')||' '||nvl(TBLCDSLCUSTSTHOLDER.cthtitle,'')||' '||nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,'')||' '||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,'')||' '||nvl(TBLCDSLCUSTSTHOLDER.cthlastname,'')) as cClientThName, ");
                        vStringNoHold.AppendLine("TBLCDSLCUSTSTATUS.ccustomerstatus as ccustomerstatus, ");
                        vStringNoHold.AppendLine("TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cCustomerSubStatus, ");
                        vStringNoHold.AppendLine("TBLCDSLDPSTATUS.cdpstatusdescription , 0 as nbal ,");
                        vStringNoHold.AppendLine(" ' ' as  cClientPOA ,' ' as cguardianname , TBLCDSLCUSTCATEGORY.ccustomercategory  as ccustomercategory,  ");
                        vStringNoHold.AppendLine(" nvl(translate(TBLCDSLCLDETAILS.CEMAILADDRESS,',',';'),' ') as CEMAILADDRESS,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC,',',';'),' ') as CEMAILADDRESSCC,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC,',',';'),' ') as CEMAILADDRESSBCC, ");
                    }
                    else
                    {
                        vStringNoHold.AppendLine(" union all ");
                    }

                    // The no-holding row fills the ISIN columns with fixed values: a twelve-X
                    // ISIN, the name No Holding, the description No Holding for followed by the
                    // holding date, and zero quantity, rate, amount and holding type.
                    vStringNoHold.AppendLine("  'XXXXXXXXXXXX' AS CISINCODE, ");
                    vStringNoHold.AppendLine("'No Holding ' AS CISINSHORTNAME, ");
                    vStringNoHold.AppendLine("' ' as CSETTLEMENTID, ");
                    vStringNoHold.AppendFormat("'No Holding for '||'{0}' as CHOLDINGTYPEDESCRIPTION, ", vHoldingdate);
                    vStringNoHold.AppendLine("0 as NHOLDINGQTY, ");
                    vStringNoHold.AppendFormat("0 AS nRATE, 0 as namt,TO_DATE('{0}','dd/mm/yyyy') as dmrkdate, ", vHoldingdate);
                    vStringNoHold.AppendLine("0 as NHOLDINGTYPE ,");
                    vStringNoHold.AppendFormat("   TO_DATE('{0}', 'dd/MM/yyyy') as dholdingdate   ", vHoldingdate);
                    // The same vDigitalBouncemailFile text goes into this FROM list, again right
                    // before TBLCDSLCLBACKOFFDETAILS.
                    vStringNoHold.AppendFormat("From TBLCDSLCLMAST,{0} TBLCDSLCLBACKOFFDETAILS,TBLCDSLCLDETAILS, ", vDigitalBouncemailFile);
                    vStringNoHold.AppendLine("tblcdslbrmast,TBLCDSLFAMILY, ");
                    vStringNoHold.AppendLine(" TBLCDSLCUSTSTHOLDER, TBLCDSLCUSTSTATUS,TBLCDSLCUSTSUBSTATUS, TBLCDSLDPSTATUS, TBLCDSLCUSTPRODUCT,TBLCDSLCUSTCATEGORY  ");
                    vStringNoHold.AppendLine("Where  ");

                    vStringNoHold.AppendLine(" TBLCDSLCLMAST.nfirmnumber= " + vFirmNumber);
                    // A client is listed unless it has a TBLCDSLCLHOLDINGDATESNEW row for exactly
                    // vHoldingdate while its account is open, meaning its closing date is null or
                    // not before that date; a client closed earlier is listed even when it has
                    // such a row.
                    vStringNoHold.AppendLine("and not exists(select 'X' from TBLCDSLCLHOLDINGDATESNEW,TBLCDSLCLDETAILS where TBLCDSLCLHOLDINGDATESNEW.nfirmnumber= " + vFirmNumber);
                    vStringNoHold.AppendFormat("and TBLCDSLCLHOLDINGDATESNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy')   ", vHoldingdate);
                    vStringNoHold.AppendLine("and TBLCDSLCLHOLDINGDATESNEW.cclientboid=TBLCDSLCLMAST.cclientboid  ");
                    vStringNoHold.AppendLine("and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber  ");
                    vStringNoHold.AppendLine("and TBLCDSLCLHOLDINGDATESNEW.cclientboid=TBLCDSLCLDETAILS.cclientboid  ");
                    vStringNoHold.AppendLine("and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber  ");
                    vStringNoHold.AppendFormat("and (TBLCDSLCLDETAILS.daccountclosingdate is null or TBLCDSLCLDETAILS.daccountclosingdate>=TO_DATE('{0}', 'dd/MM/yyyy')) ) ", vHoldingdate);
                    vStringNoHold.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber (+) ");
                    vStringNoHold.AppendLine("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid (+) ");
                    vStringNoHold.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber (+) ");
                    vStringNoHold.AppendLine("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid (+) ");
                    // The same permanent-address rule as in the holding branch.
                    if (vPermAddr == true)
                    {
                        vStringNoHold.AppendLine(" and  (nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>' ' and nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,' '))");
                    }
                    vStringNoHold.AppendFormat(" and TBLCDSLCLMAST.cbranchcode=tblcdslbrmast.cbranchcode ");
                    vStringNoHold.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=tblcdslbrmast.nfirmnumber ");
                    vStringNoHold.AppendFormat(" and TBLCDSLCLMAST.cfamilycode=TBLCDSLFAMILY.cfamilycode ");
                    vStringNoHold.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLFAMILY.nfirmnumber ");
                    // As in the holding branch, the family must match on code, firm and branch.
                    vStringNoHold.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                    if (vExcludeAmc == true)
                    {
                        vStringNoHold.AppendFormat(" and exists (select 'X' from TBLCDSLTRNHISTORYNEW where ");
                        vStringNoHold.AppendFormat(" TBLCDSLTRNHISTORYNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        vStringNoHold.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid ");
                        vStringNoHold.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber={0}  ", vFirmNumber);
                        vStringNoHold.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{0:dd/MM/yyyy}','dd/mm/yyyy') and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{1:dd/MM/yyyy}','dd/mm/yyyy')", vStartDate, vEndDate);
                        // This branch keeps only the not-in-list test, so a client qualifies only
                        // through a transaction whose fee code is outside the list, whatever rate
                        // was applied.
                        vStringNoHold.AppendFormat(" and (nfeescode not in (1,2,40,48,55,62,63,64,65,66,67,68,69,70,71,72,73,74,75) ) ) ");

                    }
                    if (vFormName == "havingTransactionHolding")
                    {
                        vStringNoHold.AppendFormat(" and   exists ( select 'X' from TBLCDSLBODATESNEW Where TBLCDSLBODATESNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                        vStringNoHold.AppendFormat(" and TBLCDSLBODATESNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                        vStringNoHold.AppendFormat(" And TBLCDSLBODATESNEW.dholdingdate>= to_date('{0:dd/MM/yyyy}','dd/mm/yyyy')  ", vStartDate);
                        vStringNoHold.AppendFormat(" And TBLCDSLBODATESNEW.dholdingdate<= to_date('{0:dd/MM/yyyy}','dd/mm/yyyy') and TBLCDSLBODATESNEW.nfirmnumber={1}  ) ", vEndDate, vFirmNumber);
                    }
                    // The same bill-amount filter as in the holding branch, applied here to the
                    // client master's BO id.
                    if (vFormName == "BILL")
                    {
                        if (vIsFilteramt == true && vFormName == "BILL")
                        {
                            vStringNoHold.AppendFormat(" and TBLCDSLCLMAST.cclientboid in ");
                            vStringNoHold.AppendFormat(" (select TBLCDSLBILLSUMMARY.cclientboid ");
                            vStringNoHold.AppendFormat(" from TBLCDSLBILLSUMMARY  where (TBLCDSLBILLSUMMARY.dbilldate >= to_date('{0}', 'dd/mm/yyyy') and TBLCDSLBILLSUMMARY.dbilldate <= to_date('{1}', 'dd/mm/yyyy') ) ", vdBillFromdate, vdBillTodate);
                            vStringNoHold.AppendFormat(" and TBLCDSLBILLSUMMARY.nfirmnumber = {0} and nbillamount > {1} )", vFirmNumber, vFilteramt);
                        }
                    }
                    vStringNoHold.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber (+) ");
                    vStringNoHold.AppendLine("and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid (+) ");
                    vStringNoHold.AppendLine("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode ");
                    vStringNoHold.AppendLine("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode ");
                    vStringNoHold.AppendLine("and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode ");
                    vStringNoHold.AppendLine("and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                    vStringNoHold.AppendLine("and TBLCDSLCUSTSUBSTATUS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                    vStringNoHold.AppendLine("and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");
                    vStringNoHold.AppendLine("and TBLCDSLCLDETAILS.ncustomercategorycode = TBLCDSLCUSTCATEGORY.ncustomercategorycode(+) ");
                    // vStringCond is added to this branch too, whose FROM list has no
                    // TBLCDSLBOHOLDINGNEW, so the condition may only refer to tables present in
                    // both branches.
                    if (!string.IsNullOrWhiteSpace(vStringCond))
                    { vStringNoHold.AppendLine(vStringCond); }
                }
                // The ordering goes into vStringNoHold whether or not the UNION ALL branch was
                // written, so that builder always ends the combined text; BILL sorts by client,
                // holding type, ISIN name and ISIN code.
                if (vFormName == "BILL")
                {
                    vStringNoHold.AppendLine(" order by cclientboid,NHOLDINGTYPE,CISINSHORTNAME, CISINCODE ");
                }
                else
                {
                    // Other forms take their leading sort from vAddrQuery, which must supply the
                    // ORDER BY keyword and at least one key, because the fixed keys follow after a
                    // comma.
                    vStringNoHold.AppendLine("  " + vAddrQuery);
                    vStringNoHold.AppendLine(",NHOLDINGTYPE,CISINSHORTNAME, CISINCODE ");
                }

            }
        }
    }
}
