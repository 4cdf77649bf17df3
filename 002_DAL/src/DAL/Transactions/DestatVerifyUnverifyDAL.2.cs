/*
 * Lists destat records by a status flag and saves verify or un-verify results for them. The read
 * passes the flag to one procedure and fills the caller's BorrowReader from a single cursor. The
 * save checks the role that matches "V" or "U", then calls the same verify procedure the demat
 * verify save uses. It binds the checker names, file name and directory from a
 * DematVerifyUnVerifyParamSC and returns the procedure's text result.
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
    public sealed class DestatVerifyUnverifyDAL : DALBase
    {
        public DestatVerifyUnverifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        /// <summary>
        /// This method calls the procedure to get Destat Verify Unverify
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vStatusFlag"></param>
        /// <param name="vBorrowReader"></param>
        public void GetDestatVerifyUnverify(int vFirmnumber,
                    string vStatusFlag, BorrowReader vBorrowReader)
        {
            DbCommand objCmd = null;

            try
            {
                objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getdestatverify");
                currentDatabase.AddInParameter(objCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                // The status flag is passed through unchanged, with no mapping to option words as
                // in the demat read.
                currentDatabase.AddInParameter(objCmd, "icstatusflag", DbType.String, vStatusFlag);
                DALDatabase.AddCursor(currentDatabase, objCmd, "cur_out_destatdetails");
                DALDatabase.ExecuteReader(currentDatabase, objCmd, vBorrowReader);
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

        public string SaveDestatVerifyUnverify(int vFirmnumber,
            string vStatusFlag, DematVerifyUnVerifyParamSC vDematVerifyUnVerifyParamSC)
        {
            DbCommand objCmd = null;
            string strReturn = null;

            try
            {

                ValidateConnection VC = new ValidateConnection();
                VC.OraConnection = currentDatabase;
                // vStatusFlag both chooses the role that is checked and is sent as icoption, so
                // the checked role and the requested action come from one value.
                if (vStatusFlag == "V")
                {
                    //check roles
                    string retMsgRoles = VC.checkRoles("CDSLVERIFYDESTAT", CurrUserObj.LoginName, 0);

                    if (retMsgRoles != "OK")
                        DALException.SendMessage(retMsgRoles);
                }
                else if (vStatusFlag == "U")
                {
                    //check roles
                    string retMsgRoles = VC.checkRoles("CDSLUNVERIFYDESTAT", CurrUserObj.LoginName, 0);

                    if (retMsgRoles != "OK")
                        DALException.SendMessage(retMsgRoles);
                }

                // This is the same procedure the demat verify save calls. Here FileType is bound
                // as Int32, while the demat save binds it as a string, and the account value is
                // again a single space.
                objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_instverify");
                DALDatabase.SetResult(currentDatabase, objCmd);
                currentDatabase.AddInParameter(objCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(objCmd, "icuact", DbType.String, " ");
                currentDatabase.AddInParameter(objCmd, "infiletype", DbType.Int32, vDematVerifyUnVerifyParamSC.FileType);
                currentDatabase.AddInParameter(objCmd, "icoption", DbType.String, vStatusFlag);
                currentDatabase.AddInParameter(objCmd, "icchecker", DbType.String, vDematVerifyUnVerifyParamSC.Checker);
                currentDatabase.AddInParameter(objCmd, "icrechecker", DbType.String, vDematVerifyUnVerifyParamSC.ReChecker);
                currentDatabase.AddInParameter(objCmd, "icdormantchecker", DbType.String, vDematVerifyUnVerifyParamSC.DormantChecker);
                currentDatabase.AddInParameter(objCmd, "icfilename", DbType.String, vDematVerifyUnVerifyParamSC.ImportFileName);
                currentDatabase.AddInParameter(objCmd, "icfiledirectory", DbType.String, vDematVerifyUnVerifyParamSC.FileDirectory);
                currentDatabase.ExecuteNonQuery(objCmd);
                // The text result is read from the slot that SetResult added before the inputs.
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
