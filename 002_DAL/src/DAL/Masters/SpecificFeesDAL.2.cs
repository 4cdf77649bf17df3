/*
 * Reads and saves per-account fee settings for one firm or for all firms. It uses the inherited
 * currentDatabase and the DALDatabase helpers, and the SQL is Oracle-style, with decode, (+) outer
 * joins and :name binds. Read methods build SQL text, bind any named parameters and pass the
 * command to DALDatabase.ExecuteReader, which fills the caller's BorrowReader. Save methods run a
 * stored procedure in the dpcdsl schema and return the string that DALDatabase.GetResult reads
 * after DALDatabase.SetResult set the command up. Every method disposes its command in finally and
 * passes exceptions to DALException.SendException rather than throwing them itself.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;

namespace DAL.Masters
{
    /// <summary>
    /// Keeps no fields of its own. Each method builds, runs and disposes its own DbCommand, so
    /// calls do not depend on each other's order.
    /// </summary>
    public sealed class SpecificFeesDAL : DALBase
    {
        /// <summary>
        /// Passes the current user object to DALBase. Nothing here reads the user object directly.
        /// </summary>
        public SpecificFeesDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Recognises two option strings. "Client Spec Charges" unions several account-type
        /// branches into one 12-column result. "EXCH" reads exchange-wise fees shaped into the same
        /// 12 column positions. lnFeesCode and vFirmNumber are concatenated into the SQL text.
        /// vFeesMainCode is bound once for each :cfeesmaincodeN placeholder that the chosen query
        /// contains.
        /// </summary>
        public void GetSpecificFeeDetails(int vFirmNumber, string vFeesMainCode, string lcOption, int lnFeesCode, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string cQuery = string.Empty;
            // This count must equal the number of distinct :cfeesmaincodeN placeholders in the
            // chosen query, because the loop below binds cfeesmaincode1 through cfeesmaincodeN.
            // For example, 7 binds cfeesmaincode1..7. It stays 0 when neither option matches, so
            // the loop binds nothing.
            int nFeesMainCodeCount = 0;
            try
            {
                // Each branch tags its rows in coption as CMID/OTHERS, EPID, DPID (two branches),
                // CMPOA, BOID or CITY. Every branch selects the same 12 columns in the same order
                // so UNION ALL lines them up: coption, cboid, cboname, nfixed, nminimum, nmaximum,
                // npercent, dfromdate, dtodate, nfirmnumber, nfeescode, cfeesmaincode. Every
                // branch filters on the same fee code, so lnFeesCode 32 or 41 leaves the CMID,
                // second DPID and CMPOA branches empty. Any other code leaves CITY empty.
                if (lcOption == "Client Spec Charges")
                {
                    // In tblcmname, min() over the ccmid partition gives every row of an id the
                    // same name, so UNION collapses them to one row per id and name. TBLCDSLNSDLDP
                    // ids are added only when no trimmed ccmid matches. The CMID branch takes
                    // codes of at most 8 trimmed characters that are not client BOIDs and do not
                    // start with '120' or 'IN'. EPID takes 16-character codes starting '11'. The
                    // first DPID branch matches '120' plus DPMAST ndpid. The second matches an
                    // NSDLDP id exactly or on the first 8 characters. CMPOA takes 16-character
                    // codes starting '2'. BOID inner-joins TBLCDSLCLMAST.
                    cQuery = " with tblcmname as ( select TBLCDSLCMID.ccmid as ccmid, min(TBLCDSLCMID.ccmname) over(partition by ccmid) as ccmname   from TBLCDSLCMID " +
                             " union  select TBLCDSLNSDLDP.cdpid as ccmid, TBLCDSLNSDLDP.cdpname as ccmname  from TBLCDSLNSDLDP " +
                             " where not exists (select 'x' from TBLCDSLCMID where trim(TBLCDSLNSDLDP.cdpid) = trim(TBLCDSLCMID.ccmid))) " +
                             " select decode(trim(TBLCDSLSPACFEES.caccountcode),'OTHERS','OTHERS','CMID') as coption, TBLCDSLSPACFEES.caccountcode as cboid, " +
                             "                 TBLCDSLCOMPANY.ccompanyname as cboname,                                   TBLCDSLSPACFEES.nfeesamount as nfixed, TBLCDSLSPACFEES.nminimum, " +
                             "              TBLCDSLSPACFEES.nmaximum, TBLCDSLSPACFEES.npercentage as npercent,            TBLCDSLSPACFEES.dfromdate, TBLCDSLSPACFEES.dtodate,                           TBLCDSLSPACFEES.nfirmnumber, TBLCDSLSPACFEES.nfeescode,                       TBLCDSLSPACFEES.cfeesmaincode                                     from TBLCDSLSPACFEES, TBLCDSLCOMPANY,tblcmname                             where TBLCDSLSPACFEES.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber " +
                             " and TBLCDSLSPACFEES.nfirmnumber = " + vFirmNumber + " and TBLCDSLSPACFEES.nfeescode not in (32,41) " +
                             " and not exists (select 'x' from TBLCDSLCLMAST where nfirmnumber=TBLCDSLSPACFEES.nfirmnumber and cclientboid=TBLCDSLSPACFEES.caccountcode) " +
                             " and (length(trim(TBLCDSLSPACFEES.caccountcode)) <= 8 and  substr(TBLCDSLSPACFEES.caccountcode,1,3)<>'120') " +
                             " and substr(TBLCDSLSPACFEES.caccountcode,1,2)<>'IN' " +
                             " and TBLCDSLSPACFEES.nfeescode = " + lnFeesCode + " and TBLCDSLSPACFEES.CFEESMAINCODE = :cfeesmaincode1 " +
                             " and substr(TBLCDSLSPACFEES.caccountcode,1,8) = tblcmname.ccmid(+) " +
                             " union all " +
                             // EPID
                             " select 'EPID' as coption, TBLCDSLSPACFEES.caccountcode as cboid, " +
                             "         tblcdslcmmast.ccmname   as cboname,                           TBLCDSLSPACFEES.nfeesamount as nfixed, TBLCDSLSPACFEES.nminimum, " +
                             "      TBLCDSLSPACFEES.nmaximum, TBLCDSLSPACFEES.npercentage as npercent,    TBLCDSLSPACFEES.dfromdate, TBLCDSLSPACFEES.dtodate,                   TBLCDSLSPACFEES.nfirmnumber, TBLCDSLSPACFEES.nfeescode,               TBLCDSLSPACFEES.cfeesmaincode                                     from TBLCDSLSPACFEES, TBLCDSLCOMPANY, tblcdslcmmast " +
                             " where TBLCDSLSPACFEES.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber " +
                             " and TBLCDSLSPACFEES.nfirmnumber = " + vFirmNumber + " and not exists (select 'x' from TBLCDSLCLMAST where nfirmnumber=TBLCDSLSPACFEES.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLSPACFEES.caccountcode) " +
                             " and (length(trim(TBLCDSLSPACFEES.caccountcode)) = 16 " +
                                  " and substr(TBLCDSLSPACFEES.caccountcode, 1, 2) = '11'  ) " +
                             " and  TBLCDSLSPACFEES.caccountcode  = tblcdslcmmast.cearlypayinaccount(+) " +
                             " and TBLCDSLSPACFEES.nfeescode = " + lnFeesCode + " and TBLCDSLSPACFEES.CFEESMAINCODE = :cfeesmaincode2 " +
                             " union all " +
                             // DPID
                             " select 'DPID' as coption,        TBLCDSLSPACFEES.caccountcode as cboid,          TBLCDSLDPMAST.cdpname as cboname, " +
                             "              TBLCDSLSPACFEES.nfeesamount as nfixed,          TBLCDSLSPACFEES.nminimum,                       TBLCDSLSPACFEES.nmaximum, " +
                             "              TBLCDSLSPACFEES.npercentage as npercent,        TBLCDSLSPACFEES.dfromdate,                      TBLCDSLSPACFEES.dtodate,                        TBLCDSLSPACFEES.nfirmnumber,                    TBLCDSLSPACFEES.nfeescode,                      TBLCDSLSPACFEES.cfeesmaincode " +
                             "              from TBLCDSLSPACFEES, TBLCDSLDPMAST " +
                             "                where trim(TBLCDSLSPACFEES.caccountcode) = '120'||trim(to_char(TBLCDSLDPMAST.ndpid)) " +
                             "    and cdptype='2' and TBLCDSLSPACFEES.nfirmnumber = " + vFirmNumber + "    and TBLCDSLSPACFEES.nfeescode = " + lnFeesCode + " and TBLCDSLSPACFEES.CFEESMAINCODE = :cfeesmaincode3 " +
                             " union all " +
                             " select 'DPID' as coption,                               TBLCDSLSPACFEES.caccountcode as cboid,                TBLCDSLNSDLDP.cdpname as cboname, " +
                             "                     TBLCDSLSPACFEES.nfeesamount as nfixed,                TBLCDSLSPACFEES.nminimum,                             TBLCDSLSPACFEES.nmaximum,                             TBLCDSLSPACFEES.npercentage as npercent,              TBLCDSLSPACFEES.dfromdate,                            TBLCDSLSPACFEES.dtodate,                              TBLCDSLSPACFEES.nfirmnumber,                          TBLCDSLSPACFEES.nfeescode,                            TBLCDSLSPACFEES.cfeesmaincode " +
                             "                   from TBLCDSLSPACFEES, TBLCDSLNSDLDP " +
                             "                     where ((trim(TBLCDSLSPACFEES.caccountcode)=trim(to_char(TBLCDSLNSDLDP.cdpid)) and length(trim(TBLCDSLSPACFEES.caccountcode))<=8 ) " +
                             "    or  (trim(TBLCDSLSPACFEES.caccountcode) <> trim(to_char(TBLCDSLNSDLDP.cdpid)) and substr(TBLCDSLSPACFEES.caccountcode,1,8)=trim(to_char(TBLCDSLNSDLDP.cdpid)) ) ) " +
                             "  and TBLCDSLSPACFEES.nfirmnumber = " + vFirmNumber + "  and TBLCDSLSPACFEES.nfeescode = " + lnFeesCode + " and TBLCDSLSPACFEES.nfeescode in (10, 11, 12, 13, 16, 17) and TBLCDSLSPACFEES.CFEESMAINCODE = :cfeesmaincode4 " +
                             " union all " +
                             //  CMPOA
                             " select 'CMPOA' as coption,        TBLCDSLSPACFEES.caccountcode as cboid,           TBLCDSLPOAASSIGNMENT.caccountname as cboname, " +
                             "                TBLCDSLSPACFEES.nfeesamount as nfixed,          TBLCDSLSPACFEES.nminimum,                       TBLCDSLSPACFEES.nmaximum,                       TBLCDSLSPACFEES.npercentage as npercent,        TBLCDSLSPACFEES.dfromdate,                      TBLCDSLSPACFEES.dtodate,                        TBLCDSLSPACFEES.nfirmnumber,                    TBLCDSLSPACFEES.nfeescode,                      TBLCDSLSPACFEES.cfeesmaincode " +
                             "              from TBLCDSLSPACFEES, TBLCDSLPOAASSIGNMENT " +
                             "                where trim(TBLCDSLSPACFEES.caccountcode) = TBLCDSLPOAASSIGNMENT.cmasterpoaid(+) " +
                             "    and TBLCDSLSPACFEES.nfirmnumber = TBLCDSLPOAASSIGNMENT.nfirmnumber(+) " +
                             "    and length(trim(TBLCDSLSPACFEES.caccountcode))=16 and substr(TBLCDSLSPACFEES.caccountcode,1,1)='2' " +
                             "    and TBLCDSLSPACFEES.nfirmnumber = " + vFirmNumber + " and TBLCDSLSPACFEES.nfeescode in (7, 8, 9, 10, 11, 12, 13, 16, 17, 18, 19, 23, 40) " +
                             "    and TBLCDSLSPACFEES.nfeescode = " + lnFeesCode + " and TBLCDSLSPACFEES.CFEESMAINCODE = :cfeesmaincode5 " +
                             " union all " +
                             //  BOID
                             " select 'BOID' as coption, TBLCDSLSPACFEES.caccountcode as cboid, " +
                             "                TBLCDSLCLMAST.cclientname as cboname,                                    TBLCDSLSPACFEES.nfeesamount as nfixed, TBLCDSLSPACFEES.nminimum, " +
                             "             TBLCDSLSPACFEES.nmaximum, TBLCDSLSPACFEES.npercentage as npercent,           TBLCDSLSPACFEES.dfromdate, TBLCDSLSPACFEES.dtodate,                          TBLCDSLSPACFEES.nfirmnumber, TBLCDSLSPACFEES.nfeescode,                      TBLCDSLSPACFEES.cfeesmaincode " +
                             "                 from TBLCDSLSPACFEES, TBLCDSLCLMAST " +
                             "                  where TBLCDSLSPACFEES.caccountcode = TBLCDSLCLMAST.cclientboid " +
                             "            and TBLCDSLSPACFEES.nfirmnumber = TBLCDSLCLMAST.nfirmnumber " +
                             "    and TBLCDSLSPACFEES.nfirmnumber = " + vFirmNumber + " and TBLCDSLSPACFEES.nfeescode = " + lnFeesCode + " and TBLCDSLSPACFEES.CFEESMAINCODE = :cfeesmaincode6";

                    // The CITY branch puts ccitystate in the cboid position and a single space as
                    // cboname. It is limited to fee codes 32 and 41, which the CMID branch
                    // excludes. ORDER BY is positional across the whole union. 2, 11, 8 sorts by
                    // cboid, then nfeescode, then dfromdate. Because every branch fixes nfeescode
                    // to lnFeesCode, rows end up ordered by account code and then start date.
                    cQuery = cQuery + " union all " +
                     " select 'CITY' as coption,                                                    TBLCDSLSPACFEES.ccitystate as cboid, " +
                     "                              ' ' as cboname,                                                         TBLCDSLSPACFEES.nfeesamount as nfixed, " +
                     "                              TBLCDSLSPACFEES.nminimum,                                                 TBLCDSLSPACFEES.nmaximum,                                                 TBLCDSLSPACFEES.npercentage as npercent, " +
                     "                              TBLCDSLSPACFEES.dfromdate,                                                TBLCDSLSPACFEES.dtodate,                                                  TBLCDSLSPACFEES.nfirmnumber,                                              TBLCDSLSPACFEES.nfeescode,                                                TBLCDSLSPACFEES.cfeesmaincode " +
                     "                             from TBLCDSLSPACFEES,  TBLCDSLDPCLFEES, TBLCDSLCOMPANY " +
                     "            where            TBLCDSLSPACFEES.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber and " +
                     "                    TBLCDSLSPACFEES.nfeescode in ( 32 ,41) and " +
                     "                                TBLCDSLSPACFEES.nfeescode = TBLCDSLDPCLFEES.nfeescode and " +
                     "                              TBLCDSLSPACFEES.nfirmnumber = " + vFirmNumber + " and TBLCDSLSPACFEES.nfeescode = " + lnFeesCode + " and TBLCDSLSPACFEES.CFEESMAINCODE = :cfeesmaincode7 " +
                     "                              order by 2,11,8 ";
                    // One placeholder per branch: CMID, EPID, the two DPID branches, CMPOA, BOID
                    // and CITY.
                    nFeesMainCodeCount = 7;
                }
                else if (lcOption == "EXCH")
                {
                    // DISTINCT removes repeated exchange rows. The blank cOption, the exchange
                    // short code and the exchange id as text fill the first three positions, so
                    // the column positions match the client query. The second column is named
                    // cexchid here, not cboid. Rows are sorted by exchange short code.
                    cQuery = "select distinct ' ' as cOption , " +
                    " TBLCDSLEXCH.CEXCHSHORTCODE as cexchid, to_char(TBLCDSLEXCH.cexchangeid) as cboname,  TBLCDSLSPACFEESexch.nfixedamount as nFixed, TBLCDSLSPACFEESexch.NMINIMUM, TBLCDSLSPACFEESexch.NMAXIMUM, TBLCDSLSPACFEESexch.NPERCENTAGE as nPercent, TBLCDSLSPACFEESexch.DFROMDATE, TBLCDSLSPACFEESexch.DTODATE, TBLCDSLSPACFEESexch.nfirmnumber, TBLCDSLSPACFEESexch.nfeescode, TBLCDSLSPACFEESexch.cfeesmaincode " +
                    " from TBLCDSLSPACFEESexch, TBLCDSLEXCH " +
                    " where TBLCDSLSPACFEESexch.nexchangecode = TBLCDSLEXCH.cexchangeid  and TBLCDSLSPACFEESexch.nfeescode = " + lnFeesCode + " and TBLCDSLSPACFEESexch.CFEESMAINCODE = :cfeesmaincode1  and TBLCDSLSPACFEESexch.nfirmnumber =" + vFirmNumber + " order by  TBLCDSLEXCH.CEXCHSHORTCODE ";
                    // This query has only :cfeesmaincode1.
                    nFeesMainCodeCount = 1;
                }
                // The placeholders must be bound after the command is created from the final text
                // and before it runs.
                dbCommand = currentDatabase.GetSqlStringCommand(cQuery);
                // Every placeholder name gets its own parameter, even though all of them carry the
                // same vFeesMainCode.
                for (int nIndex = 1; nIndex <= nFeesMainCodeCount; nIndex++)
                    currentDatabase.AddInParameter(dbCommand, "cfeesmaincode" + nIndex, DbType.String, vFeesMainCode);
                // Passes true as the last argument, as GetSpecificAMCFeeDetails does. The other
                // read methods here call the three-argument form.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception exception)
            {
                // Nothing is rethrown here. Whether the caller sees the failure depends on what
                // SendException does.
                DALException.SendException(exception);
            }
            finally
            {
                // The null check covers a failure before the command was created.
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Sends the import file name, a user action and the firm number to
        /// dpcdsl.sp_clspecificfees. It returns the result text read back from the command.
        /// SetResult must run on the command before ExecuteNonQuery, and GetResult after it, so
        /// that GetResult reads what the procedure left on that command.
        /// </summary>
        public string SaveSpecificFeeCMChargeDetails(SpecificCMChargesSC vSpecificCMChargesSC, String vICIMPORTFILENAME, String vUact, int vNFirmNumber)
        {

            // Starts empty and is replaced only after the procedure has run. If an exception is
            // caught and SendException returns, the empty string is returned.
            string cResult = string.Empty;
            DbCommand dbCommand = null;
            
            try
            {
                
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_clspecificfees");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                // The parameter names are passed as written; they are icfiledirectory,
                // icimportfilename, infirmnumber and iuact.
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vNFirmNumber);                
                currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vUact);
                // The directory is always sent as an empty string. Only the file name identifies
                // the import.
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, string.Empty);
                currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vICIMPORTFILENAME);
                
                // The procedure returns no rows. Its outcome is read from the command by GetResult
                // on the next line.
                currentDatabase.ExecuteNonQuery(dbCommand);
                cResult = DALDatabase.GetResult(currentDatabase, dbCommand);

            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            return cResult;
        }

        /// <summary>
        /// Fills the reader with a lookup list of ids and names, chosen by fee code. vOptionType
        /// does not affect which query is built.
        /// </summary>
        public void GetSingleCMChargeList( int vFeesCode, string vOptionType, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string cQuery = null;
            try
            {

                // Fee codes 7, 8, 9, 18, 19 and 23 list ids from TBLCDSLCMID. Every row of an id
                // gets the same minimum name, so DISTINCT leaves one row per id. For example, id X
                // with names A and B becomes two (X, A) rows, and DISTINCT keeps one.
                if (vFeesCode == 7 || vFeesCode == 8 || vFeesCode == 9 || vFeesCode == 23 || vFeesCode == 18 || vFeesCode == 19)
                {
                    cQuery = "select distinct ccmid as CCMID, min(TBLCDSLCMID.ccmname) OVER (PARTITION BY ccmid) as  CCMNAME from TBLCDSLCMID ";                       
                }
                // The three if blocks test disjoint sets of codes, so at most one of them sets
                // cQuery.
                if (vFeesCode == 16 || vFeesCode == 17)
                {
                    // DPMAST ids of type '2' are prefixed with '120' so they compare with account
                    // codes stored the same way. UNION adds the TBLCDSLNSDLDP ids and drops
                    // duplicate id and name pairs.
                    cQuery = "select '120'||trim(to_char(TBLCDSLDPMAST.ndpid)) as cdpid,TBLCDSLDPMAST.cdpname as cdpname from TBLCDSLDPMAST where cdptype='2'";
                    cQuery += " union select TBLCDSLNSDLDP.cdpid as cdpid, TBLCDSLNSDLDP.cdpname as cdpname from TBLCDSLNSDLDP";
                }
                if (vFeesCode == 10 || vFeesCode == 11 || vFeesCode == 12 || vFeesCode == 13)
                {
                    // Builds the same DP list as the 16/17 branch; the only difference is a
                    // trailing space in the text.
                    cQuery = "select '120'||trim(to_char(TBLCDSLDPMAST.ndpid)) as cdpid,TBLCDSLDPMAST.cdpname as cdpname from TBLCDSLDPMAST where cdptype='2'";
                    cQuery += " union select TBLCDSLNSDLDP.cdpid as cdpid, TBLCDSLNSDLDP.cdpname as cdpname from TBLCDSLNSDLDP ";
                }
                dbCommand = currentDatabase.GetSqlStringCommand(cQuery);
                // Calls the three-argument ExecuteReader, with no extra flag.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);

            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Lists every specific fee for one firm, or for all firms when vFirmNumber is 0 or less.
        /// It uses the same account-type branches as the client query. Each row also gets the
        /// company ndpid, the clfees description and TBLCDSLDPCLFEES.cnewfeesdescription. Nothing
        /// is bound: the firm filter is appended as text after each branch. The 17 output columns
        /// are ndpid, nfirmnumber, cfeesmaincode, cfeesdescription, cnewfeesdescription, coption,
        /// caccountcode, cname, nfeesamount, nminimum, nmaximum, npercentage, dfromdate, dtodate,
        /// nfirmnumber, nfeescode, cfeesmaincode.
        /// </summary>
        public void ViewSpecificFeeData(int vFirmNumber, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string cQuery = string.Empty;
            try
            {
                // The clfees CTE reduces TBLCDSLCLFEES to distinct firm, main code, fee code and
                // description rows. Branches join it on all three keys to pick up the description.
                // tblcmname is built as in the client query.
                cQuery = " with tblcmname as ( select TBLCDSLCMID.ccmid as ccmid, min(TBLCDSLCMID.ccmname) over(partition by ccmid) as ccmname   from TBLCDSLCMID " +
                        " union  select TBLCDSLNSDLDP.cdpid as ccmid, TBLCDSLNSDLDP.cdpname as ccmname  from TBLCDSLNSDLDP " +
                        " where not exists (select 'x' from TBLCDSLCMID where trim(TBLCDSLNSDLDP.cdpid) = trim(TBLCDSLCMID.ccmid))), " +
                        " clfees as (select distinct  nfirmnumber,cfeesmaincode,nfeescode, TBLCDSLCLFEES.cfeesdescription from TBLCDSLCLFEES ";
                // This WHERE must be appended before the closing parenthesis added next, so it
                // restricts the CTE itself. With vFirmNumber 5, the CTE ends "where
                // TBLCDSLCLFEES.nfirmnumber = 5 )".
                if (vFirmNumber > 0) cQuery += "  where TBLCDSLCLFEES.nfirmnumber = " + vFirmNumber;
                // The CMID branch uses the client query's filters: fee codes other than 32 and 41,
                // no client-master match, at most 8 trimmed characters, and no '120' or 'IN'
                // prefix. It adds joins to TBLCDSLDPCLFEES and clfees.
                cQuery += " ) " +
                        " select TBLCDSLCOMPANY.ndpid, " +
                        "                                                    TBLCDSLSPACFEES.nfirmnumber, " +
                        "                                              TBLCDSLSPACFEES.cfeesmaincode, " +
                        "                                              clfees.cfeesdescription, " +
                        "                                           TBLCDSLDPCLFEES.cnewfeesdescription, " +
                        "                                        decode(trim(TBLCDSLSPACFEES.caccountcode),'OTHERS','OTHERS','CMID') as coption, TBLCDSLSPACFEES.caccountcode as caccountcode, " +
                        "                 TBLCDSLCOMPANY.ccompanyname as cname,                                   TBLCDSLSPACFEES.nfeesamount as nfeesamount, TBLCDSLSPACFEES.nminimum , " +
                        "              TBLCDSLSPACFEES.nmaximum, TBLCDSLSPACFEES.npercentage as npercentage,            TBLCDSLSPACFEES.dfromdate, TBLCDSLSPACFEES.dtodate,                           TBLCDSLSPACFEES.nfirmnumber, TBLCDSLSPACFEES.nfeescode,                       TBLCDSLSPACFEES.cfeesmaincode " +
                        "                                     from TBLCDSLSPACFEES, TBLCDSLCOMPANY,tblcmname ,clfees ,TBLCDSLDPCLFEES " +
                        "           where TBLCDSLSPACFEES.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber " +
                        "                and TBLCDSLSPACFEES.nfeescode = TBLCDSLDPCLFEES.nfeescode " +
                        "                     and TBLCDSLSPACFEES.cfeesmaincode = clfees.cfeesmaincode " +
                        "                  and TBLCDSLSPACFEES.nfirmnumber = clfees.nfirmnumber " +
                        "                      and TBLCDSLSPACFEES.nfeescode = clfees.nfeescode " +
                        "                          and TBLCDSLSPACFEES.nfeescode not in (32,41) " +
                        "  and not exists (select 'x' from TBLCDSLCLMAST where nfirmnumber=TBLCDSLSPACFEES.nfirmnumber and cclientboid=TBLCDSLSPACFEES.caccountcode) " +
                        "  and (length(trim(TBLCDSLSPACFEES.caccountcode)) <= 8 and  substr(TBLCDSLSPACFEES.caccountcode,1,3)<>'120') " +
                        "  and substr(TBLCDSLSPACFEES.caccountcode,1,2)<>'IN' and substr(TBLCDSLSPACFEES.caccountcode,1,8) = tblcmname.ccmid(+) ";
                // Each if covers only the single append on its own line. The indented append below
                // always runs. The firm filter therefore lands at the end of the branch just
                // finished, before the next UNION ALL starts.
                if (vFirmNumber > 0) cQuery += "  and TBLCDSLSPACFEES.nfirmnumber = " + vFirmNumber;
                    // EPID branch: 16-character codes starting '11' with no client-master match.
                    // The name comes from tblcdslcmmast through the outer join on
                    // cearlypayinaccount.
                    cQuery += "  union all " +
                        // EPID
                        "    select TBLCDSLCOMPANY.ndpid, " +
                        "                   TBLCDSLSPACFEES.nfirmnumber, " +
                        "                                              TBLCDSLSPACFEES.cfeesmaincode, " +
                        "                                            clfees.cfeesdescription, " +
                        "                                          TBLCDSLDPCLFEES.cnewfeesdescription, " +
                        "                                      'EPID' as coption, TBLCDSLSPACFEES.caccountcode as caccountcode, " +
                        "              tblcdslcmmast.ccmname   as cname,                                 TBLCDSLSPACFEES.nfeesamount as nfeesamount, TBLCDSLSPACFEES.nminimum, " +
                        "           TBLCDSLSPACFEES.nmaximum, TBLCDSLSPACFEES.npercentage as npercentage,          TBLCDSLSPACFEES.dfromdate, TBLCDSLSPACFEES.dtodate,                         TBLCDSLSPACFEES.nfirmnumber, TBLCDSLSPACFEES.nfeescode,                     TBLCDSLSPACFEES.cfeesmaincode " + 
                        "                                          from TBLCDSLSPACFEES, TBLCDSLCOMPANY, tblcdslcmmast , TBLCDSLDPCLFEES,clfees " + 
                        "       where TBLCDSLSPACFEES.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber " +
                        "           and not exists (select 'x' from TBLCDSLCLMAST where nfirmnumber=TBLCDSLSPACFEES.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLSPACFEES.caccountcode) " +
                        "       and (length(trim(TBLCDSLSPACFEES.caccountcode)) = 16 " +
                        "       and substr(TBLCDSLSPACFEES.caccountcode, 1, 2) = '11'  ) " +
                        "       and TBLCDSLSPACFEES.nfeescode = TBLCDSLDPCLFEES.nfeescode " +
                        "          and TBLCDSLSPACFEES.cfeesmaincode = clfees.cfeesmaincode " +
                        "       and TBLCDSLSPACFEES.nfirmnumber = clfees.nfirmnumber " +
                        "           and TBLCDSLSPACFEES.nfeescode = clfees.nfeescode " +
                        "               and  TBLCDSLSPACFEES.caccountcode  = tblcdslcmmast.cearlypayinaccount(+) ";
                // Restricts the EPID branch to the firm when one is given.
                if (vFirmNumber > 0) cQuery += "  and TBLCDSLSPACFEES.nfirmnumber = " + vFirmNumber;
                    // First DPID branch: the trimmed account code equals '120' plus DPMAST ndpid,
                    // limited to cdptype '2'. Unlike the client query, it also joins
                    // TBLCDSLCOMPANY to supply ndpid.
                    cQuery += "  union all " +
                        // DPID
                        "    select TBLCDSLCOMPANY.ndpid, " +
                        "                    TBLCDSLSPACFEES.nfirmnumber, " +
                        "                                              TBLCDSLSPACFEES.cfeesmaincode, " +
                        "                                            clfees.cfeesdescription, " +
                        "                                          TBLCDSLDPCLFEES.cnewfeesdescription, " +
                        "                                      'DPID' as coption,        TBLCDSLSPACFEES.caccountcode as caccountcode,          TBLCDSLDPMAST.cdpname as cname, " +
                        "              TBLCDSLSPACFEES.nfeesamount as nfeesamount,          TBLCDSLSPACFEES.nminimum,                       TBLCDSLSPACFEES.nmaximum,                       TBLCDSLSPACFEES.npercentage as npercentage,        TBLCDSLSPACFEES.dfromdate,                      TBLCDSLSPACFEES.dtodate,                        TBLCDSLSPACFEES.nfirmnumber,                    TBLCDSLSPACFEES.nfeescode,                      TBLCDSLSPACFEES.cfeesmaincode " +
                        "              from TBLCDSLSPACFEES, TBLCDSLDPMAST ,TBLCDSLDPCLFEES,clfees,TBLCDSLCOMPANY " +
                        "  where trim(TBLCDSLSPACFEES.caccountcode) = '120'||trim(to_char(TBLCDSLDPMAST.ndpid)) " +
                        "        and TBLCDSLSPACFEES.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber " +
                        "        and TBLCDSLSPACFEES.nfeescode = TBLCDSLDPCLFEES.nfeescode " +
                        "           and TBLCDSLSPACFEES.cfeesmaincode = clfees.cfeesmaincode " +
                        "        and TBLCDSLSPACFEES.nfirmnumber = clfees.nfirmnumber " +
                        "            and TBLCDSLSPACFEES.nfeescode = clfees.nfeescode " +
                        "            and TBLCDSLDPMAST.cdptype='2' ";
                // Restricts the first DPID branch to the firm when one is given.
                if (vFirmNumber > 0) cQuery += "  and TBLCDSLSPACFEES.nfirmnumber = " + vFirmNumber;
                    // Second DPID branch: a code of at most 8 trimmed characters equal to an
                    // NSDLDP id, or a longer code whose first 8 characters equal one. It is
                    // limited to fee codes 10-13, 16 and 17.
                    cQuery += "  union all " +
                        "    select TBLCDSLCOMPANY.ndpid, " +
                        "                           TBLCDSLSPACFEES.nfirmnumber, " +
                        "                                              TBLCDSLSPACFEES.cfeesmaincode, " +
                        "                                              clfees.cfeesdescription, " +
                        "                                           TBLCDSLDPCLFEES.cnewfeesdescription, " +
                        "                                      'DPID' as coption,                               TBLCDSLSPACFEES.caccountcode as caccountcode, " +
                        "                TBLCDSLNSDLDP.cdpname as cname,                     TBLCDSLSPACFEES.nfeesamount as nfeesamount, " +
                        "                TBLCDSLSPACFEES.nminimum,                             TBLCDSLSPACFEES.nmaximum,                             TBLCDSLSPACFEES.npercentage as npercentage, " +
                        "              TBLCDSLSPACFEES.dfromdate,                            TBLCDSLSPACFEES.dtodate,                              TBLCDSLSPACFEES.nfirmnumber,                          TBLCDSLSPACFEES.nfeescode,                            TBLCDSLSPACFEES.cfeesmaincode " +
                        "                   from TBLCDSLSPACFEES, TBLCDSLNSDLDP  ,TBLCDSLDPCLFEES,clfees,TBLCDSLCOMPANY " +
                        "    where ((trim(TBLCDSLSPACFEES.caccountcode)=trim(to_char(TBLCDSLNSDLDP.cdpid)) and length(trim(TBLCDSLSPACFEES.caccountcode))<=8 ) " +
                        "    or  (trim(TBLCDSLSPACFEES.caccountcode) <> trim(to_char(TBLCDSLNSDLDP.cdpid)) and substr(TBLCDSLSPACFEES.caccountcode,1,8)=trim(to_char(TBLCDSLNSDLDP.cdpid)) ) ) " +
                        "   and  TBLCDSLSPACFEES.nfeescode in (10, 11, 12, 13, 16, 17) " + 
                        "  and TBLCDSLSPACFEES.nfeescode = TBLCDSLDPCLFEES.nfeescode " +
                        "        and TBLCDSLSPACFEES.cfeesmaincode = clfees.cfeesmaincode " + 
                        "        and TBLCDSLSPACFEES.nfirmnumber = clfees.nfirmnumber " +
                        "         and TBLCDSLSPACFEES.nfeescode = clfees.nfeescode " +
                        "             and TBLCDSLSPACFEES.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ";
                // Restricts the second DPID branch to the firm when one is given.
                if (vFirmNumber > 0) cQuery += "  and TBLCDSLSPACFEES.nfirmnumber = " + vFirmNumber;
                    // CMPOA branch: 16-character codes starting '2', outer-joined to
                    // TBLCDSLPOAASSIGNMENT on master POA id and firm. Rows therefore survive with
                    // a null name when no assignment matches. It is limited to the listed fee
                    // codes.
                    cQuery += "  union all " +
                        //  CMPOA
                        "    select TBLCDSLCOMPANY.ndpid, " +
                        "                    TBLCDSLSPACFEES.nfirmnumber, " +
                        "                                             TBLCDSLSPACFEES.cfeesmaincode, " +
                        "                                            clfees.cfeesdescription, " +
                        "                                           TBLCDSLDPCLFEES.cnewfeesdescription, " +
                        "                                     'CMPOA' as coption,        TBLCDSLSPACFEES.caccountcode as caccountcode, " +
                        "            TBLCDSLPOAASSIGNMENT.caccountname as cname,                 TBLCDSLSPACFEES.nfeesamount as nfeesamount, " +
                        "            TBLCDSLSPACFEES.nminimum,                       TBLCDSLSPACFEES.nmaximum,                       TBLCDSLSPACFEES.npercentage as npercentage,        TBLCDSLSPACFEES.dfromdate,                      TBLCDSLSPACFEES.dtodate,                        TBLCDSLSPACFEES.nfirmnumber,                    TBLCDSLSPACFEES.nfeescode,                      TBLCDSLSPACFEES.cfeesmaincode " +
                        "              from TBLCDSLSPACFEES, TBLCDSLPOAASSIGNMENT,TBLCDSLDPCLFEES,clfees,TBLCDSLCOMPANY " +
                        "         where trim(TBLCDSLSPACFEES.caccountcode) = TBLCDSLPOAASSIGNMENT.cmasterpoaid(+) " +
                        "    and TBLCDSLSPACFEES.nfirmnumber = TBLCDSLPOAASSIGNMENT.nfirmnumber(+) " +
                        "    and length(trim(TBLCDSLSPACFEES.caccountcode))=16 and substr(TBLCDSLSPACFEES.caccountcode,1,1)='2' " +
                        "    and TBLCDSLSPACFEES.nfeescode in (7, 8, 9, 10, 11, 12, 13, 16, 17,18,19, 23, 40) " + 
                        "  and TBLCDSLSPACFEES.nfeescode = TBLCDSLDPCLFEES.nfeescode " +
                        "       and TBLCDSLSPACFEES.cfeesmaincode = clfees.cfeesmaincode " +
                        "    and TBLCDSLSPACFEES.nfirmnumber = clfees.nfirmnumber " + 
                        "        and TBLCDSLSPACFEES.nfeescode = clfees.nfeescode " +
                        "            and TBLCDSLSPACFEES.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ";
                // Restricts the CMPOA branch to the firm when one is given.
                if (vFirmNumber > 0) cQuery += "  and TBLCDSLSPACFEES.nfirmnumber = " + vFirmNumber;
                   // BOID branch: the account code must equal a client BOID of the same firm, and
                   // the client name fills cname.
                   cQuery += "  union all " +
                        //  BOID
                        "    select TBLCDSLCOMPANY.ndpid, " +
                        "                    TBLCDSLSPACFEES.nfirmnumber, " +
                        "                                              TBLCDSLSPACFEES.cfeesmaincode, " +
                        "                                            clfees.cfeesdescription, " +
                        "                                           TBLCDSLDPCLFEES.cnewfeesdescription, " +
                        "                                      'BOID' as coption, TBLCDSLSPACFEES.caccountcode as caccountcode, " +
                        "                TBLCDSLCLMAST.cclientname as cname,                                    TBLCDSLSPACFEES.nfeesamount as nfeesamount, TBLCDSLSPACFEES.nminimum, " +
                        "             TBLCDSLSPACFEES.nmaximum, TBLCDSLSPACFEES.npercentage as npercentage,           TBLCDSLSPACFEES.dfromdate, TBLCDSLSPACFEES.dtodate,                          TBLCDSLSPACFEES.nfirmnumber, TBLCDSLSPACFEES.nfeescode,                      TBLCDSLSPACFEES.cfeesmaincode " +
                        "                   from TBLCDSLSPACFEES, TBLCDSLCLMAST ,TBLCDSLDPCLFEES,TBLCDSLCOMPANY,clfees " +
                        "              where TBLCDSLSPACFEES.caccountcode = TBLCDSLCLMAST.cclientboid " +
                        "            and TBLCDSLSPACFEES.nfirmnumber = TBLCDSLCLMAST.nfirmnumber " +
                        "     and TBLCDSLSPACFEES.nfeescode = TBLCDSLDPCLFEES.nfeescode " +
                        "       and TBLCDSLSPACFEES.cfeesmaincode = clfees.cfeesmaincode " +
                        "    and TBLCDSLSPACFEES.nfirmnumber = clfees.nfirmnumber " +
                        "        and TBLCDSLSPACFEES.nfeescode = clfees.nfeescode " +
                        "            and TBLCDSLSPACFEES.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ";
                // Restricts the BOID branch to the firm when one is given.
                if (vFirmNumber > 0) cQuery += "  and TBLCDSLSPACFEES.nfirmnumber = " + vFirmNumber;
                    // CITY branch: ccitystate fills caccountcode and a single space fills cname.
                    // It is limited to fee codes 32 and 41.
                    cQuery += " union all " +
                        " select TBLCDSLCOMPANY.ndpid, " +
                        "                                                     TBLCDSLSPACFEES.nfirmnumber, " +
                        "                                              TBLCDSLSPACFEES.cfeesmaincode, " +
                        "                                            clfees.cfeesdescription, " +
                        "                                              TBLCDSLDPCLFEES.cnewfeesdescription, " +
                        "                                      'CITY' as coption, " +
                        "                                                    TBLCDSLSPACFEES.ccitystate as caccountcode, " +
                        "                               ' ' as cname, " +
                        "                                                         TBLCDSLSPACFEES.nfeesamount as nfeesamount, " +
                        "                               TBLCDSLSPACFEES.nminimum, " +
                        "                                                 TBLCDSLSPACFEES.nmaximum, " +
                        "                                                 TBLCDSLSPACFEES.npercentage as npercentage, " +
                        "                               TBLCDSLSPACFEES.dfromdate, " +
                        "                                                TBLCDSLSPACFEES.dtodate, " +
                        "                                                  TBLCDSLSPACFEES.nfirmnumber, " +
                        "                                              TBLCDSLSPACFEES.nfeescode, " +
                        "                                                TBLCDSLSPACFEES.cfeesmaincode " +
                        "                                        from TBLCDSLSPACFEES,  TBLCDSLDPCLFEES, TBLCDSLCOMPANY , clfees " +
                        "                  where          TBLCDSLSPACFEES.nfeescode = TBLCDSLDPCLFEES.nfeescode and " +
                        "                     TBLCDSLSPACFEES.cfeesmaincode = clfees.cfeesmaincode and " +
                        "                  TBLCDSLSPACFEES.nfirmnumber = clfees.nfirmnumber and " +
                        "                      TBLCDSLSPACFEES.nfeescode = clfees.nfeescode and " +
                        "                          TBLCDSLSPACFEES.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber " +
                        "                     and TBLCDSLSPACFEES.nfeescode in (32,41) " +
                        "                    ";
                // Restricts the CITY branch to the firm when one is given. The ORDER BY must come
                // after this filter, because it applies to the whole union.
                if (vFirmNumber > 0) cQuery += "  and TBLCDSLSPACFEES.nfirmnumber = " + vFirmNumber;
                    // Positional sort: ndpid, nfirmnumber, cfeesmaincode, nfeescode (16) and
                    // dfromdate (13).
                    cQuery +=" order by 1,2,3,16,13 ";

                
                dbCommand = currentDatabase.GetSqlStringCommand(cQuery);

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);

            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Fills the reader with a POA lookup list for one firm. The list is built only when the
        /// fee code is in the listed set and vOptionType is exactly "CMPOA".
        /// </summary>
        public void GetSingleCMPOAChargeList(int vFirmNumber, int vFeesCode, string vOptionType, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string cQuery = null;
            try
            {

                if (vFeesCode == 7 || vFeesCode == 8 || vFeesCode == 9 || vFeesCode == 23 || vFeesCode == 16 || vFeesCode == 17 ||
                    vFeesCode == 10 || vFeesCode == 11 || vFeesCode == 12 || vFeesCode == 13 || vFeesCode == 40 || vFeesCode == 18 || vFeesCode == 19)
                {
                    if (vOptionType == "CMPOA")
                    {
                        // The columns are aliased ccmid and ccmname, so the list has the same
                        // column names as the CM list from GetSingleCMChargeList. DISTINCT keeps
                        // one row per id and account-name pair.
                        cQuery = string.Format("select distinct TBLCDSLPOAASSIGNMENT.cmasterpoaid as ccmid, TBLCDSLPOAASSIGNMENT.caccountname  as ccmname from TBLCDSLPOAASSIGNMENT where nfirmnumber={0}  ", vFirmNumber);
                    }
                }
              
                dbCommand = currentDatabase.GetSqlStringCommand(cQuery);
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);

            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Reads the rows of TBLCDSLSPACAMCFEES for one firm and main code. The fee code is fixed
        /// at 2 in the SQL. Each row carries its hold-value range, fixed amount, minimum, maximum,
        /// percentage and date range.
        /// </summary>
        public void GetSpecificAMCFeeDetails(int vFirmNumber, string vFeesMainCode, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string cQuery = string.Empty;
            try
            {
                cQuery = "  select   nfirmnumber, cfeesmaincode, nfeescode, NfromHOLDVALUE,NtoHOLDVALUE,NFIXAMOUNT, nminimum,  nmaximum, npercentage, dfromdate, dtodate " +
                        " from   TBLCDSLSPACAMCFEES where  nfeescode = 2   and TBLCDSLSPACAMCFEES.CFEESMAINCODE = :cfeesmaincode and TBLCDSLSPACAMCFEES.nfirmnumber = " + vFirmNumber;
                dbCommand = currentDatabase.GetSqlStringCommand(cQuery);
                currentDatabase.AddInParameter(dbCommand, "cfeesmaincode", DbType.String, vFeesMainCode);
                // Uses the same four-argument ExecuteReader form as GetSpecificFeeDetails.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Lists fee-code-2 rows of TBLCDSLSPACAMCFEES with company ndpid and both fee
        /// descriptions, for one firm or for all firms when vFirmNumber is 0 or less. The
        /// hold-value columns are selected here as NMINHOLDVALUE and NMAXHOLDVALUE, not the
        /// NfromHOLDVALUE and NtoHOLDVALUE names read by GetSpecificAMCFeeDetails. TBLCDSLCLFEES is
        /// joined directly on firm, main code and fee code, not through a DISTINCT step.
        /// </summary>
        public void ViewSpecificAMCFeeData(int vFirmNumber, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string cQuery = string.Empty;
            try
            {
                cQuery =cQuery= "  select  TBLCDSLCOMPANY.ndpid,TBLCDSLSPACAMCFEES.nfirmnumber, TBLCDSLSPACAMCFEES.cfeesmaincode, TBLCDSLCLFEES.cfeesdescription, " +
                          "          TBLCDSLDPCLFEES.cnewfeesdescription,    TBLCDSLSPACAMCFEES.nfeescode, NMINHOLDVALUE,NMAXHOLDVALUE,NFIXAMOUNT, nminimum,  nmaximum, npercentage, " +
                          "TBLCDSLSPACAMCFEES.dfromdate, TBLCDSLSPACAMCFEES.dtodate from TBLCDSLCOMPANY,TBLCDSLCLFEES,TBLCDSLSPACAMCFEES,TBLCDSLDPCLFEES  " +
                          " where TBLCDSLSPACAMCFEES.nfeescode = 2    " + 
                          "and TBLCDSLSPACAMCFEES.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber " +
                          "and TBLCDSLSPACAMCFEES.nfeescode = TBLCDSLDPCLFEES.nfeescode    " +
                          "and TBLCDSLSPACAMCFEES.cfeesmaincode = TBLCDSLCLFEES.cfeesmaincode " +
                          "                 and TBLCDSLSPACAMCFEES.nfirmnumber = TBLCDSLCLFEES.nfirmnumber  " +
                          "                     and TBLCDSLSPACAMCFEES.nfeescode = TBLCDSLCLFEES.nfeescode " +
                          "                        ";
                // The firm filter is appended after the last join condition. The ORDER BY on the
                // next line always runs, whether or not the filter was added.
                if (vFirmNumber > 0) cQuery += "  and TBLCDSLSPACAMCFEES.nfirmnumber = " + vFirmNumber;
                    // Positional sort: ndpid, nfirmnumber, cfeesmaincode, nfeescode (6) and
                    // dfromdate (13).
                    cQuery += " order by 1,2,3,6,13 ";
                dbCommand = currentDatabase.GetSqlStringCommand(cQuery);

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);

            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Runs dpcdsl.sp_clspecificAMCfees with the same four inputs, in the same order, as the CM
        /// save. Only the procedure differs, and here the firm number is the first method argument.
        /// </summary>
        public string SaveSpecificFeeAMCChargeDetails(int vFirmnumber,  
                            String vICIMPORTFILENAME, String vUact)
        {

            // Stays empty if an exception is caught and SendException returns.
            string cResult = string.Empty;
            DbCommand dbCommand = null;
            
            try
            {
                
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_clspecificAMCfees");
                // SetResult must run on the command before ExecuteNonQuery, so that GetResult can
                // read the outcome afterwards.
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);                
                currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vUact);
                // As in the CM save, the directory is always sent empty and only the file name is
                // passed.
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, string.Empty);
                currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vICIMPORTFILENAME);
                
                currentDatabase.ExecuteNonQuery(dbCommand);
                // Reads the outcome from the same command object, before finally disposes it.
                cResult = DALDatabase.GetResult(currentDatabase, dbCommand);

            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            return cResult;
        }
    }
}
