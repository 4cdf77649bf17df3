/*
 * Builds Oracle SQL text for special fee rates and custody fee slabs, runs it through the shared
 * database helpers, and starts the stored procedures that import fee files. Each query method
 * assembles a SELECT from string pieces and passes the command with the caller's vBorrowReader to
 * DALDatabase.ExecuteReader. Firm numbers and fee codes go into the text as integers, and the fee
 * main code goes in as a quoted literal after EscapeSqlText. The two Save methods build a stored
 * procedure command instead: they call DALDatabase.SetResult before adding the in-parameters, call
 * DALDatabase.GetResult after execution, and return that string. Every method routes exceptions to
 * DALException.SendException and disposes its command in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using Model.Masters;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DAL.Masters
{
    /// <summary>
    /// The class declares no fields of its own, so the user passed to the constructor is its only
    /// per-instance input and every method uses currentDatabase from DALBase.
    /// </summary>
    public sealed class SpecificFeesDAL : DALBase
    {
        /// <summary>
        /// Hands the current user straight to DALBase; nothing else is set here.
        /// </summary>
        public SpecificFeesDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { 
        }


        /// <summary>
        /// Doubles every single quote so the value can sit between the quotes of an SQL string
        /// literal, e.g. A'B becomes A''B; a null argument is returned as null, which C# string
        /// concatenation then adds as nothing.
        /// </summary>
        private static string EscapeSqlText(string vText)
        {
            return vText == null ? null : vText.Replace("'", "''");
        }


        /// <summary>
        /// Lists one firm's special fee rates for a single fee code and main code. With "Client
        /// Spec Charges" it unions seven branches, each classifying tblspacfees.caccountcode by its
        /// shape and attaching a display name. With "EXCH" it reads tblspacfeesexch and tblexch
        /// instead. The tblcmname CTE gives one name per id: min() over the ccmid partition takes
        /// the lowest name when an id has several, and union (not union all) collapses the
        /// identical rows. NSDL DP ids absent from tblcmid are then added.
        /// </summary>
        public void GetSpecificFeeDetails(int vFirmNumber, string vFeesMainCode, string lcOption, int lnFeesCode, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand objDbCommand = null;
            // Stays empty when lcOption matches neither option, and that empty text is what
            // reaches GetSqlStringCommand. Every branch appended here returns twelve columns in
            // this order: coption, cboid, cboname, nfixed, nminimum, nmaximum, npercent,
            // dfromdate, dtodate, nfirmnumber, nfeescode and cfeesmaincode. union all needs that
            // match, and the order by positions depend on it.
            string lcSelect = string.Empty;
            // Escaped once and reused, since the same main code literal appears in every branch of
            // the union.
            string lcFeesMainCode = EscapeSqlText(vFeesMainCode);
            try
            {                
                // An exact, case-sensitive comparison; any other spelling falls through to the
                // EXCH test.
                if (lcOption == "Client Spec Charges")
                {
                    // Branches by account code shape. CMID takes trimmed codes of up to 8
                    // characters not starting '120' or 'IN', with the literal OTHERS labelled
                    // OTHERS. EPID takes 16-character codes starting '11'. DPID takes '120' plus a
                    // tbldpmast ndpid, so ndpid 45 matches '12045'. A second DPID takes an NSDL
                    // cdpid, or a longer code whose first 8 characters are one. CMPOA takes
                    // 16-character codes starting '2'. BOID takes exact client BOIDs, which CMID
                    // and EPID skip by not exists.
                    lcSelect = " with tblcmname as ( select tblcmid.ccmid as ccmid, min(tblcmid.ccmname) over(partition by ccmid) as ccmname " +
                                "   from tblcmid " +
                                " union " +
                                " select tblnsdldp.cdpid as ccmid, tblnsdldp.cdpname as ccmname " +
                                " from tblnsdldp " +
                                " where not exists (select 'x' from tblcmid where trim(tblnsdldp.cdpid) = trim(tblcmid.ccmid)))" +
                                " select decode(trim(tblspacfees.caccountcode),'OTHERS','OTHERS','CMID') as coption, tblspacfees.caccountcode as cboid," +
                                "                 tblcompany.ccompanyname as cboname,                                   tblspacfees.nfeesamount as nfixed, tblspacfees.nminimum," +
                                "              tblspacfees.nmaximum, tblspacfees.npercentage as npercent,            tblspacfees.dfromdate, tblspacfees.dtodate,                           tblspacfees.nfirmnumber, tblspacfees.nfeescode,                       tblspacfees.cfeesmaincode                                     from tblspacfees, tblcompany,tblcmname                             where tblspacfees.nfirmnumber = tblcompany.nfirmnumber              and tblspacfees.nfirmnumber = " + vFirmNumber +
                                " and tblspacfees.nfeescode not in (32,41)" +
                                " and not exists (select 'x' from tblclmast where nfirmnumber=tblspacfees.nfirmnumber and cclientboid=tblspacfees.caccountcode) " +
                                " and (length(trim(tblspacfees.caccountcode)) <= 8 and " +
                                " substr(tblspacfees.caccountcode,1,3)<>'120') " +
                                " and substr(tblspacfees.caccountcode,1,2)<>'IN' " +
                                " and tblspacfees.nfeescode = " + lnFeesCode +
                                " and tblspacfees.CFEESMAINCODE = '" + lcFeesMainCode + "' " +
                                " and substr(tblspacfees.caccountcode,1,8) = tblcmname.ccmid(+) " +


                                " union all select 'EPID' as coption, tblspacfees.caccountcode as cboid," +
                                "         tblcmmast.ccmname   as cboname,                           tblspacfees.nfeesamount as nfixed, tblspacfees.nminimum," +
                                "      tblspacfees.nmaximum, tblspacfees.npercentage as npercent,    tblspacfees.dfromdate, tblspacfees.dtodate,                   tblspacfees.nfirmnumber, tblspacfees.nfeescode,               tblspacfees.cfeesmaincode                                     from tblspacfees, tblcompany, tblcmmast                             where tblspacfees.nfirmnumber = tblcompany.nfirmnumber              and tblspacfees.nfirmnumber = " + vFirmNumber +
                                " and not exists (select 'x' from tblclmast where nfirmnumber=tblspacfees.nfirmnumber and tblclmast.cclientboid=tblspacfees.caccountcode) " +
                                " and (length(trim(tblspacfees.caccountcode)) = 16 " +
                                "  and substr(tblspacfees.caccountcode, 1, 2) = '11'  ) " +
                                " and  tblspacfees.caccountcode  = tblcmmast.cearlypayinaccount(+) " +
                                " and tblspacfees.nfeescode = " + lnFeesCode +
                                " and tblspacfees.CFEESMAINCODE = '" + lcFeesMainCode + "' " +


                                " union all " +
                                "                                                           select 'DPID' as coption,        tblspacfees.caccountcode as cboid,          tbldpmast.cdpname as cboname,               tblspacfees.nfeesamount as nfixed,          tblspacfees.nminimum,                       tblspacfees.nmaximum,                       tblspacfees.npercentage as npercent,        tblspacfees.dfromdate,                      tblspacfees.dtodate,                        tblspacfees.nfirmnumber,                    tblspacfees.nfeescode,                      tblspacfees.cfeesmaincode              " +
                                "from tblspacfees, tbldpmast                where trim(tblspacfees.caccountcode) = '120'||trim(to_char(tbldpmast.ndpid))    " +
                                "and cdptype='2' and tblspacfees.nfirmnumber = " + vFirmNumber +
                                "    and tblspacfees.nfeescode = " + lnFeesCode +
                                " and tblspacfees.CFEESMAINCODE = '" + lcFeesMainCode + "' " +
                                " union all " +
              " select 'DPID' as coption," +
                            " tblspacfees.caccountcode as cboid," +
                             " tblnsdldp.cdpname as cboname," +
                             " tblspacfees.nfeesamount as nfixed," +
                             " tblspacfees.nminimum," +
                             " tblspacfees.nmaximum," +
                             " tblspacfees.npercentage as npercent," +
                             " tblspacfees.dfromdate," +
                             " tblspacfees.dtodate," +
                             " tblspacfees.nfirmnumber," +
                             " tblspacfees.nfeescode," +
                             " tblspacfees.cfeesmaincode " +
            " from tblspacfees, tblnsdldp " +
              " where ((trim(tblspacfees.caccountcode)=trim(to_char(tblnsdldp.cdpid)) and length(trim(tblspacfees.caccountcode))<=8 ) " +
                   " or  (trim(tblspacfees.caccountcode) <> trim(to_char(tblnsdldp.cdpid)) " +
                      " and substr(tblspacfees.caccountcode,1,8)=trim(to_char(tblnsdldp.cdpid)) ) )" +
            " and tblspacfees.nfirmnumber = " + vFirmNumber +
            "  and tblspacfees.nfeescode = " + lnFeesCode +
            " and tblspacfees.nfeescode in (10, 11, 12, 13, 16, 17)" +
            " and tblspacfees.CFEESMAINCODE = '" + lcFeesMainCode + "' " +



                                " union all " +
                                "                                                           select 'CMPOA' as coption,        tblspacfees.caccountcode as cboid,           tblpoaassignment.caccountname as cboname,                 tblspacfees.nfeesamount as nfixed,          tblspacfees.nminimum,                       tblspacfees.nmaximum,                       tblspacfees.npercentage as npercent,        tblspacfees.dfromdate,                      tblspacfees.dtodate,                        tblspacfees.nfirmnumber,                    tblspacfees.nfeescode,                      tblspacfees.cfeesmaincode              " +
                                "from tblspacfees, tblpoaassignment                where trim(tblspacfees.caccountcode) = tblpoaassignment.cmasterpoaid(+)    " +
                                "and tblspacfees.nfirmnumber = tblpoaassignment.nfirmnumber(+)    " +
                                "and length(trim(tblspacfees.caccountcode))=16 and substr(tblspacfees.caccountcode,1,1)='2'    " +
                                "and tblspacfees.nfirmnumber = " + vFirmNumber +
                                " and tblspacfees.nfeescode in (7, 8, 9, 10, 11, 12, 13, 16, 17, 18, 19, 23, 40) " +
                                "    and tblspacfees.nfeescode = " + lnFeesCode +
                                " and tblspacfees.CFEESMAINCODE = '" + lcFeesMainCode + "' " +
                                "union all " +
                                " select 'BOID' as coption, tblspacfees.caccountcode as cboid," +
                                "                tblclmast.cclientname as cboname," +
                                "                                    tblspacfees.nfeesamount as nfixed, tblspacfees.nminimum," +
                                "             tblspacfees.nmaximum, tblspacfees.npercentage as npercent," +
                                "           tblspacfees.dfromdate, tblspacfees.dtodate," +
                                "                          tblspacfees.nfirmnumber, tblspacfees.nfeescode," +
                                "                      tblspacfees.cfeesmaincode   " +
                                "                                from tblspacfees, tblclmast  " +
                                "                                    where tblspacfees.caccountcode = tblclmast.cclientboid " +
                                "           and tblspacfees.nfirmnumber = tblclmast.nfirmnumber" +
                                "    and tblspacfees.nfirmnumber = " + vFirmNumber +
                                " and tblspacfees.nfeescode = " + lnFeesCode +
                                " and tblspacfees.CFEESMAINCODE = '" + lcFeesMainCode + "'";

                    // Appends the CITY branch, keyed by ccitystate with a blank name and limited
                    // to fee codes 32 and 41, the two codes the CMID branch drops. Because every
                    // branch also requires nfeescode = lnFeesCode, a call for code 7 gets no CITY
                    // or NSDL DPID rows but can get CMPOA rows. A call for 32 gets CITY rows and
                    // no CMID rows. The trailing order by 2,11,8 sorts the whole union by cboid,
                    // nfeescode and dfromdate.
                    lcSelect = lcSelect + " union all " +
                              "         select 'CITY' as coption,                                                    tblspacfees.ccitystate as cboid,                               ' ' as cboname,                                                         tblspacfees.nfeesamount as nfixed,                               tblspacfees.nminimum,                                                 tblspacfees.nmaximum,                                                 tblspacfees.npercentage as npercent,                               tblspacfees.dfromdate,                                                tblspacfees.dtodate,                                                  tblspacfees.nfirmnumber,                                              tblspacfees.nfeescode,                                                tblspacfees.cfeesmaincode                                        from tblspacfees,  tbldpclfees, tblcompany                         where            tblspacfees.nfeescode = tbldpclfees.nfeescode and                     tblspacfees.nfirmnumber = tblcompany.nfirmnumber                    and tblspacfees.nfeescode in ( 32 ,41)                          and tblspacfees.nfirmnumber = " + vFirmNumber +
                            "        and tblspacfees.nfeescode = " + lnFeesCode +
                            " and tblspacfees.CFEESMAINCODE = '" + lcFeesMainCode + "'" +
                            "        order by 2,11,8 ";
                                
                }

                else if (lcOption == "EXCH")
                    lcSelect = " select distinct ' ' as cOption , tblexch.CEXCHSHORTCODE as cexchid, to_char(tblexch.nexchangeid) as cboname, " +
                                " tblspacfeesexch.nfixedamount as nFixed, tblspacfeesexch.NMINIMUM, tblspacfeesexch.NMAXIMUM, tblspacfeesexch.NPERCENTAGE as nPercent, " +
                                " tblspacfeesexch.DFROMDATE, tblspacfeesexch.DTODATE, tblspacfeesexch.nfirmnumber, tblspacfeesexch.nfeescode, tblspacfeesexch.cfeesmaincode from " +
                                " tblspacfeesexch, tblexch  where tblspacfeesexch.nexchangecode = tblexch.nexchangeid " +
                                " and tblspacfeesexch.nfeescode = " + lnFeesCode +
                                " and tblspacfeesexch.CFEESMAINCODE = '" + lcFeesMainCode + "' " +
                                " and tblspacfeesexch.nfirmnumber =" + vFirmNumber + " order by  tblexch.CEXCHSHORTCODE ";


                // The command is built from the finished text alone; no parameters are bound, so
                // every value must already be inside lcSelect.
                objDbCommand = currentDatabase.GetSqlStringCommand(lcSelect);
                // The extra true argument is passed here and in GetSpecificAMCFeeDetails, but not
                // in the list and view methods.
                DALDatabase.ExecuteReader(currentDatabase, objDbCommand, vBorrowReader, true);

            }
            catch (Exception error)
            {
                // Failures while building or running the command go to DALException.SendException;
                // this catch block itself does not rethrow.
                DALException.SendException(error);
            }
            finally
            {
                // objDbCommand is still null when the failure came before GetSqlStringCommand
                // returned; the check stops finally from raising a NullReferenceException on top
                // of the original error.
                if (objDbCommand != null)
                    objDbCommand.Dispose();
            }
        }


        /// <summary>
        /// Starts dpcdsl.sp_clspecificfees for a firm with the action code and import file name,
        /// and returns the string that DALDatabase.GetResult reads after execution.
        /// </summary>
        public string SaveSpecificFeeCMChargeDetails(
                                                                                                    Model.Masters.SpecificCMChargesSC vSpecificCMChargesSC,
                                                                                                    string vICIMPORTFILENAME,
                                                                                                    string vUact,
                                                                                                    int vNFirmNumber
                                                                                                    )
        {
            // Starts empty, so if SendException returns instead of throwing, the caller receives
            // string.Empty.
            string strretvar = string.Empty;
            DbCommand currDbCmd = null;
            try
            {
                currDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_clspecificfees");
                // Called on the new command before any in-parameter is added, and paired with
                // GetResult after ExecuteNonQuery.
                DALDatabase.SetResult(currentDatabase, currDbCmd);
                currentDatabase.AddInParameter(currDbCmd, "infirmnumber", DbType.Int32, vNFirmNumber);
                currentDatabase.AddInParameter(currDbCmd, "iuact", DbType.String, vUact);
                // The directory is always sent as an empty string; no argument of this method
                // reaches it.
                currentDatabase.AddInParameter(currDbCmd, "icfiledirectory", DbType.String, string.Empty);
                currentDatabase.AddInParameter(currDbCmd, "icimportfilename", DbType.String, vICIMPORTFILENAME);
                // Any outcome of the procedure comes back only through GetResult; the affected-row
                // count is not read.
                currentDatabase.ExecuteNonQuery(currDbCmd);
                strretvar = DALDatabase.GetResult(currentDatabase, currDbCmd);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (currDbCmd != null)
                    currDbCmd.Dispose();
            }
            return strretvar;
        }


        /// <summary>
        /// Returns the pick list of ids and names for a fee code: clearing members for codes 7, 8,
        /// 9, 18, 19 and 23, and DP ids for 10 to 13, 16 and 17. Any other code leaves lcSql null,
        /// and that null is what reaches GetSqlStringCommand.
        /// </summary>
        public void GetSingleCMChargeList(int vFeesCode, string vOptionType, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand objDbCommand = null;
            string lcSql = null;
            try
            {
                // The three if blocks are separate rather than else-if, but their fee code sets do
                // not overlap, so at most one of them assigns lcSql.
                if (vFeesCode == 7 || vFeesCode == 8 || vFeesCode == 9 || vFeesCode == 23 || vFeesCode == 18 || vFeesCode == 19)
                {
                    // distinct together with min(ccmname) over the ccmid partition yields one row
                    // per id, even when tblcmid holds several names for it.
                    lcSql = "select distinct ccmid as CCMID, min(tblcmid.ccmname) OVER (PARTITION BY ccmid) as "
                        + " CCMNAME from tblcmid ";
                }
                if (vFeesCode == 16 || vFeesCode == 17)
                {
                    // DPs with cdptype '2' in tbldpmast get '120' prefixed to their numeric id,
                    // e.g. ndpid 45 becomes '12045', the form matched against caccountcode in the
                    // fee queries. union then merges them with the tblnsdldp ids and drops rows
                    // that repeat exactly.
                    lcSql = "select '120'||trim(to_char(tbldpmast.ndpid)) as cdpid,"
                        + "tbldpmast.cdpname as cdpname from tbldpmast where cdptype='2'";
                    lcSql += " union select tblnsdldp.cdpid as cdpid, tblnsdldp.cdpname as cdpname from tblnsdldp";
                }
                // Builds the same list as the 16/17 block; only a trailing space differs.
                if (vFeesCode == 10 || vFeesCode == 11 || vFeesCode == 12 || vFeesCode == 13)
                {
                    lcSql = "select '120'||trim(to_char(tbldpmast.ndpid)) as cdpid,"
                        + "tbldpmast.cdpname as cdpname from tbldpmast where cdptype='2'";
                    lcSql += " union select tblnsdldp.cdpid as cdpid, tblnsdldp.cdpname as cdpname from tblnsdldp ";
                }
                objDbCommand = currentDatabase.GetSqlStringCommand(lcSql);
                DALDatabase.ExecuteReader(currentDatabase, objDbCommand, vBorrowReader);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (objDbCommand != null)
                    objDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Lists special fee rates for every fee code. It covers one firm, or all firms when
        /// vFirmNumber is 0 or negative, because the firm test is added only when the number is
        /// positive. It uses the same account code branches as GetSpecificFeeDetails and adds
        /// tblcompany.ndpid and two descriptions. clfees supplies the firm's cfeesdescription, and
        /// tbldpclfees supplies cnewfeesdescription by fee code. Both are inner joins, so a rate
        /// without a matching row in either table is left out.
        /// </summary>
        public void ViewSpecificFeeData(int vFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand objDbCommand = null;
            string lcSql = string.Empty;
            try
            {
                // The clfees CTE is distinct on firm, main code, fee code and description, so a
                // description repeated in tblclfees adds no extra rows; a code with two different
                // descriptions still yields two rows per rate.
                lcSql = " with tblcmname as ( select tblcmid.ccmid as ccmid, min(tblcmid.ccmname) over(partition by ccmid) as ccmname " +
                            "   from tblcmid " +
                            " union " +
                            " select tblnsdldp.cdpid as ccmid, tblnsdldp.cdpname as ccmname " +
                            " from tblnsdldp " +
                            " where not exists (select 'x' from tblcmid where trim(tblnsdldp.cdpid) = trim(tblcmid.ccmid))), " +
                            " clfees as (select distinct  nfirmnumber,cfeesmaincode,nfeescode, tblclfees.cfeesdescription from tblclfees  ";
                // The firm filter goes inside the CTE when a firm is given; the closing bracket is
                // appended separately so this where clause can be left out.
                if (vFirmNumber > 0)
                    lcSql = lcSql + "  where tblclfees.nfirmnumber = " + vFirmNumber;
                // Column order: 1 ndpid, 2 nfirmnumber, 3 cfeesmaincode, 4 cfeesdescription, 5
                // cnewfeesdescription, 6 coption, 7 caccountcode, 8 cname, 9 nfeesamount, 10 to 12
                // nminimum, nmaximum and npercentage, 13 dfromdate, 14 dtodate, then nfirmnumber,
                // nfeescode (16) and cfeesmaincode again. Every later branch must keep this layout
                // for union all and for order by 1,2,3,16,13.
                lcSql = lcSql + " ) " +
                    "     select tblcompany.ndpid,                                                      tblspacfees.nfirmnumber,                                                tblspacfees.cfeesmaincode,                                              clfees.cfeesdescription,                                             tbldpclfees.cnewfeesdescription,                                        decode(trim(tblspacfees.caccountcode),'OTHERS','OTHERS','CMID') as coption, tblspacfees.caccountcode as caccountcode,                 tblcompany.ccompanyname as cname,                                   tblspacfees.nfeesamount as nfeesamount, tblspacfees.nminimum ,              tblspacfees.nmaximum, tblspacfees.npercentage as npercentage,            tblspacfees.dfromdate, tblspacfees.dtodate,                           tblspacfees.nfirmnumber, tblspacfees.nfeescode,                       tblspacfees.cfeesmaincode                                     from tblspacfees, tblcompany,tblcmname ,clfees ,tbldpclfees           where tblspacfees.nfirmnumber = tblcompany.nfirmnumber                and tblspacfees.nfeescode = tbldpclfees.nfeescode                     and tblspacfees.cfeesmaincode = clfees.cfeesmaincode                  and tblspacfees.nfirmnumber = clfees.nfirmnumber                      and tblspacfees.nfeescode = clfees.nfeescode                          and tblspacfees.nfeescode not in (32,41)  and not exists (select 'x' from tblclmast where nfirmnumber=tblspacfees.nfirmnumber and cclientboid=tblspacfees.caccountcode) and (length(trim(tblspacfees.caccountcode)) <= 8 " +
                    " and  substr(tblspacfees.caccountcode,1,3)<>'120') " +
                    " and substr(tblspacfees.caccountcode,1,2)<>'IN' " +
                    " and substr(tblspacfees.caccountcode,1,8) = tblcmname.ccmid(+) ";
                // Each branch carries its own firm test; a branch without it would pull every
                // firm's rows into a single-firm view.
                if (vFirmNumber > 0)
                    lcSql = lcSql + "  and tblspacfees.nfirmnumber = " + vFirmNumber;
                // EPID branch: 16-character codes starting '11' that are not client BOIDs. The
                // name comes from tblcmmast's early pay-in account through an outer join, so an
                // unmatched code still appears with a null name.
                lcSql = lcSql +
                    "  union all " +
                    "    select tblcompany.ndpid,                    tblspacfees.nfirmnumber, " +
                    "        tblspacfees.cfeesmaincode,                                              clfees.cfeesdescription,                                           tbldpclfees.cnewfeesdescription,                                      'EPID' as coption, tblspacfees.caccountcode as caccountcode,               tblcmmast.ccmname   as cname,                                 tblspacfees.nfeesamount as nfeesamount, tblspacfees.nminimum,            tblspacfees.nmaximum, tblspacfees.npercentage as npercentage,          tblspacfees.dfromdate, tblspacfees.dtodate,                         tblspacfees.nfirmnumber, tblspacfees.nfeescode,                     tblspacfees.cfeesmaincode " +
                    "from tblspacfees, tblcompany, tblcmmast , tbldpclfees,clfees        " +
                    "where tblspacfees.nfirmnumber = tblcompany.nfirmnumber                    and not exists (select 'x' from tblclmast where nfirmnumber=tblspacfees.nfirmnumber and tblclmast.cclientboid=tblspacfees.caccountcode)        and (length(trim(tblspacfees.caccountcode)) = 16        and substr(tblspacfees.caccountcode, 1, 2) = '11'  )        and tblspacfees.nfeescode = tbldpclfees.nfeescode " +
                    " and tblspacfees.cfeesmaincode = clfees.cfeesmaincode        and tblspacfees.nfirmnumber = clfees.nfirmnumber " +
                    " and tblspacfees.nfeescode = clfees.nfeescode " +
                    " and  tblspacfees.caccountcode  = tblcmmast.cearlypayinaccount(+) ";
                if (vFirmNumber > 0)
                    lcSql = lcSql + "  and tblspacfees.nfirmnumber = " + vFirmNumber;
                // DPID branch for '120' plus tbldpmast.ndpid. Here the cdptype '2' test is applied
                // to tbldpmast, the DP master row.
                lcSql = lcSql +
                    "  union all " +
                    "select tblcompany.ndpid, " +
                    "      tblspacfees.nfirmnumber, " +
                    "            tblspacfees.cfeesmaincode, clfees.cfeesdescription, tbldpclfees.cnewfeesdescription, " +
                    "            'DPID' as coption,         tblspacfees.caccountcode as caccountcode,           " +
                    "         tbldpmast.cdpname as cname, tblspacfees.nfeesamount as nfeesamount, " +
                    "   tblspacfees.nminimum,tblspacfees.nmaximum, tblspacfees.npercentage as npercentage,        " +
                    " tblspacfees.dfromdate,  tblspacfees.dtodate, tblspacfees.nfirmnumber,tblspacfees.nfeescode, " +
                    " tblspacfees.cfeesmaincode from tblspacfees, tbldpmast ,tbldpclfees,clfees,tblcompany " +
                    "  where trim(tblspacfees.caccountcode) = '120'||trim(to_char(tbldpmast.ndpid)) " +
                    "     and tblspacfees.nfirmnumber = tblcompany.nfirmnumber        and tblspacfees.nfeescode = tbldpclfees.nfeescode " +
                    "         and tblspacfees.cfeesmaincode = clfees.cfeesmaincode " +
                    "         and tblspacfees.nfirmnumber = clfees.nfirmnumber " +
                    "         and tblspacfees.nfeescode = clfees.nfeescode " +
                    "         and tbldpmast.cdptype='2' ";
                if (vFirmNumber > 0)
                    lcSql = lcSql + "  and tblspacfees.nfirmnumber = " + vFirmNumber;
                // NSDL DPID branch. It takes a code equal to tblnsdldp.cdpid of at most 8
                // characters, or a different code whose first 8 characters equal a cdpid, such as
                // a 16-character code beginning with a listed 8-character DP id. It is limited to
                // fee codes 10 to 13, 16 and 17.
                lcSql = lcSql +
                    "  union all " +
                    " select tblcompany.ndpid, " +
                    "       tblspacfees.nfirmnumber, " +
                    "       tblspacfees.cfeesmaincode, clfees.cfeesdescription,tbldpclfees.cnewfeesdescription,'DPID' as coption," +
                    " tblspacfees.caccountcode as caccountcode,tblnsdldp.cdpname as cname,tblspacfees.nfeesamount as nfeesamount, " +
                    " tblspacfees.nminimum,tblspacfees.nmaximum,tblspacfees.npercentage as npercentage,tblspacfees.dfromdate, " +
                    " tblspacfees.dtodate,tblspacfees.nfirmnumber,tblspacfees.nfeescode,tblspacfees.cfeesmaincode " +
                    " from tblspacfees, tblnsdldp  ,tbldpclfees,clfees,tblcompany    where " +
                    " ((trim(tblspacfees.caccountcode)=trim(to_char(tblnsdldp.cdpid)) and length(trim(tblspacfees.caccountcode))<=8 ) " +
                    "  or  (trim(tblspacfees.caccountcode) <> trim(to_char(tblnsdldp.cdpid)) and substr(tblspacfees.caccountcode,1,8)=trim(to_char(tblnsdldp.cdpid)) ) )" +
                    "   and  tblspacfees.nfeescode in (10, 11, 12, 13, 16, 17)   " +
                    " and tblspacfees.nfeescode = tbldpclfees.nfeescode        and tblspacfees.cfeesmaincode = clfees.cfeesmaincode     " +
                    " and tblspacfees.nfirmnumber = clfees.nfirmnumber         and tblspacfees.nfeescode = clfees.nfeescode " +
                    " and tblspacfees.nfirmnumber = tblcompany.nfirmnumber    ";
                if (vFirmNumber > 0)
                    lcSql = lcSql + "  and tblspacfees.nfirmnumber = " + vFirmNumber;
                // CMPOA branch: 16-character codes starting '2', outer-joined to tblpoaassignment
                // on master POA id and firm, so a code with no assignment keeps a null name; its
                // fee code list also includes 18 and 19.
                lcSql = lcSql +
                    "  union all " +
                    "    select tblcompany.ndpid,                    tblspacfees.nfirmnumber,                                              tblspacfees.cfeesmaincode,                                            clfees.cfeesdescription,                                           tbldpclfees.cnewfeesdescription,                                     'CMPOA' as coption,        tblspacfees.caccountcode as caccountcode,           tblpoaassignment.caccountname as cname,                 tblspacfees.nfeesamount as nfeesamount,          tblspacfees.nminimum,                       tblspacfees.nmaximum,                       tblspacfees.npercentage as npercentage,        tblspacfees.dfromdate,                      tblspacfees.dtodate,                        tblspacfees.nfirmnumber,                    tblspacfees.nfeescode,                      tblspacfees.cfeesmaincode              " + 
                    "    from tblspacfees, tblpoaassignment,tbldpclfees,clfees,tblcompany" + 
                    "                where trim(tblspacfees.caccountcode) = tblpoaassignment.cmasterpoaid(+)    and tblspacfees.nfirmnumber = tblpoaassignment.nfirmnumber(+)    and length(trim(tblspacfees.caccountcode))=16 and substr(tblspacfees.caccountcode,1,1)='2'    and tblspacfees.nfeescode in (7, 8, 9, 10, 11, 12, 13, 16, 17,18,19, 23, 40)" +
                    "  and tblspacfees.nfeescode = tbldpclfees.nfeescode " +
                    "       and tblspacfees.cfeesmaincode = clfees.cfeesmaincode" +
                    "    and tblspacfees.nfirmnumber = clfees.nfirmnumber        and tblspacfees.nfeescode = clfees.nfeescode" +
                      "      and tblspacfees.nfirmnumber = tblcompany.nfirmnumber   ";
                if (vFirmNumber > 0)
                    lcSql = lcSql + "  and tblspacfees.nfirmnumber = " + vFirmNumber;
                // BOID branch: an exact client BOID match in tblclmast for the same firm; these
                // are the codes that the CMID and EPID branches skip with not exists.
                lcSql = lcSql +
                    "  union all select tblcompany.ndpid, tblspacfees.nfirmnumber, tblspacfees.cfeesmaincode,clfees.cfeesdescription, tbldpclfees.cnewfeesdescription, " +
                    "'BOID' as coption, tblspacfees.caccountcode as caccountcode, " +
                    "tblclmast.cclientname as cname,tblspacfees.nfeesamount as nfeesamount, " +
                    " tblspacfees.nminimum,tblspacfees.nmaximum, tblspacfees.npercentage as npercentage,   " +
                    "        tblspacfees.dfromdate, tblspacfees.dtodate,tblspacfees.nfirmnumber, tblspacfees.nfeescode," +
                     " tblspacfees.cfeesmaincode from tblspacfees, tblclmast ,tbldpclfees,tblcompany,clfees " +
                    " where tblspacfees.caccountcode = tblclmast.cclientboid " +
                    "       and tblspacfees.nfirmnumber = tblclmast.nfirmnumber" +
                     "     and tblspacfees.nfeescode = tbldpclfees.nfeescode " +
                    "       and tblspacfees.cfeesmaincode = clfees.cfeesmaincode" +
                    "    and tblspacfees.nfirmnumber = clfees.nfirmnumber        and tblspacfees.nfeescode = clfees.nfeescode" +
                    "        and tblspacfees.nfirmnumber = tblcompany.nfirmnumber   ";
                if (vFirmNumber > 0)
                    lcSql = lcSql + "  and tblspacfees.nfirmnumber = " + vFirmNumber;
                // CITY branch for fee codes 32 and 41, keyed by ccitystate with a blank name; the
                // CMID branch excludes these two codes so they appear only here.
                lcSql = lcSql +
                        " union all " +
                        "         select tblcompany.ndpid,                                                     tblspacfees.nfirmnumber,                                              tblspacfees.cfeesmaincode,                                            clfees.cfeesdescription,                                              tbldpclfees.cnewfeesdescription,                                      'CITY' as coption,                                                    tblspacfees.ccitystate as caccountcode,                               ' ' as cname,                                                         tblspacfees.nfeesamount as nfeesamount,                               tblspacfees.nminimum,                                                 tblspacfees.nmaximum,                                                 tblspacfees.npercentage as npercentage,                               tblspacfees.dfromdate,                                                tblspacfees.dtodate,                                                  tblspacfees.nfirmnumber,                                              tblspacfees.nfeescode,                                                tblspacfees.cfeesmaincode                                        from tblspacfees,  tbldpclfees, tblcompany , clfees                  where          tblspacfees.nfeescode = tbldpclfees.nfeescode and                     tblspacfees.cfeesmaincode = clfees.cfeesmaincode and                  tblspacfees.nfirmnumber = clfees.nfirmnumber and                      tblspacfees.nfeescode = clfees.nfeescode and                          tblspacfees.nfirmnumber = tblcompany.nfirmnumber                     and tblspacfees.nfeescode in (32,41)                    ";

                if (vFirmNumber > 0)
                    lcSql = lcSql + "  and tblspacfees.nfirmnumber = " + vFirmNumber;
                // Sorts the whole union by DP id, firm, main code, fee code (column 16) and from
                // date (column 13).
                lcSql = lcSql + " order by 1,2,3,16,13 ";
                objDbCommand = currentDatabase.GetSqlStringCommand(lcSql);
                DALDatabase.ExecuteReader(currentDatabase, objDbCommand, vBorrowReader);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (objDbCommand != null)
                    objDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Lists a firm's master POA ids and account names, but only when vOptionType is "CMPOA"
        /// and the fee code is one of 7 to 13, 16 to 19, 23 or 40. Otherwise lcSql stays null, and
        /// that null is what reaches GetSqlStringCommand.
        /// </summary>
        public void GetSingleCMPOAChargeList(int vFirmNumber, int vFeesCode, string vOptionType, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand objDbCommand = null;
            string lcSql = null;
            try
            {
                if ((vFeesCode == 7 || vFeesCode == 8 || vFeesCode == 9 || vFeesCode == 23 || vFeesCode == 16 || vFeesCode == 17 || vFeesCode == 10 || vFeesCode == 11 || vFeesCode == 12 || vFeesCode == 13 || vFeesCode == 40 || vFeesCode == 18 || vFeesCode == 19) && vOptionType == "CMPOA")
                {
                    // vFirmNumber is an int, so string.Format writes only digits into the where
                    // clause; distinct removes repeated id and name pairs.
                    lcSql = string.Format("select distinct tblpoaassignment.cmasterpoaid as ccmid, tblpoaassignment.caccountname "
                                                    + " as ccmname from tblpoaassignment where nfirmnumber={0} ", vFirmNumber);
                }
                objDbCommand = currentDatabase.GetSqlStringCommand(lcSql);
                DALDatabase.ExecuteReader(currentDatabase, objDbCommand, vBorrowReader);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (objDbCommand != null)
                    objDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Reads custody fee slabs for one firm and main code with the fee code fixed at 2. Each
        /// row gives a holding value range (NfromHOLDVALUE to NtoHOLDVALUE) with its fixed amount,
        /// minimum, maximum, percentage and date range. With no order by, the order of the rows is
        /// not defined by the query.
        /// </summary>
        public void GetSpecificAMCFeeDetails(int vFirmNumber, string vFeesMainCode, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand objDbCommand = null;
            string lcSelect = string.Empty;
            try
            {
                // Only the main code is quoted and escaped; the firm number is an int and goes in
                // as digits.
                lcSelect = "  select   nfirmnumber, cfeesmaincode, nfeescode, NfromHOLDVALUE,NtoHOLDVALUE,NFIXAMOUNT," +
                    "                    nminimum,  nmaximum, npercentage, dfromdate, dtodate " +
                    "                    from   tblspacamcfees " +
                    "where  nfeescode = 2  " +
                    "   and tblspacamcfees.CFEESMAINCODE = '" + EscapeSqlText(vFeesMainCode) + "' " +
                    " and tblspacamcfees.nfirmnumber = " + vFirmNumber;
                objDbCommand = currentDatabase.GetSqlStringCommand(lcSelect);
                DALDatabase.ExecuteReader(currentDatabase, objDbCommand, vBorrowReader, true);

            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (objDbCommand != null)
                    objDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Lists fee code 2 slabs with the firm's DP id and both fee descriptions, for one firm or,
        /// when vFirmNumber is 0 or negative, for all firms.
        /// </summary>
        public void ViewSpecificAMCFeeData(int vFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand objDbCommand = null;
            string lcSql = string.Empty;
            try
            {
                // tblclfees is joined directly on main code, firm and fee code, so each matching
                // tblclfees row yields its own output row for a slab.
                lcSql = "  select  tblcompany.ndpid,tblspacamcfees.nfirmnumber, tblspacamcfees.cfeesmaincode, tblclfees.cfeesdescription, " +
                    " tbldpclfees.cnewfeesdescription,    tblspacamcfees.nfeescode, NMINHOLDVALUE,NMAXHOLDVALUE,NFIXAMOUNT, " +
                    " nminimum,  nmaximum, npercentage, tblspacamcfees.dfromdate, tblspacamcfees.dtodate " +
                    " from tblcompany,tblclfees,tblspacAMCfees,tbldpclfees   where tblspacamcfees.nfeescode = 2  " +
                    " and tblspacamcfees.nfirmnumber = tblcompany.nfirmnumber" +
                    "  and tblspacamcfees.nfeescode = tbldpclfees.nfeescode " +
                    "    and tblspacamcfees.cfeesmaincode = tblclfees.cfeesmaincode              "+
                    "    and tblspacamcfees.nfirmnumber = tblclfees.nfirmnumber  " +
                    "    and tblspacamcfees.nfeescode = tblclfees.nfeescode ";
                   
                if (vFirmNumber > 0)
                    lcSql = lcSql + "  and tblspacamcfees.nfirmnumber = " + vFirmNumber;
                // Orders by DP id, firm, main code, fee code (column 6) and from date (column 13).
                lcSql = lcSql + " order by 1,2,3,6,13 ";
                objDbCommand = currentDatabase.GetSqlStringCommand(lcSql);
                DALDatabase.ExecuteReader(currentDatabase, objDbCommand, vBorrowReader);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (objDbCommand != null)
                    objDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Follows the same call pattern as SaveSpecificFeeCMChargeDetails but runs
        /// dpcdsl.sp_clspecificAMCfees. The directory is again sent as an empty string, and
        /// string.Empty is returned if SendException returns.
        /// </summary>
        public string SaveSpecificFeeAMCChargeDetails(int vFirmnumber, string vICIMPORTFILENAME, string vUact)
        {
            string strretvar = string.Empty;
            DbCommand currDbCmd = null;
            try
            {
                currDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_clspecificAMCfees");
                DALDatabase.SetResult(currentDatabase, currDbCmd);
                currentDatabase.AddInParameter(currDbCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(currDbCmd, "iuact", DbType.String, vUact);
                currentDatabase.AddInParameter(currDbCmd, "icfiledirectory", DbType.String, string.Empty);
                currentDatabase.AddInParameter(currDbCmd, "icimportfilename", DbType.String, vICIMPORTFILENAME);
                currentDatabase.ExecuteNonQuery(currDbCmd);
                strretvar = DALDatabase.GetResult(currentDatabase, currDbCmd);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (currDbCmd != null)
                    currDbCmd.Dispose();
            }
            return strretvar;
        }
    }
}
