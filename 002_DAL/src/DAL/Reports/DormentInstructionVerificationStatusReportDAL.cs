/*
 * Reads dormant-verified transfer instructions for one firm from the on-market, off-market and
 * inter-depository tables of an Oracle database, using the database object inherited from the base
 * class. One method returns the distinct issue dates for a chosen file type. The other builds a
 * report query for a date range, either for one file type or, with file type 0, for all four
 * blocks joined with UNION ALL. Both methods build the SQL text by concatenation, run it once,
 * dispose the command in finally and return the first table. User-supplied strings go through
 * EscapeSqlLiteral before they are placed inside quotes.
 */
using System;
using System.Linq;
using System.Data;
using Model.Reports;
using System.Data.Common;

namespace DAL.Reports
{
    /// <summary>
    /// Sealed data-access class; each instance works on behalf of the user object given to its
    /// constructor.
    /// </summary>
    public sealed class DormentInstructionVerificationStatusReportDAL : DAL.DALBase
    {
        /// <summary>
        /// The user object is passed unchanged to the base class, and this class keeps no state of
        /// its own.
        /// </summary>
        public DormentInstructionVerificationStatusReportDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { 
        }
        /// <summary>
        /// Gets the distinct issue dates of the instructions of the given file type.
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vFiletype"></param>
        /// <param name="vFormOption"></param>
        /// <returns></returns>
        public DataTable  GetListforPoaIssueDate(long vFirmnumber, int vFiletype, string vFormOption)
        {
            // Stays null until the query runs; the method reads Tables[0] from it at the end.
            DataSet dSet = null;
            DbCommand objCommDBCommand = null;
            string sSQL = string.Empty;
            try
            {
                // File types 3 and 10 both live in tblonmarket, so the NFILETYPE column tells them
                // apart; for example, vFiletype 10 picks only rows stored with NFILETYPE = 10.
                // Each branch ends its WHERE clause with nserialno>=0, which lets the optional
                // clause below be appended with a leading "and".
                if (vFiletype == 3 || vFiletype == 10)
                    sSQL += string.Format("select distinct nfirmnumber as nfirmnumber ,ddateofissue as ddateofissue from tblonmarket where NFILETYPE ={0}  and nfirmnumber={1} and nserialno>=0  ", vFiletype, vFirmnumber);
                // Unlike the on-market branch, this select and the inter-depository one do not
                // filter on NFILETYPE: every row of the firm with a non-negative serial number
                // qualifies.
                if (vFiletype == 5)
                    sSQL += string.Format("select distinct nfirmnumber as nfirmnumber ,ddateofissue as ddateofissue from tbloffmarket where   nfirmnumber={0} and nserialno>=0  ", vFirmnumber);
                if (vFiletype == 4)
                    sSQL += string.Format("select distinct nfirmnumber as nfirmnumber ,ddateofissue as ddateofissue from tblinterdepository where   nfirmnumber={0} and nserialno>=0  ", vFirmnumber);
                // Applies to whichever select was chosen above and keeps only dates whose
                // instructions carry a reference number. The option text must match exactly,
                // including case, or the condition is not added.
                if (vFormOption == "POA-MARKET RESPONSE")
                    sSQL += " and CINSTRUCTIONREFERENCENO is not null ";

                // The built SQL runs as plain text with no parameters. Because the firm number is
                // fixed, DISTINCT on firm number and issue date gives one row per issue date.
                objCommDBCommand = currentDatabase.GetSqlStringCommand(sSQL);
                dSet = currentDatabase.ExecuteDataSet(objCommDBCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // Disposal happens in finally, so the command is released whether the query
                // succeeded or threw.
                if (objCommDBCommand != null)
                    objCommDBCommand.Dispose();
            }
            // Returns the single result set, whose columns are nfirmnumber and ddateofissue.
            return dSet.Tables[0];
        }

        /// <summary>
        ///  This function is used to GetDataForInstructionVerificationStatusReport.
        /// </summary>
        /// <param name="vDormentInstructionVerificationStatusReportParamSC">DormentInstructionVerificationStatusReportParamSC class object</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataForInstructionVerificationStatusReport(DormentInstructionVerificationStatusReportParamSC vDormentInstructionVerificationStatusReportParamSC)
        {
            DataSet dSet=null;
            DbCommand objCommDBCommand = null;
            string sSQL = string.Empty;
            string sWhereCondition = string.Empty;
            try
            {
               
                // The file type selects which blocks run: 3 is on-market, 5 off-market, 4
                // inter-depository, 10 market-response on-market, and 0 runs all four in that
                // order. Every block builds the same column list in the same order so that UNION
                // ALL can stack their rows. With type 0, each later block appends " Union all "
                // before its select; with a single type, that block resets sSQL first.
                if (vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 3 || vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 0)
                {
                    // cstatus is a literal label that tells which source a row came from. The type
                    // 3 and type 10 blocks both use 'On Market'.
                    sSQL = "select 'On Market' as cstatus,tblonmarket.NSERIALNO as NSERIALNO,tblonmarket.DDATEOFISSUE as DDATEOFISSUE, tblonmarket.DEXECUTIONDATE as DEXECUTIONDATE, tblonmarket.CCLIENTBOID as CCLIENTBOID,tblclmast.cclientname as cclientname, ";
                    // decode shows the text 'Int Rjected' in place of the reference number when
                    // crejected is 'Y'; otherwise it shows the instruction reference number
                    // itself.
                    sSQL += string.Format("tblonmarket.CISINCODE as CISINCODE,tblisin.CISINSHORTNAME as CISINSHORTNAME,tblonmarket.CSETTLEMENTTYPE as CSETTLEMENTTYPE,tblonmarket.nquantity,decode(tblonmarket.crejected,'Y','Int Rjected',tblonmarket.cinstructionreferenceno) as CINSTRUCTIONREFERENCENO,tblonmarket.cpoainstruction as cPOA, ");
                    sSQL += string.Format("tblonmarket.CMAKER as CMAKER,tblonmarket.CCHECKER as CCHECKER,tblonmarket.CREVERIFY as CREVERIFY,tblonmarket.CRECHECKER as CRECHECKER,tblonmarket.CDORMANTVERIFY as CDORMANTVERIFY,tblonmarket.CDORMANTCHECKER as CDORMANTCHECKER,");
                    // Maps the one-letter status flag to a readable word: A Entered, V Verified, R
                    // Reverified, D Dormant Verify, E Exported. Any other flag, or a null one,
                    // yields null because the CASE has no ELSE.
                    sSQL += string.Format("Case tblonmarket.cstatusflag when 'A' then 'Entered' when 'V' then 'Verified' when 'R' then 'Reverified' when 'D' then 'Dormant Verify' when 'E' then 'Exported' end As cstatusflag ");
                    sSQL += string.Format("from tblonmarket, tblclmast, tblisin ");
                    // The firm number is numeric and is formatted straight into the text. The
                    // comma-separated FROM list is joined by the conditions that follow: client
                    // master on firm and client BO ID, and security master on ISIN code.
                    // Instructions with no matching client or ISIN row are therefore left out.
                    sSQL += string.Format(" where tblonmarket.nfirmnumber = {0} ", vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER);
                    sSQL += string.Format(" and tblonmarket.nfirmnumber = tblclmast.nfirmnumber ");
                    sSQL += string.Format(" and tblonmarket.cclientboid = tblclmast.cclientboid ");
                    sSQL += string.Format(" and tblonmarket.cisincode = tblisin.cisincode ");
                    sSQL += string.Format(" and tblonmarket.nfiletype = 3 ");
                    // The date is written as day/month/year text and turned back into a date by
                    // to_date with the matching mask, so the string format and the mask must
                    // change together. Both the from and to bounds are inclusive.
                    sSQL += string.Format(" and tblonmarket.DDATEOFISSUE >= to_date('{0}','dd/mm/yyyy') ", vDormentInstructionVerificationStatusReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                    sSQL += string.Format("and tblonmarket.DDATEOFISSUE <= to_date('{0}','dd/mm/yyyy') ", vDormentInstructionVerificationStatusReportParamSC.DTODATE.ToString("dd/MM/yyyy"));
                    // Only instructions flagged for dormant verification appear, whatever their
                    // current status flag.
                    sSQL += string.Format("and tblonmarket.cdormantverify = 'Y' ");
                    // Branch users see only clients whose branch code is among their own branches;
                    // other users see every client of the firm.
                    if (vDormentInstructionVerificationStatusReportParamSC.IsBranchLogin)
                    {
                        // Branch codes come from tblInternetUser for the given financial year,
                        // firm and operator name. The user name and the year are escaped because
                        // they sit inside quotes.
                        sSQL += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSqlLiteral(vDormentInstructionVerificationStatusReportParamSC.CFINANCIALYEAR), vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vDormentInstructionVerificationStatusReportParamSC.UserName));
                        // Closes the IN subquery opened on the previous line. It adds sub-branches
                        // linked to the same operator where Callowdplogin is 'Y'. UNION drops
                        // duplicate codes, which does not change the result of IN.
                        sSQL += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vDormentInstructionVerificationStatusReportParamSC.UserName));

                    }
                    
                }
                // Off market
                if (vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 5 || vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 0)
                {
                    // With file type 5 alone, this resets sSQL, which is still empty because the
                    // on-market block did not run. With type 0, the on-market select is already in
                    // sSQL and this select is joined to it by UNION ALL.
                    if (vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 5)
                        sSQL = string.Empty;
                    else
                        sSQL += string.Format(" Union all ");
                    // Uses the same columns in the same order as the on-market block. UNION ALL
                    // matches columns by position, so reordering any one block would misalign the
                    // report.
                    sSQL += string.Format(" select 'Off Market' as cstatus,tbloffmarket.NSERIALNO as NSERIALNO,tbloffmarket.DDATEOFISSUE as DDATEOFISSUE, tbloffmarket.DEXECUTIONDATE as DEXECUTIONDATE, tbloffmarket.CCLIENTBOID as CCLIENTBOID, ");
                    sSQL += string.Format("tblclmast.cclientname as cclientname,tbloffmarket.CISINCODE as CISINCODE,tblisin.CISINSHORTNAME as CISINSHORTNAME, tbloffmarket.CSETTLEMENTTYPE as CSETTLEMENTTYPE, ");
                    sSQL += string.Format("tbloffmarket.nquantity,decode(tbloffmarket.crejected,'Y','Int Rjected',tbloffmarket.cinstructionreferenceno) as CINSTRUCTIONREFERENCENO,tbloffmarket.cpoainstruction as cPOA, ");
                    sSQL += string.Format("tbloffmarket.CMAKER as CMAKER,tbloffmarket.CCHECKER as CCHECKER,tbloffmarket.CREVERIFY as CREVERIFY,tbloffmarket.CRECHECKER as CRECHECKER,tbloffmarket.CDORMANTVERIFY as CDORMANTVERIFY, ");
                    sSQL += string.Format("tbloffmarket.CDORMANTCHECKER as CDORMANTCHECKER,Case tbloffmarket.cstatusflag when 'A' then 'Entered' when 'V' then 'Verified' when 'R' then 'Reverified' when 'D' then 'Dormant Verify'  when 'E' then 'Exported' end As cstatusflag ");
                    sSQL += string.Format(" from tbloffmarket, tblclmast, tblisin ");
                    sSQL += string.Format(" where tbloffmarket.nfirmnumber = {0} ", vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER);
                    sSQL += string.Format(" and tbloffmarket.nfirmnumber = tblclmast.nfirmnumber ");
                    sSQL += string.Format(" and tbloffmarket.cclientboid = tblclmast.cclientboid ");
                    sSQL += string.Format(" and tbloffmarket.cisincode = tblisin.cisincode ");
                    sSQL += string.Format(" and tbloffmarket.DDATEOFISSUE >= to_date('{0}','dd/mm/yyyy')  ", vDormentInstructionVerificationStatusReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                    sSQL += string.Format(" and tbloffmarket.DDATEOFISSUE <= to_date('{0}','dd/mm/yyyy') ", vDormentInstructionVerificationStatusReportParamSC.DTODATE.ToString("dd/MM/yyyy"));
                    sSQL += string.Format(" and tbloffmarket.cdormantverify = 'Y' ");
                    if (vDormentInstructionVerificationStatusReportParamSC.IsBranchLogin)
                    {
                        sSQL += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSqlLiteral(vDormentInstructionVerificationStatusReportParamSC.CFINANCIALYEAR), vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vDormentInstructionVerificationStatusReportParamSC.UserName));
                        sSQL += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vDormentInstructionVerificationStatusReportParamSC.UserName));
                    }

                }
                // Interdepository
                if (vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 4 || vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 0)
                {
                    // Follows the same pattern as the off-market block: reset for type 4 alone,
                    // otherwise append to the selects already built.
                    if (vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 4)
                        sSQL = string.Empty;
                    else
                        sSQL += string.Format(" Union all ");
                    sSQL += string.Format(" select 'Interdepository' as cstatus,tblinterdepository.NSERIALNO as NSERIALNO,tblinterdepository.DDATEOFISSUE as DDATEOFISSUE,tblinterdepository.DEXECUTIONDATE as DEXECUTIONDATE,tblinterdepository.CCLIENTBOID as CCLIENTBOID,tblclmast.cclientname as cclientname, ");
                    sSQL += string.Format("  tblinterdepository.CISINCODE as CISINCODE,tblisin.CISINSHORTNAME as CISINSHORTNAME,tblinterdepository.CSETTLEMENTTYPE as CSETTLEMENTTYPE, tblinterdepository.nquantity, decode(tblinterdepository.crejected,'Y','Int Rjected',tblinterdepository.cinstructionreferenceno) as CINSTRUCTIONREFERENCENO,tblinterdepository.cpoainstruction as cPOA,tblinterdepository.CMAKER as CMAKER,tblinterdepository.CCHECKER as CCHECKER, ");
                    sSQL += string.Format(" tblinterdepository.CREVERIFY as CREVERIFY, tblinterdepository.CRECHECKER as CRECHECKER,tblinterdepository.CDORMANTVERIFY as CDORMANTVERIFY, tblinterdepository.CDORMANTCHECKER as CDORMANTCHECKER, ");
                    sSQL += string.Format(" Case tblinterdepository.cstatusflag when 'A' then 'Entered' when 'V' then 'Verified' when 'R' then 'Reverified' when 'D' then 'Dormant Verify' when 'E' then 'Exported' end As cstatusflag ");
                    sSQL += string.Format(" from tblinterdepository, tblclmast, tblisin ");
                    sSQL += string.Format(" where tblinterdepository.nfirmnumber = {0} ", vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER);
                    sSQL += string.Format(" and tblinterdepository.nfirmnumber = tblclmast.nfirmnumber ");
                    sSQL += string.Format(" and tblinterdepository.cclientboid = tblclmast.cclientboid ");
                    sSQL += string.Format(" and tblinterdepository.cisincode = tblisin.cisincode ");
                    sSQL += string.Format(" and tblinterdepository.DDATEOFISSUE >=to_date('{0}','dd/mm/yyyy') ", vDormentInstructionVerificationStatusReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                    sSQL += string.Format(" and tblinterdepository.DDATEOFISSUE <=to_date('{0}','dd/mm/yyyy') ", vDormentInstructionVerificationStatusReportParamSC.DTODATE.ToString("dd/MM/yyyy"));
                    sSQL += string.Format(" and tblinterdepository.cdormantverify = 'Y' ");
                    if (vDormentInstructionVerificationStatusReportParamSC.IsBranchLogin) 
                    {
                        sSQL += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSqlLiteral(vDormentInstructionVerificationStatusReportParamSC.CFINANCIALYEAR), vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vDormentInstructionVerificationStatusReportParamSC.UserName));
                        sSQL += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vDormentInstructionVerificationStatusReportParamSC.UserName));
                    
                    }

                }
                // Market Response on market
                if (vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 10 || vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 0)
                {
                    // For type 10 alone the query starts fresh. With type 0 this is the fourth
                    // select, so tblonmarket is read twice, once for NFILETYPE 3 and once for 10.
                    // The two sets of rows do not overlap because each filters a different value.
                    if (vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 10)
                        sSQL = string.Empty;
                    else
                        sSQL += string.Format(" Union all ");
                    sSQL += string.Format(" select 'On Market' as cstatus,tblonmarket.NSERIALNO as NSERIALNO,tblonmarket.DDATEOFISSUE as DDATEOFISSUE,tblonmarket.DEXECUTIONDATE as DEXECUTIONDATE,tblonmarket.CCLIENTBOID as CCLIENTBOID,tblclmast.cclientname as cclientname, ");
                    sSQL += string.Format(" tblonmarket.CISINCODE as CISINCODE,tblisin.CISINSHORTNAME as CISINSHORTNAME,tblonmarket.CSETTLEMENTTYPE as CSETTLEMENTTYPE,tblonmarket.nquantity,decode(tblonmarket.crejected,'Y','Int Rjected',tblonmarket.cinstructionreferenceno) as CINSTRUCTIONREFERENCENO, tblonmarket.cpoainstruction as cPOA, ");
                    sSQL += string.Format(" tblonmarket.CMAKER as CMAKER,tblonmarket.CCHECKER as CCHECKER,tblonmarket.CREVERIFY as CREVERIFY,tblonmarket.CRECHECKER as CRECHECKER,tblonmarket.CDORMANTVERIFY as CDORMANTVERIFY,tblonmarket.CDORMANTCHECKER as CDORMANTCHECKER, ");
                    sSQL += string.Format(" Case tblonmarket.cstatusflag when 'A' then 'Entered' when 'V' then 'Verified'  when 'R' then 'Reverified' when 'D' then 'Dormant Verify' when 'E' then 'Exported' end As cstatusflag ");
                    sSQL += string.Format(" from tblonmarket, tblclmast, tblisin ");
                    sSQL += string.Format(" where tblonmarket.nfirmnumber = {0} ", vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER);
                    sSQL += string.Format(" and tblonmarket.nfirmnumber = tblclmast.nfirmnumber ");
                    sSQL += string.Format(" and tblonmarket.cclientboid = tblclmast.cclientboid ");
                    sSQL += string.Format(" and tblonmarket.cisincode = tblisin.cisincode ");
                    // This condition is what separates this block from the type 3 block, which
                    // reads the same table with nfiletype = 3.
                    sSQL += string.Format(" and tblonmarket.nfiletype = 10 ");
                    sSQL += string.Format(" and tblonmarket.DDATEOFISSUE >= to_date('{0}','dd/mm/yyyy') ", vDormentInstructionVerificationStatusReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                    sSQL += string.Format(" and tblonmarket.DDATEOFISSUE <= to_date('{0}', 'dd/mm/yyyy')  ", vDormentInstructionVerificationStatusReportParamSC.DTODATE.ToString("dd/MM/yyyy"));
                    sSQL += string.Format(" and tblonmarket.cdormantverify = 'Y' ");
                    if (vDormentInstructionVerificationStatusReportParamSC.IsBranchLogin)
                    {
                        sSQL += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSqlLiteral(vDormentInstructionVerificationStatusReportParamSC.CFINANCIALYEAR), vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vDormentInstructionVerificationStatusReportParamSC.UserName));
                        sSQL += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER, EscapeSqlLiteral(vDormentInstructionVerificationStatusReportParamSC.UserName));
                    
                    }
                }
                
                // For NFILETYPE values other than 0, 3, 4, 5 and 10, no block runs and sSQL is
                // still empty here.
                objCommDBCommand = currentDatabase.GetSqlStringCommand(sSQL);
                dSet = currentDatabase.ExecuteDataSet(objCommDBCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // Same finally-block disposal as in the issue-date method, so the command is
                // released on every path.
                if(objCommDBCommand!=null)
                    objCommDBCommand.Dispose();
            }

            // Returns one table holding the rows of every requested block together. cstatus labels
            // on-market, off-market and inter-depository rows.
            return dSet.Tables[0];
        }

        /// <summary>
        /// Doubles single quotes so that a value can be placed inside a SQL string literal.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubling each single quote keeps the value inside its literal; for example, a'b
            // becomes a''b, which Oracle reads back as a'b. A null value is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
