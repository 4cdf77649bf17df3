/*
 * Exports holdings for other front ends through procedures in one package, and each call first
 * checks the current user's role. ExportOtherFrontEndFile chooses its procedure from the caller's
 * option and returns the result text. ExportODINFileNew runs a separate procedure that yields two
 * file names, which it returns in a list. Both methods follow the same order: build the command,
 * check the role, register the result, add parameters, execute, then read the result and any
 * outputs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace DAL.File
{
    /// <summary>
    /// Summary description for ExportOtherFrontEndFileDAL
    /// </summary>
    public sealed class ExportOtherFrontEndFileDAL : DALBase
    {
        #region Constructor

        public ExportOtherFrontEndFileDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// The procedure name depends on COPTION, so the set of parameters differs by option.
        /// </summary>
        public string ExportOtherFrontEndFile(Model.Export.TempExportOtherFrontEndFileParam vTempExportOtherFrontEndFileParam)
        {
            String mResult = String.Empty;

            // COPTION picks the name suffix: "New" gives sp_expholding, "Asian CERC" gives
            // sp_expholdingasian, and any other value, null included, gives
            // sp_expholdingasianFreeBal. The match is exact and case-sensitive, so "new" takes the
            // last branch.
            using (DbCommand mDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_expoholding.sp_expholding" + (vTempExportOtherFrontEndFileParam.COPTION == "New" ? "" : (vTempExportOtherFrontEndFileParam.COPTION == "Asian CERC" ? "asian" : "asianFreeBal"))))
            {
                try
                {
                    String ValidateResult = new TelraVio.ValidateConnection()
                    {
                        OraConnection = currentDatabase
                    }.checkRoles("EXPOTHERFE", CurrUserObj.LoginName);
                    if (ValidateResult != "OK")
                        DALException.SendMessage(ValidateResult);

                    DALDatabase.SetResult(currentDatabase, mDbCommand);
                    currentDatabase.AddInParameter(mDbCommand, "infirmnumber", DbType.Int32, vTempExportOtherFrontEndFileParam.NFIRMNUMBER);
                    currentDatabase.AddInParameter(mDbCommand, "icusername", DbType.String, vTempExportOtherFrontEndFileParam.UserName);
                    currentDatabase.AddInParameter(mDbCommand, "idholdingdate", DbType.String, vTempExportOtherFrontEndFileParam.DHOLDINGDATE.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(mDbCommand, "indpid", DbType.Int32, vTempExportOtherFrontEndFileParam.NDPID);
                    // inevmethod is added only for "New", so the other two procedures receive one
                    // parameter fewer.
                    if (vTempExportOtherFrontEndFileParam.COPTION == "New")
                        currentDatabase.AddInParameter(mDbCommand, "inevmethod", DbType.Int32, vTempExportOtherFrontEndFileParam.NEVALUATION);
                    // The directory is always a single space here as well.
                    currentDatabase.AddInParameter(mDbCommand, "icfiledirectory", DbType.String, " ");

                    Analyser.AnalyseParameter(mDbCommand, false);
                    currentDatabase.ExecuteNonQuery(mDbCommand);
                    mResult = DALDatabase.GetResult(currentDatabase, mDbCommand);
                }
                catch (System.Exception ex)
                {
                    //Throw the exception
                    DALException.SendException(ex);
                }
            }
            return mResult;
        }

        /// <summary>
        /// Unlike ExportOtherFrontEndFile, this passes only the firm, user name and date, and
        /// returns two file names through FileNames.
        /// </summary>
        public string ExportODINFileNew(Model.Export.TempExportOtherFrontEndFileParam vTempExportOtherFrontEndFileParam, out List<string> FileNames)
        {
            // FileNames is created before the try, so the caller always gets a list, which is
            // empty if the call fails before the names are read.
            FileNames = new List<string>();
            String mResult = String.Empty;
            using (DbCommand mDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_ExpoHolding.sp_expholdingodinnew"))
            {
                try
                {
                    String ValidateResult = new TelraVio.ValidateConnection()
                    {
                        OraConnection = currentDatabase
                    }.checkRoles("EXPODINFENEW", CurrUserObj.LoginName);
                    if (ValidateResult != "OK")
                        DALException.SendMessage(ValidateResult);

                    DALDatabase.SetResult(currentDatabase, mDbCommand);
                    // Both outputs are string buffers of up to 5000 characters, named for the POA
                    // file and the non-POA file.
                    currentDatabase.AddOutParameter(mDbCommand, "ocfilepoa", DbType.String, 5000);
                    currentDatabase.AddOutParameter(mDbCommand, "ocfilenonpoa", DbType.String, 5000);
                    currentDatabase.AddInParameter(mDbCommand, "infirmnumber", DbType.Int32, vTempExportOtherFrontEndFileParam.NFIRMNUMBER);
                    currentDatabase.AddInParameter(mDbCommand, "icusername", DbType.String, vTempExportOtherFrontEndFileParam.UserName);
                    currentDatabase.AddInParameter(mDbCommand, "idholdingdate", DbType.String, vTempExportOtherFrontEndFileParam.DHOLDINGDATE.ToString("dd/MM/yyyy"));

                    currentDatabase.ExecuteNonQuery(mDbCommand);
                    mResult = DALDatabase.GetResult(currentDatabase, mDbCommand);

                    // The order is fixed: index 0 holds ocfilepoa and index 1 holds ocfilenonpoa.
                    // The list carries no key, so position is the only way to tell the two apart.
                    FileNames.Add(DALDatabase.GetValue(currentDatabase, mDbCommand, "ocfilepoa"));
                    FileNames.Add(DALDatabase.GetValue(currentDatabase, mDbCommand, "ocfilenonpoa"));
                }
                catch (System.Exception ex)
                {
                    //Throw the exception
                    DALException.SendException(ex);
                }
            }
            return mResult;
        }

        #endregion
    }
}
