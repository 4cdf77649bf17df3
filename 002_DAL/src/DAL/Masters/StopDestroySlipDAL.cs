/*
 * Reads and updates stopped or cancelled instruction slips for clients and POA holders. The read
 * methods pick a stored procedure by WindowType or option, register output cursors and stream them
 * into a reader borrowed from the caller. StopCheck first checks the logged-in user's role through
 * TelraVio.ValidateConnection, then calls the client or POA stop procedure. GetCancelComboList
 * is the one plain SQL query, listing the cancel codes. Every method disposes its command in
 * finally and passes exceptions to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Masters;
using Model.Authentication;
using DAL;
using Model;
using Model.Masters.SlipInformation;


namespace DAL.Masters
{
    public sealed class StopDestroySlipDAL : DALBase
    {
        /// <summary>
        /// CurrUserObj, set from this user, supplies the LoginName that StopCheck uses for its role
        /// checks.
        /// </summary>
        public StopDestroySlipDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { 
        }

        /// <summary>
        /// Looks up stopped slips for one firm over a slip-number range and option, and returns the
        /// procedure's result string. The detail rows arrive through vBorrowReader.
        /// </summary>
        public string GetStoppedSlip(StopSlipParamSC vStopSlip, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCmd = null;
            string vResultStr = string.Empty;

            string vStoredProcName = string.Empty;
            try
            {
                   vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getstoppedslipsdata");
                DALDatabase.SetResult(currentDatabase, vDbCmd);
              
                currentDatabase.AddInParameter(vDbCmd, "infirmnumber", DbType.Double, vStopSlip.NFIRMNUMBER);
                currentDatabase.AddInParameter(vDbCmd, "infromslipno", DbType.Int64, vStopSlip.NFROMSLIPNO);
                currentDatabase.AddInParameter(vDbCmd, "intoslipno", DbType.Int64, vStopSlip.NTOSLIPNO);
                currentDatabase.AddInParameter(vDbCmd, "icoption", DbType.String, vStopSlip.COPTION);
                // A null or empty CSLIPNOFROM is replaced by four spaces, so icslipno always
                // receives a non-empty string. StopCheck applies the same rule.
                currentDatabase.AddInParameter(vDbCmd, "icslipno", DbType.String, (vStopSlip.CSLIPNOFROM!=null && vStopSlip.CSLIPNOFROM!=string.Empty)?vStopSlip.CSLIPNOFROM:"    ");
                // Six output cursors are registered here in a fixed order, one per kind of
                // stopped-slip data. Code reading vBorrowReader takes them as successive result
                // sets in this same order.
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cur_out_stoppedslips");
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cur_out_stopdetails");
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cur_out_onmarket");
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cur_out_offmarket");
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cur_out_interdepo");
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cur_out_earlypayin");
                DALDatabase.ExecuteReader(currentDatabase, vDbCmd, vBorrowReader, true);
                vResultStr = DALDatabase.GetResult(currentDatabase, vDbCmd);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCmd != null) vDbCmd.Dispose();
            }

            return vResultStr;
        }

        /// <summary>
        /// Lists every stopped slip for the selected window. The Delivery_Instruction window uses
        /// sp_allstoppedslips with the firm number and an empty client id. Any other window uses
        /// the POA procedure, which receives only the slip range, so vFirmNumber is not sent there.
        /// </summary>
        public void GetAllStoppedSlip(int vFirmNumber,WindowType vWindowType, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCmd = null;
            string vResultStr = string.Empty;
            string vStoredProcName = string.Empty;
            try
            {
                if (vWindowType == WindowType.Delivery_Instruction)
                    vStoredProcName = "dpcdsl.pk_slipinformation.sp_allstoppedslips";
                else
                    vStoredProcName = "dpcdsl.pk_slipinformation.sp_allstoppedslipspoa";

                vDbCmd = currentDatabase.GetStoredProcCommand(vStoredProcName);
                DALDatabase.SetResult(currentDatabase, vDbCmd);
                if (vWindowType == WindowType.Delivery_Instruction)
                {
                    currentDatabase.AddInParameter(vDbCmd, "infirmnumber", DbType.Int32, vFirmNumber);
                }
                // The slip range is always sent as 0 to 0, so callers cannot narrow it here.
                currentDatabase.AddInParameter(vDbCmd, "infromslipno", DbType.Int32, 0);
                currentDatabase.AddInParameter(vDbCmd, "intoslipno", DbType.Int32, 0);
                if (vWindowType == WindowType.Delivery_Instruction)
                {
                    currentDatabase.AddInParameter(vDbCmd, "icclientboid", DbType.String, "");
                }
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cinstructions");
                DALDatabase.ExecuteReader(currentDatabase, vDbCmd, vBorrowReader, true);
                vResultStr = DALDatabase.GetResult(currentDatabase, vDbCmd);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCmd != null) vDbCmd.Dispose();
            }

        }

        /// <summary>
        /// Streams instructions for one client between vStartSlipNo and vEndSlipNo into
        /// vBorrowReader. It chooses the plain or POA procedure by window type like
        /// GetAllStoppedSlip, but here both procedures get the same five inputs.
        /// </summary>
        public void GetAllInstruction(SlipInfoSC vSlipInfoSC, int vStartSlipNo, int vEndSlipNo,
            WindowType vWindowType, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCmd = null;
            string vResultStr = string.Empty;

            string vStoredProcName = string.Empty;
            try
            {
                if (vWindowType == WindowType.Delivery_Instruction)
                    vStoredProcName = "dpcdsl.pk_slipinformation.sp_getallinstructions";
                else
                    vStoredProcName = "dpcdsl.pk_slipinformation.sp_getallinstructionspoa";

                vDbCmd = currentDatabase.GetStoredProcCommand(vStoredProcName);
                DALDatabase.SetResult(currentDatabase, vDbCmd);

                currentDatabase.AddInParameter(vDbCmd, "infirmnumber", DbType.Int32, vSlipInfoSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vDbCmd, "icclientboid", DbType.String, vSlipInfoSC.CCLIENTBOID);
                currentDatabase.AddInParameter(vDbCmd, "infromslipno", DbType.Int32, vStartSlipNo);
                currentDatabase.AddInParameter(vDbCmd, "intoslipno", DbType.Int32, vEndSlipNo);
                currentDatabase.AddInParameter(vDbCmd, "infiletype", DbType.Int32, vSlipInfoSC.NFILETYPE);
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cinstructions");
                DALDatabase.ExecuteReader(currentDatabase, vDbCmd, vBorrowReader);
                vResultStr = DALDatabase.GetResult(currentDatabase, vDbCmd);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCmd != null) vDbCmd.Dispose();
            }
        }

        /// <summary>
        /// Stops or cancels slips for a client or a POA after a role check, and returns the
        /// procedure's result message. COPTION decides which role is checked, which procedure runs
        /// and which inputs are sent. Client checks DISBOOKSTOPOTHERS, calls sp_clientchequestop
        /// and sends icclientboid, icdisbooktype and indateofreceipt. POA checks DISPOASTOPOTHERS,
        /// calls sp_poachequestop and sends icpoaid, but neither icdisbooktype nor indateofreceipt.
        /// Any other value checks DISBOOKSTOPOTHERS and calls the client procedure without
        /// indateofreceipt.
        /// </summary>
        public string StopCheck(StopSlipParamSC vStopSlip, string vUact, int vSlipNo, string vOperator)
        {
            DbCommand vDbCmd = null;
            string vResultStr = null;
            try
            {

                // The role checker is given this class's own database object before any check
                // runs.
                TelraVio.ValidateConnection validateConnection = new TelraVio.ValidateConnection();
                validateConnection.OraConnection = currentDatabase;
                string vCheckStr;

                if (vStopSlip.COPTION != "POA")
                {

                    vCheckStr = validateConnection.checkRoles("DISBOOKSTOPOTHERS", CurrUserObj.LoginName);
                    // Any result other than the exact text OK is handed to
                    // DALException.SendMessage as the message.
                    if(vCheckStr != "OK")
                        DALException.SendMessage(vCheckStr);
                }
                else if (vStopSlip.COPTION == "POA")
                {
                    vCheckStr=validateConnection.checkRoles("DISPOASTOPOTHERS", CurrUserObj.LoginName);
                    if (vCheckStr != "OK")
                        DALException.SendMessage(vCheckStr);
                }

                if (vStopSlip.COPTION == "POA")
                    vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_poachequestop");
                else
                    vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_clientchequestop");

                DALDatabase.SetResult(currentDatabase, vDbCmd);

                currentDatabase.AddInParameter(vDbCmd, "infirmnumber", DbType.Int32, vStopSlip.NFIRMNUMBER);
                currentDatabase.AddInParameter(vDbCmd, "iuact", DbType.String, vUact);
                if (vStopSlip.COPTION == "POA")
                    currentDatabase.AddInParameter(vDbCmd, "icpoaid", DbType.String, vStopSlip.POAID);
                else
                    currentDatabase.AddInParameter(vDbCmd, "icclientboid", DbType.String, vStopSlip.CCLIENTBOID);
                currentDatabase.AddInParameter(vDbCmd, "instartslipno", DbType.Int64, vStopSlip.NFROMSLIPNO);
                currentDatabase.AddInParameter(vDbCmd, "inendslipno", DbType.Int64, vStopSlip.NTOSLIPNO);
                currentDatabase.AddInParameter(vDbCmd, "icremarks", DbType.String, vStopSlip.CREMARK);
                currentDatabase.AddInParameter(vDbCmd, "inslipno", DbType.Int32, vSlipNo);
                currentDatabase.AddInParameter(vDbCmd, "instopped", DbType.Int32, vStopSlip.NSTOPPED);
                currentDatabase.AddInParameter(vDbCmd, "icoperator", DbType.String, vOperator);
                // Dates are sent as strings in day/month/year order with a four-digit year, not as
                // date parameters.
                currentDatabase.AddInParameter(vDbCmd, "idstoppeddate", DbType.String, vStopSlip.DSTOPPEDDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCmd, "icslipno", DbType.String, (vStopSlip.CSLIPNOFROM != null && vStopSlip.CSLIPNOFROM != string.Empty) ? vStopSlip.CSLIPNOFROM : "    ");
                if (vStopSlip.COPTION != "POA")
                    currentDatabase.AddInParameter(vDbCmd, "icdisbooktype", DbType.String, vStopSlip.CDISBOOKTYPE);
                // CCANCELREMARK is converted with Convert.ToInt32 and sent as the status code, so
                // it must hold an integer value. A failed conversion throws inside the try and
                // goes to SendException.
                currentDatabase.AddInParameter(vDbCmd, "indisstatus", DbType.Int32, Convert.ToInt32(vStopSlip.CCANCELREMARK));
                if (vStopSlip.COPTION == "Client")
                {
                    currentDatabase.AddInParameter(vDbCmd, "indateofreceipt", DbType.String, vStopSlip.DDATEOFRECEIPT.ToString("dd/MM/yyyy"));
                }
                currentDatabase.ExecuteNonQuery(vDbCmd);
                vResultStr = DALDatabase.GetResult(currentDatabase, vDbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCmd != null) vDbCmd.Dispose();
            }

            return vResultStr;
        }

        /// <summary>
        /// Fills vBorrowReader with every row of tbldiscancel, description first and code second,
        /// ordered by status code.
        /// </summary>
        public void GetCancelComboList(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCmd = null;
            try
            {
                string vSelectStrCommand;
                // The aliases are double-quoted so Oracle keeps their spaces and mixed case as the
                // column names callers see, such as Cancel Code.
                vSelectStrCommand = "select tbldiscancel.cdisstatusdesc as \"Cancel Description\", " +
                                    "tbldiscancel.ndisstatus as \"Cancel Code\" " +
                                    "from tbldiscancel order by tbldiscancel.ndisstatus";
                vDbCmd = currentDatabase.GetSqlStringCommand(vSelectStrCommand);
                DALDatabase.ExecuteReader(currentDatabase, vDbCmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCmd != null) vDbCmd.Dispose();
            }
        }
    }
}
