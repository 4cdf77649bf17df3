/*
 * Builds Oracle SQL text for three report queries on instruction-slip booklets and runs each
 * through the inherited currentDatabase. GetSingleClientList fills a caller-supplied reader with
 * the distinct clients issued a booklet in a date range. GetRptCheqBookIssueInfo returns one row
 * per booklet, with counts from database functions and the second and third holder names.
 * GetChqIssueZoomData returns the instruction rows for one client within a serial range. Text
 * values are spliced into the SQL after EscapeSql doubles their quotes, and a client list is
 * rebuilt by BuildInList. Branch users get an extra branch-code subquery built from the current
 * user's login name and financial year.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.Common;
using DAL;
using Oracle.ManagedDataAccess.Client;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Reports;

namespace DAL.Reports
{
    /// <summary>
    /// Sealed data-access class whose methods share no state beyond the current user held by
    /// DALBase, so each call builds and runs its own command.
    /// </summary>
    public sealed class ReportChqbookIssueInfoDAL : DALBase
    {
        /// <summary>
        /// Methods below read CurrUserObj to decide on the branch restriction and to take the login
        /// name and financial year.
        /// </summary>
        public ReportChqbookIssueInfoDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; null is passed through as null.
        /// </summary>
        private static string EscapeSql(string vValue)
        {
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        /// <summary>
        /// Parses a parenthesised, comma-separated client list and rebuilds it as a list of quoted
        /// literals. Example: " ('A1', 'B''2' ,C3) " gives ('A1','B''2','C3'), because unquoted
        /// spaces are dropped, a doubled quote inside quotes yields one quote, and EscapeSql
        /// doubles it again. An input of "()" gives ('').
        /// </summary>
        private static string BuildInList(string vList)
        {
            string l_List = vList.Trim();
            // Anything shorter than two characters or not wrapped in parentheses is rejected
            // before parsing.
            if (l_List.Length < 2 || l_List[0] != '(' || l_List[l_List.Length - 1] != ')')
                throw new ArgumentException("Invalid client list.");

            List<string> l_Items = new List<string>();
            StringBuilder l_Item = new StringBuilder();
            bool l_InQuote = false;
            // Walks only the characters between the outer parentheses.
            for (int i = 1; i < l_List.Length - 1; i++)
            {
                char c = l_List[i];
                if (c == '\'')
                {
                    // Only inside a quoted item, and only when the next character is still within
                    // the parentheses, is a pair of quotes read as one literal quote; otherwise
                    // the quote toggles quoting.
                    if (l_InQuote && i + 1 < l_List.Length - 1 && l_List[i + 1] == '\'')
                    {
                        l_Item.Append('\'');
                        // Skips the second quote of the pair so it does not toggle quoting.
                        i++;
                    }
                    else
                        l_InQuote = !l_InQuote;
                }
                else if (!l_InQuote && c == ',')
                {
                    // A comma outside quotes ends the current item, which is escaped and wrapped
                    // in quotes.
                    l_Items.Add("'" + EscapeSql(l_Item.ToString()) + "'");
                    // Clears the builder for the next item.
                    l_Item.Length = 0;
                }
                else if (l_InQuote || !char.IsWhiteSpace(c))
                    l_Item.Append(c);
            }
            // An unclosed quote means the list is malformed, so it is rejected rather than
            // rebuilt.
            if (l_InQuote)
                throw new ArgumentException("Invalid client list.");
            // The last item has no trailing comma, so it is added after the loop; this also makes
            // an empty list yield one empty literal.
            l_Items.Add("'" + EscapeSql(l_Item.ToString()) + "'");

            return "(" + string.Join(",", l_Items) + ")";
        }

        /// <summary>
        /// Fills vBorrowReader with each distinct client holding a booklet issued between DFROMDATE
        /// and DTODATE inclusive; the method itself returns nothing.
        /// </summary>
        public void GetSingleClientList(RCheqbookIssueInfoSC vRCheqbookIssueInfoSC, BorrowReader vBorrowReader)
        {
            string l_StrSql = string.Empty;
            DbCommand l_dbCommand = null;

            try
            {
                // Distinct collapses clients who received several booklets in the range into one
                // row.
                l_StrSql = "select distinct tblclientchq.cclientboid as cClientBoId, tblclientchq.nfirmnumber as nfirmnumber, tblclmast.cclientname as cClientName, tblclmast.cbranchcode as cBranchCode, tblclmast.cfamilycode as cFamilyCode ";
                l_StrSql += string.Format(" from tblclientchq ,tblclmast where tblclientchq.nfirmnumber= {0} ", vRCheqbookIssueInfoSC.NFIRMNUMBER);
                l_StrSql += string.Format(" and tblclientchq.nfirmnumber = tblclmast.nfirmnumber and tblclientchq.cclientboid = tblclmast.cclientboid  ");
                // Dates are written as dd/MM/yyyy text and read back by to_date with the matching
                // Oracle mask, so 5 March 2024 travels as 05/03/2024.
                l_StrSql += string.Format(" and tblClientchq.dIssuedon >= to_date('{0}','dd/mm/yyyy') and tblClientchq.dIssuedon <= to_date('{1}','dd/mm/yyyy') ", vRCheqbookIssueInfoSC.DFROMDATE.ToString("dd/MM/yyyy"), vRCheqbookIssueInfoSC.DTODATE.ToString("dd/MM/yyyy"));

                // For branch logins, clients are limited to branch codes listed for this operator
                // in tblInternetUser for the firm and financial year, plus sub-branches in
                // tbliesubbranch flagged Callowdplogin = 'Y'.
                if (this.CurrUserObj.IsBranchLogin == "Y")
                {
                    l_StrSql += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSql(this.CurrUserObj.CFINANCIALYEAR), vRCheqbookIssueInfoSC.NFIRMNUMBER, EscapeSql(this.CurrUserObj.LoginName));
                    // The closing parenthesis here ends the subquery opened on the previous line,
                    // so the two appends must stay together.
                    l_StrSql += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y' ) ", vRCheqbookIssueInfoSC.NFIRMNUMBER, EscapeSql(this.CurrUserObj.LoginName));
                }

                // The command is disposed in the finally block once execution returns, whether or
                // not it failed.
                l_dbCommand = currentDatabase.GetSqlStringCommand(l_StrSql);

                //Populate the reader
                this.currentDatabase.ExecuteReader(l_dbCommand, vBorrowReader, true);
            }
            catch (Exception exp)
            {
                // Any failure while building or running the query is passed to
                // DALException.SendException.
                DALException.SendException(exp);
            }
            finally
            {
                if (l_dbCommand != null)
                    l_dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Returns one row per booklet issued to a client in the date range, narrowed by the
        /// optional filters and the branch restriction and sorted as NSORTORDER asks.
        /// </summary>
        public DataTable GetRptCheqBookIssueInfo(RCheqbookIssueInfoSC vRCheqbookIssueInfoSC)
        {
            // Declaration and Initialization
            string l_StrSql = string.Empty;
            // Stays null until ExecuteDataSet returns; the final return reads its first table.
            DataSet l_dsCheqIssueInstructionList = null;
            DbCommand l_dbCommand = null;

            // NEndChq is the last slip number in the booklet: a booklet starting at 101 with 25
            // leaflets ends at 101 + (25 - 1) = 125.
            try
            {
                //Query preparation
                l_StrSql = "Select tblClientchq.nBooknumber as NBookNo,chr(160) || to_char(tblClientchq.dIssuedon,'dd/MM/yyyy') as CIssueDate,chr(160) || tblClmast.cClientboid as CClientBOID, tblClmast.cClientname as CClientName, tblClmast.cBranchcode as CBranch,tblclientchq.cslipno, tblClientchq.nStartChequeno as NStartChq, tblClientchq.nStartChequeno + (tblClientchq.nTotalcheques-1) as NEndChq,tblClientchq.nTotalcheques as NLeaflets, ";
                // Each database function call takes the firm, client, slip number and the
                // booklet's first and last slip numbers; the final numeric argument differs per
                // call and its result is returned under the alias given on the following line.
                l_StrSql += string.Format("dpcdsl.pk_reportquery.fn_instruction( {0}, tblClmast.cClientboid, tblclientchq.cslipno,tblclientchq.nstartchequeno, ", vRCheqbookIssueInfoSC.NFIRMNUMBER);
                l_StrSql += string.Format("tblclientchq.nstartchequeno + tblclientchq.ntotalcheques - 1, 3) as NOnMkt, ");
                l_StrSql += string.Format("dpcdsl.pk_reportquery.fn_instruction(  {0}, tblClmast.cClientboid, tblclientchq.cslipno,tblclientchq.nstartchequeno,", vRCheqbookIssueInfoSC.NFIRMNUMBER);
                l_StrSql += string.Format("tblclientchq.nstartchequeno + tblclientchq.ntotalcheques - 1, 5) as NOffMkt, ");
                l_StrSql += string.Format("dpcdsl.pk_reportquery.fn_instruction( {0}, tblClmast.cClientboid,tblclientchq.cslipno, tblclientchq.nstartchequeno, ", vRCheqbookIssueInfoSC.NFIRMNUMBER);
                l_StrSql += string.Format("tblclientchq.nstartchequeno + tblclientchq.ntotalcheques - 1, 4) as NInterDp, ");
                l_StrSql += string.Format("dpcdsl.pk_reportquery.fn_instruction( {0}, tblClmast.cClientboid, tblclientchq.cslipno,tblclientchq.nstartchequeno, ", vRCheqbookIssueInfoSC.NFIRMNUMBER);
                l_StrSql += string.Format("tblclientchq.nstartchequeno + tblclientchq.ntotalcheques - 1, 10) as NEarly, ");
                // The two columns from fn_stopinstruction differ only in their final argument and
                // are returned as NStop and NDistroy.
                l_StrSql += string.Format("dpcdsl.pk_reportquery.fn_stopinstruction( {0}, tblClmast.cClientboid, tblclientchq.cslipno,tblclientchq.nstartchequeno, ", vRCheqbookIssueInfoSC.NFIRMNUMBER);
                l_StrSql += string.Format("tblclientchq.nstartchequeno + tblclientchq.ntotalcheques - 1, 99) as NStop, ");
                l_StrSql += string.Format("dpcdsl.pk_reportquery.fn_stopinstruction( {0}, tblClmast.cClientboid, tblclientchq.cslipno,tblclientchq.nstartchequeno, ", vRCheqbookIssueInfoSC.NFIRMNUMBER);
                l_StrSql += string.Format("tblclientchq.nstartchequeno + tblclientchq.ntotalcheques - 1, 98) as NDistroy,  ");
                l_StrSql += string.Format("tblclientchq.coperator as cmaker,tblclientchq.cchecker, ");
                // The second holder's name joins suffix, title, first, middle and last names, each
                // trimmed, with single spaces between them; the outer trim removes leading or
                // trailing spaces.
                l_StrSql += string.Format("trim(trim(nvl(tblcuststholder.cshsuffix,''))||' '||trim(nvl(tblcuststholder.cshtitle,''))||' '||trim(nvl(tblcuststholder.cshfirstname,''))||' '|| trim(nvl(tblcuststholder.cshmiddlename,'')) ||' '|| trim(nvl(tblcuststholder.cshlastname,'')))  as cClientShName, ");
                l_StrSql += string.Format("trim(trim(nvl(tblcuststholder.cthsuffix,''))||' '||trim(nvl(tblcuststholder.cthtitle,''))||' '||trim(nvl(tblcuststholder.cthfirstname,''))||' '||trim(nvl(tblcuststholder.cthmiddlename,''))||' '||trim(nvl(tblcuststholder.cthlastname,''))) as cClientThName ");
                // Booklets are tied to the client master on both client id and firm, and only
                // those of the requested firm issued in the inclusive date range are kept.
                l_StrSql += string.Format("From tblClmast tblClmast, tblClientchq tblClientchq,tblcuststholder Where tblClientchq.cclientboid = tblClmast.cClientboid And tblClientchq.nFirmnumber = tblClmast.nFirmnumber And tblClientchq.nFirmnumber = {0} and tblClientchq.dIssuedon >= to_date('{1}','dd/mm/yyyy') ", vRCheqbookIssueInfoSC.NFIRMNUMBER, vRCheqbookIssueInfoSC.DFROMDATE.ToString("dd/MM/yyyy"));
                l_StrSql += string.Format("And tblClientchq.dIssuedon <= to_date('{0}','dd/mm/yyyy') ", vRCheqbookIssueInfoSC.DTODATE.ToString("dd/MM/yyyy"));
                // The (+) outer joins keep booklets whose client has no tblcuststholder row; the
                // holder name columns are then empty.
                l_StrSql += string.Format(" and tblClmast.cclientboid = tblcuststholder.cClientboid(+)  ");
                l_StrSql += string.Format(" And tblClmast.nFirmnumber = tblcuststholder.nFirmnumber(+)  ");

                //Client id range filter
                if (!string.IsNullOrWhiteSpace(vRCheqbookIssueInfoSC.CFROMCLIENTID) && !string.IsNullOrWhiteSpace(vRCheqbookIssueInfoSC.CTOCLIENTID) && vRCheqbookIssueInfoSC.CODE)
                {
                    // The id range applies only when both bounds are non-blank and CODE is set;
                    // both ends are inclusive and compared as text.
                    l_StrSql += string.Format(" And (tblClmast.cClientboid >= '{0}' ", EscapeSql(vRCheqbookIssueInfoSC.CFROMCLIENTID));
                    l_StrSql += string.Format(" And tblClmast.cClientboid <= '{0}' )", EscapeSql(vRCheqbookIssueInfoSC.CTOCLIENTID));
                }

                //Client name filter
                if (!string.IsNullOrWhiteSpace(vRCheqbookIssueInfoSC.CFROMCLIENTNAME) && !string.IsNullOrWhiteSpace(vRCheqbookIssueInfoSC.CTOCLIENTNAME) && vRCheqbookIssueInfoSC.ALPHA)
                {
                    // The name range likewise needs both bounds and ALPHA, and compares names as
                    // text with inclusive ends.
                    l_StrSql += string.Format(" And (tblClmast.cClientname >= '{0}' ", EscapeSql(vRCheqbookIssueInfoSC.CFROMCLIENTNAME));
                    l_StrSql += string.Format(" And tblClmast.cClientname <= '{0}' )", EscapeSql(vRCheqbookIssueInfoSC.CTOCLIENTNAME));
                }

                //Multiple client selection filter
                if (!string.IsNullOrWhiteSpace(vRCheqbookIssueInfoSC.UDSClients) && vRCheqbookIssueInfoSC.UDS)
                {
                    // The UDS list goes through BuildInList, so a malformed list raises
                    // ArgumentException before any query runs; the three filters can be combined
                    // and are joined with AND.
                    l_StrSql += string.Format(" And  tblClmast.cClientboid  in {0} ", BuildInList(vRCheqbookIssueInfoSC.UDSClients));
                }

                // Same branch restriction as in GetSingleClientList, so the two methods return
                // consistent client sets for a branch user.
                if (this.CurrUserObj.IsBranchLogin == "Y")
                {
                    l_StrSql += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", EscapeSql(this.CurrUserObj.CFINANCIALYEAR), vRCheqbookIssueInfoSC.NFIRMNUMBER, EscapeSql(this.CurrUserObj.LoginName));
                    l_StrSql += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y' ) ", vRCheqbookIssueInfoSC.NFIRMNUMBER, EscapeSql(this.CurrUserObj.LoginName));
                }


                //Sortorder
                if (vRCheqbookIssueInfoSC.NSORTORDER == 1)
                    l_StrSql += string.Format(" order by tblClmast.cClientname  ");
                else
                    l_StrSql += string.Format(" order by tblClmast.cClientboid  ");

                // ExecuteDataSet returns the rows as a DataSet whose first table is returned.
                l_dbCommand = currentDatabase.GetSqlStringCommand(l_StrSql);
                l_dsCheqIssueInstructionList = currentDatabase.ExecuteDataSet(l_dbCommand);
            }
            catch (Exception exp)
            {
                // Failures are passed to DALException.SendException, as in the other methods.
                DALException.SendException(exp);
            }
            finally
            {
                if (l_dbCommand != null)
                    l_dbCommand.Dispose();
            }
            // Only the first table of the returned set is used.
            return l_dsCheqIssueInstructionList.Tables[0];
        }

        /// <summary>
        /// Returns the instruction rows for one client within an inclusive serial range, chosen by
        /// vOption: OnMarket, OffMarket, Interdepository, EarlyPayin, All or AllClosure, compared
        /// case-sensitively.
        /// </summary>
        public DataTable GetChqIssueZoomData(long vFirmnumber, string vClientid, long vFromslipno, long vToslipno, string vOption)
        {
            string l_Strsql = string.Empty;
            DataSet l_dsChqinforamation = null;
            DbCommand l_dbCommand = null;
            // The client id is escaped once and reused in every branch below.
            string l_Clientid = EscapeSql(vClientid);

            try
            {
                // The empty DataSet is replaced by the result of ExecuteDataSet.
                l_dsChqinforamation = new DataSet();


                //OnMarket Instruction
                if (vOption == "OnMarket" || vOption == "All")
                {
                    // Serial numbers are returned as text: a negative serial reads Closure and any
                    // other is converted with to_char, so -3 gives Closure and 42 gives 42.
                    l_Strsql = string.Format("Select tblonmarket.cslipno,decode(sign(tblonmarket.NSERIALNO),-1,'Closure',to_char(tblonmarket.NSERIALNO)) as nSerialno, ");
                    l_Strsql += string.Format("  tblOnmarket.dDateofissue,tblOnmarket.dExecutiondate,tblOnmarket.cIsincode, ");
                    l_Strsql += string.Format("   dpcdsl.fn_getname({0}, tblOnmarket.cIsincode, 'Isin') as Isinname, ", vFirmnumber);
                    l_Strsql += string.Format("  tblOnmarket.nQuantity,'On Market' as Instructiontype ");
                    l_Strsql += string.Format(" From tblOnmarket tblOnmarket ");
                    l_Strsql += string.Format(" Where tblOnmarket.nFirmnumber = {0} ", vFirmnumber);
                    l_Strsql += string.Format(" and tblOnmarket.cclientboid= '{0}' ", l_Clientid);
                    l_Strsql += string.Format("  And tblOnmarket.nFiletype = 3 ");
                    l_Strsql += string.Format("  And tblOnmarket.nSerialno >= {0} and tblOnmarket.nSerialno <= {1} ", vFromslipno, vToslipno);
                    // Each branch in this group keeps only rows with cPoainstruction = 'N'.
                    l_Strsql += string.Format("  And tblOnmarket.cPoainstruction = 'N' ");
                }


                //OffMarket Instruction
                if (vOption == "OffMarket" || vOption == "All")
                {
                    // With All, each branch after the first is prefixed by Union; the on-market
                    // branch assigns the string, so it always starts the query.
                    if (vOption == "All")
                        l_Strsql += string.Format(" Union ");
                    l_Strsql += string.Format(" Select tblOffmarket.cslipno,decode(sign(tbloffmarket.NSERIALNO), -1,'Closure', to_char(tbloffmarket.NSERIALNO)) as nSerialno, ");
                    l_Strsql += string.Format("       tblOffmarket.dDateofissue,tblOffmarket.dExecutiondate,tblOffmarket.cIsincode, ");
                    l_Strsql += string.Format("       dpcdsl.fn_getname({0}, tblOffmarket.cIsincode, 'Isin') as Isinname, ", vFirmnumber);
                    l_Strsql += string.Format("       tblOffmarket.nQuantity,'Off Market' as Instructiontype ");
                    l_Strsql += string.Format("  From tblOffmarket tblOffmarket ");
                    l_Strsql += string.Format(" Where tblOffmarket.nFirmnumber = {0} ", vFirmnumber);
                    l_Strsql += string.Format(" and tblOffmarket.cclientboid= '{0}' ", l_Clientid);
                    l_Strsql += string.Format("   And tblOffmarket.nSerialno >= {0} and tblOffmarket.nSerialno <= {1} ", vFromslipno, vToslipno);
                    l_Strsql += string.Format("   And tblOffmarket.cPoainstruction = 'N' ");
                }


                //InterDepository Instruction
                if (vOption == "Interdepository" || vOption == "All")
                {
                    if (vOption == "All")
                        l_Strsql += string.Format(" Union ");
                    l_Strsql += string.Format("Select tblInterdepository.cslipno,decode(sign(tblinterdepository.NSERIALNO),-1,'Closure', to_char(tblinterdepository.NSERIALNO)) as nSerialno, ");
                    l_Strsql += string.Format("       tblInterdepository.dDateofissue,tblInterdepository.dExecutiondate, ");
                    l_Strsql += string.Format("       tblInterdepository.cIsincode,dpcdsl.fn_getname({0}, tblInterdepository.cIsincode, 'Isin') as Isinname, ", vFirmnumber);
                    l_Strsql += string.Format("       tblInterdepository.nQuantity,'InterDepository' as Instructiontype ");
                    l_Strsql += string.Format("  From tblInterdepository tblInterdepository ");
                    l_Strsql += string.Format(" Where tblInterdepository.nFirmnumber = {0} ", vFirmnumber);
                    l_Strsql += string.Format("   and tblInterdepository.cclientboid= '{0}' ", l_Clientid);
                    l_Strsql += string.Format("   And tblInterdepository.nSerialno >= {0} and tblInterdepository.nSerialno <= {1} ", vFromslipno, vToslipno);
                    l_Strsql += string.Format("   And tblInterdepository.cPoainstruction = 'N' ");
                }

                //EarlyPayin Instruction
                if (vOption == "EarlyPayin" || vOption == "All")
                {
                    // Early payin rows are tblOnmarket rows with nFiletype 10; the on-market
                    // branch keeps only nFiletype 3, so under All these rows appear once.
                    if (vOption == "All")
                        l_Strsql += string.Format(" Union ");
                    l_Strsql += string.Format("Select tblOnmarket.cslipno,decode(sign(tblonmarket.NSERIALNO),-1,'Closure',to_char(tblonmarket.NSERIALNO)) as nSerialno, ");
                    l_Strsql += string.Format("       tblOnmarket.dDateofissue,tblOnmarket.dExecutiondate, ");
                    l_Strsql += string.Format("       tblOnmarket.cIsincode, dpcdsl.fn_getname({0}, tblOnmarket.cIsincode, 'Isin') as Isinname, ", vFirmnumber);
                    l_Strsql += string.Format("       tblOnmarket.nQuantity,'Early Payin' as Instructiontype ");
                    l_Strsql += string.Format("  From tblOnmarket tblOnmarket ");
                    l_Strsql += string.Format(" Where tblOnmarket.nFirmnumber = {0} ", vFirmnumber);
                    l_Strsql += string.Format("   and tblOnmarket.cclientboid= '{0}' ", l_Clientid);
                    l_Strsql += string.Format("   And tblOnmarket.nFiletype = 10 ");
                    l_Strsql += string.Format("   And tblOnmarket.nSerialno >={0} and tblOnmarket.nSerialno <= {1} ", vFromslipno, vToslipno);
                    l_Strsql += string.Format("   And tblOnmarket.cPoainstruction = 'N'");
                }



                //AllClosure Instruction
                if (vOption == "AllClosure")
                {
                    // AllClosure assigns the string afresh and selects only negative serials, so
                    // vFromslipno and vToslipno are not used and none of these branches filters on
                    // cPoainstruction.
                    l_Strsql = string.Format("Select tblOnmarket.cslipno,decode(sign(tblonmarket.NSERIALNO),-1,'Closure',to_char(tblonmarket.NSERIALNO)) as nSerialno, ");
                    l_Strsql += string.Format("  tblOnmarket.dDateofissue,tblOnmarket.dExecutiondate,tblOnmarket.cIsincode, ");
                    l_Strsql += string.Format("   dpcdsl.fn_getname({0}, tblOnmarket.cIsincode, 'Isin') as Isinname, ", vFirmnumber);
                    l_Strsql += string.Format("  tblOnmarket.nQuantity,'On Market' as Instructiontype ");
                    l_Strsql += string.Format(" From tblOnmarket tblOnmarket ");
                    l_Strsql += string.Format(" Where tblOnmarket.nFirmnumber = {0} ", vFirmnumber);
                    l_Strsql += string.Format("   and tblOnmarket.cclientboid= '{0}' ", l_Clientid);
                    // Only the first AllClosure branch restricts tblOnmarket to nFiletype 3; the
                    // early payin branch below restricts it to nFiletype 10.
                    l_Strsql += string.Format("  And tblOnmarket.nFiletype = 3 ");
                    l_Strsql += string.Format("  And tblOnmarket.nSerialno<0 ");
                    l_Strsql += string.Format(" Union ");
                    l_Strsql += string.Format(" Select tblOffmarket.cslipno,decode(sign(tbloffmarket.NSERIALNO), -1,'Closure', to_char(tbloffmarket.NSERIALNO)) as nSerialno, ");
                    l_Strsql += string.Format("       tblOffmarket.dDateofissue,tblOffmarket.dExecutiondate,tblOffmarket.cIsincode, ");
                    l_Strsql += string.Format("       dpcdsl.fn_getname({0}, tblOffmarket.cIsincode, 'Isin') as Isinname, ", vFirmnumber);
                    l_Strsql += string.Format("       tblOffmarket.nQuantity,'Off Market' as Instructiontype ");
                    l_Strsql += string.Format("  From tblOffmarket tblOffmarket ");
                    l_Strsql += string.Format(" Where tblOffmarket.nFirmnumber = {0} ", vFirmnumber);
                    l_Strsql += string.Format(" and tblOffmarket.cclientboid= '{0}' ", l_Clientid);
                    l_Strsql += string.Format(" And tblOffmarket.nSerialno<0 ");
                    l_Strsql += string.Format(" Union ");
                    l_Strsql += string.Format("Select tblInterdepository.cslipno,decode(sign(tblinterdepository.NSERIALNO),-1,'Closure', to_char(tblinterdepository.NSERIALNO)) as nSerialno, ");
                    l_Strsql += string.Format("       tblInterdepository.dDateofissue,tblInterdepository.dExecutiondate, ");
                    l_Strsql += string.Format("       tblInterdepository.cIsincode,dpcdsl.fn_getname({0}, tblInterdepository.cIsincode, 'Isin') as Isinname, ", vFirmnumber);
                    l_Strsql += string.Format("       tblInterdepository.nQuantity,'InterDepository' as Instructiontype ");
                    l_Strsql += string.Format("  From tblInterdepository tblInterdepository ");
                    l_Strsql += string.Format(" Where tblInterdepository.nFirmnumber = {0} ", vFirmnumber);
                    l_Strsql += string.Format("  and tblInterdepository.cclientboid= '{0}' ", l_Clientid);
                    l_Strsql += string.Format("  And tblInterdepository.nSerialno<0 ");
                    l_Strsql += string.Format(" Union ");
                    l_Strsql += string.Format("Select tblOnmarket.cslipno,decode(sign(tblonmarket.NSERIALNO),-1,'Closure',to_char(tblonmarket.NSERIALNO)) as nSerialno, ");
                    l_Strsql += string.Format("       tblOnmarket.dDateofissue,tblOnmarket.dExecutiondate, ");
                    l_Strsql += string.Format("       tblOnmarket.cIsincode, dpcdsl.fn_getname({0}, tblOnmarket.cIsincode, 'Isin') as Isinname, ", vFirmnumber);
                    l_Strsql += string.Format("       tblOnmarket.nQuantity,'Early Payin' as Instructiontype ");
                    l_Strsql += string.Format("  From tblOnmarket tblOnmarket ");
                    l_Strsql += string.Format(" Where tblOnmarket.nFirmnumber = {0} ", vFirmnumber);
                    l_Strsql += string.Format("   and tblOnmarket.cclientboid= '{0}' ", l_Clientid);
                    l_Strsql += string.Format("   And tblOnmarket.nFiletype = 10 ");
                    l_Strsql += string.Format("   And tblOnmarket.nSerialno<0 ");
                }

                //OrderBy Clause
                l_Strsql += string.Format(" order by 1,2, 6,8 ");

                // The finished text is run as one command; Union also removes rows that are
                // identical across branches.
                l_dbCommand = currentDatabase.GetSqlStringCommand(l_Strsql);
                l_dsChqinforamation = currentDatabase.ExecuteDataSet(l_dbCommand);
            }
            catch (Exception exp)
            {
                // Failures are passed to DALException.SendException, as in the other methods.
                DALException.SendException(exp);
            }
            finally
            {
                if (l_dbCommand != null)
                    l_dbCommand.Dispose();
            }
            // Returns the first table of the result set.
            return l_dsChqinforamation.Tables[0];
        }
    }
}
