/*
 * Composes Oracle-dialect SQL text for client, ledger, instruction and messaging tables and
 * returns the rows as DataTable or DataSet objects. Each public method appends its clauses to a
 * StringBuilder in a fixed order. Any string argument that ends up inside a quoted literal goes
 * through SqlText, or through ToSqlInList for a comma list, and the finished text is passed to
 * ExecuteDataTable. GetClientData and GetSmsDetails instead pair several queries with table names
 * and call ExecuteQueryUsingThread, which replaces the shared loDataSet field, runs each query on
 * its own thread through ExecuteQuery and returns after every thread has joined. Every public
 * method writes a status into its ref lcErrorMessage; on failure it rewrites that status with the
 * stack trace and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;



namespace TelraVio
{
    /// <summary>
    /// ExecuteDataTable is not declared in this class, so every call to it resolves to a member
    /// inherited through ValidateConnection. The multi-query methods hand their result from
    /// ExecuteQueryUsingThread back to the caller through the loDataSet field. A returned DataSet
    /// therefore holds exactly that call's tables only as long as no other multi-query call on the
    /// same instance replaces the field in between.
    /// </summary>
    public class Utility : ValidateConnection
    {
        
        /// <summary>
        /// Receives the tables of one multi-query batch. ExecuteQueryUsingThread swaps in a fresh
        /// DataSet at the start of each batch, the worker threads add to it under a lock, and
        /// GetClientData and GetSmsDetails return the reference they find here once the batch has
        /// joined.
        /// </summary>
        DataSet loDataSet = new DataSet();

        /// <summary>
        /// Doubles every single quote so that the value can sit between the quotes of an SQL
        /// literal and still read back as the same text; for example it's becomes it''s. A null
        /// input gives null, and when formatted with string.Format that null becomes an empty
        /// literal ''.
        /// </summary>
        private static string SqlText(string vValue)
        {
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated list into an Oracle IN list whose items are all quoted. Items
        /// that already arrive quoted are unwrapped first, so they are not quoted twice. Example:
        /// ('A1', B2) becomes ('A1','B2'). A null vList throws at Trim. An empty or blank vList
        /// yields ('').
        /// </summary>
        private static string ToSqlInList(string vList)
        {
            // Surrounding whitespace is removed first, so that the parenthesis check below sees
            // the real first and last characters.
            string lcInner = vList.Trim();
            // Strips at most one outer pair of parentheses. A list given as A,B and one given as
            // (A,B) therefore end up with the same inner text.
            if (lcInner.StartsWith("(") && lcInner.EndsWith(")")) lcInner = lcInner.Substring(1, lcInner.Length - 2);
            // The split ignores quoting. A quoted item that contains a comma, such as 'a,b',
            // becomes the two fragments 'a and b'. Neither fragment both starts and ends with a
            // quote, so neither is unwrapped below.
            string[] laItems = lcInner.Split(',');
            for (int i = 0; i < laItems.Length; i++)
            {
                string lcItem = laItems[i].Trim();
                // Unwraps an item only when it is at least two characters long and both starts and
                // ends with a quote. Its doubled quotes are then collapsed back to single ones,
                // which keeps SqlText on the next line from doubling them a second time. A lone '
                // is length 1 and is left as it is.
                if (lcItem.Length >= 2 && lcItem.StartsWith("'") && lcItem.EndsWith("'")) lcItem = lcItem.Substring(1, lcItem.Length - 2).Replace("''", "'");
                // Every item is re-quoted through SqlText. Example: B2 becomes 'B2', and x'y,
                // after unwrapping, becomes 'x''y'.
                laItems[i] = "'" + SqlText(lcItem) + "'";
            }
            // Items are joined with bare commas inside one pair of parentheses, ready to follow
            // the word in in a WHERE clause.
            return "(" + string.Join(",", laItems) + ")";
        }

        /// <summary>
        /// Reads journal-status rows for one firm whose entry date falls in an inclusive day range.
        /// The query is fixed apart from the firm number and the two dates, and it runs as one
        /// ExecuteDataTable call. On success lcErrorMessage holds OK followed by the query text,
        /// whatever lbReturnError is.
        /// </summary>
        public DataTable GetDataForLdFinancialTranData(long vFirmnumber, DateTime vFromdate, DateTime vTodate, ref string  lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = new StringBuilder();


            try
            {



                // A single table under the alias TBLFNJVSTATUS. Its six columns are returned
                // exactly as stored, with no joins.
                lcQuery.AppendLine("  select TBLFNJVSTATUS.nfirmnumber, TBLFNJVSTATUS.cclientboid, TBLFNJVSTATUS.cclientname,TBLFNJVSTATUS.DENTRYDATE,TBLFNJVSTATUS.cremarks, TBLFNJVSTATUS.cstatus from tblcdslfnjvstatus TBLFNJVSTATUS ");

                // Unlike the other methods, this one puts the firm number between quotes. The
                // comparison against nfirmnumber therefore uses a text literal made from the long
                // value.
                lcQuery.AppendFormat("  where   TBLFNJVSTATUS.nfirmnumber = '{0}'  ", vFirmnumber);
                // trunc drops the time of day from DENTRYDATE, so both ends are inclusive whole
                // days. Example: from 01/04 to 30/04 keeps an entry stamped 30/04 at 23:59,
                // because its truncated date equals the upper bound.
                lcQuery.AppendFormat("  and trunc(TBLFNJVSTATUS.DENTRYDATE) >= to_date('{0}','dd/mm/yyyy') and trunc(TBLFNJVSTATUS.DENTRYDATE) <= to_date('{1}','dd/mm/yyyy')", vFromdate.ToString("dd/MM/yyyy"), vTodate.ToString("dd/MM/yyyy"));
                // The success text is set here unconditionally. The lbReturnError branch below
                // writes the same value.
                lcErrorMessage = "OK " + lcQuery.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = "OK " + lcQuery.ToString();
                }

                // Control leaves the try here. If ExecuteDataTable throws, the catch below
                // replaces the OK text already placed in lcErrorMessage.
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                // lcErrorMessage is a ref parameter, so this assignment lands in the caller's
                // variable at once. The caller still sees the text after the exception propagates,
                // provided it catches the exception.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                // A bare throw rethrows the same exception with its original stack. The message
                // text above is therefore an addition to the exception, not a substitute for it.
                throw;
            }
        }

        /// <summary>
        /// Lists clients of one firm whose account-opening date lies in an inclusive range. The
        /// list can be narrowed to one client id, and to the branches the given user may see in the
        /// given financial year. Filters are appended only for the arguments that ask for them, and
        /// the query runs as a single ExecuteDataTable call.
        /// </summary>
        public DataTable GetBoSingle(int vFirmnumber, DateTime vFromdate, DateTime vTodate, string vBoid,bool vIsbranchlog,string vFinancialyear, string vUser, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = new StringBuilder();

            try
            {
                // Replaces the builder made at the declaration with an empty one. The catch block
                // then reads whatever was appended before the failure.
                lcQuery = new StringBuilder();

                // distinct removes duplicate rows. Such rows can arise when the joined tables hold
                // more than one matching row for a client.
                lcQuery.AppendLine(" select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                lcQuery.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate,TBLCDSLCLMAST.cclientstatus   ");
                lcQuery.AppendLine(" from TBLCDSLCLMAST,   TBLCDSLDPSTATUS,TBLCDSLCLDETAILS ");
                lcQuery.AppendLine(" where  ");
                // The Oracle (+) marker makes the status and details tables optional sides of
                // outer joins. A client whose status code has no description row still appears,
                // with a null description.
                lcQuery.AppendLine(" TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber(+) ");
                lcQuery.AppendLine(" and TBLCDSLCLMAST.cClientBoId = TBLCDSLCLDETAILS.cClientBoId(+) ");
                // The firm number is an int and is formatted without quotes, as a numeric literal.
                lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                // Both bounds apply to daccountopeningdate. The columns are compared as stored,
                // without trunc, against dates that to_date builds at midnight.
                lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                // A blank or null vBoid adds no condition. Any other value must match cClientBoId
                // exactly, after its quotes are doubled.
                if (!string.IsNullOrWhiteSpace(vBoid))
                {
                    lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.cClientBoId ='{0}' ", SqlText(vBoid));
                }

                // The branch restriction opens an IN subquery in the first AppendFormat and closes
                // it in the second. The two appends must stay together and in this order, or the
                // parenthesis is left open. The branch set is the user's branches for the
                // financial year, united with the sub-branches flagged Callowdplogin='Y' for that
                // user.
                if (vIsbranchlog)
                {
                    lcQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", SqlText(vFinancialyear), vFirmnumber, SqlText(vUser));
                    lcQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, SqlText(vUser));
                }
                // The success text carries the full query whatever lbReturnError is. OK is written
                // without a separating space.
                lcErrorMessage = "OK" + lcQuery.ToString();
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                // With lbReturnError false, the caller's message holds only the stack trace. With
                // it true, the query text built up to the point of failure is added on a new line.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// Builds a client contact list plus the firm's additional parameter rows. The two queries
        /// run in parallel, and the result is a DataSet with tables named MainData and ParamData.
        /// Each optional filter is added only when its inputs are present and its switch, if it has
        /// one, is true. vPermenent chooses which set of address columns is returned, and
        /// vSortorder chooses the ordering.
        /// </summary>
        public DataSet GetClientData(int vFirmnumber, DateTime vFromDate, DateTime VTodate, string vBranch, string vFamilyForm, string vFamilyTo, bool vIsAlpha,
                                     string vClientNameFrom, string vClientNameTo, bool vIscode, string vClientCodeFrom, string vClientCodeTo, bool vIsnone, string vUds, int vSortorder, bool vPermenent,bool vIsbranchlog,string vFinancialyear,string vUser, ref string lcErrorMessage, bool lbReturnError = false)
        {
            
            // Both builders start as null. lcMainQuery is created on the first line of the try, so
            // the catch can read it for any failure after that.
            StringBuilder lcMainQuery = null ;
            StringBuilder lcParamQuery = null;
            // Collects the optional conditions. Each one begins with And, so the collected text
            // can be appended after the fixed firm and date conditions.
            string lcWhere = string.Empty;

            try
            {
                lcMainQuery = new StringBuilder();

                // An exact branch code match. A null or whitespace vBranch leaves the list
                // unfiltered by branch.
                if (!string.IsNullOrWhiteSpace(vBranch))
                {
                    lcWhere = lcWhere + string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", SqlText(vBranch));
                }

                // The non-short-circuit & evaluates both tests, which is harmless here since
                // neither test has side effects. The family range applies only when both ends are
                // given. Example: vFamilyForm F01 and vFamilyTo F05 keep codes from F01 to F05
                // inclusive, compared as text.
                if (!string.IsNullOrWhiteSpace(vFamilyForm) & !string.IsNullOrWhiteSpace(vFamilyTo))
                {
                    lcWhere = lcWhere + string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", SqlText(vFamilyForm));
                    lcWhere = lcWhere + string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", SqlText(vFamilyTo));
                }

                // The name range is used only when vIsAlpha is true and both names are non-blank.
                // trim on the column lets stored trailing spaces still compare correctly against
                // the bounds.
                if (!string.IsNullOrWhiteSpace(vClientNameFrom) & !string.IsNullOrWhiteSpace(vClientNameTo) & vIsAlpha == true)
                {
                    lcWhere = lcWhere + string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", SqlText(vClientNameFrom));
                    lcWhere = lcWhere + string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", SqlText(vClientNameTo));
                }

                // The client-id range needs vIscode true and both bounds present. The comparison
                // is textual, so it works on ids of equal length; for example 1201 to 1250 keeps
                // 1230.
                if (!string.IsNullOrWhiteSpace(vClientCodeFrom) & !string.IsNullOrWhiteSpace(vClientCodeTo) & vIscode == true)
                {
                    lcWhere = lcWhere + string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", SqlText(vClientCodeFrom));
                    lcWhere = lcWhere + string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", SqlText(vClientCodeTo));
                }

                // vIsnone together with a non-blank vUds restricts the list to explicit client
                // ids. ToSqlInList accepts the ids with or without parentheses and with or without
                // quotes.
                if (!string.IsNullOrWhiteSpace(vUds) & vIsnone == true)
                {

                    lcWhere = lcWhere + string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", ToSqlInList(vUds));


                }


                // The same two-part branch subquery as in GetBoSingle, with its parenthesis opened
                // in the first Format and closed in the second. It combines by AND with an
                // explicit vBranch, so the result is the intersection of the two.
                if (vIsbranchlog)
                {
                    lcWhere = lcWhere + string.Format(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", SqlText(vFinancialyear), vFirmnumber, SqlText(vUser));
                    lcWhere = lcWhere + string.Format(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, SqlText(vUser));
                }


                // Both branches return the same column names. The permanent branch aliases its
                // CP-prefixed address columns to the plain names, so readers of MainData need not
                // know which set was chosen.
                if (vPermenent == true)
                {
                    lcMainQuery.AppendLine("  Select TBLCDSLCLMAST.CCLIENTBOID,                                   ");
                    lcMainQuery.AppendLine("  CCLIENTNAME,                                                    ");
                    lcMainQuery.AppendLine("  CPCLIENTADDRESS1      as CCLIENTADDRESS1,                       ");
                    lcMainQuery.AppendLine("  CPCLIENTADDRESS2      as CCLIENTADDRESS2,                       ");
                    lcMainQuery.AppendLine("  CPCLIENTADDRESS3      as CCLIENTADDRESS3,                       ");
                    lcMainQuery.AppendLine("  CPCLIENTCITY          as CCLIENTCITY,                           ");
                    lcMainQuery.AppendLine("  CPCLIENTSTATE         as CCLIENTSTATE,                          ");
                    lcMainQuery.AppendLine("  CPCLIENTCOUNTRY       as CCLIENTCOUNTRY,                        ");
                    lcMainQuery.AppendLine("  CPCLIENTPINCODE       as CCLIENTPINCODE,                        ");
                    lcMainQuery.AppendLine("  CCLIENTTELEPHONENO,                                             ");
                    lcMainQuery.AppendLine("  CCLIENTFAXNO,                                                   ");
                    lcMainQuery.AppendLine("  CEMAILADDRESS,                                                  ");
                    lcMainQuery.AppendLine("  cbranchname                                                     ");
                    // Client master and client details are joined as inner joins. A client without
                    // a details row is therefore dropped, while the branch master joins
                    // optionally.
                    lcMainQuery.AppendLine("  From TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast                         ");
                    lcMainQuery.AppendLine(" where TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber           ");
                    lcMainQuery.AppendLine("   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid           ");
                    // The (+) on the branch master keeps clients whose branch code has no branch
                    // row, with cbranchname coming back null.
                    lcMainQuery.AppendLine("   and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode(+)           ");
                    lcMainQuery.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber(+)           ");
                    lcMainQuery.AppendFormat("   and TBLCDSLCLMAST.Nfirmnumber = {0} ", vFirmnumber);
                }
                else
                {
                    lcMainQuery.AppendLine(" Select TBLCDSLCLMAST.CCLIENTBOID,                              ");
                    lcMainQuery.AppendLine(" CCLIENTNAME,                                               ");
                    lcMainQuery.AppendLine(" CCLIENTADDRESS1       as CCLIENTADDRESS1,                  ");
                    lcMainQuery.AppendLine(" CCLIENTADDRESS2       as CCLIENTADDRESS2,                  ");
                    lcMainQuery.AppendLine(" CCLIENTADDRESS3       as CCLIENTADDRESS3,                  ");
                    lcMainQuery.AppendLine(" CCLIENTCITY           as CCLIENTCITY,                      ");
                    lcMainQuery.AppendLine(" CCLIENTSTATE          as CCLIENTSTATE,                     ");
                    lcMainQuery.AppendLine(" CCLIENTCOUNTRY        as CCLIENTCOUNTRY,                   ");
                    lcMainQuery.AppendLine(" CCLIENTPINCODE        as CCLIENTPINCODE,                   ");
                    lcMainQuery.AppendLine(" CCLIENTTELEPHONENO,                                        ");
                    lcMainQuery.AppendLine(" CCLIENTFAXNO,                                              ");
                    lcMainQuery.AppendLine(" CEMAILADDRESS,                                             ");
                    lcMainQuery.AppendLine(" cbranchname                                                ");
                    lcMainQuery.AppendLine("  From TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast                       ");
                    lcMainQuery.AppendLine(" where TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber         ");
                    lcMainQuery.AppendLine("   and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid         ");
                    lcMainQuery.AppendLine("   and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode(+)         ");
                    lcMainQuery.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber(+)         ");
                    lcMainQuery.AppendFormat("   and TBLCDSLCLMAST.Nfirmnumber = {0} ", vFirmnumber);
                }

                // The opening-date window is appended after either SELECT, so it applies to both
                // address variants alike.
                lcMainQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", vFromDate.ToString("dd/MM/yyyy"));
                lcMainQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", VTodate.ToString("dd/MM/yyyy"));

                // lcWhere is empty when no optional filter applied. In that case nothing extra is
                // appended.
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    lcMainQuery.AppendLine(lcWhere);
                }

                // 0 sorts by name and then by id. Any other value, negative included, sorts by id
                // and then by name.
                if (vSortorder == 0)
                {
                    lcMainQuery.AppendLine(" order by cclientname, cclientboid                                ");
                }
                else
                {
                    lcMainQuery.AppendLine(" order by cclientboid, cclientname                                 ");
                }

                // The parameter rows are filtered by firm number only, and all of their columns
                // are returned.
                lcParamQuery = new StringBuilder();
                lcParamQuery.AppendFormat(" Select * From TBLCDSLADDLPARAM Where Nfirmnumber = {0} ", vFirmnumber);

                // Each entry pairs a query with the name its result table will carry. Those names
                // are how callers find MainData and ParamData in the returned set.
                List<lcQueryList> lcList = new List<lcQueryList>();

                lcQueryList loObjMain = new lcQueryList();
                lcQueryList loObjPara = new lcQueryList();
               
                loObjMain.lcQuery = lcMainQuery.ToString();
                loObjMain.lcTableName = "MainData";

                loObjPara.lcQuery = lcParamQuery.ToString();
                loObjPara.lcTableName = "ParamData";

                
                lcList.Add(loObjMain);
                lcList.Add(loObjPara);
               


                // Blocks until both queries have finished. Tables are added as each thread
                // completes, so their position in loDataSet.Tables can vary between runs, while
                // their names stay fixed.
                ExecuteQueryUsingThread(lcList);

                lcErrorMessage = "OK" + lcMainQuery.ToString();

                // Returns the field that ExecuteQueryUsingThread has just refilled. It contains
                // exactly the two named tables unless one of the queries threw, in which case
                // control is already in the catch.
                return loDataSet;
            }
            catch (Exception ex)
            {
                // A failure in either thread is rethrown by ExecuteQueryUsingThread and lands
                // here. The attached query text is only the main query, even when the parameter
                // query was the one that failed.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + lcMainQuery.ToString();
                }
                throw;
            }
        }

        /// <summary>
        /// Loads message templates, the first provider settings row and the transaction mailer
        /// rows. The three queries run in parallel, and the result is a DataSet with tables
        /// MainData, ProviderData and EmailData. vOptionname chooses between all templates and two
        /// named ones. vFirmnumber and vndpid do not appear in any of the three queries.
        /// </summary>
        public DataSet GetSmsDetails(int vFirmnumber, long vndpid, string vOptionname, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = new StringBuilder();

            string lcSql = string.Empty;
            string lcSqlNoTranDetails = string.Empty;
            try
            {
                lcQuery = new StringBuilder();
                // The default template query reads every row, ordered by nsmsoutputtype.
                lcQuery.AppendLine(" Select TBLCDSLSMSTYPE.csmsoutputdesc,TBLCDSLSMSTYPE.csmsmessage from TBLCDSLSMSTYPE order by nsmsoutputtype ");

                // An exact, case-sensitive match on SendTranEmail discards the default query. It
                // is replaced with one limited to two descriptions, which are compared after trim
                // so that padded values still match.
                if (vOptionname == "SendTranEmail")
                {
                    lcQuery = new StringBuilder();
                    lcQuery.AppendLine(" Select TBLCDSLSMSTYPE.csmsoutputdesc,TBLCDSLSMSTYPE.csmsmessage from TBLCDSLSMSTYPE where trim(CSMSOUTPUTDESC) = 'Off Market Instruction' or  trim(CSMSOUTPUTDESC) = 'Inter Depository Instruction' order by nsmsoutputtype ");
                }



                // rownum=1 keeps a single row. The query has no ORDER BY, so the row is whichever
                // one Oracle returns first.
                lcSql = string.Format(" select * from TBLCDSLSMSPROVIDER Where  rownum=1  ");
                // The mailer table is read in full. It has no firm filter, unlike the template and
                // provider queries, which have none either.
                lcSqlNoTranDetails = string.Format(" select * from TBLCDSLTRANMAILER     ");


                // The three entries run concurrently. Each result is then identified by its table
                // name rather than by its position in the DataSet.
                List<lcQueryList> lcList = new List<lcQueryList>();

                lcQueryList loObjMain = new lcQueryList();
                lcQueryList loObjPara = new lcQueryList();
                lcQueryList loObjEmail = new lcQueryList();

                loObjMain.lcQuery = lcQuery.ToString();
                loObjMain.lcTableName = "MainData";

                loObjPara.lcQuery = lcSql.ToString();
                loObjPara.lcTableName = "ProviderData";

                loObjEmail.lcQuery = lcSqlNoTranDetails.ToString();
                loObjEmail.lcTableName = "EmailData";

                lcList.Add(loObjMain);
                lcList.Add(loObjPara);
                lcList.Add(loObjEmail);


                // If any of the three queries throws, the exception surfaces here, after all
                // threads have joined.
                ExecuteQueryUsingThread(lcList);

                lcErrorMessage = "OK";


                // Overwrites the plain OK written just above, so the caller receives OK followed
                // by the template query text.
                lcErrorMessage = "OK" + lcQuery.ToString();
                // The returned reference is the loDataSet field. A later multi-query call on this
                // instance replaces the field but does not alter this object.
                return loDataSet;





            }
            catch (Exception ex)
            {
                // The query text appended under lbReturnError is the template query. The provider
                // and mailer queries are not included.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                throw;
            }
        }
       
        /// <summary>
        /// Returns one recipient list for a chosen event type. The first character of
        /// vOptionSelected selects the channel: E builds email lists, and any other character
        /// builds SMS lists. The remaining characters name the event. Common filters are built once
        /// into lcWhere and spliced into whichever query the switch builds. The SMS variants also
        /// require a matching opt-in row in TBLCDSLCLSMS.
        /// </summary>
        public DataTable GetData(int vFirmnumber, DateTime vFromdate, DateTime vTodate, string vOptionSelected, string vBranch, string vGroup, string vFamilyFrom, string vFamilyTo, DateTime vledgerdate, string vFinancialyear, double vFilteramt, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = new StringBuilder();

            string lcWhere = string.Empty;
            // Computed before the try, so an empty vOptionSelected throws
            // ArgumentOutOfRangeException and a null one throws NullReferenceException. Neither
            // failure passes through the catch, so lcErrorMessage is left unchanged. Example:
            // SAccount Opening gives the channel S and the event name Account Opening.
            string lcOption = vOptionSelected.Substring(1);
            

            try
            {
                lcQuery = new StringBuilder();


                // Branch and group codes are exact matches. Each is skipped when its argument is
                // null or whitespace.
                if (!string.IsNullOrWhiteSpace(vBranch))
                {
                    lcWhere = lcWhere + string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", SqlText(vBranch));
                }

                if (!string.IsNullOrWhiteSpace(vGroup))
                {
                    lcWhere = lcWhere + string.Format(" And TBLCDSLCLMAST.CGROUPCODE = '{0}' ", SqlText(vGroup));
                }

                // As in GetClientData, the family range applies only when both ends are given,
                // with inclusive text comparison.
                if (!string.IsNullOrWhiteSpace(vFamilyFrom) & !string.IsNullOrWhiteSpace(vFamilyTo))
                {
                    lcWhere = lcWhere + string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", SqlText(vFamilyFrom));
                    lcWhere = lcWhere + string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", SqlText(vFamilyTo));
                }

                // This condition is always present, which keeps lcWhere non-empty, so every
                // IsNullOrWhiteSpace check on lcWhere below passes. Under Oracle rules an
                // all-space number trims to null and nvl turns it into a single space, so the row
                // is excluded. Because this is built before the channel is chosen, email lists
                // also keep only clients with a telephone number.
                lcWhere = lcWhere + string.Format(" And    nvl(trim(TBLCDSLCLDETAILS.cclienttelephoneno),' ')<> ' ' ");

                // Substring(0, 1) takes the channel character. Only an uppercase E leads to the
                // email columns.
                if (vOptionSelected.Substring(0, 1) != "E")
                {
                    // Case labels must match the event text exactly, including case and spacing.
                    // An unmatched name falls through to default, and lcQuery stays empty.
                    switch (lcOption)
                    {
                        // Every SMS case ends with an exists test on TBLCDSLCLSMS for the same
                        // firm and client, with csmstobesend='Y' and a fixed nsmsoutputtype. The
                        // types run from 1 to 14 in the order of the cases, so each event has its
                        // own opt-in type.
                        case "Account Opening":
                            lcQuery.AppendLine("select TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLCLDETAILS.daccountopeningdate,");
                            lcQuery.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno as  cmobilenumber1 ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            // Each case drops clients whose id equals their
                            // cdpinternalreferenceno. Each case also inner-joins
                            // TBLCDSLCLBACKOFFDETAILS, so a client without a back-office row is
                            // excluded.
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            // length(nvl(x,' '))>1 rejects both null and single-character
                            // telephone values. A 10-digit number passes; a lone space does not.
                            lcQuery.AppendLine(" and (TBLCDSLCLDETAILS.cclienttelephoneno is not null and length(nvl(TBLCDSLCLDETAILS.cclienttelephoneno,' '))>1) ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            // exists only checks that a qualifying opt-in row is present. Several
                            // opt-in rows for one client do not multiply the output rows.
                            lcQuery.AppendLine(" and exists (select 'X' From TBLCDSLCLSMS Where TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLSMS.nFirmNumber ");
                            lcQuery.AppendLine(" and nsmsoutputtype = 1 and csmstobesend = 'Y'  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLSMS.cclientboid) ");
                            break;

                        // The same shape as the opening case, but it selects and filters on
                        // daccountclosingdate. Here the telephone length test comes after lcWhere,
                        // which leaves the result unchanged.
                        case "Account Closing":

                            lcQuery.AppendLine("select TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLCLDETAILS.daccountclosingdate,");
                            lcQuery.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno as  cmobilenumber1 ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountclosingdate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountclosingdate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");

                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            lcQuery.AppendLine(" and (TBLCDSLCLDETAILS.cclienttelephoneno is not null and length(nvl(TBLCDSLCLDETAILS.cclienttelephoneno,' '))>1) ");
                            lcQuery.AppendLine(" and exists (select 'X' From TBLCDSLCLSMS Where TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLSMS.nFirmNumber ");
                            lcQuery.AppendLine(" and nsmsoutputtype = 2 and csmstobesend = 'Y'  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLSMS.cclientboid) ");
                            break;

                        // The three instruction cases read from different source tables but share
                        // one column list. That list is client id, name, execution date, a built
                        // serial text, settlement type and cmobilenumber1.
                        case "On Market Instruction":
                            // The serial text joins the slip number to either the serial number or
                            // the word Closure. Example: slip S100 with serial 7 gives S1007; with
                            // serial -2, sign returns -1 and the text is S100Closure.
                            lcQuery.AppendLine("select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLONMARKET.dexecutiondate,TBLCDSLONMARKET.cslipno||decode(sign(TBLCDSLONMARKET.NSERIALNO),-1,'Closure',to_char(TBLCDSLONMARKET.NSERIALNO)) as cserialno, TBLCDSLONMARKET.csettlementtype, ");
                            lcQuery.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno as  cmobilenumber1  ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,TBLCDSLONMARKET  ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLONMARKET.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLONMARKET.nfirmnumber ");
                            lcQuery.AppendFormat(" and TBLCDSLONMARKET.dexecutiondate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLONMARKET.dexecutiondate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            // Keeps only instructions that carry a reference number. Rows without
                            // one are left out of the message list.
                            lcQuery.AppendLine(" and TBLCDSLONMARKET.cinstructionreferenceno is not null ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            lcQuery.AppendLine(" and exists (select 'X' From TBLCDSLCLSMS Where TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLSMS.nFirmNumber ");
                            lcQuery.AppendLine(" and nsmsoutputtype = 3 and csmstobesend = 'Y'  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLSMS.cclientboid) ");

                            break;
                        // Same shape as the on-market case, reading TBLCDSLOFFMARKET and using
                        // opt-in type 4. Unlike the email variant, it has no ninstructiontype
                        // condition.
                        case "Off Market Instruction":
                            lcQuery.AppendLine(" select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLOFFMARKET.dexecutiondate,TBLCDSLOFFMARKET.cslipno||decode(sign(TBLCDSLOFFMARKET.NSERIALNO),-1,'Closure',to_char(TBLCDSLOFFMARKET.NSERIALNO)) as cserialno,TBLCDSLOFFMARKET.csettlementtype, ");
                            lcQuery.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno as  cmobilenumber1  ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,TBLCDSLOFFMARKET  ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLOFFMARKET.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLOFFMARKET.nfirmnumber ");
                            lcQuery.AppendFormat(" and TBLCDSLOFFMARKET.dexecutiondate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLOFFMARKET.dexecutiondate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLOFFMARKET.cinstructionreferenceno is not null ");

                          
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            lcQuery.AppendLine(" and exists (select 'X' From TBLCDSLCLSMS Where TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLSMS.nFirmNumber ");
                            lcQuery.AppendLine(" and nsmsoutputtype = 4 and csmstobesend = 'Y'  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLSMS.cclientboid) ");

                            break;
                        // Same shape again, reading TBLCDSLINTERDEPOSITORY with opt-in type 5. The
                        // counter-party conditions that the email variant adds are not applied
                        // here.
                        case "Inter Depository Instruction":
                            lcQuery.AppendLine(" select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLINTERDEPOSITORY.dexecutiondate,TBLCDSLINTERDEPOSITORY.cslipno||decode(sign(TBLCDSLINTERDEPOSITORY.NSERIALNO),-1,'Closure',to_char(TBLCDSLINTERDEPOSITORY.NSERIALNO)) as cserialno, TBLCDSLINTERDEPOSITORY.csettlementtype,");
                            lcQuery.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno as  cmobilenumber1  ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,TBLCDSLINTERDEPOSITORY  ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLINTERDEPOSITORY.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLINTERDEPOSITORY.nfirmnumber ");
                            lcQuery.AppendFormat(" and TBLCDSLINTERDEPOSITORY.dexecutiondate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLINTERDEPOSITORY.dexecutiondate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLINTERDEPOSITORY.cinstructionreferenceno is not null ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            lcQuery.AppendLine(" and exists (select 'X' From TBLCDSLCLSMS Where TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLSMS.nFirmNumber ");
                            lcQuery.AppendLine(" and nsmsoutputtype = 5 and csmstobesend = 'Y'  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLSMS.cclientboid) ");

                            break;
                        // The three failure cases read TBLCDSLRESPONS and differ in the nfiletype
                        // they require: 3, 5 and 4. The serial column holds only the response
                        // serial number, with no slip prefix.
                        case "On Market Instruction Failure":
                            lcQuery.AppendLine("select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLRESPONS.dexecutiondate,to_char(TBLCDSLRESPONS.nserialno) as cserialno, ");
                            // The error description is returned under the name csettlementtype, so
                            // failure rows keep the same column names as the instruction rows. A
                            // missing description becomes a single space.
                            lcQuery.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno as  cmobilenumber1 ,nvl(TBLCDSLERRORCDAS.cerrordescription,' ') as csettlementtype  ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,TBLCDSLRESPONS,TBLCDSLERRORCDAS   ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            lcQuery.AppendFormat(" and TBLCDSLRESPONS.dexecutiondate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLRESPONS.dexecutiondate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLRESPONS.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLRESPONS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLRESPONS.nfiletype=3 ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            // The (+) makes the error-description table optional. A response whose
                            // error code has no description row still appears, and nvl above turns
                            // its null description into a space.
                            lcQuery.AppendLine(" and TBLCDSLRESPONS.cerrorcode=TBLCDSLERRORCDAS.cerrorcode(+) ");
                            lcQuery.AppendLine(" and exists (select 'X' From TBLCDSLCLSMS Where TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLSMS.nFirmNumber ");
                            lcQuery.AppendLine(" and nsmsoutputtype = 6 and csmstobesend = 'Y'  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLSMS.cclientboid) ");

                            break;
                        // Off-market failures read response rows with nfiletype 5 and use opt-in
                        // type 7.
                        case "Off Market Instruction Failure":
                            lcQuery.AppendLine(" select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLRESPONS.dexecutiondate,to_char(TBLCDSLRESPONS.nserialno) as cserialno, ");
                            lcQuery.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno as  cmobilenumber1 ,nvl(TBLCDSLERRORCDAS.cerrordescription,' ') as csettlementtype  ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS, TBLCDSLRESPONS,TBLCDSLERRORCDAS  ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            lcQuery.AppendFormat(" and TBLCDSLRESPONS.dexecutiondate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLRESPONS.dexecutiondate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLRESPONS.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLRESPONS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLRESPONS.nfiletype=5 ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            lcQuery.AppendLine(" and TBLCDSLRESPONS.cerrorcode=TBLCDSLERRORCDAS.cerrorcode(+) ");
                            lcQuery.AppendLine(" and exists (select 'X' From TBLCDSLCLSMS Where TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLSMS.nFirmNumber ");
                            lcQuery.AppendLine(" and nsmsoutputtype = 7 and csmstobesend = 'Y'  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLSMS.cclientboid) ");
                            break;

                        // Inter-depository failures read response rows with nfiletype 4 and use
                        // opt-in type 8. The FROM list names the two response tables in a
                        // different order, which does not change the joins.
                        case "Inter DP Instruction Failure":
                            lcQuery.AppendLine(" select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLRESPONS.dexecutiondate,to_char(TBLCDSLRESPONS.nserialno) as cserialno, ");
                            lcQuery.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno as  cmobilenumber1 ,nvl(TBLCDSLERRORCDAS.cerrordescription,' ') as csettlementtype  ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,TBLCDSLERRORCDAS,TBLCDSLRESPONS ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            lcQuery.AppendFormat(" and TBLCDSLRESPONS.dexecutiondate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLRESPONS.dexecutiondate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLRESPONS.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLRESPONS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLRESPONS.nfiletype=4 ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            lcQuery.AppendLine(" and TBLCDSLRESPONS.cerrorcode=TBLCDSLERRORCDAS.cerrorcode(+) ");
                            lcQuery.AppendLine(" and exists (select 'X' From TBLCDSLCLSMS Where TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLSMS.nFirmNumber ");
                            lcQuery.AppendLine(" and nsmsoutputtype = 8 and csmstobesend = 'Y'  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLSMS.cclientboid) ");

                            break;
                        // Lists receipts in the date window for the given financial year. It joins
                        // cash-bank detail lines to their headers on firm, voucher number and
                        // financial year.
                        case "Payment Received":
                            lcQuery.AppendLine("select TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLCASHBANKRP.dcashbankdate,");
                            lcQuery.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno as  cmobilenumber1 ,TBLCDSLCASHBANKDET.creceiptchequeno,TBLCDSLCASHBANKDET.ncreditamount ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCASHBANKDET,TBLCDSLCASHBANKRP,TBLCDSLCLBACKOFFDETAILS,TBLCDSLCLDETAILS ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCASHBANKDET.nfirmnumber ");
                            // Detail lines link to clients through caccountcode rather than a
                            // client-id column. Each receipt line for a client yields its own row,
                            // since this query has no distinct.
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCASHBANKDET.caccountcode ");
                            lcQuery.AppendLine(" and TBLCDSLCASHBANKDET.nfirmnumber=TBLCDSLCASHBANKRP.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCASHBANKDET.cvouchernumber=TBLCDSLCASHBANKRP.cvouchernumber ");
                            lcQuery.AppendLine(" and TBLCDSLCASHBANKDET.cfinancialyear=TBLCDSLCASHBANKRP.cfinancialyear ");
                            lcQuery.AppendFormat(" and TBLCDSLCASHBANKDET.cfinancialyear = '{0}' ", SqlText(vFinancialyear));
                            // creceiptpayment='R' restricts the headers to receipts. Other values
                            // of that column are excluded.
                            lcQuery.AppendLine(" and TBLCDSLCASHBANKRP.creceiptpayment='R' ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendFormat(" and TBLCDSLCASHBANKRP.dcashbankdate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLCASHBANKRP.dcashbankdate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            lcQuery.AppendLine(" and exists (select 'X' From TBLCDSLCLSMS Where TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLSMS.nFirmNumber ");
                            lcQuery.AppendLine(" and nsmsoutputtype = 9 and csmstobesend = 'Y'  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLSMS.cclientboid) ");

                            break;
                        // Lists transaction-history rows in the date window whose description
                        // marks them as public-offering allotments. The security's short name is
                        // taken from TBLCDSLISIN through an inner join.
                        case "INITIAL PUBLIC OFFERING":
                            lcQuery.AppendLine(" select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLTRNHISTORYNEW.dtransactiondate,TBLCDSLTRNHISTORYNEW.cisincode,TBLCDSLISIN.CISINSHORTNAME,TBLCDSLTRNHISTORYNEW.nquantity, ");
                            lcQuery.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno as  cmobilenumber1  ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,TBLCDSLTRNHISTORYNEW,TBLCDSLISIN ");
                            lcQuery.AppendLine(" where TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLISIN.cisincode ");
                            lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLTRNHISTORYNEW.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLTRNHISTORYNEW.nfirmnumber ");
                            // The description is compared in upper case, so matching ignores case.
                            // '%IPO%' matches those three letters anywhere in the text, including
                            // inside longer words.
                            lcQuery.AppendLine(" and (upper(TBLCDSLTRNHISTORYNEW.ccdsldescription) like '%INITIAL PUBLIC%' or upper(TBLCDSLTRNHISTORYNEW.ccdsldescription) like '%IPO%')   ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            lcQuery.AppendLine(" and exists (select 'X' From TBLCDSLCLSMS Where TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLSMS.nFirmNumber ");
                            lcQuery.AppendLine(" and nsmsoutputtype = 10 and csmstobesend = 'Y'  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLSMS.cclientboid) ");

                            break;
                        // Lists bills whose dbilldate lies in the range. The billing period dates,
                        // bill number and amount are returned for the message.
                        case "Bill Generated":
                            lcQuery.AppendLine("select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLBILLSUMMARY.dstarttransactiondate,TBLCDSLBILLSUMMARY.dendtransactiondate,TBLCDSLBILLSUMMARY.cbillnumber,TBLCDSLBILLSUMMARY.nbillamount, ");
                            lcQuery.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno as  cmobilenumber1   ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,TBLCDSLBILLSUMMARY ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBILLSUMMARY.nfirmnumber and TBLCDSLCLMAST.cclientboid = TBLCDSLBILLSUMMARY.cclientboid ");
                            lcQuery.AppendFormat(" and TBLCDSLBILLSUMMARY.dbilldate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLBILLSUMMARY.dbilldate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            lcQuery.AppendLine(" and exists (select 'X' From TBLCDSLCLSMS Where TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLSMS.nFirmNumber ");
                            lcQuery.AppendLine(" and nsmsoutputtype = 11 and csmstobesend = 'Y'  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLSMS.cclientboid) ");

                            break;
                        // Reports clients whose ledger balance exceeds vFilteramt. The balance is
                        // the sum of debits minus credits for the given financial year up to
                        // vTodate. vFromdate plays no part. Rows are grouped per client, so each
                        // client yields one summed row.
                        case "Ledger Balance (Debit)":
                            lcQuery.AppendLine(" select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,sum(nledgerdebitamt - nledgercreditamt) as nbal, ");
                            lcQuery.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno as  cmobilenumber1  ");
                            lcQuery.AppendLine(" from TBLCDSLCOMPANY,TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,TBLCDSLLEDGER ");
                            lcQuery.AppendLine(" where TBLCDSLCOMPANY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLLEDGER.nfirmnumber and TBLCDSLCLMAST.cclientboid = TBLCDSLLEDGER.caccountcode ");
                            // Only an upper bound applies. Every ledger entry of the financial
                            // year dated on or before vTodate counts toward the balance.
                            lcQuery.AppendFormat(" and TBLCDSLLEDGER.dledgerDate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            lcQuery.AppendLine(" and exists (select 'X' From TBLCDSLCLSMS Where TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLSMS.nFirmNumber ");
                            lcQuery.AppendLine(" and nsmsoutputtype = 12 and csmstobesend = 'Y'  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLSMS.cclientboid) ");

                            // All WHERE conditions, including this year filter, must come before
                            // the group by appended next. Moving it below would break the
                            // statement.
                            lcQuery.AppendFormat(" And TBLCDSLLEDGER.Cfinancialyear = '{0}' ", SqlText(vFinancialyear));

                            // Grouping includes TBLCDSLCOMPANY.ndpid and the telephone number
                            // along with the client id and name. A client therefore gets one row
                            // per distinct combination of those values.
                            lcQuery.AppendLine(" group by TBLCDSLCOMPANY.ndpid,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLCLDETAILS.cclienttelephoneno ");
                            // The threshold is strict. Example: debits 500 and credits 200 give
                            // 300, which passes a filter of 250 but not one of 300. A filter of 0
                            // keeps every positive balance.
                            lcQuery.AppendFormat("  having sum(nledgerdebitamt - nledgercreditamt) > {0} ", vFilteramt);

                            break;
                        // Lists clients opened in the date range with their date of birth and a
                        // ledger balance. The balance comes from the inline view templed, which
                        // sums each account's entries for the financial year up to vledgerdate.
                        case "Special Message":

                            lcQuery.AppendLine("select TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLCLDETAILS.daccountopeningdate,");
                            lcQuery.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno as  cmobilenumber1 ,TBLCDSLCLDETAILS.ddateofbirth,nvl(templed.nbal,0) as nbal ");
                            // The inline view opened here is closed by the ")   templed" append
                            // further down. Every append in between lands inside the subquery.
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,( select TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.caccountcode,");
                            lcQuery.AppendLine(" sum(nledgerdebitamt - nledgercreditamt) as nbal from TBLCDSLLEDGER,TBLCDSLCLMAST ");
                            lcQuery.AppendLine(" where TBLCDSLLEDGER.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLLEDGER.caccountcode=TBLCDSLCLMAST.cclientboid  ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            lcQuery.AppendFormat(" And TBLCDSLLEDGER.Cfinancialyear = '{0}' ", SqlText(vFinancialyear));                          
                            // The subquery's group by is per firm and account code, so templed
                            // holds at most one balance row per client.
                            lcQuery.AppendFormat(" and TBLCDSLLEDGER.dledgerDate<=to_date('{0}','dd/mm/yyyy')  group by TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.caccountcode  ", vledgerdate.ToString("dd/MM/yyyy"));
                            // A non-zero vFilteramt adds a strict having threshold inside the
                            // view. With 0, all balances are kept, including negative and zero
                            // ones.
                            if (vFilteramt != 0)
                            {
                                lcQuery.AppendFormat("  having sum(nledgerdebitamt - nledgercreditamt) > {0} ", vFilteramt);
                            }                          
                            lcQuery.AppendFormat(")   templed ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            // With a threshold, the join to templed is an inner join, so only
                            // clients whose balance passed appear. Without one, (+) keeps every
                            // client, and nvl reports 0 for a client with no ledger rows. Example:
                            // filter 1000 drops a client at 800; filter 0 keeps that client at
                            // 800.
                            if (vFilteramt != 0)
                            {
                                lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=templed.nfirmnumber  ");
                                lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=templed.caccountcode  ");
                            }
                            else
                            {
                                lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=templed.nfirmnumber(+) ");
                                lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=templed.caccountcode(+) ");
                            }
                           
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            // The same rule as for account opening: a null or one-character
                            // telephone value excludes the client.
                            lcQuery.AppendLine(" and (TBLCDSLCLDETAILS.cclienttelephoneno is not null and length(nvl(TBLCDSLCLDETAILS.cclienttelephoneno ,' '))>1) ");

                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            lcQuery.AppendLine(" and exists (select 'X' From TBLCDSLCLSMS Where TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLSMS.nFirmNumber ");
                            lcQuery.AppendLine(" and nsmsoutputtype = 13 and csmstobesend = 'Y'  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLSMS.cclientboid) ");

                            break;
                        // Selects the same columns as Bill Generated. It keeps only bills with a
                        // positive namcchg that also have a matching charged history row.
                        case "AMC Applied":
                            lcQuery.AppendLine("select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLBILLSUMMARY.dstarttransactiondate,TBLCDSLBILLSUMMARY.dendtransactiondate,TBLCDSLBILLSUMMARY.cbillnumber,TBLCDSLBILLSUMMARY.nbillamount, ");
                            lcQuery.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno as  cmobilenumber1   ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,TBLCDSLBILLSUMMARY ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBILLSUMMARY.nfirmnumber and TBLCDSLCLMAST.cclientboid = TBLCDSLBILLSUMMARY.cclientboid ");
                            lcQuery.AppendFormat(" and TBLCDSLBILLSUMMARY.dbilldate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLBILLSUMMARY.dbilldate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLBILLSUMMARY.namcchg >0 ");

                            // A bill qualifies only when a history row exists for the same client
                            // and firm with that bill number, a positive nrateapplied and
                            // nfeescode 2. cbillnumber is converted with to_number to compare
                            // against nbillnumber.
                            lcQuery.AppendLine(" and exists (select 'x' from tblCDSLtrnhistorynew where TBLCDSLBILLSUMMARY.cclientboid = tblCDSLtrnhistorynew.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLBILLSUMMARY.nfirmnumber = tblCDSLtrnhistorynew.nfirmnumber ");
                            lcQuery.AppendLine(" and to_number(TBLCDSLBILLSUMMARY.cbillnumber) = tblCDSLtrnhistorynew.nbillnumber and tblCDSLtrnhistorynew.nrateapplied>0 and tblCDSLtrnhistorynew.nfeescode=2 ) ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            lcQuery.AppendLine(" and exists (select 'X' From TBLCDSLCLSMS Where TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLSMS.nFirmNumber ");
                            lcQuery.AppendLine(" and nsmsoutputtype = 14 and csmstobesend = 'Y'  and TBLCDSLCLMAST.cclientboid = TBLCDSLCLSMS.cclientboid) ");

                            break;

                        // An unknown event name leaves lcQuery empty, and the empty text is still
                        // passed to ExecuteDataTable below.
                        default:
                            break;
                    }
                   
                }
                else
                {
                    // The email switch has no AMC Applied case, so EAMC Applied falls to default
                    // and produces an empty query. None of the email queries test TBLCDSLCLSMS
                    // opt-in rows.
                    switch (lcOption)
                    {
                        case "Account Opening":
                            lcQuery.AppendLine("select TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLCLDETAILS.daccountopeningdate,");
                            // The email address is returned under the SMS column name
                            // cmobilenumber1, so both channels produce the same columns. When the
                            // address is null or a single space, the column holds the text No
                            // Email instead.
                            lcQuery.AppendLine(" case when nvl(TBLCDSLCLDETAILS.cemailaddress,' ')!=' ' then  TBLCDSLCLDETAILS.cemailaddress else 'No Email ' end as  cmobilenumber1 ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            break;
                        case "Account Closing":
                            lcQuery.AppendLine("select TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLCLDETAILS.daccountclosingdate,");
                            lcQuery.AppendLine(" case when nvl(TBLCDSLCLDETAILS.cemailaddress,' ')!=' ' then  TBLCDSLCLDETAILS.cemailaddress else 'No Email ' end as  cmobilenumber1 ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountclosingdate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountclosingdate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            break;
                        case "On Market Instruction":
                            lcQuery.AppendLine("select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLONMARKET.dexecutiondate,TBLCDSLONMARKET.cslipno||decode(sign(TBLCDSLONMARKET.NSERIALNO),-1,'Closure',to_char(TBLCDSLONMARKET.NSERIALNO)) as cserialno, TBLCDSLONMARKET.csettlementtype, ");
                            lcQuery.AppendLine(" case when nvl(TBLCDSLCLDETAILS.cemailaddress,' ')!=' ' then  TBLCDSLCLDETAILS.cemailaddress else 'No Email ' end as  cmobilenumber1 ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,TBLCDSLONMARKET  ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLONMARKET.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLONMARKET.nfirmnumber ");
                            lcQuery.AppendFormat(" and TBLCDSLONMARKET.dexecutiondate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLONMARKET.dexecutiondate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLONMARKET.cinstructionreferenceno is not null ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            break;
                        case "Off Market Instruction":
                            lcQuery.AppendLine(" select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLOFFMARKET.dexecutiondate,TBLCDSLOFFMARKET.cslipno||decode(sign(TBLCDSLOFFMARKET.NSERIALNO),-1,'Closure',to_char(TBLCDSLOFFMARKET.NSERIALNO)) as cserialno,TBLCDSLOFFMARKET.csettlementtype, ");
                            lcQuery.AppendLine(" case when nvl(TBLCDSLCLDETAILS.cemailaddress,' ')!=' ' then  TBLCDSLCLDETAILS.cemailaddress else 'No Email ' end as  cmobilenumber1 ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,TBLCDSLOFFMARKET  ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLOFFMARKET.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLOFFMARKET.nfirmnumber ");
                            // The email variant of the off-market case keeps only instructions
                            // with ninstructiontype 1. The SMS variant does not apply that filter.
                            lcQuery.AppendFormat(" and TBLCDSLOFFMARKET.ninstructiontype=1  ");
                            lcQuery.AppendFormat(" and TBLCDSLOFFMARKET.dexecutiondate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLOFFMARKET.dexecutiondate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLOFFMARKET.cinstructionreferenceno is not null ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            break;
                        case "Inter Depository Instruction":
                            lcQuery.AppendLine(" select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLINTERDEPOSITORY.dexecutiondate,TBLCDSLINTERDEPOSITORY.cslipno||decode(sign(TBLCDSLINTERDEPOSITORY.NSERIALNO),-1,'Closure',to_char(TBLCDSLINTERDEPOSITORY.NSERIALNO)) as cserialno, TBLCDSLINTERDEPOSITORY.csettlementtype,");
                            lcQuery.AppendLine(" case when nvl(TBLCDSLCLDETAILS.cemailaddress,' ')!=' ' then  TBLCDSLCLDETAILS.cemailaddress else 'No Email ' end as  cmobilenumber1  ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,TBLCDSLINTERDEPOSITORY  ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLINTERDEPOSITORY.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLINTERDEPOSITORY.nfirmnumber ");
                            lcQuery.AppendFormat(" and TBLCDSLINTERDEPOSITORY.dexecutiondate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLINTERDEPOSITORY.dexecutiondate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLINTERDEPOSITORY.cinstructionreferenceno is not null ");
                            // The counter BO id must be non-blank, and the counter DP id must
                            // begin with IN after trimming. The final line excludes transfer codes
                            // 0, 14, 18 and 6.
                            lcQuery.AppendLine("  and nvl(trim(TBLCDSLINTERDEPOSITORY.CCOUNTERBOID), ' ') <> ' ' ");
                            lcQuery.AppendLine("  and substr(nvl(trim(TBLCDSLINTERDEPOSITORY.CCOUNTERDPID), ' '), 1, 2) = 'IN' ");
                            lcQuery.AppendLine("  and TBLCDSLINTERDEPOSITORY.ntransfercode not in (0,14,18,6) ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            break;
                        case "On Market Instruction Failure":
                            // The failure cases match their SMS versions except for the contact
                            // column. nfiletype 3, 5 and 4 still select the three kinds of
                            // response.
                            lcQuery.AppendLine("select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLRESPONS.dexecutiondate,to_char(TBLCDSLRESPONS.nserialno) as cserialno, ");
                            lcQuery.AppendLine(" case when nvl(TBLCDSLCLDETAILS.cemailaddress,' ')!=' ' then  TBLCDSLCLDETAILS.cemailaddress else 'No Email ' end as  cmobilenumber1, ");
                            lcQuery.AppendLine(" nvl(TBLCDSLERRORCDAS.cerrordescription,' ') as csettlementtype  ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,TBLCDSLRESPONS,TBLCDSLERRORCDAS   ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            lcQuery.AppendFormat(" and TBLCDSLRESPONS.dexecutiondate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLRESPONS.dexecutiondate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLRESPONS.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLRESPONS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLRESPONS.nfiletype=3 ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            lcQuery.AppendLine(" and TBLCDSLRESPONS.cerrorcode=TBLCDSLERRORCDAS.cerrorcode(+) ");
                            break;
                        case "Off Market Instruction Failure":
                            lcQuery.AppendLine(" select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLRESPONS.dexecutiondate,to_char(TBLCDSLRESPONS.nserialno) as cserialno, ");
                            lcQuery.AppendLine(" case when nvl(TBLCDSLCLDETAILS.cemailaddress,' ')!=' ' then  TBLCDSLCLDETAILS.cemailaddress else 'No Email ' end as  cmobilenumber1, ");
                            lcQuery.AppendLine(" nvl(TBLCDSLERRORCDAS.cerrordescription,' ') as csettlementtype  ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS, TBLCDSLRESPONS,TBLCDSLERRORCDAS  ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            lcQuery.AppendFormat(" and TBLCDSLRESPONS.dexecutiondate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLRESPONS.dexecutiondate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLRESPONS.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLRESPONS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLRESPONS.nfiletype=5 ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            lcQuery.AppendLine(" and TBLCDSLRESPONS.cerrorcode=TBLCDSLERRORCDAS.cerrorcode(+) ");
                            break;
                        case "Inter DP Instruction Failure":
                            lcQuery.AppendLine(" select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLRESPONS.dexecutiondate,to_char(TBLCDSLRESPONS.nserialno) as cserialno, ");
                            lcQuery.AppendLine(" case when nvl(TBLCDSLCLDETAILS.cemailaddress,' ')!=' ' then  TBLCDSLCLDETAILS.cemailaddress else 'No Email ' end as  cmobilenumber1, ");
                            lcQuery.AppendLine(" nvl(TBLCDSLERRORCDAS.cerrordescription,' ') as csettlementtype  ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,TBLCDSLERRORCDAS,TBLCDSLRESPONS ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            lcQuery.AppendFormat(" and TBLCDSLRESPONS.dexecutiondate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLRESPONS.dexecutiondate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLRESPONS.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLRESPONS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLRESPONS.nfiletype=4 ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            lcQuery.AppendLine(" and TBLCDSLRESPONS.cerrorcode=TBLCDSLERRORCDAS.cerrorcode(+) ");
                            break;
                        // The same receipt query as the SMS version, with the contact column
                        // swapped for the email expression. It returns one row per receipt line.
                        case "Payment Received":
                            lcQuery.AppendLine("select TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLCASHBANKRP.dcashbankdate,");
                            lcQuery.AppendLine(" case when nvl(TBLCDSLCLDETAILS.cemailaddress,' ')!=' ' then  TBLCDSLCLDETAILS.cemailaddress else 'No Email ' end as  cmobilenumber1, ");
                            lcQuery.AppendLine("TBLCDSLCASHBANKDET.creceiptchequeno,TBLCDSLCASHBANKDET.ncreditamount ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCASHBANKDET,TBLCDSLCASHBANKRP,TBLCDSLCLBACKOFFDETAILS,TBLCDSLCLDETAILS ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCASHBANKDET.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCASHBANKDET.caccountcode ");
                            lcQuery.AppendLine(" and TBLCDSLCASHBANKDET.nfirmnumber=TBLCDSLCASHBANKRP.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCASHBANKDET.cvouchernumber=TBLCDSLCASHBANKRP.cvouchernumber ");
                            lcQuery.AppendLine(" and TBLCDSLCASHBANKDET.cfinancialyear=TBLCDSLCASHBANKRP.cfinancialyear ");
                            lcQuery.AppendFormat(" and TBLCDSLCASHBANKDET.cfinancialyear = '{0}' ", SqlText(vFinancialyear));
                            lcQuery.AppendLine(" and TBLCDSLCASHBANKRP.creceiptpayment='R' ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendFormat(" and TBLCDSLCASHBANKRP.dcashbankdate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLCASHBANKRP.dcashbankdate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            break;
                        case "INITIAL PUBLIC OFFERING":
                            lcQuery.AppendLine(" select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLTRNHISTORYNEW.dtransactiondate,TBLCDSLTRNHISTORYNEW.cisincode,TBLCDSLISIN.CISINSHORTNAME,TBLCDSLTRNHISTORYNEW.nquantity, ");
                            lcQuery.AppendLine(" case when nvl(TBLCDSLCLDETAILS.cemailaddress,' ')!=' ' then  TBLCDSLCLDETAILS.cemailaddress else 'No Email ' end as  cmobilenumber1 ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,TBLCDSLTRNHISTORYNEW,TBLCDSLISIN ");
                            lcQuery.AppendLine(" where TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLTRNHISTORYNEW.cisincode=TBLCDSLISIN.cisincode ");
                            lcQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLTRNHISTORYNEW.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLTRNHISTORYNEW.nfirmnumber ");
                            lcQuery.AppendLine(" and (upper(TBLCDSLTRNHISTORYNEW.ccdsldescription) like '%INITIAL PUBLIC%' or upper(TBLCDSLTRNHISTORYNEW.ccdsldescription) like '%IPO%')   ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            break;
                        case "Bill Generated":
                            lcQuery.AppendLine("select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLBILLSUMMARY.dstarttransactiondate,TBLCDSLBILLSUMMARY.dendtransactiondate,TBLCDSLBILLSUMMARY.cbillnumber,TBLCDSLBILLSUMMARY.nbillamount, ");
                            lcQuery.AppendLine(" case when nvl(TBLCDSLCLDETAILS.cemailaddress,' ')!=' ' then  TBLCDSLCLDETAILS.cemailaddress else 'No Email ' end as  cmobilenumber1 ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,TBLCDSLBILLSUMMARY ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBILLSUMMARY.nfirmnumber and TBLCDSLCLMAST.cclientboid = TBLCDSLBILLSUMMARY.cclientboid ");
                            lcQuery.AppendFormat(" and TBLCDSLBILLSUMMARY.dbilldate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLBILLSUMMARY.dbilldate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            break;
                        // The balance rules match the SMS ledger case: financial year, entries up
                        // to vTodate, and a strict having threshold. Grouping uses the email
                        // address in place of the telephone.
                        case "Ledger Balance (Debit)":
                            lcQuery.AppendLine(" select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,sum(nledgerdebitamt - nledgercreditamt) as nbal, ");
                            lcQuery.AppendLine(" case when nvl(TBLCDSLCLDETAILS.cemailaddress,' ')!=' ' then  TBLCDSLCLDETAILS.cemailaddress else 'No Email ' end as  cmobilenumber1 ");
                            lcQuery.AppendLine(" from TBLCDSLCOMPANY,TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,TBLCDSLLEDGER ");
                            lcQuery.AppendLine(" where TBLCDSLCOMPANY.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLLEDGER.nfirmnumber and TBLCDSLCLMAST.cclientboid = TBLCDSLLEDGER.caccountcode ");
                            lcQuery.AppendFormat(" and TBLCDSLLEDGER.dledgerDate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            lcQuery.AppendFormat(" And TBLCDSLLEDGER.Cfinancialyear = '{0}' ", SqlText(vFinancialyear));
                            // cemailaddress must be in the group by because the CASE expression in
                            // the select list reads it.
                            lcQuery.AppendLine(" group by TBLCDSLCOMPANY.ndpid,TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLCLDETAILS.cemailaddress  ");
                            lcQuery.AppendFormat("  having sum(nledgerdebitamt - nledgercreditamt) > {0} ", vFilteramt);
                            break;
                        // Mirrors the SMS special message, with the same templed view and the same
                        // inner-or-outer join choice on vFilteramt. The final contact check
                        // applies to the email address instead of the telephone.
                        case "Special Message":
                            lcQuery.AppendLine("select TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLCLDETAILS.daccountopeningdate,");
                            lcQuery.AppendLine(" case when nvl(TBLCDSLCLDETAILS.cemailaddress,' ')!=' ' then  TBLCDSLCLDETAILS.cemailaddress else 'No Email ' end as  cmobilenumber1, ");
                            lcQuery.AppendLine(" TBLCDSLCLDETAILS.ddateofbirth,nvl(templed.nbal,0) as nbal ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,( select TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.caccountcode,");
                            lcQuery.AppendLine(" sum(nledgerdebitamt - nledgercreditamt) as nbal from TBLCDSLLEDGER,TBLCDSLCLMAST ");
                            lcQuery.AppendLine(" where TBLCDSLLEDGER.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLLEDGER.caccountcode=TBLCDSLCLMAST.cclientboid  ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            lcQuery.AppendFormat(" And TBLCDSLLEDGER.Cfinancialyear = '{0}' ", SqlText(vFinancialyear));
                            lcQuery.AppendFormat(" and TBLCDSLLEDGER.dledgerDate<=to_date('{0}','dd/mm/yyyy')  group by TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.caccountcode  ", vledgerdate.ToString("dd/MM/yyyy"));
                            if (vFilteramt != 0)
                            {
                                lcQuery.AppendFormat("  having sum(nledgerdebitamt - nledgercreditamt) > {0} ", vFilteramt);
                            }
                            lcQuery.AppendFormat(")   templed ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                            if (vFilteramt != 0)
                            {
                                lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=templed.nfirmnumber  ");
                                lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=templed.caccountcode  ");
                            }
                            else
                            {
                                lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=templed.nfirmnumber(+) ");
                                lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=templed.caccountcode(+) ");
                            }
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                            lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            // Requires an email address of at least two characters. Clients whose
                            // column would show No Email are therefore excluded from this event,
                            // on top of the telephone requirement already in lcWhere.
                            lcQuery.AppendLine(" and (TBLCDSLCLDETAILS.cemailaddress is not null and length(nvl(TBLCDSLCLDETAILS.cemailaddress,' '))>1) ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            break;

                        // As in the SMS switch, an unmatched name leaves the query text empty.
                        default:
                            break;
                    }
                   
                }
               

                // The plain OK is replaced with OK plus the query text only when lbReturnError is
                // true.
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + lcQuery.ToString();
                }

                // The SQL is executed only here, after the whole text has been assembled. Nothing
                // is sent to ExecuteDataTable while the switch is still running.
                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                // The query text is part of the message here whatever the flag. When lbReturnError
                // is true, the lines below append it a second time.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString() + System.Environment.NewLine + "Query : " + lcQuery.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                throw;
            }
        }
      
        /// <summary>
        /// Returns transfer rows for two email notices. Unlike GetData it has no telephone
        /// condition, and it handles only the E channel. Any other first character, or an unknown
        /// event name, leaves the query empty.
        /// </summary>
        public DataTable GetDataEmailDetails(int vFirmnumber, DateTime vFromdate, DateTime vTodate, string vOptionSelected, string vBranch, string vGroup, string vFamilyFrom, string vFamilyTo, DateTime vledgerdate, string vFinancialyear, double vFilteramt, ref string lcErrorMessage, bool lbReturnError = false)
        {
            StringBuilder lcQuery = new StringBuilder();

            string lcWhere = string.Empty;
            // As in GetData, this runs before the try. An empty or null vOptionSelected therefore
            // throws without passing through the catch.
            string lcOption = vOptionSelected.Substring(1);


            try
            {
                lcQuery = new StringBuilder();


                // Branch, group and family filters are built as in GetData. lcWhere can stay empty
                // here, and the checks below then skip it.
                if (!string.IsNullOrWhiteSpace(vBranch))
                {
                    lcWhere = lcWhere + string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", SqlText(vBranch));
                }

                if (!string.IsNullOrWhiteSpace(vGroup))
                {
                    lcWhere = lcWhere + string.Format(" And TBLCDSLCLMAST.CGROUPCODE = '{0}' ", SqlText(vGroup));
                }

                if (!string.IsNullOrWhiteSpace(vFamilyFrom) & !string.IsNullOrWhiteSpace(vFamilyTo))
                {
                    lcWhere = lcWhere + string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", SqlText(vFamilyFrom));
                    lcWhere = lcWhere + string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", SqlText(vFamilyTo));
                }


                if (vOptionSelected.Substring(0, 1) == "E")
                {
                    switch (lcOption)
                    {
                        // Off-market rows are restricted to instruction type 1 with error code 305
                        // and ceasislip 'N'. The rows are not joined to client details, and
                        // cclientname is not returned.
                        case "Off Market Instruction":
                            lcQuery.AppendLine(" select distinct TBLCDSLCLMAST.cclientboid,  TBLCDSLOFFMARKET.cslipno||decode(sign(TBLCDSLOFFMARKET.NSERIALNO),-1,'Closure',to_char(TBLCDSLOFFMARKET.NSERIALNO)) as cserialno,TBLCDSLOFFMARKET.csettlementtype, ");
                            // ccountercdslboid is split by position. Example: a 16-character value
                            // AAAAAAAABBBBBBBB gives ccounterdpid AAAAAAAA and ccounterboid
                            // BBBBBBBB.
                            lcQuery.AppendLine(" TBLCDSLOFFMARKET.cisincode,TBLCDSLISIN.cisinshortname,TBLCDSLOFFMARKET.nquantity,DEXECUTIONDATE,substr(ccountercdslboid,1,8) as ccounterdpid,substr(ccountercdslboid,9) as ccounterboid,  ");
                            lcQuery.AppendLine(" TBLCDSLOFFMARKET.ntransfercode, tblcdslinsttrf.cdescription ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLISIN, TBLCDSLOFFMARKET,tblcdslinsttrf  ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLOFFMARKET.cisincode=TBLCDSLISIN.cisincode ");
                            // The (+) keeps rows whose transfer code has no entry in
                            // tblcdslinsttrf. Their cdescription comes back null.
                            lcQuery.AppendLine(" and TBLCDSLOFFMARKET.ntransfercode = tblcdslinsttrf.ntransfercode(+) ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLOFFMARKET.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLOFFMARKET.nfirmnumber ");
                            lcQuery.AppendFormat(" and TBLCDSLOFFMARKET.dexecutiondate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLOFFMARKET.dexecutiondate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLOFFMARKET.ninstructiontype=1  ");
                            lcQuery.AppendLine(" and TBLCDSLOFFMARKET.cinstructionreferenceno is not null ");
                            // trim lets a padded stored code still equal the text '305'. ceasislip
                            // must be exactly 'N'.
                            lcQuery.AppendLine(" and trim(TBLCDSLOFFMARKET.Cerrorcode)='305'  ");
                            lcQuery.AppendLine(" and TBLCDSLOFFMARKET.ceasislip='N' ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            break;
                        // Inter-depository rows use counter ids stored in separate columns, so no
                        // split is needed. They also add the client name and the
                        // internal-reference exclusion, which the off-market case lacks.
                        case "Inter Depository Instruction":
                            lcQuery.AppendLine(" select distinct TBLCDSLCLMAST.cclientboid,TBLCDSLCLMAST.cclientname,TBLCDSLINTERDEPOSITORY.dexecutiondate,TBLCDSLINTERDEPOSITORY.cslipno||decode(sign(TBLCDSLINTERDEPOSITORY.NSERIALNO),-1,'Closure',to_char(TBLCDSLINTERDEPOSITORY.NSERIALNO)) as cserialno, TBLCDSLINTERDEPOSITORY.csettlementtype,");
                            lcQuery.AppendLine(" TBLCDSLINTERDEPOSITORY.cisincode,TBLCDSLISIN.cisinshortname,TBLCDSLINTERDEPOSITORY.nquantity,DEXECUTIONDATE ,ccounterdpid as ccounterdpid,ccounterboid as ccounterboid,  ");
                            lcQuery.AppendLine(" TBLCDSLINTERDEPOSITORY.ntransfercode, tblcdslinsttrf.cdescription ");
                            lcQuery.AppendLine(" from TBLCDSLCLMAST, TBLCDSLINTERDEPOSITORY ,TBLCDSLISIN,tblcdslinsttrf ");
                            lcQuery.AppendFormat(" where TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                            lcQuery.AppendLine(" and TBLCDSLINTERDEPOSITORY.cisincode=TBLCDSLISIN.cisincode ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid!=TBLCDSLCLMAST.cdpinternalreferenceno ");
                            lcQuery.AppendLine(" and TBLCDSLINTERDEPOSITORY.ntransfercode = tblcdslinsttrf.ntransfercode(+) ");
                            lcQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLINTERDEPOSITORY.cclientboid and TBLCDSLCLMAST.nfirmnumber=TBLCDSLINTERDEPOSITORY.nfirmnumber ");
                            lcQuery.AppendFormat(" and TBLCDSLINTERDEPOSITORY.dexecutiondate>=to_date('{0}','dd/mm/yyyy') ", vFromdate.ToString("dd/MM/yyyy"));
                            lcQuery.AppendFormat(" and TBLCDSLINTERDEPOSITORY.dexecutiondate<=to_date('{0}','dd/mm/yyyy') ", vTodate.ToString("dd/MM/yyyy"));
                            // The counter BO id must be non-blank, and the counter DP id must
                            // begin with IN. The same conditions are used by the email case in
                            // GetData.
                            lcQuery.AppendFormat(" and nvl(trim(TBLCDSLINTERDEPOSITORY.CCOUNTERBOID),' ')<>' ' and substr(nvl(trim(TBLCDSLINTERDEPOSITORY.CCOUNTERDPID),' '),1,2)='IN' ");
                            lcQuery.AppendLine(" and TBLCDSLINTERDEPOSITORY.cinstructionreferenceno is not null ");
                            // This case tests cerrorcode1 rather than cerrorcode. After trim it
                            // must equal '521'.
                            lcQuery.AppendLine(" and trim(TBLCDSLINTERDEPOSITORY.Cerrorcode1)='521'  ");
                            lcQuery.AppendLine(" and TBLCDSLINTERDEPOSITORY.ntransfercode not in (0,14,18,6) ");
                            lcQuery.AppendLine(" and TBLCDSLINTERDEPOSITORY.ceasislip='N' ");
                            if (!string.IsNullOrWhiteSpace(lcWhere))
                            {
                                lcQuery.AppendLine(lcWhere);
                            }
                            break;
                        // The empty query passes through to ExecuteDataTable, as in GetData.
                        default:
                            break;
                    }
                }
              
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = "OK" + lcQuery.ToString();
                }

                return ExecuteDataTable(lcQuery.ToString());
            }
            catch (Exception ex)
            {
                // As in GetData, the query is included in the message regardless of lbReturnError,
                // and the flag adds it again.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString() + System.Environment.NewLine + "Query : " + lcQuery.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                throw;
            }
        }

       



        /// <summary>
        /// A value type that pairs a query with the table name its result should carry. Entries are
        /// copied into the list, and each field is read once before its thread starts.
        /// </summary>
        private struct lcQueryList
        {
           public string lcQuery;
            public string lcTableName;
        }


        /// <summary>
        /// Runs every query in lcList on its own thread and waits for all of them. The results are
        /// left as named tables in loDataSet. The first failure recorded by a thread is not acted
        /// on until every thread has joined, so no thread is left running when the exception
        /// reaches the caller.
        /// </summary>
        private void ExecuteQueryUsingThread(List<lcQueryList> lcList)
        {
            // Replaces the field before any thread starts. Every thread of this batch then adds
            // to, and locks on, the same new DataSet.
            loDataSet = new DataSet();
            // Shared by every thread closure. If several queries fail, each failure overwrites the
            // variable, and only the one written last is rethrown.
            Exception loThreadError = null;
            List<Thread> loThreads = new List<Thread>();
            foreach (lcQueryList lcNewList in lcList)
            {
                // Copies both fields into fresh locals, so each closure captures its own query and
                // table name for its thread.
                string lcNewQuery = lcNewList.lcQuery;
                string lcTableName = lcNewList.lcTableName;
                // Each query gets a dedicated foreground thread rather than a pool thread. Its
                // catch records the exception instead of letting it end the process.
                Thread startThread = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        ExecuteQuery(lcNewQuery, false, lcTableName); 
                    }
                    catch (Exception ex)
                    {
                        loThreadError = ex;
                    }
                }));
                              
                loThreads.Add(startThread);
                // The thread starts as soon as it is created, so queries begin running while the
                // loop is still creating the rest.
                startThread.Start();
            }

            // Join blocks until each thread ends. After the last join, every table add and every
            // error write has finished, and the results can be read.
            foreach (Thread loThread in loThreads)
            {
                loThread.Join();
            }

            if (loThreadError != null)
            {
                // ExceptionDispatchInfo rethrows the thread's exception on the calling thread with
                // its original stack trace preserved, instead of wrapping it.
                ExceptionDispatchInfo.Capture(loThreadError).Throw();
            }

            
        }

        /// <summary>
        /// Runs one query, names the resulting table, and adds it to loDataSet. Any exception is
        /// rethrown to the calling thread's catch.
        /// </summary>
        private void ExecuteQuery(string lcQuery, bool lbReturnError, string lcTableName = null)
        {
           
            string lcErrorMessage = "";
            try
            {

                // Each call to ExecuteDataTable creates its own result table. Only the add to the
                // shared DataSet below needs coordinating between threads.
                DataTable ldt = ExecuteDataTable(lcQuery.ToString());
                // The name must be set before the add. Callers look tables up by name, and a
                // DataSet rejects two tables with the same name.
                ldt.TableName = lcTableName;


                // DataSet is not safe to modify from several threads at once, so adds are
                // serialized on the DataSet object that every thread of the batch shares.
                lock (loDataSet)
                {
                    loDataSet.Tables.Add(ldt);
                }

                
            }
            catch (Exception ex)
            {
                // The message is local and is lost when the method exits. The rethrow below is
                // what carries the failure to ExecuteQueryUsingThread.
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + System.Environment.NewLine + "Query : " + lcQuery.ToString();
                }
                throw;
            }
        }


    }
}
