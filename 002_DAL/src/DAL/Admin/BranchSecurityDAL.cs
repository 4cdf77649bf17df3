/*
 * Manages branch-level security for operators. GetBranchLevels reads three related tables for a
 * firm, operator and financial year. SaveBranchLevelOperators sends one operator's branch and
 * machine details to a save procedure and returns its result text. GetBranchHOSelection and
 * GetOperators fill pick lists from the shared help procedure, and CheckOperator tests whether a
 * name exists as a database user. Each method builds its own command on currentDatabase and
 * disposes it in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DAL;
using BelmeRaAccess;
using Model;
using Model.Authentication;
using Model.Admin;


namespace DAL.Admin
{
    /// <summary>
    /// Data Access Layer for Branch Level Security.
    /// </summary>
    public sealed class BranchSecurityDAL : DALBase
    {
        public BranchSecurityDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        #region Public Methods

        /// <summary>
        /// The three cursors are added in first, second, third order, matching the procedure's
        /// outputs, so the reader receives the tables in that order.
        /// </summary>
        public void GetBranchLevels(int vDpid, string vOperatorName, string vFinancialYear, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getinternetusers");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vDpid);
                currentDatabase.AddInParameter(dbCommand, "icuser", DbType.String, vOperatorName);
                currentDatabase.AddInParameter(dbCommand, "icfinancialyear", DbType.String, vFinancialYear);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_third_table");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        /// <summary>
        /// vIUACT carries the action code for the row; the SC object supplies every operator and
        /// machine field. The return value is the procedure's result text, or the empty string if
        /// anything throws.
        /// </summary>
        public string SaveBranchLevelOperators(SecurityDetailsSC vBranchLevelSC, string vICIMPORTFILENAME,string vBRANCHFILE,string vIUACT) 
        {
            string rtrnValue = string.Empty;
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_INTERNETUSER");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vBranchLevelSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(dbCommand, "icoperator", DbType.String, vBranchLevelSC.ICOPERATOR);
                currentDatabase.AddInParameter(dbCommand, "icbranchcode", DbType.String, vBranchLevelSC.ICBRANCHCODE);
                currentDatabase.AddInParameter(dbCommand, "iccomputername", DbType.String, vBranchLevelSC.ICCOMPUTERNAME);
                currentDatabase.AddInParameter(dbCommand, "icmacaddress", DbType.String, vBranchLevelSC.ICMACADDRESS);
                currentDatabase.AddInParameter(dbCommand, "icdnsserveripaddress", DbType.String, vBranchLevelSC.ICDNSSERVERIPADDRESS);
                currentDatabase.AddInParameter(dbCommand, "icfloppydriveno", DbType.String, vBranchLevelSC.ICFLOPPYDRIVENO);
                currentDatabase.AddInParameter(dbCommand, "icvpnlogin", DbType.String, vBranchLevelSC.ICVPNLOGIN);
                currentDatabase.AddInParameter(dbCommand, "icipcheck", DbType.String, vBranchLevelSC.ICIPCHECK);
                currentDatabase.AddInParameter(dbCommand, "inprocessorspeed", DbType.Int32, vBranchLevelSC.INPROCESSORSPEED);
                currentDatabase.AddInParameter(dbCommand, "icnetworkcarddescription", DbType.String, vBranchLevelSC.ICNETWORKCARDDESCRIPTION);
                currentDatabase.AddInParameter(dbCommand, "inlargediskspace", DbType.Int32, vBranchLevelSC.INLARGEDISKSPACE);
                currentDatabase.AddInParameter(dbCommand, "inmemorysize", DbType.Int32, vBranchLevelSC.INMEMORYSIZE);
                currentDatabase.AddInParameter(dbCommand, "inostype", DbType.Int32, vBranchLevelSC.INOSTYPE);
                currentDatabase.AddInParameter(dbCommand, "inosversion", DbType.Int32, vBranchLevelSC.INOSVERSION);
                currentDatabase.AddInParameter(dbCommand, "inosbuild", DbType.Int32, vBranchLevelSC.INOSBUILD);
                currentDatabase.AddInParameter(dbCommand, "indrivecapacity", DbType.Int32, vBranchLevelSC.INDRIVECAPACITY);
                currentDatabase.AddInParameter(dbCommand, "inlogicaldrivecapacity", DbType.Int32, vBranchLevelSC.INLOGICALDRIVECAPACITY);
                currentDatabase.AddInParameter(dbCommand, "incdrompresent", DbType.Int32, vBranchLevelSC.INCDROMPRESENT);
                currentDatabase.AddInParameter(dbCommand, "icbiosversion", DbType.String, vBranchLevelSC.ICBIOSVERSION);
                currentDatabase.AddInParameter(dbCommand, "icbiosvendor", DbType.String, vBranchLevelSC.ICBIOSVENDOR);
                DateTime biosdt;
                // The BIOS date is parsed with the current culture and always re-sent as
                // dd/MM/yyyy. For example, "2009-03-15" parses and becomes "15/03/2009".
                if (DateTime.TryParse(vBranchLevelSC.IDBIOSDATE, out biosdt))
                {
                    currentDatabase.AddInParameter(dbCommand, "idbiosdate", DbType.String, biosdt.ToString("dd/MM/yyyy"));
                }
                else
                {
                    // A null, empty or unparseable date falls back to "01/01/0001", the same text
                    // DateTime.MinValue would give in this format.
                    currentDatabase.AddInParameter(dbCommand, "idbiosdate", DbType.String, "01/01/0001");
                }
                currentDatabase.AddInParameter(dbCommand, "icmainboardmanufacturer", DbType.String, vBranchLevelSC.ICMAINBOARDMANUFACTURER);
                currentDatabase.AddInParameter(dbCommand, "icmainboardname", DbType.String, vBranchLevelSC.ICMAINBOARDNAME);
                currentDatabase.AddInParameter(dbCommand, "icmainboardversion", DbType.String, vBranchLevelSC.ICMAINBOARDVERSION);
                currentDatabase.AddInParameter(dbCommand, "icmainboardserialno", DbType.String, vBranchLevelSC.ICMAINBOARDSERIALNO);
                currentDatabase.AddInParameter(dbCommand, "insubho", DbType.Int32, vBranchLevelSC.INSUBHO);
                currentDatabase.AddInParameter(dbCommand, "inpdoc", DbType.Int32, vBranchLevelSC.INPDOC);
                currentDatabase.AddInParameter(dbCommand, "incdsldiet", DbType.Int32, vBranchLevelSC.INCDSLDIET);
                currentDatabase.AddInParameter(dbCommand, "icipaddress", DbType.String, vBranchLevelSC.ICIPADDRESS);
                // The DP-login, account-prefix, file-extension and directory inputs are always
                // sent empty, whatever the SC object holds.
                currentDatabase.AddInParameter(dbCommand, "icallowdplogin", DbType.String, "");
                currentDatabase.AddInParameter(dbCommand, "icaccountcodeprefix", DbType.String, "");
                currentDatabase.AddInParameter(dbCommand, "icfileextension", DbType.String, "");
                // The creator, process id (1) and creator name "DPCDSL" are fixed for every call.
                currentDatabase.AddInParameter(dbCommand, "iclogincreatedby", DbType.String, "DPCDSL");
                currentDatabase.AddInParameter(dbCommand, "inprocessid", DbType.Int32, 1);
                currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vICIMPORTFILENAME);
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, "");
                // The financial year and ILDUser come from the SC object, while the import and
                // branch file names come from the method arguments.
                currentDatabase.AddInParameter(dbCommand, "icfinancialyear", DbType.String, vBranchLevelSC.ICFINANCIALYEAR);
                currentDatabase.AddInParameter(dbCommand, "icbranchfile", DbType.String, vBRANCHFILE);
                currentDatabase.AddInParameter(dbCommand, "iclduser", DbType.String, vBranchLevelSC.ILDUser);

                currentDatabase.ExecuteNonQuery(dbCommand);
                rtrnValue = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return rtrnValue;
        }

        /// <summary>
        /// Calls the shared help procedure with option "Branch" and an empty search string and
        /// query, returning the firm's branch list through the reader.
        /// </summary>
        public void GetBranchHOSelection(int vFirmNumber, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_help.sp_gethelp");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "ichelpoption", DbType.String, "Branch");
                currentDatabase.AddInParameter(dbCommand, "ichelpstring", DbType.String, "");
                currentDatabase.AddInParameter(dbCommand, "icsqlquery", DbType.String, "");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "chelplist");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Uses the same help procedure with option "OraUser" and firm number 0, so the list does
        /// not depend on a firm.
        /// </summary>
        public void GetOperators( BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_help.sp_gethelp");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, 0);
                currentDatabase.AddInParameter(dbCommand, "ichelpoption", DbType.String, "OraUser");
                currentDatabase.AddInParameter(dbCommand, "ichelpstring", DbType.String, "");
                currentDatabase.AddInParameter(dbCommand, "icsqlquery", DbType.String, "");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "chelplist");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Returns true only when all_users has a row whose username equals operatorname. The match
        /// is exact, so names created unquoted must be passed in upper case. It returns false when
        /// there is no match or the query throws.
        /// </summary>
        public bool CheckOperator(string operatorname)
        {
            bool rtrnValue = false;
            object result = null;
            DbCommand dbCommand = null;
            try
            {
                // A bind variable carries the name, so the operator text is sent as a value rather
                // than joined into the SQL.
                dbCommand = currentDatabase.GetSqlStringCommand
                    ("select username from all_users where username=:username");
                currentDatabase.AddInParameter(dbCommand, "username", DbType.String, operatorname);
               
                // ExecuteScalar gives null when no row matches, which leaves rtrnValue false.
                result = currentDatabase.ExecuteScalar(dbCommand);
                if (result != null)
                {
                    rtrnValue = true;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return rtrnValue;
        }
        #endregion
    }
}
