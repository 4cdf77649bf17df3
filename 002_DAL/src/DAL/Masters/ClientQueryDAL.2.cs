/*
 * Builds client searches over the master table TBLCDSLCLMAST and its related tables. It also runs
 * three stored procedures and one utility call for the same screen. GetQueryClients turns the
 * chosen columns and criteria into SQL text in two parallel forms: a full select with display
 * columns, and a parenthesised subquery that yields only cclientboid under the same tables and
 * filters. The full text is kept in vCQueryString for GetQueryString, so that getter reflects only
 * the most recent build that reached the storing step. GetClientList returns a DataTable or null,
 * while the other query methods hand their rows to a caller-supplied BorrowReader, and every catch
 * passes the exception to DALException.SendException.
 */
using DAL;

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters.Client;
using System.Data;


namespace DAL.Masters
{
    /// <summary>
    /// DALBase supplies currentDatabase and CurrUserObj, which the query methods here use. The only
    /// instance state is vCQueryString, so an instance remembers the text of the last query it
    /// built.
    /// </summary>
    public sealed class ClientQueryDAL : DALBase
    {
        #region Instance Variables:
        /// <summary>
        /// Assigned only near the end of GetQueryClients. It is empty on a new instance. It keeps
        /// its earlier value when a call returns early for lack of select items, or fails before
        /// the assignment.
        /// </summary>
        private string vCQueryString = string.Empty;
        #endregion
        #region Constructor:
        /// <summary>
        /// The user object is held by the base class. Its IsBranchLogin, CFINANCIALYEAR and
        /// LoginName values are read later to narrow results for branch logins.
        /// </summary>
        public ClientQueryDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }
        #endregion
        #region Instance Methods

        /// <summary>
        /// Returns the table that the utility's GetBoSingle builds for the firm, date range and BO
        /// id. It returns null when the status text written back does not start with "OK", and also
        /// when any exception occurs, so the return value alone cannot tell those failures apart.
        /// </summary>
        public System.Data.DataTable GetClientList(int vFirmnumber, DateTime vFromdate, DateTime vTodate, string vBoid)
        {
            string lcError = string.Empty;
            try
            {
                TelraVio.Utility lo = new TelraVio.Utility();
                // The utility works on the same connection as the rest of this DAL, so the
                // connection is assigned before GetBoSingle is called.
                lo.OraConnection = currentDatabase;
                // Only an exact "Y" in IsBranchLogin becomes true; "y", null or any other value is
                // passed as false. lcError starts empty and is written by the callee through ref.
                System.Data.DataTable Table = lo.GetBoSingle(vFirmnumber, vFromdate, vTodate, vBoid, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref lcError, false);
                // Only the first two characters of the trimmed status decide the result: "OK"
                // followed by any text returns the table, and anything else returns null. A status
                // shorter than two characters, including the empty string it started as, makes
                // Substring throw, and the catch below turns that into null as well.
                if (lcError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return Table;
                }
            }
            catch (Exception ex)
            {
                // After reporting, null is returned, which is the same value a failed status check
                // gives.
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Runs the column-list procedure for a firm and passes its single cursor to vBorrowReader.
        /// The parameter mapping is crossed in name: vQuery1 is bound to "lcQuery" while vQuery2 is
        /// bound to "icQuery1", so the C# names and the procedure's names do not line up by number.
        /// </summary>
        public void GetClientQueryColumns(int vFirmNumber,string vQuery1,string vCalledFrom, string vQuery2, BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;
            string dt2 = string.Empty;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getclientquerycolumns");
                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(vDbCommand, "lcQuery", DbType.String, vQuery1);
                currentDatabase.AddInParameter(vDbCommand,"icCalledFrom",DbType.String,vCalledFrom);
                currentDatabase.AddInParameter(vDbCommand, "icQuery1", DbType.String, vQuery2);
                // The cursor name is passed as written and has to agree with the name the
                // procedure declares.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_table_1");

                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // vDbCommand is still null when building the command threw, hence the check.
                // Otherwise the command is disposed whether or not the call succeeded.
                if (vDbCommand != null) vDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal by doubling every single quote, so
        /// it's becomes it''s and is later wrapped as 'it''s'. Null passes through as null, which
        /// string concatenation renders as nothing, so the caller ends up with the empty literal
        /// ''.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Removes double quotes from text that is placed between double quotes as a column alias.
        /// A label such as Net "Gross" Value becomes Net Gross Value and cannot close the quoted
        /// alias early. Null is returned unchanged.
        /// </summary>
        private static string AliasText(string value)
        {
            return value == null ? null : value.Replace("\"", "");
        }

        /// <summary>
        /// Every table or column name that GetQueryClients splices into SQL as an identifier is
        /// checked here first: synonym_name, column_name, clookuptable, cshowcolumn and
        /// clookupcolumn. A name may hold only letters, digits, underscore, dollar, hash and dot.
        /// Anything else, such as a space, quote, comma or parenthesis, throws ArgumentException
        /// naming the value, which aborts the whole build. Null or empty names are skipped without
        /// error. char.IsLetterOrDigit accepts any Unicode letter or digit, not only ASCII ones.
        /// </summary>
        private static void CheckIdentifiers(ClientQueryColumnsSC column)
        {
            foreach (string name in new string[] { column.synonym_name, column.column_name, column.clookuptable, column.cshowcolumn, column.clookupcolumn })
            {
                if (string.IsNullOrEmpty(name)) continue;
                foreach (char c in name)
                {
                    // For example, "TBLCDSLCLMAST.cbranchcode" passes character by character,
                    // while "cbranchcode)" fails at the closing parenthesis.
                    if (!(char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '#' || c == '.'))
                    {
                        throw new ArgumentException("Invalid column or table name: " + name);
                    }
                }
            }
        }

        /// <summary>
        /// Accepts a criterion only when it is non-empty and made solely of the characters &lt;
        /// &gt; = ! ^ ~. Trimming those characters from both ends leaves nothing for a pure
        /// operator, while any other character stops the trim and survives. So "&gt;=" trims to ""
        /// and is returned unchanged, as does "&lt;&gt;". But "= 1" leaves " 1" and "&lt;a&gt;"
        /// leaves "a", and both of those throw.
        /// </summary>
        private static string ComparisonOperator(string value)
        {
            if (value.Length == 0 || value.Trim("<>=!^~".ToCharArray()).Length != 0)
            {
                throw new ArgumentException("Invalid criteria: " + value);
            }
            return value;
        }

        /// <summary>
        /// Builds the search SQL from the chosen columns and then runs it, passing rows to
        /// vBorrowReader. vCtempQuery gathers the full select, vKeyFields a parenthesised subquery
        /// returning only cclientboid with the same tables and filters, and lcFeesClause a WITH
        /// clause that is prepended only when the fee code appears in the query. vdteGrpBox adds an
        /// account-opening date range on TBLCDSLCLDETAILS from DFROMDATE and DTODATE. When Isexcel
        /// is set, the full select is only stored, and vKeyFields goes to a detail procedure
        /// instead.
        /// </summary>
        public void GetQueryClients(ClientQueryDataSC mClientQueryDataSC, List<ClientQueryColumnsSC> vClientQueryColumnsSC, bool vdteGrpBox, BorrowReader vBorrowReader)
        {

            DbCommand vDbCommand = null;
            string dt2 = string.Empty;
            string vCtempQuery = string.Empty;
            StringBuilder lcFeesCodeQuery = new StringBuilder();
            StringBuilder lcFeesClause = null;
            // Each filter added to the main query is mirrored here, so both texts select the same
            // clients. The text opens with a parenthesis so it reads as a subquery.
            StringBuilder vKeyFields=new StringBuilder();
            try
            {
                // Codes 34 and 39 are the double-quote and single-quote characters. doubleQuote
                // wraps column aliases and singleQuote wraps literal values throughout the method.
                int charCode = 34;
                char quoteChar = (char)charCode;
                string doubleQuote = quoteChar.ToString();
                charCode = 39;
                quoteChar = (char)charCode;
                string singleQuote = quoteChar.ToString();
                lcFeesClause = new StringBuilder();
                // Prefix for the column-driven query. It ends with ", " so the first select item
                // can follow it directly. The no-column branch replaces it entirely.
                vCtempQuery = "Select TBLCDSLCLMAST.cclientboid as " + doubleQuote + "BO ID" + doubleQuote + ",TBLCDSLCLMAST.cclientname " + doubleQuote + "BO Name" + doubleQuote + ", ";
               // Despite its name, this local holds the comma-separated select-list items, not a
               // table. The first item is stored bare and each later one is prefixed with a comma.
               string TBLCDSLCLMAST = string.Empty;
                string joinCondition = string.Empty;
                string condition = string.Empty;
                string criteriaOperator = string.Empty;
                string criteriaValue = string.Empty;
                // fromClause either stays empty or starts with " From ". CheckTable relies on that
                // prefix when it drops the first five characters.
                string fromClause = string.Empty;
                // Every piece added to whereClause begins with "and", because the opening "where
                // TBLCDSLCLMAST.nfirmnumber = ..." is written after the loop.
                string whereClause = string.Empty;
                // The table the current column needs in FROM: the column's own table, or its
                // lookup table when the two differ. It carries over to the next column when that
                // column does not set it.
                string tableorder = string.Empty;
                // Set by any TBLCDSLCLSMS column. Such columns add no select item in the loop;
                // their table and outer join are added after the loop.
                bool addsms = false;
                bool vccustomersubstatus = false;
                // Builds a WITH clause named tblclfees that pairs the firm's fee masters with each
                // client's fee assignment by firm and fee main code. Both sides are limited to
                // rows whose dtodate equals a fixed literal.
                lcFeesClause.AppendLine(" with tblclfees as (select tblcdslclfees.nfirmnumber,tblcdslclfees.cfeesmaincode,tblcdslclfees.cfeesdescription,tblcdslcustfee.cclientboid ");
                // The firm number is an int formatted straight into the text, so it needs no
                // quoting or escaping.
                lcFeesClause.AppendFormat(" from tblcdslclfees, tblcdslcustfee   where tblcdslclfees.nfirmnumber   = {0} ", mClientQueryDataSC.NFIRMNUMBER);
                lcFeesClause.AppendLine(" and tblcdslclfees.nfeescode = 2  and tblcdslclfees.dtodate = '31dec2999' ");
                lcFeesClause.AppendLine(" and tblcdslclfees.nfirmnumber = tblcdslcustfee.nfirmnumber   and tblcdslclfees.cfeesmaincode = tblcdslcustfee.cfeesmaincode      and tblcdslcustfee.dtodate = '31dec2999' ");
                // With the date box on, the fee rows are also limited to clients whose account
                // opening date in TBLCDSLCLDETAILS falls between DFROMDATE and DTODATE, through a
                // correlated exists. The dates are written as dd-MMM-yyyy text and left for the
                // database to convert.
                if (vdteGrpBox)
                {
                    // The NFIRMNUMBER argument on AppendFormat calls that have no {0} has no
                    // placeholder to fill, so it does not appear in the text; only calls
                    // containing {0} insert a value.
                    lcFeesClause.AppendFormat("  and exists (select 'x' from tblcdslcldetails ", mClientQueryDataSC.NFIRMNUMBER);
                    lcFeesClause.AppendFormat("     where TBLCDSLCLDETAILS.daccountopeningdate >= '{0}'", mClientQueryDataSC.DFROMDATE.ToString("dd-MMM-yyyy"));
                    lcFeesClause.AppendFormat("       and TBLCDSLCLDETAILS.daccountopeningdate <= '{0}'", mClientQueryDataSC.DTODATE.ToString("dd-MMM-yyyy"));
                    lcFeesClause.AppendFormat("       and tblcdslcldetails.nfirmnumber = {0} ", mClientQueryDataSC.NFIRMNUMBER);
                    lcFeesClause.AppendFormat("      and tblcdslcustfee.nfirmnumber = tblcdslcldetails.nfirmnumber  ", mClientQueryDataSC.NFIRMNUMBER);
                    lcFeesClause.AppendFormat("      and tblcdslcustfee.cclientboid = tblcdslcldetails.cclientboid)  ", mClientQueryDataSC.NFIRMNUMBER);
                }
                // This closes the WITH subquery. The clause is completed whether or not fees are
                // selected, and is attached to the query only at the end when it is needed.
                lcFeesClause.AppendFormat("    ) ", mClientQueryDataSC.NFIRMNUMBER);
                // With no columns chosen, the query is fixed: BO id, name, and a status text
                // decoded by CASE. Statuses A, C, I, Y, X and Q get labels. Any other value, or
                // null, yields a null status because the CASE has no else.
                if (vClientQueryColumnsSC.Count == 0)
                {
                    vCtempQuery = "select TBLCDSLCLMAST.cclientboid as "+ doubleQuote + "BO ID"+ doubleQuote + ",TBLCDSLCLMAST.cclientname as " + doubleQuote + " Client Name "  + doubleQuote + ",";
                    vCtempQuery += " case TBLCDSLCLMAST.cclientstatus ";               
                    vCtempQuery += "when 'A' then ";
                    vCtempQuery += "'Active' ";
                    vCtempQuery += "when 'C' then ";
                    vCtempQuery += "'Closed' ";
                    vCtempQuery += "when 'I' then ";
                    vCtempQuery += " 'Inactive' ";
                    vCtempQuery += "when 'Y' then ";
                    vCtempQuery += "'Pending For Activation' ";
                    vCtempQuery += "when 'X' then ";
                    vCtempQuery += "'To Be Closed' ";
                    vCtempQuery += "when 'Q' then ";
                    vCtempQuery += " 'Requested For Closure' ";
                    vCtempQuery += "end as "+doubleQuote+"Client Status"+doubleQuote+" ";
                    vCtempQuery += "from TBLCDSLCLMAST ";
                    // The key-field subquery starts here with the same FROM list as the main
                    // query.
                    vKeyFields.AppendLine(" ( select TBLCDSLCLMAST.cclientboid from TBLCDSLCLMAST ");
                    // Details is added to FROM only for the date range. Its join to the master and
                    // the range itself are appended after this branch.
                    if (vdteGrpBox)
                    {
                        vCtempQuery += ", TBLCDSLCLDETAILS ";
                        vKeyFields.AppendLine(", TBLCDSLCLDETAILS ");
                    }
                    // The firm filter opens the WHERE clause, so every later condition starts with
                    // "and".
                    vCtempQuery = vCtempQuery + " where TBLCDSLCLMAST.nfirmnumber =  " + mClientQueryDataSC.NFIRMNUMBER.ToString();
                    vKeyFields.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", mClientQueryDataSC.NFIRMNUMBER);
                }
                else
                {
                    // Columns are processed in list order. For each one, its names are checked,
                    // its select item is built, the table it needs is added to FROM if missing,
                    // join conditions are appended, and finally its criteria, if any, become a
                    // filter. Order matters because whether FROM is still empty decides whether
                    // TBLCDSLCLMAST is written first.
                    for (int i = 0; i < vClientQueryColumnsSC.Count; i++)
                    {
                        // A bad identifier throws here, so nothing is executed and vCQueryString
                        // keeps its previous value.
                        CheckIdentifiers(vClientQueryColumnsSC[i]);

                        if (vClientQueryColumnsSC[i].synonym_name == "TBLCDSLCUSTFEE")
                        {
                            vccustomersubstatus = false;
                        }
                      
                        if (vClientQueryColumnsSC[i].synonym_name == "TBLCDSLCLSMS")
                        {
                            addsms = true;
                        }
                        else
                        {
                            // Contains is case-sensitive, so only column names with an upper-case
                            // "DATE" take this path. They are shown as day/month/year text and
                            // skip the POA, lookup-name and fee handling below.
                            if (vClientQueryColumnsSC[i].column_name.Contains("DATE"))
                            {
                                condition = "to_char(" + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + ",'dd/MM/yyyy') as " + doubleQuote + AliasText(vClientQueryColumnsSC[i].comments) + doubleQuote;

                                // The first select-list item goes in without a leading comma,
                                // even when SMS columns came before it.
                                TBLCDSLCLMAST = TBLCDSLCLMAST == "" ? condition : TBLCDSLCLMAST + "," + condition;
                            }
                            else
                            {
                                // CPOAID is not read from a table. It becomes 'Y' when the client
                                // has at least one tblcdslbopoaholder row for the firm with
                                // cpoastatus 'N', and 'N' otherwise. The counts come from a
                                // grouped subquery aliased tblpoadata, outer-joined on BO id and
                                // firm, so clients with no rows still appear; their null count is
                                // turned into 0 by nvl. If FROM is still empty, the master is
                                // written first so the join has its other side.
                                if (vClientQueryColumnsSC[i].column_name == "CPOAID")
                                {
                                    condition = "case when nvl(tblpoadata.npoacount,0)>0 then 'Y' else 'N' end " + "   as " + doubleQuote + AliasText(vClientQueryColumnsSC[i].comments) + doubleQuote;
                                    string subquery = "(select count(*) as npoacount,tblcdslbopoaholder.cclientboid,tblcdslbopoaholder.nfirmnumber from tblcdslbopoaholder where tblcdslbopoaholder.nfirmnumber = " + mClientQueryDataSC.NFIRMNUMBER.ToString() + " and tblcdslbopoaholder.cpoastatus='N'  group by tblcdslbopoaholder.cclientboid,tblcdslbopoaholder.nfirmnumber) tblpoadata ";
                                    fromClause = fromClause == "" ? " From TBLCDSLCLMAST," + subquery : fromClause + "," + subquery;
                                    whereClause = whereClause + " and tblcdslclmast.cclientboid=tblpoadata.cclientboid(+) and tblcdslclmast.nfirmnumber=tblpoadata.nfirmnumber(+) ";
                                }
                                // A column on its own table, where synonym and lookup table are
                                // equal, gives one plain item, for example
                                // TBLCDSLCLMAST.CCLIENTNAME under the column's comment as alias.
                                if (vClientQueryColumnsSC[i].synonym_name == vClientQueryColumnsSC[i].clookuptable && vClientQueryColumnsSC[i].column_name != "CPOAID")
                                {
                                    condition = vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " as " + doubleQuote + AliasText(vClientQueryColumnsSC[i].comments) + doubleQuote;
                                }
                                else if (vClientQueryColumnsSC[i].column_name != "CPOAID" && vClientQueryColumnsSC[i].column_name != "CFEESMAINCODE")
                                {
                                    condition = vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " as " + doubleQuote + AliasText(vClientQueryColumnsSC[i].comments) + doubleQuote;
                                    TBLCDSLCLMAST = TBLCDSLCLMAST == "" ? condition : TBLCDSLCLMAST + "," + condition;
                                    condition = vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].cshowcolumn + " as " + doubleQuote + AliasText(vClientQueryColumnsSC[i].comments) + " Name" + doubleQuote;
                                }
                                else if (vClientQueryColumnsSC[i].column_name == "CFEESMAINCODE")
                                {
                                    if (!fromClause.Contains(vClientQueryColumnsSC[i].synonym_name))
                                    {
                                        condition = "tblclfees." + vClientQueryColumnsSC[i].column_name + " as \"Fees MainCode\" ," + "tblclfees.cfeesdescription as \"Fess Description\"";
                                        TBLCDSLCLMAST = TBLCDSLCLMAST == "" ? condition : TBLCDSLCLMAST + "," + condition;
                                        // tblclfees is written in lower case here, and the
                                        // key-subquery rewrite after the loop matches that
                                        // spelling.
                                        fromClause = fromClause == "" ? " From TBLCDSLCLMAST,tblclfees" : fromClause + ",tblclfees";
                                        whereClause = whereClause == "" ? " and TBLCDSLCLMAST.nfirmnumber = tblclfees.nfirmnumber (+) " : whereClause +" and TBLCDSLCLMAST.nfirmnumber= tblclfees.nfirmnumber(+)";
                                        // whereClause is never empty at this point, so the BO-id
                                        // join is always appended.
                                        whereClause = whereClause != "" ? whereClause + " and TBLCDSLCLMAST.cclientboid= tblclfees.cclientboid(+) " : "";
                                    }

                                }
                                // This is the common append for every non-fee column: the POA
                                // flag, the plain item, or the lookup name. Fee items were already
                                // appended in their own branch.
                                if (vClientQueryColumnsSC[i].column_name != "CFEESMAINCODE") TBLCDSLCLMAST = TBLCDSLCLMAST == "" ? condition : TBLCDSLCLMAST + "," + condition;
                            }
                            // Fee columns leave tableorder as the previous column set it, since
                            // their table, tblclfees, was added to FROM above.
                            if (vClientQueryColumnsSC[i].column_name != "CFEESMAINCODE") tableorder = vClientQueryColumnsSC[i].synonym_name == vClientQueryColumnsSC[i].clookuptable ? vClientQueryColumnsSC[i].synonym_name : vClientQueryColumnsSC[i].clookuptable;
                        }
                        bool result = false;
                        // CheckTable reports whether tableorder is already one of the bare names
                        // in FROM. A name that entered as part of a subquery or with an alias
                        // never matches.
                        result = CheckTable(fromClause, tableorder);
                        if (!result)
                        {

                            if (vClientQueryColumnsSC[i].column_name == "CCUSTOMERSUBSTATUSCODE")
                            {
                                // Sub-status joins through a subquery under the table's own name.
                                // It is grouped by sub-status code with max(status), so each code
                                // gives one row and client rows are not multiplied, also when it is
                                // the first table in FROM.
                                string vSubStatus = "(select max(TBLCDSLCUSTSUBSTATUS.CCUSTOMERSTATUS) as CCUSTOMERSTATUS,TBLCDSLCUSTSUBSTATUS.CCUSTOMERSUBSTATUSCODE from TBLCDSLCUSTSUBSTATUS    group by TBLCDSLCUSTSUBSTATUS.CCUSTOMERSUBSTATUSCODE )  TBLCDSLCUSTSUBSTATUS ";
                                fromClause = fromClause == "" ? " From " + vSubStatus : fromClause + (string.IsNullOrWhiteSpace(tableorder) ? "" : ", " + vSubStatus);
                            }
                            else fromClause = fromClause == "" ? " From " + tableorder : fromClause + (string.IsNullOrWhiteSpace(tableorder) ? "" : "," + tableorder);

                            // Join to the master for columns on their own table, other than the
                            // master itself. Each such table is outer-joined on firm number and BO
                            // id, so clients without a row there still appear with empty values.
                            if (vClientQueryColumnsSC[i].synonym_name == vClientQueryColumnsSC[i].clookuptable && vClientQueryColumnsSC[i].clookuptable != "TBLCDSLCLMAST")
                            {
                                // TBLCDSLREMIMAST is reached through TBLCDSLCUSTREMISCHEME: master
                                // to scheme on firm and BO id, then scheme to REMIMAST on firm and
                                // cremissiercode. The scheme table itself is added to FROM after
                                // the loop.
                                if (vClientQueryColumnsSC[i].synonym_name == "TBLCDSLREMIMAST")
                                {
                                    whereClause = whereClause == "" ? " and TBLCDSLCUSTREMISCHEME.nfirmnumber = TBLCDSLREMIMAST.nfirmnumber(+) " : whereClause + " and TBLCDSLCUSTREMISCHEME.nfirmnumber = TBLCDSLREMIMAST.nfirmnumber(+) ";
                                    whereClause += " and TBLCDSLCUSTREMISCHEME.cremissiercode = TBLCDSLREMIMAST.cremissiercode(+) and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTREMISCHEME.nfirmnumber(+) and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTREMISCHEME.cclientboid(+)";
                                }
                                else
                                {
                                    // For tableorder TBLCDSLCLDETAILS, these two steps append "
                                    // and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber
                                    // (+) and TBLCDSLCLMAST.cclientboid =
                                    // TBLCDSLCLDETAILS.cclientboid (+) ".
                                    whereClause = whereClause == "" ? " and TBLCDSLCLMAST.nfirmnumber = " + tableorder + ".nfirmnumber (+) " : whereClause +" and TBLCDSLCLMAST.nfirmnumber = " + tableorder + ".nfirmnumber (+) ";
                                    whereClause =  whereClause +"and TBLCDSLCLMAST.cclientboid = " + tableorder + ".cclientboid (+) ";
                               }
                            }
                            else
                            {
                                // Branch, family and group lookups join from the column's own
                                // table to the lookup table on firm number and on column_name
                                // equal to clookupcolumn. All the joins are outer, so unmatched
                                // codes still return the client. Family codes are also matched on
                                // branch code.
                                if (vClientQueryColumnsSC[i].clookuptable == "TBLCDSLBRMAST" || vClientQueryColumnsSC[i].clookuptable == "TBLCDSLFAMILY" || vClientQueryColumnsSC[i].clookuptable == "TBLCDSLGRMAST")
                                {
                                    whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber = " + vClientQueryColumnsSC[i].clookuptable + ".nfirmnumber (+) ";
                                    whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " = " + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + " (+) ";
                                    if (vClientQueryColumnsSC[i].clookuptable == "TBLCDSLFAMILY")
                                    {
                                        whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + ".cbranchcode =" + vClientQueryColumnsSC[i].clookuptable + ".cbranchcode (+) ";
                                    }
                                }
                                else
                                {
                                    // The remaining lookups are handled per column name. Each case
                                    // puts the column's own table into FROM if it is missing and
                                    // outer-joins it to the master on firm and BO id. It then
                                    // outer-joins the column to the lookup table, which entered
                                    // FROM above as tableorder. A column name not listed here gets
                                    // no join condition from this chain.
                                    if (vClientQueryColumnsSC[i].column_name == "CCUSTOMERSUBSTATUSCODE")
                                    {
                                        // Contains is a plain substring test on the whole FROM
                                        // text, not a match against separate table names.
                                        if (!fromClause.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            fromClause = fromClause == "" ? " From TBLCDSLCLMAST," + vClientQueryColumnsSC[i].synonym_name : fromClause + "," + vClientQueryColumnsSC[i].synonym_name;
                                            whereClause = whereClause == "" ? " and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : whereClause +" and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) ";
                                            // whereClause is non-empty after the previous step, so
                                            // the empty-string arm of this ternary is not taken.
                                            whereClause = whereClause != "" ? whereClause + "and TBLCDSLCLMAST.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid (+) " : "";
                                            whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " = " + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + " (+) ";
                                        }
                                        else whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " = " + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + " (+) ";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "NCUSTOMERSTATUSCODE")
                                    {
                                        // Unlike the sub-status case, the lookup join for this
                                        // column sits outside the guard and is appended in both
                                        // cases.
                                        if (!fromClause.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            fromClause = fromClause == "" ? " From TBLCDSLCLMAST," + vClientQueryColumnsSC[i].synonym_name : fromClause + "," + vClientQueryColumnsSC[i].synonym_name;
                                            whereClause = whereClause == "" ? " and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + " .nfirmnumber (+) " : whereClause +" and TBLCDSLCLMAST.nfirmnumber= " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            whereClause = whereClause != "" ? whereClause + " and TBLCDSLCLMAST.cclientboid= " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid(+) " : "";
                                        }
                                        whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + "=" + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "CAICODE")
                                    {
                                        if (!fromClause.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            fromClause = fromClause == "" ? " From TBLCDSLCLMAST," + vClientQueryColumnsSC[i].synonym_name : fromClause + "," + vClientQueryColumnsSC[i].synonym_name;
                                            whereClause = whereClause == "" ? " and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : whereClause +" and TBLCDSLCLMAST.nfirmnumber= " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            whereClause = whereClause != "" ? whereClause + " and TBLCDSLCLMAST.cclientboid= " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid(+) " : "";
                                        }
                                        whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + "=" + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                        // The CAICODE case also links tblcdslcldetails to
                                        // tblcdslailookup by cCustomerProductNo. These table names
                                        // are fixed in the text and do not come from the column
                                        // row.
                                        whereClause += " and  tblcdslcldetails.cCustomerProductNo=tblcdslailookup.cCustomerProductNo(+) ";
                                    }


                                    else if (vClientQueryColumnsSC[i].column_name == "nfreezesuspensionflag".ToUpper())
                                    {
                                        if (!fromClause.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            fromClause = fromClause == "" ? " From TBLCDSLCLMAST," + vClientQueryColumnsSC[i].synonym_name : fromClause + "," + vClientQueryColumnsSC[i].synonym_name;
                                            whereClause = whereClause == "" ? " and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : whereClause +" and TBLCDSLCLMAST.nfirmnumber= " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            whereClause = whereClause != "" ? whereClause + " and TBLCDSLCLMAST.cclientboid= " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid(+) " : "";

                                        }
                                        whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + "=" + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "CCUSTOMERCATEGORYCODE")
                                    {
                                        if (!fromClause.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            fromClause = fromClause == "" ? " From TBLCDSLCLMAST," + vClientQueryColumnsSC[i].synonym_name : fromClause + "," + vClientQueryColumnsSC[i].synonym_name;
                                            whereClause = whereClause == "" ? "and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : whereClause +" and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            whereClause = whereClause != "" ? whereClause + "and TBLCDSLCLMAST.cclientboid= " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid(+)" : "";
                                        }
                                        whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + "=" + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "CBANKACCOUNTTYPE")
                                    {
                                        if (!fromClause.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            fromClause = fromClause == "" ? " From TBLCDSLCLMAST," + vClientQueryColumnsSC[i].synonym_name : fromClause + "," + vClientQueryColumnsSC[i].synonym_name;
                                            whereClause = whereClause == "" ? "and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : whereClause +" and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            whereClause = whereClause != "" ? whereClause + "and TBLCDSLCLMAST.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid(+)" : "";
                                        }
                                        whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " = " + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "CSTATEMENTFREQUENCY")
                                    {
                                        if (!fromClause.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            fromClause = fromClause == "" ? " From TBLCDSLCLMAST," + vClientQueryColumnsSC[i].synonym_name : fromClause + "," + vClientQueryColumnsSC[i].synonym_name;
                                            whereClause = whereClause == "" ? "and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : whereClause +" and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            whereClause = whereClause != "" ? whereClause + "and TBLCDSLCLMAST.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid(+)" : "";
                                        }
                                        whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " = " + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "CCLIENTSTATUS")
                                    {
                                        if (!fromClause.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            fromClause = fromClause == "" ? " From TBLCDSLCLMAST," + vClientQueryColumnsSC[i].synonym_name : fromClause + "," + vClientQueryColumnsSC[i].synonym_name;
                                        }
                                        whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " = " + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + "(+)";

                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "NCURRENCY")
                                    {
                                        if (!fromClause.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            fromClause = fromClause == "" ? " From TBLCDSLCLMAST," + vClientQueryColumnsSC[i].synonym_name : fromClause + "," + vClientQueryColumnsSC[i].synonym_name;
                                            whereClause = whereClause == "" ? " and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : whereClause +" and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            whereClause = whereClause != "" ? whereClause + "and TBLCDSLCLMAST.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid(+)" : "";
                                        }
                                        whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " = " + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + " (+) ";

                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "CDIVIDENDBANKACTYPE")
                                    {
                                        if (!fromClause.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            fromClause = fromClause == "" ? " From TBLCDSLCLMAST," + vClientQueryColumnsSC[i].synonym_name : fromClause + "," + vClientQueryColumnsSC[i].synonym_name;
                                            whereClause = whereClause == "" ? " and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : whereClause +" and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            whereClause = whereClause != "" ? whereClause + "and TBLCDSLCLMAST.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid (+) " : "";
                                        }
                                        whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " = " + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "CDIVIDENDBANKCODE")
                                    {
                                        if (!fromClause.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            fromClause = fromClause == "" ? " From TBLCDSLCLMAST," + vClientQueryColumnsSC[i].synonym_name : fromClause + "," + vClientQueryColumnsSC[i].synonym_name;
                                            whereClause = whereClause == "" ? " and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : whereClause +" and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            whereClause = whereClause != "" ? whereClause + "and TBLCDSLCLMAST.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid (+) " : "";
                                        }
                                        whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " = " + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                        // Dividend bank codes are looked up by code and also by
                                        // cdividendbankbranch against the lookup's cdpbranch, so
                                        // both values take part in the match.
                                        whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + ".cdividendbankbranch = " + vClientQueryColumnsSC[i].clookuptable + ".cdpbranch(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "CCUSTOMEREDUCATIONCODE")
                                    {
                                        if (!fromClause.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            fromClause = fromClause == "" ? " From TBLCDSLCLMAST," + vClientQueryColumnsSC[i].synonym_name : fromClause + "," + vClientQueryColumnsSC[i].synonym_name;
                                            whereClause = whereClause == "" ? " and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : whereClause +" and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            whereClause = whereClause != "" ? whereClause + "and TBLCDSLCLMAST.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid (+) " : "";
                                        }
                                        whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " = " + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "CCUSTOMEROCCUPATION")
                                    {
                                        if (!fromClause.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            fromClause = fromClause == "" ? " From TBLCDSLCLMAST," + vClientQueryColumnsSC[i].synonym_name : fromClause + "," + vClientQueryColumnsSC[i].synonym_name;
                                            whereClause = whereClause == "" ? " and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : whereClause +" and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            whereClause = whereClause != "" ? whereClause + "and TBLCDSLCLMAST.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid (+) " : "";
                                        }
                                        whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " = " + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "CTELINDICATOR" || vClientQueryColumnsSC[i].column_name == "CTELINDICATOR2")
                                    {
                                        if (!fromClause.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            fromClause = fromClause == "" ? " From TBLCDSLCLMAST," + vClientQueryColumnsSC[i].synonym_name : fromClause + "," + vClientQueryColumnsSC[i].synonym_name;
                                            whereClause = whereClause == "" ? " and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : whereClause +" and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            whereClause = whereClause != "" ? whereClause + "and TBLCDSLCLMAST.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid (+) " : "";
                                        }
                                        whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " = " + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "CGEOCODE")
                                    {
                                        if (!fromClause.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            fromClause = fromClause == "" ? " From TBLCDSLCLMAST," + vClientQueryColumnsSC[i].synonym_name : fromClause + "," + vClientQueryColumnsSC[i].synonym_name;
                                            whereClause = whereClause == "" ? " and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : whereClause + " and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            whereClause = whereClause != "" ? whereClause + "and TBLCDSLCLMAST.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid (+) " : "";
                                        }
                                        whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " = " + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "NLANGUAGECODE")
                                    {
                                        if (!fromClause.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            fromClause = fromClause == "" ? " From TBLCDSLCLMAST," + vClientQueryColumnsSC[i].synonym_name : fromClause + "," + vClientQueryColumnsSC[i].synonym_name;
                                            whereClause = whereClause == "" ? " and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : whereClause + " and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            whereClause = whereClause != "" ? whereClause + "and TBLCDSLCLMAST.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid (+) " : "";
                                        }
                                        whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " = " + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "CCUSTOMERPRODUCTNO")
                                    {
                                        if (!fromClause.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            fromClause = fromClause == "" ? " From TBLCDSLCLMAST," + vClientQueryColumnsSC[i].synonym_name : fromClause + "," + vClientQueryColumnsSC[i].synonym_name;
                                            whereClause = whereClause == "" ? " and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : whereClause +" and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            whereClause = whereClause != "" ? whereClause + "and TBLCDSLCLMAST.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid (+) " : "";
                                        }
                                        whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " = " + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "NBILLINGFREQUENCY")
                                    {
                                        if (!fromClause.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            fromClause = fromClause == "" ? " From TBLCDSLCLMAST," + vClientQueryColumnsSC[i].synonym_name : fromClause + "," + vClientQueryColumnsSC[i].synonym_name;
                                            whereClause = whereClause == "" ? " and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : whereClause +" and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            whereClause = whereClause != "" ? whereClause + "and TBLCDSLCLMAST.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid (+) " : "";
                                        }
                                        whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " = " + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "CARTYPE")
                                    {
                                        if (!fromClause.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            fromClause = fromClause == "" ? " From TBLCDSLCLMAST," + vClientQueryColumnsSC[i].synonym_name : fromClause + "," + vClientQueryColumnsSC[i].synonym_name;
                                            whereClause = whereClause == "" ? "and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+)" : whereClause + " and TBLCDSLCLMAST.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            whereClause = whereClause != "" ? whereClause + "and TBLCDSLCLMAST.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid(+)" : "";
                                        }
                                        whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " = " + vClientQueryColumnsSC[i].clookuptable + "." + vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                }
                            }
                        }
                        // A filter is added only when both the criteria text and the value are
                        // non-blank after trimming. A null in either throws here and ends the
                        // build in the catch. Columns of every kind, SMS included, can be
                        // filtered.
                        if (vClientQueryColumnsSC[i].ccriteria.Trim() != "" && vClientQueryColumnsSC[i].cqueryvalue.Trim() != "")
                        {
                            // Only the search value is lower-cased; the stored column is compared
                            // as it is.
                            if (vClientQueryColumnsSC[i].column_name.Trim() == "CEMAILADDRESS")
                            {
                                vClientQueryColumnsSC[i].cqueryvalue = vClientQueryColumnsSC[i].cqueryvalue.ToLower();
                            }
                            // Three Like shapes are recognised by their exact text, each wrapping
                            // the escaped value in % on the matching side. For the value ABC, "%
                            // Like %" gives '%ABC%', "Like %" gives 'ABC%', and "% Like" gives
                            // '%ABC'.
                            if (vClientQueryColumnsSC[i].ccriteria.Contains("Like"))
                            {
                                criteriaOperator = "Like";
                                if (vClientQueryColumnsSC[i].ccriteria == "% Like %")
                                {
                                    criteriaValue = singleQuote + "%" + EscapeLiteral(vClientQueryColumnsSC[i].cqueryvalue) + "%" + singleQuote;
                                }
                                if (vClientQueryColumnsSC[i].ccriteria == "Like %")
                                {
                                    criteriaValue = singleQuote + EscapeLiteral(vClientQueryColumnsSC[i].cqueryvalue) + "%" + singleQuote;
                                }
                                if (vClientQueryColumnsSC[i].ccriteria == "% Like")
                                {
                                    criteriaValue = singleQuote + "%" + EscapeLiteral(vClientQueryColumnsSC[i].cqueryvalue) + singleQuote;
                                }
                            }
                            else
                            {
                                // Any other criterion must be a pure comparison operator, as
                                // checked by ComparisonOperator. The value is always quoted, so
                                // ">=" with 100 gives >= '100'.
                                criteriaOperator = ComparisonOperator(vClientQueryColumnsSC[i].ccriteria.Trim());
                                criteriaValue = singleQuote + EscapeLiteral(vClientQueryColumnsSC[i].cqueryvalue) + singleQuote;
                            }
                            // The first letter of the column name picks the comparison form. C
                            // compares with the quoted text, D converts the text with to_date
                            // using a day/month/year mask with slashes, and N converts it with
                            // to_number. A column starting with any other letter gets no filter,
                            // even when criteria are given.
                            if (vClientQueryColumnsSC[i].column_name.Substring(0, 1) == "C")
                            {
                                whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " " + criteriaOperator + " " + criteriaValue;
                            }
                            if (vClientQueryColumnsSC[i].column_name.Substring(0, 1) == "D")
                            {
                                // For D columns, the value must be written day/month/year with
                                // slashes, or to_date fails in the database at run time.
                                whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " " + criteriaOperator + "  to_date(" + criteriaValue + ",'dd/MM/yyyy')";
                            }
                            if (vClientQueryColumnsSC[i].column_name.Substring(0, 1) == "N")
                            {
                                whereClause = whereClause + " and " + vClientQueryColumnsSC[i].synonym_name + "." + vClientQueryColumnsSC[i].column_name + " " + criteriaOperator + "  to_number(" + criteriaValue + ")";
                            }
                        }


                    }

                    // After the loop, FROM gets a trailing space and then any tables that the
                    // joins refer to but the loop did not add.
                    fromClause = fromClause + " ";
                    // The remisier join refers to TBLCDSLCUSTREMISCHEME, so that table is appended
                    // whenever TBLCDSLREMIMAST appears in FROM.
                    if (fromClause.Contains("TBLCDSLREMIMAST"))
                    {
                        fromClause = fromClause + ",TBLCDSLCUSTREMISCHEME ";
                    }
                    // The master must be in FROM because the select prefix and the firm filter
                    // name it, even when every chosen column lives on other tables.
                    if (!fromClause.Contains("TBLCDSLCLMAST"))
                    {
                        fromClause = fromClause + ",TBLCDSLCLMAST ";
                    }
                    // TBLCDSLCLSMS is added once, however many SMS columns were chosen. Its join
                    // conditions are appended later, outside this branch.
                    if (addsms)
                    {
                        if (!fromClause.Contains("TBLCDSLCLSMS"))
                        {
                            fromClause = fromClause + ",TBLCDSLCLSMS ";
                        }
                    }
                    // The count test always holds inside this branch. Details is needed here for
                    // the opening-date range appended below.
                    if (vdteGrpBox && vClientQueryColumnsSC.Count > 0)
                    {
                        if (!fromClause.Contains("TBLCDSLCLDETAILS"))
                        {
                            fromClause = fromClause + ",TBLCDSLCLDETAILS ";
                        }
                    }
                    // With no select items, for example when only SMS columns were chosen, the
                    // method returns without running anything. vCQueryString is not updated and
                    // nothing is handed to vBorrowReader.
                    if (TBLCDSLCLMAST == "")
                    {
                        return;
                    }

                    // The prefix already ends with ", ", so the joined items follow it directly,
                    // and FROM brings its own leading space.
                    vCtempQuery = vCtempQuery + TBLCDSLCLMAST + fromClause;
                    // The key subquery has no WITH clause, so "tblclfees" in FROM is rewritten as
                    // "tblcdslcustfee tblclfees", letting the alias name a base table. Replace is
                    // case-sensitive and matches the lower-case spelling used when the fee table
                    // was added.
                    vKeyFields.AppendFormat( " ( Select TBLCDSLCLMAST.cclientboid  {0} ",fromClause.Replace("tblclfees", "tblcdslcustfee tblclfees "));
                    // joinCondition is not assigned anywhere in this method, so the "where" form
                    // is produced. The whereClause pieces, all starting with "and", then follow
                    // it.
                    vCtempQuery = joinCondition == "" ? vCtempQuery + "where TBLCDSLCLMAST.nfirmnumber = " + mClientQueryDataSC.NFIRMNUMBER.ToString() : vCtempQuery + "and TBLCDSLCLMAST.nfirmnumber = " + mClientQueryDataSC.NFIRMNUMBER.ToString() + " ";
                    vKeyFields.AppendFormat("{0} ", joinCondition == "" ? "where TBLCDSLCLMAST.nfirmnumber = " + mClientQueryDataSC.NFIRMNUMBER.ToString() : " and TBLCDSLCLMAST.nfirmnumber = " + mClientQueryDataSC.NFIRMNUMBER.ToString());
                    vCtempQuery = whereClause != "" ? vCtempQuery + whereClause : vCtempQuery;
                    vKeyFields.AppendFormat(" {0} ", whereClause != "" ? whereClause : "");
                }

                // In the no-column case, TBLCDSLCLDETAILS was put in FROM by the same flag, so the
                // Contains test holds and the master join is added before the range. Both bounds
                // are inclusive and written as dd-MMM-yyyy literals, whose month abbreviation
                // comes from the current culture.
                if (vdteGrpBox && vClientQueryColumnsSC.Count == 0)
                {
                    if (vCtempQuery.Contains("TBLCDSLCLDETAILS"))
                    {
                        vCtempQuery += " and TBLCDSLCLDETAILS.nfirmnumber = TBLCDSLCLMAST.nfirmnumber";
                        vCtempQuery += " and TBLCDSLCLDETAILS.cclientboid = TBLCDSLCLMAST.cclientboid";
                        vKeyFields.AppendFormat(" and TBLCDSLCLDETAILS.nfirmnumber = TBLCDSLCLMAST.nfirmnumber", mClientQueryDataSC.NFIRMNUMBER);
                        vKeyFields.AppendFormat(" and TBLCDSLCLDETAILS.cclientboid = TBLCDSLCLMAST.cclientboid", mClientQueryDataSC.NFIRMNUMBER);
                    }
                    vCtempQuery = vCtempQuery + " and TBLCDSLCLDETAILS.daccountopeningdate >=" + singleQuote + mClientQueryDataSC.DFROMDATE.ToString("dd-MMM-yyyy") + singleQuote;
                    vCtempQuery = vCtempQuery + " and TBLCDSLCLDETAILS.daccountopeningdate <= " + singleQuote + mClientQueryDataSC.DTODATE.ToString("dd-MMM-yyyy") + singleQuote;
                    vKeyFields.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate >= {0} ", singleQuote + mClientQueryDataSC.DFROMDATE.ToString("dd-MMM-yyyy") + singleQuote);
                    vKeyFields.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate <= {0} ", singleQuote + mClientQueryDataSC.DTODATE.ToString("dd-MMM-yyyy") + singleQuote);

                }
                else if (vdteGrpBox && vClientQueryColumnsSC.Count > 0)
                {
                    // Here the test is on the select-list text. The details join is added only
                    // when no chosen item names TBLCDSLCLDETAILS; when one does, no join is added
                    // at this point.
                    if (!TBLCDSLCLMAST.Contains("TBLCDSLCLDETAILS"))
                    {
                        vCtempQuery += " and TBLCDSLCLDETAILS.nfirmnumber = TBLCDSLCLMAST.nfirmnumber";
                        vCtempQuery += " and TBLCDSLCLDETAILS.cclientboid = TBLCDSLCLMAST.cclientboid";
                        vKeyFields.AppendFormat(" and TBLCDSLCLDETAILS.nfirmnumber = TBLCDSLCLMAST.nfirmnumber", mClientQueryDataSC.NFIRMNUMBER);
                        vKeyFields.AppendFormat(" and TBLCDSLCLDETAILS.cclientboid = TBLCDSLCLMAST.cclientboid", mClientQueryDataSC.NFIRMNUMBER);
                    }
                    vCtempQuery = vCtempQuery + " and TBLCDSLCLDETAILS.daccountopeningdate >=" + singleQuote + mClientQueryDataSC.DFROMDATE.ToString("dd-MMM-yyyy") + singleQuote;
                    vCtempQuery = vCtempQuery + " and TBLCDSLCLDETAILS.daccountopeningdate <= " + singleQuote + mClientQueryDataSC.DTODATE.ToString("dd-MMM-yyyy") + singleQuote;
                    vKeyFields.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate >= {0} ", singleQuote + mClientQueryDataSC.DFROMDATE.ToString("dd-MMM-yyyy") + singleQuote);
                    vKeyFields.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate <= {0} ", singleQuote + mClientQueryDataSC.DTODATE.ToString("dd-MMM-yyyy") + singleQuote);
                }
                // The optional form filters follow, each added to both the full query and the key
                // subquery. User text is escaped before it is quoted.
                if (!string.IsNullOrEmpty(mClientQueryDataSC.CBRANCHCODE))
                {
                    vCtempQuery = vCtempQuery + " and TBLCDSLCLMAST.cbranchcode = " + singleQuote + EscapeLiteral(mClientQueryDataSC.CBRANCHCODE) + singleQuote;
                    vKeyFields.AppendFormat(" and TBLCDSLCLMAST.cbranchcode = {0} ", singleQuote + EscapeLiteral(mClientQueryDataSC.CBRANCHCODE) + singleQuote);
                }
                // The family filter applies only when both ends of the range are given; one end
                // alone adds nothing. Both bounds are inclusive text comparisons.
                if (!string.IsNullOrEmpty(mClientQueryDataSC.CFROMFAMILYCODE) && !string.IsNullOrEmpty(mClientQueryDataSC.CTOFAMILYCODE))
                {
                    vCtempQuery = vCtempQuery + " and TBLCDSLCLMAST.cfamilycode >= " + singleQuote + EscapeLiteral(mClientQueryDataSC.CFROMFAMILYCODE) + singleQuote;
                    vCtempQuery = vCtempQuery + " and TBLCDSLCLMAST.cfamilycode <= " + singleQuote + EscapeLiteral(mClientQueryDataSC.CTOFAMILYCODE) + singleQuote;
                    vKeyFields.AppendFormat(" and TBLCDSLCLMAST.cfamilycode >= {0} ", singleQuote + EscapeLiteral(mClientQueryDataSC.CFROMFAMILYCODE) + singleQuote);
                    vKeyFields.AppendFormat(" and TBLCDSLCLMAST.cfamilycode <= {0} ", singleQuote + EscapeLiteral(mClientQueryDataSC.CTOFAMILYCODE) + singleQuote);
                }
                // The same both-ends rule applies to the BO id range.
                if (!string.IsNullOrEmpty(mClientQueryDataSC.CFROMCLIENTID) && !string.IsNullOrEmpty(mClientQueryDataSC.CTOCLIENTID))
                {
                    vCtempQuery = vCtempQuery + " and TBLCDSLCLMAST.cclientboid >= " + singleQuote + EscapeLiteral(mClientQueryDataSC.CFROMCLIENTID) + singleQuote;
                    vCtempQuery = vCtempQuery + " and TBLCDSLCLMAST.cclientboid <= " + singleQuote + EscapeLiteral(mClientQueryDataSC.CTOCLIENTID) + singleQuote;
                    vKeyFields.AppendFormat(" and TBLCDSLCLMAST.cclientboid >= {0} ", singleQuote + EscapeLiteral(mClientQueryDataSC.CFROMCLIENTID) + singleQuote);
                    vKeyFields.AppendFormat(" and TBLCDSLCLMAST.cclientboid <= {0} ", singleQuote + EscapeLiteral(mClientQueryDataSC.CTOCLIENTID) + singleQuote);
                }

                // Putting (+) on the output-type test keeps that test inside the outer join.
                // Clients without such an SMS row therefore still appear, with empty SMS columns,
                // instead of being dropped.
                if (addsms)
                {
                    vCtempQuery = vCtempQuery + " and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLSMS.nfirmnumber (+) ";
                    vCtempQuery = vCtempQuery + " and TBLCDSLCLMAST.cclientboid = TBLCDSLCLSMS.cclientboid (+) ";
                    vCtempQuery = vCtempQuery + " and TBLCDSLCLSMS.nsmsoutputtype(+) = 1 ";
                    vKeyFields.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLSMS.nfirmnumber (+) ", mClientQueryDataSC.NFIRMNUMBER);
                    vKeyFields.AppendFormat(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLSMS.cclientboid (+) ", mClientQueryDataSC.NFIRMNUMBER);
                    vKeyFields.AppendFormat("  and   TBLCDSLCLSMS.nsmsoutputtype(+) = 1 ", mClientQueryDataSC.NFIRMNUMBER);
                }


                // Branch logins see only clients whose branch is one of the operator's branches
                // for the current financial year in tblCdslInetuser, or a sub-branch in
                // TBLCDSLIESUBBRANCH flagged callowdplogin 'Y'. The financial year and login name
                // are escaped before quoting.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    vCtempQuery = vCtempQuery + " and TBLCDSLCLMAST.cbranchcode in ";
                    vCtempQuery = vCtempQuery + " (select tblCdslInetuser.cbranchcode ";
                    vCtempQuery = vCtempQuery + " from tblCdslInetuser, TBLCDSLCOMPANY ";
                    vCtempQuery = vCtempQuery + " where tblCdslInetuser.cfinancialyear = " + singleQuote + EscapeLiteral(CurrUserObj.CFINANCIALYEAR) + singleQuote;
                    vCtempQuery = vCtempQuery + " and tblCdslInetuser.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ";
                    vCtempQuery = vCtempQuery + " and tblCdslInetuser.coperator = " + singleQuote + EscapeLiteral(CurrUserObj.LoginName) + singleQuote;
                    vCtempQuery = vCtempQuery + " union ";
                    vCtempQuery = vCtempQuery + " select TBLCDSLIESUBBRANCH.cbranchcode ";
                    vCtempQuery = vCtempQuery + " from TBLCDSLIESUBBRANCH, TBLCDSLCOMPANY ";
                    vCtempQuery = vCtempQuery + " where TBLCDSLIESUBBRANCH.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ";
                    vCtempQuery = vCtempQuery + " and TBLCDSLIESUBBRANCH.coperator = " + singleQuote + EscapeLiteral(CurrUserObj.LoginName) + singleQuote;
                    vCtempQuery = vCtempQuery + " and TBLCDSLIESUBBRANCH.callowdplogin = 'Y')";

                    // The same restriction is added to the key subquery. Escaped values go in
                    // through {0}, and any braces they contain are inserted as plain text rather
                    // than read as format items.
                    vKeyFields.AppendFormat("  and TBLCDSLCLMAST.cbranchcode in ", mClientQueryDataSC.NFIRMNUMBER);
                    vKeyFields.AppendFormat("  (select tblCdslInetuser.cbranchcode  ", mClientQueryDataSC.NFIRMNUMBER);
                    vKeyFields.AppendFormat("   from tblCdslInetuser, TBLCDSLCOMPANY ", mClientQueryDataSC.NFIRMNUMBER);
                    vKeyFields.AppendFormat("   where tblCdslInetuser.cfinancialyear = '{0}' ", EscapeLiteral(CurrUserObj.CFINANCIALYEAR));
                    vKeyFields.AppendFormat("   and tblCdslInetuser.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ", mClientQueryDataSC.NFIRMNUMBER);
                    vKeyFields.AppendFormat("   and tblCdslInetuser.coperator = '{0}' ", EscapeLiteral(CurrUserObj.LoginName));
                    vKeyFields.AppendFormat("    union ", mClientQueryDataSC.NFIRMNUMBER);
                    vKeyFields.AppendFormat("   select TBLCDSLIESUBBRANCH.cbranchcode ", mClientQueryDataSC.NFIRMNUMBER);
                    vKeyFields.AppendFormat("   from TBLCDSLIESUBBRANCH, TBLCDSLCOMPANY ", mClientQueryDataSC.NFIRMNUMBER);
                    vKeyFields.AppendFormat("   where TBLCDSLIESUBBRANCH.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ", mClientQueryDataSC.NFIRMNUMBER);
                    vKeyFields.AppendFormat("   and TBLCDSLIESUBBRANCH.coperator = '{0}' ", EscapeLiteral(CurrUserObj.LoginName));
                    vKeyFields.AppendFormat("   and TBLCDSLIESUBBRANCH.callowdplogin = 'Y')", mClientQueryDataSC.NFIRMNUMBER);
                }

                // Only the full query is ordered; the key subquery selects BO ids without an ORDER
                // BY.
                vCtempQuery = vCtempQuery + " order by TBLCDSLCLMAST.cclientboid ";

                // The fee WITH clause is prepended only when CFEESMAINCODE appears in the text,
                // which the fee select item or a filter on that column would cause. The test is
                // case-sensitive.
                if (vCtempQuery.Contains("CFEESMAINCODE"))
                {
                    vCQueryString = lcFeesClause.ToString() + vCtempQuery.ToString();
                }
                else
                {
                    vCQueryString = vCtempQuery.ToString();
                }
                DbCommand sqlCommand = null;
                // When Isexcel is set, the full select is stored but not run. The key subquery
                // goes to the detail procedure as icond, with a single space as the BO id. The
                // procedure's six cursors are registered in the same order GetDetails uses.
                if (mClientQueryDataSC.Isexcel)
                {
                    vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_bodetails.sp_getbopoaholder");
                    currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int32, mClientQueryDataSC.NFIRMNUMBER);
                    currentDatabase.AddInParameter(vDbCommand, "inClientBOID", DbType.String, " ");
                    currentDatabase.AddInParameter(vDbCommand, "icond", DbType.String, vKeyFields.ToString());
                    currentDatabase.AddInParameter(vDbCommand, "icoptionlist", DbType.String, mClientQueryDataSC.Cexceloption);
                    DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_bopoaholder");
                    DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_bofees");
                    DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_sms");
                    DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_nominee");
                    DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_grnominee");
                    DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_amcbofees");
                    DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);
                }
                else
                {
                    // Otherwise the stored text, including the WITH prefix when present, is run as
                    // a text command.
                    sqlCommand = currentDatabase.GetSqlStringCommand(vCQueryString.ToString());
                    DALDatabase.ExecuteReader(currentDatabase, sqlCommand, vBorrowReader,true);
                }

            }
            catch (Exception ex)
            {
                StringBuilder error = new StringBuilder();
                error.AppendLine(string.Format("---------------- {0} -----------------", "Client Query"));
                error.AppendLine(Environment.NewLine);
                error.AppendLine(vCtempQuery);
                error.AppendLine(Environment.NewLine);
                error.AppendLine("------------------------------------------------------------");
                // The failure is reported here. If it came from running the text, vCQueryString
                // already holds the new query.
                DALException.SendException(ex);
            }
            finally
            {
                // vDbCommand holds only the stored-procedure command of the Isexcel path; in the
                // text path it stays null.
                if (vDbCommand != null) vDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Runs the same detail procedure as the Isexcel path, but for one client. The BO id is
        /// given, and icond and the option list are each a single space. Rows from all six cursors
        /// go to vBorrowReader.
        /// </summary>
        public void GetDetails(int vFirmNumber, string vClientBOID, BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand =null;
            string dt2 = string.Empty;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_bodetails.sp_getbopoaholder");
                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(vDbCommand, "inClientBOID", DbType.String, vClientBOID);
                currentDatabase.AddInParameter(vDbCommand, "icond", DbType.String, " ");
                currentDatabase.AddInParameter(vDbCommand, "icoptionlist", DbType.String, " ");
                // The cursor order matches the Isexcel path in GetQueryClients, so the two lists
                // should be kept in step.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_bopoaholder");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_bofees");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_sms");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_nominee");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_grnominee");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_amcbofees");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Reports whether lcSelectedTable is one of the comma-separated names in a FROM text such
        /// as " From TBLCDSLCLMAST,TBLCDSLCLDETAILS". For "TBLCDSLCLDETAILS", the pieces trim to
        /// "TBLCDSLCLMAST" and "TBLCDSLCLDETAILS", and the second matches, so the result is true.
        /// The match is exact and case-sensitive.
        /// </summary>
        public bool CheckTable(string lcSelectedTables, string lcSelectedTable)
        {
            // An empty FROM means nothing has been added yet, so the answer is false. A non-empty
            // text shorter than five characters would make Remove throw.
            if (lcSelectedTables != "")
            {
                string[] strarr = lcSelectedTables.Remove(0, 5).Split(',');
                //skips the leading " From" before splitting the table list
                foreach (string table in strarr)
                {
                    string trimtable = table.Trim();

                    if (trimtable.Equals(lcSelectedTable))
                    {
                        return true;
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// Runs the help procedure with a firm, a help option, a search string and a SQL text, and
        /// sends its single cursor to vBorrowReader. The values are passed through unchanged.
        /// </summary>
        public void GetClientQueryHelp(int vNFirmNumber, string vICHelpOption, string vICHelpString, string vICSQLQuery, BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;
            string dt2 = string.Empty;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_help.sp_gethelp");
                currentDatabase.AddInParameter(vDbCommand, "nfirmnumber", DbType.Int32, vNFirmNumber);
                currentDatabase.AddInParameter(vDbCommand, "chelpoption", DbType.String, vICHelpOption);
                currentDatabase.AddInParameter(vDbCommand, "chelpstring", DbType.String, vICHelpString);
                currentDatabase.AddInParameter(vDbCommand, "csqlquery", DbType.String, vICSQLQuery);
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out pk_help.chelplist");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                {
                    vDbCommand.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the text last stored by GetQueryClients. It is empty on a fresh instance, and
        /// unchanged from an earlier call if the latest one returned early or failed before
        /// storing. When Isexcel was set, it holds the full select even though only the key
        /// subquery was run.
        /// </summary>
        public string GetQueryString()
        {
            return vCQueryString;
        }

        #endregion
    }
}
