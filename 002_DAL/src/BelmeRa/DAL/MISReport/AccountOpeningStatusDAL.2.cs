/*
 * Builds and runs one Oracle query that lists, for the chosen holder position, each client account
 * with that holder's PAN and the number of rows in the firm that carry the same PAN. The vHolder
 * string picks one of three query shapes: the first holder is read from TBLCDSLCLDETAILS, and the
 * second or third holder from TBLCDSLCUSTSTHOLDER. All three return the same column names, so one
 * report layout fits any of them. For branch logins a branch filter is appended, and its bind
 * values are attached after the text is built, so the text and the parameters must stay in step.
 */
using System;
using System.Linq;
using System.Text;
using Oracle.ManagedDataAccess.Client;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;
using DAL;
using BelmeRa.Model;
using TelraVio;
using BelmeRa.Model.MISReports;
namespace BelmeRa.DAL.MISReport
{
    public sealed class AccountOpeningStatusDAL : DALBase
    {
        /// <summary>
        /// Hands the user to DALBase, which supplies the currentDatabase this query runs on.
        /// </summary>
        public AccountOpeningStatusDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }
        /// <summary>
        /// Get client Pan Status
        /// </summary>
        public DataTable GetClientPanStatus(long vFirmnumber, string vHolder, bool vIsBranchLogin, string vUserName, string vFinancialYear)
        {
            DataSet ds = null; DbCommand cmd = null;
            StringBuilder sb = null;

            try
            {

                sb = new StringBuilder();

                // Each block tests vHolder for an exact, case-sensitive match, so at most one
                // block appends SQL; any other value leaves the builder empty.
                if (vHolder == "Third Holder")
                {
                    #region CLIENT THIRD PAN  MULTIPLE USE 
                    // Each name part is trimmed and replaced by one space when null, then the
                    // parts are joined with spaces: first 'RAM', middle null and last 'DAS' give
                    // 'RAM   DAS' with three spaces between.
                    sb.AppendFormat("select TBLCDSLCUSTSTHOLDER.cclientboid, nvl(trim(TBLCDSLCUSTSTHOLDER.cthfirstname),' ')||' '|| ");

                    sb.AppendFormat(" nvl(trim(TBLCDSLCUSTSTHOLDER.cthmiddlename),' ')||' '|| nvl(trim(TBLCDSLCUSTSTHOLDER.cthlastname),' ') as cclientname,  ");

                    sb.AppendFormat(" tblpanrecord.cthitpannumber as citpannumber, tblpanrecord.ntotalrecords      ");
                    sb.AppendFormat(" from TBLCDSLCUSTSTHOLDER TBLCDSLCUSTSTHOLDER,  TBLCDSLCLMAST,            ");

                    // The inline view counts third-holder rows per PAN in the firm; PANs stored as
                    // a single space are left out of the count and, through the join below, out of
                    // the report.
                    sb.AppendFormat(" (select TBLCDSLCUSTSTHOLDER.cthitpannumber, count(*) as ntotalrecords ");
                    sb.AppendFormat("  from TBLCDSLCUSTSTHOLDER TBLCDSLCUSTSTHOLDER          ");

                    sb.AppendFormat(" where TBLCDSLCUSTSTHOLDER.nfirmnumber = {0} ", vFirmnumber);
                    sb.AppendFormat("   and TBLCDSLCUSTSTHOLDER.cthitpannumber != ' '             ");
                    sb.AppendFormat(" group by TBLCDSLCUSTSTHOLDER.cthitpannumber) tblpanrecord   ");

                    // Joining rows back to their PAN's count repeats that count on every account
                    // sharing the PAN: a PAN on 3 accounts yields three rows, each with
                    // ntotalrecords 3, and a PAN used once still appears with 1.
                    sb.AppendFormat(" where TBLCDSLCUSTSTHOLDER.nfirmnumber = {0} ", vFirmnumber);
                    sb.AppendFormat("   and TBLCDSLCUSTSTHOLDER.cthitpannumber = tblpanrecord.cthitpannumber    ");
                    // The inner join to TBLCDSLCLMAST supplies cbranchcode for the branch filter
                    // and drops holder rows that have no master record.
                    sb.AppendFormat("   and TBLCDSLCUSTSTHOLDER.cclientboid = TBLCDSLCLMAST.cclientboid and TBLCDSLCUSTSTHOLDER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber    ");
                    if (vIsBranchLogin)
                    {
                        // Branch users see the branches mapped to them in tblCdslInetuser for the
                        // financial year, plus TBLCDSLIESUBBRANCH sub-branches with Callowdplogin
                        // 'Y'; the IN list closes on the next append, so the two lines must stay
                        // together.
                        sb.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear=:pFinancialYear and tblCdslInetuser.nfirmnumber={0} and tblCdslInetuser.cOperator=:pUserName    ", vFirmnumber);
                        sb.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator=:pSubUserName  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber);

                    }
                    // The most widely shared PANs come first, and each PAN's rows are kept
                    // together.
                    sb.AppendFormat(" order by tblpanrecord.ntotalrecords desc, tblpanrecord.cthitpannumber ");
                    #endregion
                }
                if (vHolder == "First Holder")
                {
                    #region CLIENT FIRST PAN MULTIPLE USE

                    // The name comes straight from TBLCDSLCLMAST; the column names match the other
                    // blocks, though their order differs.
                    sb.AppendFormat(" select TBLCDSLCLMAST.cclientname as cclientname, tblpanboid.cclientboid, tblpanboid.citpannumber, ");
                    sb.AppendFormat(" tblpanboid.ntotalrecords            ");
                    sb.AppendFormat(" from TBLCDSLCLMAST TBLCDSLCLMAST,      ");
                    // The distinct keeps one row per BO ID and PAN, while ntotalrecords counts
                    // every TBLCDSLCLDETAILS row holding that PAN, with blank PANs excluded.
                    sb.AppendFormat(" (select distinct TBLCDSLCLDETAILS.cclientboid, tblpanrecord.citpannumber, ");
                    sb.AppendFormat("  tblpanrecord.ntotalrecords             ");
                    sb.AppendFormat("  from TBLCDSLCLDETAILS TBLCDSLCLDETAILS,   ");
                    sb.AppendFormat("   (select TBLCDSLCLDETAILS.citpannumber, count(*) as ntotalrecords ");
                    sb.AppendFormat("  from TBLCDSLCLDETAILS TBLCDSLCLDETAILS     ");
                    sb.AppendFormat("  where TBLCDSLCLDETAILS.nfirmnumber ={0}", vFirmnumber);
                    sb.AppendFormat("  and TBLCDSLCLDETAILS.citpannumber != ' ' ");
                    sb.AppendFormat("  group by TBLCDSLCLDETAILS.citpannumber) tblpanrecord ");
                    sb.AppendFormat("  where TBLCDSLCLDETAILS.nfirmnumber = {0}", vFirmnumber);
                    sb.AppendFormat("  and TBLCDSLCLDETAILS.citpannumber = tblpanrecord.citpannumber) tblpanboid ");
                    sb.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0}", vFirmnumber);
                    sb.AppendFormat(" and TBLCDSLCLMAST.cclientboid = tblpanboid.cclientboid     ");
                    if (vIsBranchLogin)
                    {
                        sb.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear=:pFinancialYear and tblCdslInetuser.nfirmnumber={0} and tblCdslInetuser.cOperator=:pUserName    ", vFirmnumber);
                        sb.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator=:pSubUserName  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber);
                    }
                    sb.AppendFormat("  order by tblpanboid.ntotalrecords desc, tblpanboid.citpannumber");

                    #endregion
                }
                if (vHolder == "Second Holder")
                {
                    #region CLIENT SECOND PAN MULTIPLE USE 

                    // Mirrors the third-holder block using the second-holder csh columns, and
                    // aliases the PAN to citpannumber so the output columns match.
                    sb.AppendFormat(" select TBLCDSLCUSTSTHOLDER.cclientboid, nvl(trim(TBLCDSLCUSTSTHOLDER.cshfirstname),' ')||' '|| ");
                    sb.AppendFormat("  nvl(trim(TBLCDSLCUSTSTHOLDER.cshmiddlename),' ')||' '||nvl(trim(TBLCDSLCUSTSTHOLDER.cshlastname),' ') as cclientname, ");


                    sb.AppendFormat("  tblpanrecord.cshitpannumber as citpannumber, tblpanrecord.ntotalrecords ");
                    sb.AppendFormat(" from TBLCDSLCUSTSTHOLDER TBLCDSLCUSTSTHOLDER,   TBLCDSLCLMAST  ,       ");
                    sb.AppendFormat("  (select TBLCDSLCUSTSTHOLDER.cshitpannumber, count(*) as ntotalrecords ");
                    sb.AppendFormat("      from TBLCDSLCUSTSTHOLDER TBLCDSLCUSTSTHOLDER  ");
                    sb.AppendFormat("     where TBLCDSLCUSTSTHOLDER.nfirmnumber = {0}", vFirmnumber);
                    sb.AppendFormat("       and TBLCDSLCUSTSTHOLDER.cshitpannumber != ' ' ");
                    sb.AppendFormat("     group by TBLCDSLCUSTSTHOLDER.cshitpannumber) tblpanrecord ");
                    sb.AppendFormat("  where TBLCDSLCUSTSTHOLDER.nfirmnumber = {0} ", vFirmnumber);
                    sb.AppendFormat("   and TBLCDSLCUSTSTHOLDER.cshitpannumber = tblpanrecord.cshitpannumber ");
                    sb.AppendFormat("   and TBLCDSLCUSTSTHOLDER.cclientboid = TBLCDSLCLMAST.cclientboid and TBLCDSLCUSTSTHOLDER.nfirmnumber = TBLCDSLCLMAST.nfirmnumber    ");

                    if (vIsBranchLogin)
                    {
                        sb.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear=:pFinancialYear and tblCdslInetuser.nfirmnumber={0} and tblCdslInetuser.cOperator=:pUserName    ", vFirmnumber);
                        sb.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator=:pSubUserName  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber);
                    }
                    sb.AppendFormat(" order by tblpanrecord.ntotalrecords desc, tblpanrecord.cshitpannumber");
                    #endregion
                }

                // The firm number is written into the text; the branch values stay as placeholders
                // and are bound next.
                cmd = currentDatabase.GetSqlStringCommand(sb.ToString());
                // Bind values are added only when the branch text was appended, and in the order
                // their placeholders appear; pUserName and pSubUserName both carry vUserName
                // because the user is matched in two subqueries.
                if (vIsBranchLogin)
                {
                    currentDatabase.AddInParameter(cmd, "pFinancialYear", DbType.String, vFinancialYear);
                    currentDatabase.AddInParameter(cmd, "pUserName", DbType.String, vUserName);
                    currentDatabase.AddInParameter(cmd, "pSubUserName", DbType.String, vUserName);
                }
                ds = currentDatabase.ExecuteDataSet(cmd);

            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }

            // The query yields one result set, so its rows are in the first table.
            return ds.Tables[0];
        }
    }
}
