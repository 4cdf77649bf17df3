/*
 * Lists client records together with their tax ID (PAN) and the number of records that share that
 * PAN, with the most-shared IDs first. The holder text chooses the source. First holders come from
 * tblcldetails, with names taken from tblclmast. Second and third holders come from the sh or th
 * columns of tblcuststholder, joined to tblclmast. For a branch login, rows are limited to the
 * branch codes the user holds in tblInternetUser for the financial year, plus the sub-branches in
 * tbliesubbranch that allow DP login. The SQL text is built by string formatting, executed through
 * the Enterprise Library Database, and the first result table is returned.
 */
using System;
using System.Data;
using Model;
using Model.Reports;
using Model.MISReports;
using Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Text;
using TelraVio;

namespace BelmeRa.DAL.MISReport
{
    public sealed class AccountOpeningStatusDAL : global::DAL.DALBase
    {
        #region AccountOpeningStatusDAL

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj">logged-in User information</param>
        public AccountOpeningStatusDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
		{

		}
        #endregion

        #region GetClientPanStatus(long vFirmnumber, string vHolder, bool vIsBranchLogin, string vUserName, string vFinancialYear)
        /// <summary>
        /// To Get PAN Status
        /// </summary>
        /// <param name="vFirmnumber">firm no</param>
        /// <param name="vHolder">Holder Name</param>
        /// <param name="vIsBranchLogin">Is used to check whether its  Branch Login or Not</param>
        /// <param name="vUserName">User name </param>
        /// <param name="vFinancialYear">Financial Year</param>
        /// <returns></returns>
        public DataTable GetClientPanStatus(Int64 vFirmnumber, string vHolder, bool vIsBranchLogin, string vUserName, string vFinancialYear)
        {
            // These are declared outside the try block so the finally block can dispose the
            // command and the final return can read the data set.
            DataSet dsPanDetails = null;
            DbCommand dbcmdPanDetails = null;
            StringBuilder sbPanDetails = null;
            // The user name and financial year are placed inside quoted SQL literals in the branch
            // filter, so their quotes are doubled first. The firm number is a long and is written
            // unquoted.
            string strUserName = EscapeSqlLiteral(vUserName);
            string strFinancialYear = EscapeSqlLiteral(vFinancialYear);

            try
            {
                sbPanDetails = new StringBuilder();

                // The holder text is compared exactly and case-sensitively. The three checks are
                // independent, so only a value that matches one of the three labels appends a
                // query.
                if (vHolder == "Third Holder")
                {
                    
                    // The name is assembled from the third-holder name parts. nvl turns a missing
                    // part into a space, so first name A, no middle name and last name B give "A
                    // B" rather than a null name.
                    sbPanDetails.AppendFormat("select tblcuststholder.cclientboid, nvl(trim(tblcuststholder.cthfirstname),' ')||' '|| ");
                    sbPanDetails.AppendFormat(" nvl(trim(tblcuststholder.cthmiddlename),' ')||' '|| nvl(trim(tblcuststholder.cthlastname),' ') as cclientname,  ");
                    sbPanDetails.AppendFormat(" tblpanrecord.cthitpannumber as citpannumber, tblpanrecord.ntotalrecords      ");
                    sbPanDetails.AppendFormat(" from tblcuststholder tblcuststholder,  tblclmast,            ");
                    // This inner query counts the rows for each third-holder PAN within the firm
                    // and skips blank PANs. Joining it back gives every holder row the size of its
                    // PAN group, so a PAN that is not shared carries a count of 1.
                    sbPanDetails.AppendFormat(" (select tblcuststholder.cthitpannumber, count(*) as ntotalrecords ");
                    sbPanDetails.AppendFormat("  from tblcuststholder tblcuststholder          ");
                    sbPanDetails.AppendFormat(" where tblcuststholder.nfirmnumber = {0} ", vFirmnumber);
                    sbPanDetails.AppendFormat("   and tblcuststholder.cthitpannumber != ' '             ");
                    sbPanDetails.AppendFormat(" group by tblcuststholder.cthitpannumber) tblpanrecord   ");
                    sbPanDetails.AppendFormat(" where tblcuststholder.nfirmnumber = {0} ", vFirmnumber);
                    sbPanDetails.AppendFormat("   and tblcuststholder.cthitpannumber = tblpanrecord.cthitpannumber    ");
                    // The join to tblclmast on BO ID and firm number is what lets the branch
                    // filter test tblclmast.cbranchcode.
                    sbPanDetails.AppendFormat("   and tblcuststholder.cclientboid = tblclmast.cclientboid and tblcuststholder.nfirmnumber = tblclmast.nfirmnumber    ");

                    if (vIsBranchLogin)
                    {
                        // The parenthesis opened here is closed at the end of the next append, so
                        // these two calls must stay together. The UNION merges the user's own
                        // branches with the sub-branches that allow DP login.
                        sbPanDetails.AppendFormat(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", strFinancialYear, vFirmnumber, strUserName);
                        sbPanDetails.AppendFormat(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y'  ) ", vFirmnumber, strUserName);
                    }
                    // Sorting by count and then by PAN puts the largest groups first and keeps
                    // rows that share a PAN next to each other.
                    sbPanDetails.AppendFormat(" order by tblpanrecord.ntotalrecords desc, tblpanrecord.cthitpannumber ");    
                }
                if (vHolder == "First Holder")
                {
                    // First holders take their name from tblclmast.cclientname instead of
                    // assembling it from name parts.
                    sbPanDetails.AppendFormat(" select tblclmast.cclientname as cclientname, tblpanboid.cclientboid, tblpanboid.citpannumber, ");
                    sbPanDetails.AppendFormat(" tblpanboid.ntotalrecords            ");
                    sbPanDetails.AppendFormat(" from tblclmast tblclmast,      ");
                    // DISTINCT removes repeated BO ID and PAN pairs. The count, however, covers
                    // every tblcldetails row with that PAN, so it can be higher than the number of
                    // rows shown for the PAN.
                    sbPanDetails.AppendFormat(" (select distinct tblcldetails.cclientboid, tblpanrecord.citpannumber, ");
                    sbPanDetails.AppendFormat("  tblpanrecord.ntotalrecords             ");
                    sbPanDetails.AppendFormat("  from tblcldetails tblcldetails,   ");
                    sbPanDetails.AppendFormat("   (select tblcldetails.citpannumber, count(*) as ntotalrecords ");
                    sbPanDetails.AppendFormat("  from tblcldetails tblcldetails     ");
                    sbPanDetails.AppendFormat("  where tblcldetails.nfirmnumber ={0}", vFirmnumber);
                    sbPanDetails.AppendFormat("  and tblcldetails.citpannumber != ' ' ");
                    sbPanDetails.AppendFormat("  group by tblcldetails.citpannumber) tblpanrecord ");
                    // The firm number is applied both to the counting query and to the detail
                    // rows, so the counts describe the same firm as the rows they are attached to.
                    sbPanDetails.AppendFormat("  where tblcldetails.nfirmnumber = {0}", vFirmnumber);
                    sbPanDetails.AppendFormat("  and tblcldetails.citpannumber = tblpanrecord.citpannumber) tblpanboid ");
                    sbPanDetails.AppendFormat(" where tblclmast.nfirmnumber = {0}", vFirmnumber);
                    sbPanDetails.AppendFormat(" and tblclmast.cclientboid = tblpanboid.cclientboid     ");

                    if (vIsBranchLogin)
                    {
                        sbPanDetails.AppendFormat(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", strFinancialYear, vFirmnumber, strUserName);
                        sbPanDetails.AppendFormat(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y'  ) ", vFirmnumber, strUserName);
                    }
                    // These rows are ordered the same way as in the third-holder query: highest
                    // count first, then PAN.
                    sbPanDetails.AppendFormat("  order by tblpanboid.ntotalrecords desc, tblpanboid.citpannumber");    
                }
                if (vHolder == "Second Holder")
                {
                    // This query has the same shape as the third-holder query but reads the
                    // second-holder (sh) name and PAN columns.
                    sbPanDetails.AppendFormat(" select tblcuststholder.cclientboid, nvl(trim(tblcuststholder.cshfirstname),' ')||' '|| ");
                    sbPanDetails.AppendFormat("  nvl(trim(tblcuststholder.cshmiddlename),' ')||' '||nvl(trim(tblcuststholder.cshlastname),' ') as cclientname, ");
                    sbPanDetails.AppendFormat("  tblpanrecord.cshitpannumber as citpannumber, tblpanrecord.ntotalrecords ");
                    sbPanDetails.AppendFormat(" from tblcuststholder tblcuststholder,   tblclmast  ,       ");
                    sbPanDetails.AppendFormat("  (select tblcuststholder.cshitpannumber, count(*) as ntotalrecords ");
                    sbPanDetails.AppendFormat("      from tblcuststholder tblcuststholder  ");
                    sbPanDetails.AppendFormat("     where tblcuststholder.nfirmnumber = {0}", vFirmnumber);
                    sbPanDetails.AppendFormat("       and tblcuststholder.cshitpannumber != ' ' ");
                    sbPanDetails.AppendFormat("     group by tblcuststholder.cshitpannumber) tblpanrecord ");
                    sbPanDetails.AppendFormat("  where tblcuststholder.nfirmnumber = {0} ", vFirmnumber);
                    sbPanDetails.AppendFormat("   and tblcuststholder.cshitpannumber = tblpanrecord.cshitpannumber ");
                    sbPanDetails.AppendFormat("   and tblcuststholder.cclientboid = tblclmast.cclientboid and tblcuststholder.nfirmnumber = tblclmast.nfirmnumber    ");

                    if (vIsBranchLogin)
                    {
                        // This filter is identical to the other branch filters and has the same
                        // pairing of the opening and closing parenthesis across two appends.
                        sbPanDetails.AppendFormat(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", strFinancialYear, vFirmnumber, strUserName);
                        sbPanDetails.AppendFormat(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y'  ) ", vFirmnumber, strUserName);
                    }
                    sbPanDetails.AppendFormat(" order by tblpanrecord.ntotalrecords desc, tblpanrecord.cshitpannumber");
                }

                // The built text is run as a plain SQL string command. The values are already
                // embedded in the text, so the command carries no parameters.
                dbcmdPanDetails = currentDatabase.GetSqlStringCommand(sbPanDetails.ToString());
                dsPanDetails = currentDatabase.ExecuteDataSet(dbcmdPanDetails);
            }
            catch (Exception ex)
            {
                global::DAL.DALException.SendException(ex); //Proper Error Message
            }
            finally
            {
                // The command is disposed in every case. The data set has already been filled, so
                // disposing the command does not affect the rows it holds.
                if (dbcmdPanDetails != null) dbcmdPanDetails.Dispose();
            }
            // The query is a single SELECT, so the first table of the data set holds all of its
            // rows.
            return dsPanDetails.Tables[0];
        }
        #endregion

        /// <summary>
        /// Doubles single quotes so that a value can be placed inside an SQL string literal
        /// </summary>
        /// <param name="vValue">value to escape</param>
        /// <returns>escaped value, or null when the value is null</returns>
        private static string EscapeSqlLiteral(string vValue)
        {
            // A null value stays null, and every single quote is doubled, so "a'b" becomes "a''b"
            // and reads back as a'b inside a quoted literal.
            return vValue == null ? null : vValue.Replace("'", "''");
        }
    }
}
