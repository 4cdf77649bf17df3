/*
 * Handles branch-level login administration: it reads license counts and operator lists, and it
 * saves a branch operator's machine and branch details. GetBranchLevels calls sp_getinternetusers
 * and returns three license figures through out parameters, plus three cursors through the
 * caller's BorrowReader. SaveBranchLevelOperators sends one SecurityDetailsSC with hardware, OS
 * and branch fields to SP_INTERNETUSER and returns its result string. GetBranchHOSelection and
 * GetOperators both reuse pk_help.sp_gethelp with different help options, and CheckOperator runs a
 * direct query on Oracle's all_users view. Every method builds its own command from
 * currentDatabase, sends exceptions to DALException.SendException and disposes the command in
 * finally.
 */
using System;
using System.Data.Common;
using System.Data;
using System.Windows;
using System.Data.SqlTypes;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Authentication;

namespace DAL.Admin
{
    public sealed class BranchSecurityDAL : DALBase
    {
        public BranchSecurityDAL(UserSC vCurrUserObj) : base(@vCurrUserObj) { }   //Constructor
        #region Queries
        /*
         * Function                 : Get Branch Levels
         * Function Description     : Function to get Branch Levels
         * Gets                     : Dpid, operator name, financial year, BorrowReader object
         * Sets                     : Total, used and balance licenses
         * Returns                  : None
         */
        public void GetBranchLevels(int vDpid, string vOperatorName,string vFinancialYear,out double lnTotallicenses, out double lnUsedlicenses, out double lnBallicenses, BorrowReader vBorrowReader)
        {                        
            DbCommand vDbCommand = null;
            // The three outs are zeroed first because C# requires them to be assigned on every
            // path. If an exception goes to SendException and control returns, the caller sees 0
            // for total, used and balance.
            lnTotallicenses = 0;
            lnUsedlicenses = 0;
            lnBallicenses = 0;
            try
            {
                // The procedure receives firm number, operator name and financial year; note that
                // vDpid is what gets bound to the infirmnumber parameter.
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getinternetusers");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int32, vDpid);
                currentDatabase.AddInParameter(vDbCommand, "icuser", DbType.String, vOperatorName);
                currentDatabase.AddInParameter(vDbCommand, "icfinancialyear", DbType.String, vFinancialYear);
                // These are output parameters for the license counts. The 500 is the size argument
                // of AddOutParameter, and the values are read back by name only after execution.
                currentDatabase.AddOutParameter(vDbCommand, "ontotallicenses", DbType.Double, 500);
                currentDatabase.AddOutParameter(vDbCommand, "onusedlicenses", DbType.Double, 500);
                currentDatabase.AddOutParameter(vDbCommand, "onballicenses", DbType.Double, 500);
                // The three cursors are added in this order, and the single ExecuteReader call
                // delivers them into vBorrowReader.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_third_table");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader,true);
                // Output parameters get their values from execution, so they are read only after
                // ExecuteReader. For example, a procedure that sets total 50 and used 20 yields 50
                // and 20 here, and balance is whatever the procedure sets; nothing is computed in
                // this method.
                lnTotallicenses = DALDatabase.GetValue<double>(currentDatabase, vDbCommand, "ontotallicenses");
                lnUsedlicenses = DALDatabase.GetValue<double>(currentDatabase, vDbCommand, "onusedlicenses");
                lnBallicenses = DALDatabase.GetValue<double>(currentDatabase, vDbCommand, "onballicenses");

            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Saves one branch operator record. vIUACT is the action code, and vICIMPORTFILENAME and
        /// vBRANCHFILE are bound as the import and branch file names. Every other value comes from
        /// vBranchLevelSC or is a fixed constant. Returns the procedure's result string, or empty
        /// if an error reached SendException and control came back.
        /// </summary>
        public string SaveBranchLevelOperators(SecurityDetailsSC vBranchLevelSC, string vICIMPORTFILENAME, string vBRANCHFILE, string vIUACT)
        {
            string vResult = string.Empty;

            DbCommand vDbCommand = null;
            try
            {
                // Unlike the package procedures used elsewhere in this class, this calls the
                // schema-level procedure dpcdsl.SP_INTERNETUSER directly.
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_INTERNETUSER");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int32, vBranchLevelSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vDbCommand, "icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(vDbCommand, "icoperator", DbType.String, vBranchLevelSC.ICOPERATOR);
                currentDatabase.AddInParameter(vDbCommand, "icbranchcode", DbType.String , vBranchLevelSC.ICBRANCHCODE);
                currentDatabase.AddInParameter(vDbCommand, "iccomputername", DbType.String, vBranchLevelSC.ICCOMPUTERNAME);
                currentDatabase.AddInParameter(vDbCommand, "icmacaddress", DbType.String, vBranchLevelSC.ICMACADDRESS);
                currentDatabase.AddInParameter(vDbCommand, "icdnsserveripaddress", DbType.String, vBranchLevelSC.ICDNSSERVERIPADDRESS);
                currentDatabase.AddInParameter(vDbCommand, "icfloppydriveno", DbType.String, vBranchLevelSC.ICFLOPPYDRIVENO);
                currentDatabase.AddInParameter(vDbCommand, "icvpnlogin", DbType.String, vBranchLevelSC.ICVPNLOGIN);
                currentDatabase.AddInParameter(vDbCommand, "icipcheck", DbType.String, vBranchLevelSC.ICIPCHECK);
                // From here the numeric hardware and OS details (processor speed, disk space,
                // memory, OS type, version and build, drive capacities, CD-ROM flag) are all bound
                // as Int32.
                currentDatabase.AddInParameter(vDbCommand, "inprocessorspeed", DbType.Int32, vBranchLevelSC.INPROCESSORSPEED);
                currentDatabase.AddInParameter(vDbCommand, "icnetworkcarddescription", DbType.String, vBranchLevelSC.ICNETWORKCARDDESCRIPTION);
                currentDatabase.AddInParameter(vDbCommand, "inlargediskspace", DbType.Int32, vBranchLevelSC.INLARGEDISKSPACE);
                currentDatabase.AddInParameter(vDbCommand, "inmemorysize", DbType.Int32, vBranchLevelSC.INMEMORYSIZE);
                currentDatabase.AddInParameter(vDbCommand, "inostype", DbType.Int32, vBranchLevelSC.INOSTYPE);
                currentDatabase.AddInParameter(vDbCommand, "inosversion", DbType.Int32, vBranchLevelSC.INOSVERSION);
                currentDatabase.AddInParameter(vDbCommand, "inosbuild", DbType.Int32, vBranchLevelSC.INOSBUILD);
                currentDatabase.AddInParameter(vDbCommand, "indrivecapacity", DbType.Int32, vBranchLevelSC.INDRIVECAPACITY);
                currentDatabase.AddInParameter(vDbCommand, "inlogicaldrivecapacity", DbType.Int32, vBranchLevelSC.INLOGICALDRIVECAPACITY);
                currentDatabase.AddInParameter(vDbCommand, "incdrompresent", DbType.Int32, vBranchLevelSC.INCDROMPRESENT);
                currentDatabase.AddInParameter(vDbCommand, "icbiosversion", DbType.String, vBranchLevelSC.ICBIOSVERSION);
                currentDatabase.AddInParameter(vDbCommand, "icbiosvendor", DbType.String, vBranchLevelSC.ICBIOSVENDOR);
                DateTime vIDBIOSDate;

                // The BIOS date arrives as text and TryParse reads it with the current culture. A
                // null, empty or unreadable value fails the parse and takes the else branch.
                if (DateTime.TryParse(vBranchLevelSC.IDBIOSDATE, out vIDBIOSDate))
                {
                    // A parsed date is re-sent as dd/MM/yyyy text with two-digit day and month
                    // first, so day 7 of month 3 is written 07/03 followed by the four-digit year.
                    currentDatabase.AddInParameter(vDbCommand, "idbiosdate", DbType.String, vIDBIOSDate.ToString("dd/MM/yyyy"));
                }
                else
                {
                    // Unparseable input falls back to the fixed text 01/01/0001, so idbiosdate is
                    // bound with a value on both paths.
                    currentDatabase.AddInParameter(vDbCommand, "idbiosdate", DbType.String, "01/01/0001");
                }                
                currentDatabase.AddInParameter(vDbCommand, "icmainboardmanufacturer", DbType.String, vBranchLevelSC.ICMAINBOARDMANUFACTURER);
                currentDatabase.AddInParameter(vDbCommand, "icmainboardname", DbType.String, vBranchLevelSC.ICMAINBOARDNAME);
                currentDatabase.AddInParameter(vDbCommand, "icmainboardversion", DbType.String, vBranchLevelSC.ICMAINBOARDVERSION);
                currentDatabase.AddInParameter(vDbCommand, "icmainboardserialno", DbType.String, vBranchLevelSC.ICMAINBOARDSERIALNO);
                currentDatabase.AddInParameter(vDbCommand, "insubho", DbType.Int32, vBranchLevelSC.INSUBHO);
                currentDatabase.AddInParameter(vDbCommand, "inpdoc", DbType.Int32, vBranchLevelSC.INPDOC);
                currentDatabase.AddInParameter(vDbCommand, "incdsldiet", DbType.Int32, vBranchLevelSC.INCDSLDIET);
                currentDatabase.AddInParameter(vDbCommand, "icipaddress", DbType.String, vBranchLevelSC.ICIPADDRESS);
                // These parameters are fixed rather than taken from the model: empty strings for
                // DP login, account code prefix and file extension, DPCDSL as the creator, process
                // id 1 and an empty file directory.
                currentDatabase.AddInParameter(vDbCommand, "icallowdplogin", DbType.String, "");
                currentDatabase.AddInParameter(vDbCommand, "icaccountcodeprefix", DbType.String, "");
                currentDatabase.AddInParameter(vDbCommand, "icfileextension", DbType.String, "");
                currentDatabase.AddInParameter(vDbCommand, "iclogincreatedby", DbType.String, "DPCDSL");
                currentDatabase.AddInParameter(vDbCommand, "inprocessid", DbType.Int32, 1);
                // The import file name here and the branch file name below come from the method
                // arguments, not from vBranchLevelSC.
                currentDatabase.AddInParameter(vDbCommand, "icimportfilename", DbType.String, vICIMPORTFILENAME);
                currentDatabase.AddInParameter(vDbCommand, "icfiledirectory", DbType.String, "");
                currentDatabase.AddInParameter(vDbCommand, "icfinancialyear", DbType.String, vBranchLevelSC.ICFINANCIALYEAR);
                currentDatabase.AddInParameter(vDbCommand, "icbranchfile", DbType.String, vBRANCHFILE);
                currentDatabase.AddInParameter(vDbCommand, "iclduser", DbType.String, vBranchLevelSC.ILDUser);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                vResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
            return vResult;
        }

        #region Queries
        /*
         * Function                 : Get Branch Head Office Selections
         * Function Description     : Function to get Branch Selections
         * Gets                     : Firm number, BorrowReader object
         * Sets                     : None
         * Returns                  : None
         */
        public void GetBranchHOSelection(int vFirmNumber, BorrowReader vBorrowReader)
        {                        
            DbCommand vDbCommand = null;


            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_help.sp_gethelp");
                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                // The option text Branch selects which list the shared help procedure returns for
                // vFirmNumber; the help string and SQL query are sent empty.
                currentDatabase.AddInParameter(vDbCommand, "ichelpoption", DbType.String, "Branch");
                currentDatabase.AddInParameter(vDbCommand, "ichelpstring", DbType.String, "");
                currentDatabase.AddInParameter(vDbCommand, "icsqlquery", DbType.String, "");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "chelplist");
                // Rows come back through the chelplist cursor, the same cursor name GetOperators
                // uses with this procedure.
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);

            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
        }
        #endregion


        /*
         * Function                 : Get operators
         * Function Description     : Function to get operators
         * Gets                     : BorrowReader object
         * Sets                     : None
         * Returns                  : None
         */
        public void GetOperators( BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {

                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_help.sp_gethelp");
                // The firm number is fixed at 0 because this method takes no firm, and the option
                // OraUser selects the list returned.
                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int32, 0);
                currentDatabase.AddInParameter(vDbCommand, "ichelpoption", DbType.String, "OraUser");
                currentDatabase.AddInParameter(vDbCommand, "ichelpstring", DbType.String, "");
                currentDatabase.AddInParameter(vDbCommand, "icsqlquery", DbType.String, "");
                
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "chelplist");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
                
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
        }


        /*
         * Function                 : Check Operators Record Exits
         * Function Description     : Function to check whether the operator exists
         * Gets                     : Operator name
         * Sets                     : None
         * Returns                  : bool
         */
        public bool CheckOperator(string operatorname)
        {
            bool vResult = false;
            DbCommand vDbCommand = null;
            object res;
            try
            {
                // A plain SQL text query against Oracle's all_users dictionary view, with the name
                // bound to :operatorname rather than joined into the text.
                vDbCommand = currentDatabase.GetSqlStringCommand("select username from all_users where username=:operatorname");
                // The = comparison is exact, so the name must be given in the same letter case as
                // stored in all_users.
                currentDatabase.AddInParameter(vDbCommand, "operatorname", DbType.String, operatorname);
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "chelplist");
                // ExecuteScalar returns the first column of the first row, or null when no row
                // matches, so any non-null value means the user exists. For example, a name with
                // no match leaves vResult false.
                res = currentDatabase.ExecuteScalar(vDbCommand);
                if (res != null)
                {
                    vResult = true;
                }
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
            // False either when no user matched or when an error reached SendException and control
            // returned.
            return vResult;
        }
    }
}
