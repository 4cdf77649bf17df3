/*
 * Builds and runs Oracle queries over demat request rows. The main method picks one of four
 * statements by vStatus: Closed, Pending, Rejected or ALL. Each statement outer-joins requests to
 * the client master and the registrar master, limits rows by firm and by a cutoff on the setup
 * date, and can limit them to the operator's branches. When vExcel is "Y", two prepared column
 * fragments go into the select and group-by lists, and two more tables are inner-joined for
 * security and rejection detail. The second method returns those detail columns for one DRF
 * number.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Web;
using System.Security.Cryptography;
using System.Data.Linq;
using System.Data.Sql;
using Oracle.ManagedDataAccess;
using Oracle.ManagedDataAccess.Client;
namespace TelraVio
{
    /// <summary>
    /// for Genral Reports
    /// </summary>
    public partial class MISReports : ValidateConnection
    {
        #region GetDataForMainDematList 
        //CDSL

        public DataTable GetDataForMainDematList(long vFirmnumber, DateTime vFromdate, string vStatus, int vPendingdays, string vExcel, bool vIsBranchlogin, string vUsername, string vFinancialyear, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Created before the try so the catch can report any query text built before a
            // failure. vStatus is compared case-sensitively with four exact strings; any other
            // value leaves the builder empty, and an empty string is passed to ExecuteDataTable.
            StringBuilder lcQryBuilder = new StringBuilder();
            string lcWhere = string.Empty;
            string lcRelationtype = string.Empty;
            StringBuilder lcExcelBuilder = new StringBuilder();
            StringBuilder lcExcelBuilder1 = new StringBuilder();
            // Cutoff date for the Pending branch. It is assigned only when vPendingdays is
            // nonzero.
            DateTime? lvPeriodDate = null;
            try
            {
                // Quotes are doubled before these values are spliced into string literals, so ab'c
                // becomes ab''c; null becomes an empty string. Reassigning the parameters leaves
                // the caller's strings unchanged.
                vUsername = (vUsername ?? string.Empty).Replace("'", "''");
                vFinancialyear = (vFinancialyear ?? string.Empty).Replace("'", "''");
                #region Excel Query Combiled
                // Extra select columns used only in Excel mode. The leading comma lets the
                // fragment follow the last standard column directly. DECODE over NVL shows a null
                // or zero quantity as an empty value and leaves any other quantity as it is: 0
                // becomes blank, 250 stays 250.
                lcExcelBuilder.AppendLine(" ,TBLCDSLPHYSICALTODEMAT.cisincode, ");
                lcExcelBuilder.AppendLine(" TBLCDSLISIN.cisinshortname,       ");
                lcExcelBuilder.AppendLine(" DECODE(NVL(TBLCDSLPHYSICALTODEMAT.ndematreqqty, 0),0,'',TBLCDSLPHYSICALTODEMAT.ndematreqqty) AS ndematreqqty, ");
                lcExcelBuilder.AppendLine(" DECODE(NVL(TBLCDSLPHYSICALTODEMAT.ndematacceptedqty, 0),0,'',TBLCDSLPHYSICALTODEMAT.ndematacceptedqty) AS ndematacceptedqty, ");
                lcExcelBuilder.AppendLine(" DECODE(NVL(TBLCDSLPHYSICALTODEMAT.ndematrejectedqty, 0),0,'',TBLCDSLPHYSICALTODEMAT.ndematrejectedqty) AS ndematrejectedqty, ");
                lcExcelBuilder.AppendLine(" TBLCDSLPHYTODEMATREJCODE.crejectionreason,  ");
                lcExcelBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.nnoofcertificates,       ");
                lcExcelBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.csecuritydescription     ");

                // Group-by counterpart of the fragment above. It lists the raw columns that the
                // DECODE expressions are built on, because every non-aggregated select expression
                // must be covered by GROUP BY, and grouping by the underlying column meets that.
                // When a column is added to one fragment, it must be added to the other.
                lcExcelBuilder1.AppendLine(" ,TBLCDSLPHYSICALTODEMAT.cisincode, ");
                lcExcelBuilder1.AppendLine(" TBLCDSLISIN.cisinshortname,       ");
                lcExcelBuilder1.AppendLine(" TBLCDSLPHYSICALTODEMAT.ndematreqqty , ");
                lcExcelBuilder1.AppendLine(" TBLCDSLPHYSICALTODEMAT.ndematacceptedqty , ");
                lcExcelBuilder1.AppendLine(" TBLCDSLPHYSICALTODEMAT.ndematrejectedqty,   ");
                lcExcelBuilder1.AppendLine(" TBLCDSLPHYTODEMATREJCODE.crejectionreason,  ");
                lcExcelBuilder1.AppendLine(" TBLCDSLPHYSICALTODEMAT.nnoofcertificates,       ");
                lcExcelBuilder1.AppendLine(" TBLCDSLPHYSICALTODEMAT.csecuritydescription     ");
                #endregion
                // Closed lists requests whose pending status is 'Closed' and whose rejection code
                // is 0. Rejected takes the same status with a code above 0, so the two branches
                // split closed requests between them; a null code falls in neither.
                if (vStatus == "Closed")
                {
                    lcQryBuilder.AppendLine(" select TBLCDSLPHYSICALTODEMAT.cdrfnumber, ");
                    lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.ndematrequestnumber, ");
                    lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.cclientboid, ");
                    lcQryBuilder.AppendLine(" TBLCDSLCLMAST.cclientname, ");
                    lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.ddrnsetupdate, ");
                    lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.dclosedate, ");
                    lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.cdematpendingstatus, ");
                    lcQryBuilder.AppendLine(" TBLCDSLRTAMAST.nrtaid, ");
                    lcQryBuilder.AppendLine(" TBLCDSLRTAMAST.crtafirstname ");
                   
                    // In Excel mode the extra columns go after the last standard column and before
                    // FROM.
                    if (vExcel == "Y")
                    {
                        lcQryBuilder.AppendFormat("{0}", lcExcelBuilder.ToString());
                    }
                    // Registrar master is outer-joined further down, so a request with no
                    // registrar row keeps empty nrtaid and crtafirstname.
                    lcQryBuilder.AppendLine(" From TBLCDSLPHYSICALTODEMAT, TBLCDSLCLMAST, TBLCDSLRTAMAST ");
                    if (vExcel == "Y")
                    {
                        // In Excel mode the rejection-code and ISIN tables are inner-joined (the
                        // conditions are added below, with no (+)). A request then appears only if
                        // its rejection code and its ISIN both have matching rows; for Closed this
                        // means the rejection-code table needs a row for code 0.
                        lcQryBuilder.AppendFormat(",TBLCDSLPHYTODEMATREJCODE, TBLCDSLISIN ");
                    }
                    // Each fragment relies on a space or a line break at its edge, because
                    // AppendFormat adds neither. The firm number is a long and goes in unquoted.
                    lcQryBuilder.AppendFormat("Where TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", vFirmnumber);
                    // The client master is outer-joined, so a request with no client row still
                    // appears, with an empty name, unless a branch filter is added. That filter
                    // tests the client's branch code, and a null code never satisfies IN.
                    lcQryBuilder.AppendLine("  And TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+) ");
                    lcQryBuilder.AppendLine("  And TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid(+) ");
                    lcQryBuilder.AppendLine("  And TBLCDSLPHYSICALTODEMAT.nrejectioncode = 0 ");
                    lcQryBuilder.AppendLine("  And TBLCDSLPHYSICALTODEMAT.cdematpendingstatus = 'Closed' ");
                    // Closed requests are kept when their setup date is on or before vFromdate.
                    // The date is written as dd/MM/yyyy and read back by TO_DATE with DD/MM/YYYY,
                    // so the two format strings must agree.
                    lcQryBuilder.AppendFormat("  And TBLCDSLPHYSICALTODEMAT.ddrnsetupdate <=   TO_DATE('{0}','DD/MM/YYYY') ", vFromdate.ToString("dd/MM/yyyy"));
                    lcQryBuilder.AppendLine("  And TBLCDSLPHYSICALTODEMAT.nrtaid = TBLCDSLRTAMAST.nrtaid(+) ");
                    // The IN subquery opens in the first AppendFormat and is closed by the
                    // parenthesis in the second. It accepts the operator's branches for the
                    // financial year plus the sub-branches marked Callowdplogin = 'Y'.
                    if (vIsBranchlogin)
                    {
                        lcQryBuilder.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                        lcQryBuilder.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, vUsername);
                    }
                    if (vExcel == "Y")
                    {
                        // Join conditions for the Excel-only tables. All conditions are joined by
                        // AND, so their position does not matter; the Rejected and ALL branches
                        // place them before the branch filter instead.
                        lcQryBuilder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nrejectioncode = TBLCDSLPHYTODEMATREJCODE.nrejectioncode and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode ");
                    }
                    // Grouping covers every non-aggregated selected column. No aggregate is
                    // selected in this branch, so it only merges rows that are identical in all
                    // these columns, as DISTINCT would.
                    lcQryBuilder.AppendLine("group by TBLCDSLPHYSICALTODEMAT.cdrfnumber,          ");
                    lcQryBuilder.AppendLine("         TBLCDSLPHYSICALTODEMAT.ndematrequestnumber, ");
                    lcQryBuilder.AppendLine("         TBLCDSLPHYSICALTODEMAT.cclientboid,         ");
                    lcQryBuilder.AppendLine("         TBLCDSLCLMAST.cclientname,                  ");
                    lcQryBuilder.AppendLine("         TBLCDSLPHYSICALTODEMAT.ddrnsetupdate,       ");
                    lcQryBuilder.AppendLine("         TBLCDSLPHYSICALTODEMAT.dclosedate,          ");
                    lcQryBuilder.AppendLine("         TBLCDSLPHYSICALTODEMAT.cdematpendingstatus, ");
                    lcQryBuilder.AppendLine("         TBLCDSLRTAMAST.nrtaid,                      ");
                    lcQryBuilder.AppendLine("         TBLCDSLRTAMAST.crtafirstname                ");
                    if (vExcel == "Y")
                    {
                        lcQryBuilder.AppendFormat("{0}", lcExcelBuilder1.ToString());
                    }
                    lcQryBuilder.AppendLine("order by TBLCDSLPHYSICALTODEMAT.cdrfnumber           ");
                }

                // A request counts as pending when its DRN status is 'S' or its pending status is
                // 'Setup'. With a nonzero vPendingdays the cutoff moves back that many days from
                // vFromdate; with zero the cutoff is vFromdate itself.
                if (vStatus == "Pending") //Setup
                {

                    if (vPendingdays != 0)
                    {
                        // For vPendingdays = 5 the cutoff is five days before vFromdate, so only
                        // requests set up at least five days earlier qualify. A negative value
                        // moves the cutoff after vFromdate.
                        lvPeriodDate = vFromdate.AddDays(-vPendingdays);

                        lcQryBuilder.AppendLine(" select TBLCDSLPHYSICALTODEMAT.cdrfnumber,       ");
                        lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.ndematrequestnumber,     ");
                        lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.cclientboid,             ");
                        lcQryBuilder.AppendLine(" TBLCDSLCLMAST.cclientname,                      ");
                        lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.ddrnsetupdate,           ");
                       
                        lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.dclosedate, ");
                        lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.cdematpendingstatus,     ");
                        // Days from setup to vFromdate, minus one, summed because the query is
                        // grouped. For a single row set up seven days before vFromdate this gives
                        // 7 - 1 = 6. round turns any fractional day difference into a whole
                        // number. The column comes before nrtaid, so npendingdays sits in the
                        // middle of the row.
                        lcQryBuilder.AppendFormat(" Sum(round(to_date('{0}','dd/mm/yyyy') - TBLCDSLPHYSICALTODEMAT.ddrnsetupdate)-1)  as npendingdays,  ", vFromdate.ToString("dd/MM/yyyy"));
                        lcQryBuilder.AppendLine(" TBLCDSLRTAMAST.nrtaid,         ");
                        lcQryBuilder.AppendLine(" TBLCDSLRTAMAST.crtafirstname   ");
                        if (vExcel == "Y")
                        {
                            lcQryBuilder.AppendFormat("{0}", lcExcelBuilder.ToString());
                        }

                        // FROM starts on a new line because the last select column, or the Excel
                        // fragment, ended with a line break.
                        lcQryBuilder.AppendLine("  From TBLCDSLPHYSICALTODEMAT, TBLCDSLCLMAST, TBLCDSLRTAMAST ");
                        if (vExcel == "Y")
                        {
                            lcQryBuilder.AppendFormat(",TBLCDSLPHYTODEMATREJCODE, TBLCDSLISIN ");
                        }
                        lcQryBuilder.AppendFormat(" Where TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", vFirmnumber);
                        lcQryBuilder.AppendLine("   And TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+) ");
                        lcQryBuilder.AppendLine("   And TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid(+) ");

                        // Either flag is enough, so a row with DRN status 'S' is listed whatever
                        // its pending status text says.
                        lcQryBuilder.AppendLine("   And (TBLCDSLPHYSICALTODEMAT.cdrnstatus = 'S' or TBLCDSLPHYSICALTODEMAT.cdematpendingstatus = 'Setup') ");
                        
                        // lvPeriodDate was assigned just above, so .Value always has a value here.
                        lcQryBuilder.AppendFormat(" And TBLCDSLPHYSICALTODEMAT.ddrnsetupdate <=  TO_DATE('{0}','DD/MM/YYYY') ",lvPeriodDate.Value.ToString("dd/MM/yyyy"));
                        lcQryBuilder.AppendLine("   And TBLCDSLPHYSICALTODEMAT.nrtaid = TBLCDSLRTAMAST.nrtaid(+) ");
                        if (vIsBranchlogin)
                        {
                            lcQryBuilder.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                            lcQryBuilder.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, vUsername);
                        }
                        if (vExcel == "Y")
                        {
                            lcQryBuilder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nrejectioncode = TBLCDSLPHYTODEMATREJCODE.nrejectioncode and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode ");
                        }
                        // dclosedate is grouped even though nothing filters on it, because it is
                        // selected without an aggregate; the grouped column order differs from the
                        // select order, which GROUP BY allows.
                        lcQryBuilder.AppendLine(" group by TBLCDSLPHYSICALTODEMAT.cdrfnumber,                ");
                        lcQryBuilder.AppendLine("          TBLCDSLPHYSICALTODEMAT.ndematrequestnumber,       ");
                        lcQryBuilder.AppendLine("          TBLCDSLPHYSICALTODEMAT.cclientboid,               ");
                        lcQryBuilder.AppendLine("          TBLCDSLCLMAST.cclientname,                        ");
                        lcQryBuilder.AppendLine("          TBLCDSLPHYSICALTODEMAT.ddrnsetupdate,             ");
                        lcQryBuilder.AppendLine("          TBLCDSLPHYSICALTODEMAT.cdematpendingstatus,       ");
                        lcQryBuilder.AppendLine("          TBLCDSLPHYSICALTODEMAT.ndematrequestnumber,       ");
                        lcQryBuilder.AppendLine("          TBLCDSLRTAMAST.nrtaid,TBLCDSLPHYSICALTODEMAT.dclosedate,  ");
                        lcQryBuilder.AppendLine("          TBLCDSLRTAMAST.crtafirstname                      ");
                        if (vExcel == "Y")
                        {
                            lcQryBuilder.AppendFormat("{0}", lcExcelBuilder1.ToString());
                        }
                        lcQryBuilder.AppendLine(" order by TBLCDSLPHYSICALTODEMAT.cdrfnumber                 ");
                    }
                    else
                    {
                        // Same statement without the day offset: every pending request set up up
                        // to vFromdate is returned, with npendingdays still counted from
                        // vFromdate.
                        lcQryBuilder.AppendLine(" select TBLCDSLPHYSICALTODEMAT.cdrfnumber,       ");
                        lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.ndematrequestnumber,     ");
                        lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.cclientboid,             ");
                        lcQryBuilder.AppendLine(" TBLCDSLCLMAST.cclientname,                      ");
                        lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.ddrnsetupdate,           ");
                       
                        lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.dclosedate, ");
                    
                        lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.cdematpendingstatus,     ");
                        // Same day count as the offset branch. A request set up on vFromdate
                        // itself gives round(0) - 1 = -1.
                        lcQryBuilder.AppendFormat(" Sum(round(to_date('{0}','dd/mm/yyyy') - TBLCDSLPHYSICALTODEMAT.ddrnsetupdate)-1)  as npendingdays,  ", vFromdate.ToString("dd/MM/yyyy"));
                        lcQryBuilder.AppendLine(" TBLCDSLRTAMAST.nrtaid,         ");
                        lcQryBuilder.AppendLine(" TBLCDSLRTAMAST.crtafirstname   ");
                        if (vExcel == "Y")
                        {
                            lcQryBuilder.AppendFormat("{0}", lcExcelBuilder.ToString());
                        }

                        lcQryBuilder.AppendLine("  From TBLCDSLPHYSICALTODEMAT, TBLCDSLCLMAST, TBLCDSLRTAMAST ");
                        if (vExcel == "Y")
                        {
                            lcQryBuilder.AppendFormat(",TBLCDSLPHYTODEMATREJCODE, TBLCDSLISIN ");
                        }
                        lcQryBuilder.AppendFormat(" Where TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", vFirmnumber);
                        lcQryBuilder.AppendLine("   And TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+) ");
                        lcQryBuilder.AppendLine("   And TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid(+) ");

                        lcQryBuilder.AppendLine("   And (TBLCDSLPHYSICALTODEMAT.cdrnstatus = 'S' or TBLCDSLPHYSICALTODEMAT.cdematpendingstatus = 'Setup') ");
                        // With vPendingdays at 0 the cutoff is vFromdate itself.
                        lcQryBuilder.AppendFormat(" And TBLCDSLPHYSICALTODEMAT.ddrnsetupdate <=  TO_DATE('{0}','DD/MM/YYYY') ", vFromdate.ToString("dd/MM/yyyy"));
                        lcQryBuilder.AppendLine("   And TBLCDSLPHYSICALTODEMAT.nrtaid = TBLCDSLRTAMAST.nrtaid(+) ");
                        if (vIsBranchlogin)
                        {
                            lcQryBuilder.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                            lcQryBuilder.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, vUsername);
                        }
                        if (vExcel == "Y")
                        {
                            lcQryBuilder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nrejectioncode = TBLCDSLPHYTODEMATREJCODE.nrejectioncode and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode ");
                        }
                        lcQryBuilder.AppendLine(" group by TBLCDSLPHYSICALTODEMAT.cdrfnumber,                ");
                        lcQryBuilder.AppendLine("          TBLCDSLPHYSICALTODEMAT.ndematrequestnumber,       ");
                        lcQryBuilder.AppendLine("          TBLCDSLPHYSICALTODEMAT.cclientboid,               ");
                        lcQryBuilder.AppendLine("          TBLCDSLCLMAST.cclientname,                        ");
                        lcQryBuilder.AppendLine("          TBLCDSLPHYSICALTODEMAT.ddrnsetupdate,             ");
                        lcQryBuilder.AppendLine("          TBLCDSLPHYSICALTODEMAT.cdematpendingstatus,       ");
                        lcQryBuilder.AppendLine("          TBLCDSLPHYSICALTODEMAT.ndematrequestnumber,       ");
                        lcQryBuilder.AppendLine("          TBLCDSLRTAMAST.nrtaid,TBLCDSLPHYSICALTODEMAT.dclosedate, ");
                        lcQryBuilder.AppendLine("          TBLCDSLRTAMAST.crtafirstname                      ");
                        if (vExcel == "Y")
                        {
                            lcQryBuilder.AppendFormat("{0}", lcExcelBuilder1.ToString());
                        }
                        lcQryBuilder.AppendLine(" order by TBLCDSLPHYSICALTODEMAT.cdrfnumber                 ");
                    }
                }
                // Rejected uses the closed status together with a rejection code above zero.
                if (vStatus == "Rejected")
                {
                    lcQryBuilder.AppendLine(" select TBLCDSLPHYSICALTODEMAT.cdrfnumber,     ");
                    lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.ndematrequestnumber,    ");
                    lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.cclientboid,            ");
                    lcQryBuilder.AppendLine(" TBLCDSLCLMAST.cclientname,                     ");
                    lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.ddrnsetupdate,          ");
                    lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.dclosedate,             ");
                    // The filter below lets only 'Closed' rows through, so this DECODE shows every
                    // one of them as 'Rejected'. The alias keeps the column name the other
                    // branches use.
                    lcQryBuilder.AppendLine(" decode(TBLCDSLPHYSICALTODEMAT.cdematpendingstatus,  ");
                    lcQryBuilder.AppendLine("        'Closed','Rejected',TBLCDSLPHYSICALTODEMAT.cdematpendingstatus) as cdematpendingstatus,  ");
                    lcQryBuilder.AppendLine(" TBLCDSLRTAMAST.nrtaid,         ");
                    lcQryBuilder.AppendLine(" TBLCDSLRTAMAST.crtafirstname   ");
                    if (vExcel == "Y")
                    {
                        lcQryBuilder.AppendFormat("{0}", lcExcelBuilder.ToString());
                    }
                    lcQryBuilder.AppendLine("  From TBLCDSLPHYSICALTODEMAT, TBLCDSLCLMAST, TBLCDSLRTAMAST ");
                    if (vExcel == "Y")
                    {
                        lcQryBuilder.AppendFormat(",TBLCDSLPHYTODEMATREJCODE, TBLCDSLISIN ");
                    }
                    lcQryBuilder.AppendFormat(" Where TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", vFirmnumber);
                    lcQryBuilder.AppendLine("   And TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+) ");
                    lcQryBuilder.AppendLine("   And TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid(+) ");
                    // Rows with code 0 go to the Closed branch instead.
                    lcQryBuilder.AppendLine("   And TBLCDSLPHYSICALTODEMAT.nrejectioncode > 0 ");
                    lcQryBuilder.AppendLine("   And TBLCDSLPHYSICALTODEMAT.cdematpendingstatus = 'Closed' ");
                    lcQryBuilder.AppendFormat("   And TBLCDSLPHYSICALTODEMAT.ddrnsetupdate <=  TO_DATE('{0}','DD/MM/YYYY') ", vFromdate.ToString("dd/MM/yyyy"));


                    lcQryBuilder.AppendLine("   And TBLCDSLPHYSICALTODEMAT.nrtaid = TBLCDSLRTAMAST.nrtaid(+) ");
                    // Here the Excel join conditions come before the branch filter; as conditions
                    // joined by AND, the order makes no difference.
                    if (vExcel == "Y")
                    {
                        lcQryBuilder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nrejectioncode = TBLCDSLPHYTODEMATREJCODE.nrejectioncode and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode ");
                    }
                    if (vIsBranchlogin)
                    {
                        lcQryBuilder.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                        lcQryBuilder.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, vUsername);
                    }
                    lcQryBuilder.AppendLine(" group by TBLCDSLPHYSICALTODEMAT.cdrfnumber,                ");
                    lcQryBuilder.AppendLine("          TBLCDSLPHYSICALTODEMAT.ndematrequestnumber,       ");
                    lcQryBuilder.AppendLine("          TBLCDSLPHYSICALTODEMAT.cclientboid,               ");
                    lcQryBuilder.AppendLine("          TBLCDSLCLMAST.cclientname,                        ");
                    lcQryBuilder.AppendLine("          TBLCDSLPHYSICALTODEMAT.ddrnsetupdate,             ");
                    lcQryBuilder.AppendLine("          TBLCDSLPHYSICALTODEMAT.dclosedate,                ");
                    lcQryBuilder.AppendLine("          TBLCDSLPHYSICALTODEMAT.cdematpendingstatus,       ");
                    lcQryBuilder.AppendLine("          TBLCDSLRTAMAST.nrtaid,                            ");
                    lcQryBuilder.AppendLine("          TBLCDSLRTAMAST.crtafirstname                      ");
                    if (vExcel == "Y")
                    {
                        lcQryBuilder.AppendFormat("{0}", lcExcelBuilder1.ToString());
                    }
                    lcQryBuilder.AppendLine(" order by TBLCDSLPHYSICALTODEMAT.cdrfnumber                 ");
                }
                // ALL applies no status or rejection-code filter, only the firm, the setup-date
                // cutoff and, for branch logins, the branch filter.
                if (vStatus == "ALL")
                {
                    lcQryBuilder.AppendLine("select TBLCDSLPHYSICALTODEMAT.cdrfnumber, ");
                    lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.ndematrequestnumber, ");
                    lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.cclientboid,         ");
                    lcQryBuilder.AppendLine(" TBLCDSLCLMAST.cclientname,                  ");
                    lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.ddrnsetupdate,       ");
                    lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.dclosedate,          ");
                    lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.cdematpendingstatus, ");
                    // cstatus holds a day count only for 'Setup' rows and is empty for any other
                    // status. It is measured from sysdate, the database clock, not from vFromdate
                    // as npendingdays is: a setup four days before now gives 4 - 1 = 3.
                    lcQryBuilder.AppendLine(" decode(TBLCDSLPHYSICALTODEMAT.cdematpendingstatus,'Setup',ROUND(sysdate - TBLCDSLPHYSICALTODEMAT.ddrnsetupdate) - 1,'') as cstatus, ");
                    lcQryBuilder.AppendLine(" TBLCDSLRTAMAST.nrtaid, ");
                    lcQryBuilder.AppendLine(" TBLCDSLRTAMAST.crtafirstname ");
                    if (vExcel == "Y")
                    {
                        lcQryBuilder.AppendFormat("{0}", lcExcelBuilder.ToString());
                    }
                    lcQryBuilder.AppendLine("   From TBLCDSLPHYSICALTODEMAT, TBLCDSLCLMAST, TBLCDSLRTAMAST ");
                    if (vExcel == "Y")
                    {
                        lcQryBuilder.AppendFormat(",TBLCDSLPHYTODEMATREJCODE, TBLCDSLISIN ");
                    }
                    lcQryBuilder.AppendFormat("  Where TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", vFirmnumber);
                    lcQryBuilder.AppendLine("  And TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber(+) ");
                    lcQryBuilder.AppendLine("  And TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid(+) ");
                    lcQryBuilder.AppendFormat("  And TBLCDSLPHYSICALTODEMAT.ddrnsetupdate <=  TO_DATE('{0}','DD/MM/YYYY') ", vFromdate.ToString("dd/MM/yyyy"));
                    lcQryBuilder.AppendLine("  And TBLCDSLPHYSICALTODEMAT.nrtaid = TBLCDSLRTAMAST.nrtaid(+) ");
                    if (vExcel == "Y")
                    {
                        lcQryBuilder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nrejectioncode = TBLCDSLPHYTODEMATREJCODE.nrejectioncode and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode ");
                    }
                    if (vIsBranchlogin)
                    {
                        lcQryBuilder.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                        lcQryBuilder.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, vUsername);
                    }
                    lcQryBuilder.AppendLine("  group by TBLCDSLPHYSICALTODEMAT.cdrfnumber, TBLCDSLPHYSICALTODEMAT.ndematrequestnumber, ");
                    lcQryBuilder.AppendLine("  TBLCDSLPHYSICALTODEMAT.cclientboid,TBLCDSLCLMAST.cclientname, ");
                    lcQryBuilder.AppendLine("  TBLCDSLPHYSICALTODEMAT.ddrnsetupdate,TBLCDSLPHYSICALTODEMAT.dclosedate, ");
                    lcQryBuilder.AppendLine("  TBLCDSLPHYSICALTODEMAT.cdematpendingstatus, TBLCDSLRTAMAST.nrtaid, ");
                    lcQryBuilder.AppendLine("  TBLCDSLRTAMAST.crtafirstname ");
                    if (vExcel == "Y")
                    {
                        lcQryBuilder.AppendFormat("{0}", lcExcelBuilder1.ToString());
                    }
                    lcQryBuilder.AppendLine("  order by TBLCDSLPHYSICALTODEMAT.cdrfnumber ");
                }
                // Unlike the other method, the message here is "OK" followed directly by the full
                // query text.
                lcErrorMessage = "OK" + lcQryBuilder.ToString();
                return ExecuteDataTable(lcQryBuilder.ToString());
            }
            catch (Exception Ex)
            {
                // The stack trace is recorded rather than the exception text. With lbReturnError
                // the query text follows it, and then the original exception is rethrown.
                lcErrorMessage = "Error : " + Ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage += Environment.NewLine + "Query : " + lcQryBuilder.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the per-line detail of one DRF number within a firm: ISIN, short name,
        /// quantities with zero shown blank, rejection reason, certificate count and security
        /// description. The ISIN and rejection-code tables are inner-joined, so a line with no
        /// matching ISIN or rejection-code row is left out. The query has no ORDER BY, so the
        /// database decides the row order.
        /// </summary>
        public DataTable GetDataForDRFDematDetail(long vFirmnumber, string vDrfnumber, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQryBuilder = new StringBuilder();
            string lcWhere = string.Empty;
            string lcRelationtype = string.Empty;
            try
            {
                // The DRF number goes inside a quoted literal, so its quotes are doubled; null
                // becomes an empty string first.
                vDrfnumber = (vDrfnumber ?? string.Empty).Replace("'", "''");
                lcQryBuilder.AppendLine(" select TBLCDSLPHYSICALTODEMAT.cdrfnumber, ");
                lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.cisincode, ");
                lcQryBuilder.AppendLine(" TBLCDSLISIN.cisinshortname,       ");
                lcQryBuilder.AppendLine(" DECODE(NVL(TBLCDSLPHYSICALTODEMAT.ndematreqqty, 0),0,'',TBLCDSLPHYSICALTODEMAT.ndematreqqty) AS ndematreqqty, ");
                lcQryBuilder.AppendLine(" DECODE(NVL(TBLCDSLPHYSICALTODEMAT.ndematacceptedqty, 0),0,'',TBLCDSLPHYSICALTODEMAT.ndematacceptedqty) AS ndematacceptedqty, ");
                lcQryBuilder.AppendLine(" DECODE(NVL(TBLCDSLPHYSICALTODEMAT.ndematrejectedqty, 0),0,'',TBLCDSLPHYSICALTODEMAT.ndematrejectedqty) AS ndematrejectedqty, ");
                lcQryBuilder.AppendLine(" TBLCDSLPHYTODEMATREJCODE.crejectionreason,  ");
                lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.nnoofcertificates,       ");
                lcQryBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.csecuritydescription     ");
                lcQryBuilder.AppendLine("  from TBLCDSLPHYSICALTODEMAT, TBLCDSLPHYTODEMATREJCODE, TBLCDSLISIN ");
                lcQryBuilder.AppendFormat(" where TBLCDSLPHYSICALTODEMAT.cdrfnumber = '{0}' ", vDrfnumber);
                // The firm filter keeps the same DRF number from matching requests that belong to
                // other firms.
                lcQryBuilder.AppendFormat(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = {0} ", vFirmnumber);
                lcQryBuilder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode ");
                lcQryBuilder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nrejectioncode = TBLCDSLPHYTODEMATREJCODE.nrejectioncode ");
                
                // Plain "OK" here, whereas the main list method adds the query text after it.
                lcErrorMessage = "OK";
                return ExecuteDataTable(lcQryBuilder.ToString());
            }
            catch (Exception Ex)
            {
                // Same error reporting as the list method: stack trace, query text when requested,
                // then a rethrow.
                lcErrorMessage = "Error : " + Ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage += Environment.NewLine + "Query : " + lcQryBuilder.ToString();
                }
                throw;
            }
        }
        #endregion
    }
}
