/*
 * Runs depository back-office exports and reads their history from Oracle, using the database held
 * by DALBase. ExportBoRecords checks the caller's role for the chosen export type, then picks a
 * stored procedure and an option text. It binds parameters and reads back a status and the names
 * of the files produced. GetImpexp lists earlier import/export log rows for a firm and file code.
 * GetExportBoRecords and GetExportBORecordsDetails pass cursor results to a BorrowReader supplied
 * by the caller. Every method creates its own command, disposes it in finally, and hands any
 * exception to DALException.SendException.
 */
using System;
using System.Linq;
using System.Text;
using Oracle.ManagedDataAccess.Client;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.SqlClient;
using Model;
using Model.Export;
using Model.Authentication;

namespace DAL
{
    /// <summary>
    /// Export data access bound to the user given to the constructor; role checks use that user's
    /// LoginName.
    /// </summary>
    public class ExportBoDAL : DALBase
    {
        public ExportBoDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// Works in two passes over FileExportType: the first checks the role and chooses the
        /// procedure and ICOPTION, and the second binds parameters in one of three layouts and
        /// executes. The input object's ICOPTION is overwritten as a side effect. Results go to a
        /// new vOutTempExportParamSC, created before try, so the out value is never null. The
        /// returned text comes from GetResult and stays null if that call is never reached.
        /// </summary>
        public string ExportBoRecords(TempExportParamSC vTempExportParamSC, out TempExportParamSC vOutTempExportParamSC)
        {
            string vResult = null;
            DbCommand dbCommand = null;
            vOutTempExportParamSC = new TempExportParamSC();
            try
            {
                // ValidateConnection checks roles on the same database the export runs on.
                // checkRoles returns "OK" when the user may export, and any other returned text is
                // passed to DALException.SendMessage.
                TelraVio.ValidateConnection lvValidateConnection = new TelraVio.ValidateConnection();
                lvValidateConnection.OraConnection = currentDatabase;
                string vPackageName = null;
                switch (vTempExportParamSC.FileExportType)
                {
                    // New accounts and BoAdd both run sp_exportbodata; only the role name and the
                    // ICOPTION text tell the two exports apart.
                    case ExportType.BoNewAccounts:
                        vPackageName = lvValidateConnection.checkRoles("EXPBONEWACCOUNTS", CurrUserObj.LoginName);
                        if (vPackageName != "OK")
                            DALException.SendMessage(vPackageName);
                        dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslbosetup.sp_exportbodata");
                        vTempExportParamSC.ICOPTION = "BoDetailsWithMultiplePOA-SL";
                        break;
                    case ExportType.BoModifiedData:
                        vPackageName = lvValidateConnection.checkRoles("EXPORTBOMODIFIED", CurrUserObj.LoginName);
                        if (vPackageName != "OK")
                            DALException.SendMessage(vPackageName);
                        // Only the exact value "Y" selects the multiple-nominee procedure; both
                        // procedures receive the same ICOPTION.
                        if (vTempExportParamSC.AllowMultipleNominee == "Y")
                        {
                            dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslbomodify.sp_expbodataforbomodifynm");
                            vTempExportParamSC.ICOPTION = "ModifiedBoDetails-SL";
                        }
                        else
                        {
                            dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslbomodify.sp_expbodataforbomodify");
                            vTempExportParamSC.ICOPTION = "ModifiedBoDetails-SL";
                        }
                        break;
                    // Closure request and closure approval use the same role and procedure and
                    // differ only by ICOPTION.
                    case ExportType.BOClosureRequest:
                        vPackageName = lvValidateConnection.checkRoles("EXPBOCLOSURE", CurrUserObj.LoginName);
                        if (vPackageName != "OK")
                            DALException.SendMessage(vPackageName);
                        dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_expboclose");
                        vTempExportParamSC.ICOPTION = "BoDetailsWithClose";
                        break;
                    case ExportType.BoClosure:
                        vPackageName = lvValidateConnection.checkRoles("EXPBOCLOSURE", CurrUserObj.LoginName);
                        if (vPackageName != "OK")
                            DALException.SendMessage(vPackageName);
                        dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_expboclose");
                        vTempExportParamSC.ICOPTION = "BoDetailsWithCloseApprove";
                        break;
                    case ExportType.BoAdd:
                        vPackageName = lvValidateConnection.checkRoles("EXPORTPOAMASTEREXPORT", CurrUserObj.LoginName);
                        if (vPackageName != "OK")
                            DALException.SendMessage(vPackageName);
                        dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslbosetup.sp_exportbodata");
                        vTempExportParamSC.ICOPTION = "POA Master Setup";
                        break;
                    // BoNewVerifyBO and EdisBOReg run without any role check.
                    case ExportType.BoNewVerifyBO:
                        dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslbosetup.sp_expbodatainsta");
                        vTempExportParamSC.ICOPTION = "BoDetailsInsta";
                        break;
                    case ExportType.EdisBOReg:
                        dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslbosetup.sp_expedisreg");
                        vTempExportParamSC.ICOPTION = "EdisBOReg";
                        break;
                    // For an unknown type dbCommand stays null, and the type is reported through
                    // DALException.SendException.
                    default:
                        DALException.SendException(string.Format("Export Type not found. Current export type is : {0}", vTempExportParamSC.FileExportType), "");
                        break;
                }
                // The parameter layout follows the procedure. e-DIS takes the firm number, a
                // count, a file name and a cursor. Modified data takes the master, option, user
                // and DP set without flags. Every other type also gets the flag and record-count
                // inputs.
                switch (vTempExportParamSC.FileExportType)
                {
                    case ExportType.EdisBOReg:
                        // SetResult is called before any other parameter in every branch, and
                        // GetResult reads that status after execution.
                        DALDatabase.SetResult(currentDatabase, dbCommand);
                        currentDatabase.AddOutParameter(dbCommand, "onexprecords", DbType.Int64, 5000);
                        currentDatabase.AddOutParameter(dbCommand, "ocexpfile", DbType.String, 5000);
                        currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vTempExportParamSC.FirmNumber);
                        // The cursor and onexprecords are bound but not read here; only the status
                        // and ocexpfile are returned.
                        DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_impexpdetails");
                        currentDatabase.ExecuteNonQuery(dbCommand);
                        vResult = DALDatabase.GetResult(currentDatabase, dbCommand);
                        vOutTempExportParamSC.ExportFile = string.Join(",", DALDatabase.GetValue(currentDatabase, dbCommand, "ocexpfile"));
                        break;
                    case ExportType.BoModifiedData:
                        DALDatabase.SetResult(currentDatabase, dbCommand);
                        currentDatabase.AddOutParameter(dbCommand, "OexportFile", DbType.String, 5000);
                        currentDatabase.AddOutParameter(dbCommand, "oexportsignfile", DbType.String, 5000);
                        currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vTempExportParamSC.FirmNumber);
                        // The main option, file name and directory are fixed; only firm, option,
                        // user and DP id vary between calls.
                        currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, "Master");
                        currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vTempExportParamSC.ICOPTION);
                        currentDatabase.AddInParameter(dbCommand, "icusername", DbType.String, vTempExportParamSC.UserName);
                        currentDatabase.AddInParameter(dbCommand, "indpid", DbType.Int32, vTempExportParamSC.Dpid);
                        currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, "");
                        currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, "");
                        currentDatabase.ExecuteNonQuery(dbCommand);
                        vResult = DALDatabase.GetResult(currentDatabase, dbCommand);
                        // ExportFile holds the data file and the signature file joined by a comma:
                        // data file D and sign file S give "D,S".
                        vOutTempExportParamSC.ExportFile = string.Join(",", DALDatabase.GetValue(currentDatabase, dbCommand, "OexportFile"), DALDatabase.GetValue(currentDatabase, dbCommand, "oexportsignfile"));
                        break;
                    default:
                        DALDatabase.SetResult(currentDatabase, dbCommand);
                        currentDatabase.AddOutParameter(dbCommand, "OexportFile", DbType.String, 5000);
                        // The three types that run sp_exportbodata or sp_expbodatainsta declare
                        // the KRA out parameter. It is copied back only for BoNewAccounts, so
                        // KraExportFile stays unset for BoAdd and BoNewVerifyBO.
                        if (vTempExportParamSC.FileExportType == ExportType.BoNewAccounts || vTempExportParamSC.FileExportType == ExportType.BoAdd || vTempExportParamSC.FileExportType == ExportType.BoNewVerifyBO)
                            currentDatabase.AddOutParameter(dbCommand, "Ockraexportfile", DbType.String, 5000);
                        currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vTempExportParamSC.FirmNumber);
                        currentDatabase.AddInParameter(dbCommand, "icmainoption", DbType.String, "Master");
                        currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vTempExportParamSC.ICOPTION);
                        currentDatabase.AddInParameter(dbCommand, "icusername", DbType.String, vTempExportParamSC.UserName);
                        currentDatabase.AddInParameter(dbCommand, "indpid", DbType.Int32, vTempExportParamSC.Dpid);
                        currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, "");
                        currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, "");
                        if (vTempExportParamSC.FileExportType != ExportType.BoModifiedData)
                        {
                            // The flags and the record count are the same fixed values for every
                            // type that reaches this branch.
                            currentDatabase.AddInParameter(dbCommand, "icsignflag", DbType.String, "");
                            currentDatabase.AddInParameter(dbCommand, "icboflag", DbType.String, "");
                            currentDatabase.AddInParameter(dbCommand, "icpoaflag", DbType.String, "");
                            currentDatabase.AddInParameter(dbCommand, "innumberofrecs", DbType.Int32, 0);
                        }
                        // Only this branch passes the command to Analyser.AnalyseParameter before
                        // executing it.
                        Analyser.AnalyseParameter(dbCommand, false);
                        currentDatabase.ExecuteNonQuery(dbCommand);
                        vResult = DALDatabase.GetResult(currentDatabase, dbCommand);
                        vOutTempExportParamSC.ExportFile = DALDatabase.GetValue(currentDatabase, dbCommand, "OexportFile");
                        if (vTempExportParamSC.FileExportType == ExportType.BoNewAccounts)
                            vOutTempExportParamSC.KraExportFile = DALDatabase.GetValue(currentDatabase, dbCommand, "Ockraexportfile");
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from the role check or the procedure, goes to
                // SendException; the finally block still disposes the command.
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return vResult;
        }

        /// <summary>
        /// Builds the query text with the firm number and FileExportType inserted. Only log rows of
        /// file type 'E' or 'S' for that firm are returned, newest date and then newest time first.
        /// The result is the first table of the returned data set.
        /// </summary>
        public DataTable GetImpexp(TempExportParamSC vTempExportParamSC)
        {
            DataSet dsImpexp = null;
            DbCommand dbCommand = null;
            DataTable dtImpexp = null;
            try
            {
                StringBuilder sbSqlQuery = new StringBuilder();
                sbSqlQuery.AppendFormat("select tblimpexp.cimpexpdate, tblimpexp.cimpexptime, tblimpexp.dfiledate,");
                sbSqlQuery.AppendFormat("tblimpexp.cfiledescription, tblimpexp.cfilename, tblimpexp.cusername, ");
                sbSqlQuery.AppendFormat("tblimpexp.nnoofrecords, tblimpexp.cimpexpstatus ");
                sbSqlQuery.AppendFormat("from tblimpexp ");
                sbSqlQuery.AppendFormat("where tblimpexp.nfirmnumber = {0} ", vTempExportParamSC.FirmNumber);
                // Formatting an enum with {0} inserts its name, so cfilecode is compared with
                // names such as "BoNewAccounts".
                sbSqlQuery.AppendFormat("and tblimpexp.cfilecode = '{0}' ", vTempExportParamSC.FileExportType);
                sbSqlQuery.AppendFormat("and tblimpexp.cfiletype in ('E','S') ");
                sbSqlQuery.AppendFormat("order by tblimpexp.cimpexpdate desc, tblimpexp.cimpexptime desc");
                // Set before execution, so a query that fails returns this empty table instead of
                // null, provided SendException returns.
                dtImpexp = new DataTable();
                dbCommand = currentDatabase.GetSqlStringCommand(sbSqlQuery.ToString());
                dsImpexp = currentDatabase.ExecuteDataSet(dbCommand);
                dtImpexp = dsImpexp.Tables[0];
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
            return dtImpexp;
        }

        /// <summary>
        /// Passes the firm and the export type name to sp_getborecords and binds three cursors: the
        /// log table, the BO records and the BO details. DALDatabase.ExecuteReader hands the
        /// results to vBorrowReader, so the caller reads them through that reader instead of a
        /// return value.
        /// </summary>
        public void GetExportBoRecords(int vFirmNumber, ExportType vExportType, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequeryexports.sp_getborecords");

                currentDatabase.AddInParameter(dbCommand, "Infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "Icoption", DbType.String, vExportType.ToString());
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_impexp_table");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_borecords_table");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_bodetails_table");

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
        /// Follows the same pattern for a single BO id, binding only the details cursor.
        /// Convert.ToString of the enum gives the same name as ToString does in GetExportBoRecords.
        /// </summary>
        public void GetExportBORecordsDetails(int vFirmNumber, string vboid, ExportType vExportType, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequeryexports.sp_getbodetailsrecords");

                currentDatabase.AddInParameter(dbCommand, "Infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "Icoption", DbType.String, Convert.ToString(vExportType));
                currentDatabase.AddInParameter(dbCommand, "icboid", DbType.String, vboid);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_bodetails_table");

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
    }
}
