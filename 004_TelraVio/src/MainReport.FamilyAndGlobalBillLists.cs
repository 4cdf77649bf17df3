/*
 * Builds and runs Oracle SQL text for three report lookups: the families with client holdings on a
 * given holding date, one detail row per client with address, status, back-office flags and a
 * power-of-attorney marker, and the closing-rate or holding-date bounds for a report period. Each
 * method builds its query from fixed fragments plus caller values, escaping single quotes in
 * string values and formatting dates as dd/MM/yyyy for to_date. The first two pass the text to
 * ExecuteDataTable. The third passes it to ExecuteQueryUsingThread and returns the instance's
 * loDataSet field. On any exception a method puts the stack trace (and, if asked, the query) into
 * lcErrorMessage and rethrows.
 */
namespace TelraVio
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// List Of Family
        /// </summary>
        /// <param name="vFirmnumber">This is Firmnumber parameter</param>
        /// <param name="vHolddate">This is Holdingdate parameter</param>
        /// <param name="vFamily">This is Family parameter</param>
        /// <param name="vBranchLogin">This is vBranchLogin parameter</param>
        /// <param name="vUsername">This is vUsername parameter</param>
        /// <param name="vFinancialyear">This is vFinancialyear parameter</param>
        /// <param name="lcErrorMessage">This is lcErrorMessage parameter</param>
        /// <param name="lbReturnError">This is lbReturnError parameter</param>
        /// <returns>Returns List of GetListForFamily</returns>
        public DataTable GetListForFamily(long vFirmnumber, DateTime vHolddate, string vFamily, string vBranchLogin,string vUsername,string vFinancialyear, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // The builder is created before the try block so the catch block can still add the
            // partly built query to the error message.
            StringBuilder lcQuery = new System.Text.StringBuilder();
            string lcWhere = string.Empty;
            try
            {
                // The family filter is built here but appended only after the optional
                // branch-login filter, so both end up before the ORDER BY clause.
                if (!string.IsNullOrWhiteSpace(vFamily))
                {
                    // Doubling each single quote keeps the value inside one SQL literal; for
                    // example a code AB'C becomes AB''C in the query.
                    lcWhere = lcWhere + string.Format(" and TBLCDSLCLMAST.cfamilycode = '{0}' ", vFamily.Replace("'", "''"));
                }

                // DISTINCT is needed because the join returns one row per client holding record,
                // so a family with several clients on that date would otherwise repeat.
                lcQuery.AppendLine("select distinct (TBLCDSLFAMILY.cfamilycode) as cfamilycode, TBLCDSLFAMILY.cfamilyname ");
                lcQuery.AppendLine("   from TBLCDSLCLHOLDINGDATESNEW, TBLCDSLCLMAST, TBLCDSLFAMILY ");
                // AppendFormat adds no line break, so each fragment starts with a space to keep
                // the SQL words from running together.
                lcQuery.AppendFormat("  where TBLCDSLCLHOLDINGDATESNEW.nfirmnumber =  {0} ", vFirmnumber);
                lcQuery.AppendLine(" and TBLCDSLCLHOLDINGDATESNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcQuery.AppendLine(" and TBLCDSLCLHOLDINGDATESNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                // The date is written as day/month/four-digit year to match the 'dd/mm/yyyy' mask,
                // so only holding records for that exact calendar day match.
                lcQuery.AppendFormat(" and TBLCDSLCLHOLDINGDATESNEW.dholdingdate = to_date('{0}','dd/mm/yyyy') ", vHolddate.ToString("dd/MM/yyyy"));
                lcQuery.AppendLine(" and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode ");
                lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber ");
                // A family row is matched on firm, family code and branch code together, so the
                // same family code under another branch does not join.
                lcQuery.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                lcQuery.AppendFormat(" and TBLCDSLFAMILY.nfirmnumber = {0} ", vFirmnumber);
                //Added for Sub Branch Login
                if (vBranchLogin == "Y")
                {
                    // Branch-login users see only the branch codes linked to their operator name
                    // for that financial year. The subquery's opening parenthesis is closed by the
                    // next append, so the two appends must stay together.
                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", (vFinancialyear ?? string.Empty).Replace("'", "''"), vFirmnumber, (vUsername ?? string.Empty).Replace("'", "''"));
                    // UNION merges sub-branches where the operator has DP login allowed and drops
                    // duplicate branch codes from the two sources.
                    lcQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, (vUsername ?? string.Empty).Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    lcQuery.AppendFormat("{0}", lcWhere);
                }
                lcQuery.AppendLine(" order by TBLCDSLFAMILY.cfamilyname ");
                // "OK" is set before the query runs. A failure in ExecuteDataTable overwrites it
                // in the catch block.
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                // The message holds the stack trace rather than the exception text. The query is
                // added only when lbReturnError is true.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                // A bare throw rethrows the original exception with its stack, so the caller gets
                // both the exception and the filled lcErrorMessage.
                throw;
            }
        }

               /// <summary>
        /// Get BoGlob Single Bo
        /// </summary>
        /// <param name="vFirmnumber">This is firmnumber parameter</param>
        /// <param name="vUsername">This is username parameter</param>
        /// <param name="vFinancialyear">This is financialyear parameter</param>
        /// <param name="vLogin">This is vLogin parameter</param>
        /// <param name="lcErrorMessage">This is message parameter</param>
        /// <param name="lbReturnError">This is error parameter</param>
        /// <returns>Returns GetBoGlobSingle Bo data </returns>
        public DataTable GetBoGlobSingle(int vFirmnumber, string vUsername, string vFinancialyear, string vLogin, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = null;
            try
            {
                lcQuery = new System.Text.StringBuilder();
                // With an empty argument array AppendFormat adds the text unchanged. Any literal
                // brace later added to these fragments would have to be doubled or the call would
                // throw.
                lcQuery.AppendFormat(" select TBLCDSLCLMAST.nFirmnumber,", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cClientBoId,  ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLMAST.cClientName,  ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLMAST.cBranchCode,  ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLMAST.cFamilyCode,  ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLMAST.cgroupcode,  ", new object[] { });
                // Clients with no row in tbltemp come through the outer join with a null marker,
                // which nvl turns into 'N'.
                lcQuery.AppendFormat(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA , ", new object[] { });
                // These constant blank columns keep their names in the result with a single-space
                // value for every row.
                lcQuery.AppendFormat(" ' ' as cNoHolding, ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cClientAddress1,  ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cClientAddress2, ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cClientAddress3, ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cClientCity,  ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cClientState,  ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cClientCountry,  ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cClientPincode,  ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cclienttelephoneno,  ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cClientFaxno,  ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cITPanNumber, ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cEmailAddress,  ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cPClientAddress1,  ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cPClientAddress2, ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cPClientAddress3,  ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cPClientcity, ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cPClientstate,  ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cPClientCountry, ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cPClientPincode,  ", new object[] { });
                lcQuery.AppendFormat(" ' ' as cPTelindicator, ", new object[] { });
                lcQuery.AppendFormat(" ' ' as cpclienttelephoneno, ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cPClientFaxno, ", new object[] { });
                lcQuery.AppendFormat(" ' ' as cPEmailAddress, ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.nCustomerCategorycode, ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.nCustomerStatuscode, ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.nBoSubStatus, ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLDETAILS.cCustomereducationcode, ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cEasiFacility, ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cEasiestFacility, ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cOmittransactionstatement, ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cOmitBoHoldingStatement, ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cOmitBill, ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cOmitTranstmtWhileBillPrn, ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cFreezaccount, ", new object[] { });
                lcQuery.AppendFormat(" TBLCDSLCLBACKOFFDETAILS.cDigitalStatus ", new object[] { });
                lcQuery.AppendFormat(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS, ", new object[] { });
                // For each client, decode gives 'Y' when an outer-joined POA holder row matched
                // and 'N' when it did not. MAX over the group then yields 'Y' if at least one row
                // matched.
                lcQuery.AppendFormat(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,max(decode(TBLCDSLBOPOAHOLDER.cclientboid,null,'N','Y')) as cClientPOA ", new object[] { });
                lcQuery.AppendFormat(" from TBLCDSLCLMAST,TBLCDSLBOPOAHOLDER,TBLCDSLCOMPANY", new object[] { });
                lcQuery.AppendFormat(" where TBLCDSLCLMAST.cclientboid=TBLCDSLBOPOAHOLDER.cclientboid(+)", new object[] { });
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOPOAHOLDER.nfirmnumber(+)", new object[] { });
                // A firm number of zero or less adds no firm filter, so the subquery covers every
                // firm that has a TBLCDSLCOMPANY row.
                if (vFirmnumber > 0)
                {
                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                }
                // The (+) marks on these holder conditions keep them part of the outer join. A
                // client with no first-holder row of status 'N' still appears, with marker 'N',
                // and is not dropped.
                lcQuery.AppendFormat(" and TBLCDSLBOPOAHOLDER.nholder(+)=1 and TBLCDSLBOPOAHOLDER.Cpoastatus(+)='N' ", new object[] { });
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber", new object[] { });
                lcQuery.AppendFormat(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid) tbltemp ", new object[] { });
                lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber", new object[] { });
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid", new object[] { });
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber", new object[] { });
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid", new object[] { });
                // Outer-joining tbltemp keeps every client that has detail and back-office rows,
                // even one missing from the subquery.
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber= tbltemp.nfirmnumber(+) ", new object[] { });
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid=tbltemp.cclientboid(+) ", new object[] { });
                // Rows where the client BO ID equals its DP internal reference number are excluded
                // from the list.
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid != TBLCDSLCLMAST.cdpinternalreferenceno ", new object[] { });
                if (vFirmnumber > 0)
                {
                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                }
                // vLogin must be exactly "Y" to apply the branch restriction. The subquery uses
                // vFirmnumber even when it is zero or less.
                if(vLogin=="Y")
                {
                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", (vFinancialyear ?? string.Empty).Replace("'", "''"), vFirmnumber, (vUsername ?? string.Empty).Replace("'", "''"));
                    lcQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, (vUsername ?? string.Empty).Replace("'", "''"));
                }
                // Rows come back in client BO ID order.
                lcQuery.AppendFormat(" order by TBLCDSLCLDETAILS.cclientboid", new object[] { });

                lcErrorMessage = "OK";
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                throw;

            }

        }

                /// <summary>
        /// Method to GetGlobMarketdate 
        /// </summary>
        /// <param name="vFirmnumber">This is vFirmnumber parameter</param>
        /// <param name="vFromdate">This is vFromdate parameter</param>
        /// <param name="vTodate">This is vTodate parameter</param>
        /// <param name="vFormnm">This is vFormnm parameter</param>
        /// <param name="lcErrorMessage">This is lcErrorMessage parameter</param>
        /// <param name="lbReturnError">This is lbReturnError parameter</param>
        /// <returns>Returns GetGlobMarketdate</returns>
        public DataSet GetGlobMarketdate(int vFirmnumber, string vFromdate, string vTodate, string vFormnm, ref string lcErrorMessage, bool lbReturnError = false)
        {
            string lcQuery = string.Empty;
            try
            {
                // Any value of vFormnm other than "CombinedBill" gets the closing-rate date query.
                // "CombinedBill" gets the holding-date range query instead.
                if (vFormnm != "CombinedBill")
                {
                    // Returns the latest market-rate date on or before vTodate. If none exists,
                    // MAX is null and nvl returns vTodate itself, so one dd/mm/yyyy string always
                    // comes back.
                    lcQuery = string.Format("select to_char(nvl(max(dmarketrateason),to_date('{0}','dd/mm/yyyy')),'dd/mm/yyyy') as cclosingratedate  from TBLCDSLMARKEThistory where dmarketrateason<=to_date('{0}', 'dd/mm/yyyy')", (vTodate ?? string.Empty).Replace("'", "''"));
                }
                else
                {
                    lcQuery = string.Format("select a.holdfromdate,b.holdtodate from ", new object[] { });
                    // holdfromdate is the latest holding date strictly before vFromdate for the
                    // firm. If there is none, the value falls back to vFromdate.
                    lcQuery += string.Format("(Select to_char(nvl(Max(dholdingdate),to_date('{0}','dd/mm/yyyy')),'dd/mm/yyyy')  as holdfromdate From TBLCDSLDATESNEW ", (vFromdate ?? string.Empty).Replace("'", "''"));
                    lcQuery += string.Format("Where nfirmnumber  = {0} ", vFirmnumber);
                    lcQuery += string.Format("And TBLCDSLDATESNEW.dholdingdate < to_date('{0}','dd/mm/yyyy')  ) a,", (vFromdate ?? string.Empty).Replace("'", "''"));
                    // holdtodate is the latest holding date on or before vTodate, falling back to
                    // vTodate. The two single-row subqueries are cross-joined into one row.
                    lcQuery += string.Format("(Select to_char(nvl(Max(dholdingdate),to_date('{0}','dd/mm/yyyy')),'dd/mm/yyyy')  as holdtodate From TBLCDSLDATESNEW ", (vTodate ?? string.Empty).Replace("'", "''"));
                    lcQuery += string.Format("Where nfirmnumber = {0} ", vFirmnumber);
                    lcQuery += string.Format("And TBLCDSLDATESNEW.dholdingdate <= to_date('{0}','dd/mm/yyyy')) b ", (vTodate ?? string.Empty).Replace("'", "''"));
                }
                // The query is sent as a one-item list tagged with the table name
                // TBLCDSLMARKETdate for ExecuteQueryUsingThread.
                List<lcQueryList> lcQueryListNSDL = new List<lcQueryList>();
                lcQueryList lcList = default(lcQueryList);
                lcList.lcQuery = lcQuery.ToString();
                lcList.lcTableName = "TBLCDSLMARKETdate";
                lcQueryListNSDL.Add(lcList);
                lcErrorMessage = "OK";
                // Unlike the other methods, this one can return the query text on success: with
                // lbReturnError true the message becomes "OK" followed by the query.
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + Environment.NewLine + "Query 1 : " + lcQuery.ToString();
                }
                ExecuteQueryUsingThread(lcQueryListNSDL);
                // The result is the instance field loDataSet, which is read after
                // ExecuteQueryUsingThread returns, not a value returned by that call.
                return this.loDataSet;
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                throw;
            }
        }



    }

}
