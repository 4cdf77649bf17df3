/*
 * Loads BO client records for the verification screens and records verify or unverify decisions.
 * GetBoVerifyUnverify streams seven cursors of record, detail, signature, POA and UCC data to a
 * borrowed reader. GetCDSLSign streams one signature cursor for a given image file.
 * SaveBoVerifyUnverify first checks the login's role for the screen's WindowType, then runs the
 * verify procedure and returns its result text. Each method builds and disposes its own command.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using TelraVio;

namespace DAL.Masters
{
    public sealed class BoVerifyUnverifyDAL : DALBase
    {
        public BoVerifyUnverifyDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        public void GetBoVerifyUnverify(int vFirmNumber, string vClientID, string vCDSLModify, string vWindowType, string vInstaBoFlag, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand currentCommand = null;

            try
            {
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequeryverify.sp_getborecords");
                currentDatabase.AddInParameter(currentCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                // vWindowType is the value the procedure receives as Icoption.
                currentDatabase.AddInParameter(currentCommand, "Icoption", DbType.String, vWindowType);
                currentDatabase.AddInParameter(currentCommand, "iccdslmodify ", DbType.String, vCDSLModify);
                currentDatabase.AddInParameter(currentCommand, "icclientboid ", DbType.String, vClientID);
                currentDatabase.AddInParameter(currentCommand, "icinstaflag", DbType.String, vInstaBoFlag);

                currentDatabase.AddCursor(currentCommand, "Cur_out_borecords_table");
                currentDatabase.AddCursor(currentCommand, "Cur_out_bodetails_table");
                currentDatabase.AddCursor(currentCommand, "Cur_out_bodetailsCDSL_table");
                currentDatabase.AddCursor(currentCommand, "Cur_out_bosignature_table");
                currentDatabase.AddCursor(currentCommand, "Cur_out_poasignature _table");
                currentDatabase.AddCursor(currentCommand, "Cur_out_poadetails_table");
                currentDatabase.AddCursor(currentCommand, "cur_out_ucc_table");
                // All seven result sets go to vBorrowReader; the method itself returns nothing.
                currentDatabase.ExecuteReader(currentCommand, vBorrowReader);
            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
        }
        /// <summary>
        /// Fetches the signature cursor for one BO ID and image file name, with the firm number
        /// bound as Int64.
        /// </summary>
        public void GetCDSLSign(int vFirmNumber, string vClientBOID, string vImageFileName, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand currentCommand = null;
            try
            {
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getcdslsign");
                currentDatabase.AddInParameter(currentCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(currentCommand, "icboid", DbType.String, vClientBOID);
                currentDatabase.AddInParameter(currentCommand, "icfilename", DbType.String, vImageFileName);

                currentDatabase.AddCursor(currentCommand, "cur_out_bosignature_table");
                // Unlike GetBoVerifyUnverify, this call passes true as the third ExecuteReader
                // argument, as the other single-cursor reads in these classes do.
                currentDatabase.ExecuteReader(currentCommand, vBorrowReader, true);
            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
        }
        /// <summary>
        /// vOption, vModifyCDSL and vFileName go straight to the procedure. WindowType only chooses
        /// the role check and is not sent.
        /// </summary>
        public string SaveBoVerifyUnverify(int vFirmNumber, string vOption, string vModifyCDSL, string vFileName, BelmeRa.Model.WindowType WindowType)
        {
            string lresult = string.Empty;
            DbCommand currentCommand = null;

            try
            {
                // The role checker runs on the same currentDatabase as the save that follows.
                ValidateConnection serConn = new ValidateConnection();
                serConn.OraConnection = currentDatabase;

                // Each verify or unverify screen maps to one role name, checked for
                // CurrUserObj.LoginName; for example, AdmBSDAConfirmationUnverify checks
                // CDSLCLIENTCDSLUNVERIFY. Any reply other than exactly "OK" is passed to
                // DALException.SendMessage. If that throws, the catch below hands the exception to
                // SendException and the procedure never runs.
                if (WindowType == BelmeRa.Model.WindowType.AdmClientConfigurationVerify)
                {
                    string vresult = serConn.checkRoles("CDSLCLIENTVERIFY", CurrUserObj.LoginName, 0);
                    if (vresult != "OK") DALException.SendMessage(vresult);
                }
                else if (WindowType == BelmeRa.Model.WindowType.AdmClientConfigurationUnverify)
                {
                    string vresult = serConn.checkRoles("CDSLCLIENTUNVERIFY", CurrUserObj.LoginName, 0);
                    if (vresult != "OK") DALException.SendMessage(vresult);
                }
                else if (WindowType == BelmeRa.Model.WindowType.AdmBSDAConfirmationVerify)
                {
                    string vresult = serConn.checkRoles("CDSLCLIENTCDSLVERIFY", CurrUserObj.LoginName, 0);
                    if (vresult != "OK") DALException.SendMessage(vresult);
                }
                else if (WindowType == BelmeRa.Model.WindowType.AdmBSDAConfirmationUnverify)
                {
                    string vresult = serConn.checkRoles("CDSLCLIENTCDSLUNVERIFY", CurrUserObj.LoginName, 0);
                    if (vresult != "OK") DALException.SendMessage(vresult);
                }
                else if (WindowType == BelmeRa.Model.WindowType.AdmAccountClosureVerify)
                {
                    string vresult = serConn.checkRoles("CDSLCLIENTACCOUNTVERIFY", CurrUserObj.LoginName, 0);
                    if (vresult != "OK") DALException.SendMessage(vresult);
                }
                else if (WindowType == BelmeRa.Model.WindowType.AdmAccountClosureUnverify)
                {
                    string vresult = serConn.checkRoles("CDSLCLIENTACCOUNTUNVERIFY", CurrUserObj.LoginName, 0);
                    if (vresult != "OK") DALException.SendMessage(vresult);
                }
                else if (WindowType == BelmeRa.Model.WindowType.AdmInactiveBosVerify || WindowType == BelmeRa.Model.WindowType.NRIVerificationInterface)
                {
                    string vresult = serConn.checkRoles("CDSLCLIENTACCOUNTVERIFY", CurrUserObj.LoginName, 0);
                    if (vresult != "OK") DALException.SendMessage(vresult);
                }

                // The command is created only after the role checks. A failure during those checks
                // leaves currentCommand null, which the null test in finally allows for.
                currentCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.Pk_verifyunverify.sp_boverify");
                currentDatabase.SetResult(currentCommand);

                currentDatabase.AddInParameter(currentCommand, "Infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(currentCommand, "Icoption", DbType.AnsiString, vOption);
                currentDatabase.AddInParameter(currentCommand, "iccdslmodify", DbType.String, vModifyCDSL);
                currentDatabase.AddInParameter(currentCommand, "Icfilename", DbType.AnsiString, vFileName);
                currentDatabase.ExecuteNonQuery(currentCommand);

                // lresult stays string.Empty if anything above fails and SendException returns.
                lresult = currentDatabase.GetResult(currentCommand);

            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
            }
            finally
            {
                if (currentCommand != null)
                    currentCommand.Dispose();
            }
            // The finally block above disposes the command before this method returns.
            return lresult;
        }
    }
}
