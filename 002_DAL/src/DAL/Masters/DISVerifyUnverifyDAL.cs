/*
 * Lists delivery instruction slip book records over a date range and marks them verified or
 * unverified, in two parallel sets: one for ordinary slip records and one for POA slip records.
 * Each call builds a stored-procedure command on the inherited currentDatabase, binds its inputs,
 * runs it and disposes the command in finally, so no command outlives a call. The read methods
 * stream Oracle ref cursors into the caller's BorrowReader. The save methods first check the
 * current user's role for the chosen mode, then run the procedure and return its result text.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model.Masters;
using Model.Authentication;
using TelraVio;
using Model.Common;
using Model.Masters.Client;
using Model.Masters.Stock;


namespace DAL.Masters
{
    /// <summary>
    /// Encapsulates all the technical implementation details of DISVerifyUnverify module for accessing data from an underlying database.
    /// </summary>
    public sealed class DISVerifyUnverifyDAL : DALBase
    {
        /// <summary>
        /// Initializes a new instance of the DISVerifyUnverifyDAL class.
        /// </summary>
        /// <param name="vCurrUserObj">UserSC object of current application user.</param>
        public DISVerifyUnverifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// Fills vBorrowReader with two result sets: the book records first, then the POA details.
        /// The option and both dates go through as plain strings, so their format is whatever the
        /// caller supplies and the procedure expects.
        /// </summary>
        public void GetDISVerifyUnverify(int vFirmNumber, string coption,string dFromDate,string dToDate, BorrowReader vBorrowReader)
        {
            DbCommand cmd=null;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequeryverify.sp_getbodisrecords");
                currentDatabase.AddInParameter(cmd, "nfirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "vICOption", DbType.String, coption);
                currentDatabase.AddInParameter(cmd, "FromDate", DbType.String, dFromDate);
                currentDatabase.AddInParameter(cmd, "ToDate", DbType.String, dToDate);

                // The reader's result sets follow the order in which these cursors are added, so
                // swapping the two lines swaps what the caller reads first.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_borecords_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_poadetails_table");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader,true);
            }

            catch (Exception ex)
            {
                // Errors from building, binding or running the command are handed to
                // DALException.SendException rather than handled here.
                DALException.SendException(ex);
            }

            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }

        }
        /// <summary>
        /// Same flow as GetDISVerifyUnverify, but for POA records and with a single cursor, so the
        /// reader sees one result set. The parameter names differ from the non-POA procedure and
        /// must match this procedure exactly.
        /// </summary>
        public void GetPOADISVerifyUnverify(int vFirmNumber, string coption, string dFromDate, string dToDate, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getpoadisrecords");
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "icoption", DbType.String, coption);
                currentDatabase.AddInParameter(cmd, "icfromdate", DbType.String, dFromDate);
                currentDatabase.AddInParameter(cmd, "ictodate", DbType.String, dToDate);

                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_borecords_table");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }

            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }

        }


        /// <summary>
        /// Runs the verify procedure for one imported file. vWindowTypeString only selects which
        /// role is checked: "V" checks the verify role, "U" checks the unverify role, and any other
        /// value skips the check. The same procedure runs in every case, and the mode itself is
        /// never sent to the database.
        /// </summary>
        public string SaveDISVerifyUnverify(int vFirmNumber, string vICFileName, string vWindowTypeString)
        {
            
            DbCommand cmd = null;
           string message = string.Empty;
            try
            {
                ValidateConnection ObjCheckconn = new ValidateConnection();
                // The role check runs against the same database object that the procedure call
                // uses.
                ObjCheckconn.OraConnection = currentDatabase;
                if (vWindowTypeString == "V")
                {
                    string Checkconnrole = ObjCheckconn.checkRoles("VERIFYDISBOOKISSUE", CurrUserObj.LoginName);
                    // Any reply other than exactly "OK" goes to DALException.SendMessage. Nothing
                    // here returns early, so whether the save still runs depends on that call.
                    if (Checkconnrole != "OK")
                    {
                        DALException.SendMessage(Checkconnrole);
                    }
                }
                else if (vWindowTypeString == "U")
                {
                    string Checkconnrole = ObjCheckconn.checkRoles("UNVERIFYDISBOOKISSUE", CurrUserObj.LoginName);
                    if (Checkconnrole != "OK")
                    {
                        DALException.SendMessage(Checkconnrole);
                    }
                }
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spdisverify");
                // Registers the result parameter that GetResult reads after execution. Both calls
                // must use the same command.
                DALDatabase.SetResult(currentDatabase, cmd);
                
                currentDatabase.AddInParameter(cmd, "vFirmNumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "vICFileName",  DbType.String, vICFileName);


                currentDatabase.ExecuteNonQuery(cmd);
                message = DALDatabase.GetResult(currentDatabase, cmd);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }

            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            // message holds GetResult's text only if execution got that far; otherwise it is still
            // empty.
            return message;
        }

        /// <summary>
        /// POA counterpart of SaveDISVerifyUnverify. It uses the same role-then-procedure sequence,
        /// with the DISPOAISSUEVERIFY and DISPOAISSUEUNVERIFY roles and the sppoadisverify
        /// procedure.
        /// </summary>
        public string SavePOADISVerifyUnverify(int vFirmNumber, string vICFileName, string vWindowTypeString)
        {

            DbCommand cmd = null;
            string message = string.Empty;
            try
            {
                ValidateConnection ObjCheckconn = new ValidateConnection();
                ObjCheckconn.OraConnection = currentDatabase;
                if (vWindowTypeString == "V")
                {
                    string Checkconnrole = ObjCheckconn.checkRoles("DISPOAISSUEVERIFY", CurrUserObj.LoginName);
                    if (Checkconnrole != "OK")
                    {
                        DALException.SendMessage(Checkconnrole);
                    }
                }
                else if (vWindowTypeString == "U")
                {
                    string Checkconnrole = ObjCheckconn.checkRoles("DISPOAISSUEUNVERIFY", CurrUserObj.LoginName);
                    if (Checkconnrole != "OK")
                    {
                        DALException.SendMessage(Checkconnrole);
                    }
                }
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.sppoadisverify");
                DALDatabase.SetResult(currentDatabase, cmd);

                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "icimportfilename", DbType.String, vICFileName);


                currentDatabase.ExecuteNonQuery(cmd);
                message = DALDatabase.GetResult(currentDatabase, cmd);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }

            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            return message;
        }
    }
}
