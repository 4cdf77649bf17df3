/*
 * Builds Oracle SQL for freeze/unfreeze letters and client-fee letters. Each area has two methods:
 * a report method that returns a DataSet, and a client-list method that returns a DataTable. The
 * report methods build a client filter string from the selection options, then add it to a joined
 * main query. They queue that query and a signatory query as the named tables "TblMain" and
 * "TblAuthSign" through a list of lcQueryList entries passed to ExecuteQueryUsingThread, and
 * return the loDataSet field that the class holds. The list methods run one query through
 * ExecuteDataTable. All four methods catch exceptions, put the message and stack trace into
 * lcErrorMessage, and return null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelraVio;


namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    {

        #region FreezeUnfreeze

        /// <summary>
        /// Returns the freeze records whose initiation date falls in the range, together with
        /// client address and branch data, the related unfreeze date and readable lookup texts. The
        /// same client filters used by the other letter reports are applied. vSortorder is
        /// accepted, but the ordering here is fixed by column position.
        /// </summary>
        public DataSet GetReportDataForFrUnfrLetterData(int vFirmnumber, string vBRANCHCODE, string vGROUPCODE, string vFROMFAMILYCODE, string vTOFAMILYCODE, string lcUdsClients, bool lbCodeWise, string lcClientBoIdFrom, string lcClientBoIdTo, bool lbAlpha, string lcClientNameFrom, string lcClientNameTo, bool lbNone, DateTime ldDateFrom, DateTime ldDateTo, int vSortorder, bool vIsbranchlog, string vFiancialyear, string vUser, ref string lcErrorMessage, bool lbReturnError = false)
        {

            string lcFilterc = string.Empty;
            StringBuilder loCommand = null, loCommand2 = null;
            
            try
            {
                loCommand = new StringBuilder();             
                loCommand2 = new StringBuilder();


                // The filters use short-circuit && and escape values through SqlText and
                // SqlInList. Otherwise they follow the same gating rules: a name range needs
                // lbAlpha, a BO id range needs lbCodeWise, and an explicit list needs lbNone.
                if (!string.IsNullOrWhiteSpace(lcClientNameFrom) && !string.IsNullOrWhiteSpace(lcClientNameTo) && lbAlpha)
                {
                    lcFilterc += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", SqlText(lcClientNameFrom));
                    lcFilterc += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", SqlText(lcClientNameTo));
                }

                if (!string.IsNullOrWhiteSpace(lcClientBoIdFrom) && !string.IsNullOrWhiteSpace(lcClientBoIdTo) && lbCodeWise)
                {
                    lcFilterc += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", SqlText(lcClientBoIdFrom));
                    lcFilterc += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", SqlText(lcClientBoIdTo));
                }
                if (!string.IsNullOrWhiteSpace(lcUdsClients) && lbNone)
                {
                    lcFilterc += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", SqlInList(lcUdsClients));
                }

                if (!string.IsNullOrWhiteSpace(vBRANCHCODE))
                    lcFilterc += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", SqlText(vBRANCHCODE));

                if (!string.IsNullOrWhiteSpace(vGROUPCODE))
                    lcFilterc += string.Format(" And TBLCDSLCLMAST.cgroupcode = '{0}' ", SqlText(vGROUPCODE));

                if (!string.IsNullOrWhiteSpace(vFROMFAMILYCODE) && !string.IsNullOrWhiteSpace(vTOFAMILYCODE))
                {
                    lcFilterc += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", SqlText(vFROMFAMILYCODE));
                    lcFilterc += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", SqlText(vTOFAMILYCODE));
                }


                // The branch-login fragment opens a parenthesis that is only closed in the union
                // line below, so these two appends must stay together.
                if (vIsbranchlog)
                {
                    lcFilterc += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", SqlText(vFiancialyear), vFirmnumber, SqlText(vUser));
                    lcFilterc += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, SqlText(vUser));

                }


                // Column positions matter, because the ORDER BY below refers to a column by its
                // number. The third column is cclientname, so inserting a column before it changes
                // the sort.
                loCommand.AppendLine(" select t.nfirmnumber, ");
                loCommand.AppendLine("        t.cclientboid,   TBLCDSLCLMAST.cclientname,                                                              ");
                  loCommand.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                    loCommand.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,''))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                loCommand.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO,tblcdslcldetails.cclientpincode , ");
                loCommand.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,tblcdslcldetails.citpannumber,TBLCDSLCLMAST.cbranchcode,tblcdslbrmast.cbranchname,  ");
                loCommand.AppendLine("        tblcdslclmast.cldclientcode,                                                ");
                loCommand.AppendLine("        tblcdslclmast.cbranchcode,                                                  ");
                loCommand.AppendLine("        tblcdslbrmast.cbranchname,                                                  ");
                loCommand.AppendLine("        t.cfreezeintrefno,                                                          ");
                loCommand.AppendLine("        t.nfreezeid,                                                                ");
                loCommand.AppendLine("        t.nfreezeacttype,tblcdslfreezeactivationtype.cfreezeactivationtype,         ");
                loCommand.AppendLine("        t.nfreezesuboption,tblcdslfreezesuboption.cfreezesuboption,                 ");
                loCommand.AppendLine("        t.dfreezeinitdate,                                                          ");
                loCommand.AppendLine("        t.dfreezeactdate,                                                           ");
                loCommand.AppendLine("        t.nfreezereasoncode,                                                        ");
                loCommand.AppendLine("        tblcdslfreezereason.cfreezereason,                                          ");
                loCommand.AppendLine("        t.nfreezeinitiatedby,                                                       ");
                loCommand.AppendLine("        tblcdslfreezeinitiatedby.cfreezeinitiatedby,                                ");
                // Maps the one-letter freeze status to a label. A code not listed here yields null
                // in cstatus.
                loCommand.AppendLine("        case                                                                        ");
                loCommand.AppendLine("          when t.cfreezestatus = 'A' then                                           ");
                loCommand.AppendLine("           'Active'                                                                 ");
                loCommand.AppendLine("          when t.cfreezestatus = 'P' then                                           ");
                loCommand.AppendLine("           'Pending'                                                                ");
                loCommand.AppendLine("          when t.cfreezestatus = 'U' then                                           ");
                loCommand.AppendLine("           'Unfreeze'                                                               ");
                loCommand.AppendLine("          when t.cfreezestatus = 'L' then                                           ");
                loCommand.AppendLine("           'cancel'                                                                 ");
                loCommand.AppendLine("          when t.cfreezestatus = 'F' then                                           ");
                loCommand.AppendLine("           'Failure'                                                                ");
                loCommand.AppendLine("          when t.cfreezestatus = 'C' then                                           ");
                loCommand.AppendLine("           'closed'                                                                 ");
                loCommand.AppendLine("          when t.cfreezestatus = 'N' then                                           ");
                loCommand.AppendLine("           'cancelled due to Auto CA'                                               ");
                loCommand.AppendLine("          when t.cfreezestatus = 'T' then                                           ");
                loCommand.AppendLine("           'Transfer due to auto CA'                                                ");
                loCommand.AppendLine("          when t.cfreezestatus = 'D' then                                           ");
                loCommand.AppendLine("           'Closed due to Auto CA'                                                  ");
                loCommand.AppendLine("        end cstatus,                                                                ");
                // dunfreezedate comes from the outer-joined unfreeze table, so it is null for
                // freezes that have no matching unfreeze row.
                loCommand.AppendLine("        m.dunfreezedate  ,tblcdslfreezedfor.cfreezedfor                             ");
                loCommand.AppendLine("   from tblcdslclfreeze          t,                                                 ");
                loCommand.AppendLine("        tblcdslclunfreeze        m,                                                 ");
                loCommand.AppendLine("         TBLCDSLCOMPANY, TBLCDSLCLDETAILS, TBLCDSLCLMAST,tblcdslbrmast,             ");
                loCommand.AppendLine("        tblcdslfreezeinitiatedby,                                                   ");
                loCommand.AppendLine("        tblcdslfreezereason,                                                        ");
                loCommand.AppendLine("        tblcdslfreezeactivationtype,                                                ");
                loCommand.AppendLine("        tblcdslfreezesuboption  ,tblcdslfreezedfor                                  ");
                // The unfreeze row is matched on firm, client and freeze id together. Because it
                // is an outer join, each freeze yields one row for every matching unfreeze row, or
                // one row with nulls if there is none.
                loCommand.AppendFormat("  where t.nfirmnumber = {0} ", vFirmnumber);
                loCommand.AppendLine("    and t.nfirmnumber = m.nfirmnumber(+)                                            ");
                loCommand.AppendLine("    and t.cclientboid = m.cclientboid(+)                                            ");
                loCommand.AppendLine("    and t.nfreezeid = m.nfreezeid(+)                                                ");
                loCommand.AppendLine("    and t.nfirmnumber = tblcdslclmast.nfirmnumber                                   ");
                loCommand.AppendLine("    and t.cclientboid = tblcdslclmast.cclientboid                                   ");
                // The initiation date bounds are inclusive and use the same dd/MM/yyyy to
                // dd/mm/yyyy round trip as the other queries.
                loCommand.AppendFormat("  and t.dfreezeinitdate>= to_date('{0}','dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                loCommand.AppendFormat("  and  t.dfreezeinitdate<= to_date('{0}','dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                loCommand.AppendLine("    and tblcdslclmast.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                       ");
                loCommand.AppendLine("    and tblcdslclmast.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber                                   ");
                loCommand.AppendLine("    and tblcdslclmast.cclientboid = TBLCDSLCLDETAILS.cclientboid                                   ");
                loCommand.AppendLine("    and tblcdslclmast.nfirmnumber = tblcdslbrmast.nfirmnumber                       ");
                loCommand.AppendLine("    and tblcdslclmast.cbranchcode = tblcdslbrmast.cbranchcode                       ");
                // The reason, initiator, activation type, sub-option and "freezed for" lookups are
                // all outer joins, so a code missing from its lookup table gives a null
                // description instead of dropping the freeze.
                loCommand.AppendLine("    and t.nfreezereasoncode = tblcdslfreezereason.nfreezereasoncode(+)              ");
                loCommand.AppendLine("    and t.nfreezeinitiatedby =tblcdslfreezeinitiatedby.nfreezeinitiatedbycode(+)    ");
                loCommand.AppendLine("    and t.nfreezeacttype=tblcdslfreezeactivationtype.nfreezeactivationtypecode(+)   ");
                loCommand.AppendLine("    and t.nfreezesuboption=tblcdslfreezesuboption.nfreezesuboptioncode  (+)          ");
                    loCommand.AppendLine("    and t.nfreezedforcode=tblcdslfreezedfor.nfreezedforcode(+)    ");

                // The client filter comes after every join condition. Each of its fragments starts
                // with "And", which it needs in order to follow the last condition.
                if (!string.IsNullOrWhiteSpace(lcFilterc))
                {
                    loCommand.AppendLine(lcFilterc);
                }


                // Sorts by the third select column, cclientname.
                loCommand.AppendLine(" Order by 3 ");
                lcErrorMessage = "OK";

           
                // This signatory query uses report code 0, unlike the dormant letter, which uses
                // 20.
                loCommand2.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                loCommand2.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                loCommand2.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", vFirmnumber);
                loCommand2.AppendFormat(" and TBLCDSLREPORT.nreportcode=0 ");

                // Each entry pairs a query with the table name that the caller reads it under. The
                // main data goes first and the signatories second.
                List<lcQueryList> lolcQuery = new List<lcQueryList>();

                lcQueryList lolcQuery1 = new lcQueryList();
                lcQueryList lolcQuery2 = new lcQueryList();


                lolcQuery1.lcQuery = loCommand.ToString();
                lolcQuery1.lcTableName = "TblMain";

                lolcQuery2.lcQuery = loCommand2.ToString();
                lolcQuery2.lcTableName = "TblAuthSign";


                lolcQuery.Add(lolcQuery1);
                lolcQuery.Add(lolcQuery2);

                ExecuteQueryUsingThread(lolcQuery);
                
                // This resets the "OK" set earlier. With lbReturnError set, both query texts are
                // appended on separate lines.
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " +loCommand.ToString() + Environment.NewLine + loCommand2.ToString();
                }
                // The loDataSet field is returned rather than a new set, so every call on the same
                // RptLetters instance returns the same DataSet object.
                return loDataSet;
            }
            catch (Exception loException)
            {
                // Any failure while building or running the queries returns null instead of
                // throwing, so callers must check for null and read lcErrorMessage.
                lcErrorMessage = loException.Message + Environment.NewLine + loException.StackTrace.ToString();
                return null;
            }
            finally
            {
            }
        }



        /// <summary>
        /// Lists one row per freeze record initiated in the date range, with client status and
        /// account dates. A client with several freezes in the range appears several times, since
        /// the query has no DISTINCT.
        /// </summary>
        public DataTable GetClientListForFrUnfrletter(int lnFirmNumber, DateTime ldFromDate, DateTime ldToDate, Boolean vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            string lcQuery = string.Empty;
            try
            {

               
                lcQuery = " select t.nfirmnumber, ";
                lcQuery += "  TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate,TBLCDSLCLMAST.cclientstatus   ";
                lcQuery += "  from tblcdslclfreeze          t,                                                 ";
                lcQuery += "       tblcdslclmast,TBLCDSLDPSTATUS   ,TBLCDSLCLDETAILS                           ";
                lcQuery += string.Format(" where t.nfirmnumber = {0} ", lnFirmNumber);
                lcQuery += "   and t.nfirmnumber = tblcdslclmast.nfirmnumber                                   ";
                lcQuery += "   and t.cclientboid = tblcdslclmast.cclientboid                                   ";
                lcQuery += string.Format("   and t.dfreezeinitdate>= to_date('{0}','dd/mm/yyyy') ",ldFromDate.ToString("dd/MM/yyyy"));
                lcQuery += string.Format("   and  t.dfreezeinitdate<= to_date('{0}','dd/mm/yyyy') ",ldToDate.ToString("dd/MM/yyyy"));
                lcQuery += "   and tblcdslclmast.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber                       ";
                lcQuery += "   and tblcdslclmast.cclientboid = TBLCDSLCLDETAILS.cclientboid                       ";
                // The status table is an inner join here, so a client whose status code has no row
                // in TBLCDSLDPSTATUS is left out of the list.
                lcQuery += "   and tblcdslclmast.cclientstatus =  TBLCDSLDPSTATUS.CDPSTATUS                      ";
                
                if (vIsBranchlogin)
                {
                    // Adds the same branch-login restriction as the report method, and its two
                    // fragments must likewise stay together to balance the parentheses.
                    lcQuery += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}' ", SqlText(vFinancialyear), lnFirmNumber, SqlText(vUsername));
                    lcQuery += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", lnFirmNumber, SqlText(vUsername));
                }

                // Sorts by the third column, cClientName.
                lcQuery += string.Format("Order by 3 ");
                lcErrorMessage = "OK";

                return ExecuteDataTable(lcQuery);
            }
            catch (Exception loException)
            {
                lcErrorMessage = loException.Message + Environment.NewLine + loException.StackTrace.ToString();
                return null;
            }
            finally
            {
            }
        }
        #endregion

        #region Clientfees

        /// <summary>
        /// Returns the fee assignments whose start date falls in the range, with client address and
        /// branch data and the fee description. It uses the same client filters and signatory table
        /// as the freeze report. vSortorder is accepted, but the ordering is fixed by column
        /// position.
        /// </summary>
        public DataSet GetReportDataForClientfees(int vFirmnumber, string vBRANCHCODE, string vGROUPCODE, string vFROMFAMILYCODE, string vTOFAMILYCODE, string lcUdsClients, bool lbCodeWise, string lcClientBoIdFrom, string lcClientBoIdTo, bool lbAlpha, string lcClientNameFrom, string lcClientNameTo, bool lbNone, DateTime ldDateFrom, DateTime ldDateTo, int vSortorder, bool vIsbranchlog, string vFiancialyear, string vUser, ref string lcErrorMessage, bool lbReturnError = false)
        {

            string lcFilterc = string.Empty;
            StringBuilder loCommand = null, loCommand2 = null;

            try
            {
                loCommand = new StringBuilder();
                loCommand2 = new StringBuilder();


                // These filters are identical to the freeze report's filters, so a change to one
                // set usually needs the same change in the other.
                if (!string.IsNullOrWhiteSpace(lcClientNameFrom) && !string.IsNullOrWhiteSpace(lcClientNameTo) && lbAlpha)
                {
                    lcFilterc += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", SqlText(lcClientNameFrom));
                    lcFilterc += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", SqlText(lcClientNameTo));
                }

                if (!string.IsNullOrWhiteSpace(lcClientBoIdFrom) && !string.IsNullOrWhiteSpace(lcClientBoIdTo) && lbCodeWise)
                {
                    lcFilterc += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", SqlText(lcClientBoIdFrom));
                    lcFilterc += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", SqlText(lcClientBoIdTo));
                }
                if (!string.IsNullOrWhiteSpace(lcUdsClients) && lbNone)
                {
                    lcFilterc += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", SqlInList(lcUdsClients));
                }

                if (!string.IsNullOrWhiteSpace(vBRANCHCODE))
                    lcFilterc += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", SqlText(vBRANCHCODE));

                if (!string.IsNullOrWhiteSpace(vGROUPCODE))
                    lcFilterc += string.Format(" And TBLCDSLCLMAST.cgroupcode = '{0}' ", SqlText(vGROUPCODE));

                if (!string.IsNullOrWhiteSpace(vFROMFAMILYCODE) && !string.IsNullOrWhiteSpace(vTOFAMILYCODE))
                {
                    lcFilterc += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", SqlText(vFROMFAMILYCODE));
                    lcFilterc += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", SqlText(vTOFAMILYCODE));
                }


                if (vIsbranchlog)
                {
                    lcFilterc += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", SqlText(vFiancialyear), vFirmnumber, SqlText(vUser));
                    lcFilterc += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, SqlText(vUser));

                }


                loCommand.AppendLine(" select t.nfirmnumber, ");
                loCommand.AppendLine("        t.cclientboid,   TBLCDSLCLMAST.cclientname,                                                              ");
                loCommand.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,'')) as CCLIENTADDRESS1,initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS2,'')) as CCLIENTADDRESS2 , initcap(nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS3,'')) as CCLIENTADDRESS3, ");
                loCommand.AppendLine(" initcap(TBLCDSLCLDETAILS.CCLIENTCITY) as CCLIENTCITY,initcap(TBLCDSLCLDETAILS.CCLIENTSTATE) as CCLIENTSTATE,initcap(TBLCDSLCLDETAILS.cclientcountry) as cclientcountry,  decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,''))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,'')  AS cclientcityPin, ");
                loCommand.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ') as CCLIENTTELEPHONENO, ");
                loCommand.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientfaxno,' ') as cclientfaxno, TBLCDSLCLDETAILS.cemailaddress,tblcdslcldetails.citpannumber,TBLCDSLCLMAST.cbranchcode,tblcdslbrmast.cbranchname,  ");
                loCommand.AppendLine("        tblcdslclmast.cldclientcode,                                                ");
                loCommand.AppendLine("        tblcdslclmast.cbranchcode,                                                  ");
                loCommand.AppendLine("        tblcdslbrmast.cbranchname,                                                  ");
                // The fee columns come from the client fee table, with the description taken from
                // the joined fee master table.
                loCommand.AppendLine("  t.cfeesmaincode, t.dfromdate, t.dtodate, tblcdslclfees.cfeesdescription   ");
                loCommand.AppendLine("   from tblcdslcustfee  t,                                                 ");
                loCommand.AppendLine("        tblcdslclfees,                                               ");
                loCommand.AppendLine("         TBLCDSLCOMPANY, TBLCDSLCLDETAILS, TBLCDSLCLMAST,tblcdslbrmast           ");
                // These AppendFormat calls add no newline, so the fragments run together on one
                // line. Each one starts with spaces to keep the SQL keywords apart, and any text
                // added here needs the same leading space.
                loCommand.AppendFormat("  where t.nfirmnumber = {0} ", vFirmnumber);
                loCommand.AppendFormat("   and t.cfeesmaincode = tblcdslclfees.cfeesmaincode       ", new object[0]);
                loCommand.AppendFormat("   and t.nfirmnumber = tblcdslclfees.nfirmnumber         ", new object[0]);
                // Only fee master rows with fee code 2 and a to-date equal to that literal are
                // joined. A fee main code with no such row produces no output rows.
                loCommand.AppendFormat("   and tblcdslclfees.nfeescode = 2                       ", new object[0]);
                loCommand.AppendFormat("   and tblcdslclfees.dtodate = '31dec2999'               ", new object[0]);
                loCommand.AppendLine("    and t.nfirmnumber = tblcdslclmast.nfirmnumber                                   ");
                loCommand.AppendLine("    and t.cclientboid = tblcdslclmast.cclientboid                                   ");
                // The range is tested on the fee's start date only, and both ends are inclusive.
                loCommand.AppendFormat("  and t.dfromdate >= to_date('{0}','dd/mm/yyyy') ", ldDateFrom.ToString("dd/MM/yyyy"));
                loCommand.AppendFormat("  and  t.dfromdate <= to_date('{0}','dd/mm/yyyy') ", ldDateTo.ToString("dd/MM/yyyy"));
                loCommand.AppendLine("    and tblcdslclmast.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                       ");
                loCommand.AppendLine("    and tblcdslclmast.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber                                   ");
                loCommand.AppendLine("    and tblcdslclmast.cclientboid = TBLCDSLCLDETAILS.cclientboid                                   ");
                loCommand.AppendLine("    and tblcdslclmast.nfirmnumber = tblcdslbrmast.nfirmnumber                       ");
                loCommand.AppendLine("    and tblcdslclmast.cbranchcode = tblcdslbrmast.cbranchcode                       ");

                if (!string.IsNullOrWhiteSpace(lcFilterc))
                {
                    loCommand.AppendLine(lcFilterc);
                }


                // Sorts by the second select column, cclientboid, unlike the freeze report, which
                // sorts by name.
                loCommand.AppendLine(" Order by 2 ");
                lcErrorMessage = "OK";
               

                // The signatory query matches the one in the freeze report, with report code 0.
                loCommand2.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                loCommand2.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                loCommand2.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", vFirmnumber);
                loCommand2.AppendFormat(" and TBLCDSLREPORT.nreportcode=0 ");

                List<lcQueryList> lolcQuery = new List<lcQueryList>();

                lcQueryList lolcQuery1 = new lcQueryList();
                lcQueryList lolcQuery2 = new lcQueryList();


                lolcQuery1.lcQuery = loCommand.ToString();
                lolcQuery1.lcTableName = "TblMain";

                lolcQuery2.lcQuery = loCommand2.ToString();
                lolcQuery2.lcTableName = "TblAuthSign";


                lolcQuery.Add(lolcQuery1);
                lolcQuery.Add(lolcQuery2);

                ExecuteQueryUsingThread(lolcQuery);
              

                // The message follows the same rules as the freeze report: "OK", with the two
                // queries appended when lbReturnError is set.
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + loCommand.ToString() + Environment.NewLine + loCommand2.ToString();
                }
                // The same shared loDataSet instance is returned here as from the freeze report.
                return loDataSet;
            }
            catch (Exception loException)
            {
                lcErrorMessage = loException.Message + Environment.NewLine + loException.StackTrace.ToString();
                return null;
            }
            finally
            {
            }
        }


        /// <summary>
        /// Lists the clients that have a fee assignment starting in the date range. It follows the
        /// same pattern as the freeze client list, but reads from the client fee table.
        /// </summary>
        public DataTable GetClientListForClientfeesletter(int lnFirmNumber, DateTime ldFromDate, DateTime ldToDate, Boolean vIsBranchlogin, string vFinancialyear, string vUsername, ref string lcErrorMessage)
        {
            string lcQuery = string.Empty;
            try
            {

                
                // DISTINCT is needed here because a client can have several fee rows in the range.
                // Since every selected column is at client level, each client then appears once.
                lcQuery = " select distinct t.nfirmnumber, ";
                lcQuery += "  TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate,TBLCDSLCLMAST.cclientstatus   ";
                lcQuery += "  from tblcdslcustfee 	  t,                                                 ";
                lcQuery += "  tblcdslclmast,TBLCDSLDPSTATUS   ,TBLCDSLCLDETAILS                           ";
                lcQuery += string.Format(" where t.nfirmnumber = {0} ", lnFirmNumber);
                lcQuery += "   and t.nfirmnumber = tblcdslclmast.nfirmnumber                                   ";
                lcQuery += "   and t.cclientboid = tblcdslclmast.cclientboid                                   ";
                lcQuery += string.Format("   and t.dfromdate>= to_date('{0}','dd/mm/yyyy') ", ldFromDate.ToString("dd/MM/yyyy"));
                lcQuery += string.Format("   and  t.dfromdate<= to_date('{0}','dd/mm/yyyy') ", ldToDate.ToString("dd/MM/yyyy"));
                lcQuery += "   and tblcdslclmast.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber                       ";
                lcQuery += "   and tblcdslclmast.cclientboid = TBLCDSLCLDETAILS.cclientboid                       ";
                // This is an inner join on the status table, so clients whose status has no
                // description row are left out.
                lcQuery += "   and tblcdslclmast.cclientstatus =  TBLCDSLDPSTATUS.CDPSTATUS                      ";
                
                if (vIsBranchlogin)
                {
                    lcQuery += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}' ", SqlText(vFinancialyear), lnFirmNumber, SqlText(vUsername));
                    lcQuery += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", lnFirmNumber, SqlText(vUsername));
                }

                // Sorts by the third column, cClientName.
                lcQuery += string.Format("Order by 3 ");
                lcErrorMessage = "OK";

                return ExecuteDataTable(lcQuery);
            }
            catch (Exception loException)
            {
                lcErrorMessage = loException.Message + Environment.NewLine + loException.StackTrace.ToString();
                return null;
            }
            finally
            {
            }
        }
        #endregion
        /// <summary>
        /// A single DataSet per RptLetters instance, initialized once and returned by every
        /// DataSet-returning method in this class.
        /// </summary>
        private DataSet loDataSet = new DataSet();

        /// <summary>
        /// Pairs the SQL text of one query with the table name under which its result is identified
        /// in the list passed to ExecuteQueryUsingThread.
        /// </summary>
        private struct lcQueryList
        {
            public string lcQuery;
            public string lcTableName;
        }

    }
}
