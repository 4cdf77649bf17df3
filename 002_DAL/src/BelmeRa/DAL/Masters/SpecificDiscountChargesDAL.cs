/*
 * Reads and saves per-account special fee settings (fixed amount, minimum, maximum and percentage
 * with a date range) for one firm, and lists the account codes such settings can be attached to.
 * Each reader method builds Oracle SQL text, wraps it in a command from the inherited
 * currentDatabase and passes rows to the caller's BorrowReader through DALDatabase.ExecuteReader.
 * The save path goes through a stored procedure instead, reading its outcome back through
 * DALDatabase.SetResult and GetResult. Every method hands exceptions to DALException.SendException
 * and disposes its command in finally.
 */
using System;
using Model.Masters;
using System.Data.Common;
using System.Data;
using DAL;
namespace BelmeRa.DAL.Masters
{
    /// <summary>
    /// Data access for special fees kept in tblspacfees (per account) and tblspacfeesexch (per
    /// exchange), built on the shared connection and user context of DALBase.
    /// </summary>
    public sealed class SpecificDiscountChargesDAL: DALBase
    {
        /// <summary>
        /// Passes the current user straight to DALBase, which supplies currentDatabase to every
        /// method here.
        /// </summary>
        public SpecificDiscountChargesDAL(Model.Authentication.UserSC  vCurrUserObj) : base(vCurrUserObj) { }

        /// <summary>
        /// Streams special fee rows for one firm, fee code and fee main code to vBorrowReader;
        /// lcOption picks between the account-level query and the exchange-level query.
        /// </summary>
        public void GetSpecificDiscountDetails(int vFirmNumber, string vFeesMainCode, string lcOption, int lnFeesCode, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand oCmd = null;
            string strSql = string.Empty;
            // Doubles each single quote so the main code can sit inside the quoted literals
            // spliced into the SQL below; a null input stays null.
            string lcFeesMainCode = vFeesMainCode == null ? null : vFeesMainCode.Replace("'", "''");
            try
            {
                // Any option other than these two exact strings leaves strSql empty and the
                // command is still built from it.
                if (lcOption == "Client Spec Charges")
                {
                    // Four UNION ALL branches classify each tblspacfees row by its account code.
                    // Codes of at most 8 characters not starting with 120 and not a client BOID
                    // are labelled OTHERS or CMID. Such 16-character codes are labelled EPID.
                    // Codes equal to 120 plus a type-2 DP id are labelled DPID, so ndpid 34
                    // matches code 12034. Codes found in tblclmast for the same firm are labelled
                    // BOID. The tblcmname CTE merges CM ids, taking one name per id, with NSDL DP
                    // ids not already in tblcmid. Rows sort by account code, fee code and
                    // from-date.
                    strSql = " with tblcmname as ( select tblcmid.ccmid as ccmid, min(tblcmid.ccmname) over(partition by ccmid) as ccmname   from tblcmid  union  select tblnsdldp.cdpid as ccmid, tblnsdldp.cdpname as ccmname  from tblnsdldp  where not exists (select 'x' from tblcmid where trim(tblnsdldp.cdpid) = trim(tblcmid.ccmid)))   select decode(trim(tblspacfees.caccountcode),'OTHERS','OTHERS','CMID') as coption, tblspacfees.caccountcode as cboid,                 tblcompany.ccompanyname as cboname,                                   tblspacfees.nfeesamount as nfixed, tblspacfees.nminimum,              tblspacfees.nmaximum, tblspacfees.npercentage as npercent,            tblspacfees.dfromdate, tblspacfees.dtodate,                           tblspacfees.nfirmnumber, tblspacfees.nfeescode,                       tblspacfees.cfeesmaincode                                     from tblspacfees, tblcompany,tblcmname                             where tblspacfees.nfirmnumber = tblcompany.nfirmnumber              and tblspacfees.nfirmnumber = " + vFirmNumber + " and not exists (select 'x' from tblclmast where nfirmnumber=tblspacfees.nfirmnumber and cclientboid=tblspacfees.caccountcode)   and (length(trim(tblspacfees.caccountcode)) <= 8 and  substr(tblspacfees.caccountcode,1,3)<>'120')  and tblspacfees.nfeescode = " + lnFeesCode + " and tblspacfees.CFEESMAINCODE = '" + lcFeesMainCode + "' and substr(tblspacfees.caccountcode,1,8) = tblcmname.ccmid(+)  union all select 'EPID' as coption, tblspacfees.caccountcode as cboid,                 tblcompany.ccompanyname as cboname,                                   tblspacfees.nfeesamount as nfixed, tblspacfees.nminimum,              tblspacfees.nmaximum, tblspacfees.npercentage as npercent,            tblspacfees.dfromdate, tblspacfees.dtodate,                           tblspacfees.nfirmnumber, tblspacfees.nfeescode,                       tblspacfees.cfeesmaincode                                     from tblspacfees, tblcompany                             where tblspacfees.nfirmnumber = tblcompany.nfirmnumber              and tblspacfees.nfirmnumber = " + vFirmNumber + " and not exists (select 'x' from tblclmast where nfirmnumber=tblspacfees.nfirmnumber and cclientboid=tblspacfees.caccountcode)   and (length(trim(tblspacfees.caccountcode))=16 and  substr(tblspacfees.caccountcode,1,3)<>'120')  and tblspacfees.nfeescode = " + lnFeesCode + " and tblspacfees.CFEESMAINCODE = '" + lcFeesMainCode + "' union all                                                           select 'DPID' as coption,        tblspacfees.caccountcode as cboid,          tbldpmast.cdpname as cboname,               tblspacfees.nfeesamount as nfixed,          tblspacfees.nminimum,                       tblspacfees.nmaximum,                       tblspacfees.npercentage as npercent,        tblspacfees.dfromdate,                      tblspacfees.dtodate,                        tblspacfees.nfirmnumber,                    tblspacfees.nfeescode,                      tblspacfees.cfeesmaincode              from tblspacfees, tbldpmast                where trim(tblspacfees.caccountcode) = '120'||trim(to_char(tbldpmast.ndpid))    and cdptype='2' and tblspacfees.nfirmnumber = " + vFirmNumber + "    and tblspacfees.nfeescode = " + lnFeesCode + " and tblspacfees.CFEESMAINCODE = '" + lcFeesMainCode + "' union all                                                           select 'BOID' as coption, tblspacfees.caccountcode as cboid,                tblclmast.cclientname as cboname,                                    tblspacfees.nfeesamount as nfixed, tblspacfees.nminimum,             tblspacfees.nmaximum, tblspacfees.npercentage as npercent,           tblspacfees.dfromdate, tblspacfees.dtodate,                          tblspacfees.nfirmnumber, tblspacfees.nfeescode,                      tblspacfees.cfeesmaincode                                   from tblspacfees, tblclmast                                      where tblspacfees.caccountcode = tblclmast.cclientboid            and tblspacfees.nfirmnumber = tblclmast.nfirmnumber    and tblspacfees.nfirmnumber = " + vFirmNumber + " and tblspacfees.nfeescode = " + lnFeesCode + " and tblspacfees.CFEESMAINCODE = '" + lcFeesMainCode + "' order by 2,11,8 ";
                }
                else if (lcOption == "EXCH")
                {
                    // Exchange-level fees: the first column is a blank placeholder and cboname
                    // carries the numeric exchange id as text, so the columns match the account
                    // query. Rows are sorted by exchange short code.
                    strSql = "select distinct ' ' as cOption , tblexch.CEXCHSHORTCODE as cexchid, to_char(tblexch.nexchangeid) as cboname,  tblspacfeesexch.nfixedamount as nFixed, tblspacfeesexch.NMINIMUM, tblspacfeesexch.NMAXIMUM, tblspacfeesexch.NPERCENTAGE as nPercent, tblspacfeesexch.DFROMDATE, tblspacfeesexch.DTODATE, tblspacfeesexch.nfirmnumber, tblspacfeesexch.nfeescode, tblspacfeesexch.cfeesmaincode from tblspacfeesexch, tblexch where tblspacfeesexch.nexchangecode = tblexch.nexchangeid  and tblspacfeesexch.nfeescode = " + lnFeesCode + " and tblspacfeesexch.CFEESMAINCODE = '" + lcFeesMainCode + "'  and tblspacfeesexch.nfirmnumber =" + vFirmNumber + " order by  tblexch.CEXCHSHORTCODE ";
                }
                // Both branches feed this single command, and the reader is consumed through the
                // callback before finally disposes the command.
                oCmd = currentDatabase.GetSqlStringCommand(strSql);
                DALDatabase.ExecuteReader(currentDatabase, oCmd, vBorrowReader, true);
            }
            catch (Exception oExp)
            {
                // If SendException returns instead of throwing, the caller's reader simply
                // receives no rows.
                DALException.SendException(oExp);
            }
            finally { if (oCmd != null)oCmd.Dispose(); }
        }
        /// <summary>
        /// Runs the import stored procedure for one firm and returns the result text it reports.
        /// </summary>
        public string SaveSpecificDiscountCMChargeDetails(SpecificCMChargesSC vSpecificCMChargesSC, string vICIMPORTFILENAME, string vUact, int vNFirmNumber)
        {

            string lcResult = string.Empty;
            DbCommand oCmd = null;
            try
            {
                // The procedure name is schema-qualified, so the database user must be able to
                // reach that schema.
                oCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_clspecificfees");
                // Registers the result output parameter before the inputs are added, so GetResult
                // can read it after execution.
                DALDatabase.SetResult(currentDatabase, oCmd);

                currentDatabase.AddInParameter(oCmd, "infirmnumber", DbType.Int32, vNFirmNumber);
                currentDatabase.AddInParameter(oCmd, "iuact", DbType.String, vUact);
                // The file directory is always sent empty; only the file name identifies the
                // import.
                currentDatabase.AddInParameter(oCmd, "icfiledirectory", DbType.String, string.Empty);
                currentDatabase.AddInParameter(oCmd, "icimportfilename", DbType.String, vICIMPORTFILENAME);

                currentDatabase.ExecuteNonQuery(oCmd);
                // Read only after ExecuteNonQuery, when the procedure has filled its output
                // parameter.
                lcResult = DALDatabase.GetResult(currentDatabase, oCmd);
            }
            catch (Exception oExp)
            {
                DALException.SendException(oExp);
            }
            finally
            {
                if (oCmd != null)
                    oCmd.Dispose();
            }
            // Stays the empty string when execution fails and SendException does not rethrow.
            return lcResult;
        }

        /// <summary>
        /// Lists the candidate account codes for a fee code, in the forms the account query in
        /// GetSpecificDiscountDetails matches against.
        /// </summary>
        public void GetSingleCMChargeList(int vFeesCode, string vOptionType, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand oCmd = null;
            string strSql = null;
            try
            {
                // Fee codes 7, 8, 9 and 23 list CM ids, one name per id via the windowed MIN and
                // DISTINCT.
                if (vFeesCode == 7 || vFeesCode == 8 || vFeesCode == 9 || vFeesCode == 23)
                {
                    //CMID Code
                    strSql = "select distinct ccmid, min(tblcmid.ccmname) OVER (PARTITION BY ccmid) as ccmname from tblcmid";
                }

                // Fee codes 16 and 17 list NSDL DP ids; the id column is aliased ndpid although it
                // holds cdpid text.
                if (vFeesCode == 16 || vFeesCode == 17)
                {
                    //EPID
                    strSql = "select tblnsdldp.cdpid as ndpid, tblnsdldp.cdpname as cdpname from tblnsdldp";

                }

                // Fee codes 10 to 13 list type-2 DPs with 120 prefixed, so ndpid 34 appears as
                // 12034, the same code stored in tblspacfees. The three code sets do not overlap,
                // so at most one branch assigns strSql; any other fee code leaves it null.
                if (vFeesCode == 10 || vFeesCode == 11 || vFeesCode == 12 || vFeesCode == 13)
                {
                    //DPID
                    strSql = "select '120'||trim(to_char(tbldpmast.ndpid)) as cdpid,tbldpmast.cdpname as cdpname from tbldpmast where cdptype='2'";
                }

                // Built from whichever query matched; no fallback query exists for an unmatched
                // fee code.
                oCmd = currentDatabase.GetSqlStringCommand(strSql);
                DALDatabase.ExecuteReader(currentDatabase, oCmd, vBorrowReader);
            }
            catch (Exception oExp)
            {
                DALException.SendException(oExp);
            }
            finally { if (oCmd != null)oCmd.Dispose(); }

        }

        /// <summary>
        /// Streams every special fee row for one firm, with fee descriptions and account names, for
        /// display.
        /// </summary>
        public void ViewSpecificDiscountData(int vFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand oCmd = null;
            string strSql = string.Empty;
            try
            {
                // The first branch covers accounts that are not client BOIDs and outer-joins the
                // first 8 characters of the code to tblcmname, so an unmatched code still appears
                // with a null name. The second branch covers client BOIDs, named from tblclmast.
                // UNION drops identical rows. Sort keys are firm, fee main code, from-date and fee
                // code.
                strSql = " with tblcmname as (     select tblcmid.ccmid as ccmid, min(tblcmid.ccmname) over(partition by ccmid) as ccmname             from tblcmid      union        select tblnsdldp.cdpid as ccmid, tblnsdldp.cdpname as ccmname       from tblnsdldp       where not exists (select 'x' from tblcmid where trim(tblnsdldp.cdpid) = trim(tblcmid.ccmid)))   select tblspacfees.nfirmnumber,tblspacfees.cfeesmaincode,tblclfees.cfeesdescription,tbldpclfees.cnewfeesdescription,tblspacfees.caccountcode,    tblcmname.ccmname as cname,    tblspacfees.nfeesamount,tblspacfees.nminimum,tblspacfees.nmaximum,tblspacfees.npercentage,    tblspacfees.dfromdate,tblspacfees.dtodate,    tblspacfees.nfeescode    from tblspacfees,tblclfees,tbldpclfees,tblcmname    where    tblspacfees.cfeesmaincode= tblclfees.cfeesmaincode    and tblspacfees.nfeescode=tbldpclfees.nfeescode       and not exists (select 'x' from tblclmast where nfirmnumber=tblspacfees.nfirmnumber and cclientboid=tblspacfees.caccountcode)   and substr(tblspacfees.caccountcode,1,8) = tblcmname.ccmid(+)    and tblspacfees.nfirmnumber = " + vFirmNumber + "  union    select tblspacfees.nfirmnumber,tblspacfees.cfeesmaincode,tblclfees.cfeesdescription,tbldpclfees.cnewfeesdescription,tblspacfees.caccountcode,    tblclmast.cclientname as cname,    tblspacfees.nfeesamount,tblspacfees.nminimum,tblspacfees.nmaximum,tblspacfees.npercentage,    tblspacfees.dfromdate,tblspacfees.dtodate,    tblspacfees.nfeescode    from tblspacfees,tblclfees,tbldpclfees,tblclmast    where    tblspacfees.cfeesmaincode= tblclfees.cfeesmaincode    and tblspacfees.nfeescode=tbldpclfees.nfeescode    and tblspacfees.caccountcode=tblclmast.cclientboid    and tblspacfees.nfirmnumber=tblclmast.nfirmnumber    and tblspacfees.nfirmnumber = " + vFirmNumber + " order by 1,2,11,13 ";
                oCmd = currentDatabase.GetSqlStringCommand(strSql);
                DALDatabase.ExecuteReader(currentDatabase, oCmd, vBorrowReader);
            }
            catch (Exception oExp)
            {
                DALException.SendException(oExp);
            }
            finally { if (oCmd != null)oCmd.Dispose(); }
        }
    }
}
