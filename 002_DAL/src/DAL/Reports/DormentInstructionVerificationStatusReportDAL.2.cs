/*
 * Builds SQL text for a dormant-verification status report over the instruction tables, runs it
 * through the inherited currentDatabase, and returns the first table of the result. Each method
 * assembles its query by concatenating strings and picks the source table from a numeric file
 * type. It then turns the text into a command and fills a DataSet. Any exception goes to
 * DALException.SendException, and the command is disposed in a finally block. Quoted text values
 * pass through EscapeLiteral first, while firm numbers and formatted dates are written straight
 * into the text.
 */
namespace DAL.Reports
{
    using BelmeRa.Model;
    using BelmeRa.Model.Authentication;
    using BelmeRa.Model.Reports;
    using System;
    using System.Data;
    using System.Data.Common;

    /// <summary>
    /// Keeps no state of its own: each call builds its own text and command, so the two queries can
    /// be called in any order.
    /// </summary>
    public sealed class DormentInstructionVerificationStatusReportDAL : DAL.DALBase
    {
        /// <summary>
        /// Hands the current user to DALBase; both queries run against the inherited
        /// currentDatabase.
        /// </summary>
        public DormentInstructionVerificationStatusReportDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside an SQL string literal, for
        /// example ab'c becomes ab''c. Null is returned as null, and string.Format writes a null
        /// argument as an empty string, so the literal then reads ''.
        /// </summary>
        private static string EscapeLiteral(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Returns the distinct firm number and issue date pairs for one firm from the table chosen
        /// by vFiletype. Only rows with nserialno &gt;= 0 are included.
        /// </summary>
        public DataTable GetListforPoaIssueDate(long vFirmnumber, int vFiletype, string vFormOption)
        {
            DataSet set = null;
            DbCommand command = null;
            string cmdText = string.Empty;
            try
            {
                try
                {
                    // File types 3 and 10 both read TBLCDSLONMARKET and are told apart only by the
                    // NFILETYPE filter. Because vFiletype holds a single value, at most one of the
                    // three blocks runs, so the += never joins two selects.
                    if ((vFiletype == 3) || (vFiletype == 10))
                    {
                        cmdText = cmdText + string.Format("select distinct nfirmnumber as nfirmnumber ,ddateofissue as ddateofissue from TBLCDSLONMARKET where NFILETYPE ={0}  and nfirmnumber={1} and nserialno>=0  ", vFiletype, vFirmnumber);
                    }
                    if (vFiletype == 5)
                    {
                        // The off-market and interdepository selects have no NFILETYPE filter, so
                        // every row for the firm in that table qualifies.
                        cmdText += string.Format("select distinct nfirmnumber as nfirmnumber ,ddateofissue as ddateofissue from TBLCDSLOFFMARKET where   nfirmnumber={0} and nserialno>=0  ", vFirmnumber);
                    }
                    if (vFiletype == 4)
                    {
                        cmdText += string.Format("select distinct nfirmnumber as nfirmnumber ,ddateofissue as ddateofissue from TBLCDSLINTERDEPOSITORY where   nfirmnumber={0} and nserialno>=0  ", vFirmnumber);
                    }
                    // Appended after the where clause of whichever select was built, so it narrows
                    // that select to rows that already carry an instruction reference number. The
                    // match on vFormOption is exact and case-sensitive.
                    if (vFormOption == "POA-MARKET RESPONSE")
                    {
                        cmdText = cmdText + " and CINSTRUCTIONREFERENCENO is not null ";
                    }
                    // The text holds one select, so ExecuteDataSet yields a single table, which is
                    // read as Tables[0] at the end.
                    command = base.currentDatabase.GetSqlStringCommand(cmdText);
                    set = base.currentDatabase.ExecuteDataSet(command);
                }
                catch (Exception exception)
                {
                    // The failure is handed to DALException.SendException in place of propagating
                    // from here directly.
                    DAL.DALException.SendException(exception);
                }
            }
            finally
            {
                // Runs on success and on failure alike. command stays null if the failure came
                // before GetSqlStringCommand returned, which is why it is checked first.
                if (command != null)
                {
                    command.Dispose();
                }
            }
            // With a single select, the first table holds all the distinct pairs.
            return set.Tables[0];
        }

        /// <summary>
        /// Returns instruction rows for one firm whose cdormantverify flag is 'Y' and whose issue
        /// date lies in the inclusive range DFROMDATE to DTODATE. Each row is joined to its client
        /// name and ISIN short name and tagged with a source label. NFILETYPE 3, 5, 4 or 10 selects
        /// one source. NFILETYPE 0 runs all four blocks in that order, chained with Union all.
        /// Branch logins are further limited to their permitted branch codes.
        /// </summary>
        public DataTable GetDataForInstructionVerificationStatusReport(DormentInstructionVerificationStatusReportParamSC vDormentInstructionVerificationStatusReportParamSC)
        {
            DataSet set = null;
            DbCommand command = null;
            string cmdText = string.Empty;
            // Declared but not read in this method.
            string withClauseFor = string.Empty;
            try
            {
                try
                {
                    // Each block tests for its own type or 0. With NFILETYPE 0 this block always
                    // runs first, so every later block finds a select already in cmdText to attach
                    // to.
                    if ((vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 3) || (vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 0))
                    {
                        // The constant first column labels each row with its source, so rows stay
                        // distinguishable after the union.
                        cmdText = "select 'On Market' as cstatus,TBLCDSLONMARKET.NSERIALNO as NSERIALNO,TBLCDSLONMARKET.DDATEOFISSUE as DDATEOFISSUE, TBLCDSLONMARKET.DEXECUTIONDATE as DEXECUTIONDATE, TBLCDSLONMARKET.CCLIENTBOID as CCLIENTBOID,TBLCDSLCLMAST.cclientname as cclientname, ";
                        // Oracle DECODE shows 'Int Rjected' when crejected is 'Y' and the
                        // instruction reference number otherwise.
                        cmdText = cmdText + string.Format("TBLCDSLONMARKET.CISINCODE as CISINCODE,TBLCDSLISIN.CISINSHORTNAME as CISINSHORTNAME,TBLCDSLONMARKET.CSETTLEMENTTYPE as CSETTLEMENTTYPE,TBLCDSLONMARKET.nquantity,decode(TBLCDSLONMARKET.crejected,'Y','Int Rjected',TBLCDSLONMARKET.cinstructionreferenceno) as CINSTRUCTIONREFERENCENO,TBLCDSLONMARKET.cpoainstruction as cPOA, ", new object[0]);
                        cmdText = cmdText + string.Format("TBLCDSLONMARKET.CMAKER as CMAKER,TBLCDSLONMARKET.CCHECKER as CCHECKER,TBLCDSLONMARKET.CREVERIFY as CREVERIFY,TBLCDSLONMARKET.CRECHECKER as CRECHECKER,TBLCDSLONMARKET.CDORMANTVERIFY as CDORMANTVERIFY,TBLCDSLONMARKET.CDORMANTCHECKER as CDORMANTCHECKER,", new object[0]);
                        // Turns the one-letter status into a label. A flag outside A, V, R, D and
                        // E has no ELSE branch, so it comes out as NULL.
                        cmdText = cmdText + string.Format("Case TBLCDSLONMARKET.cstatusflag when 'A' then 'Entered' when 'V' then 'Verified' when 'R' then 'Reverified' when 'D' then 'Dormant Verify' when 'E' then 'Exported' end As cstatusflag ", new object[0]);
                        // Comma joins with their conditions in the where clause act as inner
                        // joins: an instruction with no matching client master or ISIN row is left
                        // out.
                        cmdText = cmdText + string.Format("from TBLCDSLONMARKET, TBLCDSLCLMAST, TBLCDSLISIN ", new object[0]);
                        cmdText = cmdText + string.Format(" where TBLCDSLONMARKET.nfirmnumber = {0} ", vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER);
                        cmdText = cmdText + string.Format(" and TBLCDSLONMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ", new object[0]);
                        cmdText = cmdText + string.Format(" and TBLCDSLONMARKET.cclientboid = TBLCDSLCLMAST.cclientboid ", new object[0]);
                        cmdText = cmdText + string.Format(" and TBLCDSLONMARKET.cisincode = TBLCDSLISIN.cisincode ", new object[0]);
                        // Keeps type 10 rows out of this block; the type 10 block reads the same
                        // table with its own filter.
                        cmdText = cmdText + string.Format(" and TBLCDSLONMARKET.nfiletype = 3 ", new object[0]);
                        // The .NET pattern dd/MM/yyyy and Oracle's dd/mm/yyyy must describe the
                        // same layout, since the date travels as text. Oracle format models ignore
                        // case, so mm is the month here. Both bounds are inclusive.
                        cmdText = cmdText + string.Format(" and TBLCDSLONMARKET.DDATEOFISSUE >= to_date('{0}','dd/mm/yyyy') ", vDormentInstructionVerificationStatusReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                        cmdText = cmdText + string.Format("and TBLCDSLONMARKET.DDATEOFISSUE <= to_date('{0}','dd/mm/yyyy') ", vDormentInstructionVerificationStatusReportParamSC.DTODATE.ToString("dd/MM/yyyy"));
                        cmdText = cmdText + string.Format("and TBLCDSLONMARKET.cdormantverify = 'Y' ", new object[0]);
                        // Only branch logins get the extra filter; other logins see every client
                        // of the firm.
                        if (vDormentInstructionVerificationStatusReportParamSC.IsBranchLogin)
                        {
                            // Opens the IN subquery without closing it. The next line appends the
                            // union branch and the closing parenthesis, so the two lines must
                            // always be added together.
                            cmdText = cmdText + string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", new object[] { EscapeLiteral(vDormentInstructionVerificationStatusReportParamSC.CFINANCIALYEAR), vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER, EscapeLiteral(vDormentInstructionVerificationStatusReportParamSC.UserName) });
                            // The branch codes come from the operator's own branches for the given
                            // financial year plus the sub-branches flagged Callowdplogin 'Y'. The
                            // sub-branch part has no financial-year condition.
                            cmdText = cmdText + string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER, EscapeLiteral(vDormentInstructionVerificationStatusReportParamSC.UserName));
                        }
                    }
                    if ((vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 5) || (vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 0))
                    {
                        // For a single file type, this block is the whole statement, so it starts
                        // from empty text.
                        if (vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 5)
                        {
                            cmdText = string.Empty;
                        }
                        else
                        {
                            // Reached only with NFILETYPE 0, when the on-market select is already
                            // in cmdText. The join keeps duplicate rows across sources.
                            cmdText = cmdText + string.Format(" Union all ", new object[0]);
                        }
                        // The column list must match the other blocks in count, order and type, or
                        // Oracle rejects the UNION ALL.
                        cmdText = cmdText + string.Format(" select 'Off Market' as cstatus,TBLCDSLOFFMARKET.NSERIALNO as NSERIALNO,TBLCDSLOFFMARKET.DDATEOFISSUE as DDATEOFISSUE, TBLCDSLOFFMARKET.DEXECUTIONDATE as DEXECUTIONDATE, TBLCDSLOFFMARKET.CCLIENTBOID as CCLIENTBOID, ", new object[0]);
                        cmdText = cmdText + string.Format("TBLCDSLCLMAST.cclientname as cclientname,TBLCDSLOFFMARKET.CISINCODE as CISINCODE,TBLCDSLISIN.CISINSHORTNAME as CISINSHORTNAME, TBLCDSLOFFMARKET.CSETTLEMENTTYPE as CSETTLEMENTTYPE, ", new object[0]);
                        cmdText = cmdText + string.Format("TBLCDSLOFFMARKET.nquantity,decode(TBLCDSLOFFMARKET.crejected,'Y','Int Rjected',TBLCDSLOFFMARKET.cinstructionreferenceno) as CINSTRUCTIONREFERENCENO,TBLCDSLOFFMARKET.cpoainstruction as cPOA, ", new object[0]);
                        cmdText = cmdText + string.Format("TBLCDSLOFFMARKET.CMAKER as CMAKER,TBLCDSLOFFMARKET.CCHECKER as CCHECKER,TBLCDSLOFFMARKET.CREVERIFY as CREVERIFY,TBLCDSLOFFMARKET.CRECHECKER as CRECHECKER,TBLCDSLOFFMARKET.CDORMANTVERIFY as CDORMANTVERIFY, ", new object[0]);
                        cmdText = cmdText + string.Format("TBLCDSLOFFMARKET.CDORMANTCHECKER as CDORMANTCHECKER,Case TBLCDSLOFFMARKET.cstatusflag when 'A' then 'Entered' when 'V' then 'Verified' when 'R' then 'Reverified' when 'D' then 'Dormant Verify'  when 'E' then 'Exported' end As cstatusflag ", new object[0]);
                        cmdText = cmdText + string.Format(" from TBLCDSLOFFMARKET, TBLCDSLCLMAST, TBLCDSLISIN ", new object[0]);
                        cmdText = cmdText + string.Format(" where TBLCDSLOFFMARKET.nfirmnumber = {0} ", vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER);
                        cmdText = cmdText + string.Format(" and TBLCDSLOFFMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ", new object[0]);
                        cmdText = cmdText + string.Format(" and TBLCDSLOFFMARKET.cclientboid = TBLCDSLCLMAST.cclientboid ", new object[0]);
                        cmdText = cmdText + string.Format(" and TBLCDSLOFFMARKET.cisincode = TBLCDSLISIN.cisincode ", new object[0]);
                        cmdText = cmdText + string.Format(" and TBLCDSLOFFMARKET.DDATEOFISSUE >= to_date('{0}','dd/mm/yyyy')  ", vDormentInstructionVerificationStatusReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                        cmdText = cmdText + string.Format(" and TBLCDSLOFFMARKET.DDATEOFISSUE <= to_date('{0}','dd/mm/yyyy') ", vDormentInstructionVerificationStatusReportParamSC.DTODATE.ToString("dd/MM/yyyy"));
                        cmdText = cmdText + string.Format(" and TBLCDSLOFFMARKET.cdormantverify = 'Y' ", new object[0]);
                        // Same paired subquery as in the on-market block, now filtering the
                        // off-market clients.
                        if (vDormentInstructionVerificationStatusReportParamSC.IsBranchLogin)
                        {
                            cmdText = cmdText + string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", new object[] { EscapeLiteral(vDormentInstructionVerificationStatusReportParamSC.CFINANCIALYEAR), vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER, EscapeLiteral(vDormentInstructionVerificationStatusReportParamSC.UserName) });
                            cmdText = cmdText + string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER, EscapeLiteral(vDormentInstructionVerificationStatusReportParamSC.UserName));
                        }
                    }
                    if ((vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 4) || (vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 0))
                    {
                        // Resetting here also discards nothing, because with NFILETYPE 4 no
                        // earlier block has run.
                        if (vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 4)
                        {
                            cmdText = string.Empty;
                        }
                        else
                        {
                            cmdText = cmdText + string.Format(" Union all ", new object[0]);
                        }
                        // Interdepository rows carry their own label. Like off-market, this block
                        // has no nfiletype condition.
                        cmdText = cmdText + string.Format(" select 'Interdepository' as cstatus,TBLCDSLINTERDEPOSITORY.NSERIALNO as NSERIALNO,TBLCDSLINTERDEPOSITORY.DDATEOFISSUE as DDATEOFISSUE,TBLCDSLINTERDEPOSITORY.DEXECUTIONDATE as DEXECUTIONDATE,TBLCDSLINTERDEPOSITORY.CCLIENTBOID as CCLIENTBOID,TBLCDSLCLMAST.cclientname as cclientname, ", new object[0]);
                        cmdText = cmdText + string.Format("  TBLCDSLINTERDEPOSITORY.CISINCODE as CISINCODE,TBLCDSLISIN.CISINSHORTNAME as CISINSHORTNAME,TBLCDSLINTERDEPOSITORY.CSETTLEMENTTYPE as CSETTLEMENTTYPE, TBLCDSLINTERDEPOSITORY.nquantity, decode(TBLCDSLINTERDEPOSITORY.crejected,'Y','Int Rjected',TBLCDSLINTERDEPOSITORY.cinstructionreferenceno) as CINSTRUCTIONREFERENCENO,TBLCDSLINTERDEPOSITORY.cpoainstruction as cPOA,TBLCDSLINTERDEPOSITORY.CMAKER as CMAKER,TBLCDSLINTERDEPOSITORY.CCHECKER as CCHECKER, ", new object[0]);
                        cmdText = cmdText + string.Format(" TBLCDSLINTERDEPOSITORY.CREVERIFY as CREVERIFY, TBLCDSLINTERDEPOSITORY.CRECHECKER as CRECHECKER,TBLCDSLINTERDEPOSITORY.CDORMANTVERIFY as CDORMANTVERIFY, TBLCDSLINTERDEPOSITORY.CDORMANTCHECKER as CDORMANTCHECKER, ", new object[0]);
                        cmdText = cmdText + string.Format(" Case TBLCDSLINTERDEPOSITORY.cstatusflag when 'A' then 'Entered' when 'V' then 'Verified' when 'R' then 'Reverified' when 'D' then 'Dormant Verify' when 'E' then 'Exported' end As cstatusflag ", new object[0]);
                        cmdText = cmdText + string.Format(" from TBLCDSLINTERDEPOSITORY, TBLCDSLCLMAST, TBLCDSLISIN ", new object[0]);
                        cmdText = cmdText + string.Format(" where TBLCDSLINTERDEPOSITORY.nfirmnumber = {0} ", vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER);
                        cmdText = cmdText + string.Format(" and TBLCDSLINTERDEPOSITORY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ", new object[0]);
                        cmdText = cmdText + string.Format(" and TBLCDSLINTERDEPOSITORY.cclientboid = TBLCDSLCLMAST.cclientboid ", new object[0]);
                        cmdText = cmdText + string.Format(" and TBLCDSLINTERDEPOSITORY.cisincode = TBLCDSLISIN.cisincode ", new object[0]);
                        cmdText = cmdText + string.Format(" and TBLCDSLINTERDEPOSITORY.DDATEOFISSUE >=to_date('{0}','dd/mm/yyyy') ", vDormentInstructionVerificationStatusReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                        cmdText = cmdText + string.Format(" and TBLCDSLINTERDEPOSITORY.DDATEOFISSUE <=to_date('{0}','dd/mm/yyyy') ", vDormentInstructionVerificationStatusReportParamSC.DTODATE.ToString("dd/MM/yyyy"));
                        cmdText = cmdText + string.Format(" and TBLCDSLINTERDEPOSITORY.cdormantverify = 'Y' ", new object[0]);
                        // The branch filter repeats per block because each select in a UNION ALL
                        // needs its own where clause.
                        if (vDormentInstructionVerificationStatusReportParamSC.IsBranchLogin)
                        {
                            cmdText = cmdText + string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", new object[] { EscapeLiteral(vDormentInstructionVerificationStatusReportParamSC.CFINANCIALYEAR), vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER, EscapeLiteral(vDormentInstructionVerificationStatusReportParamSC.UserName) });
                            cmdText = cmdText + string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER, EscapeLiteral(vDormentInstructionVerificationStatusReportParamSC.UserName));
                        }
                    }
                    if ((vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 10) || (vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 0))
                    {
                        // With NFILETYPE 0 this is the last block, so its text ends the combined
                        // statement.
                        if (vDormentInstructionVerificationStatusReportParamSC.NFILETYPE == 10)
                        {
                            cmdText = string.Empty;
                        }
                        else
                        {
                            cmdText = cmdText + string.Format(" Union all ", new object[0]);
                        }
                        // Reads TBLCDSLONMARKET again and labels its rows 'On Market' as well, so
                        // cstatus alone does not separate them from the type 3 rows; the nfiletype
                        // filter below is what divides them.
                        cmdText = cmdText + string.Format(" select 'On Market' as cstatus,TBLCDSLONMARKET.NSERIALNO as NSERIALNO,TBLCDSLONMARKET.DDATEOFISSUE as DDATEOFISSUE,TBLCDSLONMARKET.DEXECUTIONDATE as DEXECUTIONDATE,TBLCDSLONMARKET.CCLIENTBOID as CCLIENTBOID,TBLCDSLCLMAST.cclientname as cclientname, ", new object[0]);
                        cmdText = cmdText + string.Format(" TBLCDSLONMARKET.CISINCODE as CISINCODE,TBLCDSLISIN.CISINSHORTNAME as CISINSHORTNAME,TBLCDSLONMARKET.CSETTLEMENTTYPE as CSETTLEMENTTYPE,TBLCDSLONMARKET.nquantity,decode(TBLCDSLONMARKET.crejected,'Y','Int Rjected',TBLCDSLONMARKET.cinstructionreferenceno) as CINSTRUCTIONREFERENCENO, TBLCDSLONMARKET.cpoainstruction as cPOA, ", new object[0]);
                        cmdText = cmdText + string.Format(" TBLCDSLONMARKET.CMAKER as CMAKER,TBLCDSLONMARKET.CCHECKER as CCHECKER,TBLCDSLONMARKET.CREVERIFY as CREVERIFY,TBLCDSLONMARKET.CRECHECKER as CRECHECKER,TBLCDSLONMARKET.CDORMANTVERIFY as CDORMANTVERIFY,TBLCDSLONMARKET.CDORMANTCHECKER as CDORMANTCHECKER, ", new object[0]);
                        cmdText = cmdText + string.Format(" Case TBLCDSLONMARKET.cstatusflag when 'A' then 'Entered' when 'V' then 'Verified'  when 'R' then 'Reverified' when 'D' then 'Dormant Verify' when 'E' then 'Exported' end As cstatusflag ", new object[0]);
                        cmdText = cmdText + string.Format(" from TBLCDSLONMARKET, TBLCDSLCLMAST, TBLCDSLISIN ", new object[0]);
                        cmdText = cmdText + string.Format(" where TBLCDSLONMARKET.nfirmnumber = {0} ", vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER);
                        cmdText = cmdText + string.Format(" and TBLCDSLONMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ", new object[0]);
                        cmdText = cmdText + string.Format(" and TBLCDSLONMARKET.cclientboid = TBLCDSLCLMAST.cclientboid ", new object[0]);
                        cmdText = cmdText + string.Format(" and TBLCDSLONMARKET.cisincode = TBLCDSLISIN.cisincode ", new object[0]);
                        // Paired with the type 3 filter in the first block, so a row from
                        // TBLCDSLONMARKET with type 3 or 10 appears in exactly one of the two
                        // on-market selects.
                        cmdText = cmdText + string.Format(" and TBLCDSLONMARKET.nfiletype = 10 ", new object[0]);
                        cmdText = cmdText + string.Format(" and TBLCDSLONMARKET.DDATEOFISSUE >= to_date('{0}','dd/mm/yyyy') ", vDormentInstructionVerificationStatusReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                        // Same inclusive upper bound as the other blocks; the space inside the
                        // format literal does not change the parsed pattern.
                        cmdText = cmdText + string.Format(" and TBLCDSLONMARKET.DDATEOFISSUE <= to_date('{0}', 'dd/mm/yyyy')  ", vDormentInstructionVerificationStatusReportParamSC.DTODATE.ToString("dd/MM/yyyy"));
                        cmdText = cmdText + string.Format(" and TBLCDSLONMARKET.cdormantverify = 'Y' ", new object[0]);
                        if (vDormentInstructionVerificationStatusReportParamSC.IsBranchLogin)
                        {
                            cmdText = cmdText + string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", new object[] { EscapeLiteral(vDormentInstructionVerificationStatusReportParamSC.CFINANCIALYEAR), vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER, EscapeLiteral(vDormentInstructionVerificationStatusReportParamSC.UserName) });
                            cmdText = cmdText + string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vDormentInstructionVerificationStatusReportParamSC.NFIRMNUMBER, EscapeLiteral(vDormentInstructionVerificationStatusReportParamSC.UserName));
                        }
                    }
                    // Whether the text holds one select or four joined by Union all, execution
                    // returns one result table.
                    command = base.currentDatabase.GetSqlStringCommand(cmdText);
                    set = base.currentDatabase.ExecuteDataSet(command);
                }
                catch (Exception exception)
                {
                    // The failure is handed to DALException.SendException rather than being thrown
                    // from here.
                    DAL.DALException.SendException(exception);
                }
            }
            finally
            {
                // The command is released whether the query succeeded or failed.
                if (command != null)
                {
                    command.Dispose();
                }
            }
            // The UNION ALL result arrives as one table, so Tables[0] holds every selected row.
            return set.Tables[0];
        }
    }
}
