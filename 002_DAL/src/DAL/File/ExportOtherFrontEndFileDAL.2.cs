/*
 * Exports holding files for other front-end systems through stored procedures in the
 * pk_expoholding package. ExportOtherFrontEndFile checks the "CDSLEXPOTHERFE" role, picks one of
 * three procedures from COPTION and returns only the result string. ExportODINFileNew checks the
 * "CDSLEXPODINFENEW" role, then runs either the DION procedure, which yields one file name, or the
 * ODIN procedure, which yields two. Both methods follow the same sequence: role check, build the
 * command, register the result, add parameters, execute, read outputs, then dispose the command.
 */
using System;
using System.Collections.Generic;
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
    public sealed class ExportOtherFrontEndFileDAL : DALBase
    {
        #region constructor

        public ExportOtherFrontEndFileDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion constructor


        /// <summary>
        /// Export OtherFrontEndFile
        /// </summary>

        public string ExportOtherFrontEndFile(TempExportOtherFrontEndFileParam vTempExportOtherFrontEndFileParam)
        {
            string _Result = string.Empty;
            DbCommand cmd = null;
            try
            {
                TelraVio.ValidateConnection validateconn = new TelraVio.ValidateConnection();
                validateconn.OraConnection = currentDatabase;
                // A role answer other than "OK" goes to DALException.SendMessage as the message
                // text.
                string roleresult = validateconn.checkRoles("CDSLEXPOTHERFE", CurrUserObj.LoginName, 0);
                if(roleresult!="OK")
                 DALException.SendMessage(roleresult);


                // COPTION is compared by exact, case-sensitive string equality. "New" and "Asian
                // CERC" each pick their own procedure, and anything else, such as "new", "ASIAN
                // CERC" or null, falls through to sp_expholdingasianFreeBal.
                if(vTempExportOtherFrontEndFileParam.COPTION=="New")
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_expoholding.sp_expholding");
                else                
                if (vTempExportOtherFrontEndFileParam.COPTION == "Asian CERC")
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_expoholding.sp_expholdingasian");
                else
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_expoholding.sp_expholdingasianFreeBal");

                    // From here on the parameter setup is shared by all three procedures, so each
                    // of them receives firm number, user name, holding date, DP id and file
                    // directory.
                    DALDatabase.SetResult(currentDatabase, cmd);
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vTempExportOtherFrontEndFileParam.NFIRMNUMBER);
                    currentDatabase.AddInParameter(cmd, "icusername", DbType.String, vTempExportOtherFrontEndFileParam.UserName);

                    // The holding date is sent as text in day/month/year order, with a two-digit
                    // day and month.
                    currentDatabase.AddInParameter(cmd, "idholdingdate", DbType.String, vTempExportOtherFrontEndFileParam.DHOLDINGDATE.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(cmd, "indpid", DbType.Int32, vTempExportOtherFrontEndFileParam.NDPID);

                    // Only the "New" procedure takes the evaluation method; the other two are
                    // called without inevmethod.
                    if (vTempExportOtherFrontEndFileParam.COPTION == "New")
                        currentDatabase.AddInParameter(cmd, "inevmethod", DbType.Int32, vTempExportOtherFrontEndFileParam.NEVALUATION);

                    // The file directory is a fixed single space.
                    currentDatabase.AddInParameter(cmd, "icfiledirectory", DbType.String, " ");


                    Analyser.AnalyseParameter(cmd, false);

                    currentDatabase.ExecuteNonQuery(cmd);

                // _Result keeps its initial empty string unless execution reaches this read.
                _Result = DALDatabase.GetResult(currentDatabase, cmd);

            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return _Result;
        }


        /// <summary>
        /// Export ODINFileNew
        /// </summary>
        public string ExportODINFileNew(TempExportOtherFrontEndFileParam vTempExportOtherFrontEndFileParam, out List<string> FileNames)
        {
            // FileNames is created before the try block, so the caller always gets a list, which
            // is empty if the call fails before any name is added.
            FileNames = new List<string>();

            string _Result = string.Empty;
            DbCommand cmd = null;
            try
            {
                // Both the DION and the non-DION paths check the "CDSLEXPODINFENEW" role.
                if (vTempExportOtherFrontEndFileParam.COPTION == "DION")
                {
                    TelraVio.ValidateConnection dionvalidateconn = new TelraVio.ValidateConnection();
                    dionvalidateconn.OraConnection = currentDatabase;
                    string dionroleresult = dionvalidateconn.checkRoles("CDSLEXPODINFENEW", CurrUserObj.LoginName, 0);
                    if(dionroleresult!="OK")
                     DALException.SendMessage(dionroleresult);

                    // The DION procedure takes only firm number, holding date and file directory;
                    // no user name is sent on this path.
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_expoholding.sp_expholdingdion");

                    DALDatabase.SetResult(currentDatabase, cmd);
                    currentDatabase.AddOutParameter(cmd, "ocexportfile", DbType.String, 5000);
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vTempExportOtherFrontEndFileParam.NFIRMNUMBER);
                    currentDatabase.AddInParameter(cmd, "idholdingdate", DbType.String, vTempExportOtherFrontEndFileParam.DHOLDINGDATE.ToString("dd/MM/yyyy"));

                    currentDatabase.AddInParameter(cmd, "icfiledirectory", DbType.String, " ");

                    currentDatabase.ExecuteNonQuery(cmd);

                    _Result = DALDatabase.GetResult(currentDatabase, cmd);
                    // This path adds exactly one entry, the "ocexportfile" output.
                    FileNames.Add(DALDatabase.GetValue(currentDatabase, cmd, "ocexportfile"));
                }
                else
                {
                    TelraVio.ValidateConnection validateconn = new TelraVio.ValidateConnection();
                    validateconn.OraConnection = currentDatabase;
                    string roleresult = validateconn.checkRoles("CDSLEXPODINFENEW", CurrUserObj.LoginName, 0);
                    if(roleresult!="OK")
                     DALException.SendMessage(roleresult);

                    // The non-DION path sends firm number, user name and holding date, with no
                    // file directory parameter.
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_expoholding.sp_expholdingodinnew");

                    DALDatabase.SetResult(currentDatabase, cmd);
                    // Two 5000-character output parameters receive the POA and non-POA file names.
                    currentDatabase.AddOutParameter(cmd, "ocfilepoa", DbType.String, 5000);
                    currentDatabase.AddOutParameter(cmd, "ocfilenonpoa", DbType.String, 5000);
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vTempExportOtherFrontEndFileParam.NFIRMNUMBER);


                    currentDatabase.AddInParameter(cmd, "icusername", DbType.String, vTempExportOtherFrontEndFileParam.UserName);

                    currentDatabase.AddInParameter(cmd, "idholdingdate", DbType.String, vTempExportOtherFrontEndFileParam.DHOLDINGDATE.ToString("dd/MM/yyyy"));

                    currentDatabase.ExecuteNonQuery(cmd);

                    _Result = DALDatabase.GetResult(currentDatabase, cmd);
                    // Names are added in a fixed order, POA first and non-POA second, so on this
                    // path callers can rely on index 0 and index 1.
                    FileNames.Add(DALDatabase.GetValue(currentDatabase, cmd, "ocfilepoa"));
                    FileNames.Add(DALDatabase.GetValue(currentDatabase, cmd, "ocfilenonpoa"));
                }


            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                // The command is disposed here whichever branch created it.
                if (cmd != null) cmd.Dispose();
            }
            return _Result;
        }
    }
}
