/*
 * Builds Oracle SELECT statements as text for a status-of-transaction report over the
 * TBLCDSLONMARKET, TBLCDSLOFFMARKET and TBLCDSLINTERDEPOSITORY tables, and returns the rows as
 * ADO.NET tables. Three methods build one query per file type (nfiletype 3, 5, 4 and 10). A
 * requested type of 0 turns on all four, and each slot that is not selected gets a zero-row query
 * with the same columns. Those texts go as input parameters to the stored procedure
 * dpcdsl.pk_executequeryutils.sp_getclientholdingquery, and five cursors are loaded into named
 * tables. The error-code list and the summary count run their SQL directly, while EscapeSqlLiteral
 * and ToSqlInList shape caller text into quoted literals before it is spliced in.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports.Main_Reports;

namespace DAL.Reports
{
    /// <summary>
    /// Sealed data-access class that reads through the currentDatabase member inherited from
    /// DALBase; it declares no fields, so nothing is kept between calls and every query string and
    /// command is local to its method.
    /// </summary>
    public sealed class ReportStatusOfTransactionDAL : DALBase
    {
        #region Constructors
        /// <summary>
        /// Hands the current user object to DALBase; this class adds no state of its own.
        /// </summary>
        public ReportStatusOfTransactionDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion
        /// <summary>
        /// Returns a DataSet with tables TblOnMrk, TblOffMrk, TblInterdepo, TblEarlyPay and TblMain
        /// for one firm and an issue-date range. vFiletype 3, 5, 4 or 10 fills the matching slot
        /// with a real query and 0 fills all four; any other value leaves all four as zero-row
        /// queries, so only the file-type echo returns a row. A non-blank vBranchcode narrows by
        /// the instruction's branch, and vIsBranchlogin further limits client branches to those
        /// linked to vUsername.
        /// </summary>
        public DataSet GetDataStatusOfTransaction(long vFirmnumber, DateTime vFromdate, DateTime vTodate, int vFiletype, string vBranchcode,bool vIsBranchlogin,string vFinancialyear,string vUsername)
        {
            // One text per slot: SqlQuery1 on-market type 3, SqlQuery2 off-market, SqlQuery3
            // inter-depository, SqlQuery5 on-market type 10 and SqlQuery6 the file-type echo.
            string SqlQuery1 = string.Empty;
            string SqlQuery2 = string.Empty;
            string SqlQuery3 = string.Empty;
            string SqlQuery5 = string.Empty;
            string SqlQuery6 = string.Empty;
            // Created up front, so the caller gets a DataSet object even when no table was loaded,
            // for example when an exception reaches SendException and that call returns.
            DataSet dsOut = new DataSet();

            DbCommand cmd = null;
            try
            {
                // Doubles every apostrophe in the three text inputs (AB'C becomes AB''C), so each
                // stays one literal inside the '...' quoting below. A null stays null; the branch
                // code is tested with IsNullOrWhiteSpace before use, while a null financial year
                // or user name formats as an empty string.
                vBranchcode = EscapeSqlLiteral(vBranchcode);
                vFinancialyear = EscapeSqlLiteral(vFinancialyear);
                vUsername = EscapeSqlLiteral(vUsername);

                // Single-row query that echoes the requested type; vFiletype 5 gives select 5 as
                // nfiletype from dual. It is the last text handed to the procedure, and TblMain is
                // the last table name.
                SqlQuery6 += string.Format(" select {0} as nfiletype  from dual ", vFiletype);

                // Type 3 or the all-types value 0 selects real on-market rows. Each of the next
                // three blocks uses the same either-this-or-0 test, so a value of 0 builds all
                // four queries.
                if (vFiletype == 3 || vFiletype == 0)
                {
                    SqlQuery1 = "select TBLCDSLONMARKET.NFIRMNUMBER as nfirmnumber,";
                    // A negative serial number is shown as the word Closure and any other as its
                    // digits; -7 gives Closure and 1204 gives 1204. This makes NSERIALNO a text
                    // column in the result.
                    SqlQuery1 += "decode(sign(TBLCDSLONMARKET.NSERIALNO),-1,'Closure',to_char(TBLCDSLONMARKET.NSERIALNO)) as NSERIALNO, ";
                    SqlQuery1 += "TBLCDSLONMARKET.ddateofissue, ";
                    SqlQuery1 += "TBLCDSLONMARKET.dexecutiondate, ";
                    SqlQuery1 += "TBLCDSLONMARKET.NTRANSACTION as NTRANSACTION,TBLCDSLONMARKET.NSUBTRANSACTION as NSUBTRANSACTION, ";
                    SqlQuery1 += "TBLCDSLONMARKET.cclientboid as cclientboid,TBLCDSLONMARKET.nquantity as nquantity, ";
                    SqlQuery1 += "NQUANTITYPASSED as NQUANTITYPASSED,TBLCDSLONMARKET.nentrymethod as nentrymethod, ";
                    SqlQuery1 += "TBLCDSLONMARKET.CSETTLEMENTTYPE as CSETTLEMENTTYPE,TBLCDSLONMARKET.CCMID as ccmid, ";
                    SqlQuery1 += "TBLCDSLONMARKET.NBATCHNO as NBATCHNO,TBLCDSLONMARKET.CEARLYPAYINBOID as CEARLYPAYINBOID, ";
                    SqlQuery1 += "TBLCDSLONMARKET.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery1 += "TBLCDSLONMARKET.CMAKER as CMAKER,TBLCDSLONMARKET.CCHECKER as CCHECKER,TBLCDSLONMARKET.CRECHECKER as CRECHECKER, ";
                    // Counterparty columns that this slot does not fill are returned as a single
                    // space, so all four slots share one column list.
                    SqlQuery1 += "TBLCDSLONMARKET.CISINCODE as CISINCODE,' ' as CCOUNTERCDSLBOID,' ' as CCOUNTERBOID,' ' as CCOUNTERDPID, ";
                    // crecoserialno is the matching serial from the reconciliation subquery, or
                    // null when that subquery has no matching row.
                    SqlQuery1 += "TBLCDSLCLMAST.cclientname,TBLCDSLISIN.cisinshortname,nfiletype,tblslip.mslip as crecoserialno ";
                    SqlQuery1 += "from TBLCDSLONMARKET,TBLCDSLCLMAST,TBLCDSLISIN, ";
                    // Distinct serial numbers from TBLCDSLSLIPRECO that also occur in this firm's
                    // on-market rows. DISTINCT stops a serial that appears several times in
                    // TBLCDSLSLIPRECO from multiplying the joined rows.
                    SqlQuery1 += "(select DISTINCT TBLCDSLSLIPRECO.nserialno as mslip ";
                    SqlQuery1 += " from TBLCDSLSLIPRECO, TBLCDSLONMARKET ";
                    SqlQuery1 += " where TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLONMARKET.nfirmnumber ";
                    SqlQuery1 += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = {0} ",vFirmnumber);
                    SqlQuery1 += " and TBLCDSLSLIPRECO.nserialno = TBLCDSLONMARKET.nserialno) tblslip ";
                    // Oracle (+) marks an outer join: a market row with no reconciled serial still
                    // appears, with crecoserialno null.
                    SqlQuery1 += " where TBLCDSLONMARKET.nserialno = tblslip.mslip(+) ";
                    // Each DateTime is formatted day/month/year to match the to_date mask
                    // 'dd/mm/yyyy', and the issue date is compared with >= against the start and
                    // <= against the end.
                    SqlQuery1 += string.Format(" and TBLCDSLONMARKET.ddateofissue >= to_date('{0}', 'dd/mm/yyyy') ",vFromdate.ToString("dd/MM/yyyy"));
                    SqlQuery1 += string.Format(" and TBLCDSLONMARKET.ddateofissue <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    // Inner join to the client master on firm and client BO id, so a market row
                    // whose client is absent from TBLCDSLCLMAST is dropped.
                    SqlQuery1 += " and TBLCDSLONMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ";
                    SqlQuery1 += " and TBLCDSLONMARKET.cclientboid = TBLCDSLCLMAST.cclientboid ";
                    SqlQuery1 += string.Format(" and TBLCDSLONMARKET.nfirmnumber = {0} ", vFirmnumber);
                    // ISIN details are outer-joined, so an unknown ISIN code leaves cisinshortname
                    // null instead of dropping the row.
                    SqlQuery1 += " and TBLCDSLONMARKET.cisincode = TBLCDSLISIN.cisincode(+) ";
                    // Keeps rows stored with nfiletype 3. The fourth slot reads the same table
                    // again with nfiletype 10.
                    SqlQuery1 += " and TBLCDSLONMARKET.nfiletype = 3 ";
                    SqlQuery1 += string.Format(" and TBLCDSLONMARKET.nfirmnumber = {0} ", vFirmnumber);
                    // Filters on the instruction's own cbranchcode. It is skipped when the
                    // argument is null, empty or only whitespace.
                    if (!string.IsNullOrWhiteSpace(vBranchcode))
                        SqlQuery1 += string.Format(" and TBLCDSLONMARKET.cbranchcode = '{0}'  ", vBranchcode);
                    // For a branch login, the client master's branch must be one held by the
                    // operator in tblCdslInetuser for the given financial year and firm, or one
                    // granted in TBLCDSLIESUBBRANCH with Callowdplogin set to 'Y'.
                    if (vIsBranchlogin)
                    {
                        // This piece opens the IN ( list and leaves it open. The next line's union
                        // and closing parenthesis complete it, so the two lines must stay together
                        // and in this order.
                        SqlQuery1 += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                        SqlQuery1 += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber,vUsername);
                    }
                    // Rows come back ordered by firm, then serial, transaction and
                    // sub-transaction.
                    SqlQuery1 += " order by nfirmnumber, NSERIALNO, NTRANSACTION, NSUBTRANSACTION  ";
                }
                else
                {
                    // Zero-row query for an unselected type 3 slot: the same column names as the
                    // real query, with constants as values.
                    SqlQuery1 = "select 0 as nfirmnumber,";
                    SqlQuery1 += "' ' as NSERIALNO, ";
                    SqlQuery1 += "null as ddateofissue, ";
                    SqlQuery1 += "null as dexecutiondate, ";
                    SqlQuery1 += "0 as NTRANSACTION,0 as NSUBTRANSACTION, ";
                    SqlQuery1 += "' ' as cclientboid,0 as nquantity, ";
                    SqlQuery1 += "0 as NQUANTITYPASSED,0 as nentrymethod, ";
                    SqlQuery1 += "' ' as CSETTLEMENTTYPE,' ' as ccmid, ";
                    SqlQuery1 += "0 as NBATCHNO,' ' as CEARLYPAYINBOID, ";
                    SqlQuery1 += "' ' as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery1 += "' ' as CMAKER,' ' as CCHECKER,' ' as CRECHECKER, ";
                    SqlQuery1 += "' ' as CISINCODE,' ' as CCOUNTERCDSLBOID,' ' as CCOUNTERBOID,' ' as CCOUNTERDPID, ";
                    SqlQuery1 += "' ' as cclientname,' ' as cisinshortname,0 as nfiletype,' ' as crecoserialno ";
                    // Filtering on firm number -1 returns no rows unless a row has that firm
                    // number. The slot still yields a table with the expected columns.
                    SqlQuery1 += " from TBLCDSLONMARKET where nfirmnumber=-1 ";
                }
                
                // Off-market block. It runs for type 5 or 0 and reads TBLCDSLOFFMARKET rows with
                // nfiletype 5.
                if (vFiletype == 5 || vFiletype == 0)
                {
                    SqlQuery2 += " select TBLCDSLOFFMARKET.NFIRMNUMBER as nfirmnumber, ";
                    SqlQuery2 += " decode(sign(TBLCDSLOFFMARKET.NSERIALNO),-1,'Closure',to_char(TBLCDSLOFFMARKET.NSERIALNO)) as NSERIALNO, ";
                    SqlQuery2 += "  TBLCDSLOFFMARKET.ddateofissue , ";
                    SqlQuery2 += "  TBLCDSLOFFMARKET.dexecutiondate , ";
                    SqlQuery2 += " TBLCDSLOFFMARKET.NTRANSACTION as NTRANSACTION,TBLCDSLOFFMARKET.NSUBTRANSACTION as NSUBTRANSACTION, ";
                    SqlQuery2 += " TBLCDSLOFFMARKET.cclientboid as cclientboid,TBLCDSLOFFMARKET.nquantity as nquantity, ";
                    SqlQuery2 += " NQUANTITYPASSED as NQUANTITYPASSED,TBLCDSLOFFMARKET.nentrymethod as nentrymethod, ";
                    // ccmid and CEARLYPAYINBOID are returned as blanks in this slot, which keeps
                    // the column order aligned with the on-market query.
                    SqlQuery2 += " TBLCDSLOFFMARKET.CSETTLEMENTTYPE as CSETTLEMENTTYPE,' ' as ccmid, ";
                    SqlQuery2 += " TBLCDSLOFFMARKET.NBATCHNO as NBATCHNO,' ' as CEARLYPAYINBOID,TBLCDSLOFFMARKET.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery2 += " TBLCDSLOFFMARKET.CMAKER as CMAKER,TBLCDSLOFFMARKET.CCHECKER as CCHECKER,TBLCDSLOFFMARKET.CRECHECKER as CRECHECKER, ";
                    // Off-market rows fill CCOUNTERCDSLBOID from the table, while CCOUNTERBOID and
                    // CCOUNTERDPID stay blank.
                    SqlQuery2 += " TBLCDSLOFFMARKET.CISINCODE as CISINCODE,TBLCDSLOFFMARKET.CCOUNTERCDSLBOID as CCOUNTERCDSLBOID, ";
                    SqlQuery2 += "  ' ' as CCOUNTERBOID,' ' as CCOUNTERDPID,TBLCDSLCLMAST.cclientname,TBLCDSLISIN.cisinshortname, ";
                    SqlQuery2 += "  nfiletype,tblslip.mslip as crecoserialno ";
                    SqlQuery2 += " from TBLCDSLOFFMARKET,TBLCDSLCLMAST,TBLCDSLISIN, ";
                    SqlQuery2 += " (select DISTINCT TBLCDSLSLIPRECO.nserialno as mslip ";
                    SqlQuery2 += " from TBLCDSLSLIPRECO, TBLCDSLOFFMARKET ";
                    SqlQuery2 += " where TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLOFFMARKET.nfirmnumber ";
                    SqlQuery2 += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = {0} ", vFirmnumber);
                    SqlQuery2 += " and TBLCDSLSLIPRECO.nserialno = TBLCDSLOFFMARKET.nserialno) tblslip ";
                    SqlQuery2 += " where TBLCDSLOFFMARKET.nserialno = tblslip.mslip(+) ";
                    SqlQuery2 += string.Format(" and TBLCDSLOFFMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                    SqlQuery2 += string.Format(" and TBLCDSLOFFMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                    SqlQuery2 += "  and TBLCDSLOFFMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ";
                    SqlQuery2 += "  and TBLCDSLOFFMARKET.cclientboid = TBLCDSLCLMAST.cclientboid ";
                    SqlQuery2 += "  and TBLCDSLOFFMARKET.cisincode = TBLCDSLISIN.cisincode(+) ";
                    // Keeps only TBLCDSLOFFMARKET rows with nfiletype 5.
                    SqlQuery2 += "  and TBLCDSLOFFMARKET.nfiletype = 5 ";
                    SqlQuery2 += string.Format(" and TBLCDSLOFFMARKET.nfirmnumber = {0} ", vFirmnumber);
                    // Same optional branch filter and branch-login list as the on-market block;
                    // the two branch-login lines again must stay paired.
                    if (!string.IsNullOrWhiteSpace(vBranchcode))
                        SqlQuery2 += string.Format(" and TBLCDSLOFFMARKET.cbranchcode = '{0}'  ", vBranchcode);
                    if (vIsBranchlogin)
                    {
                        SqlQuery2 += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                        SqlQuery2 += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, vUsername);
                    }
                    SqlQuery2 += " order by nfirmnumber, NSERIALNO, NTRANSACTION, NSUBTRANSACTION  ";
                }
                else
                {
                    // Zero-row off-market slot, built like the on-market one above but against
                    // TBLCDSLOFFMARKET.
                    SqlQuery2 = "select 0 as nfirmnumber,";
                    SqlQuery2 += "' ' as NSERIALNO, ";
                    SqlQuery2 += "null as ddateofissue, ";
                    SqlQuery2 += "null as dexecutiondate, ";
                    SqlQuery2 += "0 as NTRANSACTION,0 as NSUBTRANSACTION, ";
                    SqlQuery2 += "' ' as cclientboid,0 as nquantity, ";
                    SqlQuery2 += "0 as NQUANTITYPASSED,0 as nentrymethod, ";
                    SqlQuery2 += "' ' as CSETTLEMENTTYPE,' ' as ccmid, ";
                    SqlQuery2 += "0 as NBATCHNO,' ' as CEARLYPAYINBOID, ";
                    SqlQuery2 += "' ' as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery2 += "' ' as CMAKER,' ' as CCHECKER,' ' as CRECHECKER, ";
                    SqlQuery2 += "' ' as CISINCODE,' ' as CCOUNTERCDSLBOID,' ' as CCOUNTERBOID,' ' as CCOUNTERDPID, ";
                    SqlQuery2 += "' ' as cclientname,' ' as cisinshortname,0 as nfiletype,' ' as crecoserialno ";
                    SqlQuery2 += " from TBLCDSLOFFMARKET where nfirmnumber=-1 ";
                }

                // Inter-depository block for type 4 or 0, reading TBLCDSLINTERDEPOSITORY rows with
                // nfiletype 4.
                if (vFiletype == 4 || vFiletype == 0)
                {
                    SqlQuery3 += " select TBLCDSLINTERDEPOSITORY.NFIRMNUMBER as nfirmnumber, ";
                    SqlQuery3 += "  decode(sign(TBLCDSLINTERDEPOSITORY.NSERIALNO),-1,'Closure',to_char(TBLCDSLINTERDEPOSITORY.NSERIALNO)) as NSERIALNO, ";
                    SqlQuery3 += "   TBLCDSLINTERDEPOSITORY.ddateofissue , ";
                    SqlQuery3 += "   TBLCDSLINTERDEPOSITORY.dexecutiondate , ";
                    SqlQuery3 += "  TBLCDSLINTERDEPOSITORY.NTRANSACTION as NTRANSACTION,TBLCDSLINTERDEPOSITORY.NSUBTRANSACTION as NSUBTRANSACTION, ";
                    SqlQuery3 += "  TBLCDSLINTERDEPOSITORY.cclientboid as cclientboid,TBLCDSLINTERDEPOSITORY.nquantity as nquantity, ";
                    SqlQuery3 += "  NQUANTITYPASSED as NQUANTITYPASSED,TBLCDSLINTERDEPOSITORY.nentrymethod as nentrymethod, ";
                    // CSETTLEMENTTYPE here is Cmarkettype and CSETTLEMENTTYPE concatenated with
                    // Oracle ||; values 'A' and '12' give 'A12'.
                    SqlQuery3 += "  TBLCDSLINTERDEPOSITORY.Cmarkettype || TBLCDSLINTERDEPOSITORY.CSETTLEMENTTYPE as CSETTLEMENTTYPE, ";
                    SqlQuery3 += "  ' ' as ccmid,TBLCDSLINTERDEPOSITORY.NBATCHNO as NBATCHNO,' ' as CEARLYPAYINBOID, ";
                    SqlQuery3 += "  TBLCDSLINTERDEPOSITORY.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery3 += "       TBLCDSLINTERDEPOSITORY.CMAKER as CMAKER,TBLCDSLINTERDEPOSITORY.CCHECKER as CCHECKER, ";
                    SqlQuery3 += "       TBLCDSLINTERDEPOSITORY.CRECHECKER as CRECHECKER,TBLCDSLINTERDEPOSITORY.CISINCODE as CISINCODE, ";
                    // Inter-depository rows fill CCOUNTERBOID and CCOUNTERDPID, while
                    // CCOUNTERCDSLBOID is blank.
                    SqlQuery3 += "       ' ' as CCOUNTERCDSLBOID,TBLCDSLINTERDEPOSITORY.CCOUNTERBOID as CCOUNTERBOID,TBLCDSLINTERDEPOSITORY.CCOUNTERDPID as CCOUNTERDPID, ";
                    SqlQuery3 += "       TBLCDSLCLMAST.cclientname,TBLCDSLISIN.cisinshortname,nfiletype,tblslip.mslip as crecoserialno ";
                    SqlQuery3 += "  from TBLCDSLINTERDEPOSITORY,TBLCDSLCLMAST,TBLCDSLISIN, ";
                    SqlQuery3 += "       (select DISTINCT TBLCDSLSLIPRECO.nserialno as mslip ";
                    SqlQuery3 += "          from TBLCDSLSLIPRECO, TBLCDSLINTERDEPOSITORY ";
                    SqlQuery3 += "         where TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLINTERDEPOSITORY.nfirmnumber ";
                    SqlQuery3 += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = {0} ", vFirmnumber);
                    SqlQuery3 += "           and TBLCDSLSLIPRECO.nserialno = TBLCDSLINTERDEPOSITORY.nserialno) tblslip ";
                    SqlQuery3 += " where TBLCDSLINTERDEPOSITORY.nserialno = tblslip.mslip(+) ";
                    SqlQuery3 += string.Format(" and TBLCDSLINTERDEPOSITORY.ddateofissue >=to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                    SqlQuery3 += string.Format(" and TBLCDSLINTERDEPOSITORY.ddateofissue <=to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                    SqlQuery3 += "   and TBLCDSLINTERDEPOSITORY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ";
                    SqlQuery3 += "   and TBLCDSLINTERDEPOSITORY.cclientboid = TBLCDSLCLMAST.cclientboid ";
                    SqlQuery3 += "   and TBLCDSLINTERDEPOSITORY.cisincode = TBLCDSLISIN.cisincode(+) ";
                    // Keeps only nfiletype 4 rows of the inter-depository table.
                    SqlQuery3 += "   and TBLCDSLINTERDEPOSITORY.nfiletype = 4 ";
                    SqlQuery3 += string.Format(" and TBLCDSLINTERDEPOSITORY.nfirmnumber = {0} ", vFirmnumber);
                    if (!string.IsNullOrWhiteSpace(vBranchcode))
                        SqlQuery3 += string.Format(" and TBLCDSLINTERDEPOSITORY.cbranchcode = '{0}'  ", vBranchcode);
                    if (vIsBranchlogin)
                    {
                        SqlQuery3 += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                        SqlQuery3 += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, vUsername);
                    }
                    SqlQuery3 += " order by nfirmnumber, NSERIALNO, NTRANSACTION, NSUBTRANSACTION  ";
                }
                else
                {
                    // Zero-row inter-depository slot with the shared column list.
                    SqlQuery3 = "select 0 as nfirmnumber,";
                    SqlQuery3 += "' ' as NSERIALNO, ";
                    SqlQuery3 += "null as ddateofissue, ";
                    SqlQuery3 += "null as dexecutiondate, ";
                    SqlQuery3 += "0 as NTRANSACTION,0 as NSUBTRANSACTION, ";
                    SqlQuery3 += "' ' as cclientboid,0 as nquantity, ";
                    SqlQuery3 += "0 as NQUANTITYPASSED,0 as nentrymethod, ";
                    SqlQuery3 += "' ' as CSETTLEMENTTYPE,' ' as ccmid, ";
                    SqlQuery3 += "0 as NBATCHNO,' ' as CEARLYPAYINBOID, ";
                    SqlQuery3 += "' ' as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery3 += "' ' as CMAKER,' ' as CCHECKER,' ' as CRECHECKER, ";
                    SqlQuery3 += "' ' as CISINCODE,' ' as CCOUNTERCDSLBOID,' ' as CCOUNTERBOID,' ' as CCOUNTERDPID, ";
                    SqlQuery3 += "' ' as cclientname,' ' as cisinshortname,0 as nfiletype,' ' as crecoserialno ";
                    SqlQuery3 += " from TBLCDSLINTERDEPOSITORY where nfirmnumber=-1 ";
                }

                // Fourth slot: the on-market table again, this time its nfiletype 10 rows, with
                // the same column list as the type 3 query.
                if (vFiletype == 10 || vFiletype == 0)
                {

                    SqlQuery5 += " select TBLCDSLONMARKET.NFIRMNUMBER as nfirmnumber, decode(sign(TBLCDSLONMARKET.NSERIALNO), -1, 'Closure', to_char(TBLCDSLONMARKET.NSERIALNO)) as NSERIALNO, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.ddateofissue , ";
                    SqlQuery5 += "  TBLCDSLONMARKET.dexecutiondate , ";
                    SqlQuery5 += "  TBLCDSLONMARKET.NTRANSACTION as NTRANSACTION,  ";
                    SqlQuery5 += "  TBLCDSLONMARKET.NSUBTRANSACTION as NSUBTRANSACTION,  ";
                    SqlQuery5 += "  TBLCDSLONMARKET.cclientboid as cclientboid, TBLCDSLONMARKET.nquantity as nquantity,  ";
                    SqlQuery5 += "  NQUANTITYPASSED as NQUANTITYPASSED, TBLCDSLONMARKET.nentrymethod as nentrymethod, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.CSETTLEMENTTYPE as CSETTLEMENTTYPE, TBLCDSLONMARKET.CCMID as ccmid, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.NBATCHNO as NBATCHNO, TBLCDSLONMARKET.CEARLYPAYINBOID as CEARLYPAYINBOID, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, TBLCDSLONMARKET.CMAKER as CMAKER, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.CCHECKER as CCHECKER, TBLCDSLONMARKET.CRECHECKER as CRECHECKER,  ";
                    SqlQuery5 += "  TBLCDSLONMARKET.CISINCODE as CISINCODE, ' ' as CCOUNTERCDSLBOID, ' ' as CCOUNTERBOID, ";
                    SqlQuery5 += "  ' ' as CCOUNTERDPID, TBLCDSLCLMAST.cclientname, TBLCDSLISIN.cisinshortname, nfiletype, tblslip.mslip as crecoserialno ";
                    SqlQuery5 += "  from TBLCDSLONMARKET,TBLCDSLCLMAST,TBLCDSLISIN, ";
                    SqlQuery5 += "  (select DISTINCT TBLCDSLSLIPRECO.nserialno as mslip ";
                    SqlQuery5 += "  from TBLCDSLSLIPRECO, TBLCDSLONMARKET ";
                    SqlQuery5 += "  where TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLONMARKET.nfirmnumber ";
                    SqlQuery5 += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = {0} ", vFirmnumber);
                    SqlQuery5 += "  and TBLCDSLSLIPRECO.nserialno = TBLCDSLONMARKET.nserialno) tblslip ";
                    SqlQuery5 += " where TBLCDSLONMARKET.nserialno = tblslip.mslip(+) ";
                    SqlQuery5 += string.Format(" and TBLCDSLONMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                    SqlQuery5 += string.Format(" and TBLCDSLONMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                    SqlQuery5 += "   and TBLCDSLONMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ";
                    SqlQuery5 += "   and TBLCDSLONMARKET.cclientboid = TBLCDSLCLMAST.cclientboid ";
                    SqlQuery5 += "   and TBLCDSLONMARKET.cisincode = TBLCDSLISIN.cisincode(+) ";
                    // This condition is what separates this slot from the first one, which reads
                    // the same table with nfiletype 3.
                    SqlQuery5 += "   and TBLCDSLONMARKET.nfiletype = 10 ";
                    SqlQuery5 += string.Format(" and TBLCDSLONMARKET.nfirmnumber = {0} ", vFirmnumber);
                    if (!string.IsNullOrWhiteSpace(vBranchcode))
                        SqlQuery5 += string.Format(" and TBLCDSLONMARKET.cbranchcode = '{0}'  ", vBranchcode);
                    if (vIsBranchlogin)
                    {
                        SqlQuery5 += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vUsername);
                        SqlQuery5 += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, vUsername);
                    }
                    SqlQuery5 += " order by nfirmnumber, NSERIALNO, NTRANSACTION, NSUBTRANSACTION  ";
                }
                else
                {
                    // Zero-row slot for type 10, selected from TBLCDSLONMARKET like the type 3
                    // one.
                    SqlQuery5 = "select 0 as nfirmnumber,";
                    SqlQuery5 += "' ' as NSERIALNO, ";
                    SqlQuery5 += "null as ddateofissue, ";
                    SqlQuery5 += "null as dexecutiondate, ";
                    SqlQuery5 += "0 as NTRANSACTION,0 as NSUBTRANSACTION, ";
                    SqlQuery5 += "' ' as cclientboid,0 as nquantity, ";
                    SqlQuery5 += "0 as NQUANTITYPASSED,0 as nentrymethod, ";
                    SqlQuery5 += "' ' as CSETTLEMENTTYPE,' ' as ccmid, ";
                    SqlQuery5 += "0 as NBATCHNO,' ' as CEARLYPAYINBOID, ";
                    SqlQuery5 += "' ' as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery5 += "' ' as CMAKER,' ' as CCHECKER,' ' as CRECHECKER, ";
                    SqlQuery5 += "' ' as CISINCODE,' ' as CCOUNTERCDSLBOID,' ' as CCOUNTERBOID,' ' as CCOUNTERDPID, ";
                    SqlQuery5 += "' ' as cclientname,' ' as cisinshortname,0 as nfiletype,' ' as crecoserialno ";
                    SqlQuery5 += " from TBLCDSLONMARKET where nfirmnumber=-1 ";
                }

                // The texts are not run here; they are handed to one stored procedure. The command
                // is created only after all five texts are complete.
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientholdingquery");
                // The firm number goes in as a 64-bit integer parameter as well, although each
                // text already carries it inline.
                currentDatabase.AddInParameter(cmd, "infirmnumber", System.Data.DbType.Int64, vFirmnumber);
                // Parameters are added in a fixed order, and these two carry empty names. Moving
                // any AddInParameter call changes which text lands in which position.
                currentDatabase.AddInParameter(cmd, "", System.Data.DbType.String, SqlQuery1);
                currentDatabase.AddInParameter(cmd, "", System.Data.DbType.String, SqlQuery2);
                // An empty text is passed for icholdingsql2; no query is built for that position
                // in this method.
                currentDatabase.AddInParameter(cmd, "icholdingsql2", System.Data.DbType.String, "");
                // The inter-depository text goes in as icclientledger, the type 10 text as
                // icreportnote, and the file-type echo as icclientaddr.
                currentDatabase.AddInParameter(cmd, "icclientledger", System.Data.DbType.String, SqlQuery3);
                currentDatabase.AddInParameter(cmd, "icreportnote", System.Data.DbType.String, SqlQuery5);
                currentDatabase.AddInParameter(cmd, "icclientaddr", System.Data.DbType.String, SqlQuery6);
                // Five cursors are declared, first to fifth, to match the five table names below.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_fourth_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_fifth_table");
                // The table names are paired with the returned result sets in order, so this array
                // must keep five entries in the same order as the cursors above.
                string[] tableNames = new string[5] { "TblOnMrk", "TblOffMrk", "TblInterdepo", "TblEarlyPay", "TblMain" };
                // LoadDataSet runs the command and fills dsOut. The first result set is named
                // TblOnMrk, the second TblOffMrk, and so on.
                currentDatabase.LoadDataSet(cmd, dsOut, tableNames);
            }
            catch (Exception ex)
            {
                // Any exception from building or running the query goes to
                // DALException.SendException. If that call returns, control passes through finally
                // and dsOut is returned as filled so far.
                DALException.SendException(ex);
            }
            finally
            {
                // Disposes the command on success and on failure. cmd is still null if the
                // exception happened before GetStoredProcCommand.
                if (cmd != null) cmd.Dispose();
            }
            return dsOut;
        }
        /// <summary>
        /// Returns the error codes and descriptions from TBLCDSLERRORCDAS, or just one code when
        /// one is given, sorted by description.
        /// </summary>
        public System.Data.DataTable GetListFORErrorCode(string vErrorcode)
        {
            DataSet dsOut = null;
            DbCommand dbOut = null;
            string strSql = string.Empty;
            try
            {
                // Keeps only codes that are three characters long after trimming; ' 12 ' trims to
                // '12' and is dropped. rpad pads each description with spaces to 60 characters and
                // cuts longer ones to 60.
                strSql = "select cerrorcode,rpad(cerrordescription,60) as cerrordescription " +
                          "  from TBLCDSLERRORCDAS where (length(trim(cerrorcode))=3 ) " +
                          "  ";

                // A non-blank vErrorcode adds an exact match on the code, with apostrophes doubled
                // first. A blank one lists all three-character codes.
                if (!string.IsNullOrWhiteSpace(vErrorcode))
                    strSql += string.Format(" and cerrorcode = '{0}' ", EscapeSqlLiteral(vErrorcode));

                // The ORDER BY is appended last because it must follow the optional WHERE
                // condition.
                strSql += " order  by cerrordescription";
                // Runs as plain command text, not through the stored procedure used by the report
                // methods.
                dbOut = currentDatabase.GetSqlStringCommand(strSql);
                dsOut = currentDatabase.ExecuteDataSet(dbOut);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbOut != null) dbOut.Dispose();
            }
            // Returns the first table of the result, which holds the query's rows when no
            // exception occurred.
            return dsOut.Tables[0];
        }
        /// <summary>
        /// Detail variant driven by a StatusofTransactionsParam. Besides the columns of
        /// GetDataStatusOfTransaction, it returns the status or error code as cstatussucess, up to
        /// four error descriptions and cstatusflag. It can filter by issue or execution date, a
        /// code range, an explicit code list, branch login, and whether a reconciliation serial
        /// exists. It uses the same procedure and the same five table names.
        /// </summary>
        public DataSet GetDataDetailEODStatusOfInstruction(StatusofTransactionsParam vStatusofTransactionsParam)
        {
            // Created before the try, so a DataSet object is returned even if loading fails and
            // SendException returns.
            DataSet dsOut = new DataSet();
            DbCommand dbOut = null;
            string SqlQuery1 = string.Empty;
            string SqlQuery2 = string.Empty;
            string SqlQuery3 = string.Empty;
            string SqlQuery5 = string.Empty;
            // SqlQuery8 collects the optional AND conditions for the block being built and is
            // appended at the end of that block's WHERE clause.
            string SqlQuery8 = string.Empty;
            string SqlQuery9 = string.Empty;
            try
            {
                // Echo row of the requested file type, passed last just as SqlQuery6 is in the
                // other report methods.
                SqlQuery9 += string.Format(" select {0} as nfiletype  from dual ", vStatusofTransactionsParam.NFILETYPE);
                if (vStatusofTransactionsParam.NFILETYPE == 3 || vStatusofTransactionsParam.NFILETYPE == 0)
                {
                    // Cleared at the start of each of the four blocks. Conditions built for one
                    // table name that table's columns and must not carry into the next block.
                    SqlQuery8 = string.Empty;
                    // With ALPHA set and both description bounds non-blank, a range on
                    // CCDSLPROBABLESTATUS is added. Its bounds are taken from CFROMCODE and
                    // CTOCODE.
                    if (vStatusofTransactionsParam.ALPHA && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CFROMDESC) && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CTODESC))
                    {
                        SqlQuery8 += string.Format(" and TBLCDSLONMARKET.CCDSLPROBABLESTATUS >= '{0}' ", EscapeSqlLiteral(vStatusofTransactionsParam.CFROMCODE));
                        SqlQuery8 += string.Format(" and TBLCDSLONMARKET.CCDSLPROBABLESTATUS <= '{0}' ", EscapeSqlLiteral(vStatusofTransactionsParam.CTOCODE));
                    }

                    // The CODE option adds the same range from CFROMCODE and CTOCODE, this time
                    // testing those two fields for blanks. If ALPHA and CODE both apply, the range
                    // is added twice, which leaves the result unchanged.
                    if (vStatusofTransactionsParam.CODE && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CFROMCODE) && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CTOCODE))
                    {
                        SqlQuery8 += string.Format(" and TBLCDSLONMARKET.CCDSLPROBABLESTATUS >= '{0}' ", EscapeSqlLiteral(vStatusofTransactionsParam.CFROMCODE));
                        SqlQuery8 += string.Format(" and TBLCDSLONMARKET.CCDSLPROBABLESTATUS <= '{0}' ", EscapeSqlLiteral(vStatusofTransactionsParam.CTOCODE));
                    }
                    // Branch-login limit, the same two-part IN list as in
                    // GetDataStatusOfTransaction, with the financial year and user name escaped
                    // inline here.
                    if (vStatusofTransactionsParam.IsBranchLogin)
                    {
                        SqlQuery8 += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vStatusofTransactionsParam.CFINANCIALYEAR), vStatusofTransactionsParam.NFIRMNUMBER, EscapeSqlLiteral(vStatusofTransactionsParam.UserName));
                        SqlQuery8 += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vStatusofTransactionsParam.NFIRMNUMBER, EscapeSqlLiteral(vStatusofTransactionsParam.UserName));
                    }
                    // With NONE set, a non-blank UDSOTHERS becomes an IN list through ToSqlInList;
                    // "A01, B02" becomes ('A01','B02').
                    if (vStatusofTransactionsParam.NONE && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.UDSOTHERS))
                        SqlQuery8 += string.Format(" and TBLCDSLONMARKET.CCDSLPROBABLESTATUS IN {0}", ToSqlInList(vStatusofTransactionsParam.UDSOTHERS));

                    SqlQuery1 += "  select TBLCDSLONMARKET.NFIRMNUMBER as nfirmnumber, ";
                    SqlQuery1 += "  decode(sign(TBLCDSLONMARKET.NSERIALNO),-1,'Closure',to_char(TBLCDSLONMARKET.NSERIALNO)) as NSERIALNO, ";
                    SqlQuery1 += "   TBLCDSLONMARKET.ddateofissue,  ";
                    SqlQuery1 += "   TBLCDSLONMARKET.dexecutiondate,  ";
                    SqlQuery1 += "  TBLCDSLONMARKET.NTRANSACTION as NTRANSACTION, ";
                    SqlQuery1 += "  TBLCDSLONMARKET.NSUBTRANSACTION as NSUBTRANSACTION, ";
                    SqlQuery1 += "  TBLCDSLONMARKET.cclientboid as cclientboid, ";
                    SqlQuery1 += "  TBLCDSLONMARKET.nquantity as nquantity, ";
                    SqlQuery1 += "  NQUANTITYPASSED as NQUANTITYPASSED, ";
                    SqlQuery1 += "  TBLCDSLONMARKET.nentrymethod as nentrymethod, ";
                    SqlQuery1 += "  TBLCDSLONMARKET.CSETTLEMENTTYPE as CSETTLEMENTTYPE, ";
                    SqlQuery1 += "  TBLCDSLONMARKET.CCMID as ccmid, ";
                    SqlQuery1 += "  TBLCDSLONMARKET.NBATCHNO as NBATCHNO, ";
                    SqlQuery1 += "  TBLCDSLONMARKET.CEARLYPAYINBOID as CEARLYPAYINBOID, ";
                    SqlQuery1 += "  TBLCDSLONMARKET.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery1 += "  TBLCDSLONMARKET.CMAKER as CMAKER, ";
                    SqlQuery1 += "  TBLCDSLONMARKET.CCHECKER as CCHECKER, ";
                    SqlQuery1 += "  TBLCDSLONMARKET.CRECHECKER as CRECHECKER, ";
                    SqlQuery1 += "  TBLCDSLONMARKET.CISINCODE as CISINCODE, ";
                    SqlQuery1 += "  ' ' as CCOUNTERCDSLBOID, ";
                    SqlQuery1 += "  ' ' as CCOUNTERBOID, ";
                    SqlQuery1 += "  ' ' as CCOUNTERDPID, ";
                    SqlQuery1 += "  TBLCDSLCLMAST.cclientname, ";
                    SqlQuery1 += "  TBLCDSLISIN.cisinshortname, ";
                    // For on-market rows, the status comes from CCDSLPROBABLESTATUS and the first
                    // description comes from the joined error-code table.
                    SqlQuery1 += "  TBLCDSLONMARKET.ccdslprobablestatus as cstatussucess, ";
                    SqlQuery1 += "  TBLCDSLERRORCDAS.cerrordescription as cerrordesc1, ";
                    // Only inter-depository rows carry a second to fourth description; in this
                    // slot they are blanks.
                    SqlQuery1 += "  ' ' as cerrordesc2, ";
                    SqlQuery1 += "  ' ' as cerrordesc3, ";
                    SqlQuery1 += "  ' ' as cerrordesc4, ";
                    SqlQuery1 += "  nfiletype, ";
                    SqlQuery1 += "  TBLCDSLONMARKET.cstatusflag, ";
                    SqlQuery1 += "  tblslip.mslip as crecoserialno";
                    SqlQuery1 += "  from TBLCDSLONMARKET, ";
                    SqlQuery1 += " TBLCDSLCLMAST, ";
                    SqlQuery1 += " TBLCDSLISIN, ";
                    // TBLCDSLERRORCDAS is joined without (+) in this block, so an on-market row
                    // whose status has no matching error code is left out.
                    SqlQuery1 += " TBLCDSLERRORCDAS, ";
                    SqlQuery1 += " (select DISTINCT TBLCDSLSLIPRECO.nserialno as mslip ";
                    SqlQuery1 += "    from TBLCDSLSLIPRECO, TBLCDSLONMARKET ";
                    SqlQuery1 += "   where TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLONMARKET.nfirmnumber ";
                    SqlQuery1 += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
                    SqlQuery1 += "     and TBLCDSLSLIPRECO.nserialno = TBLCDSLONMARKET.nserialno) tblslip ";
                    SqlQuery1 += "  where TBLCDSLONMARKET.nserialno = tblslip.mslip(+) ";
                    SqlQuery1 += string.Format(" and TBLCDSLONMARKET.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
                    // CHKDATESTATUS 1 filters by issue date. Any other value filters by execution
                    // date, using the same from and to dates.
                    if (vStatusofTransactionsParam.CHKDATESTATUS == 1)
                    {
                        SqlQuery1 += string.Format(" and TBLCDSLONMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
                        SqlQuery1 += string.Format(" and TBLCDSLONMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
                    }
                    else
                    {
                        SqlQuery1 += string.Format(" and TBLCDSLONMARKET.dexecutiondate >= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
                        SqlQuery1 += string.Format(" and TBLCDSLONMARKET.dexecutiondate <= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
                    }
                    SqlQuery1 += "    and TBLCDSLONMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ";
                    SqlQuery1 += "    and TBLCDSLONMARKET.cclientboid = TBLCDSLCLMAST.cclientboid ";
                    SqlQuery1 += "    and TBLCDSLONMARKET.cisincode = TBLCDSLISIN.cisincode(+) ";
                    // Both sides are left-padded with spaces to three characters before comparing,
                    // so status '5' matches code '  5'. lpad also cuts longer values to three
                    // characters.
                    SqlQuery1 += "    AND lpad(TBLCDSLONMARKET.ccdslprobablestatus, 3, ' ') = lPAD(TBLCDSLERRORCDAS.CERRORCODE, 3, ' ') ";
                    SqlQuery1 += "    and TBLCDSLONMARKET.nfiletype = 3 ";
                    // NRECOSTATUS 1 keeps rows that have a reconciliation serial, and 2 keeps rows
                    // without one; nvl turns a missing serial into 0. Other values apply no such
                    // filter. A row with mslip null is kept only for 2.
                    if (vStatusofTransactionsParam.NRECOSTATUS == 1)
                        SqlQuery1 += " and nvl(tblslip.mslip, 0) > 0 ";
                    if (vStatusofTransactionsParam.NRECOSTATUS == 2)
                        SqlQuery1 += " and nvl(tblslip.mslip, 0) = 0 ";

                    // The optional conditions go after the fixed ones. This block has no ORDER BY,
                    // so the text ends with them and row order is whatever the database returns.
                    if (!string.IsNullOrWhiteSpace(SqlQuery8))
                        SqlQuery1 += SqlQuery8;

                }
                else
                {
                    // Zero-row on-market slot with the same column list as the detail query; it
                    // returns rows only if a row has firm number -1 and that issue date.
                    SqlQuery1 += "  select 0 as nfirmnumber , ";
                    SqlQuery1 += "  0 as NSERIALNO, ";
                    SqlQuery1 += "   null as ddateofissue,  ";
                    SqlQuery1 += "   null as dexecutiondate,  ";
                    SqlQuery1 += "  0 as NTRANSACTION, ";
                    SqlQuery1 += "  0 as NSUBTRANSACTION, ";
                    SqlQuery1 += "  ' ' as cclientboid, ";
                    SqlQuery1 += "  0 as nquantity, ";
                    SqlQuery1 += " 0 as NQUANTITYPASSED, ";
                    SqlQuery1 += "  0 as nentrymethod, ";
                    SqlQuery1 += "  ' ' as CSETTLEMENTTYPE, ";
                    SqlQuery1 += "  ' ' as ccmid, ";
                    SqlQuery1 += " 0 as NBATCHNO, ";
                    SqlQuery1 += "  ' ' as CEARLYPAYINBOID, ";
                    SqlQuery1 += "  ' ' as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery1 += "  ' ' as CMAKER, ";
                    SqlQuery1 += "  ' ' as CCHECKER, ";
                    SqlQuery1 += "  ' ' as CRECHECKER, ";
                    SqlQuery1 += "  ' ' as CISINCODE, ";
                    SqlQuery1 += "  ' ' as CCOUNTERCDSLBOID, ";
                    SqlQuery1 += "  ' ' as CCOUNTERBOID, ";
                    SqlQuery1 += "  ' ' as CCOUNTERDPID, ";
                    SqlQuery1 += "  ' ' as cclientname, ";
                    SqlQuery1 += " ' ' as cisinshortname, ";
                    SqlQuery1 += "  ' ' as cstatussucess, ";
                    SqlQuery1 += "  ' ' as cerrordesc1, ";
                    SqlQuery1 += "  ' ' as cerrordesc2, ";
                    SqlQuery1 += "  ' ' as cerrordesc3, ";
                    SqlQuery1 += "  ' ' as cerrordesc4, ";
                    SqlQuery1 += "  0 as nfiletype, ";
                    SqlQuery1 += "  ' ' as cstatusflag, ";
                    SqlQuery1 += "  ' '  as crecoserialno from TBLCDSLONMARKET where ddateofissue='01-jan-1980'  and nfirmnumber=-1  ";
                }

                // Off-market detail block for type 5 or 0. Its status and filters use
                // TBLCDSLOFFMARKET.cerrorcode instead of CCDSLPROBABLESTATUS.
                if (vStatusofTransactionsParam.NFILETYPE == 5 || vStatusofTransactionsParam.NFILETYPE == 0)
                {
                    SqlQuery8 = string.Empty;
                    if (vStatusofTransactionsParam.ALPHA && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CFROMDESC) && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CTODESC))
                    {
                        // Same ALPHA range as in the on-market block, here applied to cerrorcode.
                        SqlQuery8 += string.Format(" and TBLCDSLOFFMARKET.cerrorcode >= '{0}' ", EscapeSqlLiteral(vStatusofTransactionsParam.CFROMCODE));
                        SqlQuery8 += string.Format(" and TBLCDSLOFFMARKET.cerrorcode <= '{0}' ", EscapeSqlLiteral(vStatusofTransactionsParam.CTOCODE));
                    }

                    if (vStatusofTransactionsParam.CODE && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CFROMCODE) && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CTOCODE))
                    {
                        SqlQuery8 += string.Format(" and TBLCDSLOFFMARKET.cerrorcode >= '{0}' ", EscapeSqlLiteral(vStatusofTransactionsParam.CFROMCODE));
                        SqlQuery8 += string.Format(" and TBLCDSLOFFMARKET.cerrorcode <= '{0}' ", EscapeSqlLiteral(vStatusofTransactionsParam.CTOCODE));
                    }
                    // With NONE set, the code list is applied to cerrorcode in the same way as the
                    // on-market status list.
                    if (vStatusofTransactionsParam.NONE && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.UDSOTHERS))
                        SqlQuery8 += string.Format(" and TBLCDSLOFFMARKET.cerrorcode IN {0}", ToSqlInList(vStatusofTransactionsParam.UDSOTHERS));

                    // Branch-login list, identical in form to the on-market block; the open IN (
                    // is closed by the second line.
                    if (vStatusofTransactionsParam.IsBranchLogin)
                    {
                        SqlQuery8 += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vStatusofTransactionsParam.CFINANCIALYEAR), vStatusofTransactionsParam.NFIRMNUMBER, EscapeSqlLiteral(vStatusofTransactionsParam.UserName));
                        SqlQuery8 += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vStatusofTransactionsParam.NFIRMNUMBER, EscapeSqlLiteral(vStatusofTransactionsParam.UserName));
                    }

                    SqlQuery2 += " select TBLCDSLOFFMARKET.NFIRMNUMBER as nfirmnumber, ";
                    SqlQuery2 += "  decode(sign(TBLCDSLOFFMARKET.NSERIALNO),-1,'Closure',to_char(TBLCDSLOFFMARKET.NSERIALNO)) as NSERIALNO, ";
                    SqlQuery2 += "  TBLCDSLOFFMARKET.ddateofissue, ";
                    SqlQuery2 += "  TBLCDSLOFFMARKET.dexecutiondate, ";
                    SqlQuery2 += "  TBLCDSLOFFMARKET.NTRANSACTION as NTRANSACTION, ";
                    SqlQuery2 += "  TBLCDSLOFFMARKET.NSUBTRANSACTION as NSUBTRANSACTION, ";
                    SqlQuery2 += "  TBLCDSLOFFMARKET.cclientboid as cclientboid, ";
                    SqlQuery2 += "  TBLCDSLOFFMARKET.nquantity as nquantity, ";
                    SqlQuery2 += "  NQUANTITYPASSED as NQUANTITYPASSED, ";
                    SqlQuery2 += "  TBLCDSLOFFMARKET.nentrymethod as nentrymethod, ";
                    SqlQuery2 += "  TBLCDSLOFFMARKET.CSETTLEMENTTYPE as CSETTLEMENTTYPE, ";
                    SqlQuery2 += "  ' ' as ccmid, ";
                    SqlQuery2 += "  TBLCDSLOFFMARKET.NBATCHNO as NBATCHNO, ";
                    SqlQuery2 += "  ' ' as CEARLYPAYINBOID, ";
                    SqlQuery2 += "   TBLCDSLOFFMARKET.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery2 += "   TBLCDSLOFFMARKET.CMAKER as CMAKER, ";
                    SqlQuery2 += "   TBLCDSLOFFMARKET.CCHECKER as CCHECKER, ";
                    SqlQuery2 += "   TBLCDSLOFFMARKET.CRECHECKER as CRECHECKER, ";
                    SqlQuery2 += "   TBLCDSLOFFMARKET.CISINCODE as CISINCODE, ";
                    SqlQuery2 += "   TBLCDSLOFFMARKET.CCOUNTERCDSLBOID as CCOUNTERCDSLBOID, ";
                    SqlQuery2 += "   ' ' as CCOUNTERBOID, ";
                    SqlQuery2 += "   ' ' as CCOUNTERDPID, ";
                    SqlQuery2 += "   TBLCDSLCLMAST.cclientname, ";
                    SqlQuery2 += "   TBLCDSLISIN.cisinshortname, ";
                    // Off-market status is the row's cerrorcode, and its description comes through
                    // the alias TBLCDSLERRORCDAS1.
                    SqlQuery2 += "   TBLCDSLOFFMARKET.cerrorcode as cstatussucess, ";
                    SqlQuery2 += "   TBLCDSLERRORCDAS1.cerrordescription as cerrordesc1, ";
                    SqlQuery2 += "   ' ' as cerrordesc2, ";
                    SqlQuery2 += "   ' ' as cerrordesc3, ";
                    SqlQuery2 += "   ' ' as cerrordesc4, ";
                    SqlQuery2 += "   nfiletype, ";
                    SqlQuery2 += "   TBLCDSLOFFMARKET.cstatusflag, ";
                    SqlQuery2 += "   tblslip.mslip as crecoserialno";
                    SqlQuery2 += "   from TBLCDSLOFFMARKET,TBLCDSLCLMAST,TBLCDSLISIN,TBLCDSLERRORCDAS TBLCDSLERRORCDAS1, ";
                    SqlQuery2 += "   (select DISTINCT TBLCDSLSLIPRECO.nserialno as mslip ";
                    SqlQuery2 += "     from TBLCDSLSLIPRECO, TBLCDSLOFFMARKET ";
                    SqlQuery2 += "    where TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLOFFMARKET.nfirmnumber ";
                    SqlQuery2 += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
                    SqlQuery2 += "   and TBLCDSLSLIPRECO.nserialno = TBLCDSLOFFMARKET.nserialno) tblslip ";
                    SqlQuery2 += "  where TBLCDSLOFFMARKET.nserialno = tblslip.mslip(+) ";
                    // Unlike the on-market block, this is an outer join: an off-market row whose
                    // cerrorcode has no description still appears, with cerrordesc1 null.
                    SqlQuery2 += "    and TBLCDSLOFFMARKET.cerrorcode = TBLCDSLERRORCDAS1.cerrorcode(+) ";
                    // Same switch between issue date and execution date as in the on-market block.
                    if (vStatusofTransactionsParam.CHKDATESTATUS == 1)
                    {
                        SqlQuery2 += string.Format(" and TBLCDSLOFFMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
                        SqlQuery2 += string.Format(" and TBLCDSLOFFMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
                    }
                    else
                    {
                        SqlQuery2 += string.Format(" and TBLCDSLOFFMARKET.dexecutiondate >= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
                        SqlQuery2 += string.Format(" and TBLCDSLOFFMARKET.dexecutiondate <= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
                    }
                    SqlQuery2 += string.Format(" and TBLCDSLOFFMARKET.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
                    SqlQuery2 += "    and TBLCDSLOFFMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ";
                    SqlQuery2 += "    and TBLCDSLOFFMARKET.cclientboid = TBLCDSLCLMAST.cclientboid ";
                    SqlQuery2 += "    and TBLCDSLOFFMARKET.cisincode = TBLCDSLISIN.cisincode(+) ";
                    SqlQuery2 += "    and TBLCDSLOFFMARKET.nfiletype = 5 ";

                    // Same reconciliation filter as the on-market block: 1 keeps reconciled rows
                    // and 2 keeps the rest.
                    if (vStatusofTransactionsParam.NRECOSTATUS == 1)
                        SqlQuery2 += " and nvl(tblslip.mslip, 0) > 0 ";
                    if (vStatusofTransactionsParam.NRECOSTATUS == 2)
                        SqlQuery2 += " and nvl(tblslip.mslip, 0) = 0 ";

                    if (!string.IsNullOrWhiteSpace(SqlQuery8))
                        SqlQuery2 += SqlQuery8;
                }
                else
                {
                    // Zero-row off-market slot with the detail column list.
                    SqlQuery2 += "  select 0 as nfirmnumber , ";
                    SqlQuery2 += "  0 as NSERIALNO, ";
                    SqlQuery2 += "   null as ddateofissue,  ";
                    SqlQuery2 += "   null as dexecutiondate,  ";
                    SqlQuery2 += "  0 as NTRANSACTION, ";
                    SqlQuery2 += "  0 as NSUBTRANSACTION, ";
                    SqlQuery2 += "  ' ' as cclientboid, ";
                    SqlQuery2 += "  0 as nquantity, ";
                    SqlQuery2 += " 0 as NQUANTITYPASSED, ";
                    SqlQuery2 += "  0 as nentrymethod, ";
                    SqlQuery2 += "  ' ' as CSETTLEMENTTYPE, ";
                    SqlQuery2 += "  ' ' as ccmid, ";
                    SqlQuery2 += " 0 as NBATCHNO, ";
                    SqlQuery2 += "  ' ' as CEARLYPAYINBOID, ";
                    SqlQuery2 += "  ' ' as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery2 += "  ' ' as CMAKER, ";
                    SqlQuery2 += "  ' ' as CCHECKER, ";
                    SqlQuery2 += "  ' ' as CRECHECKER, ";
                    SqlQuery2 += "  ' ' as CISINCODE, ";
                    SqlQuery2 += "  ' ' as CCOUNTERCDSLBOID, ";
                    SqlQuery2 += "  ' ' as CCOUNTERBOID, ";
                    SqlQuery2 += "  ' ' as CCOUNTERDPID, ";
                    SqlQuery2 += "  ' ' as cclientname, ";
                    SqlQuery2 += " ' ' as cisinshortname, ";
                    SqlQuery2 += "  ' ' as cstatussucess, ";
                    SqlQuery2 += "  ' ' as cerrordesc1, ";
                    SqlQuery2 += "  ' ' as cerrordesc2, ";
                    SqlQuery2 += "  ' ' as cerrordesc3, ";
                    SqlQuery2 += "  ' ' as cerrordesc4, ";
                    SqlQuery2 += "  0 as nfiletype, ";
                    SqlQuery2 += "  ' ' as cstatusflag, ";
                    SqlQuery2 += "  ' '  as crecoserialno from    TBLCDSLOFFMARKET where ddateofissue='01-jan-1980'  and nfirmnumber=-1  ";
                }

                // Inter-depository detail block for type 4 or 0.
                if (vStatusofTransactionsParam.NFILETYPE == 4 || vStatusofTransactionsParam.NFILETYPE == 0)
                {
                    SqlQuery8 = string.Empty;
                    if (vStatusofTransactionsParam.ALPHA && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CFROMDESC) && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CTODESC))
                    {
                        // Inter-depository ranges and lists test only cerrorcode1, the first of
                        // the row's four error codes.
                        SqlQuery8 += string.Format(" and TBLCDSLINTERDEPOSITORY.cerrorcode1 >= '{0}' ", EscapeSqlLiteral(vStatusofTransactionsParam.CFROMCODE));
                        SqlQuery8 += string.Format(" and TBLCDSLINTERDEPOSITORY.cerrorcode1 <= '{0}' ", EscapeSqlLiteral(vStatusofTransactionsParam.CTOCODE));
                    }

                    if (vStatusofTransactionsParam.CODE && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CFROMCODE) && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CTOCODE))
                    {
                        SqlQuery8 += string.Format(" and TBLCDSLINTERDEPOSITORY.cerrorcode1 >= '{0}' ", EscapeSqlLiteral(vStatusofTransactionsParam.CFROMCODE));
                        SqlQuery8 += string.Format(" and TBLCDSLINTERDEPOSITORY.cerrorcode1 <= '{0}' ", EscapeSqlLiteral(vStatusofTransactionsParam.CTOCODE));
                    }
                    if (vStatusofTransactionsParam.IsBranchLogin)
                    {
                        SqlQuery8 += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vStatusofTransactionsParam.CFINANCIALYEAR), vStatusofTransactionsParam.NFIRMNUMBER, EscapeSqlLiteral(vStatusofTransactionsParam.UserName));
                        SqlQuery8 += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vStatusofTransactionsParam.NFIRMNUMBER, EscapeSqlLiteral(vStatusofTransactionsParam.UserName));
                    }
                    if (vStatusofTransactionsParam.NONE && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.UDSOTHERS))
                        SqlQuery8 += string.Format(" and TBLCDSLINTERDEPOSITORY.cerrorcode1 IN {0}", ToSqlInList(vStatusofTransactionsParam.UDSOTHERS));

                    SqlQuery3 += " select TBLCDSLINTERDEPOSITORY.NFIRMNUMBER as nfirmnumber, ";
                    SqlQuery3 += " decode(sign(TBLCDSLINTERDEPOSITORY.NSERIALNO),-1,'Closure',to_char(TBLCDSLINTERDEPOSITORY.NSERIALNO)) as NSERIALNO, ";
                    SqlQuery3 += "  TBLCDSLINTERDEPOSITORY.ddateofissue, ";
                    SqlQuery3 += "  TBLCDSLINTERDEPOSITORY.dexecutiondate,  ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.NTRANSACTION as NTRANSACTION, ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.NSUBTRANSACTION as NSUBTRANSACTION, ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.cclientboid as cclientboid, ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.nquantity as nquantity, ";
                    SqlQuery3 += " NQUANTITYPASSED as NQUANTITYPASSED, ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.nentrymethod as nentrymethod, ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.Cmarkettype || TBLCDSLINTERDEPOSITORY.CSETTLEMENTTYPE as CSETTLEMENTTYPE, ";
                    SqlQuery3 += " ' ' as ccmid, ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.NBATCHNO as NBATCHNO, ";
                    SqlQuery3 += " ' ' as CEARLYPAYINBOID, ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.CMAKER as CMAKER, ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.CCHECKER as CCHECKER, ";
                    SqlQuery3 += "  TBLCDSLINTERDEPOSITORY.CRECHECKER as CRECHECKER, ";
                    SqlQuery3 += "  TBLCDSLINTERDEPOSITORY.CISINCODE as CISINCODE, ";
                    SqlQuery3 += "  ' ' as CCOUNTERCDSLBOID, ";
                    SqlQuery3 += "  TBLCDSLINTERDEPOSITORY.CCOUNTERBOID as CCOUNTERBOID, ";
                    SqlQuery3 += "  TBLCDSLINTERDEPOSITORY.CCOUNTERDPID as CCOUNTERDPID, ";
                    SqlQuery3 += "  TBLCDSLCLMAST.cclientname, ";
                    SqlQuery3 += "  TBLCDSLISIN.cisinshortname, ";
                    // cstatussucess comes from cerrorcode1, matching the column that the optional
                    // filters test.
                    SqlQuery3 += "  TBLCDSLINTERDEPOSITORY.cerrorcode1 as cstatussucess, ";
                    // The error table is joined four times under separate aliases, once per
                    // error-code column, so each row can show up to four descriptions.
                    SqlQuery3 += "  TBLCDSLERRORCDAS1.cerrordescription as cerrordesc1, ";
                    SqlQuery3 += "  TBLCDSLERRORCDAS2.cerrordescription as cerrordesc2, ";
                    SqlQuery3 += "  TBLCDSLERRORCDAS3.cerrordescription as cerrordesc3, ";
                    SqlQuery3 += "  TBLCDSLERRORCDAS4.cerrordescription as cerrordesc4, ";
                    SqlQuery3 += "  nfiletype, ";
                    SqlQuery3 += "  TBLCDSLINTERDEPOSITORY.cstatusflag, ";
                    SqlQuery3 += "  tblslip.mslip as crecoserialno ";
                    SqlQuery3 += "   from TBLCDSLINTERDEPOSITORY,TBLCDSLCLMAST,TBLCDSLISIN,TBLCDSLERRORCDAS TBLCDSLERRORCDAS1,TBLCDSLERRORCDAS TBLCDSLERRORCDAS2, ";
                    SqlQuery3 += "        TBLCDSLERRORCDAS TBLCDSLERRORCDAS3,TBLCDSLERRORCDAS TBLCDSLERRORCDAS4, ";
                    SqlQuery3 += "        (select DISTINCT TBLCDSLSLIPRECO.nserialno as mslip ";
                    SqlQuery3 += "           from TBLCDSLSLIPRECO, TBLCDSLINTERDEPOSITORY ";
                    SqlQuery3 += "          where TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLINTERDEPOSITORY.nfirmnumber ";
                    SqlQuery3 += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
                    SqlQuery3 += "            and TBLCDSLSLIPRECO.nserialno = TBLCDSLINTERDEPOSITORY.nserialno) tblslip ";
                    SqlQuery3 += "  where TBLCDSLINTERDEPOSITORY.nserialno = tblslip.mslip(+) ";
                    // All four joins are outer joins, so missing or unknown codes give null
                    // descriptions without dropping the row.
                    SqlQuery3 += "    and TBLCDSLINTERDEPOSITORY.cerrorcode1 = TBLCDSLERRORCDAS1.cerrorcode(+) ";
                    SqlQuery3 += "    and TBLCDSLINTERDEPOSITORY.cerrorcode2 = TBLCDSLERRORCDAS2.cerrorcode(+) ";
                    SqlQuery3 += "    and TBLCDSLINTERDEPOSITORY.cerrorcode3 = TBLCDSLERRORCDAS3.cerrorcode(+) ";
                    SqlQuery3 += "    and TBLCDSLINTERDEPOSITORY.cerrorcode4 = TBLCDSLERRORCDAS4.cerrorcode(+) ";
                    // Same switch between issue date and execution date.
                    if (vStatusofTransactionsParam.CHKDATESTATUS == 1)
                    {
                        SqlQuery3 += string.Format(" and TBLCDSLINTERDEPOSITORY.ddateofissue >=to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
                        SqlQuery3 += string.Format(" and TBLCDSLINTERDEPOSITORY.ddateofissue <=to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
                    }
                    else
                    {
                        SqlQuery3 += string.Format(" and TBLCDSLINTERDEPOSITORY.dexecutiondate >=to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
                        SqlQuery3 += string.Format(" and TBLCDSLINTERDEPOSITORY.dexecutiondate <=to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
                    }
                    SqlQuery3 += string.Format(" and TBLCDSLINTERDEPOSITORY.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
                    SqlQuery3 += "    and TBLCDSLINTERDEPOSITORY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ";
                    SqlQuery3 += "    and TBLCDSLINTERDEPOSITORY.cclientboid = TBLCDSLCLMAST.cclientboid ";
                    SqlQuery3 += "    and TBLCDSLINTERDEPOSITORY.cisincode = TBLCDSLISIN.cisincode(+) ";
                    SqlQuery3 += "    and TBLCDSLINTERDEPOSITORY.nfiletype = 4 ";

                    // Same reconciliation filter; 1 keeps rows with a serial in TBLCDSLSLIPRECO
                    // and 2 keeps rows without one.
                    if (vStatusofTransactionsParam.NRECOSTATUS == 1)
                        SqlQuery3 += " and nvl(tblslip.mslip, 0) > 0 ";
                    if (vStatusofTransactionsParam.NRECOSTATUS == 2)
                        SqlQuery3 += " and nvl(tblslip.mslip, 0) = 0 ";

                    if (!string.IsNullOrWhiteSpace(SqlQuery8))
                        SqlQuery3 += SqlQuery8;
                }
                else
                {
                    // Zero-row inter-depository slot.
                    SqlQuery3 += "  select 0 as nfirmnumber , ";
                    SqlQuery3 += "  0 as NSERIALNO, ";
                    SqlQuery3 += "   null as ddateofissue,  ";
                    SqlQuery3 += "   null as dexecutiondate,  ";
                    SqlQuery3 += "  0 as NTRANSACTION, ";
                    SqlQuery3 += "  0 as NSUBTRANSACTION, ";
                    SqlQuery3 += "  ' ' as cclientboid, ";
                    SqlQuery3 += "  0 as nquantity, ";
                    SqlQuery3 += " 0 as NQUANTITYPASSED, ";
                    SqlQuery3 += "  0 as nentrymethod, ";
                    SqlQuery3 += "  ' ' as CSETTLEMENTTYPE, ";
                    SqlQuery3 += "  ' ' as ccmid, ";
                    SqlQuery3 += " 0 as NBATCHNO, ";
                    SqlQuery3 += "  ' ' as CEARLYPAYINBOID, ";
                    SqlQuery3 += "  ' ' as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery3 += "  ' ' as CMAKER, ";
                    SqlQuery3 += "  ' ' as CCHECKER, ";
                    SqlQuery3 += "  ' ' as CRECHECKER, ";
                    SqlQuery3 += "  ' ' as CISINCODE, ";
                    SqlQuery3 += "  ' ' as CCOUNTERCDSLBOID, ";
                    SqlQuery3 += "  ' ' as CCOUNTERBOID, ";
                    SqlQuery3 += "  ' ' as CCOUNTERDPID, ";
                    SqlQuery3 += "  ' ' as cclientname, ";
                    SqlQuery3 += " ' ' as cisinshortname, ";
                    SqlQuery3 += "  ' ' as cstatussucess, ";
                    SqlQuery3 += "  ' ' as cerrordesc1, ";
                    SqlQuery3 += "  ' ' as cerrordesc2, ";
                    SqlQuery3 += "  ' ' as cerrordesc3, ";
                    SqlQuery3 += "  ' ' as cerrordesc4, ";
                    SqlQuery3 += "  0 as nfiletype, ";
                    SqlQuery3 += "  ' ' as cstatusflag, ";
                    SqlQuery3 += "  ' '  as crecoserialno from  TBLCDSLINTERDEPOSITORY where ddateofissue='01-jan-1980'  and nfirmnumber=-1  ";
                }

                // Type 10 detail block: on-market rows with nfiletype 10, filtered on
                // CCDSLPROBABLESTATUS like the type 3 block.
                if (vStatusofTransactionsParam.NFILETYPE == 10 || vStatusofTransactionsParam.NFILETYPE == 0)
                {
                    SqlQuery8 = string.Empty;
                    if (vStatusofTransactionsParam.ALPHA && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CFROMDESC) && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CTODESC))
                    {
                        SqlQuery8 += string.Format(" and TBLCDSLONMARKET.CCDSLPROBABLESTATUS >= '{0}' ", EscapeSqlLiteral(vStatusofTransactionsParam.CFROMCODE));
                        SqlQuery8 += string.Format(" and TBLCDSLONMARKET.CCDSLPROBABLESTATUS <= '{0}' ", EscapeSqlLiteral(vStatusofTransactionsParam.CTOCODE));
                    }

                    if (vStatusofTransactionsParam.CODE && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CFROMCODE) && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CTOCODE))
                    {
                        SqlQuery8 += string.Format(" and TBLCDSLONMARKET.CCDSLPROBABLESTATUS >= '{0}' ", EscapeSqlLiteral(vStatusofTransactionsParam.CFROMCODE));
                        SqlQuery8 += string.Format(" and TBLCDSLONMARKET.CCDSLPROBABLESTATUS <= '{0}' ", EscapeSqlLiteral(vStatusofTransactionsParam.CTOCODE));
                    }
                    if (vStatusofTransactionsParam.IsBranchLogin)
                    {
                        SqlQuery8 += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vStatusofTransactionsParam.CFINANCIALYEAR), vStatusofTransactionsParam.NFIRMNUMBER, EscapeSqlLiteral(vStatusofTransactionsParam.UserName));
                        SqlQuery8 += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vStatusofTransactionsParam.NFIRMNUMBER, EscapeSqlLiteral(vStatusofTransactionsParam.UserName));
                    }
                    // In this block the code list is added whenever UDSOTHERS is non-blank, with
                    // no test of NONE; the other three blocks have that test.
                    if (!string.IsNullOrWhiteSpace(vStatusofTransactionsParam.UDSOTHERS))
                        SqlQuery8 += string.Format(" and TBLCDSLONMARKET.CCDSLPROBABLESTATUS IN {0}", ToSqlInList(vStatusofTransactionsParam.UDSOTHERS));

                    SqlQuery5 += " select TBLCDSLONMARKET.NFIRMNUMBER as nfirmnumber, ";
                    SqlQuery5 += "  decode(sign(TBLCDSLONMARKET.NSERIALNO),-1,'Closure',to_char(TBLCDSLONMARKET.NSERIALNO)) as NSERIALNO, ";
                    SqlQuery5 += "   TBLCDSLONMARKET.ddateofissue , ";
                    SqlQuery5 += "   TBLCDSLONMARKET.dexecutiondate , ";
                    SqlQuery5 += "  TBLCDSLONMARKET.NTRANSACTION as NTRANSACTION, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.NSUBTRANSACTION as NSUBTRANSACTION, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.cclientboid as cclientboid, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.nquantity as nquantity, ";
                    SqlQuery5 += "  NQUANTITYPASSED as NQUANTITYPASSED, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.nentrymethod as nentrymethod, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.CSETTLEMENTTYPE as CSETTLEMENTTYPE, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.CCMID as ccmid, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.NBATCHNO as NBATCHNO, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.CEARLYPAYINBOID as CEARLYPAYINBOID, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.CMAKER as CMAKER, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.CCHECKER as CCHECKER, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.CRECHECKER as CRECHECKER, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.CISINCODE as CISINCODE, ";
                    SqlQuery5 += "  ' ' as CCOUNTERCDSLBOID, ";
                    SqlQuery5 += "  ' ' as CCOUNTERBOID, ";
                    SqlQuery5 += "  ' ' as CCOUNTERDPID, ";
                    SqlQuery5 += "  TBLCDSLCLMAST.cclientname, ";
                    SqlQuery5 += "  TBLCDSLISIN.cisinshortname, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.ccdslprobablestatus as cstatussucess, ";
                    SqlQuery5 += "  TBLCDSLERRORCDAS.cerrordescription as cerrordesc1, ";
                    SqlQuery5 += "  ' ' as cerrordesc2, ";
                    SqlQuery5 += "  ' ' as cerrordesc3, ";
                    SqlQuery5 += "  ' ' as cerrordesc4, ";
                    SqlQuery5 += "  nfiletype, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.cstatusflag, ";
                    SqlQuery5 += "  tblslip.mslip as crecoserialno ";
                    SqlQuery5 += "   from TBLCDSLONMARKET, TBLCDSLCLMAST,TBLCDSLISIN, TBLCDSLERRORCDAS, ";
                    SqlQuery5 += "  (select DISTINCT TBLCDSLSLIPRECO.nserialno as mslip ";
                    SqlQuery5 += "    from TBLCDSLSLIPRECO, TBLCDSLONMARKET ";
                    SqlQuery5 += "    where TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLONMARKET.nfirmnumber ";
                    SqlQuery5 += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
                    SqlQuery5 += "  and TBLCDSLSLIPRECO.nserialno = TBLCDSLONMARKET.nserialno) tblslip ";
                    SqlQuery5 += "  where TBLCDSLONMARKET.nserialno = tblslip.mslip(+) ";
                    if (vStatusofTransactionsParam.CHKDATESTATUS == 1)
                    {
                        SqlQuery5 += string.Format(" and TBLCDSLONMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
                        SqlQuery5 += string.Format(" and TBLCDSLONMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
                    }
                    else
                    {
                        SqlQuery5 += string.Format(" and TBLCDSLONMARKET.dexecutiondate >= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
                        SqlQuery5 += string.Format(" and TBLCDSLONMARKET.dexecutiondate <= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
                    }
                    SqlQuery5 += string.Format(" and TBLCDSLONMARKET.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
                    SqlQuery5 += "  and TBLCDSLONMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ";
                    SqlQuery5 += "  and TBLCDSLONMARKET.cclientboid = TBLCDSLCLMAST.cclientboid ";
                    SqlQuery5 += "  and TBLCDSLONMARKET.cisincode = TBLCDSLISIN.cisincode(+) ";
                    // Same three-character padded inner join to the error table as in the type 3
                    // block, so rows without a matching code are excluded.
                    SqlQuery5 += "  AND lpad(TBLCDSLONMARKET.ccdslprobablestatus, 3, ' ') = lPAD(TBLCDSLERRORCDAS.CERRORCODE, 3, ' ') ";
                    SqlQuery5 += "  and TBLCDSLONMARKET.nfiletype = 10 ";
                    
                    // Same reconciliation filter as the other blocks.
                    if (vStatusofTransactionsParam.NRECOSTATUS == 1)
                        SqlQuery5 += " and nvl(tblslip.mslip, 0) > 0 ";
                    if (vStatusofTransactionsParam.NRECOSTATUS == 2)
                        SqlQuery5 += " and nvl(tblslip.mslip, 0) = 0 ";

                    if (!string.IsNullOrWhiteSpace(SqlQuery8))
                        SqlQuery5 += SqlQuery8;

                }
                else
                {
                    // Zero-row slot for type 10.
                    SqlQuery5 += "  select 0 as nfirmnumber , ";
                    SqlQuery5 += "  0 as NSERIALNO, ";
                    SqlQuery5 += "   null as ddateofissue,  ";
                    SqlQuery5 += "   null as dexecutiondate,  ";
                    SqlQuery5 += "  0 as NTRANSACTION, ";
                    SqlQuery5 += "  0 as NSUBTRANSACTION, ";
                    SqlQuery5 += "  ' ' as cclientboid, ";
                    SqlQuery5 += "  0 as nquantity, ";
                    SqlQuery5 += " 0 as NQUANTITYPASSED, ";
                    SqlQuery5 += "  0 as nentrymethod, ";
                    SqlQuery5 += "  ' ' as CSETTLEMENTTYPE, ";
                    SqlQuery5 += "  ' ' as ccmid, ";
                    SqlQuery5 += " 0 as NBATCHNO, ";
                    SqlQuery5 += "  ' ' as CEARLYPAYINBOID, ";
                    SqlQuery5 += "  ' ' as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery5 += "  ' ' as CMAKER, ";
                    SqlQuery5 += "  ' ' as CCHECKER, ";
                    SqlQuery5 += "  ' ' as CRECHECKER, ";
                    SqlQuery5 += "  ' ' as CISINCODE, ";
                    SqlQuery5 += "  ' ' as CCOUNTERCDSLBOID, ";
                    SqlQuery5 += "  ' ' as CCOUNTERBOID, ";
                    SqlQuery5 += "  ' ' as CCOUNTERDPID, ";
                    SqlQuery5 += "  ' ' as cclientname, ";
                    SqlQuery5 += " ' ' as cisinshortname, ";
                    SqlQuery5 += "  ' ' as cstatussucess, ";
                    SqlQuery5 += "  ' ' as cerrordesc1, ";
                    SqlQuery5 += "  ' ' as cerrordesc2, ";
                    SqlQuery5 += "  ' ' as cerrordesc3, ";
                    SqlQuery5 += "  ' ' as cerrordesc4, ";
                    SqlQuery5 += "  0 as nfiletype, ";
                    SqlQuery5 += "  ' ' as cstatusflag, ";
                    SqlQuery5 += "  ' '  as crecoserialno  from  TBLCDSLONMARKET where ddateofissue='01-jan-1980' and nfirmnumber=-1  ";
                }

                // Same procedure, parameter order and empty parameter names as in
                // GetDataStatusOfTransaction.
                dbOut = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientholdingquery");
                currentDatabase.AddInParameter(dbOut, "infirmnumber", System.Data.DbType.Int64, vStatusofTransactionsParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbOut, "", System.Data.DbType.String, SqlQuery1);
                currentDatabase.AddInParameter(dbOut, "", System.Data.DbType.String, SqlQuery2);
                currentDatabase.AddInParameter(dbOut, "icholdingsql2", System.Data.DbType.String, "");
                currentDatabase.AddInParameter(dbOut, "icclientledger", System.Data.DbType.String, SqlQuery3);
                currentDatabase.AddInParameter(dbOut, "icreportnote", System.Data.DbType.String, SqlQuery5);
                // SqlQuery9, the file-type echo, takes the icclientaddr position.
                currentDatabase.AddInParameter(dbOut, "icclientaddr", System.Data.DbType.String, SqlQuery9);
                DALDatabase.AddCursor(currentDatabase, dbOut, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, dbOut, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, dbOut, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, dbOut, "cur_out_fourth_table");
                DALDatabase.AddCursor(currentDatabase, dbOut, "cur_out_fifth_table");
                string[] tableNames = new string[5] { "TblOnMrk", "TblOffMrk", "TblInterdepo", "TblEarlyPay", "TblMain" };
                // Loads the five result sets under the same five names as the other report
                // methods.
                currentDatabase.LoadDataSet(dbOut, dsOut, tableNames);
            }
            catch (Exception ex)
            {
                // Exceptions go to DALException.SendException. If it returns, dsOut is returned as
                // filled so far.
                DALException.SendException(ex);
            }
            finally
            {
                // The command is disposed whether or not loading succeeded.
                if (dbOut != null) dbOut.Dispose();
            }
            return dsOut;
        }
        /// <summary>
        /// Counts instructions per status code for one firm and issue-date range: one row per DP
        /// id, firm, code and description, plus a constant NFILETYPE telling which table the row
        /// came from. Unlike the detail reports, it runs one UNION ALL text directly and applies no
        /// branch, reconciliation or code filters.
        /// </summary>
        public DataTable GetDataSummaryEODStatusOfInstruction(StatusofTransactionsParam vStatusofTransactionsParam)
        {
            // Stays null until ExecuteDataSet succeeds.
            DataSet dsOut = null;
            DbCommand dbOut = null;
            string sOnMarket = string.Empty;
            string sOffMarket = string.Empty;
            try
            {
                if (vStatusofTransactionsParam.NFILETYPE == 3 || vStatusofTransactionsParam.NFILETYPE == 0)
                {
                    // Starts the text with the type 3 group. This block assigns rather than
                    // appends because it runs first.
                    sOnMarket = "  select TBLCDSLCOMPANY.NDPID, ";
                    sOnMarket += "  TBLCDSLONMARKET.NFIRMNUMBER as nfirmnumber, ";
                    // count of NSERIALNO counts the rows with a non-null serial in each group.
                    sOnMarket += "  count(TBLCDSLONMARKET.NSERIALNO) as NSERIALNO, ";
                    sOnMarket += "  CCDSLPROBABLESTATUS as ctransuccessflag, ";
                    sOnMarket += "  TBLCDSLERRORCDAS.cerrordescription as ctrandesc, ";
                    // Constant type tag, so rows from different tables can be told apart after the
                    // union.
                    sOnMarket += "  3 AS NFILETYPE ";
                    // TBLCDSLCOMPANY supplies NDPID through the firm-number join.
                    sOnMarket += "  from TBLCDSLONMARKET, TBLCDSLCOMPANY, TBLCDSLERRORCDAS ";
                    sOnMarket += " where TBLCDSLONMARKET.NFIRMNUMBER = TBLCDSLCOMPANY.NFIRMNUMBER ";
                    sOnMarket += string.Format(" AND TBLCDSLONMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
                    sOnMarket += string.Format(" and TBLCDSLONMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
                    sOnMarket += string.Format(" and TBLCDSLONMARKET.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
                    sOnMarket += "   and TBLCDSLONMARKET.nfiletype = 3 ";
                    // Inner join on padded codes: on-market rows with no matching error code are
                    // not counted at all.
                    sOnMarket += "   AND lpad(TBLCDSLONMARKET.ccdslprobablestatus, 3, ' ') = lPAD(TBLCDSLERRORCDAS.CERRORCODE, 3, ' ') ";
                    // Groups on DP id, firm, status and description; 40 rows with status '0' and 3
                    // rows with status '12' give two rows, counting 40 and 3.
                    sOnMarket += " group by TBLCDSLCOMPANY.NDPID, ";
                    sOnMarket += "          TBLCDSLONMARKET.NFIRMNUMBER, ";
                    sOnMarket += "          CCDSLPROBABLESTATUS, ";
                    sOnMarket += "          TBLCDSLERRORCDAS.cerrordescription ";
                }
                if (vStatusofTransactionsParam.NFILETYPE == 5 || vStatusofTransactionsParam.NFILETYPE == 0)
                {
                    // For a single type, the text so far is cleared. For type 0, UNION ALL joins
                    // this group to the previous one; the type 3 block has already run in that
                    // case, so the text before the union is never empty.
                    if (vStatusofTransactionsParam.NFILETYPE == 5)
                        sOnMarket = string.Empty;
                    else
                        sOnMarket += "union all ";

                    sOnMarket += "select TBLCDSLCOMPANY.NDPID, ";
                    sOnMarket += "       TBLCDSLOFFMARKET.NFIRMNUMBER as nfirmnumber, ";
                    sOnMarket += "       count(TBLCDSLOFFMARKET.NSERIALNO) as NSERIALNO, ";
                    sOnMarket += "       TBLCDSLOFFMARKET.cerrorcode as ctransuccessflag, ";
                    sOnMarket += "       TBLCDSLERRORCDAS.cerrordescription as ctrandesc, ";
                    sOnMarket += "       5 AS NFILETYPE ";
                    sOnMarket += "  from TBLCDSLOFFMARKET, TBLCDSLCOMPANY, TBLCDSLERRORCDAS ";
                    sOnMarket += " where TBLCDSLOFFMARKET.NFIRMNUMBER = TBLCDSLCOMPANY.NFIRMNUMBER ";
                    sOnMarket += string.Format(" AND TBLCDSLOFFMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
                    sOnMarket += string.Format(" and TBLCDSLOFFMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
                    sOnMarket += string.Format(" and TBLCDSLOFFMARKET.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
                    sOnMarket += "   and TBLCDSLOFFMARKET.nfiletype = 5 ";
                    // Off-market rows are outer-joined to the error table, so a code without a
                    // description is still counted, with ctrandesc null.
                    sOnMarket += "   and TBLCDSLOFFMARKET.cerrorcode = TBLCDSLERRORCDAS.cerrorcode(+) ";
                    sOnMarket += " group by TBLCDSLCOMPANY.NDPID, ";
                    sOnMarket += "          TBLCDSLOFFMARKET.NFIRMNUMBER, ";
                    sOnMarket += "          TBLCDSLOFFMARKET.cerrorcode, ";
                    sOnMarket += "          TBLCDSLERRORCDAS.cerrordescription ";
                }
                if (vStatusofTransactionsParam.NFILETYPE == 4 || vStatusofTransactionsParam.NFILETYPE == 0)
                {
                    // Same clear-or-union step as for type 5.
                    if (vStatusofTransactionsParam.NFILETYPE == 4)
                        sOnMarket = string.Empty;
                    else
                        sOnMarket += "union all ";

                    sOnMarket += "select TBLCDSLCOMPANY.NDPID, ";
                    sOnMarket += "       TBLCDSLINTERDEPOSITORY.NFIRMNUMBER as nfirmnumber, ";
                    sOnMarket += "       count(TBLCDSLINTERDEPOSITORY.NSERIALNO) as NSERIALNO, ";
                    sOnMarket += "       TBLCDSLINTERDEPOSITORY.cerrorcode1 as ctransuccessflag, ";
                    sOnMarket += "       TBLCDSLERRORCDAS.cerrordescription as ctrandesc, ";
                    sOnMarket += "       4 AS NFILETYPE ";
                    sOnMarket += "  from TBLCDSLINTERDEPOSITORY, TBLCDSLCOMPANY, TBLCDSLERRORCDAS ";
                    sOnMarket += " where TBLCDSLINTERDEPOSITORY.NFIRMNUMBER = TBLCDSLCOMPANY.NFIRMNUMBER ";
                    sOnMarket += string.Format(" AND TBLCDSLINTERDEPOSITORY.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
                    sOnMarket += string.Format(" and TBLCDSLINTERDEPOSITORY.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
                    sOnMarket += string.Format(" and TBLCDSLINTERDEPOSITORY.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
                    // Inter-depository counts use cerrorcode1 only, outer-joined like the
                    // off-market group.
                    sOnMarket += "   and TBLCDSLINTERDEPOSITORY.cerrorcode1 = TBLCDSLERRORCDAS.cerrorcode(+) ";
                    sOnMarket += "  and TBLCDSLINTERDEPOSITORY.nfiletype = 4 ";
                    sOnMarket += " group by TBLCDSLCOMPANY.NDPID, ";
                    sOnMarket += "          TBLCDSLINTERDEPOSITORY.NFIRMNUMBER, ";
                    sOnMarket += "          TBLCDSLINTERDEPOSITORY.cerrorcode1, ";
                    sOnMarket += "          TBLCDSLERRORCDAS.cerrordescription ";
                }
                if (vStatusofTransactionsParam.NFILETYPE == 10 || vStatusofTransactionsParam.NFILETYPE == 0)
                {
                    // Same clear-or-union step for the type 10 group.
                    if (vStatusofTransactionsParam.NFILETYPE == 10)
                        sOnMarket = string.Empty;
                    else
                        sOnMarket += "union all ";

                    sOnMarket += "select TBLCDSLCOMPANY.NDPID, ";
                    sOnMarket += "       TBLCDSLONMARKET.NFIRMNUMBER as nfirmnumber, ";
                    sOnMarket += "       count(TBLCDSLONMARKET.NSERIALNO) as NSERIALNO, ";
                    sOnMarket += "       TBLCDSLONMARKET.ccdslprobablestatus as ctransuccessflag, ";
                    sOnMarket += "       TBLCDSLERRORCDAS.cerrordescription as ctrandesc, ";
                    sOnMarket += "       10 AS NFILETYPE ";
                    sOnMarket += "  from TBLCDSLONMARKET, TBLCDSLCOMPANY, TBLCDSLERRORCDAS ";
                    sOnMarket += " where TBLCDSLONMARKET.NFIRMNUMBER = TBLCDSLCOMPANY.NFIRMNUMBER ";
                    sOnMarket += string.Format(" AND TBLCDSLONMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
                    sOnMarket += string.Format(" and TBLCDSLONMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
                    sOnMarket += string.Format(" and TBLCDSLONMARKET.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
                    sOnMarket += "   and TBLCDSLONMARKET.nfiletype = 10 ";
                    // Type 10 rows use the same padded inner join as the type 3 group.
                    sOnMarket += "   and lpad(TBLCDSLONMARKET.ccdslprobablestatus, 3, ' ') = lPAD(TBLCDSLERRORCDAS.CERRORCODE, 3, ' ') ";
                    sOnMarket += " group by TBLCDSLCOMPANY.NDPID, ";
                    sOnMarket += "          TBLCDSLONMARKET.NFIRMNUMBER, ";
                    sOnMarket += "          CCDSLPROBABLESTATUS, ";
                    sOnMarket += "          TBLCDSLERRORCDAS.cerrordescription ";
                }
                // A file type outside 0, 3, 4, 5 and 10 runs none of the blocks and leaves the
                // command text empty.
                dbOut = currentDatabase.GetSqlStringCommand(sOnMarket);
                dsOut = currentDatabase.ExecuteDataSet(dbOut);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbOut != null) dbOut.Dispose();
            }
            // Returns the single table produced by the union.
            return dsOut.Tables[0];
        }
        /// <summary>
        /// Same selection as GetDataStatusOfTransaction, with TBLCDSLCOMPANY joined in to add ndpid
        /// as the first column. The column order differs and rows are sorted by ndpid instead of
        /// firm number. Results go through the same procedure into the same five table names.
        /// </summary>
        public DataSet GetDataStatusOfInstructionSerialSubTran(long vFirmnumber, DateTime vFromdate, DateTime vTodate, int vFiletype, string vBranchcode,bool vIsbranchlogin,string vFinancialyear,string vusername)
        {
            string SqlQuery1 = string.Empty;
            string SqlQuery2 = string.Empty;
            string SqlQuery3 = string.Empty;
            string SqlQuery5 = string.Empty;
            string SqlQuery6 = string.Empty;
            DataSet dsOut = new DataSet();
            DbCommand cmd = null;
            try
            {
                vBranchcode = EscapeSqlLiteral(vBranchcode);
                vFinancialyear = EscapeSqlLiteral(vFinancialyear);
                vusername = EscapeSqlLiteral(vusername);

                // File-type echo row, passed last as icclientaddr.
                SqlQuery6 += string.Format(" select {0} as nfiletype  from dual ", vFiletype);

                if (vFiletype == 3 || vFiletype == 0)
                {
                    // ndpid comes from TBLCDSLCOMPANY through the firm-number join added in the
                    // WHERE clause below.
                    SqlQuery1 += "select TBLCDSLCOMPANY.ndpid, ";
                    SqlQuery1 += "   TBLCDSLONMARKET.NFIRMNUMBER as nfirmnumber,  ";
                    SqlQuery1 += "   decode(sign(TBLCDSLONMARKET.NSERIALNO),-1,'Closure',to_char(TBLCDSLONMARKET.NSERIALNO)) as NSERIALNO, ";
                    SqlQuery1 += "   TBLCDSLONMARKET.NTRANSACTION as NTRANSACTION, ";
                    SqlQuery1 += "   TBLCDSLONMARKET.NSUBTRANSACTION as NSUBTRANSACTION, ";
                    SqlQuery1 += "   TBLCDSLONMARKET.ddateofissue as ddateofissue, ";
                    SqlQuery1 += "   TBLCDSLONMARKET.dexecutiondate as dexecutiondate, ";
                    // In this method the dates and nfiletype follow the transaction numbers, a
                    // different column order from GetDataStatusOfTransaction.
                    SqlQuery1 += "   nfiletype, ";
                    SqlQuery1 += "   TBLCDSLONMARKET.cclientboid as cclientboid, ";
                    SqlQuery1 += "   TBLCDSLONMARKET.nquantity as nquantity, ";
                    SqlQuery1 += "   NQUANTITYPASSED as NQUANTITYPASSED, ";
                    SqlQuery1 += "   TBLCDSLONMARKET.nentrymethod as nentrymethod, ";
                    SqlQuery1 += "   TBLCDSLONMARKET.CSETTLEMENTTYPE as CSETTLEMENTTYPE, ";
                    SqlQuery1 += "   TBLCDSLONMARKET.CCMID as ccmid, ";
                    SqlQuery1 += "   TBLCDSLONMARKET.NBATCHNO as NBATCHNO, ";
                    SqlQuery1 += "   TBLCDSLONMARKET.CEARLYPAYINBOID as CEARLYPAYINBOID, ";
                    SqlQuery1 += "   TBLCDSLONMARKET.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery1 += "   TBLCDSLONMARKET.CMAKER as CMAKER, ";
                    SqlQuery1 += "   TBLCDSLONMARKET.CCHECKER as CCHECKER, ";
                    SqlQuery1 += "   TBLCDSLONMARKET.CRECHECKER as CRECHECKER, ";
                    SqlQuery1 += "   TBLCDSLONMARKET.CISINCODE as CISINCODE, ";
                    SqlQuery1 += "   ' ' as CCOUNTERCDSLBOID, ";
                    SqlQuery1 += "   ' ' as CCOUNTERBOID, ";
                    SqlQuery1 += "   ' ' as CCOUNTERDPID, ";
                    SqlQuery1 += "   TBLCDSLCLMAST.cclientname, ";
                    SqlQuery1 += "   TBLCDSLISIN.cisinshortname, ";
                    SqlQuery1 += "   tblslip.mslip as crecoserialno ";
                    SqlQuery1 += "  from TBLCDSLCOMPANY,     ";
                    SqlQuery1 += "  TBLCDSLONMARKET,    ";
                    SqlQuery1 += "  TBLCDSLCLMAST,      ";
                    SqlQuery1 += "  TBLCDSLISIN,        ";
                    SqlQuery1 += "  (select DISTINCT TBLCDSLSLIPRECO.nserialno as mslip ";
                    SqlQuery1 += "     from TBLCDSLSLIPRECO, TBLCDSLONMARKET ";
                    SqlQuery1 += "    where TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLONMARKET.nfirmnumber        ";
                    SqlQuery1 += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = {0} ", vFirmnumber);
                    SqlQuery1 += "      and TBLCDSLSLIPRECO.nserialno = TBLCDSLONMARKET.nserialno) tblslip   ";
                    SqlQuery1 += " where TBLCDSLONMARKET.nserialno = tblslip.mslip(+)                         ";
                    SqlQuery1 += string.Format(" and TBLCDSLONMARKET.ddateofissue >= to_date('{0}', 'dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                    SqlQuery1 += string.Format(" and TBLCDSLONMARKET.ddateofissue <= to_date('{0}', 'dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                    SqlQuery1 += string.Format(" and TBLCDSLONMARKET.nfirmnumber = {0} ", vFirmnumber);
                    SqlQuery1 += "   and TBLCDSLONMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                  ";
                    SqlQuery1 += "   and TBLCDSLONMARKET.cclientboid = TBLCDSLCLMAST.cclientboid                  ";
                    SqlQuery1 += "   and TBLCDSLONMARKET.cisincode = TBLCDSLISIN.cisincode(+)                     ";
                    // Inner join to the company row, so a firm without a TBLCDSLCOMPANY row
                    // returns nothing in this slot.
                    SqlQuery1 += "   and TBLCDSLONMARKET.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber                 ";
                    SqlQuery1 += "   and TBLCDSLONMARKET.nfiletype = 3                                        ";
                    // Optional instruction-branch filter and paired branch-login lines, the same
                    // as in GetDataStatusOfTransaction.
                    if (!string.IsNullOrWhiteSpace(vBranchcode))
                        SqlQuery1 += string.Format(" and TBLCDSLONMARKET.cbranchcode = '{0}'  ", vBranchcode);
                    if (vIsbranchlogin)
                    {
                        SqlQuery1 += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vusername);
                        SqlQuery1 += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, vusername);
                    }
                    // Sorted by DP id first, then serial, transaction and sub-transaction.
                    SqlQuery1 += " order by ndpid, NSERIALNO, NTRANSACTION, NSUBTRANSACTION  ";
                }
                else
                {
                    // The zero-row query lists the same columns in the same order as the real
                    // query, starting with ndpid.
                    SqlQuery1 += "select 0 as ndpid, ";
                    SqlQuery1 += "   0 as nfirmnumber,  ";
                    SqlQuery1 += "   ' ' as NSERIALNO, ";
                    SqlQuery1 += "   0 as NTRANSACTION, ";
                    SqlQuery1 += "   0 as NSUBTRANSACTION, ";
                    SqlQuery1 += "   null as ddateofissue, ";
                    SqlQuery1 += "   null as dexecutiondate, ";
                    SqlQuery1 += "   0 as nfiletype, ";
                    SqlQuery1 += "   ' ' as cclientboid, ";
                    SqlQuery1 += "   0 as nquantity, ";
                    SqlQuery1 += "   0 as NQUANTITYPASSED, ";
                    SqlQuery1 += "   0 as nentrymethod, ";
                    SqlQuery1 += "   ' ' as CSETTLEMENTTYPE, ";
                    SqlQuery1 += "   ' ' as ccmid, ";
                    SqlQuery1 += "   0 as NBATCHNO, ";
                    SqlQuery1 += "   ' ' as CEARLYPAYINBOID, ";
                    SqlQuery1 += "   ' ' as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery1 += "   ' ' as CMAKER, ";
                    SqlQuery1 += "   ' ' as CCHECKER, ";
                    SqlQuery1 += "   ' ' as CRECHECKER, ";
                    SqlQuery1 += "   ' ' as CISINCODE, ";
                    SqlQuery1 += "   ' ' as CCOUNTERCDSLBOID, ";
                    SqlQuery1 += "   ' ' as CCOUNTERBOID, ";
                    SqlQuery1 += "   ' ' as CCOUNTERDPID, ";
                    SqlQuery1 += "   ' ' as cclientname, ";
                    SqlQuery1 += "   ' ' as cisinshortname, ";
                    SqlQuery1 += "  ' '  as crecoserialno from TBLCDSLONMARKET where ddateofissue='01-jan-1980'  and nfirmnumber=-1  ";
                }

                // Off-market block for type 5 or 0, with the company join for ndpid.
                if (vFiletype == 5 || vFiletype == 0)
                {
                    SqlQuery2 += "select TBLCDSLCOMPANY.ndpid, ";
                    SqlQuery2 += " TBLCDSLOFFMARKET.NFIRMNUMBER as nfirmnumber, ";
                    SqlQuery2 += " decode(sign(TBLCDSLOFFMARKET.NSERIALNO),-1,'Closure',to_char(TBLCDSLOFFMARKET.NSERIALNO)) as NSERIALNO, ";
                    SqlQuery2 += " TBLCDSLOFFMARKET.NTRANSACTION as NTRANSACTION, ";
                    SqlQuery2 += " TBLCDSLOFFMARKET.NSUBTRANSACTION as NSUBTRANSACTION,  ";
                    SqlQuery2 += "  TBLCDSLOFFMARKET.ddateofissue  as ddateofissue,      ";
                    SqlQuery2 += "  TBLCDSLOFFMARKET.dexecutiondate  as dexecutiondate,  ";
                    SqlQuery2 += " nfiletype,                                        ";
                    SqlQuery2 += " TBLCDSLOFFMARKET.cclientboid as cclientboid,          ";
                    SqlQuery2 += " TBLCDSLOFFMARKET.nquantity as nquantity,              ";
                    SqlQuery2 += " NQUANTITYPASSED as NQUANTITYPASSED,               ";
                    SqlQuery2 += " TBLCDSLOFFMARKET.nentrymethod as nentrymethod,        ";
                    SqlQuery2 += " TBLCDSLOFFMARKET.CSETTLEMENTTYPE as CSETTLEMENTTYPE,  ";
                    SqlQuery2 += " ' ' as ccmid, ";
                    SqlQuery2 += " TBLCDSLOFFMARKET.NBATCHNO as NBATCHNO, ";
                    SqlQuery2 += " ' ' as CEARLYPAYINBOID, ";
                    SqlQuery2 += " TBLCDSLOFFMARKET.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery2 += " TBLCDSLOFFMARKET.CMAKER as CMAKER, ";
                    SqlQuery2 += " TBLCDSLOFFMARKET.CCHECKER as CCHECKER, ";
                    SqlQuery2 += " TBLCDSLOFFMARKET.CRECHECKER as CRECHECKER, ";
                    SqlQuery2 += " TBLCDSLOFFMARKET.CISINCODE as CISINCODE, ";
                    SqlQuery2 += " TBLCDSLOFFMARKET.CCOUNTERCDSLBOID as CCOUNTERCDSLBOID, ";
                    SqlQuery2 += " ' ' as CCOUNTERBOID,    ";
                    SqlQuery2 += " ' ' as CCOUNTERDPID,    ";
                    SqlQuery2 += " TBLCDSLCLMAST.cclientname,  ";
                    SqlQuery2 += " TBLCDSLISIN.cisinshortname, ";
                    SqlQuery2 += " tblslip.mslip as crecoserialno ";
                    SqlQuery2 += " from TBLCDSLCOMPANY,   ";
                    SqlQuery2 += " TBLCDSLOFFMARKET, ";
                    SqlQuery2 += " TBLCDSLCLMAST,    ";
                    SqlQuery2 += " TBLCDSLISIN,      ";
                    SqlQuery2 += " (select DISTINCT TBLCDSLSLIPRECO.nserialno as mslip ";
                    SqlQuery2 += "    from TBLCDSLSLIPRECO, TBLCDSLOFFMARKET ";
                    SqlQuery2 += "   where TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLOFFMARKET.nfirmnumber ";
                    SqlQuery2 += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = {0} ", vFirmnumber);
                    SqlQuery2 += "     and TBLCDSLSLIPRECO.nserialno = TBLCDSLOFFMARKET.nserialno) tblslip ";
                    SqlQuery2 += " where TBLCDSLOFFMARKET.nserialno = tblslip.mslip(+)                       ";
                    SqlQuery2 += string.Format(" and TBLCDSLOFFMARKET.ddateofissue >= to_date('{0}', 'dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                    SqlQuery2 += string.Format(" and TBLCDSLOFFMARKET.ddateofissue <= to_date('{0}', 'dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                    SqlQuery2 += string.Format(" and TBLCDSLOFFMARKET.nfirmnumber = {0} ", vFirmnumber);
                    SqlQuery2 += "   and TBLCDSLOFFMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber                ";
                    SqlQuery2 += "   and TBLCDSLOFFMARKET.cclientboid = TBLCDSLCLMAST.cclientboid                ";
                    SqlQuery2 += "   and TBLCDSLOFFMARKET.cisincode = TBLCDSLISIN.cisincode(+)                   ";
                    SqlQuery2 += "   and TBLCDSLOFFMARKET.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber               ";
                    SqlQuery2 += "   and TBLCDSLOFFMARKET.nfiletype = 5                                      ";
                    if (!string.IsNullOrWhiteSpace(vBranchcode))
                        SqlQuery2 += string.Format(" and TBLCDSLOFFMARKET.cbranchcode = '{0}'  ", vBranchcode);
                    if (vIsbranchlogin)
                    {
                        SqlQuery2 += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vusername);
                        SqlQuery2 += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, vusername);
                    }
                    // Same ordering as the on-market slot.
                    SqlQuery2 += " order by ndpid, NSERIALNO, NTRANSACTION, NSUBTRANSACTION  ";
                }
                else
                {
                    // Zero-row off-market slot with the ndpid-first column list.
                    SqlQuery2 += "select 0 as ndpid, ";
                    SqlQuery2 += "   0 as nfirmnumber,  ";
                    SqlQuery2 += "   ' ' as NSERIALNO, ";
                    SqlQuery2 += "   0 as NTRANSACTION, ";
                    SqlQuery2 += "   0 as NSUBTRANSACTION, ";
                    SqlQuery2 += "   null as ddateofissue, ";
                    SqlQuery2 += "   null as dexecutiondate, ";
                    SqlQuery2 += "   0 as nfiletype, ";
                    SqlQuery2 += "   ' ' as cclientboid, ";
                    SqlQuery2 += "   0 as nquantity, ";
                    SqlQuery2 += "   0 as NQUANTITYPASSED, ";
                    SqlQuery2 += "   0 as nentrymethod, ";
                    SqlQuery2 += "   ' ' as CSETTLEMENTTYPE, ";
                    SqlQuery2 += "   ' ' as ccmid, ";
                    SqlQuery2 += "   0 as NBATCHNO, ";
                    SqlQuery2 += "   ' ' as CEARLYPAYINBOID, ";
                    SqlQuery2 += "   ' ' as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery2 += "   ' ' as CMAKER, ";
                    SqlQuery2 += "   ' ' as CCHECKER, ";
                    SqlQuery2 += "   ' ' as CRECHECKER, ";
                    SqlQuery2 += "   ' ' as CISINCODE, ";
                    SqlQuery2 += "   ' ' as CCOUNTERCDSLBOID, ";
                    SqlQuery2 += "   ' ' as CCOUNTERBOID, ";
                    SqlQuery2 += "   ' ' as CCOUNTERDPID, ";
                    SqlQuery2 += "   ' ' as cclientname, ";
                    SqlQuery2 += "   ' ' as cisinshortname, ";
                    SqlQuery2 += "  ' '  as crecoserialno from TBLCDSLOFFMARKET where ddateofissue='01-jan-1980'  and nfirmnumber=-1  ";
                }

                // Inter-depository block for type 4 or 0; CSETTLEMENTTYPE is again market type and
                // settlement type concatenated.
                if (vFiletype == 4 || vFiletype == 0)
                {
                    SqlQuery3 += "select TBLCDSLCOMPANY.ndpid, ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.NFIRMNUMBER as nfirmnumber, ";
                    SqlQuery3 += " decode(sign(TBLCDSLINTERDEPOSITORY.NSERIALNO),-1,'Closure',to_char(TBLCDSLINTERDEPOSITORY.NSERIALNO)) as NSERIALNO, ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.NTRANSACTION as NTRANSACTION,       ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.NSUBTRANSACTION as NSUBTRANSACTION, ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.ddateofissue  as ddateofissue,      ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.dexecutiondate  as dexecutiondate,  ";
                    SqlQuery3 += " nfiletype, ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.cclientboid as cclientboid, ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.nquantity as nquantity,     ";
                    SqlQuery3 += " NQUANTITYPASSED as NQUANTITYPASSED,            ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.nentrymethod as nentrymethod, ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.Cmarkettype || TBLCDSLINTERDEPOSITORY.CSETTLEMENTTYPE as CSETTLEMENTTYPE, ";
                    SqlQuery3 += " ' ' as ccmid, ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.NBATCHNO as NBATCHNO, ";
                    SqlQuery3 += " ' ' as CEARLYPAYINBOID, ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.CMAKER as CMAKER,          ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.CCHECKER as CCHECKER,      ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.CRECHECKER as CRECHECKER,  ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.CISINCODE as CISINCODE,    ";
                    SqlQuery3 += " ' ' as CCOUNTERCDSLBOID,                      ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.CCOUNTERBOID as CCOUNTERBOID, ";
                    SqlQuery3 += " TBLCDSLINTERDEPOSITORY.CCOUNTERDPID as CCOUNTERDPID, ";
                    SqlQuery3 += " TBLCDSLCLMAST.cclientname, ";
                    SqlQuery3 += " TBLCDSLISIN.cisinshortname, ";
                    SqlQuery3 += " tblslip.mslip as crecoserialno ";
                    SqlQuery3 += "  from TBLCDSLCOMPANY, ";
                    SqlQuery3 += "  TBLCDSLINTERDEPOSITORY, ";
                    SqlQuery3 += "  TBLCDSLCLMAST,  ";
                    SqlQuery3 += "  TBLCDSLISIN,    ";
                    SqlQuery3 += "  (select DISTINCT TBLCDSLSLIPRECO.nserialno as mslip ";
                    SqlQuery3 += "     from TBLCDSLSLIPRECO, TBLCDSLINTERDEPOSITORY ";
                    SqlQuery3 += "    where TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLINTERDEPOSITORY.nfirmnumber ";
                    SqlQuery3 += string.Format(" and TBLCDSLSLIPRECO.nfirmnumber = {0} ", vFirmnumber);
                    SqlQuery3 += "      and TBLCDSLSLIPRECO.nserialno = TBLCDSLINTERDEPOSITORY.nserialno) tblslip ";
                    SqlQuery3 += " where TBLCDSLINTERDEPOSITORY.nserialno = tblslip.mslip(+) ";
                    SqlQuery3 += string.Format(" and TBLCDSLINTERDEPOSITORY.ddateofissue >= to_date('{0}', 'dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                    SqlQuery3 += string.Format(" and TBLCDSLINTERDEPOSITORY.ddateofissue <= to_date('{0}', 'dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                    SqlQuery3 += string.Format(" and TBLCDSLINTERDEPOSITORY.nfirmnumber = {0} ", vFirmnumber);
                    SqlQuery3 += "   and TBLCDSLINTERDEPOSITORY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ";
                    SqlQuery3 += "   and TBLCDSLINTERDEPOSITORY.cclientboid = TBLCDSLCLMAST.cclientboid  ";
                    SqlQuery3 += "   and TBLCDSLINTERDEPOSITORY.cisincode = TBLCDSLISIN.cisincode(+)     ";
                    SqlQuery3 += "   and TBLCDSLINTERDEPOSITORY.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ";
                    SqlQuery3 += "   and TBLCDSLINTERDEPOSITORY.nfiletype = 4 ";
                    if (!string.IsNullOrWhiteSpace(vBranchcode))
                        SqlQuery3 += string.Format(" and TBLCDSLINTERDEPOSITORY.cbranchcode = '{0}'  ", vBranchcode);
                    if (vIsbranchlogin)
                    {
                        SqlQuery3 += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vusername);
                        SqlQuery3 += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, vusername);
                    }
                    // Same ordering as the other slots of this method.
                    SqlQuery3 += " order by ndpid, NSERIALNO, NTRANSACTION, NSUBTRANSACTION  ";
                }
                else
                {
                    // Zero-row inter-depository slot.
                    SqlQuery3 += "select 0 as ndpid, ";
                    SqlQuery3 += "   0 as nfirmnumber,  ";
                    SqlQuery3 += "   ' ' as NSERIALNO, ";
                    SqlQuery3 += "   0 as NTRANSACTION, ";
                    SqlQuery3 += "   0 as NSUBTRANSACTION, ";
                    SqlQuery3 += "   null as ddateofissue, ";
                    SqlQuery3 += "   null as dexecutiondate, ";
                    SqlQuery3 += "   0 as nfiletype, ";
                    SqlQuery3 += "   ' ' as cclientboid, ";
                    SqlQuery3 += "   0 as nquantity, ";
                    SqlQuery3 += "   0 as NQUANTITYPASSED, ";
                    SqlQuery3 += "   0 as nentrymethod, ";
                    SqlQuery3 += "   ' ' as CSETTLEMENTTYPE, ";
                    SqlQuery3 += "   ' ' as ccmid, ";
                    SqlQuery3 += "   0 as NBATCHNO, ";
                    SqlQuery3 += "   ' ' as CEARLYPAYINBOID, ";
                    SqlQuery3 += "   ' ' as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery3 += "   ' ' as CMAKER, ";
                    SqlQuery3 += "   ' ' as CCHECKER, ";
                    SqlQuery3 += "   ' ' as CRECHECKER, ";
                    SqlQuery3 += "   ' ' as CISINCODE, ";
                    SqlQuery3 += "   ' ' as CCOUNTERCDSLBOID, ";
                    SqlQuery3 += "   ' ' as CCOUNTERBOID, ";
                    SqlQuery3 += "   ' ' as CCOUNTERDPID, ";
                    SqlQuery3 += "   ' ' as cclientname, ";
                    SqlQuery3 += "   ' ' as cisinshortname, ";
                    SqlQuery3 += "  ' '  as crecoserialno from TBLCDSLINTERDEPOSITORY where ddateofissue='01-jan-1980'  and nfirmnumber=-1  ";
                }
                // Type 10 block, reading TBLCDSLONMARKET rows with nfiletype 10 plus the company
                // join.
                if (vFiletype == 10 || vFiletype == 0)
                {
                    SqlQuery5 += "select TBLCDSLCOMPANY.ndpid, ";
                    SqlQuery5 += " TBLCDSLONMARKET.NFIRMNUMBER as nfirmnumber, ";
                    SqlQuery5 += " decode(sign(TBLCDSLONMARKET.NSERIALNO),-1,'Closure',to_char(TBLCDSLONMARKET.NSERIALNO)) as NSERIALNO, ";
                    SqlQuery5 += " TBLCDSLONMARKET.NTRANSACTION as NTRANSACTION, ";
                    SqlQuery5 += " TBLCDSLONMARKET.NSUBTRANSACTION as NSUBTRANSACTION, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.ddateofissue  as ddateofissue, ";
                    SqlQuery5 += "  TBLCDSLONMARKET.dexecutiondate as dexecutiondate, ";
                    SqlQuery5 += " nfiletype, ";
                    SqlQuery5 += " TBLCDSLONMARKET.cclientboid as cclientboid, ";
                    SqlQuery5 += " TBLCDSLONMARKET.nquantity as nquantity, ";
                    SqlQuery5 += " NQUANTITYPASSED as NQUANTITYPASSED,   ";
                    SqlQuery5 += " TBLCDSLONMARKET.nentrymethod as nentrymethod,  ";
                    SqlQuery5 += " TBLCDSLONMARKET.CSETTLEMENTTYPE as CSETTLEMENTTYPE,  ";
                    SqlQuery5 += " TBLCDSLONMARKET.CCMID as ccmid,  ";
                    SqlQuery5 += " TBLCDSLONMARKET.NBATCHNO as NBATCHNO,  ";
                    SqlQuery5 += " TBLCDSLONMARKET.CEARLYPAYINBOID as CEARLYPAYINBOID,  ";
                    SqlQuery5 += " TBLCDSLONMARKET.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO,  ";
                    SqlQuery5 += " TBLCDSLONMARKET.CMAKER as CMAKER,  ";
                    SqlQuery5 += " TBLCDSLONMARKET.CCHECKER as CCHECKER,  ";
                    SqlQuery5 += " TBLCDSLONMARKET.CRECHECKER as CRECHECKER,  ";
                    SqlQuery5 += " TBLCDSLONMARKET.CISINCODE as CISINCODE,  ";
                    SqlQuery5 += " ' ' as CCOUNTERCDSLBOID,   ";
                    SqlQuery5 += " ' ' as CCOUNTERBOID,       ";
                    SqlQuery5 += " ' ' as CCOUNTERDPID,       ";
                    SqlQuery5 += " TBLCDSLCLMAST.cclientname,     ";
                    SqlQuery5 += " TBLCDSLISIN.cisinshortname,    ";
                    SqlQuery5 += " tblslip.mslip as crecoserialno  ";
                    SqlQuery5 += "  from TBLCDSLCOMPANY,    ";
                    SqlQuery5 += "       TBLCDSLONMARKET,   ";
                    SqlQuery5 += "       TBLCDSLCLMAST,     ";
                    SqlQuery5 += "       TBLCDSLISIN,       ";
                    SqlQuery5 += "       (select DISTINCT TBLCDSLSLIPRECO.nserialno as mslip  ";
                    SqlQuery5 += "          from TBLCDSLSLIPRECO, TBLCDSLONMARKET  ";
                    SqlQuery5 += "         where TBLCDSLSLIPRECO.nfirmnumber = TBLCDSLONMARKET.nfirmnumber  ";
                    // In this subquery the firm filter is on TBLCDSLONMARKET rather than
                    // TBLCDSLSLIPRECO; the join on nfirmnumber makes the two the same.
                    SqlQuery5 += string.Format(" and TBLCDSLONMARKET.nfirmnumber = {0} ", vFirmnumber);
                    SqlQuery5 += "           and TBLCDSLSLIPRECO.nserialno = TBLCDSLONMARKET.nserialno) tblslip  ";
                    SqlQuery5 += " where TBLCDSLONMARKET.nserialno = tblslip.mslip(+)  ";
                    SqlQuery5 += string.Format(" and TBLCDSLONMARKET.ddateofissue >= to_date('{0}', 'dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                    SqlQuery5 += string.Format(" and TBLCDSLONMARKET.ddateofissue <= to_date('{0}', 'dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                    SqlQuery5 += string.Format(" and TBLCDSLONMARKET.nfirmnumber = {0} ", vFirmnumber);
                    SqlQuery5 += "   and TBLCDSLONMARKET.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  ";
                    SqlQuery5 += "   and TBLCDSLONMARKET.cclientboid = TBLCDSLCLMAST.cclientboid  ";
                    SqlQuery5 += "   and TBLCDSLONMARKET.cisincode = TBLCDSLISIN.cisincode(+)  ";
                    SqlQuery5 += "   and TBLCDSLONMARKET.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber  ";
                    SqlQuery5 += "   and TBLCDSLONMARKET.nfiletype = 10  ";
                    if (!string.IsNullOrWhiteSpace(vBranchcode))
                        SqlQuery5 += string.Format(" and TBLCDSLONMARKET.cbranchcode = '{0}'  ", vBranchcode);
                    if (vIsbranchlogin)
                    {
                        SqlQuery5 += string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", vFinancialyear, vFirmnumber, vusername);
                        SqlQuery5 += string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, vusername);
                    }
                    // Same ordering by ndpid, serial, transaction and sub-transaction.
                    SqlQuery5 += " order by ndpid, NSERIALNO, NTRANSACTION, NSUBTRANSACTION  ";
                }
                else
                {
                    // Zero-row slot for type 10.
                    SqlQuery5 += "select 0 as ndpid, ";
                    SqlQuery5 += "   0 as nfirmnumber,  ";
                    SqlQuery5 += "   ' ' as NSERIALNO, ";
                    SqlQuery5 += "   0 as NTRANSACTION, ";
                    SqlQuery5 += "   0 as NSUBTRANSACTION, ";
                    SqlQuery5 += "   null as ddateofissue, ";
                    SqlQuery5 += "   null as dexecutiondate, ";
                    SqlQuery5 += "   0 as nfiletype, ";
                    SqlQuery5 += "   ' ' as cclientboid, ";
                    SqlQuery5 += "   0 as nquantity, ";
                    SqlQuery5 += "   0 as NQUANTITYPASSED, ";
                    SqlQuery5 += "   0 as nentrymethod, ";
                    SqlQuery5 += "   ' ' as CSETTLEMENTTYPE, ";
                    SqlQuery5 += "   ' ' as ccmid, ";
                    SqlQuery5 += "   0 as NBATCHNO, ";
                    SqlQuery5 += "   ' ' as CEARLYPAYINBOID, ";
                    SqlQuery5 += "   ' ' as CINSTRUCTIONREFERENCENO, ";
                    SqlQuery5 += "   ' ' as CMAKER, ";
                    SqlQuery5 += "   ' ' as CCHECKER, ";
                    SqlQuery5 += "   ' ' as CRECHECKER, ";
                    SqlQuery5 += "   ' ' as CISINCODE, ";
                    SqlQuery5 += "   ' ' as CCOUNTERCDSLBOID, ";
                    SqlQuery5 += "   ' ' as CCOUNTERBOID, ";
                    SqlQuery5 += "   ' ' as CCOUNTERDPID, ";
                    SqlQuery5 += "   ' ' as cclientname, ";
                    SqlQuery5 += "   ' ' as cisinshortname, ";
                    SqlQuery5 += "  ' '  as crecoserialno from TBLCDSLONMARKET where ddateofissue='01-jan-1980'  and nfirmnumber=-1  ";
                }

                // Same procedure, parameter order and five cursors as the other report methods.
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientholdingquery");
                currentDatabase.AddInParameter(cmd, "infirmnumber", System.Data.DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(cmd, "", System.Data.DbType.String, SqlQuery1);
                currentDatabase.AddInParameter(cmd, "", System.Data.DbType.String, SqlQuery2);
                currentDatabase.AddInParameter(cmd, "icholdingsql2", System.Data.DbType.String, "");
                currentDatabase.AddInParameter(cmd, "icclientledger", System.Data.DbType.String, SqlQuery3);
                currentDatabase.AddInParameter(cmd, "icreportnote", System.Data.DbType.String, SqlQuery5);
                currentDatabase.AddInParameter(cmd, "icclientaddr", System.Data.DbType.String, SqlQuery6);
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_fourth_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_fifth_table");
                // Table names in cursor order; the array must stay aligned with the five AddCursor
                // calls above.
                string[] tableNames = new string[5] { "TblOnMrk", "TblOffMrk", "TblInterdepo", "TblEarlyPay", "TblMain" };
                currentDatabase.LoadDataSet(cmd, dsOut, tableNames);
            }
            catch (Exception ex)
            {
                // Exceptions go to DALException.SendException; the finally block still disposes
                // the command.
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return dsOut;
        }

        /// <summary>
        /// Doubles each apostrophe, the way a single quote is written inside an SQL string literal:
        /// AB'C becomes AB''C. It does not add the surrounding quotes, which callers place in their
        /// format strings.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // A null input returns null without calling Replace.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated list, optionally in parentheses and with some items already
        /// quoted, into an SQL IN list of quoted literals. The value must not be null because Trim
        /// is called on it; every caller tests it with IsNullOrWhiteSpace first.
        /// </summary>
        private static string ToSqlInList(string value)
        {
            string list = value.Trim();
            // Removes one pair of outer parentheses, so (A01,B02) becomes A01,B02. A lone ( or )
            // stays part of the first or last item.
            if (list.StartsWith("(") && list.EndsWith(")"))
                list = list.Substring(1, list.Length - 2);
            // Each item is trimmed. An item wrapped in single quotes loses them and has its
            // doubled quotes undone, then every item is escaped and quoted again. Splitting is on
            // every comma, so items cannot contain commas, and the empty middle of A,,B becomes
            // ''. For example, ( 'A01' , B'X ) yields 'A01' and 'B''X'.
            var items = list.Split(',')
                .Select(item => item.Trim())
                .Select(item => item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'") ? item.Substring(1, item.Length - 2).Replace("''", "'") : item)
                .Select(item => "'" + EscapeSqlLiteral(item) + "'");
            // Joins the quoted items with commas and wraps them in parentheses: "A01, B02" gives
            // ('A01','B02').
            return "(" + string.Join(",", items) + ")";
        }
    }

}
