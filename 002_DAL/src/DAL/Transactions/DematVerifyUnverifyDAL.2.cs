/*
 * Fetches records for verify or un-verify screens and saves the outcome. A separate call records a
 * rejection against a DRF number. The read turns the window type into an option word and fills the
 * caller's BorrowReader from one cursor. The save checks the role that matches the "V" or "U"
 * flag, calls the verify procedure with checker, file and directory values from the parameter
 * object, and returns its text result. The rejection save calls its own procedure without a role
 * check.
 */
using System;

using System.Data.Common;
using System.Data;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using TelraVio;

using Oracle.ManagedDataAccess.Client; //oracle

namespace DAL.Transactions
{
    public sealed class DematVerifyUnverifyDAL : DALBase
    {
        public DematVerifyUnverifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        /// <summary>
        /// This method calls the stored procedure to get Demat details
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vType"></param>
        /// <param name="vBorrowReader"></param>
        public void GetDematVerifyUnverify(int vFirmnumber, WindowType vType,
                BorrowReader vBorrowReader)
        {
            DbCommand objCmd = null;

            try
            {
                objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getdematrecords");
                // The int firm number is bound as Int64 here, while every other call in this file
                // binds it as Int32. Every int fits in Int64, so the value does not change.
                currentDatabase.AddInParameter(objCmd, "infirmnumber", DbType.Int64, vFirmnumber);
                // Only WindowType.DematVerify produces "Verify"; every other window type sends
                // "Un-Verify".
                currentDatabase.AddInParameter(objCmd, "Icoption", DbType.String, vType == WindowType.DematVerify ? "Verify" : "Un-Verify");
                DALDatabase.AddCursor(currentDatabase, objCmd, "Cur_out_dematdetails");
                DALDatabase.ExecuteReader(currentDatabase, objCmd, vBorrowReader, true);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (objCmd != null)
                    objCmd.Dispose();
            }
        }

        public string SaveDematVerifyUnverify(int vFirmNumber,
            DematVerifyUnVerifyParamSC vDematVerifyUnVerifyParamSC, string vWindowType)
        {
            DbCommand objCmd = null;
            string strReturn = null;

            try
            {
                ValidateConnection VC = new ValidateConnection();
                VC.OraConnection = currentDatabase;
                // The same flag chooses which role is checked and is also passed unchanged as
                // Icoption. The role that is checked and the action that is requested therefore
                // come from one value.
                if (vWindowType == "V")
                {
                    //check roles
                    string retMsgRoles = VC.checkRoles("CDSLDEMATVERIFY", CurrUserObj.LoginName, 0);

                    if (retMsgRoles != "OK")
                        DALException.SendMessage(retMsgRoles);
                }
                else if (vWindowType == "U")
                {
                    //check roles
                    string retMsgRoles = VC.checkRoles("CDSLDEMATUNVERIFY", CurrUserObj.LoginName, 0);

                    if (retMsgRoles != "OK")
                        DALException.SendMessage(retMsgRoles);
                }


                objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.SP_instverify");
                DALDatabase.SetResult(currentDatabase, objCmd);
                currentDatabase.AddInParameter(objCmd, "Infirmnumber", DbType.Int32, vFirmNumber);
                // A fixed single space is bound here; no caller value reaches this parameter.
                currentDatabase.AddInParameter(objCmd, "Icuact", DbType.String, " ");
                // FileType is bound as a string here, while the destat verify save binds the same
                // property as Int32.
                currentDatabase.AddInParameter(objCmd, "Infiletype", DbType.String, vDematVerifyUnVerifyParamSC.FileType);
                currentDatabase.AddInParameter(objCmd, "Icoption", DbType.String, vWindowType);
                currentDatabase.AddInParameter(objCmd, "Icchecker", DbType.String, vDematVerifyUnVerifyParamSC.Checker);
                currentDatabase.AddInParameter(objCmd, "Icrechecker", DbType.String, vDematVerifyUnVerifyParamSC.ReChecker);
                currentDatabase.AddInParameter(objCmd, "Icdormantchecker", DbType.String, vDematVerifyUnVerifyParamSC.DormantChecker);
                currentDatabase.AddInParameter(objCmd, "Icfilename", DbType.String, vDematVerifyUnVerifyParamSC.ImportFileName);
                currentDatabase.AddInParameter(objCmd, "Icfiledirectory", DbType.String, vDematVerifyUnVerifyParamSC.FileDirectory);


                currentDatabase.ExecuteNonQuery(objCmd);

                // The text result is read only after ExecuteNonQuery and comes from the slot that
                // SetResult added first.
                strReturn = DALDatabase.GetResult(currentDatabase, objCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (objCmd != null)
                    objCmd.Dispose();
            }

            return strReturn;
        }

        /// <summary>
        /// This method calls the stored procedure to apply rejection on DRF
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vDRFNo"></param>
        /// <param name="vDematVerifyUnverifySC"></param>
        /// <returns></returns>
        public string SaveDematVerifyRejection(int vFirmnumber,
            string vDRFNo, DematVerifyUnverifySC vDematVerifyUnverifySC)
        {
            DbCommand objCmd = null;
            string strReturn = null;


            try
            {
                // No role check comes before this procedure, unlike SaveDematVerifyUnverify. The
                // rejection is recorded against the DRF number the caller supplies.
                objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_dematrejremark");
                DALDatabase.SetResult(currentDatabase, objCmd);
                currentDatabase.AddInParameter(objCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(objCmd, "icuact", DbType.String, " ");
                currentDatabase.AddInParameter(objCmd, "icdrfno", DbType.String, vDRFNo);
                // The rejection date is sent as dd/MM/yyyy text in the invariant culture, so the
                // separator is always '/' and any time part is dropped. The code and the remark
                // are passed as given.
                currentDatabase.AddInParameter(objCmd, "icerrordate", DbType.String, vDematVerifyUnverifySC.DREJDATE.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(objCmd, "icerrorcode", DbType.String, vDematVerifyUnverifySC.CREJCODE);
                currentDatabase.AddInParameter(objCmd, "icerrorremark", DbType.String, vDematVerifyUnverifySC.CREJREMARK);
                currentDatabase.ExecuteNonQuery(objCmd);
                strReturn = DALDatabase.GetResult(currentDatabase, objCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (objCmd != null)
                    objCmd.Dispose();
            }

            // This is null if the try block is left before GetResult runs.
            return strReturn;
        }
    }
}
