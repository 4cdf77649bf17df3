/*
 * Wraps the external margin pledge procedures and one direct SQL check, all run against
 * currentDatabase, which DALBase provides from the user object given to the constructor.
 * GetExternalMarginPledgeDetails returns nothing itself and streams seven cursors into the
 * caller's BorrowReader. The save and name-lookup methods return a single text value read back
 * from the command after it runs. CheckPRFNoForExternalMargin counts rows for a firm and serial
 * number. Each method creates, runs and disposes its own DbCommand, so no state is shared between
 * calls and they can be called in any order.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.DAL;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;

namespace DAL.Transactions
{
    public class ExternalMarginPledgeDAL : DALBase
    {

        public ExternalMarginPledgeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// The caller gets the results only through vBorrowReader. The firm number, load flag,
        /// pager option, serial number and client BO id from vMarginPledgeParam decide which rows
        /// the procedure returns.
        /// </summary>
        public void GetExternalMarginPledgeDetails(ExternalMarginPledgeParam vMarginPledgeParam, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand("DPCDSL.PK_MARGINPLEDGE.sp_getextpledgedata");

                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vMarginPledgeParam.FirmNumber);
                currentDatabase.AddInParameter(cmd, "iconformload", DbType.String, vMarginPledgeParam.CONFORMLOAD);
                currentDatabase.AddInParameter(cmd, "icgetonlypager", DbType.String, vMarginPledgeParam.PagerOption);
                currentDatabase.AddInParameter(cmd, "inserialno", DbType.Int64, vMarginPledgeParam.SerialNo);
                currentDatabase.AddInParameter(cmd, "icclientboid", DbType.String, vMarginPledgeParam.ClientBoid);
                // Each cursor is registered as a command parameter before execution so that the
                // procedure's result sets can be handed on to vBorrowReader by
                // DALDatabase.ExecuteReader.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_pledge_type");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_pledge_subtype");
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_pledge_main");
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_pledge_details");
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_pledge_isin");
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_holding");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_clientucc");

                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                // Any failure from building or running the command goes to SendException, and the
                // finally block still disposes the command.
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Sends the firm number and IFileName to the save procedure and returns the text read by
        /// GetResult. If SendException returns instead of throwing, the caller gets string.Empty.
        /// </summary>
        public string SaveExternalMarginPledgeDetails(ExternalMarginPledgeParam vMarginPledgeParam)
        {
            DbCommand Cmd = null;
            string value = string.Empty;
            try
            {
                string cmdText = string.Empty;
                cmdText = "DPCDSL.PK_MARGINPLEDGE.SP_extmarginpledge";

                Cmd = currentDatabase.GetStoredProcCommand(cmdText);
                // SetResult prepares the command before execution so that GetResult can read the
                // result back once ExecuteNonQuery has run.
                DALDatabase.SetResult(currentDatabase, Cmd);

                currentDatabase.AddInParameter(Cmd, "infirmnumber", DbType.Int64, vMarginPledgeParam.FirmNumber);
                currentDatabase.AddInParameter(Cmd, "icfilename", DbType.String, vMarginPledgeParam.IFileName);
                currentDatabase.ExecuteNonQuery(Cmd);

                value = DALDatabase.GetResult(currentDatabase, Cmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (Cmd != null) Cmd.Dispose();
            }

            return value;
        }
        /// <summary>
        /// There is no catch block, so an exception reaches the caller directly after finally
        /// disposes the command. The returned value is the "ocresult" output, or string.Empty if it
        /// is never assigned.
        /// </summary>
        public string ExternalMPGetBOName(int vNFirmnumber, string vClientBoid, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            string value = string.Empty;

            try
            {

                cmd = currentDatabase.GetStoredProcCommand("DPCDSL.PK_MARGINPLEDGE.sp_getextboname");

                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "icclientboid", DbType.String, vClientBoid);

                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);

                currentDatabase.ExecuteNonQuery(cmd);
                value = DALDatabase.GetValue(currentDatabase, cmd, "ocresult");
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return value;
        }

        /// <summary>
        /// Sends both the firm number and the client BO id and returns the "ocresult" output. As in
        /// ExternalMPGetBOName, exceptions are not passed to DALException and propagate to the
        /// caller.
        /// </summary>
        public string ExternalMPGetPledgeeName(int vNFirmnumber, string vClientBoid)        
        {
            DbCommand cmd = null;
            string value = string.Empty;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand("DPCDSL.PK_MARGINPLEDGE.sp_getpledgeename");

                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vNFirmnumber);
                currentDatabase.AddInParameter(cmd, "icclientboid", DbType.String, vClientBoid);               
            
                currentDatabase.ExecuteNonQuery(cmd);
                value = DALDatabase.GetValue(currentDatabase, cmd, "ocresult");
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return value;
        }

        /// <summary>
        /// Returns true when tblcdslmarginpl has at least one row with this firm number and serial
        /// number.
        /// </summary>
        public bool CheckPRFNoForExternalMargin(int vPRFNo, int vFirmNumber)
        {
            DbCommand cmd = null; bool result = false; string strSQL = string.Empty;
            try
            {
                strSQL = string.Format(@"select count(*) from tblcdslmarginpl where tblcdslmarginpl.nfirmnumber={0} and tblcdslmarginpl.nserialno = {1}", vFirmNumber, vPRFNo);
                cmd = currentDatabase.GetSqlStringCommand(strSQL);

                object obj = currentDatabase.ExecuteScalar(cmd);
                // The scalar count is converted to int. For example, a count of 2 gives true and a
                // count of 0 gives false.
                if (Convert.ToInt32(obj) > 0) result = true; else result = false;
            }
            catch (Exception ex)
            {

                DALException.SendException(ex);



            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }

            return result;

        }


    }
}
