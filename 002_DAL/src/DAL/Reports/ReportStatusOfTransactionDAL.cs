/*
 * Builds Oracle SQL text for depository instruction status reports, runs it, and returns the rows
 * as DataSets or DataTables. Three report methods each build one query per instruction kind: file
 * types 3, 5, 4 and 10, with 0 meaning all. For a kind that was not asked for, they put in an
 * empty query with the same columns, then pass all the strings to one stored procedure whose
 * cursors are loaded into five named tables. The summary and error-code methods run a single SQL
 * string directly. Caller text values go through EscapeSqlText or BuildSqlInList before being
 * placed in quoted literals. No state is kept between calls; each method creates and disposes its
 * own command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Linq;
using Model;

namespace DAL.Reports
{
    /// <summary>
    /// Contains all the method related to the Status of Instruction.
    /// </summary>
    public sealed class ReportStatusOfTransactionDAL : DALBase
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="vCurrUserObj">object of current User Of UserSC Model</param>    
        public ReportStatusOfTransactionDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Get Data For Status Of Transactions Report
        /// </summary>
        /// <param name="vFirmnumber">vFirmnumber</param>
        /// <param name="vFromdate">vFromdate</param>
        /// <param name="vTodate">vTodate</param>
        /// <param name="vFiletype">vFiletype</param>
        /// <param name="vBranchcode">vBranchcode</param>
        /// <param name="vIsBranchlogin">vIsBranchlogin</param>
        /// <param name="vFinancialyear">vFinancialyear</param>
        /// <param name="vUsername">vUsername</param>
        /// <returns></returns>
        public System.Data.DataSet GetDataStatusOfTransaction(long vFirmnumber, DateTime vFromdate, DateTime vTodate, int vFiletype, string vBranchcode, bool vIsBranchlogin, string vFinancialyear, string vUsername)
        {
            // Each of the four strings ends up holding exactly one SELECT: vSql for file type 3,
            // vSql2 for type 5, vSql3 for type 4 and vSql4 for type 10. If a type is requested it
            // gets a real query, otherwise a same-shaped query that returns nothing. The stored
            // procedure always receives four row queries this way.
            string vSql = string.Empty;
            string vSql2 = string.Empty;
            string vSql3 = string.Empty;
            string vSql4 = string.Empty;
            // vSql5 carries a one-row query that echoes the requested file type back to the caller
            // as its own result set.
            string vSql5 = string.Empty;
            // The DataSet is created before the try, so the caller always receives an object, even
            // when loading fails and no table is added.
            DataSet result = new DataSet();
            // Kept null until the stored procedure command exists, so the finally block only
            // disposes a command that was actually created.
            DbCommand cmd = null;
            try
            {
                // Selecting from dual always yields exactly one row; for vFiletype 4 it returns a
                // single row with nfiletype = 4. vFiletype is an int, so only digits can reach the
                // SQL text here.
                vSql5 += string.Format(" select {0} as nfiletype  from dual ", vFiletype);
                // File type 0 takes every branch below, so all four queries become real ones; any
                // value other than 0, 3, 5, 4 or 10 leaves all four as empty placeholders.
                if (vFiletype == 3 || vFiletype == 0)
                {
                    vSql = "select tblonmarket.NFIRMNUMBER as nfirmnumber,";
                    // Negative serial numbers are shown as the word Closure, and all others as
                    // their digits. For example, -7 becomes 'Closure' and 1520 becomes '1520', so
                    // this column is text in every branch.
                    vSql +="decode(sign(tblonmarket.NSERIALNO),-1,'Closure',to_char(tblonmarket.NSERIALNO)) as NSERIALNO, ";
                    vSql +="tblonmarket.ddateofissue, ";
                    vSql +="tblonmarket.dexecutiondate, ";
                    vSql +="tblonmarket.NTRANSACTION as NTRANSACTION,tblonmarket.NSUBTRANSACTION as NSUBTRANSACTION, ";
                    vSql +="tblonmarket.cclientboid as cclientboid,tblonmarket.nquantity as nquantity, ";
                    vSql +="NQUANTITYPASSED as NQUANTITYPASSED,tblonmarket.nentrymethod as nentrymethod, ";
                    vSql +="tblonmarket.CSETTLEMENTTYPE as CSETTLEMENTTYPE,tblonmarket.CCMID as ccmid, ";
                    vSql +="tblonmarket.NBATCHNO as NBATCHNO,tblonmarket.CEARLYPAYINBOID as CEARLYPAYINBOID, ";
                    vSql +="tblonmarket.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, ";
                    vSql +="tblonmarket.CMAKER as CMAKER,tblonmarket.CCHECKER as CCHECKER,tblonmarket.CRECHECKER as CRECHECKER, ";
                    // The counterparty columns are filled with a single blank for this kind, so
                    // all four queries share one column list and the caller can read each result
                    // table the same way.
                    vSql +="tblonmarket.CISINCODE as CISINCODE,' ' as CCOUNTERCDSLBOID,' ' as CCOUNTERBOID,' ' as CCOUNTERDPID, ";
                    vSql += "tblclmast.cclientname,tblisin.cisinshortname,nfiletype,tblslip.mslip as crecoserialno ";
                    vSql += "from tblonmarket,tblclmast,tblisin, ";
                    // The inline view lists each distinct serial number of this firm that appears
                    // in both tblslipreco and the instruction table. DISTINCT keeps a serial with
                    // several reconciliation rows from multiplying the joined instruction rows.
                    vSql += "(select DISTINCT tblslipreco.nserialno as mslip ";
                    vSql += " from tblslipreco, tblonmarket ";
                    vSql += " where tblslipreco.nfirmnumber = tblonmarket.nfirmnumber ";
                    vSql += string.Format(" and tblslipreco.nfirmnumber = {0} ", vFirmnumber);
                    vSql += " and tblslipreco.nserialno = tblonmarket.nserialno) tblslip ";
                    // The (+) marks an Oracle outer join, so instructions with no reconciliation
                    // slip still appear, with crecoserialno left null.
                    vSql += " where tblonmarket.nserialno = tblslip.mslip(+) ";
                    // Both dates are written as dd/MM/yyyy text and converted back by to_date,
                    // which gives midnight of that day. A from-date of 1 March 2024 and a to-date
                    // of 31 March 2024 therefore keep issue dates from 01/03/2024 00:00 through
                    // 31/03/2024 00:00.
                    vSql += string.Format(" and tblonmarket.ddateofissue >= to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                    vSql += string.Format(" and tblonmarket.ddateofissue <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                    vSql += " and tblonmarket.nfirmnumber = tblclmast.nfirmnumber ";
                    // This is a plain inner join, so an instruction whose client BO id has no row
                    // in tblclmast for the same firm is left out of the report.
                    vSql += " and tblonmarket.cclientboid = tblclmast.cclientboid ";
                    vSql += string.Format(" and tblonmarket.nfirmnumber = {0} ", vFirmnumber);
                    // The outer join on tblisin keeps instructions whose ISIN is not in the
                    // master, and returns a null short name for them.
                    vSql += " and tblonmarket.cisincode = tblisin.cisincode(+) ";
                    // tblonmarket also holds the file type 10 rows, which have their own query
                    // below; this condition keeps the two sets apart.
                    vSql += " and tblonmarket.nfiletype = 3 ";
                    vSql += string.Format(" and tblonmarket.nfirmnumber = {0} ", vFirmnumber);
                    // A null or blank branch code adds no filter. Otherwise only instructions
                    // recorded against that branch are kept, with any single quote in the code
                    // doubled first.
                    if (!string.IsNullOrWhiteSpace(vBranchcode))
                        vSql += string.Format(" and tblonmarket.cbranchcode = '{0}'  ", EscapeSqlText(vBranchcode));
                    // For a branch login, the client's branch in tblclmast must be one the
                    // operator may see. That means branches listed for the operator in
                    // tblInternetUser for the given financial year and firm, plus sub-branches in
                    // tbliesubbranch flagged Callowdplogin = 'Y'.
                    if (vIsBranchlogin)
                    {
                        // The opening parenthesis of the IN list is written here and closed by the
                        // next append, so the two appends must stay together and in this order.
                        vSql += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vUsername));
                        vSql += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlText(vUsername));
                    }
                    // The ORDER BY goes last because every optional filter must be added to the
                    // WHERE clause before it.
                    vSql = vSql + " order by nfirmnumber, NSERIALNO, NTRANSACTION, NSUBTRANSACTION  ";
                }
                else
                {
                    // The placeholder repeats every column name, in the same order, with a zero,
                    // blank or null value, so the loaded table keeps the same columns when this
                    // file type is not requested.
                    vSql = "select 0 as nfirmnumber,";
                    vSql += "' ' as NSERIALNO, ";
                    vSql += "null as ddateofissue, ";
                    vSql += "null as dexecutiondate, ";
                    vSql += "0 as NTRANSACTION,0 as NSUBTRANSACTION, ";
                    vSql += "' ' as cclientboid,0 as nquantity, ";
                    vSql += "0 as NQUANTITYPASSED,0 as nentrymethod, ";
                    vSql += "' ' as CSETTLEMENTTYPE,' ' as ccmid, ";
                    vSql += "0 as NBATCHNO,' ' as CEARLYPAYINBOID, ";
                    vSql += "' ' as CINSTRUCTIONREFERENCENO, ";
                    vSql += "' ' as CMAKER,' ' as CCHECKER,' ' as CRECHECKER, ";
                    vSql += "' ' as CISINCODE,' ' as CCOUNTERCDSLBOID,' ' as CCOUNTERBOID,' ' as CCOUNTERDPID, ";
                    vSql += "' ' as cclientname,' ' as cisinshortname,0 as nfiletype,' ' as crecoserialno ";
                    // Firm number -1 is the only filter, so the placeholder yields no rows as long
                    // as no record carries that firm number.
                    vSql += " from tblonmarket where nfirmnumber=-1 ";
                }

                // The off-market query keeps the counterparty CDSL BO id, and fills the clearing
                // member and early pay-in columns with blanks.
                if (vFiletype == 5 || vFiletype == 0)
                {
                    vSql2 += " select TBLOFFMARKET.NFIRMNUMBER as nfirmnumber, ";
                    vSql2 += " decode(sign(tbloffmarket.NSERIALNO),-1,'Closure',to_char(tbloffmarket.NSERIALNO)) as NSERIALNO, ";
                    vSql2 += "  tbloffmarket.ddateofissue , ";
                    vSql2 += "  tbloffmarket.dexecutiondate , ";
                    vSql2 += " TBLOFFMARKET.NTRANSACTION as NTRANSACTION,TBLOFFMARKET.NSUBTRANSACTION as NSUBTRANSACTION, ";
                    vSql2 += " TBLOFFMARKET.cclientboid as cclientboid,tbloffmarket.nquantity as nquantity, ";
                    vSql2 += " NQUANTITYPASSED as NQUANTITYPASSED,tbloffmarket.nentrymethod as nentrymethod, ";
                    vSql2 += " TBLOFFMARKET.CSETTLEMENTTYPE as CSETTLEMENTTYPE,' ' as ccmid, ";
                    vSql2 += " TBLOFFMARKET.NBATCHNO as NBATCHNO,' ' as CEARLYPAYINBOID,TBLOFFMARKET.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, ";
                    vSql2 += " TBLOFFMARKET.CMAKER as CMAKER,tbloffmarket.CCHECKER as CCHECKER,tbloffmarket.CRECHECKER as CRECHECKER, ";
                    vSql2 += " TBLOFFMARKET.CISINCODE as CISINCODE,TBLOFFMARKET.CCOUNTERCDSLBOID as CCOUNTERCDSLBOID, ";
                    vSql2 += "  ' ' as CCOUNTERBOID,' ' as CCOUNTERDPID,tblclmast.cclientname,tblisin.cisinshortname, ";
                    vSql2 += "  nfiletype,tblslip.mslip as crecoserialno ";
                    vSql2 += " from TBLOFFMARKET,tblclmast,tblisin, ";
                    vSql2 += " (select DISTINCT tblslipreco.nserialno as mslip ";
                    vSql2 += " from tblslipreco, TBLOFFMARKET ";
                    vSql2 += " where tblslipreco.nfirmnumber = TBLOFFMARKET.nfirmnumber ";
                    vSql2 += string.Format(" and tblslipreco.nfirmnumber = {0} ", vFirmnumber);
                    vSql2 += " and tblslipreco.nserialno = TBLOFFMARKET.nserialno) tblslip ";
                    // The reconciliation lookup follows the same pattern as the on-market query,
                    // run against tbloffmarket instead.
                    vSql2 += " where tbloffmarket.nserialno = tblslip.mslip(+) ";
                    vSql2 += string.Format(" and TBLOFFMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                    vSql2 += string.Format(" and TBLOFFMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                    vSql2 += "  and TBLOFFMARKET.nfirmnumber = tblclmast.nfirmnumber ";
                    vSql2 += "  and TBLOFFMARKET.cclientboid = tblclmast.cclientboid ";
                    vSql2 += "  and TBLOFFMARKET.cisincode = tblisin.cisincode(+) ";
                    // Only type 5 rows are read from tbloffmarket, which keeps the set in line
                    // with the file type echoed in vSql5.
                    vSql2 += "  and TBLOFFMARKET.nfiletype = 5 ";
                    vSql2 += string.Format(" and TBLOFFMARKET.nfirmnumber = {0} ", vFirmnumber);
                    if (!string.IsNullOrWhiteSpace(vBranchcode))
                        vSql2 += string.Format(" and TBLOFFMARKET.cbranchcode = '{0}'  ", EscapeSqlText(vBranchcode));
                    if (vIsBranchlogin)
                    {
                        vSql2 += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vUsername));
                        vSql2 += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlText(vUsername));
                    }
                    // The off-market result is sorted by the same keys as the other kinds, so all
                    // four tables list their rows the same way.
                    vSql2 = vSql2 + " order by nfirmnumber, NSERIALNO, NTRANSACTION, NSUBTRANSACTION  ";
                }
                else
                {
                    // This empty placeholder names the tbloffmarket table. It still has the same
                    // column list as the real off-market query.
                    vSql2 = "select 0 as nfirmnumber,";
                    vSql2 += "' ' as NSERIALNO, ";
                    vSql2 += "null as ddateofissue, ";
                    vSql2 += "null as dexecutiondate, ";
                    vSql2 += "0 as NTRANSACTION,0 as NSUBTRANSACTION, ";
                    vSql2 += "' ' as cclientboid,0 as nquantity, ";
                    vSql2 += "0 as NQUANTITYPASSED,0 as nentrymethod, ";
                    vSql2 += "' ' as CSETTLEMENTTYPE,' ' as ccmid, ";
                    vSql2 += "0 as NBATCHNO,' ' as CEARLYPAYINBOID, ";
                    vSql2 += "' ' as CINSTRUCTIONREFERENCENO, ";
                    vSql2 += "' ' as CMAKER,' ' as CCHECKER,' ' as CRECHECKER, ";
                    vSql2 += "' ' as CISINCODE,' ' as CCOUNTERCDSLBOID,' ' as CCOUNTERBOID,' ' as CCOUNTERDPID, ";
                    vSql2 += "' ' as cclientname,' ' as cisinshortname,0 as nfiletype,' ' as crecoserialno ";
                    vSql2 += " from tbloffmarket where nfirmnumber=-1 ";
                }

                // The inter-depository query fills the two counterparty columns from the record
                // itself and leaves the CDSL counterparty column blank.
                if (vFiletype == 4 || vFiletype == 0)
                {
                    vSql3 += " select TBLINTERDEPOSITORY.NFIRMNUMBER as nfirmnumber, ";
                    vSql3 += "  decode(sign(tblinterdepository.NSERIALNO),-1,'Closure',to_char(tblinterdepository.NSERIALNO)) as NSERIALNO, ";
                    vSql3 += "   TBLINTERDEPOSITORY.ddateofissue , ";
                    vSql3 += "   TBLINTERDEPOSITORY.dexecutiondate , ";
                    vSql3 += "  TBLINTERDEPOSITORY.NTRANSACTION as NTRANSACTION,TBLINTERDEPOSITORY.NSUBTRANSACTION as NSUBTRANSACTION, ";
                    vSql3 += "  TBLINTERDEPOSITORY.cclientboid as cclientboid,TBLINTERDEPOSITORY.nquantity as nquantity, ";
                    vSql3 += "  NQUANTITYPASSED as NQUANTITYPASSED,tblinterdepository.nentrymethod as nentrymethod, ";
                    // Market type and settlement type are joined into one column with Oracle's ||
                    // operator; 'A' and '001' give 'A001'. Oracle treats a null side as empty
                    // text, so a null market type yields just the settlement type.
                    vSql3 += "  TBLINTERDEPOSITORY.Cmarkettype || TBLINTERDEPOSITORY.CSETTLEMENTTYPE as CSETTLEMENTTYPE, ";
                    vSql3 += "  ' ' as ccmid,TBLINTERDEPOSITORY.NBATCHNO as NBATCHNO,' ' as CEARLYPAYINBOID, ";
                    vSql3 += "  TBLINTERDEPOSITORY.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, ";
                    vSql3 += "       TBLINTERDEPOSITORY.CMAKER as CMAKER,tblinterdepository.CCHECKER as CCHECKER, ";
                    vSql3 += "       tblinterdepository.CRECHECKER as CRECHECKER,TBLINTERDEPOSITORY.CISINCODE as CISINCODE, ";
                    vSql3 += "       ' ' as CCOUNTERCDSLBOID,TBLINTERDEPOSITORY.CCOUNTERBOID as CCOUNTERBOID,TBLINTERDEPOSITORY.CCOUNTERDPID as CCOUNTERDPID, ";
                    vSql3 += "       tblclmast.cclientname,tblisin.cisinshortname,nfiletype,tblslip.mslip as crecoserialno ";
                    vSql3 += "  from TBLINTERDEPOSITORY,tblclmast,tblisin, ";
                    vSql3 += "       (select DISTINCT tblslipreco.nserialno as mslip ";
                    vSql3 += "          from tblslipreco, TBLINTERDEPOSITORY ";
                    vSql3 += "         where tblslipreco.nfirmnumber = TBLINTERDEPOSITORY.nfirmnumber ";
                    vSql3 += string.Format(" and tblslipreco.nfirmnumber = {0} ", vFirmnumber);
                    vSql3 += "           and tblslipreco.nserialno = TBLINTERDEPOSITORY.nserialno) tblslip ";
                    // The reconciliation slip is matched by serial number only; the firm
                    // restriction sits inside the inline view.
                    vSql3 += " where tblinterdepository.nserialno = tblslip.mslip(+) ";
                    vSql3 += string.Format(" and TBLINTERDEPOSITORY.ddateofissue >=to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                    vSql3 += string.Format(" and TBLINTERDEPOSITORY.ddateofissue <=to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                    vSql3 += "   and TBLINTERDEPOSITORY.nfirmnumber = tblclmast.nfirmnumber ";
                    vSql3 += "   and TBLINTERDEPOSITORY.cclientboid = tblclmast.cclientboid ";
                    vSql3 += "   and TBLINTERDEPOSITORY.cisincode = tblisin.cisincode(+) ";
                    // Type 4 is the only file type this query reads from TBLINTERDEPOSITORY.
                    vSql3 += "   and TBLINTERDEPOSITORY.nfiletype = 4 ";
                    vSql3 += string.Format(" and TBLINTERDEPOSITORY.nfirmnumber = {0} ", vFirmnumber);
                    if (!string.IsNullOrWhiteSpace(vBranchcode))
                        vSql3 += string.Format(" and TBLINTERDEPOSITORY.cbranchcode = '{0}'  ", EscapeSqlText(vBranchcode));
                    if (vIsBranchlogin)
                    {
                        vSql3 += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vUsername));
                        vSql3 += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlText(vUsername));
                    }
                    vSql3 = vSql3 + " order by nfirmnumber, NSERIALNO, NTRANSACTION, NSUBTRANSACTION  ";
                }
                else
                {
                    // This placeholder is returned when type 4 is not requested, keeping the
                    // inter-depository table's column shape.
                    vSql3 = "select 0 as nfirmnumber,";
                    vSql3 += "' ' as NSERIALNO, ";
                    vSql3 += "null as ddateofissue, ";
                    vSql3 += "null as dexecutiondate, ";
                    vSql3 += "0 as NTRANSACTION,0 as NSUBTRANSACTION, ";
                    vSql3 += "' ' as cclientboid,0 as nquantity, ";
                    vSql3 += "0 as NQUANTITYPASSED,0 as nentrymethod, ";
                    vSql3 += "' ' as CSETTLEMENTTYPE,' ' as ccmid, ";
                    vSql3 += "0 as NBATCHNO,' ' as CEARLYPAYINBOID, ";
                    vSql3 += "' ' as CINSTRUCTIONREFERENCENO, ";
                    vSql3 += "' ' as CMAKER,' ' as CCHECKER,' ' as CRECHECKER, ";
                    vSql3 += "' ' as CISINCODE,' ' as CCOUNTERCDSLBOID,' ' as CCOUNTERBOID,' ' as CCOUNTERDPID, ";
                    vSql3 += "' ' as cclientname,' ' as cisinshortname,0 as nfiletype,' ' as crecoserialno ";
                    vSql3 += " from tblinterdepository where nfirmnumber=-1 ";
                }

                // File type 10 is read from tblonmarket, with the same joins and columns as the
                // type 3 query; only the nfiletype condition below differs.
                if (vFiletype == 10 || vFiletype == 0)
                {
                    vSql4 += " select tblonmarket.NFIRMNUMBER as nfirmnumber, decode(sign(tblonmarket.NSERIALNO), -1, 'Closure', to_char(tblonmarket.NSERIALNO)) as NSERIALNO, ";
                    vSql4 += "  tblonmarket.ddateofissue , ";
                    vSql4 += "  tblonmarket.dexecutiondate , ";
                    vSql4 += "  tblonmarket.NTRANSACTION as NTRANSACTION,  ";
                    vSql4 += "  tblonmarket.NSUBTRANSACTION as NSUBTRANSACTION,  ";
                    vSql4 += "  tblonmarket.cclientboid as cclientboid, tblonmarket.nquantity as nquantity,  ";
                    vSql4 += "  NQUANTITYPASSED as NQUANTITYPASSED, tblonmarket.nentrymethod as nentrymethod, ";
                    vSql4 += "  tblonmarket.CSETTLEMENTTYPE as CSETTLEMENTTYPE, tblonmarket.CCMID as ccmid, ";
                    vSql4 += "  tblonmarket.NBATCHNO as NBATCHNO, tblonmarket.CEARLYPAYINBOID as CEARLYPAYINBOID, ";
                    vSql4 += "  tblonmarket.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, tblonmarket.CMAKER as CMAKER, ";
                    vSql4 += "  tblonmarket.CCHECKER as CCHECKER, tblonmarket.CRECHECKER as CRECHECKER,  ";
                    vSql4 += "  tblonmarket.CISINCODE as CISINCODE, ' ' as CCOUNTERCDSLBOID, ' ' as CCOUNTERBOID, ";
                    vSql4 += "  ' ' as CCOUNTERDPID, tblclmast.cclientname, tblisin.cisinshortname, nfiletype, tblslip.mslip as crecoserialno ";
                    vSql4 += "  from tblonmarket,tblclmast,tblisin, ";
                    vSql4 += "  (select DISTINCT tblslipreco.nserialno as mslip ";
                    vSql4 += "  from tblslipreco, tblonmarket ";
                    vSql4 += "  where tblslipreco.nfirmnumber = tblonmarket.nfirmnumber ";
                    vSql4 += string.Format(" and tblslipreco.nfirmnumber = {0} ", vFirmnumber);
                    vSql4 += "  and tblslipreco.nserialno = tblonmarket.nserialno) tblslip ";
                    vSql4 += " where tblonmarket.nserialno = tblslip.mslip(+) ";
                    vSql4 += string.Format(" and tblonmarket.ddateofissue >= to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                    vSql4 += string.Format(" and tblonmarket.ddateofissue <= to_date('{0}','dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                    vSql4 += "   and tblonmarket.nfirmnumber = tblclmast.nfirmnumber ";
                    vSql4 += "   and tblonmarket.cclientboid = tblclmast.cclientboid ";
                    vSql4 += "   and tblonmarket.cisincode = tblisin.cisincode(+) ";
                    // Restricting to 10 keeps type 3 on-market rows out of this result, even
                    // though both live in tblonmarket.
                    vSql4 += "   and tblonmarket.nfiletype = 10 ";
                    vSql4 += string.Format(" and tblonmarket.nfirmnumber = {0} ", vFirmnumber);
                    if (!string.IsNullOrWhiteSpace(vBranchcode))
                        vSql4 += string.Format(" and tblonmarket.cbranchcode = '{0}'  ", EscapeSqlText(vBranchcode));
                    if (vIsBranchlogin)
                    {
                        vSql4 += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vUsername));
                        vSql4 += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlText(vUsername));
                    }
                    // The type 10 query is sorted the same way as the other three.
                    vSql4 = vSql4 + " order by nfirmnumber, NSERIALNO, NTRANSACTION, NSUBTRANSACTION  ";
                }
                else
                {
                    // This placeholder keeps the type 10 column set when that type is not
                    // requested.
                    vSql4 = "select 0 as nfirmnumber,";
                    vSql4 += "' ' as NSERIALNO, ";
                    vSql4 += "null as ddateofissue, ";
                    vSql4 += "null as dexecutiondate, ";
                    vSql4 += "0 as NTRANSACTION,0 as NSUBTRANSACTION, ";
                    vSql4 += "' ' as cclientboid,0 as nquantity, ";
                    vSql4 += "0 as NQUANTITYPASSED,0 as nentrymethod, ";
                    vSql4 += "' ' as CSETTLEMENTTYPE,' ' as ccmid, ";
                    vSql4 += "0 as NBATCHNO,' ' as CEARLYPAYINBOID, ";
                    vSql4 += "' ' as CINSTRUCTIONREFERENCENO, ";
                    vSql4 += "' ' as CMAKER,' ' as CCHECKER,' ' as CRECHECKER, ";
                    vSql4 += "' ' as CISINCODE,' ' as CCOUNTERCDSLBOID,' ' as CCOUNTERBOID,' ' as CCOUNTERDPID, ";
                    vSql4 += "' ' as cclientname,' ' as cisinshortname,0 as nfiletype,' ' as crecoserialno ";
                    vSql4 += " from tblonmarket where nfirmnumber=-1 ";
                }
                // The procedure receives the SQL strings as arguments and returns them through ref
                // cursors; the firm number is also passed to it as a typed Int64.
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientholdingquery");
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmnumber);
                // The parameters are added in the same sequence in all three report methods: firm,
                // on-market SQL, off-market SQL, an empty string, inter-depository SQL, type 10
                // SQL, then the file-type row query.
                currentDatabase.AddInParameter(cmd, "", DbType.String, vSql);
                currentDatabase.AddInParameter(cmd, "", DbType.String, vSql2);
                // This argument is always an empty string in these reports.
                currentDatabase.AddInParameter(cmd, "icholdingsql2", DbType.String, "");

                currentDatabase.AddInParameter(cmd, "icclientledger", DbType.String, vSql3);
                currentDatabase.AddInParameter(cmd, "icreportnote", DbType.String, vSql4);
                currentDatabase.AddInParameter(cmd, "icclientaddr", DbType.String, vSql5);


                // Five output cursors are registered, one per result set the caller expects, in
                // the order the tables are named below.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_fourth_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_fifth_table");

                // LoadDataSet applies these names in order to the returned result sets, so the
                // procedure's cursor order decides which query lands in which named table.
                String[] Result = { "TblOnMrk", "TblOffMrk", "TblInterdepo", "TblEarlyPay", "TblMain" };
                currentDatabase.LoadDataSet(cmd, result, Result);
            }
            catch (Exception e)
            {
                // Failures from building or running the query are handed to
                // DALException.SendException. If that call returns normally, the method still
                // returns result, which may then hold no tables.
                DALException.SendException(e);
            }
            finally
            {
                // Runs on both success and failure, so the command is disposed even when loading
                // throws.
                if (cmd != null)
                    cmd.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Get List For Error Code
        /// </summary>
        /// <param name="vErrorcode">vErrorcode</param>
        /// <returns></returns>
        public DataTable GetListFORErrorCode(string vErrorcode)
        {
            // Stays null until the query runs, so the returned table comes only from a successful
            // ExecuteDataSet.
            DataSet objDataSet = null;
            DbCommand cmd = null;
            String vSQL = string.Empty;

            try
            {
                // Only codes exactly three characters long after trimming are listed. rpad pads or
                // cuts every description to 60 characters: a 12-character description gains 48
                // trailing spaces, and a 75-character one loses its last 15.
                vSQL = "select cerrorcode,rpad(cerrordescription,60) as cerrordescription   from tblerror where (length(trim(cerrorcode))=3 )   ";
                // A null or blank code lists every three-character code; otherwise only the exact
                // code is returned, with any single quote doubled.
                if (!string.IsNullOrWhiteSpace(vErrorcode))
                    vSQL = vSQL + string.Format(" and cerrorcode = '{0}' ", EscapeSqlText(vErrorcode));
                // The sort runs on the padded 60-character text, so descriptions that share their
                // first 60 characters sort as equal.
                vSQL = vSQL + " order  by cerrordescription";
                // This is plain SQL text, run through a SQL string command rather than the stored
                // procedure.
                cmd = currentDatabase.GetSqlStringCommand(vSQL);
                objDataSet = currentDatabase.ExecuteDataSet(cmd);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            // Only the first table of the DataSet is returned to the caller.
            return objDataSet.Tables[0];
        }

        /// <summary>
        /// Get Detail EOD Status Of Instruction
        /// </summary>
        /// <param name="vStatusofTransactionsParam">vStatusofTransactionsParam</param>
        /// <returns></returns>
        public DataSet GetDataDetailEODStatusOfInstruction(Model.Reports.Main_Reports.StatusofTransactionsParam vStatusofTransactionsParam)
        {
            // The DataSet is created before the try, so callers always get an object back; the
            // five named tables are added only when loading succeeds.
            DataSet result = new DataSet();
            DbCommand cmd = null;
            string vSql = string.Empty;
            string vSql2 = string.Empty;
            string vSql3 = string.Empty;
            string vSql4 = string.Empty;
            // vSql5 collects each file type's optional filters and is cleared at the start of
            // every type block, so one type's conditions never reach another type's query.
            string vSql5 = string.Empty;
            // vSql6 holds the one-row file-type echo, because vSql5 is used here for the optional
            // filters.
            string vSql6 = string.Empty;

            try
{
    // NFILETYPE is formatted straight into the SQL, just as vFiletype is in the simpler report.
    vSql6 += string.Format(" select {0} as nfiletype  from dual ", vStatusofTransactionsParam.NFILETYPE);
    // File type 0 builds all four real queries; 3, 5, 4 or 10 builds only one, and the rest get
    // empty placeholders.
    if (vStatusofTransactionsParam.NFILETYPE == 3 || vStatusofTransactionsParam.NFILETYPE == 0)
    {
        // The status filters for this block are started afresh here.
        vSql5 = string.Empty;
        // The condition tests the description fields CFROMDESC and CTODESC, but the range written
        // into the SQL uses CFROMCODE and CTOCODE. When both ALPHA and CODE hold, the same range
        // is appended twice, which selects the same rows.
        if (vStatusofTransactionsParam.ALPHA && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CFROMDESC) && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CTODESC))
        {
            // Status codes are compared as text. With a range of '010' to '050', the value '02' is
            // kept because it sorts between them, while '100' is dropped.
            vSql5 += string.Format(" and tblonmarket.CCDSLPROBABLESTATUS >= '{0}' ", EscapeSqlText(vStatusofTransactionsParam.CFROMCODE));
            vSql5 += string.Format(" and tblonmarket.CCDSLPROBABLESTATUS <= '{0}' ", EscapeSqlText(vStatusofTransactionsParam.CTOCODE));
        }

        // This inclusive code range applies when CODE is set and both bounds are non-blank; if
        // either bound is blank, no range is added.
        if (vStatusofTransactionsParam.CODE && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CFROMCODE) && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CTOCODE))
        {
            vSql5 += string.Format(" and tblonmarket.CCDSLPROBABLESTATUS >= '{0}' ", EscapeSqlText(vStatusofTransactionsParam.CFROMCODE));
            vSql5 += string.Format(" and tblonmarket.CCDSLPROBABLESTATUS <= '{0}' ", EscapeSqlText(vStatusofTransactionsParam.CTOCODE));
        }

        // The branch-login restriction uses the same two-part IN list as the simpler reports. Here
        // it is stored in vSql5 and added to the query at the end of the block.
        if (vStatusofTransactionsParam.IsBranchLogin)
        {
            vSql5 += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSqlText(vStatusofTransactionsParam.CFINANCIALYEAR), vStatusofTransactionsParam.NFIRMNUMBER, EscapeSqlText(vStatusofTransactionsParam.UserName));
            vSql5 += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vStatusofTransactionsParam.NFIRMNUMBER, EscapeSqlText(vStatusofTransactionsParam.UserName));
        }

        // UDSOTHERS is rebuilt by BuildSqlInList into a fresh parenthesised list of literals, and
        // then used as an IN filter on the probable status.
        if (vStatusofTransactionsParam.NONE && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.UDSOTHERS))
            vSql5 += string.Format(" and tblonmarket.CCDSLPROBABLESTATUS IN {0}", BuildSqlInList(vStatusofTransactionsParam.UDSOTHERS));

        // The detail query adds to the transaction columns the status code and up to four error
        // descriptions. The on-market kind fills only the first description.
        vSql += "  select tblonmarket.NFIRMNUMBER as nfirmnumber, ";
        vSql += "  decode(sign(tblonmarket.NSERIALNO),-1,'Closure',to_char(tblonmarket.NSERIALNO)) as NSERIALNO, ";
        vSql += "   tblonmarket.ddateofissue,  ";
        vSql += "   tblonmarket.dexecutiondate,  ";
        vSql += "  tblonmarket.NTRANSACTION as NTRANSACTION, ";
        vSql += "  tblonmarket.NSUBTRANSACTION as NSUBTRANSACTION, ";
        vSql += "  tblonmarket.cclientboid as cclientboid, ";
        vSql += "  tblonmarket.nquantity as nquantity, ";
        vSql += "  NQUANTITYPASSED as NQUANTITYPASSED, ";
        vSql += "  tblonmarket.nentrymethod as nentrymethod, ";
        vSql += "  tblonmarket.CSETTLEMENTTYPE as CSETTLEMENTTYPE, ";
        vSql += "  tblonmarket.CCMID as ccmid, ";
        vSql += "  tblonmarket.NBATCHNO as NBATCHNO, ";
        vSql += "  tblonmarket.CEARLYPAYINBOID as CEARLYPAYINBOID, ";
        vSql += "  tblonmarket.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, ";
        vSql += "  tblonmarket.CMAKER as CMAKER, ";
        vSql += "  tblonmarket.CCHECKER as CCHECKER, ";
        vSql += "  tblonmarket.CRECHECKER as CRECHECKER, ";
        vSql += "  tblonmarket.CISINCODE as CISINCODE, ";
        vSql += "  ' ' as CCOUNTERCDSLBOID, ";
        vSql += "  ' ' as CCOUNTERBOID, ";
        vSql += "  ' ' as CCOUNTERDPID, ";
        vSql += "  tblclmast.cclientname, ";
        vSql += "  tblisin.cisinshortname, ";
        // For on-market rows, the column named cstatussucess carries the probable status code from
        // tblonmarket.
        vSql += "  tblonmarket.ccdslprobablestatus as cstatussucess, ";
        vSql += "  tblerror.cerrordescription as cerrordesc1, ";
        vSql += "  ' ' as cerrordesc2, ";
        vSql += "  ' ' as cerrordesc3, ";
        vSql += "  ' ' as cerrordesc4, ";
        vSql += "  nfiletype, ";
        // cstatusflag is passed through as stored. No condition in this method reads it.
        vSql += "  tblonmarket.cstatusflag, ";
        vSql += "  tblslip.mslip as crecoserialno";
        vSql += "  from tblonmarket, ";
        vSql += " tblclmast, ";
        vSql += " tblisin, ";
        // tblerror is joined without (+) further down, so on-market rows whose status has no
        // matching error code are left out.
        vSql += " tblerror, ";
        vSql += " (select DISTINCT tblslipreco.nserialno as mslip ";
        vSql += "    from tblslipreco, tblonmarket ";
        vSql += "   where tblslipreco.nfirmnumber = tblonmarket.nfirmnumber ";
        vSql += string.Format(" and tblslipreco.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
        vSql += "     and tblslipreco.nserialno = tblonmarket.nserialno) tblslip ";
        vSql += "  where tblonmarket.nserialno = tblslip.mslip(+) ";
        // The firm filter sits on the outer query as well as inside the inline view; the view
        // limits slip serials, while this line limits instructions.
        vSql += string.Format(" and tblonmarket.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
        // CHKDATESTATUS = 1 filters on issue date; every other value, including 0, filters on
        // execution date.
        if (vStatusofTransactionsParam.CHKDATESTATUS == 1)
        {
            vSql += string.Format(" and tblonmarket.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
            vSql += string.Format(" and tblonmarket.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
        }
        else
        {
            // Execution-date filtering uses the same inclusive midnight bounds as the issue-date
            // case.
            vSql += string.Format(" and tblonmarket.dexecutiondate >= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
            vSql += string.Format(" and tblonmarket.dexecutiondate <= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
        }
        vSql += "    and tblonmarket.nfirmnumber = tblclmast.nfirmnumber ";
        vSql += "    and tblonmarket.cclientboid = tblclmast.cclientboid ";
        vSql += "    and tblonmarket.cisincode = tblisin.cisincode(+) ";
        // lpad makes both sides exactly three characters before comparing, padding on the left
        // with spaces or cutting longer values. '5' becomes '  5' on both sides and matches, while
        // '1234' would be compared as '123'.
        vSql += "    AND lpad(tblonmarket.ccdslprobablestatus, 3, ' ') = lPAD(TBLERROR.CERRORCODE, 3, ' ') ";
        vSql += "    and tblonmarket.nfiletype = 3 ";
        // With NRECOSTATUS 1, only instructions that have a reconciliation slip are kept. nvl
        // turns the outer join's null into 0, so any slip serial above zero counts.
        if (vStatusofTransactionsParam.NRECOSTATUS == 1)
            vSql += " and nvl(tblslip.mslip, 0) > 0 ";
        // With NRECOSTATUS 2, only instructions without a slip are kept; any other value applies
        // no reconciliation filter.
        if (vStatusofTransactionsParam.NRECOSTATUS == 2)
            vSql += " and nvl(tblslip.mslip, 0) = 0 ";
        // The collected filters go after all fixed conditions. This query has no ORDER BY, so rows
        // come back in whatever order the database returns them.
        if (!string.IsNullOrWhiteSpace(vSql5))
            vSql += vSql5;
    }
    else
    {
        // The placeholder names the same 34 columns as the real detail queries, so each named
        // table keeps its shape when its type is not requested.
        vSql += "  select 0 as nfirmnumber , ";
        vSql += "  0 as NSERIALNO, ";
        vSql += "   null as ddateofissue,  ";
        vSql += "   null as dexecutiondate,  ";
        vSql += "  0 as NTRANSACTION, ";
        vSql += "  0 as NSUBTRANSACTION, ";
        vSql += "  ' ' as cclientboid, ";
        vSql += "  0 as nquantity, ";
        vSql += " 0 as NQUANTITYPASSED, ";
        vSql += "  0 as nentrymethod, ";
        vSql += "  ' ' as CSETTLEMENTTYPE, ";
        vSql += "  ' ' as ccmid, ";
        vSql += " 0 as NBATCHNO, ";
        vSql += "  ' ' as CEARLYPAYINBOID, ";
        vSql += "  ' ' as CINSTRUCTIONREFERENCENO, ";
        vSql += "  ' ' as CMAKER, ";
        vSql += "  ' ' as CCHECKER, ";
        vSql += "  ' ' as CRECHECKER, ";
        vSql += "  ' ' as CISINCODE, ";
        vSql += "  ' ' as CCOUNTERCDSLBOID, ";
        vSql += "  ' ' as CCOUNTERBOID, ";
        vSql += "  ' ' as CCOUNTERDPID, ";
        vSql += "  ' ' as cclientname, ";
        vSql += " ' ' as cisinshortname, ";
        vSql += "  ' ' as cstatussucess, ";
        vSql += "  ' ' as cerrordesc1, ";
        vSql += "  ' ' as cerrordesc2, ";
        vSql += "  ' ' as cerrordesc3, ";
        vSql += "  ' ' as cerrordesc4, ";
        vSql += "  0 as nfiletype, ";
        vSql += "  ' ' as cstatusflag, ";
        // The placeholder's WHERE clause needs both the fixed issue date and firm number -1 to
        // match, so it yields no rows as long as no record carries firm -1.
        vSql += "  ' '  as crecoserialno from tblonmarket where ddateofissue='01-jan-1980'  and nfirmnumber=-1  ";
    }
    // The off-market block filters on cerrorcode, where the on-market blocks use the probable
    // status column.
    if (vStatusofTransactionsParam.NFILETYPE == 5 || vStatusofTransactionsParam.NFILETYPE == 0)
    {
        // The filters are cleared so no on-market conditions carry over into the off-market query.
        vSql5 = string.Empty;
        // As in the on-market block, the ALPHA test looks at the description fields while the SQL
        // uses the code bounds.
        if (vStatusofTransactionsParam.ALPHA && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CFROMDESC) && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CTODESC))
        {
            vSql5 += string.Format(" and tbloffmarket.cerrorcode >= '{0}' ", EscapeSqlText(vStatusofTransactionsParam.CFROMCODE));
            vSql5 += string.Format(" and tbloffmarket.cerrorcode <= '{0}' ", EscapeSqlText(vStatusofTransactionsParam.CTOCODE));
        }

        if (vStatusofTransactionsParam.CODE && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CFROMCODE) && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CTOCODE))
        {
            vSql5 += string.Format(" and tbloffmarket.cerrorcode >= '{0}' ", EscapeSqlText(vStatusofTransactionsParam.CFROMCODE));
            vSql5 += string.Format(" and tbloffmarket.cerrorcode <= '{0}' ", EscapeSqlText(vStatusofTransactionsParam.CTOCODE));
        }

        // In the off-market block, the IN list is checked against cerrorcode.
        if (vStatusofTransactionsParam.NONE && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.UDSOTHERS))
            vSql5 += string.Format(" and tbloffmarket.cerrorcode IN {0}", BuildSqlInList(vStatusofTransactionsParam.UDSOTHERS));

        // The branch restriction comes after the code filters here. Every condition is joined by
        // AND, so their order does not change the result.
        if (vStatusofTransactionsParam.IsBranchLogin)
        {
            vSql5 += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSqlText(vStatusofTransactionsParam.CFINANCIALYEAR), vStatusofTransactionsParam.NFIRMNUMBER, EscapeSqlText(vStatusofTransactionsParam.UserName));
            vSql5 += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vStatusofTransactionsParam.NFIRMNUMBER, EscapeSqlText(vStatusofTransactionsParam.UserName));
        }

        vSql2 += " select TBLOFFMARKET.NFIRMNUMBER as nfirmnumber, ";
        vSql2 += "  decode(sign(tbloffmarket.NSERIALNO),-1,'Closure',to_char(tbloffmarket.NSERIALNO)) as NSERIALNO, ";
        vSql2 += "  tbloffmarket.ddateofissue, ";
        vSql2 += "  tbloffmarket.dexecutiondate, ";
        vSql2 += "  TBLOFFMARKET.NTRANSACTION as NTRANSACTION, ";
        vSql2 += "  TBLOFFMARKET.NSUBTRANSACTION as NSUBTRANSACTION, ";
        vSql2 += "  TBLOFFMARKET.cclientboid as cclientboid, ";
        vSql2 += "  tbloffmarket.nquantity as nquantity, ";
        vSql2 += "  NQUANTITYPASSED as NQUANTITYPASSED, ";
        vSql2 += "  tbloffmarket.nentrymethod as nentrymethod, ";
        vSql2 += "  TBLOFFMARKET.CSETTLEMENTTYPE as CSETTLEMENTTYPE, ";
        vSql2 += "  ' ' as ccmid, ";
        vSql2 += "  TBLOFFMARKET.NBATCHNO as NBATCHNO, ";
        vSql2 += "  ' ' as CEARLYPAYINBOID, ";
        vSql2 += "   TBLOFFMARKET.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, ";
        vSql2 += "   TBLOFFMARKET.CMAKER as CMAKER, ";
        vSql2 += "   tbloffmarket.CCHECKER as CCHECKER, ";
        vSql2 += "   tbloffmarket.CRECHECKER as CRECHECKER, ";
        vSql2 += "   TBLOFFMARKET.CISINCODE as CISINCODE, ";
        vSql2 += "   TBLOFFMARKET.CCOUNTERCDSLBOID as CCOUNTERCDSLBOID, ";
        vSql2 += "   ' ' as CCOUNTERBOID, ";
        vSql2 += "   ' ' as CCOUNTERDPID, ";
        vSql2 += "   tblclmast.cclientname, ";
        vSql2 += "   tblisin.cisinshortname, ";
        // Off-market rows report cerrorcode in the shared cstatussucess column, so the caller
        // reads one status column whatever the kind.
        vSql2 += "   tbloffmarket.cerrorcode as cstatussucess, ";
        vSql2 += "   tblerror1.cerrordescription as cerrordesc1, ";
        vSql2 += "   ' ' as cerrordesc2, ";
        vSql2 += "   ' ' as cerrordesc3, ";
        vSql2 += "   ' ' as cerrordesc4, ";
        vSql2 += "   nfiletype, ";
        vSql2 += "   tbloffmarket.cstatusflag, ";
        vSql2 += "   tblslip.mslip as crecoserialno";
        // tblerror is aliased tblerror1 here; only one description is filled, and the other three
        // stay blank.
        vSql2 += "   from TBLOFFMARKET,tblclmast,tblisin,tblerror tblerror1, ";
        vSql2 += "   (select DISTINCT tblslipreco.nserialno as mslip ";
        vSql2 += "     from tblslipreco, TBLOFFMARKET ";
        vSql2 += "    where tblslipreco.nfirmnumber = TBLOFFMARKET.nfirmnumber ";
        vSql2 += string.Format(" and tblslipreco.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
        vSql2 += "   and tblslipreco.nserialno = TBLOFFMARKET.nserialno) tblslip ";
        vSql2 += "  where tbloffmarket.nserialno = tblslip.mslip(+) ";
        // The outer join keeps off-market rows whose code has no description, or which have no
        // code at all; for those rows cerrordesc1 is null.
        vSql2 += "    and tbloffmarket.cerrorcode = tblerror1.cerrorcode(+) ";

        // Off-market rows are filtered by issue or execution date, chosen by CHKDATESTATUS as in
        // the on-market block.
        if (vStatusofTransactionsParam.CHKDATESTATUS == 1)
        {
            vSql2 += string.Format(" and TBLOFFMARKET.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
            vSql2 += string.Format(" and TBLOFFMARKET.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
        }
        else
        {
            vSql2 += string.Format(" and TBLOFFMARKET.dexecutiondate >= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
            vSql2 += string.Format(" and TBLOFFMARKET.dexecutiondate <= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
        }

        // Off-market rows are limited to the requested firm here.
        vSql2 += string.Format(" and TBLOFFMARKET.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
        vSql2 += "    and TBLOFFMARKET.nfirmnumber = tblclmast.nfirmnumber ";
        vSql2 += "    and TBLOFFMARKET.cclientboid = tblclmast.cclientboid ";
        vSql2 += "    and TBLOFFMARKET.cisincode = tblisin.cisincode(+) ";
        vSql2 += "    and TBLOFFMARKET.nfiletype = 5 ";
        // The off-market reconciliation filter uses the same nvl test as the on-market block.
        if (vStatusofTransactionsParam.NRECOSTATUS == 1)
            vSql2 += " and nvl(tblslip.mslip, 0) > 0 ";
        if (vStatusofTransactionsParam.NRECOSTATUS == 2)
            vSql2 += " and nvl(tblslip.mslip, 0) = 0 ";
        // The optional filters are appended once all fixed conditions are in place.
        if (!string.IsNullOrWhiteSpace(vSql5))
            vSql2 += vSql5;
    }
    else
    {
        // Same-shaped, empty off-market result for when type 5 is not requested.
        vSql2 += "  select 0 as nfirmnumber , ";
        vSql2 += "  0 as NSERIALNO, ";
        vSql2 += "   null as ddateofissue,  ";
        vSql2 += "   null as dexecutiondate,  ";
        vSql2 += "  0 as NTRANSACTION, ";
        vSql2 += "  0 as NSUBTRANSACTION, ";
        vSql2 += "  ' ' as cclientboid, ";
        vSql2 += "  0 as nquantity, ";
        vSql2 += " 0 as NQUANTITYPASSED, ";
        vSql2 += "  0 as nentrymethod, ";
        vSql2 += "  ' ' as CSETTLEMENTTYPE, ";
        vSql2 += "  ' ' as ccmid, ";
        vSql2 += " 0 as NBATCHNO, ";
        vSql2 += "  ' ' as CEARLYPAYINBOID, ";
        vSql2 += "  ' ' as CINSTRUCTIONREFERENCENO, ";
        vSql2 += "  ' ' as CMAKER, ";
        vSql2 += "  ' ' as CCHECKER, ";
        vSql2 += "  ' ' as CRECHECKER, ";
        vSql2 += "  ' ' as CISINCODE, ";
        vSql2 += "  ' ' as CCOUNTERCDSLBOID, ";
        vSql2 += "  ' ' as CCOUNTERBOID, ";
        vSql2 += "  ' ' as CCOUNTERDPID, ";
        vSql2 += "  ' ' as cclientname, ";
        vSql2 += " ' ' as cisinshortname, ";
        vSql2 += "  ' ' as cstatussucess, ";
        vSql2 += "  ' ' as cerrordesc1, ";
        vSql2 += "  ' ' as cerrordesc2, ";
        vSql2 += "  ' ' as cerrordesc3, ";
        vSql2 += "  ' ' as cerrordesc4, ";
        vSql2 += "  0 as nfiletype, ";
        vSql2 += "  ' ' as cstatusflag, ";
        vSql2 += "  ' '  as crecoserialno from    tbloffmarket where ddateofissue='01-jan-1980'  and nfirmnumber=-1  ";
    }
    // The inter-depository block filters on cerrorcode1 only, even though four error codes are
    // read.
    if (vStatusofTransactionsParam.NFILETYPE == 4 || vStatusofTransactionsParam.NFILETYPE == 0)
    {
        // The filters are cleared so nothing from the off-market block leaks into this query.
        vSql5 = string.Empty;
        // Again the condition checks the description fields, while the range written into the SQL
        // uses the code bounds.
        if (vStatusofTransactionsParam.ALPHA && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CFROMDESC) && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CTODESC))
        {
            vSql5 += string.Format(" and tblinterdepository.cerrorcode1 >= '{0}' ", EscapeSqlText(vStatusofTransactionsParam.CFROMCODE));
            vSql5 += string.Format(" and tblinterdepository.cerrorcode1 <= '{0}' ", EscapeSqlText(vStatusofTransactionsParam.CTOCODE));
        }

        if (vStatusofTransactionsParam.CODE && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CFROMCODE) && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CTOCODE))
        {
            vSql5 += string.Format(" and tblinterdepository.cerrorcode1 >= '{0}' ", EscapeSqlText(vStatusofTransactionsParam.CFROMCODE));
            vSql5 += string.Format(" and tblinterdepository.cerrorcode1 <= '{0}' ", EscapeSqlText(vStatusofTransactionsParam.CTOCODE));
        }

        if (vStatusofTransactionsParam.IsBranchLogin)
        {
            vSql5 += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSqlText(vStatusofTransactionsParam.CFINANCIALYEAR), vStatusofTransactionsParam.NFIRMNUMBER, EscapeSqlText(vStatusofTransactionsParam.UserName));
            vSql5 += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vStatusofTransactionsParam.NFIRMNUMBER, EscapeSqlText(vStatusofTransactionsParam.UserName));
        }

        // Here the IN list is compared against cerrorcode1.
        if (vStatusofTransactionsParam.NONE && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.UDSOTHERS))
            vSql5 += string.Format(" and tblinterdepository.cerrorcode1 IN {0}", BuildSqlInList(vStatusofTransactionsParam.UDSOTHERS));

        // The inter-depository query is the only detail query that fills all four error
        // description columns.
        vSql3 += " select TBLINTERDEPOSITORY.NFIRMNUMBER as nfirmnumber, ";
        vSql3 += " decode(sign(tblinterdepository.NSERIALNO),-1,'Closure',to_char(tblinterdepository.NSERIALNO)) as NSERIALNO, ";
        vSql3 += "  TBLINTERDEPOSITORY.ddateofissue, ";
        vSql3 += "  TBLINTERDEPOSITORY.dexecutiondate,  ";
        vSql3 += " TBLINTERDEPOSITORY.NTRANSACTION as NTRANSACTION, ";
        vSql3 += " TBLINTERDEPOSITORY.NSUBTRANSACTION as NSUBTRANSACTION, ";
        vSql3 += " TBLINTERDEPOSITORY.cclientboid as cclientboid, ";
        vSql3 += " TBLINTERDEPOSITORY.nquantity as nquantity, ";
        vSql3 += " NQUANTITYPASSED as NQUANTITYPASSED, ";
        vSql3 += " tblinterdepository.nentrymethod as nentrymethod, ";
        vSql3 += " TBLINTERDEPOSITORY.Cmarkettype || TBLINTERDEPOSITORY.CSETTLEMENTTYPE as CSETTLEMENTTYPE, ";
        vSql3 += " ' ' as ccmid, ";
        vSql3 += " TBLINTERDEPOSITORY.NBATCHNO as NBATCHNO, ";
        vSql3 += " ' ' as CEARLYPAYINBOID, ";
        vSql3 += " TBLINTERDEPOSITORY.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, ";
        vSql3 += " TBLINTERDEPOSITORY.CMAKER as CMAKER, ";
        vSql3 += " tblinterdepository.CCHECKER as CCHECKER, ";
        vSql3 += "  tblinterdepository.CRECHECKER as CRECHECKER, ";
        vSql3 += "  TBLINTERDEPOSITORY.CISINCODE as CISINCODE, ";
        vSql3 += "  ' ' as CCOUNTERCDSLBOID, ";
        vSql3 += "  TBLINTERDEPOSITORY.CCOUNTERBOID as CCOUNTERBOID, ";
        vSql3 += "  TBLINTERDEPOSITORY.CCOUNTERDPID as CCOUNTERDPID, ";
        vSql3 += "  tblclmast.cclientname, ";
        vSql3 += "  tblisin.cisinshortname, ";
        // The first of the four codes stands in as the row's status.
        vSql3 += "  tblinterdepository.cerrorcode1 as cstatussucess, ";
        vSql3 += "  tblerror1.cerrordescription as cerrordesc1, ";
        vSql3 += "  tblerror2.cerrordescription as cerrordesc2, ";
        vSql3 += "  tblerror3.cerrordescription as cerrordesc3, ";
        vSql3 += "  tblerror4.cerrordescription as cerrordesc4, ";
        vSql3 += "  nfiletype, ";
        vSql3 += "  tblinterdepository.cstatusflag, ";
        vSql3 += "  tblslip.mslip as crecoserialno ";
        // tblerror is opened four times under different aliases, so each of the four codes can be
        // looked up on its own.
        vSql3 += "   from TBLINTERDEPOSITORY,tblclmast,tblisin,tblerror tblerror1,tblerror tblerror2, ";
        vSql3 += "        tblerror tblerror3,tblerror tblerror4, ";
        vSql3 += "        (select DISTINCT tblslipreco.nserialno as mslip ";
        vSql3 += "           from tblslipreco, TBLINTERDEPOSITORY ";
        vSql3 += "          where tblslipreco.nfirmnumber = TBLINTERDEPOSITORY.nfirmnumber ";
        vSql3 += string.Format(" and tblslipreco.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
        vSql3 += "            and tblslipreco.nserialno = TBLINTERDEPOSITORY.nserialno) tblslip ";
        vSql3 += "  where tblinterdepository.nserialno = tblslip.mslip(+) ";
        // Each code gets its own outer join, so a row with only cerrorcode1 set still appears,
        // with descriptions 2 to 4 left null.
        vSql3 += "    and tblinterdepository.cerrorcode1 = tblerror1.cerrorcode(+) ";
        vSql3 += "    and tblinterdepository.cerrorcode2 = tblerror2.cerrorcode(+) ";
        vSql3 += "    and tblinterdepository.cerrorcode3 = tblerror3.cerrorcode(+) ";
        vSql3 += "    and tblinterdepository.cerrorcode4 = tblerror4.cerrorcode(+) ";
        // The date column used for the inter-depository filter is chosen by CHKDATESTATUS, the
        // same way as for the other kinds.
        if (vStatusofTransactionsParam.CHKDATESTATUS == 1)
        {
            vSql3 += string.Format(" and TBLINTERDEPOSITORY.ddateofissue >=to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
            vSql3 += string.Format(" and TBLINTERDEPOSITORY.ddateofissue <=to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
        }
        else
        {
            vSql3 += string.Format(" and TBLINTERDEPOSITORY.dexecutiondate >=to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
            vSql3 += string.Format(" and TBLINTERDEPOSITORY.dexecutiondate <=to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
        }

        vSql3 += string.Format(" and TBLINTERDEPOSITORY.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
        vSql3 += "    and TBLINTERDEPOSITORY.nfirmnumber = tblclmast.nfirmnumber ";
        vSql3 += "    and TBLINTERDEPOSITORY.cclientboid = tblclmast.cclientboid ";
        vSql3 += "    and TBLINTERDEPOSITORY.cisincode = tblisin.cisincode(+) ";
        // Only type 4 rows are read from TBLINTERDEPOSITORY.
        vSql3 += "    and TBLINTERDEPOSITORY.nfiletype = 4 ";
        // The same reconciliation filter as the other kinds, applied to the inter-depository slip
        // join.
        if (vStatusofTransactionsParam.NRECOSTATUS == 1)
            vSql3 += " and nvl(tblslip.mslip, 0) > 0 ";
        if (vStatusofTransactionsParam.NRECOSTATUS == 2)
            vSql3 += " and nvl(tblslip.mslip, 0) = 0 ";
        // The inter-depository filters collected in vSql5 are appended last.
        if (!string.IsNullOrWhiteSpace(vSql5))
            vSql3 += vSql5;
    }
    else
    {
        // Same-shaped, empty inter-depository result for when type 4 is not requested.
        vSql3 += "  select 0 as nfirmnumber , ";
        vSql3 += "  0 as NSERIALNO, ";
        vSql3 += "   null as ddateofissue,  ";
        vSql3 += "   null as dexecutiondate,  ";
        vSql3 += "  0 as NTRANSACTION, ";
        vSql3 += "  0 as NSUBTRANSACTION, ";
        vSql3 += "  ' ' as cclientboid, ";
        vSql3 += "  0 as nquantity, ";
        vSql3 += " 0 as NQUANTITYPASSED, ";
        vSql3 += "  0 as nentrymethod, ";
        vSql3 += "  ' ' as CSETTLEMENTTYPE, ";
        vSql3 += "  ' ' as ccmid, ";
        vSql3 += " 0 as NBATCHNO, ";
        vSql3 += "  ' ' as CEARLYPAYINBOID, ";
        vSql3 += "  ' ' as CINSTRUCTIONREFERENCENO, ";
        vSql3 += "  ' ' as CMAKER, ";
        vSql3 += "  ' ' as CCHECKER, ";
        vSql3 += "  ' ' as CRECHECKER, ";
        vSql3 += "  ' ' as CISINCODE, ";
        vSql3 += "  ' ' as CCOUNTERCDSLBOID, ";
        vSql3 += "  ' ' as CCOUNTERBOID, ";
        vSql3 += "  ' ' as CCOUNTERDPID, ";
        vSql3 += "  ' ' as cclientname, ";
        vSql3 += " ' ' as cisinshortname, ";
        vSql3 += "  ' ' as cstatussucess, ";
        vSql3 += "  ' ' as cerrordesc1, ";
        vSql3 += "  ' ' as cerrordesc2, ";
        vSql3 += "  ' ' as cerrordesc3, ";
        vSql3 += "  ' ' as cerrordesc4, ";
        vSql3 += "  0 as nfiletype, ";
        vSql3 += "  ' ' as cstatusflag, ";
        vSql3 += "  ' '  as crecoserialno from  TBLINTERDEPOSITORY where ddateofissue='01-jan-1980'  and nfirmnumber=-1  ";
    }
    if (vStatusofTransactionsParam.NFILETYPE == 10 || vStatusofTransactionsParam.NFILETYPE == 0)
    {
        vSql5 = string.Empty;
        if (vStatusofTransactionsParam.ALPHA && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CFROMDESC) && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CTODESC))
        {
            vSql5 += string.Format(" and tblonmarket.CCDSLPROBABLESTATUS >= '{0}' ", EscapeSqlText(vStatusofTransactionsParam.CFROMCODE));
            vSql5 += string.Format(" and tblonmarket.CCDSLPROBABLESTATUS <= '{0}' ", EscapeSqlText(vStatusofTransactionsParam.CTOCODE));
        }

        if (vStatusofTransactionsParam.CODE && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CFROMCODE) && !string.IsNullOrWhiteSpace(vStatusofTransactionsParam.CTOCODE))
        {
            vSql5 += string.Format(" and tblonmarket.CCDSLPROBABLESTATUS >= '{0}' ", EscapeSqlText(vStatusofTransactionsParam.CFROMCODE));
            vSql5 += string.Format(" and tblonmarket.CCDSLPROBABLESTATUS <= '{0}' ", EscapeSqlText(vStatusofTransactionsParam.CTOCODE));
        }

        if (vStatusofTransactionsParam.IsBranchLogin)
        {

            vSql5 += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSqlText(vStatusofTransactionsParam.CFINANCIALYEAR), vStatusofTransactionsParam.NFIRMNUMBER, EscapeSqlText(vStatusofTransactionsParam.UserName));
            vSql5 += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vStatusofTransactionsParam.NFIRMNUMBER, EscapeSqlText(vStatusofTransactionsParam.UserName));
        }

        if (!string.IsNullOrWhiteSpace(vStatusofTransactionsParam.UDSOTHERS))
            vSql5 += string.Format(" and tblonmarket.CCDSLPROBABLESTATUS IN {0}", BuildSqlInList(vStatusofTransactionsParam.UDSOTHERS));

        // The type 10 detail query mirrors the on-market one: probable status, an inner join to
        // TBLERROR, and one description.
        vSql4 += " select tblonmarket.NFIRMNUMBER as nfirmnumber, ";
        vSql4 += "  decode(sign(tblonmarket.NSERIALNO),-1,'Closure',to_char(tblonmarket.NSERIALNO)) as NSERIALNO, ";
        vSql4 += "   tblonmarket.ddateofissue , ";
        vSql4 += "   tblonmarket.dexecutiondate , ";
        vSql4 += "  tblonmarket.NTRANSACTION as NTRANSACTION, ";
        vSql4 += "  tblonmarket.NSUBTRANSACTION as NSUBTRANSACTION, ";
        vSql4 += "  tblonmarket.cclientboid as cclientboid, ";
        vSql4 += "  tblonmarket.nquantity as nquantity, ";
        vSql4 += "  NQUANTITYPASSED as NQUANTITYPASSED, ";
        vSql4 += "  tblonmarket.nentrymethod as nentrymethod, ";
        vSql4 += "  tblonmarket.CSETTLEMENTTYPE as CSETTLEMENTTYPE, ";
        vSql4 += "  tblonmarket.CCMID as ccmid, ";
        vSql4 += "  tblonmarket.NBATCHNO as NBATCHNO, ";
        vSql4 += "  tblonmarket.CEARLYPAYINBOID as CEARLYPAYINBOID, ";
        vSql4 += "  tblonmarket.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, ";
        vSql4 += "  tblonmarket.CMAKER as CMAKER, ";
        vSql4 += "  tblonmarket.CCHECKER as CCHECKER, ";
        vSql4 += "  tblonmarket.CRECHECKER as CRECHECKER, ";
        vSql4 += "  tblonmarket.CISINCODE as CISINCODE, ";
        vSql4 += "  ' ' as CCOUNTERCDSLBOID, ";
        vSql4 += "  ' ' as CCOUNTERBOID, ";
        vSql4 += "  ' ' as CCOUNTERDPID, ";
        vSql4 += "  tblclmast.cclientname, ";
        vSql4 += "  tblisin.cisinshortname, ";
        // For type 10 rows the status comes from the same probable status column as type 3.
        vSql4 += "  tblonmarket.ccdslprobablestatus as cstatussucess, ";
        vSql4 += "  tblerror.cerrordescription as cerrordesc1, ";
        vSql4 += "  ' ' as cerrordesc2, ";
        vSql4 += "  ' ' as cerrordesc3, ";
        vSql4 += "  ' ' as cerrordesc4, ";
        vSql4 += "  nfiletype, ";
        vSql4 += "  tblonmarket.cstatusflag, ";
        vSql4 += "  tblslip.mslip as crecoserialno ";
        // TBLERROR is listed without (+) below, so type 10 rows with no matching error code are
        // dropped.
        vSql4 += "   from tblonmarket, tblclmast,tblisin, TBLERROR, ";
        vSql4 += "  (select DISTINCT tblslipreco.nserialno as mslip ";
        vSql4 += "    from tblslipreco, tblonmarket ";
        vSql4 += "    where tblslipreco.nfirmnumber = tblonmarket.nfirmnumber ";
        vSql4 += string.Format(" and tblslipreco.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
        vSql4 += "  and tblslipreco.nserialno = tblonmarket.nserialno) tblslip ";
        // Here the date condition follows straight after the slip join; the firm filter comes
        // after it.
        vSql4 += "  where tblonmarket.nserialno = tblslip.mslip(+) ";
        if (vStatusofTransactionsParam.CHKDATESTATUS == 1)
        {
            vSql4 += string.Format(" and tblonmarket.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
            vSql4 += string.Format(" and tblonmarket.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
        }
        else
        {
            vSql4 += string.Format(" and tblonmarket.dexecutiondate >= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
            vSql4 += string.Format(" and tblonmarket.dexecutiondate <= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
        }

        vSql4 += string.Format(" and tblonmarket.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
        vSql4 += "  and tblonmarket.nfirmnumber = tblclmast.nfirmnumber ";
        vSql4 += "  and tblonmarket.cclientboid = tblclmast.cclientboid ";
        vSql4 += "  and tblonmarket.cisincode = tblisin.cisincode(+) ";
        // The same three-character padded comparison as the type 3 query: '7' and '  7' both
        // become '  7' and match.
        vSql4 += "  AND lpad(tblonmarket.ccdslprobablestatus, 3, ' ') = lPAD(TBLERROR.CERRORCODE, 3, ' ') ";
        // This condition keeps type 3 rows out of the type 10 result.
        vSql4 += "  and tblonmarket.nfiletype = 10 ";
        // The reconciliation filter for type 10 works the same way as for the other kinds.
        if (vStatusofTransactionsParam.NRECOSTATUS == 1)
            vSql4 += " and nvl(tblslip.mslip, 0) > 0 ";
        if (vStatusofTransactionsParam.NRECOSTATUS == 2)
            vSql4 += " and nvl(tblslip.mslip, 0) = 0 ";
        if (!string.IsNullOrWhiteSpace(vSql5))
            vSql4 += vSql5;
    }
    else
    {
        // Same-shaped, empty type 10 result for when that type is not requested.
        vSql4 += "  select 0 as nfirmnumber , ";
        vSql4 += "  0 as NSERIALNO, ";
        vSql4 += "   null as ddateofissue,  ";
        vSql4 += "   null as dexecutiondate,  ";
        vSql4 += "  0 as NTRANSACTION, ";
        vSql4 += "  0 as NSUBTRANSACTION, ";
        vSql4 += "  ' ' as cclientboid, ";
        vSql4 += "  0 as nquantity, ";
        vSql4 += " 0 as NQUANTITYPASSED, ";
        vSql4 += "  0 as nentrymethod, ";
        vSql4 += "  ' ' as CSETTLEMENTTYPE, ";
        vSql4 += "  ' ' as ccmid, ";
        vSql4 += " 0 as NBATCHNO, ";
        vSql4 += "  ' ' as CEARLYPAYINBOID, ";
        vSql4 += "  ' ' as CINSTRUCTIONREFERENCENO, ";
        vSql4 += "  ' ' as CMAKER, ";
        vSql4 += "  ' ' as CCHECKER, ";
        vSql4 += "  ' ' as CRECHECKER, ";
        vSql4 += "  ' ' as CISINCODE, ";
        vSql4 += "  ' ' as CCOUNTERCDSLBOID, ";
        vSql4 += "  ' ' as CCOUNTERBOID, ";
        vSql4 += "  ' ' as CCOUNTERDPID, ";
        vSql4 += "  ' ' as cclientname, ";
        vSql4 += " ' ' as cisinshortname, ";
        vSql4 += "  ' ' as cstatussucess, ";
        vSql4 += "  ' ' as cerrordesc1, ";
        vSql4 += "  ' ' as cerrordesc2, ";
        vSql4 += "  ' ' as cerrordesc3, ";
        vSql4 += "  ' ' as cerrordesc4, ";
        vSql4 += "  0 as nfiletype, ";
        vSql4 += "  ' ' as cstatusflag, ";
        vSql4 += "  ' '  as crecoserialno  from  tblonmarket where ddateofissue='01-jan-1980' and nfirmnumber=-1  ";
    }
    // The same procedure and argument order as in the simpler report, with this method's queries
    // passed in.
    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientholdingquery");
    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vStatusofTransactionsParam.NFIRMNUMBER);
    currentDatabase.AddInParameter(cmd, "", DbType.String, vSql);
    currentDatabase.AddInParameter(cmd, "", DbType.String, vSql2);
    currentDatabase.AddInParameter(cmd, "icholdingsql2", DbType.String, "");
    currentDatabase.AddInParameter(cmd, "icclientledger", DbType.String, vSql3);
    currentDatabase.AddInParameter(cmd, "icreportnote", DbType.String, vSql4);
    // The file-type echo goes last, in the same argument slot the simpler report uses for its own
    // echo query.
    currentDatabase.AddInParameter(cmd, "icclientaddr", DbType.String, vSql6);

    // Five cursors are registered, matching the five table names below.
    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");
    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_third_table");
    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_fourth_table");
    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_fifth_table");

    // The names are applied in result-set order, so the caller finds each kind under the same
    // table name as in the other report methods.
    String[] Result = { "TblOnMrk", "TblOffMrk", "TblInterdepo", "TblEarlyPay", "TblMain" };
    currentDatabase.LoadDataSet(cmd, result, Result);
}
catch (Exception e)
{
    // Errors are passed to DALException.SendException. If that returns, the caller still receives
    // result.
    DALException.SendException(e);
}
finally
{
    // Disposes the command whether or not the load succeeded.
    if (cmd != null)
        cmd.Dispose();
}
return result;
        }

        /// <summary>
        /// Get Summary EOD Status Of Instruction
        /// </summary>
        /// <param name="vStatusofTransactionsParam"></param>
        /// <returns></returns>
        public DataTable GetDataSummaryEODStatusOfInstruction(Model.Reports.Main_Reports.StatusofTransactionsParam vStatusofTransactionsParam)
        {
            // Stays null unless ExecuteDataSet completes, so the returned table is the first one
            // from a successful run.
            DataSet objDataSet = null;
            DbCommand cmd = null;
            // vSQL gathers the whole summary, either one SELECT for a single file type or four
            // SELECTs joined by UNION ALL for type 0. vSql2 is declared but not used.
            string vSQL = string.Empty;
            string vSql2 = string.Empty;

            try
            {
                // Type 0 makes this block the first branch of the union, so each later block can
                // add its UNION ALL after it.
                if (vStatusofTransactionsParam.NFILETYPE == 3 || vStatusofTransactionsParam.NFILETYPE == 0)
                {

                    // Each row counts instructions for one combination of DP id, firm, status code
                    // and description, within the issue-date range.
                    vSQL += "  select TBLCOMPANY.NDPID, ";
                    vSQL += "  tblonmarket.NFIRMNUMBER as nfirmnumber, ";
                    // COUNT skips null serial numbers. For example, four type 3 rows with code
                    // '000' and one with '123' give two rows, counting 4 and 1.
                    vSQL += "  count(tblonmarket.NSERIALNO) as NSERIALNO, ";
                    // The on-market probable status is renamed to the shared ctransuccessflag
                    // column, so every branch of the union has the same column names.
                    vSQL += "  CCDSLPROBABLESTATUS as ctransuccessflag, ";
                    vSQL += "  tblerror.cerrordescription as ctrandesc, ";
                    // The literal file type tells the caller which kind each summary row came
                    // from, since the union mixes all four.
                    vSQL += "  3 AS NFILETYPE ";
                    vSQL += "  from tblonmarket, TBLCOMPANY, tblerror ";
                    // Joining TBLCOMPANY supplies NDPID; it is an inner join, so a firm with no
                    // TBLCOMPANY row gives no summary rows.
                    vSQL += " where TBLONMARKET.NFIRMNUMBER = TBLCOMPANY.NFIRMNUMBER ";
                    // The summary always filters on issue date, whatever CHKDATESTATUS says. It
                    // applies no branch, code or reconciliation filter.
                    vSQL += string.Format(" AND tblonmarket.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
                    vSQL += string.Format(" and tblonmarket.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
                    vSQL += string.Format(" and tblonmarket.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
                    vSQL += "   and tblonmarket.nfiletype = 3 ";
                    // Codes are padded to three characters as in the detail query, and the inner
                    // join leaves out statuses with no matching error row.
                    vSQL += "   AND lpad(tblonmarket.ccdslprobablestatus, 3, ' ') = lPAD(TBLERROR.CERRORCODE, 3, ' ') ";
                    // Grouping on the description as well as the code keeps one description per
                    // count row.
                    vSQL += " group by TBLCOMPANY.NDPID, ";
                    vSQL += "          tblonmarket.NFIRMNUMBER, ";
                    vSQL += "          CCDSLPROBABLESTATUS, ";
                    vSQL += "          tblerror.cerrordescription ";
                }

                // The off-market branch counts by cerrorcode.
                if (vStatusofTransactionsParam.NFILETYPE == 5 || vStatusofTransactionsParam.NFILETYPE == 0)
                {
                    // For type 5 alone the string is started fresh. For type 0 the type 3 block
                    // has already written its SELECT, so UNION ALL joins this one after it.
                    if (vStatusofTransactionsParam.NFILETYPE == 5)
                        vSQL = string.Empty;
                    else
                        vSQL += "union all ";
                    vSQL += "select TBLCOMPANY.NDPID, ";
                    vSQL += "       tbloFFmarket.NFIRMNUMBER as nfirmnumber, ";
                    vSQL += "       count(tbloFFmarket.NSERIALNO) as NSERIALNO, ";
                    vSQL += "       tbloffmarket.cerrorcode as ctransuccessflag, ";
                    vSQL += "       tblerror.cerrordescription as ctrandesc, ";
                    vSQL += "       5 AS NFILETYPE ";
                    vSQL += "  from tbloFFmarket, TBLCOMPANY, tblerror ";
                    vSQL += " where TBLOFFMARKET.NFIRMNUMBER = TBLCOMPANY.NFIRMNUMBER ";
                    vSQL += string.Format(" AND tbloFFmarket.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
                    vSQL += string.Format(" and tbloFFmarket.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
                    vSQL += string.Format(" and tbloFFmarket.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
                    vSQL += "   and tbloFFmarket.nfiletype = 5 ";
                    // The outer join keeps counts for off-market codes missing from tblerror, with
                    // a null description, so no instructions drop out of the totals.
                    vSQL += "   and tbloffmarket.cerrorcode = tblerror.cerrorcode(+) ";
                    vSQL += " group by TBLCOMPANY.NDPID, ";
                    vSQL += "          tbloFFmarket.NFIRMNUMBER, ";
                    vSQL += "          tbloffmarket.cerrorcode, ";
                    vSQL += "          tblerror.cerrordescription ";
                }

                // For type 4 the string is started fresh; for type 0 it follows the earlier
                // SELECTs through UNION ALL.
                if (vStatusofTransactionsParam.NFILETYPE == 4 || vStatusofTransactionsParam.NFILETYPE == 0)
                {
                    if (vStatusofTransactionsParam.NFILETYPE == 4)
                        vSQL = string.Empty;
                    else
                        vSQL += "union all ";
                    vSQL += "select TBLCOMPANY.NDPID, ";
                    vSQL += "       TBLINTERDEPOSITORY.NFIRMNUMBER as nfirmnumber, ";
                    vSQL += "       count(TBLINTERDEPOSITORY.NSERIALNO) as NSERIALNO, ";
                    // Only cerrorcode1 is used to group inter-depository rows; the other three
                    // codes play no part in the summary.
                    vSQL += "       tblinterdepository.cerrorcode1 as ctransuccessflag, ";
                    vSQL += "       tblerror.cerrordescription as ctrandesc, ";
                    vSQL += "       4 AS NFILETYPE ";
                    vSQL += "  from TBLINTERDEPOSITORY, TBLCOMPANY, tblerror ";
                    vSQL += " where TBLINTERDEPOSITORY.NFIRMNUMBER = TBLCOMPANY.NFIRMNUMBER ";
                    vSQL += string.Format(" AND TBLINTERDEPOSITORY.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
                    vSQL += string.Format(" and TBLINTERDEPOSITORY.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
                    vSQL += string.Format(" and TBLINTERDEPOSITORY.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
                    // As with off-market, an outer join keeps counts for codes that have no
                    // description.
                    vSQL += "   and tblinterdepository.cerrorcode1 = tblerror.cerrorcode(+) ";
                    vSQL = vSQL + "  and TBLINTERDEPOSITORY.nfiletype = 4 ";
                    vSQL += " group by TBLCOMPANY.NDPID, ";
                    vSQL += "          TBLINTERDEPOSITORY.NFIRMNUMBER, ";
                    vSQL += "          tblinterdepository.cerrorcode1, ";
                    vSQL += "          tblerror.cerrordescription ";
                }

                // For type 10 the string is started fresh; for type 0 this is the last branch of
                // the union.
                if (vStatusofTransactionsParam.NFILETYPE == 10 || vStatusofTransactionsParam.NFILETYPE == 0)
                {
                    if (vStatusofTransactionsParam.NFILETYPE == 10)
                        vSQL = string.Empty;
                    else
                        vSQL += "union all ";
                    vSQL += "select TBLCOMPANY.NDPID, ";
                    vSQL += "       tblonmarket.NFIRMNUMBER as nfirmnumber, ";
                    vSQL += "       count(tblonmarket.NSERIALNO) as NSERIALNO, ";
                    vSQL += "       tblonmarket.ccdslprobablestatus as ctransuccessflag, ";
                    vSQL += "       tblerror.cerrordescription as ctrandesc, ";
                    // The literal 10 separates these counts from the type 3 counts, which come
                    // from the same table.
                    vSQL += "       10 AS NFILETYPE ";
                    vSQL += "  from tblonmarket, TBLCOMPANY, tblerror ";
                    vSQL += " where tblonmarket.NFIRMNUMBER = TBLCOMPANY.NFIRMNUMBER ";
                    vSQL += string.Format(" AND tblonmarket.ddateofissue >= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DFROMDATE.ToString("dd/MM/yyyy"));
                    vSQL += string.Format(" and tblonmarket.ddateofissue <= to_date('{0}','dd/mm/yyyy') ", vStatusofTransactionsParam.DTODATE.ToString("dd/MM/yyyy"));
                    vSQL += string.Format(" and tblonmarket.nfirmnumber = {0} ", vStatusofTransactionsParam.NFIRMNUMBER);
                    vSQL += "   and tblonmarket.nfiletype = 10 ";
                    // The same padded inner join as type 3, so type 10 statuses missing from
                    // TBLERROR are not counted.
                    vSQL += "   and lpad(tblonmarket.ccdslprobablestatus, 3, ' ') = lPAD(TBLERROR.CERRORCODE, 3, ' ') ";
                    vSQL += " group by TBLCOMPANY.NDPID, ";
                    vSQL += "          tblonmarket.NFIRMNUMBER, ";
                    vSQL += "          CCDSLPROBABLESTATUS, ";
                    vSQL += "          tblerror.cerrordescription ";
                }

                // The summary runs as plain SQL rather than through the stored procedure, because
                // it needs only one result set.
                cmd = currentDatabase.GetSqlStringCommand(vSQL);
                objDataSet = currentDatabase.ExecuteDataSet(cmd);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            // Callers receive only the first table, which holds every summary row for the
            // requested types.
            return objDataSet.Tables[0];
        }

        /// <summary>
        /// Get Data For Status Of Instruction 
        /// </summary>
        /// <param name="vFirmnumber">vFirmnumber</param>
        /// <param name="vFromdate">vFromdate</param>
        /// <param name="vTodate">vTodate</param>
        /// <param name="vFiletype">vFiletype</param>
        /// <param name="vBranchcode">vBranchcode</param>
        /// <param name="vIsbranchlogin">vIsbranchlogin</param>
        /// <param name="vFinancialyear">vFinancialyear</param>
        /// <param name="vusername">vusername</param>
        /// <returns></returns>
        public DataSet GetDataStatusOfInstructionSerialSubTran(long vFirmnumber, DateTime vFromdate, DateTime vTodate, int vFiletype, string vBranchcode, bool vIsbranchlogin, string vFinancialyear, string vusername)
        {
            // The four strings play the same roles as in GetDataStatusOfTransaction, one per file
            // type. These queries also return the DP id from tblcompany and put nfiletype in a
            // different column position.
            string vSql = string.Empty;
            string vSql2 = string.Empty;
            string vSql3 = string.Empty;
            string vSql4 = string.Empty;
            string vSql5 = string.Empty;
            DataSet result = new DataSet();
            DbCommand cmd = null;
            try
            {
                // The same one-row file-type echo as the other report methods.
                vSql5 += string.Format(" select {0} as nfiletype  from dual ", vFiletype);
                // Type 3 or 0 builds the real on-market query; any other value leaves a
                // placeholder.
                if (vFiletype == 3 || vFiletype == 0)
                {
                    // ndpid comes first so the result can be sorted and grouped by DP id before
                    // serial number.
                    vSql += "select tblcompany.ndpid, ";
                    vSql += "   tblonmarket.NFIRMNUMBER as nfirmnumber,  ";
                    vSql += "   decode(sign(tblonmarket.NSERIALNO),-1,'Closure',to_char(tblonmarket.NSERIALNO)) as NSERIALNO, ";
                    vSql += "   tblonmarket.NTRANSACTION as NTRANSACTION, ";
                    vSql += "   tblonmarket.NSUBTRANSACTION as NSUBTRANSACTION, ";
                    vSql += "   tblonmarket.ddateofissue as ddateofissue, ";
                    vSql += "   tblonmarket.dexecutiondate as dexecutiondate, ";
                    // nfiletype sits after the two dates here, unlike in
                    // GetDataStatusOfTransaction, so these result tables have a different column
                    // order.
                    vSql += "   nfiletype, ";
                    vSql += "   tblonmarket.cclientboid as cclientboid, ";
                    vSql += "   tblonmarket.nquantity as nquantity, ";
                    vSql += "   NQUANTITYPASSED as NQUANTITYPASSED, ";
                    vSql += "   tblonmarket.nentrymethod as nentrymethod, ";
                    vSql += "   tblonmarket.CSETTLEMENTTYPE as CSETTLEMENTTYPE, ";
                    vSql += "   tblonmarket.CCMID as ccmid, ";
                    vSql += "   tblonmarket.NBATCHNO as NBATCHNO, ";
                    vSql += "   tblonmarket.CEARLYPAYINBOID as CEARLYPAYINBOID, ";
                    vSql += "   tblonmarket.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, ";
                    vSql += "   tblonmarket.CMAKER as CMAKER, ";
                    vSql += "   tblonmarket.CCHECKER as CCHECKER, ";
                    vSql += "   tblonmarket.CRECHECKER as CRECHECKER, ";
                    vSql += "   tblonmarket.CISINCODE as CISINCODE, ";
                    vSql += "   ' ' as CCOUNTERCDSLBOID, ";
                    vSql += "   ' ' as CCOUNTERBOID, ";
                    vSql += "   ' ' as CCOUNTERDPID, ";
                    vSql += "   tblclmast.cclientname, ";
                    vSql += "   tblisin.cisinshortname, ";
                    vSql += "   tblslip.mslip as crecoserialno ";
                    // tblcompany is inner-joined below, so instructions for a firm with no
                    // tblcompany row are left out.
                    vSql += "  from tblcompany,     ";
                    vSql += "  tblonmarket,    ";
                    vSql += "  tblclmast,      ";
                    vSql += "  tblisin,        ";
                    vSql += "  (select DISTINCT tblslipreco.nserialno as mslip ";
                    vSql += "     from tblslipreco, tblonmarket ";
                    vSql += "    where tblslipreco.nfirmnumber = tblonmarket.nfirmnumber        ";
                    vSql += string.Format(" and tblslipreco.nfirmnumber = {0} ", vFirmnumber);
                    vSql += "      and tblslipreco.nserialno = tblonmarket.nserialno) tblslip   ";
                    vSql += " where tblonmarket.nserialno = tblslip.mslip(+)                         ";
                    vSql += string.Format(" and tblonmarket.ddateofissue >= to_date('{0}', 'dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                    vSql += string.Format(" and tblonmarket.ddateofissue <= to_date('{0}', 'dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                    vSql += string.Format(" and tblonmarket.nfirmnumber = {0} ", vFirmnumber);
                    vSql += "   and tblonmarket.nfirmnumber = tblclmast.nfirmnumber                  ";
                    vSql += "   and tblonmarket.cclientboid = tblclmast.cclientboid                  ";
                    vSql += "   and tblonmarket.cisincode = tblisin.cisincode(+)                     ";
                    // This join is what supplies ndpid for each instruction.
                    vSql += "   and tblonmarket.nfirmnumber = tblcompany.nfirmnumber                 ";
                    vSql += "   and tblonmarket.nfiletype = 3                                        ";
                    if (!string.IsNullOrWhiteSpace(vBranchcode))
                        vSql += string.Format(" and tblonmarket.cbranchcode = '{0}'  ", EscapeSqlText(vBranchcode));
                    if (vIsbranchlogin)
                    {
                        vSql += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vusername));
                        vSql += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlText(vusername));
                    }
                    // Rows are sorted by DP id first, then serial number and transaction numbers.
                    vSql = vSql + " order by ndpid, NSERIALNO, NTRANSACTION, NSUBTRANSACTION  ";
                }
                else
                {
                    // This placeholder includes ndpid, so it matches this method's column layout
                    // rather than the layout in GetDataStatusOfTransaction.
                    vSql = "select 0 as ndpid, ";
                    vSql += "   0 as nfirmnumber,  ";
                    vSql += "   ' ' as NSERIALNO, ";
                    vSql += "   0 as NTRANSACTION, ";
                    vSql += "   0 as NSUBTRANSACTION, ";
                    vSql += "   null as ddateofissue, ";
                    vSql += "   null as dexecutiondate, ";
                    vSql += "   0 as nfiletype, ";
                    vSql += "   ' ' as cclientboid, ";
                    vSql += "   0 as nquantity, ";
                    vSql += "   0 as NQUANTITYPASSED, ";
                    vSql += "   0 as nentrymethod, ";
                    vSql += "   ' ' as CSETTLEMENTTYPE, ";
                    vSql += "   ' ' as ccmid, ";
                    vSql += "   0 as NBATCHNO, ";
                    vSql += "   ' ' as CEARLYPAYINBOID, ";
                    vSql += "   ' ' as CINSTRUCTIONREFERENCENO, ";
                    vSql += "   ' ' as CMAKER, ";
                    vSql += "   ' ' as CCHECKER, ";
                    vSql += "   ' ' as CRECHECKER, ";
                    vSql += "   ' ' as CISINCODE, ";
                    vSql += "   ' ' as CCOUNTERCDSLBOID, ";
                    vSql += "   ' ' as CCOUNTERBOID, ";
                    vSql += "   ' ' as CCOUNTERDPID, ";
                    vSql += "   ' ' as cclientname, ";
                    vSql += "   ' ' as cisinshortname, ";
                    // A fixed issue date together with firm -1 keeps the placeholder empty as long
                    // as no record carries that firm number.
                    vSql += "  ' '  as crecoserialno from tblonmarket where ddateofissue='01-jan-1980'  and nfirmnumber=-1  ";
                }

                // The off-market query follows the same DP-id layout and uses the same
                // counterparty columns as the other report.
                if (vFiletype == 5 || vFiletype == 0)
                {
                    vSql2 += "select tblcompany.ndpid, ";
                    vSql2 += " TBLOFFMARKET.NFIRMNUMBER as nfirmnumber, ";
                    vSql2 += " decode(sign(tbloffmarket.NSERIALNO),-1,'Closure',to_char(tbloffmarket.NSERIALNO)) as NSERIALNO, ";
                    vSql2 += " TBLOFFMARKET.NTRANSACTION as NTRANSACTION, ";
                    vSql2 += " TBLOFFMARKET.NSUBTRANSACTION as NSUBTRANSACTION,  ";
                    vSql2 += "  tbloffmarket.ddateofissue  as ddateofissue,      ";
                    vSql2 += "  tbloffmarket.dexecutiondate  as dexecutiondate,  ";
                    vSql2 += " nfiletype,                                        ";
                    vSql2 += " TBLOFFMARKET.cclientboid as cclientboid,          ";
                    vSql2 += " tbloffmarket.nquantity as nquantity,              ";
                    vSql2 += " NQUANTITYPASSED as NQUANTITYPASSED,               ";
                    vSql2 += " tbloffmarket.nentrymethod as nentrymethod,        ";
                    vSql2 += " TBLOFFMARKET.CSETTLEMENTTYPE as CSETTLEMENTTYPE,  ";
                    vSql2 += " ' ' as ccmid, ";
                    vSql2 += " TBLOFFMARKET.NBATCHNO as NBATCHNO, ";
                    vSql2 += " ' ' as CEARLYPAYINBOID, ";
                    vSql2 += " TBLOFFMARKET.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, ";
                    vSql2 += " TBLOFFMARKET.CMAKER as CMAKER, ";
                    vSql2 += " tbloffmarket.CCHECKER as CCHECKER, ";
                    vSql2 += " tbloffmarket.CRECHECKER as CRECHECKER, ";
                    vSql2 += " TBLOFFMARKET.CISINCODE as CISINCODE, ";
                    vSql2 += " TBLOFFMARKET.CCOUNTERCDSLBOID as CCOUNTERCDSLBOID, ";
                    vSql2 += " ' ' as CCOUNTERBOID,    ";
                    vSql2 += " ' ' as CCOUNTERDPID,    ";
                    vSql2 += " tblclmast.cclientname,  ";
                    vSql2 += " tblisin.cisinshortname, ";
                    vSql2 += " tblslip.mslip as crecoserialno ";
                    vSql2 += " from tblcompany,   ";
                    vSql2 += " TBLOFFMARKET, ";
                    vSql2 += " tblclmast,    ";
                    vSql2 += " tblisin,      ";
                    vSql2 += " (select DISTINCT tblslipreco.nserialno as mslip ";
                    vSql2 += "    from tblslipreco, TBLOFFMARKET ";
                    vSql2 += "   where tblslipreco.nfirmnumber = TBLOFFMARKET.nfirmnumber ";
                    vSql2 += string.Format(" and tblslipreco.nfirmnumber = {0} ", vFirmnumber);
                    vSql2 += "     and tblslipreco.nserialno = TBLOFFMARKET.nserialno) tblslip ";
                    vSql2 += " where tbloffmarket.nserialno = tblslip.mslip(+)                       ";
                    vSql2 += string.Format(" and TBLOFFMARKET.ddateofissue >= to_date('{0}', 'dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                    vSql2 += string.Format(" and TBLOFFMARKET.ddateofissue <= to_date('{0}', 'dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                    vSql2 += string.Format(" and TBLOFFMARKET.nfirmnumber = {0} ", vFirmnumber);
                    vSql2 += "   and TBLOFFMARKET.nfirmnumber = tblclmast.nfirmnumber                ";
                    vSql2 += "   and TBLOFFMARKET.cclientboid = tblclmast.cclientboid                ";
                    vSql2 += "   and TBLOFFMARKET.cisincode = tblisin.cisincode(+)                   ";
                    // The same tblcompany inner join supplies ndpid for off-market rows.
                    vSql2 += "   and tbloffmarket.nfirmnumber = tblcompany.nfirmnumber               ";
                    vSql2 += "   and TBLOFFMARKET.nfiletype = 5                                      ";
                    if (!string.IsNullOrWhiteSpace(vBranchcode))
                        vSql2 += string.Format(" and TBLOFFMARKET.cbranchcode = '{0}'  ", EscapeSqlText(vBranchcode));
                    if (vIsbranchlogin)
                    {
                        vSql2 += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vusername));
                        vSql2 += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlText(vusername));
                    }
                    vSql2 = vSql2 + " order by ndpid, NSERIALNO, NTRANSACTION, NSUBTRANSACTION  ";
                }
                else
                {
                    vSql2 = "select 0 as ndpid, ";
                    vSql2 += "   0 as nfirmnumber,  ";
                    vSql2 += "   ' ' as NSERIALNO, ";
                    vSql2 += "   0 as NTRANSACTION, ";
                    vSql2 += "   0 as NSUBTRANSACTION, ";
                    vSql2 += "   null as ddateofissue, ";
                    vSql2 += "   null as dexecutiondate, ";
                    vSql2 += "   0 as nfiletype, ";
                    vSql2 += "   ' ' as cclientboid, ";
                    vSql2 += "   0 as nquantity, ";
                    vSql2 += "   0 as NQUANTITYPASSED, ";
                    vSql2 += "   0 as nentrymethod, ";
                    vSql2 += "   ' ' as CSETTLEMENTTYPE, ";
                    vSql2 += "   ' ' as ccmid, ";
                    vSql2 += "   0 as NBATCHNO, ";
                    vSql2 += "   ' ' as CEARLYPAYINBOID, ";
                    vSql2 += "   ' ' as CINSTRUCTIONREFERENCENO, ";
                    vSql2 += "   ' ' as CMAKER, ";
                    vSql2 += "   ' ' as CCHECKER, ";
                    vSql2 += "   ' ' as CRECHECKER, ";
                    vSql2 += "   ' ' as CISINCODE, ";
                    vSql2 += "   ' ' as CCOUNTERCDSLBOID, ";
                    vSql2 += "   ' ' as CCOUNTERBOID, ";
                    vSql2 += "   ' ' as CCOUNTERDPID, ";
                    vSql2 += "   ' ' as cclientname, ";
                    vSql2 += "   ' ' as cisinshortname, ";
                    vSql2 += "  ' '  as crecoserialno from tbloffmarket where ddateofissue='01-jan-1980'  and nfirmnumber=-1  ";
                }

                // The inter-depository query with DP id; its settlement column again joins market
                // type and settlement type.
                if (vFiletype == 4 || vFiletype == 0)
                {
                    vSql3 += "select tblcompany.ndpid, ";
                    vSql3 += " TBLINTERDEPOSITORY.NFIRMNUMBER as nfirmnumber, ";
                    vSql3 += " decode(sign(tblinterdepository.NSERIALNO),-1,'Closure',to_char(tblinterdepository.NSERIALNO)) as NSERIALNO, ";
                    vSql3 += " TBLINTERDEPOSITORY.NTRANSACTION as NTRANSACTION,       ";
                    vSql3 += " TBLINTERDEPOSITORY.NSUBTRANSACTION as NSUBTRANSACTION, ";
                    vSql3 += " TBLINTERDEPOSITORY.ddateofissue  as ddateofissue,      ";
                    vSql3 += " TBLINTERDEPOSITORY.dexecutiondate  as dexecutiondate,  ";
                    vSql3 += " nfiletype, ";
                    vSql3 += " TBLINTERDEPOSITORY.cclientboid as cclientboid, ";
                    vSql3 += " TBLINTERDEPOSITORY.nquantity as nquantity,     ";
                    vSql3 += " NQUANTITYPASSED as NQUANTITYPASSED,            ";
                    vSql3 += " tblinterdepository.nentrymethod as nentrymethod, ";
                    // Market type and settlement type are concatenated as in the other report: 'A'
                    // and '001' give 'A001'.
                    vSql3 += " TBLINTERDEPOSITORY.Cmarkettype || TBLINTERDEPOSITORY.CSETTLEMENTTYPE as CSETTLEMENTTYPE, ";
                    vSql3 += " ' ' as ccmid, ";
                    vSql3 += " TBLINTERDEPOSITORY.NBATCHNO as NBATCHNO, ";
                    vSql3 += " ' ' as CEARLYPAYINBOID, ";
                    vSql3 += " TBLINTERDEPOSITORY.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO, ";
                    vSql3 += " TBLINTERDEPOSITORY.CMAKER as CMAKER,          ";
                    vSql3 += " tblinterdepository.CCHECKER as CCHECKER,      ";
                    vSql3 += " tblinterdepository.CRECHECKER as CRECHECKER,  ";
                    vSql3 += " TBLINTERDEPOSITORY.CISINCODE as CISINCODE,    ";
                    vSql3 += " ' ' as CCOUNTERCDSLBOID,                      ";
                    vSql3 += " TBLINTERDEPOSITORY.CCOUNTERBOID as CCOUNTERBOID, ";
                    vSql3 += " TBLINTERDEPOSITORY.CCOUNTERDPID as CCOUNTERDPID, ";
                    vSql3 += " tblclmast.cclientname, ";
                    vSql3 += " tblisin.cisinshortname, ";
                    vSql3 += " tblslip.mslip as crecoserialno ";
                    vSql3 += "  from tblcompany, ";
                    vSql3 += "  TBLINTERDEPOSITORY, ";
                    vSql3 += "  tblclmast,  ";
                    vSql3 += "  tblisin,    ";
                    vSql3 += "  (select DISTINCT tblslipreco.nserialno as mslip ";
                    vSql3 += "     from tblslipreco, TBLINTERDEPOSITORY ";
                    vSql3 += "    where tblslipreco.nfirmnumber = TBLINTERDEPOSITORY.nfirmnumber ";
                    vSql3 += string.Format(" and tblslipreco.nfirmnumber = {0} ", vFirmnumber);
                    vSql3 += "      and tblslipreco.nserialno = TBLINTERDEPOSITORY.nserialno) tblslip ";
                    vSql3 += " where tblinterdepository.nserialno = tblslip.mslip(+) ";
                    vSql3 += string.Format(" and TBLINTERDEPOSITORY.ddateofissue >= to_date('{0}', 'dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                    vSql3 += string.Format(" and TBLINTERDEPOSITORY.ddateofissue <= to_date('{0}', 'dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                    vSql3 += string.Format(" and TBLINTERDEPOSITORY.nfirmnumber = {0} ", vFirmnumber);
                    vSql3 += "   and TBLINTERDEPOSITORY.nfirmnumber = tblclmast.nfirmnumber  ";
                    vSql3 += "   and TBLINTERDEPOSITORY.cclientboid = tblclmast.cclientboid  ";
                    vSql3 += "   and TBLINTERDEPOSITORY.cisincode = tblisin.cisincode(+)     ";
                    vSql3 += "   and tblinterdepository.nfirmnumber = tblcompany.nfirmnumber ";
                    vSql3 += "   and TBLINTERDEPOSITORY.nfiletype = 4 ";
                    if (!string.IsNullOrWhiteSpace(vBranchcode))
                        vSql3 += string.Format(" and tblinterdepository.cbranchcode = '{0}'  ", EscapeSqlText(vBranchcode));
                    if (vIsbranchlogin)
                    {
                        vSql3 += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vusername));
                        vSql3 += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlText(vusername));
                    }
                    vSql3 = vSql3 + " order by ndpid, NSERIALNO, NTRANSACTION, NSUBTRANSACTION  ";
                }
                else
                {
                    vSql3 = "select 0 as ndpid, ";
                    vSql3 += "   0 as nfirmnumber,  ";
                    vSql3 += "   ' ' as NSERIALNO, ";
                    vSql3 += "   0 as NTRANSACTION, ";
                    vSql3 += "   0 as NSUBTRANSACTION, ";
                    vSql3 += "   null as ddateofissue, ";
                    vSql3 += "   null as dexecutiondate, ";
                    vSql3 += "   0 as nfiletype, ";
                    vSql3 += "   ' ' as cclientboid, ";
                    vSql3 += "   0 as nquantity, ";
                    vSql3 += "   0 as NQUANTITYPASSED, ";
                    vSql3 += "   0 as nentrymethod, ";
                    vSql3 += "   ' ' as CSETTLEMENTTYPE, ";
                    vSql3 += "   ' ' as ccmid, ";
                    vSql3 += "   0 as NBATCHNO, ";
                    vSql3 += "   ' ' as CEARLYPAYINBOID, ";
                    vSql3 += "   ' ' as CINSTRUCTIONREFERENCENO, ";
                    vSql3 += "   ' ' as CMAKER, ";
                    vSql3 += "   ' ' as CCHECKER, ";
                    vSql3 += "   ' ' as CRECHECKER, ";
                    vSql3 += "   ' ' as CISINCODE, ";
                    vSql3 += "   ' ' as CCOUNTERCDSLBOID, ";
                    vSql3 += "   ' ' as CCOUNTERBOID, ";
                    vSql3 += "   ' ' as CCOUNTERDPID, ";
                    vSql3 += "   ' ' as cclientname, ";
                    vSql3 += "   ' ' as cisinshortname, ";
                    vSql3 += "  ' '  as crecoserialno from tblinterdepository where ddateofissue='01-jan-1980'  and nfirmnumber=-1  ";
                }

                // The type 10 query in the DP-id layout, read from tblonmarket.
                if (vFiletype == 10 || vFiletype == 0)
                {
                    vSql4 += "select tblcompany.ndpid, ";
                    vSql4 += " tblonmarket.NFIRMNUMBER as nfirmnumber, ";
                    vSql4 += " decode(sign(tblonmarket.NSERIALNO),-1,'Closure',to_char(tblonmarket.NSERIALNO)) as NSERIALNO, ";
                    vSql4 += " tblonmarket.NTRANSACTION as NTRANSACTION, ";
                    vSql4 += " tblonmarket.NSUBTRANSACTION as NSUBTRANSACTION, ";
                    vSql4 += "  tblonmarket.ddateofissue  as ddateofissue, ";
                    vSql4 += "  tblonmarket.dexecutiondate as dexecutiondate, ";
                    vSql4 += " nfiletype, ";
                    vSql4 += " tblonmarket.cclientboid as cclientboid, ";
                    vSql4 += " tblonmarket.nquantity as nquantity, ";
                    vSql4 += " NQUANTITYPASSED as NQUANTITYPASSED,   ";
                    vSql4 += " tblonmarket.nentrymethod as nentrymethod,  ";
                    vSql4 += " tblonmarket.CSETTLEMENTTYPE as CSETTLEMENTTYPE,  ";
                    vSql4 += " tblonmarket.CCMID as ccmid,  ";
                    vSql4 += " tblonmarket.NBATCHNO as NBATCHNO,  ";
                    vSql4 += " tblonmarket.CEARLYPAYINBOID as CEARLYPAYINBOID,  ";
                    vSql4 += " tblonmarket.CINSTRUCTIONREFERENCENO as CINSTRUCTIONREFERENCENO,  ";
                    vSql4 += " tblonmarket.CMAKER as CMAKER,  ";
                    vSql4 += " tblonmarket.CCHECKER as CCHECKER,  ";
                    vSql4 += " tblonmarket.CRECHECKER as CRECHECKER,  ";
                    vSql4 += " tblonmarket.CISINCODE as CISINCODE,  ";
                    vSql4 += " ' ' as CCOUNTERCDSLBOID,   ";
                    vSql4 += " ' ' as CCOUNTERBOID,       ";
                    vSql4 += " ' ' as CCOUNTERDPID,       ";
                    vSql4 += " tblclmast.cclientname,     ";
                    vSql4 += " tblisin.cisinshortname,    ";
                    vSql4 += " tblslip.mslip as crecoserialno  ";
                    vSql4 += "  from tblcompany,    ";
                    vSql4 += "       tblonmarket,   ";
                    vSql4 += "       tblclmast,     ";
                    vSql4 += "       tblisin,       ";
                    vSql4 += "       (select DISTINCT tblslipreco.nserialno as mslip  ";
                    vSql4 += "          from tblslipreco, tblonmarket  ";
                    vSql4 += "         where tblslipreco.nfirmnumber = tblonmarket.nfirmnumber  ";
                    // In this inline view the firm filter is on tblonmarket instead of
                    // tblslipreco. Because the view also requires the two firm numbers to be
                    // equal, the rows kept are the same.
                    vSql4 += string.Format(" and tblonmarket.nfirmnumber = {0} ", vFirmnumber);
                    vSql4 += "           and tblslipreco.nserialno = tblonmarket.nserialno) tblslip  ";
                    vSql4 += " where tblonmarket.nserialno = tblslip.mslip(+)  ";
                    vSql4 += string.Format(" and tblonmarket.ddateofissue >= to_date('{0}', 'dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                    vSql4 += string.Format(" and tblonmarket.ddateofissue <= to_date('{0}', 'dd/mm/yyyy')  ", vTodate.ToString("dd/MM/yyyy"));
                    vSql4 += string.Format(" and tblonmarket.nfirmnumber = {0} ", vFirmnumber);
                    vSql4 += "   and tblonmarket.nfirmnumber = tblclmast.nfirmnumber  ";
                    vSql4 += "   and tblonmarket.cclientboid = tblclmast.cclientboid  ";
                    vSql4 += "   and tblonmarket.cisincode = tblisin.cisincode(+)  ";
                    vSql4 += "   and tblonmarket.nfirmnumber = tblcompany.nfirmnumber  ";
                    vSql4 += "   and tblonmarket.nfiletype = 10  ";
                    if (!string.IsNullOrWhiteSpace(vBranchcode))
                        vSql4 += string.Format(" and tblonmarket.cbranchcode = '{0}'  ", EscapeSqlText(vBranchcode));
                    if (vIsbranchlogin)
                    {
                        vSql4 += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vusername));
                        vSql4 += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlText(vusername));
                    }
                    // The type 10 result is sorted by the same keys as this method's other three
                    // queries.
                    vSql4 = vSql4 + " order by ndpid, NSERIALNO, NTRANSACTION, NSUBTRANSACTION  ";
                }
                else
                {
                    // This placeholder keeps the DP-id column layout when type 10 is not
                    // requested.
                    vSql4 = "select 0 as ndpid, ";
                    vSql4 += "   0 as nfirmnumber,  ";
                    vSql4 += "   ' ' as NSERIALNO, ";
                    vSql4 += "   0 as NTRANSACTION, ";
                    vSql4 += "   0 as NSUBTRANSACTION, ";
                    vSql4 += "   null as ddateofissue, ";
                    vSql4 += "   null as dexecutiondate, ";
                    vSql4 += "   0 as nfiletype, ";
                    vSql4 += "   ' ' as cclientboid, ";
                    vSql4 += "   0 as nquantity, ";
                    vSql4 += "   0 as NQUANTITYPASSED, ";
                    vSql4 += "   0 as nentrymethod, ";
                    vSql4 += "   ' ' as CSETTLEMENTTYPE, ";
                    vSql4 += "   ' ' as ccmid, ";
                    vSql4 += "   0 as NBATCHNO, ";
                    vSql4 += "   ' ' as CEARLYPAYINBOID, ";
                    vSql4 += "   ' ' as CINSTRUCTIONREFERENCENO, ";
                    vSql4 += "   ' ' as CMAKER, ";
                    vSql4 += "   ' ' as CCHECKER, ";
                    vSql4 += "   ' ' as CRECHECKER, ";
                    vSql4 += "   ' ' as CISINCODE, ";
                    vSql4 += "   ' ' as CCOUNTERCDSLBOID, ";
                    vSql4 += "   ' ' as CCOUNTERBOID, ";
                    vSql4 += "   ' ' as CCOUNTERDPID, ";
                    vSql4 += "   ' ' as cclientname, ";
                    vSql4 += "   ' ' as cisinshortname, ";
                    vSql4 += "  ' '  as crecoserialno from tblonmarket where ddateofissue='01-jan-1980'  and nfirmnumber=-1  ";
                }
                // The same procedure, argument order and cursor setup as the other report methods,
                // with this method's queries passed in.
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientholdingquery");
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(cmd, "", DbType.String, vSql);
                currentDatabase.AddInParameter(cmd, "", DbType.String, vSql2);
                currentDatabase.AddInParameter(cmd, "icholdingsql2", DbType.String, "");
                currentDatabase.AddInParameter(cmd, "icclientledger", DbType.String, vSql3);
                currentDatabase.AddInParameter(cmd, "icreportnote", DbType.String, vSql4);
                currentDatabase.AddInParameter(cmd, "icclientaddr", DbType.String, vSql5);


                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_fourth_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_fifth_table");

                // The result sets are named in order, as in the other report methods.
                String[] Result = { "TblOnMrk", "TblOffMrk", "TblInterdepo", "TblEarlyPay", "TblMain" };
                currentDatabase.LoadDataSet(cmd, result, Result);
            }
            catch (Exception e)
            {
                // Failures go to DALException.SendException; if it returns, the DataSet is
                // returned as it stands.
                DALException.SendException(e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            // The caller receives the DataSet with whatever tables LoadDataSet added.
            return result;

        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal
        /// </summary>
        /// <param name="vValue">vValue</param>
        /// <returns></returns>
        private static string EscapeSqlText(string vValue)
        {
            // Doubling each single quote keeps the value inside its quoted literal: O'Brien
            // becomes O''Brien. A null stays null, and string.Format writes a null argument as
            // empty text.
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds a parenthesised list of codes as quoted SQL literals
        /// </summary>
        /// <param name="vList">vList</param>
        /// <returns></returns>
        private static string BuildSqlInList(string vList)
        {
            // Callers only reach this method after checking that the value is not null or blank; a
            // null argument would fail here at Trim.
            string vBody = vList.Trim();
            // One outer pair of parentheses is removed if present, so '(a,b)' and 'a,b' yield the
            // same items.
            if (vBody.StartsWith("(") && vBody.EndsWith(")"))
                vBody = vBody.Substring(1, vBody.Length - 2);
            // Each item is rebuilt from scratch, so the returned list only ever contains quoted
            // literals or plain digit strings.
            List<string> vItems = new List<string>();
            // The split is on every comma, including commas inside quotes, so the quoted value
            // 'a,b' becomes two items.
            foreach (string vPart in vBody.Split(','))
            {
                // Spaces around each item are trimmed, so '12 , 34' gives the items 12 and 34.
                string vItem = vPart.Trim();
                // An item already in quotes is unwrapped, has its doubled quotes collapsed and is
                // escaped again, so 'O''K' comes out as 'O''K'. Items made only of ASCII digits
                // stay bare, and anything else is quoted. For example, ('A1', 12, O'K) becomes
                // ('A1',12,'O''K').
                if (vItem.Length >= 2 && vItem.StartsWith("'") && vItem.EndsWith("'"))
                    vItems.Add("'" + EscapeSqlText(vItem.Substring(1, vItem.Length - 2).Replace("''", "'")) + "'");
                else if (vItem.Length > 0 && vItem.All(c => c >= '0' && c <= '9'))
                    vItems.Add(vItem);
                else
                    vItems.Add("'" + EscapeSqlText(vItem) + "'");
            }
            // The items are joined with commas and no spaces, and the whole list is wrapped in
            // parentheses so it can follow IN directly; an empty list produces ('').
            return "(" + string.Join(",", vItems) + ")";
        }
    }
}
