/*
 * Builds and runs ad hoc client searches against an Oracle schema, along with a few fixed lookups.
 * GetQueryClients turns each chosen ClientQueryColumnsSC row into select-list text, FROM entries
 * and Oracle (+) outer-join predicates. It checks identifiers with CheckName and quotes values
 * with EscapeQuote, and at the same time builds a BOID-only subquery in lcCondition. The finished
 * display SQL is kept in vCQueryString, so GetQueryString has something to return only after
 * GetQueryClients has reached that point. No method returns rows directly: each reader passes its
 * command to DALDatabase.ExecuteReader with the caller's BorrowReader, and every exception goes to
 * DALException.SendException.
 */
using Model.Authentication;
using Model.Masters.Client;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DAL.Masters
{
    /// <summary>
    /// currentDatabase and CurrUserObj are not declared in this class, so they come from DALBase.
    /// Every command here is created on currentDatabase and disposed in a finally block.
    /// </summary>
    public sealed class ClientQueryDAL:DALBase
    {
         /// <summary>
         /// Holds the display SQL built by the latest GetQueryClients call on this instance. It
         /// starts empty and is overwritten only when that method gets past its early return, so an
         /// instance shared by two searches reports whichever assembled last.
         /// </summary>
         string vCQueryString = string.Empty;
        /// <summary>
        /// The user object goes only to DALBase. The branch-login flag, financial year and login
        /// name, read later through CurrUserObj, drive the branch restrictions in GetClientList and
        /// GetQueryClients.
        /// </summary>
        public ClientQueryDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Fetches a client list through the TelraVio.Utility helper rather than a stored
        /// procedure of this class. The helper reports status through strReturn, and the table is
        /// returned only when that status starts with OK; every other outcome is null.
        /// </summary>
        public DataTable GetClientList(int vFirmnumber, DateTime vFromdate, DateTime vTodate, string vBoid)
        {
            // Filled by GetBoSingle through ref. If it stays empty, Substring(0, 2) below throws,
            // and the catch turns that into a null result rather than a table.
            string strReturn = "";
            try
            {
                // A fresh helper is created on every call, so no state carries over between two
                // client list requests.
                TelraVio.Utility utilityObj = new TelraVio.Utility();
                 
                // The helper is given this class's database object before GetBoSingle is called,
                // so it queries through the same database as the rest of this class.
                utilityObj.OraConnection = currentDatabase;
                // The string flag IsBranchLogin becomes a bool here. Only exactly "Y" counts as
                // true, so "y", an empty string or null all pass false. The financial year and
                // login name are passed on unchanged.
                DataTable dt = utilityObj.GetBoSingle(vFirmnumber, vFromdate, vTodate, vBoid, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref strReturn);
                // Any status not starting with OK, such as an error text, gives null. A status
                // shorter than two characters throws on Substring and ends as null through the
                // catch. Callers must therefore test for null, not for an empty table.
                if (strReturn.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    // The table is returned as the helper built it; this method adds no columns
                    // and applies no filters.
                    return dt;
                }
              
            }
            catch (Exception ex)
            {
                // Status failures and exceptions both end as null after the exception is reported,
                // so a caller cannot tell from the return value which of the two happened.
                DALException.SendException(ex);
                return null;
            }
        }
        /// <summary>
        /// Streams the list of selectable query columns from the stored procedure to the caller's
        /// reader. The reader does its work inside ExecuteReader, and nothing is returned.
        /// </summary>
        public void GetClientQueryColumns(int vFirmNumber, string vQuery1, string vCalledFrom, string vQuery2, DALBase.BorrowReader vBorrowReader)
        {
            // Declared outside the inner try so the finally block can dispose it even when
            // building the parameters fails partway.
            DbCommand command = null;
            try
            {
                try
                {
                    command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getclientquerycolumns");
                    // Parameter names must match the procedure's argument names. Note the crossing
                    // in the next lines: vQuery1 is bound to lcQuery and vQuery2 to icQuery1.
                    currentDatabase.AddInParameter(command, "infirmnumber", DbType.Int64, vFirmNumber);
                    currentDatabase.AddInParameter(command, "lcQuery", DbType.String, vQuery1);
                    currentDatabase.AddInParameter(command, "icCalledFrom", DbType.String, vCalledFrom);
                    currentDatabase.AddInParameter(command, "icQuery1", DbType.String, vQuery2);
                    // Registers the ref cursor output that the procedure fills. The name must
                    // match its out parameter, and this cursor is the result set the reader sees.
                    DALDatabase.AddCursor(currentDatabase, command, "cur_out_table_1");
                    DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader);
                  
                    
                }
                catch (Exception ex)
                {
                    // Errors are reported here rather than rethrown from this method, so the
                    // caller gets no exception from this point and may see no rows.
                    DALException.SendException(ex);
                }
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
            }
        }
        /// <summary>
        /// Builds the ad hoc search. Two texts grow side by side: lcWhichTableColumn, the full
        /// display query with the chosen columns, and lcCondition, a BOID subquery carrying the
        /// same filters for the export procedure. With no columns a fixed status listing is used.
        /// Otherwise each column row adds select-list text, FROM tables, outer joins and an
        /// optional criterion. vdteGrpBox adds the account opening date range, and Isexcel picks
        /// which text is executed.
        /// </summary>
        public void GetQueryClients(ClientQueryDataSC mClientQueryDataSC, List<ClientQueryColumnsSC> vClientQueryColumnsSC, bool vdteGrpBox, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand command = null;
            try
            {
            // Declared before the inner try and created a few steps below; both the fixed-column
            // path and the chosen-column path append to it.
            StringBuilder lcCondition = null;
                try
                {
                    // i is reused: first to build the two quote characters, then as the loop index
                    // over the column rows.
                    int i;
                    char c;
                    string single;
                    char chr;
                    string lcWhichTableColumn;
                    string lcWhereCondition;
                    string lcCriteria;
                    string lcQueryValue;
                    string lcCriteriaValue;
                    string lcWhichTableForKey;
                    string lcCondSQL;
                    string lcSelecttables;
                    string lcSelecttable;
                    string lcselectedtables;
                    bool lcJointData;
                    bool ldecide;
                    // Stays null in the export path; only the plain-text path assigns a command to
                    // it.
                    DbCommand cmdProc;
                    
                    // Character 34 is the double quote. It wraps column aliases such as BO ID so
                    // that they may contain spaces.
                    i = Convert.ToInt32(34);
                    c = (char)i;
                    single = c.ToString();
                    // Character 39 is the single quote. lcQueryValue wraps every literal value,
                    // and EscapeQuote doubles any quote inside the value so the literal stays
                    // closed.
                    i = Convert.ToInt32(39);
                    chr = (char)i;
                    lcQueryValue = chr.ToString();
                    lcCondition = new StringBuilder();
                    // Default head of the select list when columns are chosen. BO ID and BO Name
                    // always come first, and the chosen columns are appended after the trailing
                    // comma.
                    lcWhichTableColumn = "Select tblclmast.cclientboid as " + single + "BO ID" + single + ",tblclmast.cclientname " + single + "BO Name" + single + ", ";
                    // lcWhereCondition collects the select-list items of the chosen columns.
                    // lcWhichTableForKey collects the join and filter predicates, each starting
                    // with and. lcselectedtables collects the FROM list.
                    lcWhereCondition = string.Empty;
                    lcCriteria = string.Empty;
                    lcWhichTableForKey = string.Empty;
                    lcCondSQL = string.Empty;
                    lcselectedtables = string.Empty;
                    lcSelecttable = string.Empty;
                    lcSelecttables = string.Empty;
                    lcCriteriaValue = string.Empty;
                    // Set when any chosen row belongs to TBLCLSMS. After the loop it adds tblclsms
                    // to FROM and adds its outer-join predicates to both texts.
                    lcJointData = false;
                    // With no columns chosen, a fixed query of BO ID, client name and decoded
                    // status replaces the default head.
                    if (vClientQueryColumnsSC.Count == 0)
                    {
                        lcWhichTableColumn = "select tblclmast.cclientboid as " + single + "BO ID" + single + ",tblclmast.cclientname as " + single + " Client Name " + single + ",";
                        // The case expression has no else branch, so a status code outside the six
                        // listed gives a null Client Status instead of an error.
                        lcWhichTableColumn += " case tblclmast.cclientstatus ";
                        lcWhichTableColumn += "when 'A' then ";
                        lcWhichTableColumn += "'Active' ";
                        lcWhichTableColumn += "when 'C' then ";
                        lcWhichTableColumn += "'Closed' ";
                        lcWhichTableColumn += "when 'I' then ";
                        lcWhichTableColumn += " 'Inactive' ";
                        lcWhichTableColumn += "when 'Y' then ";
                        lcWhichTableColumn += "'Pending For Activation' ";
                        lcWhichTableColumn += "when 'X' then ";
                        lcWhichTableColumn += "'To Be Closed' ";
                        lcWhichTableColumn += "when 'Q' then ";
                        lcWhichTableColumn += " 'Requested For Closure' ";
                        lcWhichTableColumn += "end as " + single + "Client Status" + single + " ";
                        lcWhichTableColumn += "from tblclmast ";
                        // lcCondition opens a subquery that selects only BOIDs from the same
                        // tables, so the export procedure can receive just the filtering part.
                        lcCondition.AppendLine(" ( select tblclmast.cclientboid from tblclmast ");
                        // When the opening-date filter is on, TBLCLDETAILS joins the FROM list of
                        // both texts. The uppercase spelling matters, because a later
                        // case-sensitive test looks for exactly that text to decide whether to add
                        // the join keys.
                        if (vdteGrpBox)
                        {
                            lcWhichTableColumn += ", TBLCLDETAILS ";
                            lcCondition.AppendLine(", TBLCLDETAILS ");
                        }
                        // The firm number is always the first predicate, so every filter appended
                        // later can simply begin with and.
                        lcWhichTableColumn += " where tblclmast.nfirmnumber =  " + mClientQueryDataSC.NFIRMNUMBER;
                        lcCondition.AppendFormat(" where tblclmast.nfirmnumber = {0} ", mClientQueryDataSC.NFIRMNUMBER);
                    }
                    else
                    {
                        // Each row describes one chosen column. synonym_name is its table and
                        // column_name its column. clookuptable, clookupcolumn and cshowcolumn
                        // describe an optional lookup, comments gives the caption, and ccriteria
                        // with cqueryvalue give an optional filter.
                        for (i = 0; i < vClientQueryColumnsSC.Count; i++)
                        {
                            // These five values are pasted into SQL as identifiers, so each must
                            // pass CheckName first. A single bad value throws ArgumentException;
                            // the catch reports it, and no query runs.
                            CheckName(vClientQueryColumnsSC[i].synonym_name);
                            CheckName(vClientQueryColumnsSC[i].column_name);
                            CheckName(vClientQueryColumnsSC[i].clookuptable);
                            CheckName(vClientQueryColumnsSC[i].clookupcolumn);
                            CheckName(vClientQueryColumnsSC[i].cshowcolumn);
                            // TBLCLSMS rows add no select-list item or join key of their own. Only
                            // the flag is set, and any criterion on the row is still applied
                            // further down.
                            if (vClientQueryColumnsSC[i].synonym_name == "TBLCLSMS")
                            {
                                lcJointData = true;
                            }
                            else
                            {
                                // Any column whose name contains DATE is shown as text in
                                // dd/MM/yyyy form through to_char, whatever its lookup table is,
                                // and it gets no lookup name column.
                                if (vClientQueryColumnsSC[i].column_name.Contains("DATE"))
                                {
                                    lcSelecttable = "to_char(" + vClientQueryColumnsSC[i].synonym_name + ".";
                                    lcSelecttable += vClientQueryColumnsSC[i].column_name;
                                    lcSelecttable += ",'dd/MM/yyyy') as " + single;
                                    lcSelecttable += AliasText(vClientQueryColumnsSC[i].comments) + single;
                                    // The first select-list item is taken as it is, and later
                                    // items are joined with commas, so the list never starts with
                                    // a stray comma.
                                    lcWhereCondition = lcWhereCondition == "" ? lcSelecttable : lcWhereCondition + "," + lcSelecttable;
                                }
                                else
                                {
                                    // When the lookup table is the column's own table, the value
                                    // is shown once. Otherwise both the raw code and the lookup's
                                    // display column appear.
                                    if (vClientQueryColumnsSC[i].synonym_name == vClientQueryColumnsSC[i].clookuptable)
                                    {
                                        lcSelecttable = vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcSelecttable += vClientQueryColumnsSC[i].column_name;
                                        lcSelecttable += " as " + single;
                                        lcSelecttable += AliasText(vClientQueryColumnsSC[i].comments) + single;
                                    }
                                    else
                                    {
                                        // Example: comments Branch, synonym TBLCLMAST, column
                                        // CBRANCHCODE and lookup TBLBRMAST give
                                        // TBLCLMAST.CBRANCHCODE as "Branch", followed by
                                        // TBLBRMAST.<cshowcolumn> as "Branch Name".
                                        lcSelecttable = vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcSelecttable += vClientQueryColumnsSC[i].column_name;
                                        lcSelecttable += " as " + single;
                                        lcSelecttable += AliasText(vClientQueryColumnsSC[i].comments) + single;
                                        lcWhereCondition = lcWhereCondition == "" ? lcSelecttable : lcWhereCondition + "," + lcSelecttable;

                                        lcSelecttable = vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcSelecttable += vClientQueryColumnsSC[i].cshowcolumn;
                                        lcSelecttable += " as " + single;
                                        lcSelecttable += AliasText(vClientQueryColumnsSC[i].comments) + " Name" + single;
                                    }
                                    lcWhereCondition = lcWhereCondition == "" ? lcSelecttable : lcWhereCondition + "," + lcSelecttable;
                                }
                                // The table registered in FROM is the column's own table when that
                                // table is its own lookup, and the lookup table otherwise. For a
                                // TBLCLSMS row this variable keeps the previous row's value.
                                lcSelecttables = vClientQueryColumnsSC[i].synonym_name == vClientQueryColumnsSC[i].clookuptable ? vClientQueryColumnsSC[i].synonym_name : vClientQueryColumnsSC[i].clookuptable;
                            }
                            // CheckTable stops a table from being listed twice. All join keys
                            // below are added only the first time a table is registered, so a
                            // second column from the same table adds only its select-list item and
                            // its criterion.
                            ldecide = CheckTable(lcselectedtables, lcSelecttables);
                            if (ldecide == false && lcSelecttables != "")
                            {
                                // The first table opens the list with " From". The five characters
                                // CheckTable strips are exactly this prefix, or the "From " prefix
                                // used by the branches below.
                                lcselectedtables = lcselectedtables == "" ? " From " + lcSelecttables : lcselectedtables + "," + lcSelecttables;
                                // A table that is its own lookup, other than TBLCLMAST, is
                                // outer-joined to tblclmast on firm number and BOID, so clients
                                // without a row in it still appear.
                                if (vClientQueryColumnsSC[i].synonym_name == vClientQueryColumnsSC[i].clookuptable && vClientQueryColumnsSC[i].clookuptable != "TBLCLMAST")
                                {
                                    // TBLREMIMAST is reached through tblcustremischeme: client to
                                    // scheme on firm and BOID, then scheme to TBLREMIMAST on firm
                                    // and cremissiercode. tblcustremischeme itself is added to
                                    // FROM after the loop.
                                    if (vClientQueryColumnsSC[i].synonym_name == "TBLREMIMAST")
                                    {
                                        lcWhichTableForKey = lcWhichTableForKey == "" ? " and tblcustremischeme.nfirmnumber = tblremimast.nfirmnumber(+) " : lcWhichTableForKey + " and tblcustremischeme.nfirmnumber = tblremimast.nfirmnumber(+) ";
                                        lcWhichTableForKey += " and tblcustremischeme.cremissiercode = tblremimast.cremissiercode(+) and tblclmast.nfirmnumber = tblcustremischeme.nfirmnumber(+) and tblclmast.cclientboid = tblcustremischeme.cclientboid(+)";
                                    }
                                    else
                                    {
                                        // Each key starts with and because the firm-number
                                        // predicate is placed ahead of all keys when the query is
                                        // assembled.
                                        lcWhichTableForKey = lcWhichTableForKey == "" ? " and tblclmast.nfirmnumber = " + lcSelecttables + ".nfirmnumber (+) " : lcWhichTableForKey + " and tblclmast.nfirmnumber = " + lcSelecttables + ".nfirmnumber (+) ";
                                        lcWhichTableForKey += "and tblclmast.cclientboid = " + lcSelecttables + ".cclientboid (+) ";
                                    }
                                }
                                else
                                {
                                    // Branch, family and group lookups join the column's table to
                                    // the lookup on firm number and on the code column. TBLFAMILY
                                    // additionally requires the branch codes to match, since its
                                    // key has two parts.
                                    if (vClientQueryColumnsSC[i].clookuptable == "TBLBRMAST" || vClientQueryColumnsSC[i].clookuptable == "TBLFAMILY" || vClientQueryColumnsSC[i].clookuptable == "TBLGRMAST")
                                    {
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber = ";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".nfirmnumber (+) ";
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + " = ";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookupcolumn + " (+) ";
                                        if (vClientQueryColumnsSC[i].clookuptable == "TBLFAMILY")
                                        {
                                            lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".cbranchcode =";
                                        
                                            lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".cbranchcode (+) ";
                                        
                                        }
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "NBOSUBSTATUS")
                                    {
                                        // This is a plain substring test on the FROM text, unlike
                                        // the exact element match in CheckTable.
                                        if (!lcselectedtables.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            // The list was already made non-empty just above when
                                            // the lookup table was registered, so the append form
                                            // is the one that runs here.
                                            lcselectedtables = lcselectedtables == "" ? " From TBLCLMAST," + vClientQueryColumnsSC[i].synonym_name : lcselectedtables + "," + vClientQueryColumnsSC[i].synonym_name;
                                            lcWhichTableForKey = lcWhichTableForKey == "" ? " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : lcWhichTableForKey + " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) ";
                                            lcWhichTableForKey = lcWhichTableForKey != "" ? lcWhichTableForKey + "and tblclmast.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid (+) " : "";
                                        }
                                        // The sub-status lookup is keyed on three columns: the
                                        // sub-status itself, ncustomerstatuscode and
                                        // ncustomerproductno. All three carry (+) on the lookup
                                        // side, so rows of the column's table without a match are
                                        // kept.
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + " = ";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookupcolumn + " (+) ";
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += "ncustomerstatuscode = ";
                                        
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey +=  "ncustomerstatuscode (+) ";
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += "ncustomerproductno = ";
                                        
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += "ncustomerproductno (+) ";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "NCUSTOMERSTATUSCODE")
                                    {
                                        // Same pattern with a single key: the table is added once,
                                        // joined to tblclmast, and its code matched to the lookup
                                        // column.
                                        if (!lcselectedtables.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            lcselectedtables = lcselectedtables == "" ? " From TBLCLMAST," + vClientQueryColumnsSC[i].synonym_name : lcselectedtables + "," + vClientQueryColumnsSC[i].synonym_name;
                                            lcWhichTableForKey = lcWhichTableForKey == "" ? " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + " .nfirmnumber (+) " : lcWhichTableForKey + " and tblclmast.nfirmnumber= " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            lcWhichTableForKey = lcWhichTableForKey != "" ? lcWhichTableForKey +  " and tblclmast.cclientboid= " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid(+) " : "";
                                        }
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + "=";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "NAICODE")
                                    {
                                        if (!lcselectedtables.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            lcselectedtables = lcselectedtables == "" ? "From TBLCLMAST," + vClientQueryColumnsSC[i].synonym_name : lcselectedtables + "," + vClientQueryColumnsSC[i].synonym_name;
                                            lcWhichTableForKey = lcWhichTableForKey == "" ? " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : lcWhichTableForKey + " and tblclmast.nfirmnumber= " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            lcWhichTableForKey = lcWhichTableForKey != "" ? lcWhichTableForKey + " and tblclmast.cclientboid= " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid(+) " : "";
                                        }
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + "=";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if(vClientQueryColumnsSC[i].column_name =="NCUSTOMERCATEGORYCODE")
                                    {
                                        if(!lcselectedtables.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            lcselectedtables = lcselectedtables == "" ? "From TBLCLMAST," + vClientQueryColumnsSC[i].synonym_name : lcselectedtables + "," + vClientQueryColumnsSC[i].synonym_name;
                                            lcWhichTableForKey = lcWhichTableForKey == "" ? "and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : lcWhichTableForKey + " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            lcWhichTableForKey = lcWhichTableForKey != "" ? lcWhichTableForKey + "and tblclmast.cclientboid= " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid(+)" : "";
                                        }
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + "=";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "NBANKACCOUNTTYPE")
                                    {
                                        if (!lcselectedtables.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            lcselectedtables = lcselectedtables == "" ? "From TBLCLMAST," + vClientQueryColumnsSC[i].synonym_name : lcselectedtables + "," + vClientQueryColumnsSC[i].synonym_name;
                                            lcWhichTableForKey = lcWhichTableForKey == "" ? "and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : lcWhichTableForKey + " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            lcWhichTableForKey = lcWhichTableForKey != "" ? lcWhichTableForKey + "and tblclmast.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid(+)" : "";
                                        }
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + " = ";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "NSTATEMENTFREQUENCY")
                                    {
                                        if (!lcselectedtables.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            lcselectedtables = lcselectedtables == "" ? "From TBLCLMAST," + vClientQueryColumnsSC[i].synonym_name : lcselectedtables + "," + vClientQueryColumnsSC[i].synonym_name;
                                            lcWhichTableForKey = lcWhichTableForKey == "" ? "and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : lcWhichTableForKey + " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            lcWhichTableForKey = lcWhichTableForKey != "" ? lcWhichTableForKey + "and tblclmast.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid(+)" : "";
                                        }
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + " = ";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "CCLIENTSTATUS")
                                    {
                                        // Unlike its neighbours, this branch adds the table but no
                                        // firm and BOID join to tblclmast; only the lookup
                                        // predicate is added.
                                        if (!lcselectedtables.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            lcselectedtables = lcselectedtables == "" ? "From TBLCLMAST," + vClientQueryColumnsSC[i].synonym_name : lcselectedtables + "," + vClientQueryColumnsSC[i].synonym_name;
                                        }
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + " = ";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "NCURRENCY")
                                    {
                                        if (!lcselectedtables.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            lcselectedtables = lcselectedtables == "" ? "From TBLCLMAST," + vClientQueryColumnsSC[i].synonym_name : lcselectedtables + "," + vClientQueryColumnsSC[i].synonym_name;
                                            lcWhichTableForKey = lcWhichTableForKey == "" ? " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : lcWhichTableForKey + " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            lcWhichTableForKey = lcWhichTableForKey != "" ? lcWhichTableForKey + "and tblclmast.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid(+)" : "";
                                        }
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + " = ";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookupcolumn + " (+) ";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "NDIVIDENDBANKACTYPE")
                                    {
                                        if (!lcselectedtables.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            lcselectedtables = lcselectedtables == "" ? "From TBLCLMAST," + vClientQueryColumnsSC[i].synonym_name : lcselectedtables + "," + vClientQueryColumnsSC[i].synonym_name;
                                            lcWhichTableForKey = lcWhichTableForKey == "" ? " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : lcWhichTableForKey + " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            lcWhichTableForKey = lcWhichTableForKey != "" ? lcWhichTableForKey +  "and tblclmast.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid (+) " : "";
                                        }
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + " = ";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "CDIVIDENDBANKCODE")
                                    {
                                        // The dividend bank lookup needs both bank and branch:
                                        // besides the code column, cdividendbankbranch is matched
                                        // to the lookup's cdpbranch.
                                        if (!lcselectedtables.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            lcselectedtables = lcselectedtables == "" ? "From TBLCLMAST," + vClientQueryColumnsSC[i].synonym_name : lcselectedtables + "," + vClientQueryColumnsSC[i].synonym_name;
                                            lcWhichTableForKey = lcWhichTableForKey == "" ? " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : lcWhichTableForKey + " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            lcWhichTableForKey = lcWhichTableForKey != "" ? lcWhichTableForKey + "and tblclmast.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid (+) " : "";
                                        }
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + " = ";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookupcolumn + "(+)";

                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";

                                        lcWhichTableForKey += "cdividendbankbranch = ";
                                        
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += "cdpbranch(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "CCUSTOMEREDUCATIONCODE")
                                    {
                                        if (!lcselectedtables.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            lcselectedtables = lcselectedtables == "" ? "From TBLCLMAST," + vClientQueryColumnsSC[i].synonym_name : lcselectedtables + "," + vClientQueryColumnsSC[i].synonym_name;
                                            lcWhichTableForKey = lcWhichTableForKey == "" ? " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : lcWhichTableForKey + " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            lcWhichTableForKey = lcWhichTableForKey != "" ? lcWhichTableForKey +  "and tblclmast.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid (+) " : "";
                                        }
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + " = ";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "NCUSTOMEROCCUPATION")
                                    {
                                        if (!lcselectedtables.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            lcselectedtables = lcselectedtables == "" ? "From TBLCLMAST," + vClientQueryColumnsSC[i].synonym_name : lcselectedtables + "," + vClientQueryColumnsSC[i].synonym_name;
                                            lcWhichTableForKey = lcWhichTableForKey == "" ? " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : lcWhichTableForKey + " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            lcWhichTableForKey = lcWhichTableForKey != "" ? lcWhichTableForKey + "and tblclmast.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid (+) " : "";
                                        }
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + " = ";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "CTELINDICATOR" || vClientQueryColumnsSC[i].column_name == "CTELINDICATOR2")
                                    {
                                        // Both CTELINDICATOR columns share one branch, and each
                                        // uses its own column_name in the lookup predicate.
                                        if (!lcselectedtables.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            lcselectedtables = lcselectedtables == "" ? "From TBLCLMAST," + vClientQueryColumnsSC[i].synonym_name : lcselectedtables + "," + vClientQueryColumnsSC[i].synonym_name;
                                            lcWhichTableForKey = lcWhichTableForKey == "" ? " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : lcWhichTableForKey + " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            lcWhichTableForKey = lcWhichTableForKey != "" ? lcWhichTableForKey +  "and tblclmast.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid (+) " : "";
                                        }
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + " = ";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "CGEOCODE")
                                    {
                                        if (!lcselectedtables.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            lcselectedtables = lcselectedtables == "" ? "From TBLCLMAST," + vClientQueryColumnsSC[i].synonym_name : lcselectedtables + "," + vClientQueryColumnsSC[i].synonym_name;
                                            lcWhichTableForKey = lcWhichTableForKey == "" ? " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : lcWhichTableForKey + " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            lcWhichTableForKey = lcWhichTableForKey != "" ? lcWhichTableForKey +  "and tblclmast.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid (+) " : "";
                                        }
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + " = ";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "NLANGUAGECODE")
                                    {
                                        if (!lcselectedtables.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            lcselectedtables = lcselectedtables == "" ? "From TBLCLMAST," + vClientQueryColumnsSC[i].synonym_name : lcselectedtables + "," + vClientQueryColumnsSC[i].synonym_name;
                                            lcWhichTableForKey = lcWhichTableForKey == "" ? " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : lcWhichTableForKey + " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            lcWhichTableForKey = lcWhichTableForKey != "" ? lcWhichTableForKey +  "and tblclmast.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid (+) " : "";
                                        }
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + " = ";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "NCUSTOMERPRODUCTNO")
                                    {
                                        if (!lcselectedtables.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            lcselectedtables = lcselectedtables == "" ? "From TBLCLMAST," + vClientQueryColumnsSC[i].synonym_name : lcselectedtables + "," + vClientQueryColumnsSC[i].synonym_name;
                                            lcWhichTableForKey = lcWhichTableForKey == "" ? " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : lcWhichTableForKey + " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            lcWhichTableForKey = lcWhichTableForKey != "" ? lcWhichTableForKey + "and tblclmast.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid (+) " : "";
                                        }
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + " = ";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "NBILLINGFREQUENCY")
                                    {
                                        if (!lcselectedtables.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            lcselectedtables = lcselectedtables == "" ? "From TBLCLMAST," + vClientQueryColumnsSC[i].synonym_name : lcselectedtables + "," + vClientQueryColumnsSC[i].synonym_name;
                                            lcWhichTableForKey = lcWhichTableForKey == "" ? " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+) " : lcWhichTableForKey + " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            lcWhichTableForKey = lcWhichTableForKey != "" ? lcWhichTableForKey +  "and tblclmast.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid (+) " : "";
                                        }
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + " = ";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                    else if (vClientQueryColumnsSC[i].column_name == "NARTYPE")
                                    {
                                        if (!lcselectedtables.Contains(vClientQueryColumnsSC[i].synonym_name))
                                        {
                                            lcselectedtables = lcselectedtables == "" ? "From TBLCLMAST," + vClientQueryColumnsSC[i].synonym_name : lcselectedtables + "," + vClientQueryColumnsSC[i].synonym_name;
                                            lcWhichTableForKey = lcWhichTableForKey == "" ? "and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber (+)" : lcWhichTableForKey + " and tblclmast.nfirmnumber = " + vClientQueryColumnsSC[i].synonym_name + ".nfirmnumber(+)";
                                            lcWhichTableForKey = lcWhichTableForKey != "" ? lcWhichTableForKey + "and tblclmast.cclientboid = " + vClientQueryColumnsSC[i].synonym_name + ".cclientboid(+)" : "";
                                        }
                                        lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + " = ";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookuptable + ".";
                                        lcWhichTableForKey += vClientQueryColumnsSC[i].clookupcolumn + "(+)";
                                    }
                                }
                            }
                            // A criterion is applied only when both the operator and the value are
                            // non-blank, so a column can be shown without being filtered.
                            if (vClientQueryColumnsSC[i].ccriteria.Trim() != "" && vClientQueryColumnsSC[i].cqueryvalue.Trim() != "")
                            {
                                // Email values are lowercased before comparison; the stored column
                                // is compared exactly as stored, without case conversion.
                                if (vClientQueryColumnsSC[i].column_name.Trim() == "CEMAILADDRESS")
                                {
                                    vClientQueryColumnsSC[i].cqueryvalue = vClientQueryColumnsSC[i].cqueryvalue.ToLower();
                                }
                                // Contains is case-sensitive, so only the three capitalised Like
                                // forms take this path. An uppercase LIKE or NOT LIKE goes to
                                // ComparisonOperator and gets a plain quoted value without any
                                // added %.
                                if (vClientQueryColumnsSC[i].ccriteria.Contains("Like"))
                                {
                                    lcCriteria = "Like";
                                    // Example: value RAM gives '%RAM%' with "% Like %", 'RAM%'
                                    // with "Like %" and '%RAM' with "% Like".
                                    if (vClientQueryColumnsSC[i].ccriteria == "% Like %")
                                    {
                                        lcCriteriaValue = lcQueryValue + "%" + EscapeQuote(vClientQueryColumnsSC[i].cqueryvalue) + "%" + lcQueryValue;
                                    }
                                    if (vClientQueryColumnsSC[i].ccriteria == "Like %")
                                    {
                                        lcCriteriaValue = lcQueryValue + EscapeQuote(vClientQueryColumnsSC[i].cqueryvalue) + "%" + lcQueryValue;
                                    }
                                    if (vClientQueryColumnsSC[i].ccriteria == "% Like")
                                    {
                                        lcCriteriaValue = lcQueryValue + "%" + EscapeQuote(vClientQueryColumnsSC[i].cqueryvalue) + lcQueryValue;
                                    }
                                }
                                else
                                {
                                    // Any other operator must be in ComparisonOperator's list. An
                                    // unknown one throws, is reported by the catch and stops the
                                    // whole search.
                                    lcCriteria = ComparisonOperator(vClientQueryColumnsSC[i].ccriteria.Trim());
                                    lcCriteriaValue = lcQueryValue + EscapeQuote(vClientQueryColumnsSC[i].cqueryvalue) + lcQueryValue;
                                }
                                // The first letter of the column name chooses the literal form. C
                                // compares the quoted text, D wraps it in to_date with dd/MM/yyyy,
                                // and N wraps it in to_number. A column starting with any other
                                // letter gets no filter at all.
                                if (vClientQueryColumnsSC[i].column_name.Substring(0, 1) == "C")
                                {
                                    lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                    lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + " ";
                                    lcWhichTableForKey += lcCriteria + " ";
                                    lcWhichTableForKey += lcCriteriaValue;
                                }
                                if (vClientQueryColumnsSC[i].column_name.Substring(0, 1) == "D")
                                {
                                    lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                    lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + " ";
                                    lcWhichTableForKey += lcCriteria + "  to_date(";
                                    lcWhichTableForKey += lcCriteriaValue + ",'dd/MM/yyyy')";
                                }
                                // Example: table T, column NAGE, operator > and value 30 add "and
                                // T.NAGE >  to_number('30')" to the predicates.
                                if (vClientQueryColumnsSC[i].column_name.Substring(0, 1) == "N")
                                {
                                    lcWhichTableForKey = lcWhichTableForKey + " and " + vClientQueryColumnsSC[i].synonym_name + ".";
                                    lcWhichTableForKey += vClientQueryColumnsSC[i].column_name + " ";
                                    lcWhichTableForKey += lcCriteria + "  to_number(";
                                    lcWhichTableForKey += lcCriteriaValue + ")";
                                }
                            }
                        }
                        // Added for every column query. It keeps only the tblcustfee row carrying
                        // the fixed dtodate literal, and because it has no (+), only clients that
                        // have such a fee row are returned.
                        lcWhichTableForKey = lcWhichTableForKey + " and to_char(tblcustfee.dtodate,'dd/MM/yyyy') = '31/12/2999' ";
                        // The trailing space keeps the next appended table name apart from the
                        // previous one.
                        lcselectedtables = lcselectedtables + " ";
                        // TBLREMIMAST keys go through tblcustremischeme, so that table must be in
                        // FROM whenever TBLREMIMAST is.
                        if (lcselectedtables.Contains("TBLREMIMAST"))
                        {
                            lcselectedtables = lcselectedtables + ",tblcustremischeme ";
                        }
                        // tblcustfee must be in FROM because of the fee-date predicate above. Its
                        // firm and BOID keys are added here only when no chosen column already
                        // brought the table in.
                        if (!lcselectedtables.Contains("TBLCUSTFEE"))
                        {
                            lcselectedtables = lcselectedtables + ",tblcustfee ";
                            lcWhichTableForKey = lcWhichTableForKey + " and tblclmast.nfirmnumber = tblcustfee.nfirmnumber (+) ";
                            lcWhichTableForKey = lcWhichTableForKey + " and tblclmast.cclientboid = tblcustfee.cclientboid (+) ";
                        }
                        // Every predicate refers to tblclmast, so it is added whenever no chosen
                        // column registered it.
                        if (!lcselectedtables.Contains("TBLCLMAST"))
                        {
                            lcselectedtables = lcselectedtables + ",tblclmast ";
                        }
                        if (lcJointData == true)
                        {
                            if (!lcselectedtables.Contains("TBLCLSMS"))
                            {
                                lcselectedtables = lcselectedtables + ",tblclsms ";
                            }
                        }
                        // With the date filter on, tblcldetails must be in FROM for the
                        // opening-date predicates. It is added in lowercase, which matters for the
                        // join test below.
                        if (vdteGrpBox == true && vClientQueryColumnsSC.Count > 0)
                        {
                            if (!lcselectedtables.Contains("TBLCLDETAILS"))
                            {
                                lcselectedtables = lcselectedtables + ",tblcldetails ";
                            }
                        }
                        // If every chosen row was a TBLCLSMS row, the select list is empty. The
                        // method then returns without running anything, vCQueryString keeps its
                        // earlier value, and the reader is never called.
                        if (lcWhereCondition == "")
                        {
                            return;
                        }
                        // The display query becomes head plus select list plus FROM list, for
                        // example Select tblclmast.cclientboid as "BO ID", ..., T.X as "Y" From T
                        // ,tblcustfee ,tblclmast.
                        lcWhichTableColumn = lcWhichTableColumn + lcWhereCondition + lcselectedtables;
                        // The subquery reuses the same FROM list but selects only the BOID.
                        lcCondition.AppendFormat(" ( Select tblclmast.cclientboid  {0} ", lcselectedtables);
                        // lcCondSQL never changes from empty, so the where form is always taken
                        // and the firm number opens the predicate list.
                        lcWhichTableColumn  = lcCondSQL == "" ? lcWhichTableColumn + "where tblclmast.nfirmnumber = " + mClientQueryDataSC.NFIRMNUMBER : lcWhichTableColumn + "and tblclmast.nfirmnumber = " + mClientQueryDataSC.NFIRMNUMBER + " ";
                        lcCondition.AppendFormat("{0} ", lcCondSQL == "" ? "where tblclmast.nfirmnumber = " + mClientQueryDataSC.NFIRMNUMBER : " and tblclmast.nfirmnumber = " + mClientQueryDataSC.NFIRMNUMBER);
                        // lcWhichTableForKey always holds at least the fee-date predicate by this
                        // point, so the append branch is the one taken.
                        lcWhichTableColumn = lcWhichTableForKey != "" ? lcWhichTableColumn + lcWhichTableForKey : "";
                        lcCondition.AppendFormat(" {0} ", lcWhichTableForKey != "" ? lcWhichTableForKey : "");
                    }
                    // Opening-date range for the no-column path. Both ends are inclusive and
                    // passed through to_date in dd/MM/yyyy form, formatted with the invariant
                    // culture.
                    if (vdteGrpBox == true && vClientQueryColumnsSC.Count == 0)
                    {
                        // In the no-column path TBLCLDETAILS was written in uppercase into FROM,
                        // so this test finds it and the join to tblclmast is added.
                        if (lcWhichTableColumn.Contains("TBLCLDETAILS"))
                        {
                            lcWhichTableColumn = lcWhichTableColumn + " and tblcldetails.nfirmnumber = tblclmast.nfirmnumber";
                            lcWhichTableColumn = lcWhichTableColumn + " and tblcldetails.cclientboid = tblclmast.cclientboid";
                            lcCondition.AppendFormat(" and tblcldetails.nfirmnumber = tblclmast.nfirmnumber", new object[0]);
                            lcCondition.AppendFormat(" and tblcldetails.cclientboid = tblclmast.cclientboid", new object[0]);
                        }
                        // Unlike the other predicates, these have no (+), so only clients with a
                        // tblcldetails row in the range remain.
                        lcWhichTableColumn = lcWhichTableColumn + " and tblcldetails.daccountopeningdate >= to_date(" + lcQueryValue + mClientQueryDataSC.DFROMDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + lcQueryValue + ",'dd/MM/yyyy')";
                        lcWhichTableColumn = lcWhichTableColumn + " and tblcldetails.daccountopeningdate <= to_date(" + lcQueryValue + mClientQueryDataSC.DTODATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + lcQueryValue + ",'dd/MM/yyyy')";
                        lcCondition.AppendFormat(" and tblcldetails.daccountopeningdate >= to_date({0},'dd/MM/yyyy') ", lcQueryValue + mClientQueryDataSC.DFROMDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + lcQueryValue);
                        lcCondition.AppendFormat(" and tblcldetails.daccountopeningdate <= to_date({0},'dd/MM/yyyy') ", lcQueryValue + mClientQueryDataSC.DTODATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + lcQueryValue);
                    }
                    else if (vdteGrpBox == true && vClientQueryColumnsSC.Count > 0)
                    {
                        // In the column path tblcldetails was added in lowercase, which this
                        // case-sensitive test does not match. The join is therefore added unless a
                        // chosen column already wrote TBLCLDETAILS, whose firm and BOID keys were
                        // added earlier.
                        if (!lcWhichTableColumn.Contains("TBLCLDETAILS"))
                        {
                            lcWhichTableColumn = lcWhichTableColumn + " and tblcldetails.nfirmnumber = tblclmast.nfirmnumber";
                            lcWhichTableColumn = lcWhichTableColumn + " and tblcldetails.cclientboid = tblclmast.cclientboid";
                            lcCondition.AppendFormat(" and tblcldetails.nfirmnumber = tblclmast.nfirmnumber", new object[0]);
                            lcCondition.AppendFormat(" and tblcldetails.cclientboid = tblclmast.cclientboid", new object[0]);
                        }
                        lcWhichTableColumn = lcWhichTableColumn + " and tblcldetails.daccountopeningdate >= to_date(" + lcQueryValue + mClientQueryDataSC.DFROMDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + lcQueryValue + ",'dd/MM/yyyy')";
                        lcWhichTableColumn = lcWhichTableColumn + " and tblcldetails.daccountopeningdate <= to_date(" + lcQueryValue + mClientQueryDataSC.DTODATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + lcQueryValue + ",'dd/MM/yyyy')";
                        lcCondition.AppendFormat(" and tblcldetails.daccountopeningdate >= to_date({0},'dd/MM/yyyy') ", lcQueryValue + mClientQueryDataSC.DFROMDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + lcQueryValue);
                        lcCondition.AppendFormat(" and tblcldetails.daccountopeningdate <= to_date({0},'dd/MM/yyyy') ", lcQueryValue + mClientQueryDataSC.DTODATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + lcQueryValue);
                    }
                    // Optional narrowing filters. Each is added to both texts, so the display
                    // query and the export subquery select the same clients.
                    if (string.IsNullOrEmpty(mClientQueryDataSC.CBRANCHCODE) == false)
                    {
                        lcWhichTableColumn = lcWhichTableColumn + " and tblclmast.cbranchcode = " + lcQueryValue + EscapeQuote(mClientQueryDataSC.CBRANCHCODE) + lcQueryValue;
                        lcCondition.AppendFormat(" and tblclmast.cbranchcode = {0} ", lcQueryValue + EscapeQuote(mClientQueryDataSC.CBRANCHCODE) + lcQueryValue);
                    }
                    // Family and client ranges apply only when both bounds are given; a single
                    // bound is ignored. Comparison is on text, so ranges follow string order, both
                    // ends inclusive.
                    if (string.IsNullOrEmpty(mClientQueryDataSC.CFROMFAMILYCODE) == false && string.IsNullOrEmpty(mClientQueryDataSC.CTOFAMILYCODE) == false)
                    {
                        lcWhichTableColumn = lcWhichTableColumn + " and tblclmast.cfamilycode >= " + lcQueryValue + EscapeQuote(mClientQueryDataSC.CFROMFAMILYCODE) + lcQueryValue;
                        lcWhichTableColumn = lcWhichTableColumn + " and tblclmast.cfamilycode <= " + lcQueryValue + EscapeQuote(mClientQueryDataSC.CTOFAMILYCODE) + lcQueryValue;
                        lcCondition.AppendFormat(" and tblclmast.cfamilycode >= {0} ", lcQueryValue + EscapeQuote(mClientQueryDataSC.CFROMFAMILYCODE) + lcQueryValue);
                        lcCondition.AppendFormat(" and tblclmast.cfamilycode <= {0} ", lcQueryValue + EscapeQuote(mClientQueryDataSC.CTOFAMILYCODE) + lcQueryValue);
                    }
                    if (string.IsNullOrEmpty(mClientQueryDataSC.CFROMCLIENTID) == false && string.IsNullOrEmpty(mClientQueryDataSC.CTOCLIENTID) == false)
                    {
                        lcWhichTableColumn = lcWhichTableColumn + " and tblclmast.cclientboid >= " + lcQueryValue + EscapeQuote(mClientQueryDataSC.CFROMCLIENTID) + lcQueryValue;
                        lcWhichTableColumn = lcWhichTableColumn + " and tblclmast.cclientboid <= " + lcQueryValue + EscapeQuote(mClientQueryDataSC.CTOCLIENTID) + lcQueryValue;
                        lcCondition.AppendFormat(" and tblclmast.cclientboid >= {0} ", lcQueryValue + EscapeQuote(mClientQueryDataSC.CFROMCLIENTID) + lcQueryValue);
                        lcCondition.AppendFormat(" and tblclmast.cclientboid <= {0} ", lcQueryValue + EscapeQuote(mClientQueryDataSC.CTOCLIENTID) + lcQueryValue);
                    }
                    // Outer-joins the SMS data. The (+) on the constant predicate keeps clients
                    // that have no tblclsms row with nsmsoutputtype 1.
                    if (lcJointData == true)
                    {
                        lcWhichTableColumn = lcWhichTableColumn + " and tblclmast.nfirmnumber = tblclsms.nfirmnumber (+) ";
                        lcWhichTableColumn = lcWhichTableColumn + " and tblclmast.cclientboid = tblclsms.cclientboid (+) ";
                        lcWhichTableColumn = lcWhichTableColumn + " and tblclsms.nsmsoutputtype(+) = 1 ";
                        lcCondition.AppendFormat(" and tblclmast.nfirmnumber = tblclsms.nfirmnumber (+) ", new object[0]);
                        lcCondition.AppendFormat(" and tblclmast.cclientboid = tblclsms.cclientboid (+) ", new object[0]);
                        lcCondition.AppendFormat("  and   tblclsms.nsmsoutputtype(+) = 1 ", new object[0]);
                    }
                    // A branch login sees only clients of branches listed for that login in
                    // tblinternetuser for the financial year, or in tbliesubbranch with
                    // callowdplogin Y. The same restriction is appended to lcCondition.
                    if (CurrUserObj.IsBranchLogin == "Y")
                    {
                        int lnBranchStart = lcWhichTableColumn.Length;
                        lcWhichTableColumn = lcWhichTableColumn + " and tblclmast.cbranchcode in ";
                        lcWhichTableColumn = lcWhichTableColumn + "(select tblinternetuser.cbranchcode ";
                        lcWhichTableColumn = lcWhichTableColumn + "from tblinternetuser, tblcompany ";
                        lcWhichTableColumn = lcWhichTableColumn + "where tblinternetuser.cfinancialyear = " + lcQueryValue + EscapeQuote(CurrUserObj.CFINANCIALYEAR) + lcQueryValue;
                        lcWhichTableColumn = lcWhichTableColumn + "and tblinternetuser.nfirmnumber = tblcompany.nfirmnumber ";
                        lcWhichTableColumn = lcWhichTableColumn + "and tblinternetuser.coperator = " + lcQueryValue + EscapeQuote(CurrUserObj.LoginName) + lcQueryValue;
                        lcWhichTableColumn = lcWhichTableColumn + " union ";
                        lcWhichTableColumn = lcWhichTableColumn + "select tbliesubbranch.cbranchcode ";
                        lcWhichTableColumn = lcWhichTableColumn + "from tbliesubbranch, tblcompany ";
                        lcWhichTableColumn = lcWhichTableColumn + "where tbliesubbranch.nfirmnumber = tblcompany.nfirmnumber ";
                        lcWhichTableColumn = lcWhichTableColumn + "and tbliesubbranch.coperator = " + lcQueryValue + EscapeQuote(CurrUserObj.LoginName) + lcQueryValue;
                        lcWhichTableColumn = lcWhichTableColumn + "and tbliesubbranch.callowdplogin = 'Y')";
                        lcCondition.Append(lcWhichTableColumn.Substring(lnBranchStart));
                    }
                    // Ordering is applied only to the display query; the subquery acts purely as a
                    // filter.
                    lcWhichTableColumn = lcWhichTableColumn + " order by tblclmast.cclientboid ";
                    // Saved before execution, so GetQueryString returns this text even if running
                    // the query then fails.
                    vCQueryString = lcWhichTableColumn.ToString();
                    cmdProc = null;

                    // Export mode runs the detail procedure with the BOID subquery as icond and
                    // the chosen option list, passing a single space as the BOID.
                    if (mClientQueryDataSC.Isexcel)
                    {
                        command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_bodetails.sp_getbopoaholder");
                        currentDatabase.AddInParameter(command, "infirmnumber", DbType.Int32, mClientQueryDataSC.NFIRMNUMBER);
                        currentDatabase.AddInParameter(command, "inClientBOID", DbType.String," ");
                        currentDatabase.AddInParameter(command, "icond", DbType.String, lcCondition.ToString());
                        currentDatabase.AddInParameter(command, "icoptionlist", DbType.String, mClientQueryDataSC.Cexceloption);
            
                        // Five cursors are registered in a fixed order, and the reader receives
                        // the result sets in that order; the names must match the procedure's out
                        // parameters.
                        DALDatabase.AddCursor(currentDatabase, command, "cur_out_bopoaholder");
                        DALDatabase.AddCursor(currentDatabase, command, "cur_out_bofees");
                        DALDatabase.AddCursor(currentDatabase, command, "cur_out_sms");
                        DALDatabase.AddCursor(currentDatabase, command, "cur_out_nominee");
                        DALDatabase.AddCursor(currentDatabase, command, "cur_out_grnominee");
                     
                        DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader);                        
                    }
                    else
                    {
                        // Otherwise the display SQL runs as plain text, and the extra true
                        // argument is passed through to DALDatabase.ExecuteReader.
                        command = cmdProc = currentDatabase.GetSqlStringCommand(lcWhichTableColumn.ToString());
                        DALDatabase.ExecuteReader(currentDatabase, cmdProc, vBorrowReader, true);                       
                    }
                }
                catch (Exception ex)
                {
                    // Any error in building or running the query, including a rejected name or
                    // operator, is reported here, and the method then returns normally.
                    DALException.SendException(ex);
                }
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
            }
        }
        /// <summary>
        /// Fetches the detail result sets for one client through the same procedure as the export
        /// path, with a single space for both the condition and the option list.
        /// </summary>
        public void GetDetails(int vFirmNumber, string vClientBOID,  DALBase.BorrowReader vBorrowReader)
        {
            DbCommand command = null;
            try
            {
                try
                {
                    command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_bodetails.sp_getbopoaholder");
                    // The firm number is bound as Int32 here, as in the export path, while
                    // GetClientQueryColumns binds its firm number as Int64.
                    currentDatabase.AddInParameter(command, "infirmnumber", DbType.Int32, vFirmNumber);
                    currentDatabase.AddInParameter(command, "inClientBOID", DbType.String, vClientBOID);
                    currentDatabase.AddInParameter(command, "icond", DbType.String, " ");
                    currentDatabase.AddInParameter(command, "icoptionlist", DbType.String, " ");
                    // Same five cursors, in the same order, as in the export call, so a reader
                    // written for one call handles the other.
                    DALDatabase.AddCursor(currentDatabase, command, "cur_out_bopoaholder");
                    DALDatabase.AddCursor(currentDatabase, command, "cur_out_bofees");
                    DALDatabase.AddCursor(currentDatabase, command, "cur_out_sms");
                    DALDatabase.AddCursor(currentDatabase, command, "cur_out_nominee");
                    DALDatabase.AddCursor(currentDatabase, command, "cur_out_grnominee");
                    DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader);
                 
                }
                catch (Exception ex)
                {
                    DALException.SendException(ex);
                }
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
            }
        }
        /// <summary>
        /// Returns true when lcSelectedTable is exactly one of the comma-separated names left after
        /// the first five characters, the From prefix, are removed. Example: " From
        /// TBLCLMAST,TBLCLDETAILS" with TBLCLDETAILS leaves " TBLCLMAST,TBLCLDETAILS", which splits
        /// into " TBLCLMAST" and "TBLCLDETAILS", and the trimmed second name matches. An empty list
        /// gives false, and the comparison is case-sensitive.
        /// </summary>
        public bool CheckTable(string lcSelectedTables, string lcSelectedTable)
        {
            if(lcSelectedTables!="")
            {
// A non-empty list shorter than five characters would make Remove throw; the lists built by
// GetQueryClients always start with one of the five-character prefixes.
string [] localselectedtables;
//**This is my SELECTED TABLES***/
string selecttables=lcSelectedTables.Remove(0,5);
/***This is my Joint table before {,} **/
string checkvalue=lcSelectedTable ;
//For Array
localselectedtables=selecttables.Split(',');
string value;
string value1;
foreach(string s in localselectedtables)
{
  value=s;
  // Names are trimmed because the list mixes entries with and without surrounding spaces.
  value1=value.Trim();
  if(value1.Equals(checkvalue))
    {
      // Returns on the first exact match, so duplicates already in the list do not matter.
      return true;
  }
}
            }
return false;

        }

        /// <summary>
        /// Streams a help list for the given option and search text to the caller's reader. It uses
        /// a single try with the same report-and-dispose handling as the other readers.
        /// </summary>
        public void GetClientQueryHelp(int vNFirmNumber, string vICHelpOption, string vICHelpString, string vICSQLQuery, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand command = null;
            try
            {
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_help.sp_gethelp");
                // The four inputs are passed through unchanged; this class applies no checks or
                // quoting to the help string or the SQL text it forwards.
                currentDatabase.AddInParameter(command, "nfirmnumber", DbType.Int32, vNFirmNumber);
                currentDatabase.AddInParameter(command, "chelpoption", DbType.String, vICHelpOption);
                currentDatabase.AddInParameter(command, "chelpstring", DbType.String, vICHelpString);
                currentDatabase.AddInParameter(command, "csqlquery", DbType.String, vICSQLQuery);
                // The cursor name is passed exactly as written and must match what the procedure
                // declares.
                DALDatabase.AddCursor(currentDatabase, command, "cur_out pk_help.chelplist");

                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
               
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the display SQL from the last GetQueryClients call on this instance, or an empty
        /// string if no call has reached the point where it is saved.
        /// </summary>
        public string GetQueryString()
        {
            return vCQueryString;
        }

        /// <summary>
        /// Doubles each single quote so a value stays inside its quoted literal: AB'C becomes
        /// AB''C. Null passes through as null, which string concatenation then treats as empty
        /// text.
        /// </summary>
        private static string EscapeQuote(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Accepts a name only if every character is a letter, a digit, _, $, # or a dot. Null or
        /// empty passes without error. Since char.IsLetterOrDigit also accepts non-Latin letters,
        /// such names pass too. TBLCLMAST.CCLIENTBOID passes, while a name with a space or quote
        /// throws ArgumentException.
        /// </summary>
        private static void CheckName(string value)
        {
            if (!string.IsNullOrEmpty(value) && !value.All(ch => char.IsLetterOrDigit(ch) || ch == '_' || ch == '$' || ch == '#' || ch == '.'))
            {
                throw new ArgumentException("Invalid table or column name: " + value);
            }
        }

        /// <summary>
        /// Removes double quotes from a caption so it cannot end the double-quoted alias early:
        /// Client "A" becomes Client A. Null passes through as null.
        /// </summary>
        private static string AliasText(string value)
        {
            return value == null ? value : value.Replace("\"", string.Empty);
        }

        /// <summary>
        /// Allow-list for criterion operators, matched ignoring case. The value is returned
        /// unchanged, so like stays lowercase in the SQL, while anything else, such as BETWEEN,
        /// throws ArgumentException, which GetQueryClients reports.
        /// </summary>
        private static string ComparisonOperator(string value)
        {
            string[] operators = { "=", "!=", "^=", "<>", ">", "<", ">=", "<=", "LIKE", "NOT LIKE" };
            if (!operators.Contains(value, StringComparer.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Unsupported criteria: " + value);
            }
            return value;
        }
    }
}
