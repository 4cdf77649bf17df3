/*
 * Reads and saves master POA verification data through two stored procedures in the dpcdsl schema.
 * The read binds the firm, the window type, the CDSL-modify flag and the client BO id, registers
 * seven output cursors and streams their result sets into the caller's BorrowReader. The save
 * first checks the login's role for the requested option. It then runs the verify procedure and
 * returns the result message that DALDatabase.GetResult reads back after execution.
 */
using System;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using TelraVio;
using BelmeRa.Model.Authentication;
using System.Data;

namespace DAL.Masters
{
    public sealed class POAMasterVerifyUnverifyDAL : DALBase
    {
        public POAMasterVerifyUnverifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        /// <summary>
        /// The window type is bound as Icoption, and output reaches the caller only through
        /// vBorrowReader. The finally block disposes the command whether execution succeeds or the
        /// catch block is reached.
        /// </summary>
        public void GetPOAVerifyUnverifyDetails(int vFirmNumber, string vClientID, string vCDSLModify,string vWindowType,BorrowReader vBorrowReader)
        {
            DbCommand DALCommand = null;
            
            try
            {
                DALCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequeryverify.sp_getborecords");
                
                currentDatabase.AddInParameter(DALCommand, "infirmnumber", System.Data.DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(DALCommand, "Icoption", DbType.String, vWindowType);
                currentDatabase.AddInParameter(DALCommand, "iccdslmodify ", DbType.String, vCDSLModify);
                currentDatabase.AddInParameter(DALCommand, "icclientboid ", DbType.String, vClientID);
                // icinstaflag is always sent as the literal "N", so callers of this method cannot
                // choose it.
                currentDatabase.AddInParameter(DALCommand, "icinstaflag", DbType.String, "N");

                // Seven cursors are registered in a fixed order, and the result sets reach
                // vBorrowReader in that order. Adding, removing or reordering one shifts every
                // later set the consumer reads.
                DALDatabase.AddCursor(currentDatabase, DALCommand, "Cur_out_borecords_table");
                DALDatabase.AddCursor(currentDatabase, DALCommand, "Cur_out_bodetails_table");
                DALDatabase.AddCursor(currentDatabase, DALCommand, "Cur_out_bodetailsCDSL_table");
                DALDatabase.AddCursor(currentDatabase, DALCommand, "Cur_out_bosignature_table");
                DALDatabase.AddCursor(currentDatabase, DALCommand, "Cur_out_poasignature _table");
                DALDatabase.AddCursor(currentDatabase, DALCommand, "Cur_out_poadetails_table");
                DALDatabase.AddCursor(currentDatabase, DALCommand, "cur_out_ucc_table");
                DALDatabase.ExecuteReader(currentDatabase, DALCommand, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DALCommand != null)
                    DALCommand.Dispose();
            }
        }

        /// <summary>
        /// Returns the procedure's result text, or the initial empty string if GetResult is never
        /// reached.
        /// </summary>
        public string SavePOAVerifyUnverifyDetails(int vFirmNumber, string vOption, string vFileName)
        {
            string lMessage = string.Empty;
            DbCommand DALCommand = null;
            try
            {
                ValidateConnection lobjValidate = new ValidateConnection();
                lobjValidate.OraConnection = currentDatabase;
                // Only "V" and "U" map to role checks, and the comparison is exact. "v", null or
                // any other option runs no role check and still reaches the procedure with that
                // option.
                if (vOption == "V") //Verify
                {
                    // Any check result other than the exact string "OK" is passed to
                    // DALException.SendMessage as the message text.
                    string lRetmsg = lobjValidate.checkRoles("CDSLMASTERPOAVERIFY", CurrUserObj.LoginName, 0);
                    if (lRetmsg != "OK")
                        DALException.SendMessage(lRetmsg);
                }
                else if (vOption == "U") //UnVerify
                {
                    string lRetmsg = lobjValidate.checkRoles("CDSLMASTERPOAUNVERIFY", CurrUserObj.LoginName, 0);
                    if (lRetmsg != "OK")
                        DALException.SendMessage(lRetmsg);
                }

                DALCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_verifyunverify.sp_masterpoaverify");
                // SetResult is called right after the command is created and before any
                // in-parameter is added. GetResult is read only after ExecuteNonQuery has run the
                // procedure.
                DALDatabase.SetResult(currentDatabase, DALCommand);
                currentDatabase.AddInParameter(DALCommand, "Infirmnumber", System.Data.DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(DALCommand, "Icoption", System.Data.DbType.AnsiString, vOption);
                currentDatabase.AddInParameter(DALCommand, "Icfilename", System.Data.DbType.AnsiString, vFileName);
                currentDatabase.ExecuteNonQuery(DALCommand);
                lMessage = DALDatabase.GetResult(currentDatabase, DALCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            return lMessage;
        }
    }
}
