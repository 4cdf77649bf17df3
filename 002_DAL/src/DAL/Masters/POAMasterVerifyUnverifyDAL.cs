/*
 * Loads POA records for verification and records a verify or unverify decision, both through
 * stored procedures on the inherited currentDatabase. GetPOAVerifyUnverifyDetails sends the search
 * option, the modify mode and the client BO id, and returns six cursors of record, detail,
 * signature and POA data through the caller's BorrowReader. SavePOAVerifyUnverifyDetails first
 * checks the logged-in user's rights for the chosen option, then runs the verify procedure with a
 * file name and returns the procedure's result text.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Masters;
using Model.Authentication;
using TelraVio;
using CustomException;
namespace DAL.Masters
{
    /// <summary>
    /// Statement      :	Data access file for POA verify/unverify module
    /// Project        :  BelmeRa
    /// Description    :	Data access file for POA verify/unverify module
    /// List of Methods
    /// 1)   GetPOAVerifyUnverifyDetails    - Get details
    /// 2)   SavePOAVerifyUnverifyDetails   - Save Details to database
    /// </summary>
    public sealed class POAMasterVerifyUnverifyDAL : DALBase
    {
        /// <summary>
        /// The user is passed to DALBase; the save method later reads CurrUserObj.LoginName for its
        /// rights check.
        /// </summary>
        public POAMasterVerifyUnverifyDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        { }
        /// <summary>
        /// DAL method to get POA verify/unverify details 
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vClientID"></param>
        /// <param name="vCDSLModify"></param>
        /// <param name="vWindowType"></param>
        /// <param name="vBorrowReader"></param>
        public void GetPOAVerifyUnverifyDetails(int vFirmNumber, string vClientID, string vCDSLModify, string vWindowType, BorrowReader vBorrowReader)
        {
            DbCommand currentDbCommand = null;

            // A failure in building or running the command goes to DALException.SendException, and
            // the command is disposed in finally either way.
            try
            {
                //Create Command for calling stored proc
                currentDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequeryverify.sp_getborecords"); //Set the name of the stored proc to execute              

                //Add all IN Parameters
                currentDatabase.AddInParameter(currentDbCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(currentDbCommand, "Icoption", DbType.String, vWindowType);   //search by
                currentDatabase.AddInParameter(currentDbCommand, "iccdslmodify ", DbType.String, vCDSLModify);      //boid, valunass,unverif,modify  
                currentDatabase.AddInParameter(currentDbCommand, "icclientboid ", DbType.String, vClientID);        //boid
                currentDatabase.AddInParameter(currentDbCommand, "icinstaflag", DbType.String, "N"); //not for instalation 

                //Add all DBCursors //Add Out Cursor - Does not open reader //ADD Results- Does not open reader
                //Add Out Params -Does not open reader				
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "Cur_out_borecords_table");
                // Five more cursors follow the records cursor. The reader meets the result sets in
                // the order they are added, so the records table comes first and the POA details
                // table last.
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "Cur_out_bodetails_table");
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "Cur_out_bodetailsCDSL_table");
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "Cur_out_bosignature_table");
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "Cur_out_poasignature _table");
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "Cur_out_poadetails_table");

                //Execute DataReader / donot dipose the reader
                DALDatabase.ExecuteReader(currentDatabase, currentDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                //Send Exception
                DALException.SendException(ex);
            }
            finally
            {
                //Dispose current connection / it should know which one to close
                if (currentDbCommand != null)
                    currentDbCommand.Dispose();
            }
        }

        /// <summary>
        /// DAL method to save POA verify/unverify details to database.Call the stp to perform the action
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vOption"></param>
        /// <param name="vFileName"></param>
        /// <returns></returns>
        public string SavePOAVerifyUnverifyDetails(int vFirmNumber, string vOption, string vFileName)
        {
            string strResult = string.Empty;
            DbCommand currentDbCommand = null;
            try
            {
                //Rights validation
                ValidateConnection ObjValidateConnection = new ValidateConnection();
                // The rights check runs over the same database object that the save below uses.
                ObjValidateConnection.OraConnection = this.currentDatabase;
                // This holds the text that checkRoles returns. The literal "OK" lets the save go
                // ahead, and any other text is passed to SendMessage as the message.
                string strValidate;
                // Any option other than "V" or "U" skips the rights check and goes straight to the
                // procedure.
                if (vOption == "V")
                {
                    // Option "V" is checked against the MASTERPOAVERIFY right and option "U"
                    // against MASTERPOAUNVERIFY, each for the current login name.
                    strValidate = ObjValidateConnection.checkRoles("MASTERPOAVERIFY", CurrUserObj.LoginName);
                    if (strValidate != "OK")
                        DALException.SendMessage(strValidate);
                }
                else if (vOption == "U")
                {
                    strValidate = ObjValidateConnection.checkRoles("MASTERPOAUNVERIFY", CurrUserObj.LoginName);
                    if (strValidate != "OK")
                        DALException.SendMessage(strValidate);
                }

                //Create Command for calling stored proc
                currentDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_verifyunverify.sp_masterpoaverify"); //Set the name of the stored proc to execute

                // SetResult comes right after the command is created and before the inputs, and
                // GetResult below reads the procedure's answer back from the same command.
                DALDatabase.SetResult(currentDatabase, currentDbCommand); //It works based on the convention query/Url
                currentDatabase.AddInParameter(currentDbCommand, "Infirmnumber", DbType.Int32, vFirmNumber);
                // The option and the file name are bound as AnsiString, not as String.
                currentDatabase.AddInParameter(currentDbCommand, "Icoption", DbType.AnsiString, vOption);
                currentDatabase.AddInParameter(currentDbCommand, "Icfilename", DbType.AnsiString, vFileName);
                //Execute stored proc
                currentDatabase.ExecuteNonQuery(currentDbCommand);

                //Get Output from current Command.
                strResult = DALDatabase.GetResult(currentDatabase, currentDbCommand);
            }
            catch (Exception ex)
            {
                //Send Exception
                DALException.SendException(ex);
            }
            // This stays empty when the procedure's result was never read.
            return strResult;
        }
    }
}
