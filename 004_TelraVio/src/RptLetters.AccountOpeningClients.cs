/*
 * Builds Oracle SQL text for two client lists used by letter reports and runs each one through
 * ExecuteDataTable. Each method adds fixed select, join and filter text to a StringBuilder, then
 * adds optional filters for firm, status, date range and branch login. Text parameters are passed
 * through SqlQuote before being formatted into quoted literals. Success is reported by setting the
 * ref message to "OK", optionally followed by the generated SQL. Failure is reported by returning
 * null with exception details in that message.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
namespace TelraVio
{
    public partial class RptLetters : ValidateConnection
    { 
        /// <summary>
        /// Doubles every single quote so the value reads as one Oracle string literal when placed
        /// between quotes, e.g. it's becomes it''s. Null passes through as null, and string
        /// formatting then renders it as empty text.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Lists clients whose account opened within the inclusive date range, or closed within it
        /// when the status is C. Each row carries address, contact, category and back-office flag
        /// columns, and rows are ordered by BO id. A vFirmnumber of zero or less drops every firm
        /// condition, so all firms are returned. An empty or whitespace status keeps all statuses.
        /// </summary>
        public DataTable GetClientListForAccountOpeningLetter(long vFirmnumber,
            DateTime vFromdate, DateTime vTodate, string vClientstatus,
            string vFINANCIALYEAR, string vBranchLogin, string vLoginName,
            ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder vCmdTxt = null;
            try
            {
                vCmdTxt = new StringBuilder();
                vCmdTxt.AppendLine(" select TBLCDSLCLMAST.nFirmnumber,");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cClientBoId,  ");
                vCmdTxt.AppendLine(" TBLCDSLCLMAST.cClientName,  ");
                vCmdTxt.AppendLine(" TBLCDSLCLMAST.cBranchCode,  ");
                vCmdTxt.AppendLine(" TBLCDSLCLMAST.cFamilyCode,  ");
                vCmdTxt.AppendLine(" TBLCDSLCLMAST.cgroupcode,  ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.daccountopeningdate,  ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.daccountclosingdate,  ");
                vCmdTxt.AppendLine(" TBLCDSLCLMAST.cclientstatus,  ");
                // tbltemp is outer-joined, so clients with no row in it get 'N' through nvl
                // instead of null.
                vCmdTxt.AppendLine(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA , ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cClientAddress1,  ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cClientAddress2, ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cClientAddress3, ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cClientCity,  ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cClientState,  ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cClientCountry,  ");                             
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cClientPincode,  ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno,  ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cClientFaxno,  ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cITPanNumber, ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cEmailAddress,  ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cPClientAddress1,  ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cPClientAddress2, ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cPClientAddress3,  ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cPClientcity, ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cPClientstate,  ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cPClientCountry, ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cPClientPincode,  ");
                // These permanent-address columns are constant literals and are not read from any
                // table; the empty string among them is NULL in Oracle.
                vCmdTxt.AppendLine(" ' ' as cPTelindicator, ");
                vCmdTxt.AppendLine(" '' as cpclienttelephoneno, ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cPClientFaxno, ");
                vCmdTxt.AppendLine(" ' ' as cPEmailAddress, ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.nCustomerCategorycode, ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.nCustomerStatuscode, ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.nBoSubStatus, ");
                vCmdTxt.AppendLine(" TBLCDSLCLDETAILS.cCustomereducationcode, ");
                vCmdTxt.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cEasiFacility, ");
                vCmdTxt.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cEasiestFacility, ");
                vCmdTxt.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cOmittransactionstatement, ");
                vCmdTxt.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cOmitBoHoldingStatement, ");
                // A missing omit-bill flag reads as 'N'.
                vCmdTxt.AppendLine(" nvl(TBLCDSLCLBACKOFFDETAILS.cOmitBill,'N') as cOmitBill , ");
                vCmdTxt.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cOmitTranstmtWhileBillPrn, ");
                vCmdTxt.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cFreezaccount, ");                
                vCmdTxt.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cDigitalStatus ");
                vCmdTxt.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS, ");                
                // tbltemp gives one row per firm and BO id. The outer join yields a null holder id
                // for clients without a first-holder POA row, decode maps that to 'N' and any
                // match to 'Y', and max then prefers 'Y' over 'N'.
                vCmdTxt.AppendLine(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,max(decode(TBLCDSLBOPOAHOLDER.cclientboid,null,'N','Y')) as cClientPOA ");
                vCmdTxt.AppendLine(" from TBLCDSLCLMAST,TBLCDSLBOPOAHOLDER,TBLCDSLCOMPANY");
                vCmdTxt.AppendLine(" where TBLCDSLCLMAST.cclientboid=TBLCDSLBOPOAHOLDER.cclientboid(+)");
                vCmdTxt.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOPOAHOLDER.nfirmnumber(+)");
                // The firm condition is added here inside the subquery and again on the outer
                // query below. AppendFormat adds no line break, but the leading and trailing
                // spaces keep the SQL tokens apart.
                if (vFirmnumber > 0)
                {                    
                    vCmdTxt.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                }
                // Putting (+) on the holder-number test keeps it part of the outer join, so
                // clients with no first-holder row still appear with 'N' instead of being filtered
                // out.
                vCmdTxt.AppendLine(" and TBLCDSLBOPOAHOLDER.nholder(+)=1");
                vCmdTxt.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");                
                vCmdTxt.AppendLine(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid) tbltemp ");
                vCmdTxt.AppendLine(" where TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber");
                vCmdTxt.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid");
                vCmdTxt.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber");
                vCmdTxt.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid");
                vCmdTxt.AppendLine(" and TBLCDSLCLMAST.nfirmnumber= tbltemp.nfirmnumber(+) ");
                vCmdTxt.AppendLine(" and TBLCDSLCLMAST.cclientboid=tbltemp.cclientboid(+) ");
                // Rows whose BO id equals their DP internal reference number are excluded.
                vCmdTxt.AppendLine(" and TBLCDSLCLMAST.cclientboid != TBLCDSLCLMAST.cdpinternalreferenceno ");
                if (vFirmnumber > 0)
                {
                    vCmdTxt.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                }
                // Status C switches the window to the closing date. Any other status, including
                // empty, filters on the opening date. Both bounds are inclusive and are formatted
                // to match the dd/mm/yyyy mask given to to_date.
                if (vClientstatus == "C")
                {
                    vCmdTxt.AppendFormat(" and (TBLCDSLCLDETAILS.daccountclosingdate>=to_date('{0}','dd/mm/yyyy') and TBLCDSLCLDETAILS.daccountclosingdate<=to_date('{1}','dd/mm/yyyy')) "
                        , vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy"));
                }
                else
                {
                    vCmdTxt.AppendFormat(" and (TBLCDSLCLDETAILS.daccountopeningdate>=to_date('{0}','dd/mm/yyyy') and TBLCDSLCLDETAILS.daccountopeningdate<=to_date('{1}','dd/mm/yyyy')) ",
                        vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy"));
                }
                if (string.IsNullOrWhiteSpace(vClientstatus) == false)
                {
                    vCmdTxt.AppendFormat(" and TBLCDSLCLMAST.cclientstatus='{0}' ", SqlQuote(vClientstatus));
                }
                // Only the exact string "Y" turns on the branch restriction. The allowed branches
                // are those the operator has in tblCdslInetuser for the financial year, united
                // with sub-branches where that operator has DP login allowed. The parenthesis
                // opened in this fragment closes at the end of the next one, so the two appends
                // must stay together.
                if (vBranchLogin == "Y")
                {
                    vCmdTxt.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ",
                        SqlQuote(vFINANCIALYEAR), vFirmnumber, SqlQuote(vLoginName));
                    vCmdTxt.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'"
                        + "  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, SqlQuote(vLoginName));
                }
                vCmdTxt.AppendLine(" order by TBLCDSLCLDETAILS.cclientboid ");
                // "OK" is set before the query runs, with the SQL appended after a space when
                // lbReturnError is true. If ExecuteDataTable throws, the catch overwrites this
                // text.
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + " " + vCmdTxt.ToString();
                }
                return ExecuteDataTable(vCmdTxt.ToString());
            }
            catch (Exception excp)
            {
                // The message and stack trace replace any earlier text, and null is returned, so
                // callers must test for null before using the table.
                lcErrorMessage = excp.Message + " " + excp.StackTrace;
                return null;
            }
        }

        /// <summary>
        /// Lists distinct clients of one firm whose account opening date lies in the inclusive
        /// range, ordered by BO id. The status description is title-cased and outer-joined, so a
        /// client whose status has no description row still appears with a null description. Unlike
        /// the method above, the firm condition is always applied, so zero matches only rows stored
        /// with firm 0.
        /// </summary>
        public DataTable GetClientListForNoticeForCLoseLetter(long lnFirmNumber,
            DateTime vFROMDATE, DateTime vTODATE, bool vIsBranchlogin,
            string vFinancialyear, string vUsername,
            ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder vCmdTxt = null;
            try
            {
                vCmdTxt = new StringBuilder();
                vCmdTxt.AppendLine(" select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                vCmdTxt.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,TBLCDSLCLMAST.cclientstatus,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate ");
                vCmdTxt.AppendLine(" from TBLCDSLCLMAST,   TBLCDSLDPSTATUS,TBLCDSLCLDETAILS ");
                vCmdTxt.AppendLine(" where ");
                vCmdTxt.AppendFormat("  TBLCDSLCLMAST.nfirmnumber = {0} ", lnFirmNumber);
                vCmdTxt.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", vFROMDATE.ToString("dd/MM/yyyy"));
                vCmdTxt.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy')", vTODATE.ToString("dd/MM/yyyy"));
                vCmdTxt.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                vCmdTxt.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                vCmdTxt.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                vCmdTxt.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                vCmdTxt.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                // This is the same two-part branch subquery as above, here switched on by a bool.
                // The parenthesis spans both appends.
                if (vIsBranchlogin)
                {
                    vCmdTxt.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ",
                        SqlQuote(vFinancialyear), lnFirmNumber, SqlQuote(vUsername));
                    vCmdTxt.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ",
                        lnFirmNumber, SqlQuote(vUsername));
                }
                vCmdTxt.AppendLine(" order by TBLCDSLCLMAST.cclientboid");
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    // The SQL follows "OK" directly, with no separating space.
                    lcErrorMessage = "OK" + vCmdTxt.ToString();
                }
                return ExecuteDataTable(vCmdTxt.ToString());
            }
            catch (Exception excp)
            {
                // The catch reports the stack trace followed by the SQL built so far, but not the
                // exception message.
                lcErrorMessage = excp.StackTrace.ToString() + " " + vCmdTxt.ToString();
                return null;
            }
        }
    }
}
