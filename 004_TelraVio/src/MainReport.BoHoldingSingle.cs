/*
 * Builds one Oracle-dialect SQL statement that lists client accounts as of a holding date, with
 * their contact, status and back-office flags, a flag for a qualifying POA holder, and a flag for
 * whether the account has a holding-date entry on that date. The text is assembled in a
 * StringBuilder, and the firm, branch-login and BO id filters are added only when their inputs
 * call for them. The query is then handed to ExecuteQueryUsingThread under a table name, and the
 * result is read back from loDataSet under that same name. Failures write the stack trace, and
 * optionally the query, into the ref message and then rethrow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Diagnostics;


using Microsoft.Practices.EnterpriseLibrary.Data;


namespace TelraVio
{
    public partial class MainReport : ValidateConnection

    {
        #region "Holding"
        /// <summary>
        /// vHoldingDate must be in dd/mm/yyyy form, because every use wraps it in to_date with that
        /// mask. A vFirmnumber of zero or less drops the firm filters, but the branch-login
        /// subquery still inserts it as it stands.
        /// </summary>
        public DataTable GetBoHoldingSingle(string vHoldingDate, string vBoid, int vFirmnumber, bool vIsBranchLogin, string vUsername, string vFinancialyear, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Declared outside the try so the catch block can append whatever query text was built
            // when lbReturnError is set.
            StringBuilder lcQuery = null;
            try
            {
                lcQuery = new StringBuilder();
                #region Static Query Cash
                lcQuery.AppendLine(" select TBLCDSLCLMAST.nFirmnumber,");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cClientBoId,  ");
                lcQuery.AppendLine(" TBLCDSLCLMAST.cClientName,  ");
                lcQuery.AppendLine(" TBLCDSLCLMAST.cBranchCode,  ");
                lcQuery.AppendLine(" TBLCDSLCLMAST.cFamilyCode,  ");
                lcQuery.AppendLine(" TBLCDSLCLMAST.cgroupcode,  ");
                // Clients without a tbltemp row come through the outer join as null and are
                // reported as 'N'.
                lcQuery.AppendLine(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA , ");
                // Yields 'Y' when the client has no TBLCDSLCLHOLDINGDATESNEW row for vHoldingDate,
                // and 'N' when such a row exists.
                lcQuery.AppendLine(" decode(tbltempnoholding.cClientboid,null,'Y','N') as cNoHolding, ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cClientAddress1,  ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cClientAddress2, ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cClientAddress3, ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cClientCity,  ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cClientState,  ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cClientCountry,  ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cClientPincode,  ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno,  ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cClientFaxno,  ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cITPanNumber, ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cEmailAddress,  ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cPClientAddress1,  ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cPClientAddress2, ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cPClientAddress3,  ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cPClientcity, ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cPClientstate,  ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cPClientCountry, ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cPClientPincode,  ");
                lcQuery.AppendLine(" ' ' as cPTelindicator, ");
                lcQuery.AppendLine(" ' ' as cpclienttelephoneno, ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cPClientFaxno, ");
                lcQuery.AppendLine(" ' ' as cPEmailAddress, ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.nCustomerCategorycode, ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.nCustomerStatuscode, ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.nBoSubStatus, ");
                lcQuery.AppendLine(" TBLCDSLCLDETAILS.cCustomereducationcode, ");
                lcQuery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cEasiFacility, ");
                lcQuery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cEasiestFacility, ");
                lcQuery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cOmittransactionstatement, ");
                lcQuery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cOmitBoHoldingStatement, ");
                lcQuery.AppendLine(" nvl(TBLCDSLCLBACKOFFDETAILS.cOmitBill,'N') as cOmitBill , ");
                lcQuery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cOmitTranstmtWhileBillPrn, ");
                lcQuery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cFreezaccount, ");
                lcQuery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cDigitalStatus, ");
                lcQuery.AppendLine(" TBLCDSLCLMAST.cdpinternalreferenceno  ");
                lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS, ");
                // Per client, max over the decode gives 'Y' if at least one POA holder row
                // matched, because 'Y' sorts above 'N'.
                lcQuery.AppendLine(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,max(decode(TBLCDSLBOPOAHOLDER.cclientboid,null,'N','Y')) as cClientPOA ");
                lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLBOPOAHOLDER,TBLCDSLCOMPANY");
                lcQuery.AppendLine(" where TBLCDSLCLMAST.cclientboid=TBLCDSLBOPOAHOLDER.cclientboid(+)");
                lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOPOAHOLDER.nfirmnumber(+)");
                if (vFirmnumber > 0)
                {
                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                }
                // The (+) markers keep these constant conditions inside the outer join. A client
                // with no holder 1 row in status 'N' therefore still appears in tbltemp, with
                // cClientPOA 'N', instead of being dropped.
                lcQuery.AppendLine(" and TBLCDSLBOPOAHOLDER.nholder(+)=1 and TBLCDSLBOPOAHOLDER.Cpoastatus(+)='N' ");
                lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");
                lcQuery.AppendLine(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid) tbltemp ");
                // tbltempnoholding holds only the clients that have a holding-date row on exactly
                // vHoldingDate, because the date test is applied after the join.
                lcQuery.AppendLine(" ,(select TBLCDSLCLMAST.nfirmnumber ,TBLCDSLCLMAST.cclientboid ");
                lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLHOLDINGDATESNEW,TBLCDSLCOMPANY ");
                lcQuery.AppendLine(" where TBLCDSLCLMAST.cclientboid=TBLCDSLCLHOLDINGDATESNEW.cclientboid(+)");
                lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLHOLDINGDATESNEW.nfirmnumber(+)");
                lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");
                if (vFirmnumber > 0)
                {
                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                }
                lcQuery.AppendFormat(" and TBLCDSLCLHOLDINGDATESNEW.dholdingdate=to_date('{0}','dd/mm/yyyy')) tbltempnoholding ", EscapeSqlLiteral(vHoldingDate));
                lcQuery.AppendLine(" where TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber");
                lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid");
                lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber");
                lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid");
                // Both derived tables are outer-joined, so a client is kept whether or not it has
                // POA or holding-date rows.
                lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber= tbltemp.nfirmnumber(+) ");
                lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=tbltemp.cclientboid(+) ");
                lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber= tbltempnoholding.nfirmnumber(+) ");
                lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=tbltempnoholding.cclientboid(+) ");
                // Keeps accounts that are still open, or that closed on or after the holding date.
                lcQuery.AppendLine(" and (TBLCDSLCLDETAILS.daccountclosingdate is null or  ");
                lcQuery.AppendLine(string.Format(" TBLCDSLCLDETAILS.daccountclosingdate >= TO_DATE('{0}', 'dd/mm/yyyy')) ", EscapeSqlLiteral(vHoldingDate)));
                // Rows whose BO id equals the DP internal reference number are excluded.
                lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid != TBLCDSLCLMAST.cdpinternalreferenceno ");
                if (vFirmnumber > 0)
                {
                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                }
                if (vIsBranchLogin)
                {
                    // Limits branches to those listed for the operator in tblCdslInetuser for the
                    // financial year, unioned with sub-branches that have Callowdplogin 'Y'. The
                    // parenthesis opened here is closed on the next line, so the two lines must
                    // change together.
                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), vFirmnumber, EscapeSqlLiteral(vUsername));
                    lcQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, EscapeSqlLiteral(vUsername));
                }
                #endregion
                // This is a substring match: "1234" becomes like '%1234%' and matches any BO id
                // that contains it. A null or blank vBoid adds no filter.
                if (!string.IsNullOrWhiteSpace(vBoid))
                {
                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid like '%{0}%' ", EscapeSqlLiteral(vBoid));
                }
                lcQuery.AppendLine(" order by TBLCDSLCLMAST.cClientName,tblcdslcldetails.cclientboid");
                #region Executing Query
                // The table name set here must match the name looked up in loDataSet when the
                // result is returned.
                List<lcQueryList> loQueries = new List<lcQueryList>();
                lcQueryList laQuery = default(lcQueryList);
                laQuery.lcQuery = lcQuery.ToString();
                laQuery.lcTableName = "TBLCDSLMARKETdate";
                loQueries.Add(laQuery);
                // The message is set to "OK" before execution. With lbReturnError, the query text
                // is appended so the caller can inspect it.
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + Environment.NewLine + "Query 1 : " + lcQuery.ToString();
                }

                ExecuteQueryUsingThread(loQueries);

                return loDataSet.Tables["TBLCDSLMARKETdate"];
                #endregion
            }
            catch (Exception ex)
            {
                // Only the stack trace is recorded, not the exception message. The ref parameter
                // is already updated when the exception is rethrown.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                throw;
            }
        }

        #endregion
    }

}
