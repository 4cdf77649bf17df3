/*
 * Checks that the logged-in user holds the "CDSLEXPODINFE" role, then runs one stored procedure
 * that builds an ODIN holding export from the selection in a TempODINFileSC. It hands back both a
 * result string and the produced file name. The class keeps no state of its own beyond the current
 * user and database it inherits from DALBase.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using BelmeRa.Model;
using BelmeRa.Model.Utilities;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Export;
using BelmeRa.Model.Reports;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DAL.File
{
    public sealed class ExportODINFileDAL : DALBase
    {
        #region constructor

        public ExportODINFileDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion constructor
        /// <summary>
        /// Export ODIN File
        /// </summary>
        public string ExportODINFile(TempODINFileSC vTempODINFileSC, out string vFileName)
        {
            string _Result = string.Empty;
            // The out file name is cleared first, so it holds an empty string whenever the call
            // ends before the "ofile" value is read.
            vFileName = string.Empty;

            DbCommand cmd = null;
            try
            {
                TelraVio.ValidateConnection validateconn = new TelraVio.ValidateConnection();
                validateconn.OraConnection = currentDatabase;
                // Any answer other than "OK" from the role check is passed as the message text to
                // DALException.SendMessage.
                string roleresult = validateconn.checkRoles("CDSLEXPODINFE", CurrUserObj.LoginName, 0);
                if(roleresult!="OK")
                  DALException.SendMessage(roleresult);

                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_ExpoHolding.sp_expholdingodin");

                DALDatabase.SetResult(currentDatabase, cmd);
                // This output parameter receives the generated file name and is sized to 5000
                // characters; it is read back under the same name once the procedure has run.
                currentDatabase.AddOutParameter(cmd, "ofile", DbType.String, 5000);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vTempODINFileSC.NFIRMNUMBER);
                

                currentDatabase.AddInParameter(cmd, "icusername", DbType.String, vTempODINFileSC.UserName);

                // The holding date travels as text: two-digit day, then two-digit month, then
                // four-digit year. In a .NET custom format '/' is the current culture's date
                // separator, so the exact text depends on that culture.
                currentDatabase.AddInParameter(cmd, "idholdingdate", DbType.String, vTempODINFileSC.DHOLDINGDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "inentirebranch", DbType.Int32, vTempODINFileSC.inentirebranch);
                currentDatabase.AddInParameter(cmd, "icbranch", DbType.String, vTempODINFileSC.CBRANCHCODE);

                currentDatabase.AddInParameter(cmd, "inentirefamily", DbType.Int32, vTempODINFileSC.inentirefamily);
                currentDatabase.AddInParameter(cmd, "icfamilyfrom", DbType.String, vTempODINFileSC.CFROMFAMILYCODE);
                currentDatabase.AddInParameter(cmd, "icfamilyto", DbType.String, vTempODINFileSC.CTOFAMILYCODE);

                // Boolean selectors become 0/1 integers, so NONE true sends 1 as inentireclient
                // and false sends 0; ALPHA and CODE below map the same way to inname and inrange.
                currentDatabase.AddInParameter(cmd, "inentireclient", DbType.Int32, vTempODINFileSC.NONE == true ? 1 : 0);
                currentDatabase.AddInParameter(cmd, "icclientfrom", DbType.String, vTempODINFileSC.CFROMCLIENTID);
                currentDatabase.AddInParameter(cmd, "icclientto", DbType.String, vTempODINFileSC.CTOCLIENTID);

                currentDatabase.AddInParameter(cmd, "inname", DbType.Int32, vTempODINFileSC.ALPHA == true ? 1 : 0);
                currentDatabase.AddInParameter(cmd, "inrange", DbType.Int32, vTempODINFileSC.CODE == true ? 1 : 0);

                currentDatabase.AddInParameter(cmd, "icuds", DbType.String, vTempODINFileSC.UDSClients);
                currentDatabase.AddInParameter(cmd, "inpoa", DbType.Int32, vTempODINFileSC.inpoa);
                currentDatabase.AddInParameter(cmd, "indpid", DbType.Int32, vTempODINFileSC.NDPID);
                // The file directory is always sent as a single space rather than taken from the
                // input.
                currentDatabase.AddInParameter(cmd, "icfiledirectory", DbType.String, " ");
            

                Analyser.AnalyseParameter(cmd, false);

                currentDatabase.ExecuteNonQuery(cmd);

                // Result and file name are read only after ExecuteNonQuery returns; the result
                // read here pairs with the SetResult call made before the parameters were added.
                _Result = DALDatabase.GetResult(currentDatabase, cmd);
                vFileName = DALDatabase.GetValue(currentDatabase, cmd, "ofile");

            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                // Disposing in finally releases the command both when execution succeeds and when
                // the catch path runs.
                if (cmd != null) cmd.Dispose();
            }
            return _Result;
        }


       
    }
}
