/*
 * Exports client holdings through one stored procedure and returns its result text. ExportODINFile
 * first checks the current user's EXPODINFE role, then passes the caller's filters (branch, family
 * range, client range, POA, DP id) as procedure parameters. After execution it reads the result
 * text and the generated file name, handing the name back through an out parameter. Any exception
 * is passed to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;

namespace DAL.File
{
    /// <summary>
    /// Summary description for ExportODINFileDAL
    /// </summary>
    public sealed class ExportODINFileDAL : DALBase
    {
        #region Constructor

        public ExportODINFileDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Returns the procedure's result text and sets vFileName from the ofile output; both are
        /// read only after the procedure has run.
        /// </summary>
        public string ExportODINFile(Model.Export.TempODINFileSC vTempODINFileSC, out String vFileName)
        {
            String mResult = String.Empty;

            // An out parameter must be assigned on every path, so it is cleared before the try; it
            // stays empty if the call fails before ofile is read.
            vFileName = String.Empty;

            using (DbCommand mDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_ExpoHolding.sp_expholdingodin"))
            {
                try
                {
                    // The role check runs before any parameter is added; any answer other than the
                    // exact string OK is passed to DALException.SendMessage.
                    String ValidateResult = new TelraVio.ValidateConnection()
                    {
                        OraConnection = currentDatabase
                    }.checkRoles("EXPODINFE", CurrUserObj.LoginName);
                    if (ValidateResult != "OK")
                        DALException.SendMessage(ValidateResult);
                    DALDatabase.SetResult(currentDatabase, mDbCommand);
                    // ofile is an output string of up to 5000 characters, and the generated file
                    // name is read from it after execution.
                    currentDatabase.AddOutParameter(mDbCommand, "ofile", DbType.String, 5000);
                    currentDatabase.AddInParameter(mDbCommand, "infirmnumber", DbType.Int32, vTempODINFileSC.NFIRMNUMBER);
                    currentDatabase.AddInParameter(mDbCommand, "icusername", DbType.String, vTempODINFileSC.UserName);
                    // The holding date is sent as text in day/month/year order, not as a date
                    // value.
                    currentDatabase.AddInParameter(mDbCommand, "idholdingdate", DbType.String, vTempODINFileSC.DHOLDINGDATE.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(mDbCommand, "inentirebranch", DbType.Int32, vTempODINFileSC.inentirebranch);
                    currentDatabase.AddInParameter(mDbCommand, "icbranch", DbType.String, vTempODINFileSC.CBRANCHCODE);
                    currentDatabase.AddInParameter(mDbCommand, "inentirefamily", DbType.Int32, vTempODINFileSC.inentirefamily);
                    currentDatabase.AddInParameter(mDbCommand, "icfamilyfrom", DbType.String, vTempODINFileSC.CFROMFAMILYCODE);
                    currentDatabase.AddInParameter(mDbCommand, "icfamilyto", DbType.String, vTempODINFileSC.CTOFAMILYCODE);
                    // The bool flags become 1 or 0, with true giving 1: NONE feeds inentireclient,
                    // ALPHA feeds inname and CODE feeds inrange.
                    currentDatabase.AddInParameter(mDbCommand, "inentireclient", DbType.Int32, (vTempODINFileSC.NONE == true ? 1 : 0));
                    currentDatabase.AddInParameter(mDbCommand, "icclientfrom", DbType.String, vTempODINFileSC.CFROMCLIENTID);
                    currentDatabase.AddInParameter(mDbCommand, "icclientto", DbType.String, vTempODINFileSC.CTOCLIENTID);
                    currentDatabase.AddInParameter(mDbCommand, "inname", DbType.Int32, (vTempODINFileSC.ALPHA == true ? 1 : 0));
                    currentDatabase.AddInParameter(mDbCommand, "inrange", DbType.Int32, (vTempODINFileSC.CODE == true ? 1 : 0));
                    currentDatabase.AddInParameter(mDbCommand, "icuds", DbType.String, vTempODINFileSC.UDSClients);
                    currentDatabase.AddInParameter(mDbCommand, "inpoa", DbType.Int32, vTempODINFileSC.inpoa);
                    currentDatabase.AddInParameter(mDbCommand, "indpid", DbType.Int32, vTempODINFileSC.NDPID);
                    // The file directory is always a single space, and the caller has no way to
                    // supply it.
                    currentDatabase.AddInParameter(mDbCommand, "icfiledirectory", DbType.String, " ");

                    Analyser.AnalyseParameter(mDbCommand, false);
                    currentDatabase.ExecuteNonQuery(mDbCommand);
                    // The result and the file name are read only after ExecuteNonQuery returns.
                    mResult = DALDatabase.GetResult(currentDatabase, mDbCommand);

                    vFileName = DALDatabase.GetValue(currentDatabase, mDbCommand, "ofile");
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
