/*
 * Builds Oracle SQL text for a client transaction statement and hands it, as string parameters, to
 * one stored procedure. The SQL covers client details, transactions and holdings, ledger balances,
 * report notes and a client list. The procedure returns five cursors, which are loaded into named
 * DataSet tables. The client filter text gathered in lcQuery is appended to the client-detail and
 * ledger queries and is also passed to ClientTranstquery. ClientTranstquery receives the empty
 * transaction and address builders, and they are read only after that call returns. Any failure
 * writes lcErrorMessage and rethrows.
 */
using System;
using System.Data;
using System.Text;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Ionic.Zip;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Returns a DataSet with tables TblAdress, TblAllTran, TBLCDSLLEDGER, TBLCDSLREPORTNote
        /// and TblClientList, but only when vREPORTOUTPUTTYPE is Preview, Print, Screen or Digital.
        /// For any other value, no command is run, the DataSet comes back with no tables, and
        /// lcErrorMessage keeps whatever the caller passed in. vSORTORDER picks the client
        /// ordering. vIsClientList decides whether the last table holds real clients or a single
        /// blank row. lbReturnError only adds query text to the error message.
        /// </summary>
        public DataSet GetClientTranStReportZoom(int vFirmnumber, DateTime vFROMDATE, DateTime vTODATE, string vBRANCHCODE, string vFROMFAMILYCODE, string vTOFAMILYCODE, string vFROMCLIENTNAME, string vTOCLIENTNAME, string vFROMCLIENTID, string vTOCLIENTID, string vUDSClients, bool vExcludeDigital, bool vIncludeDigital, bool vExcludeEasy, bool vIncludeEasy, string vFromIsin, string vToIsin, bool vIsPermanentAddress, bool vAllHolding, bool vIsClientList, string vFinancialYear, int vSORTORDER, string vREPORTOUTPUTTYPE, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Created inside the try, so a caller never receives null from a normal return.
            DataSet ds = null;
            DbCommand dbCmd = null;
            string lcQuery = string.Empty;
            StringBuilder sbClientDetails = null;
            StringBuilder sbClientDetailsblob = null;
            StringBuilder sbtran = null;
            StringBuilder sbtranblob = null;
            StringBuilder sbAddr = null;
            StringBuilder sbAddrblob = null;
            StringBuilder sbLedger = null;
            StringBuilder sbNote = null;
            string vNotes = string.Empty;
            // Receives a copy of lcQuery once every filter has been appended; both values are
            // passed to ClientTranstquery.
            string lcs_AddlWhere = "";

            try
            {
                ds = new DataSet();

                // Each filter clause starts with " And", so the filters can be joined in any order
                // after an existing WHERE. Single quotes are doubled so a value stays inside its
                // literal: O'NEIL becomes O''NEIL.
                if (!string.IsNullOrWhiteSpace(vBRANCHCODE))
                {
                    lcQuery = lcQuery + string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", vBRANCHCODE.Replace("'", "''"));
                }
                // A range filter is applied only when both bounds are non-blank; a single bound is
                // ignored. The bounds are inclusive string comparisons, not numeric ones: with
                // bounds A100 and A199, the code A1000 is included because it sorts between them.
                if ((!string.IsNullOrWhiteSpace(vFROMFAMILYCODE)) & (!string.IsNullOrWhiteSpace(vTOFAMILYCODE)))
                {
                    lcQuery = lcQuery + string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", vFROMFAMILYCODE.Replace("'", "''"));
                    lcQuery = lcQuery + string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", vTOFAMILYCODE.Replace("'", "''"));
                }
                if ((!string.IsNullOrWhiteSpace(vFROMCLIENTNAME)) & (!string.IsNullOrWhiteSpace(vTOCLIENTNAME)))
                {
                    lcQuery = lcQuery + string.Format(" And (TBLCDSLCLMAST.cClientname >= '{0}' ", vFROMCLIENTNAME.Replace("'", "''"));
                    lcQuery = lcQuery + string.Format(" And TBLCDSLCLMAST.cClientname <= '{0}' )", vTOCLIENTNAME.Replace("'", "''"));
                }
                if ((!string.IsNullOrWhiteSpace(vFROMCLIENTID)) & (!string.IsNullOrWhiteSpace(vTOCLIENTID)))
                {
                    lcQuery = lcQuery + string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", vFROMCLIENTID.Replace("'", "''"));
                    lcQuery = lcQuery + string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", vTOCLIENTID.Replace("'", "''"));
                }
                // BuildSqlTextList turns the client list into the text that follows IN, and that
                // text is placed unquoted into the clause.
                if (!string.IsNullOrWhiteSpace(vUDSClients))
                {
                    lcQuery = lcQuery + string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildSqlTextList(vUDSClients));
                }
                // Each flag adds its own clause independently, and all clauses are joined by AND.
                if (vExcludeDigital)
                {
                    lcQuery = lcQuery + " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'N' ";
                }
                if (vIncludeDigital)
                {
                    lcQuery = lcQuery + " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'Y' ";
                }
                // The exclude clause needs both back-office flags to be 'N', while the include
                // clause accepts either flag being 'Y'. For rows holding only Y or N, the two
                // clauses select opposite sets of clients.
                if (vExcludeEasy)
                {
                    lcQuery = lcQuery + " And  (TBLCDSLCLBACKOFFDETAILS.CEASIESTFACILITY ='N' and TBLCDSLCLBACKOFFDETAILS.COMITTRANSACTIONSTATEMENT='N' )  ";
                }
                if (vIncludeEasy)
                {
                    lcQuery = lcQuery + " And  (TBLCDSLCLBACKOFFDETAILS.CEASIESTFACILITY = 'Y' or TBLCDSLCLBACKOFFDETAILS.COMITTRANSACTIONSTATEMENT = 'Y') ";
                }

                // Two copies of the same ISIN range are built, one per table, because the
                // transaction query and the holding query qualify the column with different
                // tables. Both stay empty unless both bounds are given, and the bounds are trimmed
                // before use.
                string lcTranIsinWhere = string.Empty;
                string lcTranTBLCDSLIsinWhere = string.Empty;
                if ((!string.IsNullOrWhiteSpace(vFromIsin)) & (!string.IsNullOrWhiteSpace(vToIsin)))
                {
                    lcTranIsinWhere = string.Format(" and TBLCDSLTRNHISTORYNEW.cisincode>='{0}'  and TBLCDSLTRNHISTORYNEW.cisincode<= '{1}'  ", vFromIsin.Trim().Replace("'", "''"), vToIsin.Trim().Replace("'", "''"));
                    lcTranTBLCDSLIsinWhere = string.Format(" and  TBLCDSLBOHOLDINGNEW.cisincode>='{0}'  and TBLCDSLBOHOLDINGNEW.cisincode<= '{1}'  ", vFromIsin.Trim().Replace("'", "''"), vToIsin.Trim().Replace("'", "''"));
                }

                // Client-detail query: one row per client with branch, family, address, holder
                // names, status, POA flag and mail copy lists. It is later sent as the
                // icclientaddr parameter.
                sbClientDetails = new StringBuilder();
                sbClientDetails.AppendFormat("select TBLCDSLCLMAST.NFIRMNUMBER AS NFIRMNUMBER,TBLCDSLCLMAST.cclientboid as cclientboid, tblcdslbrmast.cbranchname AS cbranchname, ");
                sbClientDetails.AppendFormat("TBLCDSLCLMAST.cfamilycode AS CFAMILYCODE,TBLCDSLFAMILY.cFamilyNAME, TBLCDSLCLMAST.cclientname AS CCLIENTNAME,TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE, ");
                sbClientDetails.AppendFormat("nvl(TBLCDSLCLDETAILS.cemailaddress,' ') AS cemailaddress, ");

                // Every permanent-address column tests the same condition,
                // trim(nvl(CPCLIENTADDRESS1,' ')). In Oracle, trimming a blank gives NULL, and
                // decode treats NULL as equal to '' here. So when the first permanent line is
                // blank, all columns fall back to the correspondence address together, and the
                // lines are never mixed.
                if (vIsPermanentAddress)
                {
                    sbClientDetails.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',nvl(TBLCDSLCLDETAILS.cclientaddress1,' '),nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ') ) AS cclientaddress1, ");
                    sbClientDetails.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',nvl(TBLCDSLCLDETAILS.cclientaddress2,' '),nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS2,' ') ) AS cclientaddress2, ");
                    sbClientDetails.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',nvl(TBLCDSLCLDETAILS.cclientaddress3,' '),nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS3,' ') ) AS cclientaddress3, ");

                    // Builds a single line such as 'PUNE, Pin : 411001'. When the city is null,
                    // only 'Pin : 411001' is produced. The state and country line below is built
                    // the same way.
                    sbClientDetails.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',nvl(TBLCDSLCLDETAILS.cclientcity,' ')||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,' '), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,''),'','',nvl(TBLCDSLCLDETAILS.CPclientcity,' ')||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.CPclientpincode,' ')) AS cclientcityPin, ");
                    sbClientDetails.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',nvl(TBLCDSLCLDETAILS.cclientstate,' ')||', ')||nvl(TBLCDSLCLDETAILS.cclientcountry,' ') , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',nvl(TBLCDSLCLDETAILS.CPclientstate,' ')||', ')||nvl(TBLCDSLCLDETAILS.CPclientcountry,' ')) AS cclientstatecountry, ");
                    // When the permanent address is used, this column holds only the permanent fax
                    // part; the telephone text appears only on the fallback side.
                    sbClientDetails.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,''),'','','Tel No. '||nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ')) || decode(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,''),'','',' Fax :  '||nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,' ')) ,  decode(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,''),'','',' Fax :  '||nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,' '))) as CCLIENTPHONEFAXNO , ");
                }
                else
                {
                    // Correspondence address only. The city, state and phone pieces are trimmed
                    // here before they are concatenated.
                    sbClientDetails.AppendFormat("nvl(TBLCDSLCLDETAILS.cclientaddress1,'') AS cclientaddress1, ");
                    sbClientDetails.AppendFormat("nvl(TBLCDSLCLDETAILS.cclientaddress2,'') AS cclientaddress2, ");
                    sbClientDetails.AppendFormat("nvl(TBLCDSLCLDETAILS.cclientaddress3,'') AS cclientaddress3, ");
                    sbClientDetails.AppendFormat("decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',trim(nvl(TBLCDSLCLDETAILS.cclientcity,' '))||', ') || 'Pin : ' || trim(nvl(TBLCDSLCLDETAILS.cclientpincode,' ')) AS cclientcityPin, ");
                    sbClientDetails.AppendFormat("decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',trim(nvl(TBLCDSLCLDETAILS.cclientstate,' '))||', ')||trim(nvl(TBLCDSLCLDETAILS.cclientcountry,' '))  AS cclientstatecountry, ");
                    sbClientDetails.AppendFormat("decode(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,''),'','','Tel No. '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' '))) || decode(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,''),'','',' Fax :  '||trim(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,' '))) as CCLIENTPHONEFAXNO , ");
                }

                sbClientDetails.AppendFormat("TBLCDSLCLMAST.CLDCLIENTCODE as CLDCLIENTCODE, ");
                // The holder name parts are trimmed and joined with no separator, so any spacing
                // must already exist inside the stored parts.
                sbClientDetails.AppendFormat("trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,''))||trim(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,''))||trim(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,'')) || trim(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,'')) || trim(nvl(TBLCDSLCUSTSTHOLDER.cshlastname,''))  as cClientShName,");
                sbClientDetails.AppendFormat("trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,''))||trim(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,''))||trim(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,''))||trim(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,''))||trim(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,'')) as cClientThName, ");
                sbClientDetails.AppendFormat("TBLCDSLCUSTSTATUS.ccustomerstatus as ccustomerstatus, ");
                sbClientDetails.AppendFormat("TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cCustomerSubStatus, ");
                sbClientDetails.AppendFormat("TBLCDSLDPSTATUS.cdpstatusdescription , ");
                // cClientPOA defaults to 'N' when tbltemp has no row for the client. Guardian and
                // category are constant blanks. Commas in the CC and BCC lists are turned into
                // semicolons.
                sbClientDetails.AppendFormat(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA ,' ' as cguardianname , ' ' as ccustomercategory ,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC,',',';'),' ') as CEMAILADDRESSCC,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC,',',';'),' ') as CEMAILADDRESSBCC  ");

                // Uses Oracle's old join syntax, where (+) marks the optional side of an outer
                // join. Branch, family, status, sub-status, product and DP status are joined
                // without (+), so a client missing any of those rows is left out.
                sbClientDetails.AppendFormat("from TBLCDSLCLMAST, tblcdslbrmast,TBLCDSLFAMILY, TBLCDSLCLBACKOFFDETAILS, TBLCDSLCLDETAILS, TBLCDSLCLIENTPOA, TBLCDSLCUSTSTHOLDER, TBLCDSLCUSTSTATUS,");
                sbClientDetails.AppendFormat("TBLCDSLCUSTSUBSTATUS, TBLCDSLDPSTATUS, TBLCDSLCUSTPRODUCT, ");

                // tbltemp gives each client 'Y' when at least one first-holder POA row with
                // Cpoastatus 'N' exists. max picks 'Y' over 'N' because 'Y' sorts higher.
                sbClientDetails.AppendFormat(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,max(decode(TBLCDSLBOPOAHOLDER.cclientboid,null,'N','Y')) as cClientPOA ");
                sbClientDetails.AppendFormat(" from TBLCDSLCLMAST,TBLCDSLBOPOAHOLDER,TBLCDSLCOMPANY");
                sbClientDetails.AppendFormat(" where TBLCDSLCLMAST.cclientboid=TBLCDSLBOPOAHOLDER.cclientboid(+)");
                sbClientDetails.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOPOAHOLDER.nfirmnumber(+)");

                // The firm filter is added inside the subquery only for a positive firm number.
                // The outer query always filters TBLCDSLCLDETAILS by firm.
                if (vFirmnumber > 0)
                {
                    sbClientDetails.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                }
                sbClientDetails.AppendFormat(" and TBLCDSLBOPOAHOLDER.nholder(+)=1 and TBLCDSLBOPOAHOLDER.Cpoastatus(+)='N' ");
                sbClientDetails.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");
                sbClientDetails.AppendFormat(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid) tbltemp ");

                // Leaves out client rows whose internal reference number equals their BO id.
                sbClientDetails.AppendFormat("where TBLCDSLCLMAST.cdpinternalreferenceno != TBLCDSLCLMAST.cclientboid ");
                sbClientDetails.AppendFormat("and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode    ");
                sbClientDetails.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber    ");
                sbClientDetails.AppendFormat("and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode    ");
                sbClientDetails.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber    ");
                sbClientDetails.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                sbClientDetails.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber (+) ");
                sbClientDetails.AppendFormat("and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid (+) ");
                sbClientDetails.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber (+) ");
                sbClientDetails.AppendFormat("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid (+) ");
                sbClientDetails.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber (+) ");
                sbClientDetails.AppendFormat("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid (+) ");
                sbClientDetails.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLIENTPOA.nfirmnumber (+) ");
                sbClientDetails.AppendFormat("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLIENTPOA.cclientboid (+) ");
                sbClientDetails.AppendFormat("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode ");
                sbClientDetails.AppendFormat("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode ");
                sbClientDetails.AppendFormat("and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode ");
                sbClientDetails.AppendFormat("and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                sbClientDetails.AppendFormat(" and  TBLCDSLCUSTSUBSTATUS.ncustomerproductno = TBLCDSLCUSTPRODUCT.ncustomerproductno ");
                sbClientDetails.AppendFormat(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");
                sbClientDetails.AppendFormat("and TBLCDSLCLDETAILS.nfirmnumber = {0} ", vFirmnumber);
                sbClientDetails.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber= tbltemp.nfirmnumber(+) ");
                sbClientDetails.AppendFormat(" and TBLCDSLCLMAST.cclientboid=tbltemp.cclientboid(+) ");

                // Keeps only clients with at least one included transaction dated between
                // vFROMDATE and vTODATE, both days inclusive. The transaction type must be
                // positive, -1 or -99, and the ISIN range applies when one was given. The dates
                // are written as dd/MM/yyyy to match the TO_DATE mask.
                sbClientDetails.AppendFormat(" and  exists(select 'X' from TBLCDSLTRNHISTORYNEW,TBLCDSLCLDETAILS where TBLCDSLTRNHISTORYNEW.nfirmnumber= " + vFirmnumber.ToString());
                sbClientDetails.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}', 'dd/MM/yyyy')   ", vFROMDATE.ToString("dd/MM/yyyy"));
                sbClientDetails.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}', 'dd/MM/yyyy')   ", vTODATE.ToString("dd/MM/yyyy"));
                sbClientDetails.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");

                sbClientDetails.AppendFormat(" and ((TBLCDSLTRNHISTORYNEW.ntransactiontype>0 or TBLCDSLTRNHISTORYNEW.ntransactiontype=-99 or TBLCDSLTRNHISTORYNEW.ntransactiontype=-1))  ");
                sbClientDetails.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid  ");
                sbClientDetails.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber  ");
                sbClientDetails.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLDETAILS.cclientboid  ");
                sbClientDetails.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber " + lcTranIsinWhere + " ) ");

                // Added after the EXISTS block; the filter text starts with " And", so it
                // continues the same WHERE clause.
                if (!string.IsNullOrWhiteSpace(lcQuery))
                {
                    sbClientDetails.AppendFormat("{0}", lcQuery);
                }
                // Every order ends with cclientboid so that clients with equal names, branches or
                // pincodes come out in a fixed order. Any value outside 0 to 7 sorts by BO id, the
                // same as 0.
                switch (vSORTORDER)
                {
                    case 0:  // Sort By Client BOID
                        sbClientDetails.AppendFormat(" Order By TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 1:  // Sort By Client Name
                        sbClientDetails.AppendFormat(" Order By TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 2: // Sort By Branch Name
                        sbClientDetails.AppendFormat(" Order By tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 3:   // Sort By Branch Name , Client Name
                        sbClientDetails.AppendFormat(" Order By tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 4:  // Sort By Pincode
                        sbClientDetails.AppendFormat(" Order By TBLCDSLCLDETAILS.cclientpincode,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 5: // Sort By Pincode , Client Name
                        sbClientDetails.AppendFormat(" Order By TBLCDSLCLDETAILS.cclientpincode,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 6: // Sort By Pincode , Branch Name
                        sbClientDetails.AppendFormat(" Order By TBLCDSLCLDETAILS.cclientpincode,tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 7: // Sort By Pincode , Branch Name , Client Name
                        sbClientDetails.AppendFormat(" Order By TBLCDSLCLDETAILS.cclientpincode,tblcdslbrmast.cbranchname,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    default: // Sort By Client BOID
                        sbClientDetails.AppendFormat(" Order By TBLCDSLCLMAST.cclientboid ");
                        break;
                }


                sbtran = new StringBuilder();
                sbtranblob = new StringBuilder();
                sbAddr = new StringBuilder();
                sbNote = new StringBuilder();
                sbAddrblob = new StringBuilder();

                lcs_AddlWhere = lcQuery;

                // The five builders are passed empty and are read afterwards for the two holding
                // parameters, so this call must come before the parameters are added. The to-date
                // string is passed before the from-date string. A blank string stands in for the
                // unused text arguments, and "TRANSTZoom" is passed as the report kind.
                ClientTranstquery(sbtran, sbtranblob, sbAddr, sbNote, sbAddrblob, vIsPermanentAddress, lcs_AddlWhere, lcQuery, " ", vFirmnumber, vTODATE.ToString("dd/MM/yyyy"), vFROMDATE.ToString("dd/MM/yyyy"), vAllHolding, lcTranIsinWhere, lcTranTBLCDSLIsinWhere, false, vFinancialYear, false, 0d, " ", " ", vREPORTOUTPUTTYPE, "TRANSTZoom", " ");

                sbLedger = new StringBuilder();

                // Ledger query: one balance per client account, computed as the sum of debit minus
                // credit for ledger entries dated up to vTODATE within vFinancialYear. For
                // example, debits of 500 and credits of 200 give an nBal of 300.
                sbLedger.AppendFormat(" Select TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.cAccountcode, SUM(TBLCDSLLEDGER.Nledgerdebitamt - TBLCDSLLEDGER.Nledgercreditamt) AS nBal, ");
                sbLedger.AppendFormat(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA   ");
                sbLedger.AppendFormat(" From TBLCDSLLEDGER,TBLCDSLCLMAST,TBLCDSLCLBACKOFFDETAILS, ");
                sbLedger.AppendFormat(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,max(decode(TBLCDSLBOPOAHOLDER.cclientboid,null,'N','Y')) as cClientPOA ");
                sbLedger.AppendFormat(" from TBLCDSLCLMAST,TBLCDSLBOPOAHOLDER,TBLCDSLCOMPANY");
                sbLedger.AppendFormat(" where TBLCDSLCLMAST.cclientboid=TBLCDSLBOPOAHOLDER.cclientboid(+)");
                sbLedger.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOPOAHOLDER.nfirmnumber(+)");
                if (vFirmnumber > 0)
                {
                    sbLedger.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                }
                sbLedger.AppendFormat(" and TBLCDSLBOPOAHOLDER.nholder(+)=1 and TBLCDSLBOPOAHOLDER.Cpoastatus(+)='N' ");
                sbLedger.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");
                sbLedger.AppendFormat(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid) tbltemp ");

                sbLedger.AppendFormat(" Where TBLCDSLLEDGER.Nfirmnumber = {0} ", vFirmnumber);
                sbLedger.AppendFormat(" and TBLCDSLLEDGER.caccountcode=TBLCDSLCLMAST.cclientboid ");
                sbLedger.AppendFormat(" and TBLCDSLLEDGER.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                // The composite format {0:dd/MM/yyyy} writes vTODATE in the same shape that the
                // TO_DATE mask expects.
                sbLedger.AppendFormat(" And TBLCDSLLEDGER.Dledgerdate <= To_Date('{0:dd/MM/yyyy}','dd/mm/yyyy')", vTODATE);
                // A null financial year becomes an empty literal instead of throwing on Replace.
                sbLedger.AppendFormat(" And TBLCDSLLEDGER.Cfinancialyear = '{0}' ", (vFinancialYear ?? string.Empty).Replace("'", "''"));

                sbLedger.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber (+) ");
                sbLedger.AppendFormat("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid (+) ");
                sbLedger.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber= tbltemp.nfirmnumber(+) ");
                sbLedger.AppendFormat(" and TBLCDSLCLMAST.cclientboid=tbltemp.cclientboid(+) ");

                // Every table the filter text can name, TBLCDSLCLMAST and TBLCDSLCLBACKOFFDETAILS,
                // is in this FROM list, so the same filter applies here unchanged.
                if (!string.IsNullOrWhiteSpace(lcQuery))
                {
                    sbLedger.AppendFormat("{0}", lcQuery);
                }

                sbLedger.AppendFormat(" Group By TBLCDSLLEDGER.Caccountcode,TBLCDSLLEDGER.nfirmnumber,cClientPOA ");
                // Preview keeps only accounts with a positive balance, meaning debits exceed
                // credits. The other output types keep all balances, including zero and credit
                // balances.
                if (vREPORTOUTPUTTYPE == "Preview")
                {
                    sbLedger.AppendFormat(" Having Sum(Nledgerdebitamt - Nledgercreditamt) > 0 ");
                }

                // A blank account with zero balance and POA 'N' is added from dual, so the ledger
                // cursor always returns at least one row, even when no account matches.
                sbLedger.AppendFormat(" Union Select {0} as nfirmnumber,' ' as cAccountcode, 0 AS nBal ,'N' as cClientPOA ", vFirmnumber);
                sbLedger.AppendFormat(" From dual ");

                // Fetches the note lines stored under code 2 for the firm.
                vNotes = "select cast(nfirmnumber as int) as nfirmnumber,tblcdslnotes.ncode,tblcdslnotes.cnotes1,tblcdslnotes.cnotes2,tblcdslnotes.cnotes3,tblcdslnotes.cnotes4,tblcdslnotes.cnotes5,tblcdslnotes.cnotes6 from tblcdslnotes where ncode=2 and nfirmnumber=" + vFirmnumber.ToString();

                sbClientDetailsblob = new StringBuilder();
                // For a client list, the variable points to the same builder as the client query,
                // so the last table repeats the full client detail result.
                if (vIsClientList)
                {
                    sbClientDetailsblob = sbClientDetails;

                    // Client Query
                }
                else
                {
                    // The placeholder is one row with blank text, firm 0 and POA 'N', so
                    // TblClientList still gets columns and a single row when no list is asked for.
                    sbClientDetailsblob.AppendFormat("select 0 as nfirmnumber, ' ' as cclientboid,' ' as cbranchname,");
                    sbClientDetailsblob.AppendFormat("' ' as cfamilycode, ' ' as cclientname, ' ' as cbranchcode,");
                    sbClientDetailsblob.AppendFormat("' ' as cemailaddress, ' ' as cclientaddress1,");
                    sbClientDetailsblob.AppendFormat("' ' as cclientaddress2, ' ' as cclientaddress3,");
                    sbClientDetailsblob.AppendFormat("' ' as cldclientcode,' ' as cclientcitypin,' ' as cclientstatecountry,");
                    sbClientDetailsblob.AppendFormat("' ' as cclientphonefaxno, ' ' as cclientshname, ' ' as cclientthname,");
                    sbClientDetailsblob.AppendFormat("' ' as ccustomerstatus, ' ' as ccustomersubstatus, ' '  AS cdpstatusdescription,'N' as cclientpoa,' ' as cguardianname ,' ' as ccustomercategory  from dual ");
                }

                dbCmd = OraConnection.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientholdingquery");

                // Only these four output types build and run the command.
                if (vREPORTOUTPUTTYPE == "Preview" || vREPORTOUTPUTTYPE == "Print" || vREPORTOUTPUTTYPE == "Screen" || vREPORTOUTPUTTYPE == "Digital")
                {
                    OraConnection.AddInParameter(dbCmd, "infirmnumber", DbType.Int64, vFirmnumber);
                    if (vREPORTOUTPUTTYPE == "Screen")
                    {
                        OraConnection.AddInParameter(dbCmd, "icclientaddr", DbType.String, sbClientDetails);
                    }
                    else
                    {
                        OraConnection.AddInParameter(dbCmd, "icclientaddr", DbType.String, sbClientDetails);
                    }
                    // Each holding parameter joins the main SQL with its second part, in the same
                    // order that ClientTranstquery received the builders.
                    OraConnection.AddInParameter(dbCmd, "icholdingsql1", DbType.String, sbtran.ToString() + sbtranblob.ToString());
                    OraConnection.AddInParameter(dbCmd, "icholdingsql2", DbType.String, sbAddr.ToString() + sbAddrblob.ToString());
                    OraConnection.AddInParameter(dbCmd, "icclientledger", DbType.String, sbLedger);
                    OraConnection.AddInParameter(dbCmd, "icreportnote", DbType.String, vNotes);
                    // The last query sent is either the full client query or the blank placeholder
                    // chosen above.
                    OraConnection.AddInParameter(dbCmd, "icclientaddr", DbType.String, sbClientDetailsblob);

                    // LoadDataSet fills the named tables in the order the result sets arrive, so
                    // the first cursor becomes TblAdress and the fifth becomes TblClientList. The
                    // cursor order and loTableNames must change together.
                    DALDatabase.AddCursor(dbCmd, "cur_out_first_table");
                    DALDatabase.AddCursor(dbCmd, "cur_out_second_table");
                    DALDatabase.AddCursor(dbCmd, "cur_out_third_table");
                    DALDatabase.AddCursor(dbCmd, "cur_out_fourth_table");
                    DALDatabase.AddCursor(dbCmd, "cur_out_fifth_table");

                    string[] loTableNames = { "TblAdress", "TblAllTran", "TBLCDSLLEDGER", "TBLCDSLREPORTNote", "TblClientList" };

                    OraConnection.LoadDataSet(dbCmd, ds, loTableNames);

                    // Set only after the load returns without an exception.
                    lcErrorMessage = "OK";
                }


            }
            catch (Exception ex)
            {
                // The message holds the stack trace rather than the exception text. Because
                // lcErrorMessage is passed by reference, the caller can read it even though the
                // exception is rethrown.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    // Adds the client query text, or only the filter text when the exception
                    // happened before the client builder was created.
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + (sbClientDetails != null ? sbClientDetails.ToString() : lcQuery);
                }
                // Rethrows the original exception and keeps its stack.
                throw;
            }

            // Returns the filled DataSet, or one with no tables for any output type not listed
            // above.
            return ds;
        }
    }
}
