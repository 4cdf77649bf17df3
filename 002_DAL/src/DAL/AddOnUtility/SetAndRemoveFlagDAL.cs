/*
 * Reads and changes four kinds of client flag (finance transfer, internet trading, digital and
 * GST) through stored procedures for one firm. Each Get method sends the firm number and a flag
 * filter to a query procedure and streams the returned cursor into the caller's BorrowReader. Each
 * Save method first asks ValidateConnection.checkRoles whether the logged-in user holds the
 * matching role. It uses CWINDOWTYPE to pick both that role and a set or remove procedure, then
 * runs it with the import file name and returns the procedure's result text. All methods share the
 * inherited currentDatabase and dispose their command in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelraVio;
using DAL;
using Model;
using Model.AddOnUtility;
using Model.Authentication;


namespace DAL.AddOnUtility
{
    public sealed class SetAndRemoveFlagDAL : DALBase
    {
        #region Constructor
        public SetAndRemoveFlagDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns nothing: the finance-transfer flag rows for the firm, filtered by VCSETFLAG,
        /// reach the caller only through vBorrowReader.
        /// </summary>
        public void GetFinancialFlagDetails(int vNFIRMNUMBER, string VCSETFLAG, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getfinancialflag");
                // The calls that follow fix the order of the command's parameters: result entry,
                // firm, flag, then the output cursor.
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber",DbType.Int16, vNFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icsetflag", DbType.String, VCSETFLAG);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_fincialrecs");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                // Because the method has no return value, a failure is reported only through
                // DALException.SendException.
                DALException.SendException(ex);
            }
            finally
            {
                // The null check covers GetStoredProcCommand failing before a command exists;
                // otherwise the command is disposed whether or not execution succeeded.
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Same sequence as GetFinancialFlagDetails, but it calls the internet-trading procedure
        /// and reads the cur_out_inetclflagrecs cursor.
        /// </summary>
        public void GetInternetClientFlagDetails(int vNFIRMNUMBER, string VCSETFLAG, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getinettrflag");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber",DbType.Int16, vNFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icsetflag", DbType.String, VCSETFLAG);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_inetclflagrecs");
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
        /// Same sequence as the internet-client lookup, including the cursor name
        /// cur_out_inetclflagrecs, but it calls the digital-flag procedure.
        /// </summary>
        public void GetDigitalFlagDetails(int vNFIRMNUMBER, string VCSETFLAG, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getdigitalflag");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber",DbType.Int16, vNFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icsetflag", DbType.String, VCSETFLAG);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_inetclflagrecs");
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
        /// Same sequence again, calling the GST procedure with the cursor name
        /// cur_out_inetclflagrecs.
        /// </summary>
        public void GetGSTFlagDetails(int vNFIRMNUMBER, string VCSETFLAG, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getgstflag");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber",DbType.Int16, vNFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icsetflag", DbType.String, VCSETFLAG);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_inetclflagrecs");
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
        /// Returns "ERROR" when the role check refuses. It returns the procedure's result text
        /// after a run, and the empty string if anything throws before GetResult completes.
        /// </summary>
        public string SaveGSTFlagDetails(SetAndRemoveFlagSCParam vSetAndRemoveFlagSCParam)
        {
            string rtrnValue = string.Empty;
            DbCommand dbCommand = null;
            try
            {
                ValidateConnection objvalidate = new ValidateConnection();
                objvalidate.OraConnection = currentDatabase;
                // The match is exact and case-sensitive. "SetGSTFlag" checks SETGSTFLAGOTHERS,
                // while any other value, including "setgstflag" or null, checks REMGSTFLAGOTHERS
                // and later runs the remove procedure.
                string flagrevresult = objvalidate.checkRoles(vSetAndRemoveFlagSCParam.CWINDOWTYPE == "SetGSTFlag" ? "SETGSTFLAGOTHERS" : "REMGSTFLAGOTHERS", CurrUserObj.LoginName);
                // Any reply other than exactly "OK" is treated as a refusal, and its text is
                // passed to SendMessage for display.
                if (flagrevresult != "OK")
                {
                    DALException.SendMessage(flagrevresult);
                    // This return comes before any command is built, so dbCommand is still null
                    // and the finally block skips Dispose.
                    return "ERROR";
                }
                // The same CWINDOWTYPE test as the role check picks the procedure, so the role
                // checked always matches the action run.
                dbCommand = currentDatabase.GetStoredProcCommand(vSetAndRemoveFlagSCParam.CWINDOWTYPE == "SetGSTFlag" ? "dpcdsl.sp_setgststatus" : "dpcdsl.sp_removegststatus");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int16, vSetAndRemoveFlagSCParam.NFIRMNUMBER);
                // The action code is always "I", whether the flag is being set or removed.
                currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, "I");
                // Unlike the digital save, the caller's NCount is passed through as a 64-bit
                // value.
                currentDatabase.AddInParameter(dbCommand, "incnt", DbType.Int64, vSetAndRemoveFlagSCParam.NCount);
                // The directory is always a single space; only the file name identifies the
                // import.
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String," ");
                currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vSetAndRemoveFlagSCParam.CFILENAME);

                currentDatabase.ExecuteNonQuery(dbCommand);
                // GetResult is read after ExecuteNonQuery because the procedure's result is
                // available only once the command has run.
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
        /// Same role-then-procedure flow as SaveGSTFlagDetails. This procedure takes no incnt
        /// parameter, so NCount is not sent.
        /// </summary>
        public string SaveFinancialFlagDetails(SetAndRemoveFlagSCParam vSetAndRemoveFlagSCParam)
        {
            string rtrnValue = string.Empty;
            DbCommand dbCommand = null;
            try
            {
                ValidateConnection objvalidate = new ValidateConnection();
                objvalidate.OraConnection = currentDatabase;
                // Only "SetFinanceTransferFlag" selects SETFINTRFFLAGOTHERS and
                // sp_fintransferupdate; every other window type selects the remove role and
                // sp_fintransferremove.
                string flagrevresult = objvalidate.checkRoles(vSetAndRemoveFlagSCParam.CWINDOWTYPE == "SetFinanceTransferFlag" ? "SETFINTRFFLAGOTHERS" : "REMOVEFINTRFFLAGOTHERS", CurrUserObj.LoginName);
                if (flagrevresult != "OK")
                {
                    DALException.SendMessage(flagrevresult);
                    return "ERROR";
                }
                dbCommand = currentDatabase.GetStoredProcCommand(vSetAndRemoveFlagSCParam.CWINDOWTYPE == "SetFinanceTransferFlag" ? "dpcdsl.sp_fintransferupdate" : "dpcdsl.sp_fintransferremove");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int16, vSetAndRemoveFlagSCParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, "I");
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, " ");
                currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vSetAndRemoveFlagSCParam.CFILENAME);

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
        /// Same flow as SaveGSTFlagDetails, with NCount passed as incnt.
        /// </summary>
        public string SaveInternetClientFlagDetails(SetAndRemoveFlagSCParam vSetAndRemoveFlagSCParam)
        {
            string rtrnValue = string.Empty;
            DbCommand dbCommand = null;
            try
            {
                ValidateConnection objvalidate = new ValidateConnection();
                objvalidate.OraConnection = currentDatabase;
                // Only "SetInternetClientFlag" selects SETINETTRDFLAGOTHERS and the set procedure;
                // any other value selects the remove pair.
                string flagrevresult = objvalidate.checkRoles(vSetAndRemoveFlagSCParam.CWINDOWTYPE == "SetInternetClientFlag" ? "SETINETTRDFLAGOTHERS" : "REMINETTRDFLAGOTHERS", CurrUserObj.LoginName);
                if (flagrevresult != "OK")
                {
                    DALException.SendMessage(flagrevresult);
                    return "ERROR";
                }
                dbCommand = currentDatabase.GetStoredProcCommand(vSetAndRemoveFlagSCParam.CWINDOWTYPE == "SetInternetClientFlag" ? "dpcdsl.sp_setinternetclientflag" : "dpcdsl.sp_removeinternetclientflag");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int16, vSetAndRemoveFlagSCParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, "I");
                currentDatabase.AddInParameter(dbCommand, "incnt", DbType.Int64, vSetAndRemoveFlagSCParam.NCount);
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, " ");
                currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vSetAndRemoveFlagSCParam.CFILENAME);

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
        /// Same flow as the other saves, keyed on "SetDigitalFlag" for SETDIGFLAGOTHERS and
        /// sp_setdigitalstatus.
        /// </summary>
        public string SaveDigitalFlagDetails(SetAndRemoveFlagSCParam vSetAndRemoveFlagSCParam)
        {
            string rtrnValue = string.Empty;
            DbCommand dbCommand = null;
            try
            {
                ValidateConnection objvalidate = new ValidateConnection();
                objvalidate.OraConnection = currentDatabase;
                string flagrevresult = objvalidate.checkRoles(vSetAndRemoveFlagSCParam.CWINDOWTYPE == "SetDigitalFlag" ? "SETDIGFLAGOTHERS" : "REMDIGFLAGOTHERS", CurrUserObj.LoginName);
                if (flagrevresult != "OK")
                {
                    DALException.SendMessage(flagrevresult);
                    return "ERROR";
                }

                dbCommand = currentDatabase.GetStoredProcCommand(vSetAndRemoveFlagSCParam.CWINDOWTYPE == "SetDigitalFlag" ? "dpcdsl.sp_setdigitalstatus" : "dpcdsl.sp_removedigitalstatus");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int16, vSetAndRemoveFlagSCParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, "I");
                // The count is always sent as -1 here; the parameter object's NCount is ignored.
                currentDatabase.AddInParameter(dbCommand, "incnt", DbType.Int64, -1);
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, " ");
                currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vSetAndRemoveFlagSCParam.CFILENAME);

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
        #endregion
    }
}
